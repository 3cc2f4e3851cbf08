/*
 * Dialog that shifts a sensor input's offset (Decalage) so that its current reading shows a value
 * the user picks. The constructor saves the starting offset. Load sets the spin box range from the
 * input's low and high values and subscribes AfficheLabel to the input's AfficheFond event.
 * FormClosing removes that subscription. Caler and RAZ write the offset straight to the input as
 * they are clicked. OK keeps the result, and Annuler puts back the saved offset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BraveRen;

namespace RALBEREN
{
	public class WOCalerA : Form
	{
		#region | Déclarations |

		private System.ComponentModel.IContainer components;
		private Button m_BtnOK;
		private Button m_BtnAnnuler;
		private Panel panel1;
		private Label m_LabelValeur;
		private Label label1;
		private Button m_BtnCaler;
		private NumericUpDown m_NumDown;
		private Label m_lblCaler;
		private Label m_LblUnite;
		private Button m_BtnRAZ;

		private WOEntreeCapteur m_entree;
		
		/// <summary>
		/// Kept in a field so that Load and FormClosing add and remove the same handler.
		/// </summary>
		private WOEntreeCapteur.DelegueAfficheHandler	m_dlg;	//Gére les delegués
		private Double									m_DecalageCalcule;
		private Double									m_DecalageInitial;
		private Boolean									m_FermetureFenetre;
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
			this.m_BtnOK = new System.Windows.Forms.Button();
			this.m_BtnAnnuler = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_LblUnite = new System.Windows.Forms.Label();
			this.m_NumDown = new System.Windows.Forms.NumericUpDown();
			this.m_lblCaler = new System.Windows.Forms.Label();
			this.m_LabelValeur = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.m_BtnCaler = new System.Windows.Forms.Button();
			this.m_BtnRAZ = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_NumDown)).BeginInit();
			this.SuspendLayout();
			// 
			// m_BtnOK
			// 
			this.m_BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_BtnOK.Location = new System.Drawing.Point(191, 178);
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
			this.m_BtnAnnuler.Location = new System.Drawing.Point(55, 178);
			this.m_BtnAnnuler.Name = "m_BtnAnnuler";
			this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
			this.m_BtnAnnuler.TabIndex = 6;
			this.m_BtnAnnuler.Text = "&Annuler";
			this.m_BtnAnnuler.UseVisualStyleBackColor = true;
			this.m_BtnAnnuler.Click += new System.EventHandler(this.EventBtnAnnulerClick);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.m_BtnRAZ);
			this.panel1.Controls.Add(this.m_LblUnite);
			this.panel1.Controls.Add(this.m_NumDown);
			this.panel1.Controls.Add(this.m_lblCaler);
			this.panel1.Controls.Add(this.m_LabelValeur);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.m_BtnCaler);
			this.panel1.Location = new System.Drawing.Point(31, 17);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(251, 140);
			this.panel1.TabIndex = 5;
			// 
			// m_LblUnite
			// 
			this.m_LblUnite.AutoSize = true;
			this.m_LblUnite.Location = new System.Drawing.Point(198, 55);
			this.m_LblUnite.Name = "m_LblUnite";
			this.m_LblUnite.Size = new System.Drawing.Size(35, 13);
			this.m_LblUnite.TabIndex = 5;
			this.m_LblUnite.Text = "label2";
			// 
			// m_NumDown
			// 
			this.m_NumDown.DecimalPlaces = 1;
			this.m_NumDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.m_NumDown.Location = new System.Drawing.Point(98, 53);
			this.m_NumDown.Name = "m_NumDown";
			this.m_NumDown.Size = new System.Drawing.Size(93, 20);
			this.m_NumDown.TabIndex = 4;
			this.m_NumDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// m_lblCaler
			// 
			this.m_lblCaler.AutoSize = true;
			this.m_lblCaler.Location = new System.Drawing.Point(19, 55);
			this.m_lblCaler.Name = "m_lblCaler";
			this.m_lblCaler.Size = new System.Drawing.Size(49, 13);
			this.m_lblCaler.TabIndex = 3;
			this.m_lblCaler.Text = "Caler à\u00A0 :";
			// 
			// m_LabelValeur
			// 
			this.m_LabelValeur.AutoSize = true;
			this.m_LabelValeur.ForeColor = System.Drawing.Color.RoyalBlue;
			this.m_LabelValeur.Location = new System.Drawing.Point(108, 23);
			this.m_LabelValeur.Name = "m_LabelValeur";
			this.m_LabelValeur.Size = new System.Drawing.Size(35, 13);
			this.m_LabelValeur.TabIndex = 1;
			this.m_LabelValeur.Text = "label2";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Valeur actuelle : ";
			// 
			// m_BtnCaler
			// 
			this.m_BtnCaler.Location = new System.Drawing.Point(158, 92);
			this.m_BtnCaler.Name = "m_BtnCaler";
			this.m_BtnCaler.Size = new System.Drawing.Size(75, 23);
			this.m_BtnCaler.TabIndex = 2;
			this.m_BtnCaler.Text = "&Caler";
			this.m_BtnCaler.UseVisualStyleBackColor = true;
			this.m_BtnCaler.Click += new System.EventHandler(this.EventBtnCalerClick);
			// 
			// m_BtnRAZ
			// 
			this.m_BtnRAZ.Location = new System.Drawing.Point(22, 92);
			this.m_BtnRAZ.Name = "m_BtnRAZ";
			this.m_BtnRAZ.Size = new System.Drawing.Size(75, 23);
			this.m_BtnRAZ.TabIndex = 6;
			this.m_BtnRAZ.Text = "RAZ";
			this.m_BtnRAZ.UseVisualStyleBackColor = true;
			this.m_BtnRAZ.Click += new System.EventHandler(this.EventBtnRAZClick);
			// 
			// WOCalerA
			// 
			this.AcceptButton = this.m_BtnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_BtnAnnuler;
			this.ClientSize = new System.Drawing.Size(313, 218);
			this.Controls.Add(this.m_BtnOK);
			this.Controls.Add(this.m_BtnAnnuler);
			this.Controls.Add(this.panel1);
			this.Name = "WOCalerA";
			this.Text = "Caler à\u00A0 ...";
			this.Load += new System.EventHandler(this.EventLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventFormClosing);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_NumDown)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Code généré par le Concepteur Windows Form
		
		/// <summary>
		/// Création de la feuille de la boite de dialogue.
		/// </summary>
		/// <param name="_entree">L'entrée de mesure</param>
		public WOCalerA(WOEntreeCapteur _entree)
		{
			if(_entree == null)
				throw new ArgumentNullException();

			InitializeComponent();

			m_entree = _entree;
			// Captured before any button can change it, so Annuler can undo every Caler and RAZ
			// made while the dialog is open.
			m_DecalageInitial = m_entree.Decalage;
			m_dlg = AfficheLabel;
		}
		
		/// <summary>
		/// Affiche la valeur lue sur l'entrée
		/// </summary>
		/// <param name="_entree">L'entrée de mesure</param>
		private void AfficheLabel(WOEntreeCapteur _entree)
		{
			if(m_FermetureFenetre)
				return;
			
			// Formats the reading through the input's quantity, so the label shows it in the same
			// unit as the spin box.
			WOAction Action = () => m_LabelValeur.Text = Convert.ToString(_entree.Grandeur.RetourneValeurString(_entree.Lecture));
			// BeginInvoke queues the label update on the control's UI thread and returns without
			// waiting.
			m_LabelValeur.BeginInvoke(Action);
		}
		#endregion | Méthodes |

		#region | Gestion des évènements |

		private void EventLoad(Object _sender, EventArgs _e)
		{
			// The spin box bounds are the input's low and high values in display units, rounded.
			// Caler checks against the unrounded values.
			m_NumDown.Minimum = Convert.ToDecimal(m_entree.Grandeur.RetourneValeurArrondie(m_entree.ValeurBasse)); 
			m_NumDown.Maximum = Convert.ToDecimal(m_entree.Grandeur.RetourneValeurArrondie(m_entree.ValeurHaute)); 
			m_LblUnite.Text = m_entree.Grandeur.SymboleUnite;
			m_entree.AfficheFond += m_dlg;
		}
		
		private void EventFormClosing(Object _sender, FormClosingEventArgs _e)
		{
			m_entree.AfficheFond -= m_dlg;
		}
		
		private void EventBtnOKClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void EventBtnAnnulerClick(object sender, EventArgs e)
		{
			// Restores the offset saved by the constructor, discarding changes that were already
			// applied to the input.
			m_entree.Decalage = m_DecalageInitial;
			DialogResult = DialogResult.Cancel;
		}

		private void EventBtnRAZClick(object sender, EventArgs e)
		{
			m_entree.Decalage = 0;
		}

		private void EventBtnCalerClick(object sender, EventArgs e)
		{
			Double valeur = Convert.ToDouble(m_NumDown.Value);

			Double basse = m_entree.Grandeur.RetourneValeur(m_entree.ValeurBasse);
			Double haute = m_entree.Grandeur.RetourneValeur(m_entree.ValeurHaute);

			// The range is inclusive, so a value equal to either bound is accepted.
			if (!(valeur >= basse && valeur <= haute))
			{
				MessageBox.Show("La valeur doit être comprise entre " + basse.ToString() + m_entree.Grandeur.NomUnite + " et " + haute.ToString() + m_entree.Grandeur.NomUnite, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The offset grows by the target converted to the fundamental unit minus the current
			// reading. For example, offset 1.0, reading 10.0 and a target converting to 12.5 give
			// a new offset of 3.5.
			m_entree.Decalage += m_entree.Grandeur.RetourneValeurFondamentale(valeur) - m_entree.Lecture;
		}
		#endregion | Gestion des évènements |
	}

}
