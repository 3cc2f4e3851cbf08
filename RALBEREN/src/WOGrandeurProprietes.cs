/*
 * A Windows Forms dialog lets the user choose the unit, prefix and precision of a quantity object.
 * Load builds a working copy, either through WOGrandeurs.NouvelleReferenceGrandeur or as a new
 * WOGArbitraire, and fills both combos from the copy's lists. For durations, changing the unit
 * rebuilds the prefix list. On OK the typed texts are checked against the copy's lists, a new
 * instance is built from the copy, and DialogResult is set to OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BraveRen;

namespace RALBEREN
{
	/// <summary>
	/// Edits a working copy of Grandeur. Grandeur is replaced by a new instance only on OK, so
	/// Cancel leaves it untouched.
	/// </summary>
	public class WOGrandeurProprietes : Form
	{
		#region | Propriétés |

		/// <summary>
		/// Must be set before the form is shown, because Load reads it; null is accepted. After an
		/// OK result it refers to a newly built object, not to the one that was assigned.
		/// </summary>
		public BraveRenGrandeur Grandeur
		{
			get	{ return m_Grandeur; }
			set	{ m_Grandeur = value; }
		}

		#endregion | Propriétés |

		#region | Déclarations |

		private System.ComponentModel.IContainer components;
		private Label m_lblGrandeur;
		private Label m_LblPrefixe;
		private ComboBox m_cmbPrefixe;
		private Label m_lblPrecision;
		private NumericUpDown m_nmPrecision;
		private Label m_lblUnite;
		private ComboBox m_cmbUnite;
		private Button m_BtnOK;
		private Button m_BtnAnnuler;

		BraveRenGrandeur	m_Grandeur;
		/// <summary>
		/// The working copy, created in Load. The unit handler and the OK handler read and change
		/// it, while m_Grandeur stays untouched until every check in EventBtnOKClick passes.
		/// </summary>
		BraveRenGrandeur	m_GrandeurTemp;

		#endregion | Déclarations |

		#region | Méthodes |

		/// <summary>
		/// Libération des ressources après utilisation.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblGrandeur = new System.Windows.Forms.Label();
			this.m_LblPrefixe = new System.Windows.Forms.Label();
			this.m_cmbPrefixe = new System.Windows.Forms.ComboBox();
			this.m_lblPrecision = new System.Windows.Forms.Label();
			this.m_nmPrecision = new System.Windows.Forms.NumericUpDown();
			this.m_lblUnite = new System.Windows.Forms.Label();
			this.m_cmbUnite = new System.Windows.Forms.ComboBox();
			this.m_BtnOK = new System.Windows.Forms.Button();
			this.m_BtnAnnuler = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_nmPrecision)).BeginInit();
			this.SuspendLayout();
			// 
			// m_lblGrandeur
			// 
			this.m_lblGrandeur.AutoSize = true;
			this.m_lblGrandeur.Location = new System.Drawing.Point(22, 19);
			this.m_lblGrandeur.Name = "m_lblGrandeur";
			this.m_lblGrandeur.Size = new System.Drawing.Size(57, 13);
			this.m_lblGrandeur.TabIndex = 0;
			this.m_lblGrandeur.Text = "Grandeur :";
			// 
			// m_LblPrefixe
			// 
			this.m_LblPrefixe.AutoSize = true;
			this.m_LblPrefixe.Location = new System.Drawing.Point(22, 77);
			this.m_LblPrefixe.Name = "m_LblPrefixe";
			this.m_LblPrefixe.Size = new System.Drawing.Size(45, 13);
			this.m_LblPrefixe.TabIndex = 1;
			this.m_LblPrefixe.Text = "Préfixe :";
			// 
			// m_cmbPrefixe
			// 
			this.m_cmbPrefixe.FormattingEnabled = true;
			this.m_cmbPrefixe.Location = new System.Drawing.Point(74, 72);
			this.m_cmbPrefixe.Name = "m_cmbPrefixe";
			this.m_cmbPrefixe.Size = new System.Drawing.Size(121, 21);
			this.m_cmbPrefixe.TabIndex = 2;
			// 
			// m_lblPrecision
			// 
			this.m_lblPrecision.AutoSize = true;
			this.m_lblPrecision.Location = new System.Drawing.Point(22, 107);
			this.m_lblPrecision.Name = "m_lblPrecision";
			this.m_lblPrecision.Size = new System.Drawing.Size(56, 13);
			this.m_lblPrecision.TabIndex = 3;
			this.m_lblPrecision.Text = "Précision :";
			// 
			// m_nmPrecision
			// 
			this.m_nmPrecision.Location = new System.Drawing.Point(84, 105);
			this.m_nmPrecision.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
			this.m_nmPrecision.Name = "m_nmPrecision";
			this.m_nmPrecision.Size = new System.Drawing.Size(111, 20);
			this.m_nmPrecision.TabIndex = 4;
			this.m_nmPrecision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// m_lblUnite
			// 
			this.m_lblUnite.AutoSize = true;
			this.m_lblUnite.Location = new System.Drawing.Point(22, 46);
			this.m_lblUnite.Name = "m_lblUnite";
			this.m_lblUnite.Size = new System.Drawing.Size(38, 13);
			this.m_lblUnite.TabIndex = 5;
			this.m_lblUnite.Text = "Unité :";
			// 
			// m_cmbUnite
			// 
			this.m_cmbUnite.FormattingEnabled = true;
			this.m_cmbUnite.Location = new System.Drawing.Point(74, 43);
			this.m_cmbUnite.Name = "m_cmbUnite";
			this.m_cmbUnite.Size = new System.Drawing.Size(121, 21);
			this.m_cmbUnite.TabIndex = 6;
			this.m_cmbUnite.SelectedIndexChanged += new System.EventHandler(this.EventCmbUniteSelectedIndex);
			// 
			// m_BtnOK
			// 
			this.m_BtnOK.Location = new System.Drawing.Point(265, 19);
			this.m_BtnOK.Name = "m_BtnOK";
			this.m_BtnOK.Size = new System.Drawing.Size(75, 23);
			this.m_BtnOK.TabIndex = 7;
			this.m_BtnOK.Text = "&Ok";
			this.m_BtnOK.UseVisualStyleBackColor = true;
			this.m_BtnOK.Click += new System.EventHandler(this.EventBtnOKClick);
			// 
			// m_BtnAnnuler
			// 
			this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_BtnAnnuler.Location = new System.Drawing.Point(265, 58);
			this.m_BtnAnnuler.Name = "m_BtnAnnuler";
			this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
			this.m_BtnAnnuler.TabIndex = 8;
			this.m_BtnAnnuler.Text = "&Annuler";
			this.m_BtnAnnuler.UseVisualStyleBackColor = true;
			// 
			// WOGrandeurProprietes
			// 
			this.AcceptButton = this.m_BtnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_BtnAnnuler;
			this.ClientSize = new System.Drawing.Size(362, 147);
			this.ControlBox = false;
			this.Controls.Add(this.m_BtnAnnuler);
			this.Controls.Add(this.m_BtnOK);
			this.Controls.Add(this.m_cmbUnite);
			this.Controls.Add(this.m_lblUnite);
			this.Controls.Add(this.m_nmPrecision);
			this.Controls.Add(this.m_lblPrecision);
			this.Controls.Add(this.m_cmbPrefixe);
			this.Controls.Add(this.m_LblPrefixe);
			this.Controls.Add(this.m_lblGrandeur);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "WOGrandeurProprietes";
			this.Text = "Propriétés ";
			this.Load += new System.EventHandler(this.EventLoad);
			((System.ComponentModel.ISupportInitialize)(this.m_nmPrecision)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion Code généré par le Concepteur Windows Form

		public WOGrandeurProprietes()
		{
			InitializeComponent();
		}
		
		#endregion Méthodes

		#region | EVènements |

		private void EventLoad(object _sender, EventArgs _e)
		{
			// With no Grandeur given, a new WOGArbitraire is edited.
			if (m_Grandeur == null)
				m_GrandeurTemp = new WOGArbitraire();
			else
			{
				m_GrandeurTemp = WOGrandeurs.NouvelleReferenceGrandeur(m_Grandeur.NomGrandeur);
				// The unit is copied before the prefix because, for durations, the prefix list
				// follows the unit.
				m_GrandeurTemp.NomUnite = m_Grandeur.NomUnite;
				m_GrandeurTemp.Precision = m_Grandeur.Precision;
				m_GrandeurTemp.Prefixe = m_Grandeur.Prefixe;
			}
			m_lblGrandeur.Text = "Grandeur : " + m_GrandeurTemp.NomGrandeur;
			
			for( int indice = 0; indice < m_GrandeurTemp.Prefixes.Count; indice ++ )
				m_cmbPrefixe.Items.Add(m_GrandeurTemp.Prefixes[indice]);
			// Must follow the fill, since only listed items can be selected.
			m_cmbPrefixe.SelectedItem = m_GrandeurTemp.Prefixe;
			
			for (int indice = 0; indice < m_GrandeurTemp.UnitesAssociees.Count; indice++)
				m_cmbUnite.Items.Add(m_GrandeurTemp.UnitesAssociees[indice]);
			m_cmbUnite.SelectedItem = m_GrandeurTemp.NomUnite;
			// The control's range is 0 to 9 (Maximum 9, default Minimum 0), so a stored precision
			// outside it makes this assignment throw ArgumentOutOfRangeException.
			m_nmPrecision.Value = m_GrandeurTemp.Precision;

			// For a duration, prefixes depend on the unit, so the list is refilled once the unit
			// has been selected.
			if (m_GrandeurTemp is WOGDuree)
			{
				m_cmbPrefixe.Items.Clear();
				for (int indice = 0; indice < m_GrandeurTemp.Prefixes.Count; indice++)
					m_cmbPrefixe.Items.Add(m_GrandeurTemp.Prefixes[indice]);
				m_cmbPrefixe.SelectedItem = m_GrandeurTemp.Prefixe;
			}
		}

		private void EventBtnOKClick(object _sender, EventArgs _e)
		{
			// The combos accept typed text, so the text is checked against the known lists.
			if (!m_GrandeurTemp.UnitesAssociees.Contains(m_cmbUnite.Text))
			{
				MessageBox.Show("Unité inconnue.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if( m_GrandeurTemp is WOGDuree)
			{
				// A unit typed into the combo may never raise SelectedIndexChanged. Setting it
				// here first means the prefix check below runs against the prefix list of the
				// typed unit.
				m_GrandeurTemp.NomUnite = m_cmbUnite.Text;
				if(!m_GrandeurTemp.Prefixes.Contains(m_cmbPrefixe.Text))
				{
					MessageBox.Show("Préfixe inconnu.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}	
			}
			else
				if (!m_GrandeurTemp.Prefixes.Contains(m_cmbPrefixe.Text))
				{
					MessageBox.Show("Préfixe inconnu.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

			// This point is reached only when both texts are in the copy's lists, so only known
			// values are written.
			m_GrandeurTemp.NomUnite = m_cmbUnite.Text;
			m_GrandeurTemp.Prefixe = m_cmbPrefixe.Text;
			m_GrandeurTemp.Precision = Convert.ToInt32(m_nmPrecision.Value);

			// A fresh instance is built, so an object the caller already holds is not modified.
			m_Grandeur = WOGrandeurs.NouvelleReferenceGrandeur(m_GrandeurTemp.NomGrandeur);
			m_Grandeur.NomUnite = m_GrandeurTemp.NomUnite;
			m_Grandeur.Precision = m_GrandeurTemp.Precision;
			m_Grandeur.Prefixe = m_GrandeurTemp.Prefixe;

			// Setting DialogResult closes the modal dialog. Cancel closes it through the button's
			// own DialogResult and never reaches this handler.
			DialogResult = DialogResult.OK;
		}
		
		private void EventCmbUniteSelectedIndex(object _sender, EventArgs _e)
		{
			// The prefix list is rebuilt only for durations; for other quantities a unit change
			// leaves it as is.
			if (!(m_GrandeurTemp is WOGDuree))
				return;

			// Also ignores the event raised when Load selects the current unit.
			if (m_GrandeurTemp.NomUnite == m_cmbUnite.SelectedItem.ToString())
				return;

			// The unit is stored before the refill so that Prefixes returns the list for the newly
			// chosen unit.
			m_GrandeurTemp.NomUnite = m_cmbUnite.SelectedItem.ToString();
			m_cmbPrefixe.Items.Clear();
			for(int indice = 0; indice < m_GrandeurTemp.Prefixes.Count; indice++)
				m_cmbPrefixe.Items.Add(m_GrandeurTemp.Prefixes[indice]);

			// The new unit must offer at least one prefix, or this index is out of range.
			m_cmbPrefixe.SelectedIndex = 0; 
		}
		#endregion | Evènements |
	}
}
