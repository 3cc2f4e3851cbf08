using Fensanix;
namespace Fensanix.Dialogues
{
    partial class PODlgEntreCleLicence
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TextBoxGrp1 = new System.Windows.Forms.TextBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            label1 = new System.Windows.Forms.Label();
            TextBoxGrp2 = new System.Windows.Forms.TextBox();
            TextBoxGrp3 = new System.Windows.Forms.TextBox();
            TextBoxGrp4 = new System.Windows.Forms.TextBox();
            m_BtnOK = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            m_BtnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            SuspendLayout();
            // 
            // TextBoxGrp1
            // 
            TextBoxGrp1.Location = new System.Drawing.Point(30, 57);
            TextBoxGrp1.Name = "TextBoxGrp1";
            TextBoxGrp1.Size = new System.Drawing.Size(56, 20);
            TextBoxGrp1.TabIndex = 0;
            TextBoxGrp1.TextChanged += TextBoxGrp1_TextChanged;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Fensanix.Properties.Resources.telrivo;
            pictureBox1.Location = new System.Drawing.Point(2, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(151, 35);
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(27, 27);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(272, 13);
            label1.TabIndex = 2;
            label1.Text = "Entrez ci-dessous la clé de licence fournie par Telrivo :";
            // 
            // TextBoxGrp2
            // 
            TextBoxGrp2.Location = new System.Drawing.Point(96, 57);
            TextBoxGrp2.Name = "TextBoxGrp2";
            TextBoxGrp2.Size = new System.Drawing.Size(56, 20);
            TextBoxGrp2.TabIndex = 3;
            TextBoxGrp2.TextChanged += TextBoxGrp2_TextChanged;
            // 
            // TextBoxGrp3
            // 
            TextBoxGrp3.Location = new System.Drawing.Point(162, 57);
            TextBoxGrp3.Name = "TextBoxGrp3";
            TextBoxGrp3.Size = new System.Drawing.Size(56, 20);
            TextBoxGrp3.TabIndex = 4;
            TextBoxGrp3.TextChanged += TextBoxGrp3_TextChanged;
            // 
            // TextBoxGrp4
            // 
            TextBoxGrp4.Location = new System.Drawing.Point(228, 57);
            TextBoxGrp4.Name = "TextBoxGrp4";
            TextBoxGrp4.Size = new System.Drawing.Size(56, 20);
            TextBoxGrp4.TabIndex = 5;
            TextBoxGrp4.TextChanged += EventTxt4Changed;
            // 
            // m_BtnOK
            // 
            m_BtnOK.Location = new System.Drawing.Point(229, 95);
            m_BtnOK.Name = "m_BtnOK";
            m_BtnOK.Size = new System.Drawing.Size(75, 23);
            m_BtnOK.TabIndex = 6;
            m_BtnOK.Text = "&OK";
            m_BtnOK.UseVisualStyleBackColor = true;
            m_BtnOK.Click += EventBtnOkClic;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(86, 60);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(10, 13);
            label2.TabIndex = 7;
            label2.Text = "-";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(152, 61);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(10, 13);
            label3.TabIndex = 8;
            label3.Text = "-";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(218, 61);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(10, 13);
            label4.TabIndex = 9;
            label4.Text = "-";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(m_BtnCancel);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(m_BtnOK);
            groupBox1.Controls.Add(TextBoxGrp4);
            groupBox1.Controls.Add(TextBoxGrp3);
            groupBox1.Controls.Add(TextBoxGrp2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(TextBoxGrp1);
            groupBox1.Location = new System.Drawing.Point(12, 92);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(331, 140);
            groupBox1.TabIndex = 10;
            groupBox1.TabStop = false;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(12, 50);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(304, 13);
            label5.TabIndex = 11;
            label5.Text = "L'entrée d'une clé de licence permet de passer de FensanixLight";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(12, 65);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(268, 13);
            label6.TabIndex = 12;
            label6.Text = "à Fensanix, ajoutant ainsi toutes les foctionnalités EXAO.";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(39, 249);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(296, 13);
            label7.TabIndex = 13;
            label7.Text = "ATTENTION : Pour qu'une licence valide permette de passer";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(39, 262);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(304, 13);
            label8.TabIndex = 14;
            label8.Text = "à la version complète vous devez fermer et redémarrer Fensanix.";
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Fensanix.Properties.Resources.attention;
            pictureBox2.Location = new System.Drawing.Point(2, 249);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(35, 33);
            pictureBox2.TabIndex = 15;
            pictureBox2.TabStop = false;
            // 
            // m_BtnCancel
            // 
            m_BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_BtnCancel.Location = new System.Drawing.Point(125, 95);
            m_BtnCancel.Name = "m_BtnCancel";
            m_BtnCancel.Size = new System.Drawing.Size(75, 23);
            m_BtnCancel.TabIndex = 16;
            m_BtnCancel.Text = "&Annuler";
            m_BtnCancel.UseVisualStyleBackColor = true;
            // 
            // PODlgEntreCleLicence
            // 
            AcceptButton = m_BtnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = m_BtnCancel;
            ClientSize = new System.Drawing.Size(354, 292);
            ControlBox = false;
            Controls.Add(pictureBox2);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(groupBox1);
            Controls.Add(pictureBox1);
            Name = "PODlgEntreCleLicence";
            Text = "Clé de licence";
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.TextBox TextBoxGrp1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TextBoxGrp2;
        private System.Windows.Forms.TextBox TextBoxGrp3;
        private System.Windows.Forms.TextBox TextBoxGrp4;
        private System.Windows.Forms.Button m_BtnOK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button m_BtnCancel;
    }
}
