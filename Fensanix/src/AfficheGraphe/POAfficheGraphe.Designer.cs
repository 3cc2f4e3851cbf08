using System.Windows.Forms;
using System.Drawing;

namespace Fensanix.AfficheGraphe
{
    partial class POAfficheGraphe
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_MenuContextuel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_MCCacher = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCEchelleCapteurs = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCEchelle = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCEchelleOrthonorme = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCColler = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCLisserCourbe = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCAdapteEchelle = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCRetourZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_MCProprietes = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCSupprimer = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_MCValeurMaximale = new System.Windows.Forms.ToolStripLabel();
            this.m_MCValeurMinimale = new System.Windows.Forms.ToolStripLabel();
            this.m_MCMoyenne = new System.Windows.Forms.ToolStripLabel();
            this.m_MCGrille = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCAxe = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MCImageFond = new System.Windows.Forms.ToolStripMenuItem();
            this.m_AideExtrAxe = new System.Windows.Forms.ToolTip(this.components);
            this.m_MenuContextuel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_MCOutils
            // 
            this.m_MenuContextuel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MCCacher,
            this.m_MCEchelleCapteurs,
            this.m_MCEchelle,
            this.m_MCEchelleOrthonorme,
            this.m_MCLisserCourbe,
            this.m_MCAdapteEchelle,
            this.m_MCRetourZoom,
            this.m_MCSeparator1,
            this.m_MCProprietes,
            this.m_MCSupprimer,
            this.m_MCSeparator2,
            this.m_MCValeurMaximale,
            this.m_MCValeurMinimale,
            this.m_MCMoyenne,
            this.m_MCGrille,
            this.m_MCAxe,
            this.m_MCImageFond,
            this.m_MCColler});
            this.m_MenuContextuel.Name = "m_MCOutils";
            this.m_MenuContextuel.Size = new System.Drawing.Size(231, 312);
            this.m_MenuContextuel.Opening += this.EventMenuOutilsOpening;
            // 
            // m_MCCacher
            // 
            this.m_MCCacher.Name = "m_MCCacher";
            this.m_MCCacher.Size = new System.Drawing.Size(230, 22);
            this.m_MCCacher.Text = "&Cacher";
            this.m_MCCacher.Click += this.EventMenuOutilsCacher;
            // 
            // m_MCEchelleCapteurs
            // 
            this.m_MCEchelleCapteurs.Name = "m_MCEchelleCapteurs";
            this.m_MCEchelleCapteurs.Size = new System.Drawing.Size(230, 22);
            this.m_MCEchelleCapteurs.Text = "&Pleine Echelle Capteurs";
            this.m_MCEchelleCapteurs.Click += this.EventMenuEchelleCapteurs;
            // 
            // m_MCEchelle
            // 
            this.m_MCEchelle.Name = "m_MCEchelle";
            this.m_MCEchelle.Size = new System.Drawing.Size(230, 22);
            this.m_MCEchelle.Text = "Echelle";
            this.m_MCEchelle.Click += this.EventMenuOutilsEchelle;
            // 
            // m_MCEchelleOrthonorme
            // 
            this.m_MCEchelleOrthonorme.Name = "m_MCEchelleOrthonorme";
            this.m_MCEchelleOrthonorme.Size = new System.Drawing.Size(230, 22);
            this.m_MCEchelleOrthonorme.Text = "Activer l\'échelle orthonormée";
            this.m_MCEchelleOrthonorme.Click += this.EventMenuEchelleOrthonorme;
            // 
            // m_MCLisserCourbe
            // 
            this.m_MCLisserCourbe.Name = "m_MCLisserCourbe";
            this.m_MCLisserCourbe.Size = new System.Drawing.Size(230, 22);
            this.m_MCLisserCourbe.Text = "&Lisser la courbe";
            this.m_MCLisserCourbe.Click += this.EventMenuOutilsLisserCourbe;
            // 
            // m_MCAdapteEchelle
            // 
            this.m_MCAdapteEchelle.Name = "m_MCAdapteEchelle";
            this.m_MCAdapteEchelle.Size = new System.Drawing.Size(230, 22);
            this.m_MCAdapteEchelle.Text = "&Adapter échelle";
            this.m_MCAdapteEchelle.Click += this.EventMenuOutilsAdapteEchelle;
            // 
            // m_MCRetourZoom
            // 
            this.m_MCRetourZoom.Name = "m_MCRetourZoom";
            this.m_MCRetourZoom.Size = new System.Drawing.Size(230, 22);
            this.m_MCRetourZoom.Text = "Retour avant zoom";
            this.m_MCRetourZoom.Click += this.EventMenuRetourZoom;
            // 
            // m_MCSeparator1
            // 
            this.m_MCSeparator1.Name = "m_MCSeparator1";
            this.m_MCSeparator1.Size = new System.Drawing.Size(227, 6);
            // 
            // m_MCProprietes
            // 
            this.m_MCProprietes.Name = "m_MCProprietes";
            this.m_MCProprietes.Size = new System.Drawing.Size(230, 22);
            this.m_MCProprietes.Text = "&Propriétés";
            this.m_MCProprietes.Click += this.EventMenuOutilsProprietes;
            // 
            // m_MCSupprimer
            // 
            this.m_MCSupprimer.Name = "m_MCSupprimer";
            this.m_MCSupprimer.Size = new System.Drawing.Size(230, 22);
            this.m_MCSupprimer.Text = "&Supprimer";
            this.m_MCSupprimer.Click += this.EventMenuOutilsSupprimer;
            // 
            // m_MCSeparator2
            // 
            this.m_MCSeparator2.Name = "m_MCSeparator2";
            this.m_MCSeparator2.Size = new System.Drawing.Size(227, 6);
            // 
            // m_MCValeurMaximale
            // 
            this.m_MCValeurMaximale.Name = "m_MCValeurMaximale";
            this.m_MCValeurMaximale.Size = new System.Drawing.Size(70, 15);
            this.m_MCValeurMaximale.Text = "Maximum : ";
            // 
            // m_MCValeurMinimale
            // 
            this.m_MCValeurMinimale.Name = "m_MCValeurMinimale";
            this.m_MCValeurMinimale.Size = new System.Drawing.Size(69, 15);
            this.m_MCValeurMinimale.Text = "Minimum : ";
            // 
            // m_MCMoyenne
            // 
            this.m_MCMoyenne.Name = "m_MCMoyenne";
            this.m_MCMoyenne.Size = new System.Drawing.Size(66, 15);
            this.m_MCMoyenne.Text = "Moyenne : ";
            // 
            // m_MCGrille
            // 
            this.m_MCGrille.Name = "m_MCGrille";
            this.m_MCGrille.Size = new System.Drawing.Size(230, 22);
            this.m_MCGrille.Text = "Grille";
            this.m_MCGrille.Click += this.EventMenuOutilsGrille;
            // 
            // m_MCAxe
            // 
            this.m_MCAxe.Name = "m_MCAxe";
            this.m_MCAxe.Size = new System.Drawing.Size(230, 22);
            this.m_MCAxe.Text = "Axe";
            this.m_MCAxe.Click += this.EventMenuOutilsAxe;
            // 
            // m_MCImageFond
            // 
            this.m_MCImageFond.Name = "m_MCImageFond";
            this.m_MCImageFond.Size = new System.Drawing.Size(230, 22);
            this.m_MCImageFond.Text = "&Image Fond";
            this.m_MCImageFond.Click += this.EventMenuOutilsReglageImage;
            // 
            // m_MCColler
            // 
            this.m_MCColler.Name = "m_MCColler";
            this.m_MCColler.Size = new System.Drawing.Size(230, 22);
            this.m_MCColler.Text = "Coller une image";
            this.m_MCColler.Click += this.EventMenuColler;
            // 
            // m_AideExtrAxe
            // 
            this.m_AideExtrAxe.Active = false;
            this.m_AideExtrAxe.AutoPopDelay = 2000;
            this.m_AideExtrAxe.BackColor = Color.Bisque;
            this.m_AideExtrAxe.InitialDelay = 200;
            this.m_AideExtrAxe.IsBalloon = true;
            this.m_AideExtrAxe.ReshowDelay = 100;
            // 
            // POAfficheGraphe
            // 
            this.ContextMenuStrip = this.m_MenuContextuel;
            this.m_MenuContextuel.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        #endregion

        private ContextMenuStrip m_MenuContextuel;
        private ToolStripMenuItem m_MCProprietes;
        private ToolStripSeparator m_MCSeparator1;
        private ToolStripSeparator m_MCSeparator2;
        private ToolStripMenuItem m_MCSupprimer;
        private ToolStripMenuItem m_MCCacher;
        private ToolStripMenuItem m_MCEchelle;
        private ToolStripMenuItem m_MCGrille;
        private ToolStripMenuItem m_MCAxe;
        private ToolStripMenuItem m_MCImageFond;
        private ToolStripMenuItem m_MCLisserCourbe;
        private ToolStripMenuItem m_MCAdapteEchelle;
        private ToolStripMenuItem m_MCRetourZoom;
        private ToolStripLabel m_MCValeurMinimale;
        private ToolStripLabel m_MCValeurMaximale;
        private ToolStripLabel m_MCMoyenne;
        private ToolStripMenuItem m_MCEchelleCapteurs;
        private ToolStripMenuItem m_MCEchelleOrthonorme;
        private ToolStripMenuItem m_MCColler;
        private ToolTip m_AideExtrAxe;
    }
}
