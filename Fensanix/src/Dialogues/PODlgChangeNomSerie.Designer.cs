namespace Fensanix.Dialogues
{
    partial class PODlgChangeNomSerie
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
            this.m_LblNomActuel = new System.Windows.Forms.Label();
            this.m_LblNomSerie = new System.Windows.Forms.Label();
            this.m_LblNouveauNom = new System.Windows.Forms.Label();
            this.m_TxtNomSerie = new System.Windows.Forms.TextBox();
            this.m_BtnOK = new System.Windows.Forms.Button();
            this.m_BtnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LblNomActuel
            // 
            this.m_LblNomActuel.AutoSize = true;
            this.m_LblNomActuel.Location = new System.Drawing.Point(32, 17);
            this.m_LblNomActuel.Name = "m_LblNomActuel";
            this.m_LblNomActuel.Size = new System.Drawing.Size(76, 15);
            this.m_LblNomActuel.TabIndex = 0;
            this.m_LblNomActuel.Text = "Nom actuel :";
            // 
            // m_LblNomSerie
            // 
            this.m_LblNomSerie.AutoSize = true;
            this.m_LblNomSerie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblNomSerie.Location = new System.Drawing.Point(118, 17);
            this.m_LblNomSerie.Name = "m_LblNomSerie";
            this.m_LblNomSerie.Size = new System.Drawing.Size(53, 16);
            this.m_LblNomSerie.TabIndex = 1;
            this.m_LblNomSerie.Text = "Série";
            // 
            // m_LblNouveauNom
            // 
            this.m_LblNouveauNom.AutoSize = true;
            this.m_LblNouveauNom.Location = new System.Drawing.Point(31, 48);
            this.m_LblNouveauNom.Name = "m_LblNouveauNom";
            this.m_LblNouveauNom.Size = new System.Drawing.Size(90, 15);
            this.m_LblNouveauNom.TabIndex = 2;
            this.m_LblNouveauNom.Text = "Nouveau nom :";
            // 
            // m_TxtNomSerie
            // 
            this.m_TxtNomSerie.Location = new System.Drawing.Point(118, 44);
            this.m_TxtNomSerie.Name = "m_TxtNomSerie";
            this.m_TxtNomSerie.Size = new System.Drawing.Size(122, 20);
            this.m_TxtNomSerie.TabIndex = 3;
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.Location = new System.Drawing.Point(165, 89);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOK.TabIndex = 4;
            this.m_BtnOK.Text = "&Valider";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            this.m_BtnOK.Click += new System.EventHandler(this.EventBtnOKClick);
            // 
            // m_BtnAnnuler
            // 
            this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(59, 89);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.m_BtnAnnuler.TabIndex = 5;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            // 
            // PODlgChangeNomSerie
            // 
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(271, 131);
            this.Controls.Add(this.m_LblNomActuel);
            this.Controls.Add(this.m_LblNomSerie);
            this.Controls.Add(this.m_LblNouveauNom);
            this.Controls.Add(this.m_TxtNomSerie);
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_BtnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PODlgChangeNomSerie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nom de la série";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_LblNomActuel;
        private System.Windows.Forms.Label m_LblNomSerie;
        private System.Windows.Forms.Label m_LblNouveauNom;
        private System.Windows.Forms.TextBox m_TxtNomSerie;
        private System.Windows.Forms.Button m_BtnOK;
        private System.Windows.Forms.Button m_BtnAnnuler;
    }
}
