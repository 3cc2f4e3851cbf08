namespace Fensanix.Dialogues
{
    partial class PODlgChoixFonctions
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
            this.m_lblFonctions = new System.Windows.Forms.Label();
            this.m_ListBox = new System.Windows.Forms.ListBox();
            this.m_grpAide = new System.Windows.Forms.GroupBox();
            this.m_Infos = new System.Windows.Forms.RichTextBox();
            this.m_BtnAjouter = new System.Windows.Forms.Button();
            this.m_BtnFermer = new System.Windows.Forms.Button();
            this.m_grpAide.SuspendLayout();
            this.SuspendLayout();
            this.m_lblFonctions.AutoSize = true;
            this.m_lblFonctions.Location = new System.Drawing.Point(13, 13);
            this.m_lblFonctions.Name = "m_lblFonctions";
            this.m_lblFonctions.Size = new System.Drawing.Size(108, 13);
            this.m_lblFonctions.TabIndex = 0;
            this.m_lblFonctions.Text = "Fonctions disponibles";
            this.m_ListBox.FormattingEnabled = true;
            this.m_ListBox.Location = new System.Drawing.Point(16, 29);
            this.m_ListBox.Name = "m_ListBox";
            this.m_ListBox.Size = new System.Drawing.Size(140, 147);
            this.m_ListBox.TabIndex = 0;
            this.m_ListBox.SelectedIndexChanged += new System.EventHandler(this.EventListSelectedIndexChanged);
            this.m_grpAide.Controls.Add(this.m_Infos);
            this.m_grpAide.Location = new System.Drawing.Point(162, 29);
            this.m_grpAide.Name = "m_grpAide";
            this.m_grpAide.Size = new System.Drawing.Size(294, 147);
            this.m_grpAide.TabIndex = 2;
            this.m_grpAide.TabStop = false;
            this.m_grpAide.Text = "Description";
            this.m_Infos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_Infos.Location = new System.Drawing.Point(7, 20);
            this.m_Infos.Name = "m_Infos";
            this.m_Infos.ReadOnly = true;
            this.m_Infos.Size = new System.Drawing.Size(281, 121);
            this.m_Infos.TabIndex = 0;
            this.m_Infos.Text = "";
            this.m_BtnAjouter.Location = new System.Drawing.Point(237, 182);
            this.m_BtnAjouter.Name = "m_BtnAjouter";
            this.m_BtnAjouter.Size = new System.Drawing.Size(75, 23);
            this.m_BtnAjouter.TabIndex = 3;
            this.m_BtnAjouter.Text = "&Ajouter";
            this.m_BtnAjouter.UseVisualStyleBackColor = true;
            this.m_BtnAjouter.Click += new System.EventHandler(this.EventBtnAjouterClick);
            this.m_BtnFermer.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnFermer.Location = new System.Drawing.Point(381, 181);
            this.m_BtnFermer.Name = "m_BtnFermer";
            this.m_BtnFermer.Size = new System.Drawing.Size(75, 23);
            this.m_BtnFermer.TabIndex = 4;
            this.m_BtnFermer.Text = "&Fermer";
            this.m_BtnFermer.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 216);
            this.Controls.Add(this.m_BtnFermer);
            this.Controls.Add(this.m_BtnAjouter);
            this.Controls.Add(this.m_grpAide);
            this.Controls.Add(this.m_ListBox);
            this.Controls.Add(this.m_lblFonctions);
            this.Name = "PODlgChoixFonctions";
            this.Text = "Fonctions";
            this.Load += new System.EventHandler(this.EventLoad);
            this.m_grpAide.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_lblFonctions;
        private System.Windows.Forms.ListBox m_ListBox;
        private System.Windows.Forms.GroupBox m_grpAide;
        private System.Windows.Forms.RichTextBox m_Infos;
        private System.Windows.Forms.Button m_BtnAjouter;
        private System.Windows.Forms.Button m_BtnFermer;
    }
}
