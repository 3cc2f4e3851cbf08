/*
 * Dialog offering ten layout buttons, numbered 0 to 9, plus a cancel button. Clicking a layout
 * button stores its number in Disposition and closes the dialog with OK. Cancel or Escape closes
 * it with Cancel and leaves Disposition unchanged, so callers should check the dialog result
 * first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Fensanix.Dialogues
{
    public class PODlgAjouteVueDansOnglet : Form
    {
        // Attributs
        private int m_Disposition;

        // Proprietes
        public int Disposition { get { return m_Disposition; } set { m_Disposition = value; } }

        // Constructeur
        public PODlgAjouteVueDansOnglet()
            : base()
        {
            InitializeComponent();
        }

        private void AffecteDisposition(int _dispo)
        {
            m_Disposition = _dispo;
            // Setting DialogResult closes a form shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void EventBtnDispositionClick(object _sender, EventArgs _e)
        {
            Button button = _sender as Button;
            // The number comes from the button's Name string, not its position. Renaming a button
            // breaks the mapping, and an unknown name leaves Disposition as it was.
            switch (button.Name)
            {
                case "m_BtnDisposition_0": AffecteDisposition(0); break;
                case "m_BtnDisposition_1": AffecteDisposition(1); break;
                case "m_BtnDisposition_2": AffecteDisposition(2); break;
                case "m_BtnDisposition_3": AffecteDisposition(3); break;
                case "m_BtnDisposition_4": AffecteDisposition(4); break;
                case "m_BtnDisposition_5": AffecteDisposition(5); break;
                case "m_BtnDisposition_6": AffecteDisposition(6); break;
                case "m_BtnDisposition_7": AffecteDisposition(7); break;
                case "m_BtnDisposition_8": AffecteDisposition(8); break;
                case "m_BtnDisposition_9": AffecteDisposition(9); break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid places buttons by position, not by number: column x = 3, 53, 103, 153, 203 and
        /// row y = 3, 54. For example, button 5 sits under button 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_BtnAnnuler = new System.Windows.Forms.Button();
            this.m_BtnDisposition_7 = new System.Windows.Forms.Button();
            this.m_BtnDisposition_6 = new System.Windows.Forms.Button();
            this.m_BtnDisposition_5 = new System.Windows.Forms.Button();
            this.m_BtnDisposition_4 = new System.Windows.Forms.Button();
            this.m_BtnDisposition_3 = new System.Windows.Forms.Button();
            this.m_BtnDisposition_2 = new System.Windows.Forms.Button();
            this.m_BtnDisposition_1 = new System.Windows.Forms.Button();
            this.m_BtnDisposition_0 = new System.Windows.Forms.Button();
            this.m_BtnDisposition_8 = new System.Windows.Forms.Button();
            this.m_BtnDisposition_9 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_BtnAnnuler
            // 
            this.m_BtnAnnuler.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnAnnuler.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnAnnuler.ForeColor = System.Drawing.Color.Black;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(173, 105);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new System.Drawing.Size(74, 25);
            this.m_BtnAnnuler.TabIndex = 6;
            this.m_BtnAnnuler.Text = "Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = false;
            // 
            // m_BtnDisposition_7
            // 
            this.m_BtnDisposition_7.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnDisposition_7.Image = global::Fensanix.Properties.Resources.Dispo_Vues_7;
            this.m_BtnDisposition_7.Location = new System.Drawing.Point(103, 54);
            this.m_BtnDisposition_7.Name = "m_BtnDisposition_7";
            this.m_BtnDisposition_7.Size = new System.Drawing.Size(44, 45);
            this.m_BtnDisposition_7.TabIndex = 14;
            this.m_BtnDisposition_7.UseVisualStyleBackColor = true;
            this.m_BtnDisposition_7.Click += new System.EventHandler(this.EventBtnDispositionClick);
            // 
            // m_BtnDisposition_6
            // 
            this.m_BtnDisposition_6.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnDisposition_6.Image = global::Fensanix.Properties.Resources.Dispo_Vues_6;
            this.m_BtnDisposition_6.Location = new System.Drawing.Point(103, 3);
            this.m_BtnDisposition_6.Name = "m_BtnDisposition_6";
            this.m_BtnDisposition_6.Size = new System.Drawing.Size(44, 45);
            this.m_BtnDisposition_6.TabIndex = 13;
            this.m_BtnDisposition_6.UseVisualStyleBackColor = true;
            this.m_BtnDisposition_6.Click += new System.EventHandler(this.EventBtnDispositionClick);
            // 
            // m_BtnDisposition_5
            // 
            this.m_BtnDisposition_5.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnDisposition_5.Image = global::Fensanix.Properties.Resources.Dispo_Vues_5;
            this.m_BtnDisposition_5.Location = new System.Drawing.Point(3, 54);
            this.m_BtnDisposition_5.Name = "m_BtnDisposition_5";
            this.m_BtnDisposition_5.Size = new System.Drawing.Size(44, 45);
            this.m_BtnDisposition_5.TabIndex = 12;
            this.m_BtnDisposition_5.UseVisualStyleBackColor = true;
            this.m_BtnDisposition_5.Click += new System.EventHandler(this.EventBtnDispositionClick);
            // 
            // m_BtnDisposition_4
            // 
            this.m_BtnDisposition_4.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnDisposition_4.Image = global::Fensanix.Properties.Resources.Dispo_Vues_4;
            this.m_BtnDisposition_4.Location = new System.Drawing.Point(153, 54);
            this.m_BtnDisposition_4.Name = "m_BtnDisposition_4";
            this.m_BtnDisposition_4.Size = new System.Drawing.Size(44, 45);
            this.m_BtnDisposition_4.TabIndex = 11;
            this.m_BtnDisposition_4.UseVisualStyleBackColor = true;
            this.m_BtnDisposition_4.Click += new System.EventHandler(this.EventBtnDispositionClick);
            // 
            // m_BtnDisposition_3
            // 
            this.m_BtnDisposition_3.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnDisposition_3.Image = global::Fensanix.Properties.Resources.Dispo_Vues_3;
            this.m_BtnDisposition_3.Location = new System.Drawing.Point(153, 3);
            this.m_BtnDisposition_3.Name = "m_BtnDisposition_3";
            this.m_BtnDisposition_3.Size = new System.Drawing.Size(44, 45);
            this.m_BtnDisposition_3.TabIndex = 10;
            this.m_BtnDisposition_3.UseVisualStyleBackColor = true;
            this.m_BtnDisposition_3.Click += new System.EventHandler(this.EventBtnDispositionClick);
            // 
            // m_BtnDisposition_2
            // 
            this.m_BtnDisposition_2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnDisposition_2.Image = global::Fensanix.Properties.Resources.Dispo_Vues_2;
            this.m_BtnDisposition_2.Location = new System.Drawing.Point(53, 54);
            this.m_BtnDisposition_2.Name = "m_BtnDisposition_2";
            this.m_BtnDisposition_2.Size = new System.Drawing.Size(44, 45);
            this.m_BtnDisposition_2.TabIndex = 9;
            this.m_BtnDisposition_2.UseVisualStyleBackColor = true;
            this.m_BtnDisposition_2.Click += new System.EventHandler(this.EventBtnDispositionClick);
            // 
            // m_BtnDisposition_1
            // 
            this.m_BtnDisposition_1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnDisposition_1.Image = global::Fensanix.Properties.Resources.Dispo_Vues_1;
            this.m_BtnDisposition_1.Location = new System.Drawing.Point(53, 3);
            this.m_BtnDisposition_1.Name = "m_BtnDisposition_1";
            this.m_BtnDisposition_1.Size = new System.Drawing.Size(44, 45);
            this.m_BtnDisposition_1.TabIndex = 8;
            this.m_BtnDisposition_1.UseVisualStyleBackColor = true;
            this.m_BtnDisposition_1.Click += new System.EventHandler(this.EventBtnDispositionClick);
            // 
            // m_BtnDisposition_0
            // 
            this.m_BtnDisposition_0.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnDisposition_0.Image = global::Fensanix.Properties.Resources.Dispo_Vues_0;
            this.m_BtnDisposition_0.Location = new System.Drawing.Point(3, 3);
            this.m_BtnDisposition_0.Name = "m_BtnDisposition_0";
            this.m_BtnDisposition_0.Size = new System.Drawing.Size(44, 45);
            this.m_BtnDisposition_0.TabIndex = 7;
            this.m_BtnDisposition_0.UseVisualStyleBackColor = true;
            this.m_BtnDisposition_0.Click += new System.EventHandler(this.EventBtnDispositionClick);
            // 
            // m_BtnDisposition_8
            // 
            this.m_BtnDisposition_8.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnDisposition_8.Image = global::Fensanix.Properties.Resources.Dispo_Vues_8;
            this.m_BtnDisposition_8.Location = new System.Drawing.Point(203, 3);
            this.m_BtnDisposition_8.Name = "m_BtnDisposition_8";
            this.m_BtnDisposition_8.Size = new System.Drawing.Size(44, 45);
            this.m_BtnDisposition_8.TabIndex = 15;
            this.m_BtnDisposition_8.UseVisualStyleBackColor = true;
            this.m_BtnDisposition_8.Click += new System.EventHandler(this.EventBtnDispositionClick);
            // 
            // m_BtnDisposition_9
            // 
            this.m_BtnDisposition_9.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnDisposition_9.Image = global::Fensanix.Properties.Resources.Dispo_Vues_9;
            this.m_BtnDisposition_9.Location = new System.Drawing.Point(203, 54);
            this.m_BtnDisposition_9.Name = "m_BtnDisposition_9";
            this.m_BtnDisposition_9.Size = new System.Drawing.Size(44, 45);
            this.m_BtnDisposition_9.TabIndex = 16;
            this.m_BtnDisposition_9.UseVisualStyleBackColor = true;
            this.m_BtnDisposition_9.Click += new System.EventHandler(this.EventBtnDispositionClick);
            // 
            // PODlgAjouteVueDansOnglet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(252, 138);
            this.ControlBox = false;
            this.Controls.Add(this.m_BtnDisposition_9);
            this.Controls.Add(this.m_BtnDisposition_8);
            this.Controls.Add(this.m_BtnDisposition_7);
            this.Controls.Add(this.m_BtnDisposition_6);
            this.Controls.Add(this.m_BtnDisposition_5);
            this.Controls.Add(this.m_BtnDisposition_4);
            this.Controls.Add(this.m_BtnDisposition_3);
            this.Controls.Add(this.m_BtnDisposition_2);
            this.Controls.Add(this.m_BtnDisposition_1);
            this.Controls.Add(this.m_BtnDisposition_0);
            this.Controls.Add(this.m_BtnAnnuler);
            this.Name = "PODlgAjouteVueDansOnglet";
            this.Text = "Choisir la disposition";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private Button m_BtnAnnuler;
        /// <summary>
        /// Each Name set for these buttons must match a case in EventBtnDispositionClick.
        /// </summary>
        private Button m_BtnDisposition_0;
        private Button m_BtnDisposition_1;
        private Button m_BtnDisposition_2;
        private Button m_BtnDisposition_3;
        private Button m_BtnDisposition_4;
        private Button m_BtnDisposition_5;
        private Button m_BtnDisposition_6;
        private Button m_BtnDisposition_7;
        private Button m_BtnDisposition_8;
        private Button m_BtnDisposition_9;
    }
}
