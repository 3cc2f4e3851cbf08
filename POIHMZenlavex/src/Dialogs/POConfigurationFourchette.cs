/*
 * Modal dialog that edits a WOEntreeFourchette in place, holding a step and a maximum. The
 * constructor stores the entry, and Load copies its step, converted to millimetres, and its high
 * value into two numeric boxes. Valider checks that the step is below the maximum, then writes the
 * step in metres, the high value and the matching negative low value back to the same object.
 * Annuler closes the dialog without writing anything.
 */
using System;
using WOCapsules;
using System.Windows.Forms;

namespace POIHMZenlavex.Dialogs
{
    /// <summary>
    /// Description résumée de POConfigurationFourchette.
    /// </summary>
    public class POConfigurationFourchette : Form
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox m_PicturePas;
        private System.Windows.Forms.GroupBox m_GrpPas;
        private System.Windows.Forms.Label m_lblUnitePas;
        private System.Windows.Forms.Label m_LblPas;
        private System.Windows.Forms.NumericUpDown m_NUDPas;
        private System.Windows.Forms.Label m_LblValeurMaxDesc;
        private System.Windows.Forms.NumericUpDown m_NUDValeurMax;
        private System.Windows.Forms.Label m_LblValeurMax;
        private System.Windows.Forms.Button m_BtnValider;
        private System.Windows.Forms.Button m_BtnAnnuler;
        /// <summary>
        /// Set only by the constructor, so it is never null once Load or Valider runs.
        /// </summary>
        private WOEntreeFourchette	m_Entree = null;
 
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are released only on an explicit Dispose call, not from the finalizer.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_PicturePas = new System.Windows.Forms.PictureBox();
            this.m_GrpPas = new System.Windows.Forms.GroupBox();
            this.m_NUDPas = new System.Windows.Forms.NumericUpDown();
            this.m_lblUnitePas = new System.Windows.Forms.Label();
            this.m_LblPas = new System.Windows.Forms.Label();
            this.m_LblValeurMaxDesc = new System.Windows.Forms.Label();
            this.m_NUDValeurMax = new System.Windows.Forms.NumericUpDown();
            this.m_LblValeurMax = new System.Windows.Forms.Label();
            this.m_BtnValider = new System.Windows.Forms.Button();
            this.m_BtnAnnuler = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_PicturePas)).BeginInit();
            this.m_GrpPas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NUDPas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NUDValeurMax)).BeginInit();
            this.SuspendLayout();
            // 
            // m_PicturePas
            // 
            this.m_PicturePas.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_PicturePas.Image = Resource1.dessin_pas;
            this.m_PicturePas.InitialImage = null;
            this.m_PicturePas.Location = new System.Drawing.Point(18, 17);
            this.m_PicturePas.Name = "m_PicturePas";
            this.m_PicturePas.Size = new System.Drawing.Size(100, 100);
            this.m_PicturePas.TabIndex = 0;
            this.m_PicturePas.TabStop = false;
            // 
            // m_GrpPas
            // 
            this.m_GrpPas.Controls.Add(this.m_NUDPas);
            this.m_GrpPas.Controls.Add(this.m_lblUnitePas);
            this.m_GrpPas.Controls.Add(this.m_LblPas);
            this.m_GrpPas.Controls.Add(this.m_PicturePas);
            this.m_GrpPas.Location = new System.Drawing.Point(12, 12);
            this.m_GrpPas.Name = "m_GrpPas";
            this.m_GrpPas.Size = new System.Drawing.Size(347, 134);
            this.m_GrpPas.TabIndex = 1;
            this.m_GrpPas.TabStop = false;
            this.m_GrpPas.Text = "Définition du pas";
            // 
            // m_NUDPas
            // 
            this.m_NUDPas.DecimalPlaces = 1;
            this.m_NUDPas.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.m_NUDPas.Location = new System.Drawing.Point(145, 47);
            this.m_NUDPas.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.m_NUDPas.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NUDPas.Name = "m_NUDPas";
            this.m_NUDPas.Size = new System.Drawing.Size(100, 20);
            this.m_NUDPas.TabIndex = 4;
            this.m_NUDPas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_NUDPas.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // m_lblUnitePas
            // 
            this.m_lblUnitePas.AutoSize = true;
            this.m_lblUnitePas.Location = new System.Drawing.Point(251, 49);
            this.m_lblUnitePas.Name = "m_lblUnitePas";
            this.m_lblUnitePas.Size = new System.Drawing.Size(23, 13);
            this.m_lblUnitePas.TabIndex = 3;
            this.m_lblUnitePas.Text = "mm";
            // 
            // m_LblPas
            // 
            this.m_LblPas.AutoSize = true;
            this.m_LblPas.Location = new System.Drawing.Point(142, 20);
            this.m_LblPas.Name = "m_LblPas";
            this.m_LblPas.Size = new System.Drawing.Size(185, 13);
            this.m_LblPas.TabIndex = 1;
            this.m_LblPas.Text = "Donner la valeur du pas en millimètres";
            // 
            // m_LblValeurMaxDesc
            // 
            this.m_LblValeurMaxDesc.AutoSize = true;
            this.m_LblValeurMaxDesc.Location = new System.Drawing.Point(12, 164);
            this.m_LblValeurMaxDesc.Name = "m_LblValeurMaxDesc";
            this.m_LblValeurMaxDesc.Size = new System.Drawing.Size(205, 13);
            this.m_LblValeurMaxDesc.TabIndex = 2;
            this.m_LblValeurMaxDesc.Text = "Valeur maximale de la distance en mètre : ";
            // 
            // m_NUDValeurMax
            // 
            this.m_NUDValeurMax.DecimalPlaces = 2;
            this.m_NUDValeurMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.m_NUDValeurMax.Location = new System.Drawing.Point(223, 162);
            this.m_NUDValeurMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.m_NUDValeurMax.Name = "m_NUDValeurMax";
            this.m_NUDValeurMax.Size = new System.Drawing.Size(86, 20);
            this.m_NUDValeurMax.TabIndex = 3;
            this.m_NUDValeurMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_NUDValeurMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // m_LblValeurMax
            // 
            this.m_LblValeurMax.AutoSize = true;
            this.m_LblValeurMax.Location = new System.Drawing.Point(315, 164);
            this.m_LblValeurMax.Name = "m_LblValeurMax";
            this.m_LblValeurMax.Size = new System.Drawing.Size(15, 13);
            this.m_LblValeurMax.TabIndex = 4;
            this.m_LblValeurMax.Text = "m";
            // 
            // m_BtnValider
            // 
            this.m_BtnValider.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_BtnValider.Location = new System.Drawing.Point(85, 219);
            this.m_BtnValider.Name = "m_BtnValider";
            this.m_BtnValider.Size = new System.Drawing.Size(75, 23);
            this.m_BtnValider.TabIndex = 5;
            this.m_BtnValider.Text = "&Valider";
            this.m_BtnValider.UseVisualStyleBackColor = true;
            this.m_BtnValider.Click += new System.EventHandler(this.EventBtnValiderClick);
            // 
            // m_BtnAnnuler
            // 
            this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(214, 219);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.m_BtnAnnuler.TabIndex = 6;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            // 
            // POConfigurationFourchette
            // 
            this.AcceptButton = this.m_BtnValider;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(375, 265);
            this.ControlBox = false;
            this.Controls.Add(this.m_BtnAnnuler);
            this.Controls.Add(this.m_BtnValider);
            this.Controls.Add(this.m_LblValeurMax);
            this.Controls.Add(this.m_NUDValeurMax);
            this.Controls.Add(this.m_LblValeurMaxDesc);
            this.Controls.Add(this.m_GrpPas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "POConfigurationFourchette";
            this.Text = "Configuration de la fourchette";
            this.Load += new System.EventHandler(this.EventLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_PicturePas)).EndInit();
            this.m_GrpPas.ResumeLayout(false);
            this.m_GrpPas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NUDPas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NUDValeurMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public POConfigurationFourchette(WOEntreeFourchette _entree )
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
 
            // CODE UTILISATEUR
            if( _entree == null )
            {
                // Rejecting null here lets the event handlers use m_Entree without checks.
                throw new ArgumentNullException();
            }
            m_Entree = _entree;
        }

        /// <summary>
        /// Load runs when the dialog is first shown, which is after the constructor has set
        /// m_Entree.
        /// </summary>
        private void EventLoad(object _sender, EventArgs _e)
        {
            // The step is held in metres and shown in millimetres, so 0.005 is shown as 5.0.
            // Setting Value outside Minimum and Maximum throws.
            m_NUDPas.Value = Convert.ToDecimal(m_Entree.Pas * 1000);
            // The allowed range is 0.1 m, the set Minimum, to 100 m, the NumericUpDown default
            // Maximum. The step box accepts 1 to 10000 mm, which is 0.001 to 10 m.
            m_NUDValeurMax.Value = Convert.ToDecimal( m_Entree.ValeurHaute );
        }

        private void EventBtnValiderClick(object _sender, EventArgs _e)
        {
            // The step is entered in millimetres and the maximum in metres, so the step is divided
            // by 1000 before comparing. For example, 150 mm gives 0.15 m, which is rejected
            // against a maximum of 0.10 m.
            if (m_NUDValeurMax.Value <= m_NUDPas.Value / 1000)
            {
                MessageBox.Show("La valeur du pas ne peut pas être supérieur ou égale à la valeur maximale", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Valider has DialogResult None, so returning here leaves the dialog open for
                // correction.
                return;
            }
            // Nothing is written to the entry before the check passes.
            m_Entree.Pas = Convert.ToDouble(m_NUDPas.Value / 1000);

             // ValeurBasse is derived from ValeurHaute, so this assignment must come first. For
             // example, 2.5 gives -2.5.
             m_Entree.ValeurHaute = Convert.ToDouble( m_NUDValeurMax.Value );
             // L'entree est symetrique
            m_Entree.ValeurBasse = -m_Entree.ValeurHaute;
 
            // Setting DialogResult closes a dialog shown with ShowDialog and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }
    } // class POConfigurationFourchette
}
