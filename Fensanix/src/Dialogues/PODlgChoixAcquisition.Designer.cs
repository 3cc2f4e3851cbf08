namespace Fensanix.Dialogues
{
    partial class PODlgChoixAcquisition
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
            this.m_RadioNouvelleFenetre = new System.Windows.Forms.RadioButton();
            this.m_RadioFenetreCourante = new System.Windows.Forms.RadioButton();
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
            this.m_LblQuestion.Text = "Les voies contiennent déjà des mesures. Que voulez-vous faire ?";
            // 
            // m_RadioNouvelleFenetre
            // 
            this.m_RadioNouvelleFenetre.AutoSize = true;
            this.m_RadioNouvelleFenetre.Checked = true;
            this.m_RadioNouvelleFenetre.Location = new System.Drawing.Point(24, 40);
            this.m_RadioNouvelleFenetre.Name = "m_RadioNouvelleFenetre";
            this.m_RadioNouvelleFenetre.Size = new System.Drawing.Size(330, 17);
            this.m_RadioNouvelleFenetre.TabIndex = 1;
            this.m_RadioNouvelleFenetre.TabStop = true;
            this.m_RadioNouvelleFenetre.Text = "Acquérir dans de nouvelles séries (les mesures actuelles sont conservées)";
            this.m_RadioNouvelleFenetre.UseVisualStyleBackColor = true;
            // 
            // m_RadioFenetreCourante
            // 
            this.m_RadioFenetreCourante.AutoSize = true;
            this.m_RadioFenetreCourante.Location = new System.Drawing.Point(24, 64);
            this.m_RadioFenetreCourante.Name = "m_RadioFenetreCourante";
            this.m_RadioFenetreCourante.Size = new System.Drawing.Size(330, 17);
            this.m_RadioFenetreCourante.TabIndex = 2;
            this.m_RadioFenetreCourante.Text = "Acquérir dans les séries existantes (les mesures actuelles sont remplacées)";
            this.m_RadioFenetreCourante.UseVisualStyleBackColor = true;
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
            // PODlgChoixAcquisition
            // 
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(484, 135);
            this.Controls.Add(this.m_LblQuestion);
            this.Controls.Add(this.m_RadioNouvelleFenetre);
            this.Controls.Add(this.m_RadioFenetreCourante);
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_BtnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PODlgChoixAcquisition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nouvelle acquisition";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_LblQuestion;
        private System.Windows.Forms.RadioButton m_RadioNouvelleFenetre;
        private System.Windows.Forms.RadioButton m_RadioFenetreCourante;
        private System.Windows.Forms.Button m_BtnOK;
        private System.Windows.Forms.Button m_BtnAnnuler;
    }
}
