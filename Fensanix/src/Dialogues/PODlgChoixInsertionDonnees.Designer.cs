namespace Fensanix.Dialogues
{
    partial class PODlgChoixInsertionDonnees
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
            this.m_LblQuestion = new System.Windows.Forms.Label();
            this.m_RadioAjouter = new System.Windows.Forms.RadioButton();
            this.m_RadioRemplacer = new System.Windows.Forms.RadioButton();
            this.m_BtnOK = new System.Windows.Forms.Button();
            this.m_BtnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LblQuestion
            // 
            this.m_LblQuestion.AutoSize = true;
            this.m_LblQuestion.Location = new System.Drawing.Point(12, 12);
            this.m_LblQuestion.Name = "m_LblQuestion";
            this.m_LblQuestion.Size = new System.Drawing.Size(300, 13);
            this.m_LblQuestion.TabIndex = 0;
            this.m_LblQuestion.Text = "Le document contient déjà des mesures. Que faire des nouvelles mesures ?";
            // 
            // m_RadioAjouter
            // 
            this.m_RadioAjouter.AutoSize = true;
            this.m_RadioAjouter.Checked = true;
            this.m_RadioAjouter.Location = new System.Drawing.Point(24, 40);
            this.m_RadioAjouter.Name = "m_RadioAjouter";
            this.m_RadioAjouter.Size = new System.Drawing.Size(330, 17);
            this.m_RadioAjouter.TabIndex = 1;
            this.m_RadioAjouter.TabStop = true;
            this.m_RadioAjouter.Text = "Les ajouter dans de nouvelles séries (les mesures actuelles sont conservées)";
            this.m_RadioAjouter.UseVisualStyleBackColor = true;
            // 
            // m_RadioRemplacer
            // 
            this.m_RadioRemplacer.AutoSize = true;
            this.m_RadioRemplacer.Location = new System.Drawing.Point(24, 64);
            this.m_RadioRemplacer.Name = "m_RadioRemplacer";
            this.m_RadioRemplacer.Size = new System.Drawing.Size(330, 17);
            this.m_RadioRemplacer.TabIndex = 2;
            this.m_RadioRemplacer.Text = "Remplacer les valeurs des séries existantes";
            this.m_RadioRemplacer.UseVisualStyleBackColor = true;
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnOK.Location = new System.Drawing.Point(316, 100);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOK.TabIndex = 3;
            this.m_BtnOK.Text = "&OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            // 
            // m_BtnAnnuler
            // 
            this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(397, 100);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.m_BtnAnnuler.TabIndex = 4;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            // 
            // PODlgChoixInsertionDonnees
            // 
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(484, 135);
            this.Controls.Add(this.m_LblQuestion);
            this.Controls.Add(this.m_RadioAjouter);
            this.Controls.Add(this.m_RadioRemplacer);
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_BtnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PODlgChoixInsertionDonnees";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Insertion des mesures";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_LblQuestion;
        private System.Windows.Forms.RadioButton m_RadioAjouter;
        private System.Windows.Forms.RadioButton m_RadioRemplacer;
        private System.Windows.Forms.Button m_BtnOK;
        private System.Windows.Forms.Button m_BtnAnnuler;
    }
}
