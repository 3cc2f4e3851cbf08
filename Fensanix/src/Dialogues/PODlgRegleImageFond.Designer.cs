using System;
using System.ComponentModel;

namespace Fensanix.Dialogues
{
    partial class PODlgRegleImageFond
    {
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private IContainer components = null;
	
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
	    if(disposing && (components != null)) {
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
		components = new System.ComponentModel.Container();
		m_Aide = new System.Windows.Forms.ToolTip(components);
		m_PctBoxOuvrir = new System.Windows.Forms.PictureBox();
		m_PctBoxSupprimer = new System.Windows.Forms.PictureBox();
		m_PctBoxValide = new System.Windows.Forms.PictureBox();
		m_PctBoxRetour = new System.Windows.Forms.PictureBox();
		m_PctBoxRognage = new System.Windows.Forms.PictureBox();
		m_PctBoxDimension = new System.Windows.Forms.PictureBox();
		m_DlgOuvrirImage = new System.Windows.Forms.OpenFileDialog();
		m_TrckTransparence = new System.Windows.Forms.TrackBar();
		m_LblTransparence = new System.Windows.Forms.Label();
		m_Lbl0 = new System.Windows.Forms.Label();
		m_Lbl100 = new System.Windows.Forms.Label();
		m_PctBoxDependEchelle = new System.Windows.Forms.RadioButton();
		m_PctBoxIndependantEchelle = new System.Windows.Forms.RadioButton();
		((System.ComponentModel.ISupportInitialize)m_PctBoxOuvrir).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_PctBoxSupprimer).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_PctBoxValide).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_PctBoxRetour).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_PctBoxRognage).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_PctBoxDimension).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_TrckTransparence).BeginInit();
		this.SuspendLayout();
		// 
		// m_Aide
		// 
		m_Aide.BackColor = System.Drawing.Color.Bisque;
		m_Aide.IsBalloon = true;
		// 
		// m_PctBoxOuvrir
		// 
		m_PctBoxOuvrir.Image = global::Fensanix.Properties.Resources.Btn_ImgOuvrir;
		m_PctBoxOuvrir.Location = new System.Drawing.Point(105, 70);
		m_PctBoxOuvrir.Name = "m_PctBoxOuvrir";
		m_PctBoxOuvrir.Size = new System.Drawing.Size(40, 33);
		m_PctBoxOuvrir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		m_PctBoxOuvrir.TabIndex = 9;
		m_PctBoxOuvrir.TabStop = false;
		m_PctBoxOuvrir.Click += new System.EventHandler(EventImgOuvrir);
		// 
		// m_PctBoxSupprimer
		// 
		m_PctBoxSupprimer.Image = global::Fensanix.Properties.Resources.Btn_ImgSupprimer;
		m_PctBoxSupprimer.Location = new System.Drawing.Point(151, 70);
		m_PctBoxSupprimer.Name = "m_PctBoxSupprimer";
		m_PctBoxSupprimer.Size = new System.Drawing.Size(40, 33);
		m_PctBoxSupprimer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		m_PctBoxSupprimer.TabIndex = 8;
		m_PctBoxSupprimer.TabStop = false;
		m_PctBoxSupprimer.Click += new System.EventHandler(EventImgSupprimer);
		// 
		// m_PctBoxValide
		// 
		m_PctBoxValide.Image = global::Fensanix.Properties.Resources.Btn_ImgValider;
		m_PctBoxValide.Location = new System.Drawing.Point(61, 109);
		m_PctBoxValide.Name = "m_PctBoxValide";
		m_PctBoxValide.Size = new System.Drawing.Size(130, 33);
		m_PctBoxValide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		m_PctBoxValide.TabIndex = 7;
		m_PctBoxValide.TabStop = false;
		m_PctBoxValide.Click += new System.EventHandler(EventImgValide);
		// 
		// m_PctBoxRetour
		// 
		m_PctBoxRetour.Image = global::Fensanix.Properties.Resources.Btn_ImgRetour;
		m_PctBoxRetour.Location = new System.Drawing.Point(13, 109);
		m_PctBoxRetour.Name = "m_PctBoxRetour";
		m_PctBoxRetour.Size = new System.Drawing.Size(40, 33);
		m_PctBoxRetour.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		m_PctBoxRetour.TabIndex = 6;
		m_PctBoxRetour.TabStop = false;
		m_PctBoxRetour.Click += new System.EventHandler(EventImgRetour);
		// 
		// m_PctBoxRognage
		// 
		m_PctBoxRognage.Image = global::Fensanix.Properties.Resources.Btn_ImgRognage;
		m_PctBoxRognage.Location = new System.Drawing.Point(59, 70);
		m_PctBoxRognage.Name = "m_PctBoxRognage";
		m_PctBoxRognage.Size = new System.Drawing.Size(40, 33);
		m_PctBoxRognage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		m_PctBoxRognage.TabIndex = 5;
		m_PctBoxRognage.TabStop = false;
		m_PctBoxRognage.Click += new System.EventHandler(EventImgRognage);
		// 
		// m_PctBoxDimension
		// 
		m_PctBoxDimension.BackColor = System.Drawing.Color.Transparent;
		m_PctBoxDimension.Image = global::Fensanix.Properties.Resources.Btn_ImgDimension;
		m_PctBoxDimension.Location = new System.Drawing.Point(13, 70);
		m_PctBoxDimension.Name = "m_PctBoxDimension";
		m_PctBoxDimension.Size = new System.Drawing.Size(40, 33);
		m_PctBoxDimension.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		m_PctBoxDimension.TabIndex = 4;
		m_PctBoxDimension.TabStop = false;
		m_PctBoxDimension.Click += new System.EventHandler(EventImgDimension);
		// 
		// m_DlgOuvrirImage
		// 
		m_DlgOuvrirImage.Filter = "Fichiers images|*.png;*.jpg;*.bmp|Tous les fichiers|*.*";
		// 
		// m_TrckTransparence
		// 
		m_TrckTransparence.Location = new System.Drawing.Point(13, 22);
		m_TrckTransparence.Maximum = 100;
		m_TrckTransparence.Name = "m_TrckTransparence";
		m_TrckTransparence.Size = new System.Drawing.Size(178, 45);
		m_TrckTransparence.SmallChange = 5;
		m_TrckTransparence.TabIndex = 1;
		m_TrckTransparence.TickFrequency = 10;
		m_TrckTransparence.ValueChanged += new System.EventHandler(EventTransparenceChange);
		// 
		// m_LblTransparence
		// 
		m_LblTransparence.AutoSize = true;
		m_LblTransparence.Location = new System.Drawing.Point(10, 6);
		m_LblTransparence.Name = "m_LblTransparence";
		m_LblTransparence.Size = new System.Drawing.Size(73, 13);
		m_LblTransparence.TabIndex = 11;
		m_LblTransparence.Text = "Transparence";
		// 
		// m_Lbl0
		// 
		m_Lbl0.AutoSize = true;
		m_Lbl0.Location = new System.Drawing.Point(21, 51);
		m_Lbl0.Name = "m_Lbl0";
		m_Lbl0.Size = new System.Drawing.Size(13, 13);
		m_Lbl0.TabIndex = 12;
		m_Lbl0.Text = "0";
		// 
		// m_Lbl100
		// 
		m_Lbl100.AutoSize = true;
		m_Lbl100.Location = new System.Drawing.Point(166, 51);
		m_Lbl100.Name = "m_Lbl100";
		m_Lbl100.Size = new System.Drawing.Size(25, 13);
		m_Lbl100.TabIndex = 13;
		m_Lbl100.Text = "100";
		m_Lbl100.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// m_PctBoxDependEchelle
		// 
		m_PctBoxDependEchelle.AutoSize = true;
		m_PctBoxDependEchelle.Location = new System.Drawing.Point(56, 158);
		m_PctBoxDependEchelle.Name = "m_PctBoxDependEchelle";
		m_PctBoxDependEchelle.Size = new System.Drawing.Size(100, 17);
		m_PctBoxDependEchelle.TabIndex = 14;
		m_PctBoxDependEchelle.TabStop = true;
		m_PctBoxDependEchelle.Text = "Fixée à l\'échelle";
		m_PctBoxDependEchelle.UseVisualStyleBackColor = true;
		m_PctBoxDependEchelle.Click += new System.EventHandler(EventImgFixeeEchelle);
		// 
		// m_PctBoxIndependantEchelle
		// 
		m_PctBoxIndependantEchelle.AutoSize = true;
		m_PctBoxIndependantEchelle.Checked = true;
		m_PctBoxIndependantEchelle.Location = new System.Drawing.Point(56, 181);
		m_PctBoxIndependantEchelle.Name = "m_PctBoxIndependantEchelle";
		m_PctBoxIndependantEchelle.Size = new System.Drawing.Size(89, 17);
		m_PctBoxIndependantEchelle.TabIndex = 15;
		m_PctBoxIndependantEchelle.TabStop = true;
		m_PctBoxIndependantEchelle.Text = "Fixée au fond";
		m_PctBoxIndependantEchelle.UseVisualStyleBackColor = true;
		m_PctBoxIndependantEchelle.Click += new System.EventHandler(EventImgIndependanteEchelle);
		// 
		// PODlgRegleImageFond
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(204, 209);
		this.ControlBox = false;
		this.Controls.Add(m_PctBoxIndependantEchelle);
		this.Controls.Add(m_PctBoxDependEchelle);
		this.Controls.Add(m_Lbl100);
		this.Controls.Add(m_Lbl0);
		this.Controls.Add(m_LblTransparence);
		this.Controls.Add(m_TrckTransparence);
		this.Controls.Add(m_PctBoxOuvrir);
		this.Controls.Add(m_PctBoxSupprimer);
		this.Controls.Add(m_PctBoxValide);
		this.Controls.Add(m_PctBoxRetour);
		this.Controls.Add(m_PctBoxRognage);
		this.Controls.Add(m_PctBoxDimension);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "PODlgRegleImageFond";
		this.Text = "Reglages";
		this.TopMost = true;
		((System.ComponentModel.ISupportInitialize)m_PctBoxOuvrir).EndInit();
		((System.ComponentModel.ISupportInitialize)m_PctBoxSupprimer).EndInit();
		((System.ComponentModel.ISupportInitialize)m_PctBoxValide).EndInit();
		((System.ComponentModel.ISupportInitialize)m_PctBoxRetour).EndInit();
		((System.ComponentModel.ISupportInitialize)m_PctBoxRognage).EndInit();
		((System.ComponentModel.ISupportInitialize)m_PctBoxDimension).EndInit();
		((System.ComponentModel.ISupportInitialize)m_TrckTransparence).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	
	#endregion

        private System.Windows.Forms.PictureBox m_PctBoxDimension;
        private System.Windows.Forms.PictureBox m_PctBoxRognage;
        private System.Windows.Forms.PictureBox m_PctBoxRetour;
        private System.Windows.Forms.PictureBox m_PctBoxValide;
        private System.Windows.Forms.PictureBox m_PctBoxSupprimer;
        private System.Windows.Forms.PictureBox m_PctBoxOuvrir;
        private System.Windows.Forms.ToolTip m_Aide;
        private System.Windows.Forms.OpenFileDialog m_DlgOuvrirImage;
        private System.Windows.Forms.TrackBar m_TrckTransparence;
        private System.Windows.Forms.Label m_LblTransparence;
        private System.Windows.Forms.Label m_Lbl0;
        private System.Windows.Forms.Label m_Lbl100;
        private System.Windows.Forms.RadioButton m_PctBoxDependEchelle;
        private System.Windows.Forms.RadioButton m_PctBoxIndependantEchelle;
    }
}
