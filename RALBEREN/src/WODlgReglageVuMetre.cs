/*
 * Dialog for two integer meter settings: a precision from 0 to 4 and a refresh period from 50 to
 * 2000 ms in steps of 20. The caller sets Precision and Fluide before showing it. Load copies them
 * into the spin boxes, OK copies the edited values back, and Annuler leaves the fields unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RALBEREN
{
	public class WODlgReglageVuMetre : Form
	{
		#region | Déclarations |

		private System.ComponentModel.IContainer	components;
		private Label				m_LblPrecision;
		private NumericUpDown		m_NUDPrecision;
		private Label				m_LblFluide;
		private NumericUpDown		m_NUDFluide;
		private Button				m_BtnAnnuler;
		private Label				m_Lblms;
		private Button				m_BtnOK;
		
		private int					m_Precision;
		/// <summary>
		/// The default 40 is below the spin box minimum of 50, so unless the caller sets Fluide,
		/// Load shows 50.
		/// </summary>
		private int					m_Fluide = 40;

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
			this.m_LblPrecision = new System.Windows.Forms.Label();
			this.m_NUDPrecision = new System.Windows.Forms.NumericUpDown();
			this.m_LblFluide = new System.Windows.Forms.Label();
			this.m_NUDFluide = new System.Windows.Forms.NumericUpDown();
			this.m_BtnAnnuler = new System.Windows.Forms.Button();
			this.m_Lblms = new System.Windows.Forms.Label();
			this.m_BtnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_NUDPrecision)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NUDFluide)).BeginInit();
			this.SuspendLayout();
			// 
			// m_LblPrecision
			// 
			this.m_LblPrecision.AutoSize = true;
			this.m_LblPrecision.Location = new System.Drawing.Point(13, 13);
			this.m_LblPrecision.Name = "m_LblPrecision";
			this.m_LblPrecision.Size = new System.Drawing.Size(50, 13);
			this.m_LblPrecision.TabIndex = 0;
			this.m_LblPrecision.Text = "Précision";
			// 
			// m_NUDPrecision
			// 
			this.m_NUDPrecision.Location = new System.Drawing.Point(129, 11);
			this.m_NUDPrecision.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.m_NUDPrecision.Name = "m_NUDPrecision";
			this.m_NUDPrecision.Size = new System.Drawing.Size(60, 20);
			this.m_NUDPrecision.TabIndex = 1;
			// 
			// m_LblFluide
			// 
			this.m_LblFluide.AutoSize = true;
			this.m_LblFluide.Location = new System.Drawing.Point(13, 47);
			this.m_LblFluide.Name = "m_LblFluide";
			this.m_LblFluide.Size = new System.Drawing.Size(88, 13);
			this.m_LblFluide.TabIndex = 2;
			this.m_LblFluide.Text = "Rafraichissement";
			// 
			// m_NUDFluide
			// 
			this.m_NUDFluide.Increment = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.m_NUDFluide.Location = new System.Drawing.Point(129, 45);
			this.m_NUDFluide.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
			this.m_NUDFluide.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.m_NUDFluide.Name = "m_NUDFluide";
			this.m_NUDFluide.Size = new System.Drawing.Size(60, 20);
			this.m_NUDFluide.TabIndex = 3;
			this.m_NUDFluide.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			// 
			// m_BtnAnnuler
			// 
			this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_BtnAnnuler.Location = new System.Drawing.Point(16, 89);
			this.m_BtnAnnuler.Name = "m_BtnAnnuler";
			this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
			this.m_BtnAnnuler.TabIndex = 4;
			this.m_BtnAnnuler.Text = "&Annuler";
			this.m_BtnAnnuler.UseVisualStyleBackColor = true;
			// 
			// m_Lblms
			// 
			this.m_Lblms.AutoSize = true;
			this.m_Lblms.Location = new System.Drawing.Point(195, 47);
			this.m_Lblms.Name = "m_Lblms";
			this.m_Lblms.Size = new System.Drawing.Size(20, 13);
			this.m_Lblms.TabIndex = 5;
			this.m_Lblms.Text = "ms";
			// 
			// m_BtnOK
			// 
			this.m_BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_BtnOK.Location = new System.Drawing.Point(136, 89);
			this.m_BtnOK.Name = "m_BtnOK";
			this.m_BtnOK.Size = new System.Drawing.Size(75, 23);
			this.m_BtnOK.TabIndex = 6;
			this.m_BtnOK.Text = "&OK";
			this.m_BtnOK.UseVisualStyleBackColor = true;
			this.m_BtnOK.Click += new System.EventHandler(this.EventBtnOK);
			// 
			// WODlgReglageVuMetre
			// 
			this.AcceptButton = this.m_BtnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_BtnAnnuler;
			this.ClientSize = new System.Drawing.Size(223, 127);
			this.Controls.Add(this.m_BtnOK);
			this.Controls.Add(this.m_Lblms);
			this.Controls.Add(this.m_BtnAnnuler);
			this.Controls.Add(this.m_NUDFluide);
			this.Controls.Add(this.m_LblFluide);
			this.Controls.Add(this.m_NUDPrecision);
			this.Controls.Add(this.m_LblPrecision);
			this.Name = "WODlgReglageVuMetre";
			this.Text = "Paramètres";
			this.Load += new System.EventHandler(this.EventLoad);
			((System.ComponentModel.ISupportInitialize)(this.m_NUDPrecision)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NUDFluide)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion Code généré par le Concepteur Windows Form
		
		/// <summary>
		/// Création de la feuille de la boite de dialogue.
		/// </summary>
		public WODlgReglageVuMetre()
		{
			InitializeComponent();
		}
		#endregion | Méthodes |

		#region | Evènements |
		private void EventLoad(Object _sender, EventArgs _args)
		{
			// Clamps the period into the spin range; 40 becomes 50 and 5000 becomes 2000.
			m_NUDFluide.Value = Math.Max(m_NUDFluide.Minimum, Math.Min(m_NUDFluide.Maximum, m_Fluide));
			// Precision is not clamped, so the caller must keep it within 0 to 4 or the Value
			// setter throws.
			m_NUDPrecision.Value = m_Precision;
		}
		
		private void EventBtnOK(Object _sender, EventArgs _args)
		{
			m_Precision = Convert.ToInt32(m_NUDPrecision.Value);
			m_Fluide = Convert.ToInt32(m_NUDFluide.Value);
			DialogResult = DialogResult.OK;
		}
		#endregion | Evènements |

		#region | Propriétés |

		/// <summary>
		/// Propriété donnant la précision du vu-mètre.
		/// </summary>
		public int Precision
		{
			get	{ return m_Precision; }
			set	{ m_Precision = value; }
		}
				
		/// <summary>
		/// Propriété donnant la fluidité du vu-mètre sous la forme d'une période.
		/// </summary>
		public int Fluide
		{
			get	{ return m_Fluide; }
			set	{ m_Fluide = value; }
		}
		#endregion | Propriétés |
	}
}
