/*
 * Dialog for renaming a tab. Setting NomOnglet fills the text box, and each edit copies the text
 * back into m_NomOnglet. The field is updated even if the user then cancels, so callers should
 * read NomOnglet only after an OK result.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using POIHMBaseAppareil;

namespace Fensanix.Dialogues
{
    public class PODlgChangeNomOnglet : Form
    {
        // Attributs
        private string m_NomOnglet = "";

        // Propriétés
        public string NomOnglet { get { return m_NomOnglet; } set { m_NomOnglet = value;  m_NomOngletTextBox.Text = m_NomOnglet;} }

        // Constructeur
        public PODlgChangeNomOnglet() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every keystroke and also when the NomOnglet setter assigns new text.
        /// </summary>
        private void m_NomOngletTextBox_TextChanged(object sender, EventArgs e)
        {
            m_NomOnglet = m_NomOngletTextBox.Text.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_BtnOk = new System.Windows.Forms.Button();
            this.m_BtnAnnuler = new System.Windows.Forms.Button();
            this.m_NomOngletTextBox = new System.Windows.Forms.TextBox();
            this.m_LblNomNeau = new System.Windows.Forms.Label();
            this.m_LblNomOnglet = new System.Windows.Forms.Label();
            this.m_LblNomActuel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_BtnOk
            // 
            this.m_BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnOk.Location = new System.Drawing.Point(165, 89);
            this.m_BtnOk.Name = "m_BtnOk";
            this.m_BtnOk.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOk.TabIndex = 13;
            this.m_BtnOk.Text = "&Valider";
            this.m_BtnOk.UseVisualStyleBackColor = true;
            // 
            // m_BtnAnnuler
            // 
            this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(59, 90);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.m_BtnAnnuler.TabIndex = 12;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            // 
            // m_NomOngletTextBox
            // 
            this.m_NomOngletTextBox.Location = new System.Drawing.Point(118, 44);
            this.m_NomOngletTextBox.Name = "m_NomOngletTextBox";
            this.m_NomOngletTextBox.Size = new System.Drawing.Size(122, 20);
            this.m_NomOngletTextBox.TabIndex = 10;
            this.m_NomOngletTextBox.TextChanged += new System.EventHandler(this.m_NomOngletTextBox_TextChanged);
            // 
            // m_LblNomNeau
            // 
            this.m_LblNomNeau.AutoSize = true;
            this.m_LblNomNeau.Location = new System.Drawing.Point(31, 48);
            this.m_LblNomNeau.Name = "m_LblNomNeau";
            this.m_LblNomNeau.Size = new System.Drawing.Size(90, 15);
            this.m_LblNomNeau.TabIndex = 14;
            this.m_LblNomNeau.Text = "Nouveau nom :";
            // 
            // m_LblNomOnglet
            // 
            this.m_LblNomOnglet.AutoSize = true;
            this.m_LblNomOnglet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblNomOnglet.Location = new System.Drawing.Point(102, 17);
            this.m_LblNomOnglet.Name = "m_LblNomOnglet";
            this.m_LblNomOnglet.Size = new System.Drawing.Size(53, 16);
            this.m_LblNomOnglet.TabIndex = 11;
            this.m_LblNomOnglet.Text = "Onglet";
            // 
            // m_LblNomActuel
            // 
            this.m_LblNomActuel.AutoSize = true;
            this.m_LblNomActuel.Location = new System.Drawing.Point(32, 17);
            this.m_LblNomActuel.Name = "m_LblNomActuel";
            this.m_LblNomActuel.Size = new System.Drawing.Size(76, 15);
            this.m_LblNomActuel.TabIndex = 9;
            this.m_LblNomActuel.Text = "Nom actuel :";
            // 
            // PODlgChangeNomOnglet
            // 
            this.AcceptButton = this.m_BtnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(271, 131);
            this.Controls.Add(this.m_BtnOk);
            this.Controls.Add(this.m_BtnAnnuler);
            this.Controls.Add(this.m_NomOngletTextBox);
            this.Controls.Add(this.m_LblNomNeau);
            this.Controls.Add(this.m_LblNomOnglet);
            this.Controls.Add(this.m_LblNomActuel);
            this.Name = "PODlgChangeNomOnglet";
            this.Text = "PODlgChangeNomOnglet";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        private Button m_BtnOk;
        private Button m_BtnAnnuler;
        private TextBox m_NomOngletTextBox;
        private Label m_LblNomNeau;
        private Label m_LblNomOnglet;
        private Label m_LblNomActuel;
    }
}
