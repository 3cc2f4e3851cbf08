namespace Fensanix.Dialogues
{
    partial class PODlgChoixMode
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
            this.m_CheckAcquisitionAuto = new System.Windows.Forms.CheckBox();
            this.m_BtnOK = new System.Windows.Forms.Button();
            this.m_BtnAnnuler = new System.Windows.Forms.Button();
            this.m_GrpAuto = new System.Windows.Forms.GroupBox();
            this.m_RadioAutoMoinsPourcent = new System.Windows.Forms.RadioButton();
            this.m_RadioAutoPlusPourcent = new System.Windows.Forms.RadioButton();
            this.m_RadioAutoMoinsAbs = new System.Windows.Forms.RadioButton();
            this.m_LabelUnite = new System.Windows.Forms.Label();
            this.m_TextValeur = new System.Windows.Forms.TextBox();
            this.m_RadioAutoPlusAbs = new System.Windows.Forms.RadioButton();
            this.m_RadioAutoVarieAbs = new System.Windows.Forms.RadioButton();
            this.m_GrpAuto.SuspendLayout();
            this.SuspendLayout();
            this.m_CheckAcquisitionAuto.AutoSize = true;
            this.m_CheckAcquisitionAuto.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CheckAcquisitionAuto.ForeColor = System.Drawing.Color.Black;
            this.m_CheckAcquisitionAuto.Location = new System.Drawing.Point(6, 5);
            this.m_CheckAcquisitionAuto.Name = "m_CheckAcquisitionAuto";
            this.m_CheckAcquisitionAuto.Size = new System.Drawing.Size(277, 20);
            this.m_CheckAcquisitionAuto.TabIndex = 1;
            this.m_CheckAcquisitionAuto.Text = "Acquisition automatisée des valeurs";
            this.m_CheckAcquisitionAuto.UseVisualStyleBackColor = true;
            this.m_CheckAcquisitionAuto.CheckedChanged += new System.EventHandler(this.EventAcquisitionAutoCheck);
            this.m_BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnOK.Location = new System.Drawing.Point(329, 170);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new System.Drawing.Size(70, 30);
            this.m_BtnOK.TabIndex = 3;
            this.m_BtnOK.Text = "OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            this.m_BtnOK.Click += new System.EventHandler(this.EventBtnOK);
            this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(253, 170);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new System.Drawing.Size(70, 30);
            this.m_BtnAnnuler.TabIndex = 2;
            this.m_BtnAnnuler.Text = "Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            this.m_GrpAuto.Controls.Add(this.m_RadioAutoMoinsPourcent);
            this.m_GrpAuto.Controls.Add(this.m_RadioAutoPlusPourcent);
            this.m_GrpAuto.Controls.Add(this.m_RadioAutoMoinsAbs);
            this.m_GrpAuto.Controls.Add(this.m_LabelUnite);
            this.m_GrpAuto.Controls.Add(this.m_TextValeur);
            this.m_GrpAuto.Controls.Add(this.m_RadioAutoPlusAbs);
            this.m_GrpAuto.Controls.Add(this.m_RadioAutoVarieAbs);
            this.m_GrpAuto.Enabled = false;
            this.m_GrpAuto.Location = new System.Drawing.Point(23, 40);
            this.m_GrpAuto.Name = "m_GrpAuto";
            this.m_GrpAuto.Size = new System.Drawing.Size(377, 125);
            this.m_GrpAuto.TabIndex = 7;
            this.m_GrpAuto.TabStop = false;
            this.m_RadioAutoMoinsPourcent.AutoSize = true;
            this.m_RadioAutoMoinsPourcent.Location = new System.Drawing.Point(12, 100);
            this.m_RadioAutoMoinsPourcent.Name = "m_RadioAutoMoinsPourcent";
            this.m_RadioAutoMoinsPourcent.Size = new System.Drawing.Size(260, 17);
            this.m_RadioAutoMoinsPourcent.TabIndex = 6;
            this.m_RadioAutoMoinsPourcent.TabStop = true;
            this.m_RadioAutoMoinsPourcent.Text = "Prendre un point quand l'abscisse a DIMINUÉ de ";
            this.m_RadioAutoMoinsPourcent.UseVisualStyleBackColor = true;
            this.m_RadioAutoMoinsPourcent.CheckedChanged += new System.EventHandler(this.EventBtnRadioChecked);
            this.m_RadioAutoPlusPourcent.AutoSize = true;
            this.m_RadioAutoPlusPourcent.Location = new System.Drawing.Point(12, 78);
            this.m_RadioAutoPlusPourcent.Name = "m_RadioAutoPlusPourcent";
            this.m_RadioAutoPlusPourcent.Size = new System.Drawing.Size(275, 17);
            this.m_RadioAutoPlusPourcent.TabIndex = 4;
            this.m_RadioAutoPlusPourcent.TabStop = true;
            this.m_RadioAutoPlusPourcent.Text = "Prendre un point quand l'abscisse a AUGMENTÉ de ";
            this.m_RadioAutoPlusPourcent.UseVisualStyleBackColor = true;
            this.m_RadioAutoPlusPourcent.CheckedChanged += new System.EventHandler(this.EventBtnRadioChecked);
            this.m_RadioAutoMoinsAbs.AutoSize = true;
            this.m_RadioAutoMoinsAbs.Location = new System.Drawing.Point(12, 34);
            this.m_RadioAutoMoinsAbs.Name = "m_RadioAutoMoinsAbs";
            this.m_RadioAutoMoinsAbs.Size = new System.Drawing.Size(260, 17);
            this.m_RadioAutoMoinsAbs.TabIndex = 2;
            this.m_RadioAutoMoinsAbs.TabStop = true;
            this.m_RadioAutoMoinsAbs.Text = "Prendre un point quand l'abscisse a DIMINUÉ de ";
            this.m_RadioAutoMoinsAbs.UseVisualStyleBackColor = true;
            this.m_RadioAutoMoinsAbs.CheckedChanged += new System.EventHandler(this.EventBtnRadioChecked);
            this.m_LabelUnite.AutoSize = true;
            this.m_LabelUnite.Location = new System.Drawing.Point(333, 15);
            this.m_LabelUnite.Name = "m_LabelUnite";
            this.m_LabelUnite.Size = new System.Drawing.Size(35, 13);
            this.m_LabelUnite.TabIndex = 2;
            this.m_LabelUnite.Text = "label1";
            this.m_TextValeur.Location = new System.Drawing.Point(285, 12);
            this.m_TextValeur.Name = "m_TextValeur";
            this.m_TextValeur.Size = new System.Drawing.Size(43, 20);
            this.m_TextValeur.TabIndex = 1;
            this.m_TextValeur.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EventTextBoxKeyPress);
            this.m_RadioAutoPlusAbs.AutoSize = true;
            this.m_RadioAutoPlusAbs.Location = new System.Drawing.Point(12, 12);
            this.m_RadioAutoPlusAbs.Name = "m_RadioAutoPlusAbs";
            this.m_RadioAutoPlusAbs.Size = new System.Drawing.Size(275, 17);
            this.m_RadioAutoPlusAbs.TabIndex = 0;
            this.m_RadioAutoPlusAbs.TabStop = true;
            this.m_RadioAutoPlusAbs.Text = "Prendre un point quand l'abscisse a AUGMENTÉ de ";
            this.m_RadioAutoPlusAbs.UseVisualStyleBackColor = true;
            this.m_RadioAutoPlusAbs.CheckedChanged += new System.EventHandler(this.EventBtnRadioChecked);
            this.m_RadioAutoVarieAbs.AutoSize = true;
            this.m_RadioAutoVarieAbs.Location = new System.Drawing.Point(12, 56);
            this.m_RadioAutoVarieAbs.Name = "m_RadioAutoVarieAbs";
            this.m_RadioAutoVarieAbs.Size = new System.Drawing.Size(246, 17);
            this.m_RadioAutoVarieAbs.TabIndex = 2;
            this.m_RadioAutoVarieAbs.TabStop = true;
            this.m_RadioAutoVarieAbs.Text = "Prendre un point quand l'abscisse a VARIÉ de ";
            this.m_RadioAutoVarieAbs.UseVisualStyleBackColor = true;
            this.m_RadioAutoVarieAbs.CheckedChanged += new System.EventHandler(this.EventBtnRadioChecked);
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(412, 207);
            this.ControlBox = false;
            this.Controls.Add(this.m_GrpAuto);
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_BtnAnnuler);
            this.Controls.Add(this.m_CheckAcquisitionAuto);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PODlgChoixMode";
            this.Text = "Choix du mode d'acquisition";
            this.Load += new System.EventHandler(this.EventLoad);
            this.m_GrpAuto.ResumeLayout(false);
            this.m_GrpAuto.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox m_CheckAcquisitionAuto;
        private System.Windows.Forms.Button m_BtnOK;
        private System.Windows.Forms.Button m_BtnAnnuler;
        private System.Windows.Forms.GroupBox m_GrpAuto;
        private System.Windows.Forms.RadioButton m_RadioAutoMoinsPourcent;
        private System.Windows.Forms.RadioButton m_RadioAutoPlusPourcent;
        private System.Windows.Forms.RadioButton m_RadioAutoMoinsAbs;
        private System.Windows.Forms.RadioButton m_RadioAutoPlusAbs;
        private System.Windows.Forms.RadioButton m_RadioAutoVarieAbs;
        private System.Windows.Forms.Label m_LabelUnite;
        private System.Windows.Forms.TextBox m_TextValeur;
    }
}
