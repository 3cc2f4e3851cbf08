/*
 * Shows a title as one auto-sized label whose text, font, colours and border come from a
 * POTitreGraphiqueParametres object. MetAJour copies those settings onto the label; it runs on
 * Load and after each accepted edit. Clicking the label or the control, or choosing the properties
 * menu item, opens a dialog, and on OK the returned settings replace the current ones and
 * ModificationTitre fires. The hide menu item clears the Affiche flag, hides the control and fires
 * the same event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fensanix.Dialogues;

namespace Fensanix.Controles
{
    public class POTitreGraphique
        : UserControl
    {
        #region Evenements

        /// <summary>
        /// Raised with null event args after the title settings are replaced through the dialog or
        /// the title is hidden.
        /// </summary>
        public event EventHandler ModificationTitre;

        #endregion

        #region Composants

        private IContainer components;
        private Label m_Label;
        private ContextMenuStrip m_MCTitre;
        private ToolStripMenuItem m_MCTitreProprietes;
        private ToolStripMenuItem m_MCTitreCacher;

        #endregion

        #region Parametres

        public POTitreGraphiqueParametres Parametres
        {
            get { return m_Parametres; }
            set
            {
                // A null assignment is ignored, so the getter never returns null. Assigning does
                // not refresh the label; call MetAJour afterwards.
                if (value == null)
                {
                    return;
                }
                m_Parametres = value;
            }
        }

        private POTitreGraphiqueParametres m_Parametres =
            new POTitreGraphiqueParametres();

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public POTitreGraphique()
            : base()
        {
            InitializeComponent();
            // Mono's text renderer draws no text in a bordered label, so the title is drawn with GDI+.
            m_Label.UseCompatibleTextRendering = true;
        }

        #endregion

        #region Evenements

        void EventLoad(Object _sender, EventArgs _args)
        {
            MetAJour();
        }

        /// <summary>
        /// Pushes every display setting onto the label. Any setting not copied here is not shown.
        /// </summary>
        public void MetAJour()
        {
            m_Label.BackColor = m_Parametres.CouleurFond;
            m_Label.Text = m_Parametres.Texte;
            m_Label.Font = m_Parametres.Police;
            m_Label.ForeColor = m_Parametres.CouleurTexte;
            if (m_Parametres.Bordure == true)
            {
                m_Label.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                m_Label.BorderStyle = BorderStyle.None;
            }
        }

        /// <summary>
        /// Shared handler for clicks on the label, on the control and on the properties menu item.
        /// </summary>
        void EventClick(Object _sender, EventArgs _args)
        {
            PODlgTitreProprietes dlg =
                new PODlgTitreProprietes(m_Parametres);
            if (DialogResult.OK == dlg.ShowDialog())
            {
                // The dialog's settings replace the field only on OK. Cancel leaves the current
                // settings and the label unchanged.
                m_Parametres = dlg.Parametres;
                MetAJour();
                if (ModificationTitre != null)
                {
                    ModificationTitre(this, null);
                }
            }
        }

        void EventMCTitreCacher(Object _sender, EventArgs _args)
        {
            // The flag is set on the settings object itself, so any holder of that object sees the
            // title as hidden.
            m_Parametres.Affiche = false;
            Visible = false;
            if (ModificationTitre != null)
            {
                ModificationTitre(this, null);
            }
        }

        #endregion

        #region Composants

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the container that owns the context menu before the base class disposes the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_Label = new System.Windows.Forms.Label();
            this.m_MCTitre = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_MCTitreCacher = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCTitreProprietes = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCTitre.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_Label
            // 
            this.m_Label.AutoSize = true;
            this.m_Label.ContextMenuStrip = this.m_MCTitre;
            this.m_Label.Location = new System.Drawing.Point(0, 0);
            this.m_Label.Margin = new System.Windows.Forms.Padding(0);
            this.m_Label.Name = "m_Label";
            this.m_Label.Padding = new System.Windows.Forms.Padding(3);
            this.m_Label.Size = new System.Drawing.Size(41, 19);
            this.m_Label.TabIndex = 0;
            this.m_Label.Text = "label1";
            this.m_Label.Click += new System.EventHandler(this.EventClick);
            // 
            // m_MCTitre
            // 
            this.m_MCTitre.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MCTitreCacher,
            this.m_MCTitreProprietes});
            this.m_MCTitre.Name = "m_MCTitre";
            this.m_MCTitre.Size = new System.Drawing.Size(143, 48);
            // 
            // m_MCTitreCacher
            // 
            this.m_MCTitreCacher.Name = "m_MCTitreCacher";
            this.m_MCTitreCacher.Size = new System.Drawing.Size(142, 22);
            this.m_MCTitreCacher.Text = "&Cacher le titre";
            this.m_MCTitreCacher.Click += new System.EventHandler(this.EventMCTitreCacher);
            // 
            // m_MCTitreProprietes
            // 
            this.m_MCTitreProprietes.Name = "m_MCTitreProprietes";
            this.m_MCTitreProprietes.Size = new System.Drawing.Size(142, 22);
            this.m_MCTitreProprietes.Text = "&Propriétés";
            this.m_MCTitreProprietes.Click += new System.EventHandler(this.EventClick);
            // 
            // POTitreGraphique
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.m_Label);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "POTitreGraphique";
            this.Size = new System.Drawing.Size(41, 19);
            this.Load += new System.EventHandler(this.EventLoad);
            this.Click += new System.EventHandler(this.EventClick);
            this.m_MCTitre.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
