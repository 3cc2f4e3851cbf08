namespace Fensanix.Dialogues
{
    partial class PODlgAPropos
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
            this.m_LblNom = new System.Windows.Forms.Label();
            this.m_LblVersion = new System.Windows.Forms.Label();
            this.m_LblLicence = new System.Windows.Forms.Label();
            this.m_BtnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LblNom
            // 
            this.m_LblNom.AutoSize = true;
            this.m_LblNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblNom.Location = new System.Drawing.Point(20, 20);
            this.m_LblNom.Name = "m_LblNom";
            this.m_LblNom.Size = new System.Drawing.Size(80, 20);
            this.m_LblNom.TabIndex = 0;
            this.m_LblNom.Text = "Fensanix";
            // 
            // m_LblVersion
            // 
            this.m_LblVersion.AutoSize = true;
            this.m_LblVersion.Location = new System.Drawing.Point(22, 52);
            this.m_LblVersion.Name = "m_LblVersion";
            this.m_LblVersion.Size = new System.Drawing.Size(45, 13);
            this.m_LblVersion.TabIndex = 1;
            this.m_LblVersion.Text = "Version";
            // 
            // m_LblLicence
            // 
            this.m_LblLicence.AutoSize = true;
            this.m_LblLicence.Location = new System.Drawing.Point(22, 74);
            this.m_LblLicence.Name = "m_LblLicence";
            this.m_LblLicence.Size = new System.Drawing.Size(45, 13);
            this.m_LblLicence.TabIndex = 2;
            this.m_LblLicence.Text = "Licence";
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnOK.Location = new System.Drawing.Point(237, 106);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOK.TabIndex = 3;
            this.m_BtnOK.Text = "&OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            // 
            // PODlgAPropos
            // 
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnOK;
            this.ClientSize = new System.Drawing.Size(324, 141);
            this.Controls.Add(this.m_LblNom);
            this.Controls.Add(this.m_LblVersion);
            this.Controls.Add(this.m_LblLicence);
            this.Controls.Add(this.m_BtnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PODlgAPropos";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "A propos de Fensanix";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_LblNom;
        private System.Windows.Forms.Label m_LblVersion;
        private System.Windows.Forms.Label m_LblLicence;
        private System.Windows.Forms.Button m_BtnOK;
    }
}
