namespace POIHMZenlavex.Dialogs
{
    partial class POAppareilProperties
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox m_PBImageZenlavex;
        private System.Windows.Forms.Label m_LblAppareil;
        private System.Windows.Forms.Label m_LblConstructeur;
        private System.Windows.Forms.Label m_LblVersion;
        protected System.Windows.Forms.LinkLabel m_LinkZenlavex;
        protected System.Windows.Forms.Button m_BtnFermer;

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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LblAppareil = new System.Windows.Forms.Label();
            this.m_LblConstructeur = new System.Windows.Forms.Label();
            this.m_LblVersion = new System.Windows.Forms.Label();
            this.m_LinkZenlavex = new System.Windows.Forms.LinkLabel();
            this.m_BtnFermer = new System.Windows.Forms.Button();
            this.m_PBImageZenlavex = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_PBImageZenlavex)).BeginInit();
            this.SuspendLayout();
            // 
            // m_LblAppareil
            // 
            this.m_LblAppareil.AutoSize = true;
            this.m_LblAppareil.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblAppareil.Location = new System.Drawing.Point(111, 13);
            this.m_LblAppareil.Name = "m_LblAppareil";
            this.m_LblAppareil.Size = new System.Drawing.Size(55, 16);
            this.m_LblAppareil.TabIndex = 1;
            this.m_LblAppareil.Text = "Appareil";
            // 
            // m_LblConstructeur
            // 
            this.m_LblConstructeur.AutoSize = true;
            this.m_LblConstructeur.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblConstructeur.Location = new System.Drawing.Point(111, 42);
            this.m_LblConstructeur.Name = "m_LblConstructeur";
            this.m_LblConstructeur.Size = new System.Drawing.Size(82, 16);
            this.m_LblConstructeur.TabIndex = 2;
            this.m_LblConstructeur.Text = "Constructeur";
            // 
            // m_LblVersion
            // 
            this.m_LblVersion.AutoSize = true;
            this.m_LblVersion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblVersion.Location = new System.Drawing.Point(111, 74);
            this.m_LblVersion.Name = "m_LblVersion";
            this.m_LblVersion.Size = new System.Drawing.Size(60, 16);
            this.m_LblVersion.TabIndex = 3;
            this.m_LblVersion.Text = "Version :";
            // 
            // m_LinkZenlavex
            // 
            this.m_LinkZenlavex.AutoSize = true;
            this.m_LinkZenlavex.LinkArea = new System.Windows.Forms.LinkArea(0, 29);
            this.m_LinkZenlavex.Location = new System.Drawing.Point(111, 132);
            this.m_LinkZenlavex.Name = "m_LinkZenlavex";
            this.m_LinkZenlavex.Size = new System.Drawing.Size(132, 13);
            this.m_LinkZenlavex.TabIndex = 5;
            this.m_LinkZenlavex.TabStop = true;
            this.m_LinkZenlavex.Text = "Aller sur le site de Métrodis";
            this.m_LinkZenlavex.Click += new System.EventHandler(this.EventLinkZenlavexMouseClick);
            // 
            // m_BtnFermer
            // 
            this.m_BtnFermer.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_BtnFermer.Location = new System.Drawing.Point(168, 170);
            this.m_BtnFermer.Name = "m_BtnFermer";
            this.m_BtnFermer.Size = new System.Drawing.Size(75, 23);
            this.m_BtnFermer.TabIndex = 6;
            this.m_BtnFermer.Text = "&Fermer";
            this.m_BtnFermer.UseVisualStyleBackColor = true;
            // 
            // m_PBImageZenlavex
            // 
            this.m_PBImageZenlavex.InitialImage = null;
            this.m_PBImageZenlavex.Location = new System.Drawing.Point(12, 12);
            this.m_PBImageZenlavex.Name = "m_PBImageZenlavex";
            this.m_PBImageZenlavex.Size = new System.Drawing.Size(75, 75);
            this.m_PBImageZenlavex.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_PBImageZenlavex.TabIndex = 0;
            this.m_PBImageZenlavex.TabStop = false;
            // 
            // POAppareilProperties
            // 
            this.AcceptButton = this.m_BtnFermer;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 226);
            this.ControlBox = false;
            this.Controls.Add(this.m_BtnFermer);
            this.Controls.Add(this.m_LinkZenlavex);
            this.Controls.Add(this.m_LblVersion);
            this.Controls.Add(this.m_LblConstructeur);
            this.Controls.Add(this.m_LblAppareil);
            this.Controls.Add(this.m_PBImageZenlavex);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "POAppareilProperties";
            this.Text = "Propriétés";
            this.Load += new System.EventHandler(this.POAppareilProperties_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_PBImageZenlavex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
