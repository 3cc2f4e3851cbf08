namespace POIHMBaseAppareil
{
    partial class POCapteurDoubleEntreeControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POCapteurDoubleEntreeControl));
            this.m_BtnChangeEntree = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureLiaison)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BtnElement
            // 
            this.m_BtnElement.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            // 
            // m_PictureLiaison
            // 
            this.m_PictureLiaison.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureLiaison.Image")));
            // 
            // m_BtnChangeEntree
            // 
            this.m_BtnChangeEntree.FlatAppearance.BorderSize = 0;
            this.m_BtnChangeEntree.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_BtnChangeEntree.Location = new System.Drawing.Point(50, 18);
            this.m_BtnChangeEntree.Name = "m_BtnChangeEntree";
            this.m_BtnChangeEntree.Size = new System.Drawing.Size(7, 7);
            this.m_BtnChangeEntree.TabIndex = 30;
            this.m_BtnChangeEntree.UseVisualStyleBackColor = true;
            this.m_BtnChangeEntree.Click += new System.EventHandler(this.EventBtnChangeEntreeClick);
            // 
            // POCapteurDoubleEntreeControl
            // 
            this.Controls.Add(this.m_BtnChangeEntree);
            this.Name = "POCapteurDoubleEntreeControl";
            this.Controls.SetChildIndex(this.m_BtnChangeEntree, 0);
            this.Controls.SetChildIndex(this.m_BtnElement, 0);
            this.Controls.SetChildIndex(this.m_BtnVueMetre, 0);
            this.Controls.SetChildIndex(this.m_ProgressBar, 0);
            this.Controls.SetChildIndex(this.m_TextBoxValueCapteur, 0);
            this.Controls.SetChildIndex(this.m_PictureLiaison, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureLiaison)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_BtnChangeEntree;
    }
}
