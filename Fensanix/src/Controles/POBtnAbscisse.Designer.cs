namespace Fensanix.Controles
{
    partial class POBtnAbscisse
    {
        #region Component Designer generated code

        /// <summary> 
        /// Designer variables.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region "Methods"
        /// <summary>
        /// Methode dispose.
        /// </summary>
        /// <param name = "disposing">vrai si on dispose la form.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designeur du controle 
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // m_LabelNom
            // 
            this.m_LabelNom.Enabled = true;
            this.m_LabelNom.Location = new System.Drawing.Point(3, 28);
            // 
            // m_BoutonSupprimer
            // 
            this.m_BoutonSupprimer.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.m_BoutonSupprimer.FlatAppearance.BorderSize = 0;
            this.m_BoutonSupprimer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_BoutonSupprimer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.m_BoutonSupprimer.Location = new System.Drawing.Point(27, 4);
            this.m_BoutonSupprimer.Size = new System.Drawing.Size(9, 11);
            // 
            // m_BoutonAffiche
            // 
            this.m_BoutonAffiche.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.m_BoutonAffiche.FlatAppearance.BorderSize = 0;
            this.m_BoutonAffiche.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_BoutonAffiche.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.m_BoutonAffiche.Location = new System.Drawing.Point(27, 3);
            this.m_BoutonAffiche.Visible = false;
            // 
            // m_PanelAffectation
            // 
            this.m_PanelAffectation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            // 
            // m_LabelUnite
            // 
            this.m_LabelUnite.Enabled = true;
            this.m_LabelUnite.Location = new System.Drawing.Point(3, 40);
            // 
            // POBtnAbscisse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Name = "POBtnAbscisse";
            this.Size = new System.Drawing.Size(44, 53);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
