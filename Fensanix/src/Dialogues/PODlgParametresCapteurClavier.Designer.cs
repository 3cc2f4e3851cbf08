namespace Fensanix.Dialogues
{
    partial class PODlgParametresCapteurClavier
    {
        private System.ComponentModel.IContainer components = null;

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
            this.m_LblNomVoie = new System.Windows.Forms.Label();
            this.m_TxtNomVoie = new System.Windows.Forms.TextBox();
            this.m_LblTypeGrandeur = new System.Windows.Forms.Label();
            this.m_cmbTypeGrandeur = new System.Windows.Forms.ComboBox();
            this.m_BtnConfigureGrandeur = new System.Windows.Forms.Button();
            this.m_LblInfoGrandeur = new System.Windows.Forms.Label();
            this.m_LblValeurMin = new System.Windows.Forms.Label();
            this.m_TxtValeurMinimum = new System.Windows.Forms.TextBox();
            this.m_LblValMinUnite = new System.Windows.Forms.Label();
            this.m_LblValeurMax = new System.Windows.Forms.Label();
            this.m_TxtValeurMaximum = new System.Windows.Forms.TextBox();
            this.m_LblValMaxUnite = new System.Windows.Forms.Label();
            this.m_BtnOK = new System.Windows.Forms.Button();
            this.m_BtnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LblNomVoie
            // 
            this.m_LblNomVoie.AutoSize = true;
            this.m_LblNomVoie.Location = new System.Drawing.Point(12, 16);
            this.m_LblNomVoie.Name = "m_LblNomVoie";
            this.m_LblNomVoie.Size = new System.Drawing.Size(84, 13);
            this.m_LblNomVoie.TabIndex = 0;
            this.m_LblNomVoie.Text = "Nom de la voie :";
            // 
            // m_TxtNomVoie
            // 
            this.m_TxtNomVoie.Location = new System.Drawing.Point(118, 13);
            this.m_TxtNomVoie.Name = "m_TxtNomVoie";
            this.m_TxtNomVoie.Size = new System.Drawing.Size(100, 20);
            this.m_TxtNomVoie.TabIndex = 1;
            // 
            // m_LblTypeGrandeur
            // 
            this.m_LblTypeGrandeur.AutoSize = true;
            this.m_LblTypeGrandeur.Location = new System.Drawing.Point(12, 49);
            this.m_LblTypeGrandeur.Name = "m_LblTypeGrandeur";
            this.m_LblTypeGrandeur.Size = new System.Drawing.Size(62, 13);
            this.m_LblTypeGrandeur.TabIndex = 2;
            this.m_LblTypeGrandeur.Text = "Grandeur :";
            // 
            // m_cmbTypeGrandeur
            // 
            this.m_cmbTypeGrandeur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbTypeGrandeur.Location = new System.Drawing.Point(118, 46);
            this.m_cmbTypeGrandeur.Name = "m_cmbTypeGrandeur";
            this.m_cmbTypeGrandeur.Size = new System.Drawing.Size(180, 21);
            this.m_cmbTypeGrandeur.Sorted = true;
            this.m_cmbTypeGrandeur.TabIndex = 3;
            this.m_cmbTypeGrandeur.SelectedIndexChanged += new System.EventHandler(this.EventCmbTypeGrandeurSelectedIndexChanged);
            // 
            // m_BtnConfigureGrandeur
            // 
            this.m_BtnConfigureGrandeur.Location = new System.Drawing.Point(306, 45);
            this.m_BtnConfigureGrandeur.Name = "m_BtnConfigureGrandeur";
            this.m_BtnConfigureGrandeur.Size = new System.Drawing.Size(118, 23);
            this.m_BtnConfigureGrandeur.TabIndex = 4;
            this.m_BtnConfigureGrandeur.Text = "&Réglage de l'unité";
            this.m_BtnConfigureGrandeur.UseVisualStyleBackColor = true;
            this.m_BtnConfigureGrandeur.Click += new System.EventHandler(this.EventBtnConfigureGrandeurClick);
            // 
            // m_LblInfoGrandeur
            // 
            this.m_LblInfoGrandeur.AutoSize = true;
            this.m_LblInfoGrandeur.Location = new System.Drawing.Point(115, 76);
            this.m_LblInfoGrandeur.Name = "m_LblInfoGrandeur";
            this.m_LblInfoGrandeur.Size = new System.Drawing.Size(40, 13);
            this.m_LblInfoGrandeur.TabIndex = 5;
            this.m_LblInfoGrandeur.Text = "Unité :";
            // 
            // m_LblValeurMin
            // 
            this.m_LblValeurMin.AutoSize = true;
            this.m_LblValeurMin.Location = new System.Drawing.Point(12, 108);
            this.m_LblValeurMin.Name = "m_LblValeurMin";
            this.m_LblValeurMin.Size = new System.Drawing.Size(94, 13);
            this.m_LblValeurMin.TabIndex = 6;
            this.m_LblValeurMin.Text = "Valeur minimale :";
            // 
            // m_TxtValeurMinimum
            // 
            this.m_TxtValeurMinimum.Location = new System.Drawing.Point(118, 105);
            this.m_TxtValeurMinimum.Name = "m_TxtValeurMinimum";
            this.m_TxtValeurMinimum.Size = new System.Drawing.Size(65, 20);
            this.m_TxtValeurMinimum.TabIndex = 7;
            // 
            // m_LblValMinUnite
            // 
            this.m_LblValMinUnite.AutoSize = true;
            this.m_LblValMinUnite.Location = new System.Drawing.Point(189, 108);
            this.m_LblValMinUnite.Name = "m_LblValMinUnite";
            this.m_LblValMinUnite.Size = new System.Drawing.Size(0, 13);
            this.m_LblValMinUnite.TabIndex = 8;
            // 
            // m_LblValeurMax
            // 
            this.m_LblValeurMax.AutoSize = true;
            this.m_LblValeurMax.Location = new System.Drawing.Point(230, 108);
            this.m_LblValeurMax.Name = "m_LblValeurMax";
            this.m_LblValeurMax.Size = new System.Drawing.Size(97, 13);
            this.m_LblValeurMax.TabIndex = 9;
            this.m_LblValeurMax.Text = "Valeur maximale :";
            // 
            // m_TxtValeurMaximum
            // 
            this.m_TxtValeurMaximum.Location = new System.Drawing.Point(333, 105);
            this.m_TxtValeurMaximum.Name = "m_TxtValeurMaximum";
            this.m_TxtValeurMaximum.Size = new System.Drawing.Size(65, 20);
            this.m_TxtValeurMaximum.TabIndex = 10;
            // 
            // m_LblValMaxUnite
            // 
            this.m_LblValMaxUnite.AutoSize = true;
            this.m_LblValMaxUnite.Location = new System.Drawing.Point(404, 108);
            this.m_LblValMaxUnite.Name = "m_LblValMaxUnite";
            this.m_LblValMaxUnite.Size = new System.Drawing.Size(0, 13);
            this.m_LblValMaxUnite.TabIndex = 11;
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.Location = new System.Drawing.Point(268, 145);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOK.TabIndex = 12;
            this.m_BtnOK.Text = "&OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            this.m_BtnOK.Click += new System.EventHandler(this.EventBtnOKClick);
            // 
            // m_BtnAnnuler
            // 
            this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(349, 145);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.m_BtnAnnuler.TabIndex = 13;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            // 
            // PODlgParametresCapteurClavier
            // 
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(440, 180);
            this.Controls.Add(this.m_LblNomVoie);
            this.Controls.Add(this.m_TxtNomVoie);
            this.Controls.Add(this.m_LblTypeGrandeur);
            this.Controls.Add(this.m_cmbTypeGrandeur);
            this.Controls.Add(this.m_BtnConfigureGrandeur);
            this.Controls.Add(this.m_LblInfoGrandeur);
            this.Controls.Add(this.m_LblValeurMin);
            this.Controls.Add(this.m_TxtValeurMinimum);
            this.Controls.Add(this.m_LblValMinUnite);
            this.Controls.Add(this.m_LblValeurMax);
            this.Controls.Add(this.m_TxtValeurMaximum);
            this.Controls.Add(this.m_LblValMaxUnite);
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_BtnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PODlgParametresCapteurClavier";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Paramètres de la voie clavier";
            this.Load += new System.EventHandler(this.EventLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_LblNomVoie;
        private System.Windows.Forms.TextBox m_TxtNomVoie;
        private System.Windows.Forms.Label m_LblTypeGrandeur;
        private System.Windows.Forms.ComboBox m_cmbTypeGrandeur;
        private System.Windows.Forms.Button m_BtnConfigureGrandeur;
        private System.Windows.Forms.Label m_LblInfoGrandeur;
        private System.Windows.Forms.Label m_LblValeurMin;
        private System.Windows.Forms.TextBox m_TxtValeurMinimum;
        private System.Windows.Forms.Label m_LblValMinUnite;
        private System.Windows.Forms.Label m_LblValeurMax;
        private System.Windows.Forms.TextBox m_TxtValeurMaximum;
        private System.Windows.Forms.Label m_LblValMaxUnite;
        private System.Windows.Forms.Button m_BtnOK;
        private System.Windows.Forms.Button m_BtnAnnuler;
    }
}
