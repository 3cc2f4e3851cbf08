using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DaltaTec;

namespace POIHMBaseAppareil
{
	partial class POCapteurControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.m_ProgressBar = new System.Windows.Forms.ProgressBar();
            this.m_TextBoxValueCapteur = new System.Windows.Forms.TextBox();
            this.m_BtnVueMetre = new System.Windows.Forms.Button();
            this.m_ToolTipBtnVuMetre = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureLiaison)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BtnElement
            // 
            this.m_BtnElement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_BtnElement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_BtnElement.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.m_BtnElement.Location = new System.Drawing.Point(15, 13);
            this.m_BtnElement.Name = "m_BtnElement";
            this.m_BtnElement.Size = new System.Drawing.Size(30, 45);
            this.m_BtnElement.TabIndex = 9;
            this.m_BtnElement.UseVisualStyleBackColor = true;
            this.m_BtnElement.Visible = false;
            this.m_BtnElement.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EventBtnCapteurMouseMove);
            this.m_BtnElement.Click += new System.EventHandler(this.EventBtnCapteurClick);
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Enabled = false;
            this.m_ProgressBar.Location = new System.Drawing.Point(15, 58);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(30, 10);
            this.m_ProgressBar.TabIndex = 27;
            this.m_ProgressBar.Visible = false;
            // 
            // m_TextBoxValueCapteur
            // 
            this.m_TextBoxValueCapteur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(205)))), ((int)(((byte)(116)))));
            this.m_TextBoxValueCapteur.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_TextBoxValueCapteur.CausesValidation = false;
            this.m_TextBoxValueCapteur.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_TextBoxValueCapteur.Location = new System.Drawing.Point(0, 69);
            this.m_TextBoxValueCapteur.Name = "m_TextBoxValueCapteur";
            this.m_TextBoxValueCapteur.ReadOnly = true;
            this.m_TextBoxValueCapteur.Size = new System.Drawing.Size(60, 11);
            this.m_TextBoxValueCapteur.TabIndex = 28;
            this.m_TextBoxValueCapteur.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_BtnVueMetre
            // 
            this.m_BtnVueMetre.BackColor = System.Drawing.Color.FloralWhite;
            this.m_BtnVueMetre.BackgroundImage = global::POIHMBaseAppareil.Resource1.vuMetreBouton;
            this.m_BtnVueMetre.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_BtnVueMetre.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_BtnVueMetre.Location = new System.Drawing.Point(15, -1);
            this.m_BtnVueMetre.Margin = new System.Windows.Forms.Padding(0);
            this.m_BtnVueMetre.Name = "m_BtnVueMetre";
            this.m_BtnVueMetre.Size = new System.Drawing.Size(30, 15);
            this.m_BtnVueMetre.TabIndex = 26;
            this.m_BtnVueMetre.UseVisualStyleBackColor = false;
            this.m_BtnVueMetre.Visible = false;
            this.m_BtnVueMetre.Click += new System.EventHandler(this.EventVueMetreClick);
            // 
            // m_ToolTipBtnVuMetre
            // 
            this.m_ToolTipBtnVuMetre.IsBalloon = true;
            // 
            // POCapteurControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.m_TextBoxValueCapteur);
            this.Controls.Add(this.m_ProgressBar);
            this.Controls.Add(this.m_BtnVueMetre);
            this.DoubleBuffered = true;
            this.Name = "POElementControl";
            this.Size = new System.Drawing.Size(60, 84);
            this.Load += new System.EventHandler(this.EventLoad);
            this.VisibleChanged += new System.EventHandler(this.EventVisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureLiaison)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private ToolTip m_ToolTipBtnVuMetre;
        protected Button m_BtnVueMetre;
        protected ProgressBar m_ProgressBar;
        protected TextBox m_TextBoxValueCapteur;

    }
}
