/*
 * A WinForms control that shows measured series as curves on a graph. It has a column of ordinate
 * buttons on the left, a tool strip on the right and an abscissa button at the bottom right. The
 * document calls CreerSerie and SupprimerSerie to add or remove series: new ordinate buttons go
 * before the last entry of m_BtnOrdonnees, which holds the assignment button, and abscissa buttons
 * are stacked in m_BtnAbscisses so that removing an abscissa series brings back the button beneath
 * it. PrepareAcquisition builds the acquisition object from the current abscissa button, and
 * CommenceAcquisition and FinAcquisition bracket the run. EventResize recomputes the whole layout
 * whenever the control, the title, the channel panel or the abscissa button changes size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using BraveRen;

using Fensanix.Interfaces;
using Fensanix.Controles;
using Fensanix.AfficheGraphe;
using Fensanix.AfficheGraphe.Courbes;

namespace Fensanix {
    public class POGrapheAcquisition : POInterfaceAffichageDonnees {
        #region Attributs associés aux contrôles
        private IContainer components;
        private FlowLayoutPanel m_VoiesPanel;
        private ToolStrip m_OutilsStrip;
        private ToolStripButton m_OutilEtiquette;
        private ToolStripButton m_OutilBulle;
        private ToolStripButton m_OutilReticule;
        private ToolStripButton m_OutilReticuleLibre;
        private ToolStripButton m_OutilRepere;
        /// <summary>
        /// Drawing surface for the curves; creating curves, setting the scale, selecting tools,
        /// copying and printing all go through it.
        /// </summary>
        private AfficheGraphe.POAfficheGraphe m_Graphe;
        private Controles.POTitreGraphique m_Titre;
        private ToolStripButton m_OutilLoupe;
        private ToolStripButton m_OutilDistance;
        private ToolStripButton m_OutilTangente;
        private ToolStripButton m_OutilCopier;
        private ToolStripButton m_OutilDoubleTangente;
        private ToolStripButton m_OutilEquation;
        private ContextMenuStrip m_CTxtMenu;
        private ToolStripMenuItem m_MenuAfficherTitre;
        /// <summary>
        /// Abscissa button on display. InitializeComponent creates it as an assignment button,
        /// CreerSerie replaces it and SupprimerSerie restores the previous one from m_BtnAbscisses.
        /// </summary>
        private POBoutonSerie m_BtnAbscisse;
        #endregion

        /// <summary>
        /// Nettoyage des ressources utilisées
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components owns only the context menu, which was created with it; the child controls
            // in Controls are disposed by the base Control.
            if(disposing && (components != null)) {
                components.Dispose();
            }
	 
            // Called after the components container so the base class still disposes the child
            // controls when no container was created.
            base.Dispose(disposing);
        }


        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne pas utiliser un éditeur de code pour modifier
        /// le contenu de cette méthode.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POGrapheAcquisition));
		    this.m_Graphe = new Fensanix.AfficheGraphe.POAfficheGraphe();
		    this.m_OutilsStrip = new System.Windows.Forms.ToolStrip();
		    this.m_OutilCopier = new System.Windows.Forms.ToolStripButton();
		    this.m_OutilReticuleLibre = new System.Windows.Forms.ToolStripButton();
		    this.m_OutilReticule = new System.Windows.Forms.ToolStripButton();
		    this.m_OutilEtiquette = new System.Windows.Forms.ToolStripButton();
		    this.m_OutilBulle = new System.Windows.Forms.ToolStripButton();
		    this.m_OutilRepere = new System.Windows.Forms.ToolStripButton();
		    this.m_OutilEquation = new System.Windows.Forms.ToolStripButton();
		    this.m_OutilDistance = new System.Windows.Forms.ToolStripButton();
		    this.m_OutilLoupe = new System.Windows.Forms.ToolStripButton();
		    this.m_OutilTangente = new System.Windows.Forms.ToolStripButton();
		    this.m_OutilDoubleTangente = new System.Windows.Forms.ToolStripButton();
		    this.m_BtnAbscisse = new POBtnAffectationAbscisse();
            this.m_Titre = new POTitreGraphique();
            this.m_VoiesPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_CTxtMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_MenuAfficherTitre = new System.Windows.Forms.ToolStripMenuItem();
		    this.m_OutilsStrip.SuspendLayout();
            this.m_CTxtMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_Graphe
            // 
            this.m_Graphe.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_Graphe.BackColor = System.Drawing.Color.LightGray;
            this.m_Graphe.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_Graphe.Location = new System.Drawing.Point(71, 42);
            this.m_Graphe.MinimumSize = new System.Drawing.Size(100, 90);
            this.m_Graphe.Name = "m_Graphe";
            this.m_Graphe.OutilEncours = Fensanix.AfficheGraphe.POAfficheGraphe.E_OutilEnCours.Aucun;
            this.m_Graphe.RectangleAffichage = new System.Drawing.Rectangle(40, 20, 457, 311);
            this.m_Graphe.Size = new System.Drawing.Size(517, 351);
            this.m_Graphe.TabIndex = 0;
            this.m_Graphe.CacheCourbe += new EventHandler<POEventCourbeArgs>(EventCourbeCachee);
            // 
            // m_OutilsStrip
            // 
            this.m_OutilsStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_OutilsStrip.AutoSize = false;
            this.m_OutilsStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_OutilsStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_OutilsStrip.ImageScalingSize = new System.Drawing.Size(25, 25);
            this.m_OutilsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_OutilCopier,
            this.m_OutilReticuleLibre,
            this.m_OutilReticule,
            this.m_OutilEtiquette,
            this.m_OutilBulle,
            this.m_OutilRepere,
            this.m_OutilEquation,
            this.m_OutilDistance,
            this.m_OutilLoupe,
            this.m_OutilTangente,
            this.m_OutilDoubleTangente});
            this.m_OutilsStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.m_OutilsStrip.Location = new System.Drawing.Point(601, 11);
            this.m_OutilsStrip.Name = "m_OutilsStrip";
            this.m_OutilsStrip.Size = new System.Drawing.Size(29, 275);
            this.m_OutilsStrip.TabIndex = 2;
            this.m_OutilsStrip.Text = "VoieStrip";
            // 
            // m_OutilCopier
            // 
            this.m_OutilCopier.AutoSize = false;
            this.m_OutilCopier.BackColor = System.Drawing.Color.Transparent;
            this.m_OutilCopier.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_OutilCopier.Image = global::Fensanix.Properties.Resources.Outil_Copier;
            this.m_OutilCopier.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_OutilCopier.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_OutilCopier.Name = "m_OutilCopier";
            this.m_OutilCopier.Size = new System.Drawing.Size(25, 25);
            this.m_OutilCopier.Text = "toolStripButton1";
            this.m_OutilCopier.ToolTipText = "Copie le graphique dans le presse-papier";
            this.m_OutilCopier.Click += new System.EventHandler(this.EventOutilCopier);
            // 
            // m_OutilReticuleLibre
            // 
            this.m_OutilReticuleLibre.AutoSize = false;
            this.m_OutilReticuleLibre.BackColor = System.Drawing.Color.Transparent;
            this.m_OutilReticuleLibre.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_OutilReticuleLibre.Image = global::Fensanix.Properties.Resources.Outil_ReticuleLibre;
            this.m_OutilReticuleLibre.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_OutilReticuleLibre.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_OutilReticuleLibre.Margin = new System.Windows.Forms.Padding(2);
            this.m_OutilReticuleLibre.Name = "m_OutilReticuleLibre";
            this.m_OutilReticuleLibre.Size = new System.Drawing.Size(25, 25);
            this.m_OutilReticuleLibre.Text = "Reticule libre";
            this.m_OutilReticuleLibre.ToolTipText = "Réticule libre : lit les coordonnées du point sous le curseur";
            this.m_OutilReticuleLibre.Click += new System.EventHandler(this.EventOutilReticuleLibre);
            // 
            // m_OutilReticule
            // 
            this.m_OutilReticule.AutoSize = false;
            this.m_OutilReticule.BackColor = System.Drawing.Color.Transparent;
            this.m_OutilReticule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_OutilReticule.Image = global::Fensanix.Properties.Resources.Outil_Reticule;
            this.m_OutilReticule.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_OutilReticule.Name = "m_OutilReticule";
            this.m_OutilReticule.Size = new System.Drawing.Size(25, 25);
            this.m_OutilReticule.Text = "Suiveur";
            this.m_OutilReticule.ToolTipText = "Suiveur : lit les coordonnées d\'un point appartenant à la courbe active.";
            this.m_OutilReticule.Click += new System.EventHandler(this.EventOutilSuiveur);
            // 
            // m_OutilEtiquette
            // 
            this.m_OutilEtiquette.AutoSize = false;
            this.m_OutilEtiquette.BackColor = System.Drawing.Color.Transparent;
            this.m_OutilEtiquette.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_OutilEtiquette.Image = global::Fensanix.Properties.Resources.Outil_Etiquette;
            this.m_OutilEtiquette.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_OutilEtiquette.Name = "m_OutilEtiquette";
            this.m_OutilEtiquette.Size = new System.Drawing.Size(25, 25);
            this.m_OutilEtiquette.Text = "Etiquette";
            this.m_OutilEtiquette.ToolTipText = "Etiquette : Insère un texte sur le graphique";
            this.m_OutilEtiquette.Click += new System.EventHandler(this.EventOutilEtiquette);
            // 
            // m_OutilBulle
            // 
            this.m_OutilBulle.AutoSize = false;
            this.m_OutilBulle.BackColor = System.Drawing.Color.Transparent;
            this.m_OutilBulle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_OutilBulle.Image = global::Fensanix.Properties.Resources.Outil_Bulle;
            this.m_OutilBulle.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_OutilBulle.Name = "m_OutilBulle";
            this.m_OutilBulle.Size = new System.Drawing.Size(25, 25);
            this.m_OutilBulle.Text = "Bulle";
            this.m_OutilBulle.ToolTipText = "Bulle : Insère un texte en pointant un détail";
            this.m_OutilBulle.Click += new System.EventHandler(this.EventOutilBulle);
            // 
            // m_OutilRepere
            // 
            this.m_OutilRepere.AutoSize = false;
            this.m_OutilRepere.BackColor = System.Drawing.Color.Transparent;
            this.m_OutilRepere.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_OutilRepere.Image = global::Fensanix.Properties.Resources.Outil_Repere;
            this.m_OutilRepere.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_OutilRepere.Name = "m_OutilRepere";
            this.m_OutilRepere.Size = new System.Drawing.Size(25, 25);
            this.m_OutilRepere.Text = "Repère";
            this.m_OutilRepere.ToolTipText = "Repère : insère un texte en avec un repère sur un des axes.";
            this.m_OutilRepere.Click += new System.EventHandler(this.EventOutilRepere);
            // 
            // m_OutilEquation
            // 
            this.m_OutilEquation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_OutilEquation.Image = global::Fensanix.Properties.Resources.Outil_Droite;
            this.m_OutilEquation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_OutilEquation.Name = "m_OutilEquation";
            this.m_OutilEquation.Size = new System.Drawing.Size(27, 29);
            this.m_OutilEquation.Text = "Droite";
            this.m_OutilEquation.ToolTipText = "Droite : Insère une droite et son équation";
            this.m_OutilEquation.Click += new EventHandler(this.EventOutilDroite);
            // 
            // m_OutilDistance
            // 
            this.m_OutilDistance.AutoSize = false;
            this.m_OutilDistance.BackColor = System.Drawing.Color.Transparent;
            this.m_OutilDistance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_OutilDistance.Image = global::Fensanix.Properties.Resources.Outil_Distance;
            this.m_OutilDistance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_OutilDistance.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.m_OutilDistance.Name = "m_OutilDistance";
            this.m_OutilDistance.Size = new System.Drawing.Size(25, 25);
            this.m_OutilDistance.Text = "toolStripButton1";
            this.m_OutilDistance.ToolTipText = "Mesure la distance entre deux points";
            this.m_OutilDistance.Click += new System.EventHandler(this.EventOutilDistance);
            // 
            // m_OutilLoupe
            // 
            this.m_OutilLoupe.AutoSize = false;
            this.m_OutilLoupe.BackColor = System.Drawing.Color.Transparent;
            this.m_OutilLoupe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_OutilLoupe.Image = global::Fensanix.Properties.Resources.Outil_Loupe;
            this.m_OutilLoupe.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_OutilLoupe.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.m_OutilLoupe.Name = "m_OutilLoupe";
            this.m_OutilLoupe.Size = new System.Drawing.Size(25, 25);
            this.m_OutilLoupe.Text = "toolStripButton1";
            this.m_OutilLoupe.ToolTipText = "Zoom sur une zone";
            this.m_OutilLoupe.Click += new System.EventHandler(this.EventOutilLoupe);
            // 
            // m_OutilTangente
            // 
            this.m_OutilTangente.AutoSize = false;
            this.m_OutilTangente.BackColor = System.Drawing.Color.Transparent;
            this.m_OutilTangente.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_OutilTangente.Image = global::Fensanix.Properties.Resources.Outil_Tangente;
            this.m_OutilTangente.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_OutilTangente.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.m_OutilTangente.Name = "m_OutilTangente";
            this.m_OutilTangente.Size = new System.Drawing.Size(25, 25);
            this.m_OutilTangente.Text = "toolStripButton1";
            this.m_OutilTangente.ToolTipText = "Représente la tangente en un point";
            this.m_OutilTangente.Click += new System.EventHandler(this.EventOutilTangente);
            // 
            // m_OutilDoubleTangente
            // 
            this.m_OutilDoubleTangente.AutoSize = false;
            this.m_OutilDoubleTangente.BackColor = System.Drawing.Color.Transparent;
            this.m_OutilDoubleTangente.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_OutilDoubleTangente.Image = global::Fensanix.Properties.Resources.Outil_DoubleTangente;
            this.m_OutilDoubleTangente.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_OutilDoubleTangente.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.m_OutilDoubleTangente.Name = "m_OutilDoubleTangente";
            this.m_OutilDoubleTangente.Size = new System.Drawing.Size(25, 25);
            this.m_OutilDoubleTangente.Text = "toolStripButton1";
            this.m_OutilDoubleTangente.ToolTipText = "Méthode des tangentes";
            this.m_OutilDoubleTangente.Click += new System.EventHandler(this.EventOutilDoubleTangente);
            // 
            // m_BtnAbscisse
            // 
            this.m_BtnAbscisse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.m_BtnAbscisse.AutoSize = true;
            this.m_BtnAbscisse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_BtnAbscisse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.m_BtnAbscisse.Location = new System.Drawing.Point(595, 365);
            this.m_BtnAbscisse.Name = "m_BtnAbscisse";
            this.m_BtnAbscisse.Serie = null;
            this.m_BtnAbscisse.Size = new System.Drawing.Size(28, 28);
            this.m_BtnAbscisse.TabIndex = 4;
            this.m_BtnAbscisse.SizeChanged += new System.EventHandler(EventResize);
            // 
            // m_Titre
            // 
            this.m_Titre.AutoSize = true;
            this.m_Titre.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_Titre.BackColor = System.Drawing.Color.Bisque;
            this.m_Titre.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_Titre.Location = new System.Drawing.Point(272, 3);
            this.m_Titre.Margin = new System.Windows.Forms.Padding(0);
            this.m_Titre.Name = "m_Titre";
            this.m_Titre.Size = new System.Drawing.Size(83, 25);
            this.m_Titre.TabIndex = 5;
            this.m_Titre.VisibleChanged += new System.EventHandler(this.EventResize);
            this.m_Titre.SizeChanged += new System.EventHandler(this.EventResize);
            // 
            // m_VoiesPanel
            // 
            this.m_VoiesPanel.AutoSize = true;
            this.m_VoiesPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_VoiesPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_VoiesPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_VoiesPanel.Location = new System.Drawing.Point(4, 11);
            this.m_VoiesPanel.Name = "m_VoiesPanel";
            this.m_VoiesPanel.Size = new System.Drawing.Size(4, 4);
            this.m_VoiesPanel.TabIndex = 3;
            this.m_VoiesPanel.SizeChanged += new System.EventHandler(this.EventResize);
            //
            // m_CTxtMenu
            //
            this.m_CTxtMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MenuAfficherTitre});
            this.m_CTxtMenu.Name = "m_CTxtMenu";
            this.m_CTxtMenu.Size = new System.Drawing.Size(143, 26);
            // 
            // m_MenuAfficherTitre
            //
            this.m_MenuAfficherTitre.Name = "m_MenuAfficherTitre";
            this.m_MenuAfficherTitre.Size = new System.Drawing.Size(142, 22);
            this.m_MenuAfficherTitre.Text = "Cacher le titre";
            this.m_MenuAfficherTitre.Click += new EventHandler(this.EventMenuAfficherTitreClic);
            // 
            // POGrapheAcquisition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.m_CTxtMenu;
            this.Controls.Add(this.m_Titre);
            this.Controls.Add(this.m_BtnAbscisse);
            this.Controls.Add(this.m_VoiesPanel);
            this.Controls.Add(this.m_OutilsStrip);
            this.Controls.Add(this.m_Graphe);
            this.MinimumSize = new System.Drawing.Size(200, 150);
            this.Name = "POGrapheAcquisition";
            this.Size = new System.Drawing.Size(642, 397);
            this.Resize += new System.EventHandler(this.EventResize);
            this.m_OutilsStrip.ResumeLayout(false);
            this.m_OutilsStrip.PerformLayout();
            this.m_CTxtMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}

        #region Attributs
        /// <summary>
        /// Temporary curves drawn during a non-temporal acquisition. CommenceAcquisition fills the
        /// list and FinAcquisition removes them from the graph; CreerSerie also drops the entry
        /// whose ordinate is the new series before drawing its permanent curve.
        /// </summary>
        private List<AfficheGraphe.Courbes.POBaseCourbe> m_CourbesAcquisition = new List<AfficheGraphe.Courbes.POBaseCourbe>();
        /// <summary>
        /// Ordinate buttons in display order; new buttons are inserted before the last entry, which
        /// is the assignment button that lets the user pick a series.
        /// </summary>
        private List<POBoutonSerie> m_BtnOrdonnees;
        /// <summary>
        /// The bottom entry is the assignment button pushed by the constructor, and each abscissa
        /// series pushes its own button on top. Peek therefore always gives the button on display.
        /// </summary>
        private Stack<POBoutonSerie> m_BtnAbscisses;
        private Boolean m_AfficheChronogramme;

        #region Propriétés
        /// <summary>
        /// Exposes the graph so outside code can reach curves and display settings without going
        /// through this control.
        /// </summary>
        public AfficheGraphe.POAfficheGraphe Graphe {
            get { return m_Graphe; }
        }
        #endregion

        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public POGrapheAcquisition() : base() {
            // Name and view type are set before InitializeComponent, and m_Nom later becomes the
            // default title text in the document constructor.
            m_Nom = "Acquisition";
            TypeVue = E_TypeVue.Acquisition;

            // Initialisation des composants
            InitializeComponent();

            // Initialisation des boutons séries
            m_BtnOrdonnees = new List<POBoutonSerie>();
            POBtnAffectationOrdonnee btn;
            // Built with no series list and no SerieCreer handler, so this button only triggers a
            // graph refresh.
            btn = new POBtnAffectationOrdonnee(null);
            btn.RafraichitGrapheEtOutils += new EventHandler(EventRafraichitGraphique);
            m_BtnOrdonnees.Add(btn);
            m_BtnOrdonnees[0].Parent = m_VoiesPanel;
            m_BtnOrdonnees[0].Visible = true;

            // The designer-made assignment button becomes the base of the stack that
            // SupprimerSerie falls back to.
            m_BtnAbscisses = new Stack<POBoutonSerie>();
            m_BtnAbscisses.Push(m_BtnAbscisse);
            ((POBtnAffectationAbscisse)m_BtnAbscisse).TempsParametres = m_Document.TempsParametres;

            // Only the graph-modified event is wired here; the selection and deletion events are
            // wired by the document constructor alone.
            m_Graphe.GraphiqueModifie += new EventHandler(EventModificationDonnees);
        }

        /// <summary>
        /// Constructeur en prenant en paramètre le document associé
        /// </summary>
        /// <param name="_document"></param>
        public POGrapheAcquisition(PODocument _document) : base(_document) {
            // Same name and view type as the default constructor, set before the controls exist.
            m_Nom = "Acquisition";
            TypeVue = E_TypeVue.Acquisition;

            // Ajout des contrôles
            this.InitializeComponent();

            // Création des boutons ordonnées
            m_BtnOrdonnees = new List<POBoutonSerie>();

            // The assignment button is given the document's series so it can offer them. Its
            // creation request is forwarded to the document, which owns the series.
            POBtnAffectationOrdonnee btn = new POBtnAffectationOrdonnee(_document.Series);
            btn.Visible = true;
            btn.SerieCreer += new EventHandler<POEventBACreationArgs>(this.m_Document.EventCreationSerie);
            btn.RafraichitGrapheEtOutils += new EventHandler(EventRafraichitGraphique);
            // Added to the panel before being stored, so the panel already holds the assignment
            // button when CreerSerie rebuilds it.
            m_VoiesPanel.Controls.Add(btn);
            m_BtnOrdonnees.Add(btn);

            // Création des boutons abscisses
            m_BtnAbscisses = new Stack<POBoutonSerie>();
            // The abscissa assignment button gets the document's time parameters, and its creation
            // request also goes to the document.
            m_BtnAbscisses.Push(m_BtnAbscisse);
            ((POBtnAffectationAbscisse)m_BtnAbscisse).TempsParametres = m_Document.TempsParametres;
            ((POBtnAffectationAbscisse)m_BtnAbscisse).SerieCreer += new EventHandler<POEventBACreationArgs>(this.m_Document.EventCreationSerie);

            // Evénement qui sera lancé lorsque la fin de l'acquisition sera effectuée
            WOGestionnaireAppareil.Instance.FinAcquisitionFond += new EventHandler(m_Graphe.EventFinAcquisitionFond);

            // Câblage de l'événement indiquant que le document a été modifié
            m_Graphe.CourbeSelectionnee += new EventHandler(EventCourbeSelectionnee);
            // Selection events turn the curve-dependent tools on and off; the call just below
            // starts them disabled because no curve is selected yet.
            m_Graphe.AucuneCourbeSelectionnee += new EventHandler(EventAucuneCourbeSelectionnee);
            // A deletion asked for from the graph is sent to the document rather than handled
            // here, so the document can update every view.
            m_Graphe.DemandeSuppressionSerie += new EventHandler<POEventBAArgs>(this.m_Document.EventSupprimerSerie);
            m_Graphe.GraphiqueModifie += new EventHandler(EventModificationDonnees);

            // Paramétrage des boutons outils
            EventAucuneCourbeSelectionnee(null, null);

            // Affectation du titre
            m_Titre.Parametres.Texte = this.m_Nom;
            // MetAJour is called after the text is set so the title control takes on the new text
            // and size.
            m_Titre.MetAJour();
            // Two handlers on the same event: one marks the data as modified, and the other keeps
            // the context-menu label in step with the title's visibility.
            m_Titre.ModificationTitre += new EventHandler(EventModificationDonnees);
            m_Titre.ModificationTitre += new EventHandler(EventTitreModifie);
            // Sets the menu label once at startup from the title's initial Affiche flag.
            EventTitreModifie(this, null);
        }
        #endregion

        #region Méthodes Publics
        /// <summary>
        /// An abscissa series replaces the bottom-right button and gives a curve to every ordinate
        /// button that has a series but no curve yet. An ordinate series gets a new button and a
        /// curve: a modelled series through CreerFensanixation, any other series against the
        /// current abscissa. Both cases then subscribe to the series, may rescale, and relayout.
        /// </summary>
        public override void CreerSerie(PODonnees.POSerie _serie, POParametres.POBoutonParametres _param, Boolean _ouvertureFichier) {
            if(_serie.AffectationAbscisse) {
                // The new button takes the old button's position so it shows in place before
                // EventResize runs.
                POBtnAbscisse btn = new POBtnAbscisse(_param, _serie);
                btn.Location = m_BtnAbscisse.Location;
                btn.SupprimeSerie += new EventHandler<POEventBAArgs>(this.m_Document.EventSupprimerSerie);
                btn.ParametresSerieModifies += new EventHandler<POEventBAArgs>(this.m_Document.EventParametresSerieModifies);
                btn.RafraichitGrapheEtOutils += new EventHandler(this.EventRafraichitGraphique);
                btn.Visible = true;

                // The previous button stays in the stack rather than being disposed, so
                // SupprimerSerie can put it back.
                m_BtnAbscisses.Push(btn);
                this.SuspendLayout();
                // Layout is suspended while the old button is swapped for the new one in Controls,
                // so the swap is laid out in a single pass.
                this.Controls.Remove(m_BtnAbscisse);
                m_BtnAbscisse = btn;
                this.Controls.Add(m_BtnAbscisse);
                this.ResumeLayout(true);

                // On met à jour toutes les courbes
                for(int i = 0; i < m_BtnOrdonnees.Count; ++i) {
                    // Series already drawn keep their curve. The Serie test comes first, so the
                    // cast is reached only for buttons that hold a series.
                    if(m_BtnOrdonnees[i].Serie != null && (m_BtnOrdonnees[i] as POBtnOrdonnee).Courbe == null) {
                        (m_BtnOrdonnees[i] as POBtnOrdonnee).Courbe = m_Graphe.CreerCourbe(m_BtnAbscisse.Serie, m_BtnOrdonnees[i].Serie);
                    }
                }
            }
            else {
                // Suspended until the button list is rebuilt and the curve is created, so the
                // panel lays out once.
                m_VoiesPanel.SuspendLayout();

                POBtnOrdonnee btn = new POBtnOrdonnee(_param, _serie, _ouvertureFichier);
                btn.SupprimeSerie += new EventHandler<POEventBAArgs>(m_Document.EventSupprimerSerie);
                btn.AffichageCourbe += new EventHandler<POEventBAChangeAffichageArgs>(this.EventBtnOrdonneChangeAffichage);
                btn.ParametresCourbeModifie += new EventHandler(m_Document.EventParametresCourbeModifie);
                btn.ParametresSerieModifies += new EventHandler<POEventBAArgs>(m_Document.EventParametresSerieModifies);
                btn.RafraichitGrapheEtOutils += new EventHandler(EventRafraichitGraphique);

                // Inserting at Count - 1 keeps the assignment button last; with [A, B, Aff], Count
                // is 3 and the new button goes to index 2, giving [A, B, new, Aff].
                m_BtnOrdonnees.Insert(m_BtnOrdonnees.Count - 1, btn);
                (m_BtnOrdonnees[m_BtnOrdonnees.Count - 1] as POBtnAffectationOrdonnee).Series = m_Document.Series;

                // Réaffectation de la taille des boutons (à cause du bouton d'affectation)
                {
                    // Ajout des contrôles
                    m_VoiesPanel.Controls.Clear();
                    // The panel is cleared and refilled in list order, so the top-down flow shows
                    // the new button just above the assignment one.
                    for(int i = 0; i < m_BtnOrdonnees.Count; ++i) {
                        m_BtnOrdonnees[i].Visible = true;
                    }
                    m_VoiesPanel.Controls.AddRange(m_BtnOrdonnees.ToArray());
                }

                // Modelled series are drawn through their own graph method, whatever their
                // abscissa.
                if(_serie is PODonnees.POSerieFensanixation) {
                    btn.Courbe = m_Graphe.CreerFensanixation(_serie as PODonnees.POSerieFensanixation);
                }
                else if(_serie.SerieAbscisse != null) {
                    // A live curve drawn for this series during acquisition is removed first, so
                    // the series is not drawn twice; the break removes only the first match.
                    if(m_CourbesAcquisition.Count > 0) {
                        for(int i = 0; i < m_CourbesAcquisition.Count; ++i) {
                            if(m_CourbesAcquisition[i].SerieOrdonnee == _serie) {
                                m_Graphe.SupprimerCourbe(m_CourbesAcquisition[i]);
                                m_CourbesAcquisition.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    // Uses the abscissa series on display; a series with no abscissa gets no curve
                    // here.
                    btn.Courbe = m_Graphe.CreerCourbe(m_BtnAbscisse.Serie, _serie);
                }
                m_VoiesPanel.ResumeLayout(true);
            }

            // Subscribed in both branches, so every series created through this view is observed.
            _serie.GrandeurChange += new EventHandler<BraveRen.WOEventGrandeurArgs>(EventGrandeurModifie);

            // The axes are rescaled from all document series, except for modelled series and while
            // a file is being opened.
            if(!(_serie is PODonnees.POSerieFensanixation) && !_ouvertureFichier) {
                m_Graphe.SetMinMaxEchelle(m_Document.Series, true);
            }

            // OnResize raises Resize, which EventResize handles, so the new button gets its place
            // in the layout.
            OnResize(new EventArgs());
        }

        /// <summary>
        /// Mirrors CreerSerie: an abscissa series pops its button and shows the one beneath, and an
        /// ordinate series has its button removed from both the panel and the list. The graph then
        /// drops the series's curve.
        /// </summary>
        public override void SupprimerSerie(PODonnees.POSerie _serie) {
            if(_serie.AffectationAbscisse) {
                this.SuspendLayout();

                // Pop returns the button on display so it can leave Controls, and Peek gives the
                // one beneath. On a stack holding only the assignment button, Peek would throw
                // InvalidOperationException.
                this.Controls.Remove(m_BtnAbscisses.Pop());
                m_BtnAbscisse = m_BtnAbscisses.Peek();
                this.Controls.Add(m_BtnAbscisse);

                this.ResumeLayout(true);
            }
            else {
                m_VoiesPanel.SuspendLayout();

                // On récupère l'indice du bouton à supprimer
                Int32 ind = -1;
                // Buttons are matched by series reference, and the first match is the one removed;
                // a series with no button leaves the method before the curve is removed.
                for(int i = 0; i < m_BtnOrdonnees.Count; ++i) {
                    if(m_BtnOrdonnees[i].Serie == _serie) {
                        ind = i;
                        break;
                    }
                }
                // Si le bouton n'est pas trouvé, on sort
                if(ind == -1) return;

                // The button is taken out of both the panel and the list, so the two stay in the
                // same order.
                m_VoiesPanel.Controls.Remove(m_BtnOrdonnees[ind]);
                m_BtnOrdonnees.Remove(m_BtnOrdonnees[ind]);

                m_VoiesPanel.ResumeLayout();
            }
            // The curve is removed by series, which covers both the abscissa and the ordinate
            // branch.
            m_Graphe.SupprimerCourbe(_serie);
            OnResize(new EventArgs());
        }

        /// <summary>
        /// The list of series is ignored; every curve is recomputed from the graph's own data.
        /// </summary>
        public override void MetAJourMesures(List<PODonnees.POSerie> _series) {
            m_Graphe.CalculeEtAfficheCourbes();
        }

        /// <summary>
        /// Same as MetAJourMesures: the argument is unused and all curves are recomputed.
        /// </summary>
        public override void AfficheMesures(List<PODonnees.POSerie> _series) {
            // On calcul et on affiche les courbes
            m_Graphe.CalculeEtAfficheCourbes();
        }
        #endregion

        #region Méthodes associées à l'acquisition
        /// <summary>
        /// Every ordinate button except the last is told that acquisition is starting. The last
        /// one, the assignment button, is disabled instead so series cannot be assigned during the
        /// run.
        /// </summary>
        public override void CommenceAcquisition(List<PODonnees.POSerie> _series, Boolean _acquisitionTemporelle) {
            int i;

            // Début de l'acquisition
            for(i = 0; i < m_BtnOrdonnees.Count - 1; ++i) {
                m_BtnOrdonnees[i].CommenceAcquisition();
            }

            m_BtnOrdonnees[m_BtnOrdonnees.Count - 1].Enabled = false;
            // Peek gives the abscissa button on display.
            m_BtnAbscisses.Peek().CommenceAcquisition();

            // A temporal run clears the curves already drawn. Any other run draws temporary curves
            // that FinAcquisition removes.
            if(_acquisitionTemporelle) {
                // On supprime les courbes déjà tracées
                m_Graphe.EffaceCourbesPourAcquisition();
            }
            else {
                // On trace les courbes en cours d'acquisition
                m_CourbesAcquisition = new List<POBaseCourbe>();
                // If several acquisition series are assigned to the abscissa, the last one in the
                // list wins; if none is, serie stays null and is passed on as is.
                PODonnees.POSerie serie = null;
                for(i = 0; i < m_Document.SeriesAcquisition.Count; i++) {
                    if(m_Document.SeriesAcquisition[i].AffectationAbscisse) {
                        serie = m_Document.SeriesAcquisition[i];
                    }
                }

                for(i = 0; i < m_Document.SeriesAcquisition.Count; i++) {
                    if(!m_Document.SeriesAcquisition[i].AffectationAbscisse) {
                        POBaseCourbe courbe = m_Graphe.CreerCourbe(serie, m_Document.SeriesAcquisition[i])  ;
                        // Curves the graph declines to create are not kept, so FinAcquisition only
                        // removes curves that exist.
                        if(courbe != null) m_CourbesAcquisition.Add(courbe);
                    }
                }
            }
        }

        /// <summary>
        /// Undoes CommenceAcquisition in the same order: ordinate buttons first, then re-enabling
        /// the assignment button, then the abscissa button.
        /// </summary>
        public override void FinAcquisition(Boolean _acquisitionTemporelle) {
            // Fin de l'acquisition
            for(int i = 0; i < m_BtnOrdonnees.Count - 1; ++i) {
                m_BtnOrdonnees[i].FinAcquisition();
            }

            m_BtnOrdonnees[m_BtnOrdonnees.Count - 1].Enabled = true;
            m_BtnAbscisses.Peek().FinAcquisition();

            // Only non-temporal runs drew temporary curves, so only they have curves to remove
            // here.
            if(!_acquisitionTemporelle) {
                // On supprime les courbes acquises
                for(int i = 0; i < m_CourbesAcquisition.Count; i++) {
                    m_Graphe.SupprimerCourbe(m_CourbesAcquisition[i]);
                }
                m_CourbesAcquisition.Clear();
                // Update repaints at once so the removed curves vanish before control returns.
                m_Graphe.Update();
            }
        }
        #endregion

        /// <summary>
        /// A modelled series is redrawn only when its simulation type changed and one of this
        /// view's buttons shows it. A time series only triggers a rescale; other series types cause
        /// no change here.
        /// </summary>
        public override void ParametresSerieModifies(PODonnees.POSerie _serie) {
            // Si la série est une série modélisée :
            if(_serie is PODonnees.POSerieFensanixation) {
                PODonnees.POSerieFensanixation serie = _serie as PODonnees.POSerieFensanixation;
                // On teste si le modèle a été changé
                if(!serie.TypeSimulationModifie) return;

                // On recherche parmi les boutons série affichés et on efface les valeurs simulées
                for(int i = 0; i < m_BtnOrdonnees.Count; ++i) {
                    // A series not shown in this view is ignored, so its curve is not rebuilt
                    // here.
                    if(m_BtnOrdonnees[i].Serie == _serie) {
                        // On recalcule la modélisation
                        m_Graphe.SupprimerCourbe(_serie);
                        m_Graphe.CreerFensanixation(_serie as PODonnees.POSerieFensanixation);
                        return;
                    }
                }
            }
            // Sinon, si la série est une série de temps
            else if(_serie is PODonnees.POSerieTemps) {
                // On recalcule l'échelle des axes
                m_Graphe.SetMinMaxEchelle(m_Document.Series, true);
            }
        }

        /// <summary>
        /// With the title hidden, the graph takes the whole page. Otherwise the title box is
        /// centred across the page width at the top margin and drawn first, then the graph is
        /// printed with the title's height as its second argument.
        /// </summary>
        public override void Imprimer(PrintPageEventArgs _args) {
            // Si le titre ne doit pas être affiché, on imprime directement le graphique
            if(m_Titre.Parametres.Affiche == false) {
                // Impression du graphe sur la totalité de la page
                m_Graphe.Imprimer(_args, 0);
                return;
            }

            // On calcule la taille du rectangle dans lequel sera affiché le titre
            Rectangle rect = m_Titre.ClientRectangle;
            // The page's width is read from the margins: Mono's PageBounds stays upright on a
            // landscape page, which put the title left of the graph's centre.
            Rectangle r = new Rectangle(0, 0, _args.MarginBounds.Right + _args.PageSettings.Margins.Right, 0);
            // Example: MarginBounds.Right 750 plus a right margin of 100 gives a width of 850; a
            // title 200 wide is placed at x = 425 - 100 = 325.
            rect.Location = new Point(r.Width / 2 - m_Titre.Width / 2, _args.MarginBounds.Top);

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;

            // Dessine le rectangle
            _args.Graphics.FillRectangle(new SolidBrush(m_Titre.Parametres.CouleurFond), rect);
            // The border uses the text colour, as on screen.
            if(m_Titre.Parametres.Bordure == true) {
                _args.Graphics.DrawRectangle(new Pen(m_Titre.Parametres.CouleurTexte), rect);
            }
            // Affiche le texte
            _args.Graphics.DrawString(
                m_Titre.Parametres.Texte, m_Titre.Parametres.Police, new SolidBrush(m_Titre.Parametres.CouleurTexte), rect, strFormat);

            // Impression du graphe
            m_Graphe.Imprimer(_args, rect.Height);
        }

        /// <summary>
        /// Packs the graph and title settings together with the view's name, type and tab index, so
        /// AffecteParametres can restore them.
        /// </summary>
        protected override POInterfaceVueParametres RetourneParametres() {
            return new POGrapheParametres(m_Nom, TypeVue, m_IndexOnglet) {
                ParametresAffichage = m_Graphe.Parametres,
                ParametresTitre = m_Titre.Parametres
            };
        }

        /// <summary>
        /// The base class applies the common settings first. If the parameters are not graph
        /// parameters, the method stops there and the title and graph keep their current settings.
        /// </summary>
        protected override void AffecteParametres(POInterfaceVueParametres _param) {
            base.AffecteParametres(_param);

            POGrapheParametres param = _param as POGrapheParametres;
            if(param == null) return;

            // The title is restored before the graph and the menu label is brought in line with
            // its visibility flag.
            m_Titre.Parametres = param.ParametresTitre;
            m_Titre.MetAJour();
            EventTitreModifie(this, null);

            m_Graphe.Parametres = param.ParametresAffichage;
        }

        #region Gestion des événements
        /// <summary>
        /// Gestionnaire de l'événement déclenché lorsque le rafraichissement du graphique est nécessaire
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_args"></param>
        private void EventRafraichitGraphique(object _sender, EventArgs _args) {
            // Curves are recomputed before the tools are repositioned, so tools placed on curves
            // follow the new data. Invalidate(true) and Update then repaint the children at once.
            m_Graphe.CalculeEtAfficheCourbes();
            m_Graphe.OutilsRepositionne();
            Invalidate(true);
            Update();
        }

        /// <summary>
        /// Lays out top to bottom. Example: control 642 × 397, title shown with Bottom 30 → height
        /// 35. The panel moves to y = 35 and the strip to x = 602. With a panel 60 wide, the graph
        /// starts at x = 70 and measures (642 - 28 - 60 - 25) × (397 - 5 - 35) = 529 × 357.
        /// </summary>
        private void EventResize(object _sender, EventArgs _args) {
            Int32 height = 5;

            this.SuspendLayout();
            // A hidden title takes no space, so the panel and graph start 5 pixels from the top.
            if(m_Titre.Parametres.Affiche) {
                m_Titre.Location = new Point(this.Size.Width / 2 - m_Titre.Size.Width / 2, 5);
                height += m_Titre.Bottom;
            }

            m_VoiesPanel.Location = new Point(m_VoiesPanel.Location.X, height);
            // The panel's maximum size leaves 80 pixels of width for the graph and strip; beyond
            // that its top-down flow starts a new column.
            m_VoiesPanel.MaximumSize = new Size(this.Size.Width - 80, this.Size.Height - 20);
            m_VoiesPanel.ResumeLayout(true);

            m_OutilsStrip.Left = this.Size.Width - 40;
            // The strip stops above the abscissa button so the two do not overlap.
            m_OutilsStrip.Height = this.Size.Height - m_BtnAbscisse.Height - m_OutilsStrip.Top - 30;

            m_Graphe.Left = m_VoiesPanel.Width + 10;
            m_Graphe.Top = height;
            m_Graphe.Size = new Size(this.Size.Width - m_BtnAbscisse.Width - m_VoiesPanel.Width - 25, this.Size.Height - 5 - height);

            // The abscissa button sits 5 pixels right of the graph, near the bottom.
            m_BtnAbscisse.Location = new System.Drawing.Point(m_Graphe.Right + 5, this.Bottom - m_BtnAbscisse.Height - 5);

            this.ResumeLayout(true);
        }

        /// <summary>
        /// The button's show or hide choice is passed on to the graph for that series.
        /// </summary>
        private void EventBtnOrdonneChangeAffichage(object _sender, POEventBAChangeAffichageArgs _args) {
            m_Graphe.ChangeAffichageCourbe(_args.Serie, _args.AfficheSerie);
        }

        /// <summary>
        /// The graph is painted into an off-screen bitmap by calling its paint handler with a
        /// bitmap-backed Graphics. The bitmap is then put on the clipboard and a confirmation box
        /// is shown.
        /// </summary>
        private void EventOutilCopier(object _sender, EventArgs _args) {
            Bitmap bmp = new Bitmap(m_Graphe.Width, m_Graphe.Height);
            Graphics g = Graphics.FromImage(bmp);
            Rectangle r = new Rectangle(new Point(0, 0), new Size(m_Graphe.Width, m_Graphe.Height));

            PaintEventArgs args = new PaintEventArgs(g, r);
            Brush backgroundBrush = new SolidBrush(m_Graphe.BackColor);
            // The background is filled first, so areas the paint handler leaves untouched get the
            // graph's colour and are not transparent.
            g.FillRectangle(backgroundBrush, r);
            m_Graphe.EventPaint(bmp, args);
            Clipboard.SetImage(bmp);

            MessageBox.Show("Graphe copié dans le presse-papiers.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Each tool button only sets the graph's current tool; the graph itself handles the mouse
        /// actions of that tool.
        /// </summary>
        private void EventOutilReticuleLibre(object _sender, EventArgs _args) {
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.ReticuleLibre;
        }

        private void EventOutilSuiveur(object _sender, EventArgs _args) {
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Suiveur;
        }

        private void EventOutilEtiquette(object _sender, EventArgs _args) {
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Etiquette;
        }

        private void EventOutilRepere(object _sender, EventArgs _args) {
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Repere;
        }

        private void EventOutilBulle(object _sender, EventArgs _args) {
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Bulle;
        }

        private void EventOutilLoupe(object _sender, EventArgs _args) {
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Loupe;
        }

        private void EventOutilDroite(object _sender, EventArgs _args) {
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Droite;
        }

        private void EventOutilDistance(object _sender, EventArgs _args) {
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Distance;
        }

        private void EventOutilTangente(object _sender, EventArgs _args) {
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Tangente;
        }

        private void EventOutilDoubleTangente(object _sender, EventArgs _args) {
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.DoubleTangente;
        }

        /// <summary>
        /// Gestion de l'événement déclenché lors du masquage d'une courbe
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_args"></param>
        private void EventCourbeCachee(Object _sender, POEventCourbeArgs _args) {
            // Finds the button of the hidden curve's ordinate series and clears its display flag.
            // If that button is not a POBtnOrdonnee, the loop stops without changes.
            for(int i = 0; i < m_BtnOrdonnees.Count; ++i) {
                if(m_BtnOrdonnees[i].Serie == _args.Courbe.SerieOrdonnee) {
                    POBtnOrdonnee bt = m_BtnOrdonnees[i] as POBtnOrdonnee;
                    if(bt == null) {
                        // On n'a rien modifié.
                        break;
                    }
                    // On met à jour l'état du bouton
                    bt.AfficheSerie = false;
                    return;
                }
            }
        }

        private void EventGrandeurModifie(Object _sender, WOEventGrandeurArgs _args) {

        }

        /// <summary>
        /// Enables the six tools that work on a selected curve. Copy, free crosshair, label, bubble
        /// and zoom are never switched here.
        /// </summary>
        private void EventCourbeSelectionnee(object _sender, EventArgs _args) {
            m_OutilEquation.Enabled = true;
            m_OutilDistance.Enabled = true;
            m_OutilRepere.Enabled = true;
            m_OutilReticule.Enabled = true;
            m_OutilTangente.Enabled = true;
            m_OutilDoubleTangente.Enabled = true;
        }

        /// <summary>
        /// Disables the same six tools; the constructor calls this so they start disabled.
        /// </summary>
        private void EventAucuneCourbeSelectionnee(object _sender, EventArgs _args) {
            m_OutilEquation.Enabled = false;
            m_OutilDistance.Enabled = false;
            m_OutilRepere.Enabled = false;
            m_OutilReticule.Enabled = false;
            m_OutilTangente.Enabled = false;
            m_OutilDoubleTangente.Enabled = false;
        }

        /// <summary>
        /// The menu label states the action the click will perform, so it shows the opposite of the
        /// title's state.
        /// </summary>
        private void EventTitreModifie(Object _sender, EventArgs _args) {
            if(m_Titre.Parametres.Affiche == false) {
                m_MenuAfficherTitre.Text = "Afficher le titre";
                return;
            }

            m_MenuAfficherTitre.Text = "Cacher le titre";
        }

        /// <summary>
        /// The menu text doubles as the state, so these strings must match those in
        /// EventTitreModifie and InitializeComponent. Changing Visible raises
        /// m_Titre.VisibleChanged, which runs EventResize to reclaim or free the title's space.
        /// </summary>
        private void EventMenuAfficherTitreClic(object sender, EventArgs e) {
            if(m_MenuAfficherTitre.Text == "Afficher le titre") {
                m_Titre.Parametres.Affiche = true;
                m_Titre.Visible = true;
                m_MenuAfficherTitre.Text = "Cacher le titre";
            }
            else {
                m_Titre.Parametres.Affiche = false;
                m_Titre.Visible = false;
                m_MenuAfficherTitre.Text = "Afficher le titre";
            }
        }
        #endregion

        #region Acquisition

        /// <summary>
        /// Returns null after a message when no abscissa or no ordinate series is assigned, or when
        /// two channels share an input. Otherwise builds a temporal or manual acquisition from the
        /// abscissa series type and adds the unlocked sensor inputs.
        /// </summary>
        public WOAcquisition PrepareAcquisition() {
            // An assignment button on display means no abscissa series has been assigned yet.
            if(m_BtnAbscisse is POBtnAffectationAbscisse) {
                MessageBox.Show(
                    "Vous devez affecter une voie en abscisse pour faire une acquisition",
                    "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // Il faut au moins une voie en ordonnée
            if(m_BtnOrdonnees.Count == 1) {
                MessageBox.Show(
                    "Vous devez affecter une voie en ordonnée pour faire une acquisition",
                    "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            if(m_BtnAbscisse is POBtnAbscisse) {
                // Création du type d'acquisition
                POBtnAbscisse btn = m_BtnAbscisse as POBtnAbscisse;
                // A time abscissa gives a temporal acquisition; its start order is chosen from the
                // document's synchronisation type.
                if(btn.Serie is PODonnees.POSerieTemps) {
                    // Récupération de la série temporelle
                    PODonnees.POSerieTemps serieAbscisse = btn.Serie as PODonnees.POSerieTemps;

                    // Récupération de l'ordre de départ
                    WOSynchronisation synchro = new WOSynchronisationNulle();
                    // Aucune, or any value not handled by the switch, keeps the null
                    // synchronisation, so the run starts without waiting.
                    if(m_Document.TempsParametres.TypeSynchro != POParametres.E_TypeSynchro.Aucune) {
                        switch(m_Document.TempsParametres.TypeSynchro) {
                            case POParametres.E_TypeSynchro.Manuelle:
                                synchro = new WOSynchronisationClavier();
                                break;
                            case POParametres.E_TypeSynchro.Front:
                                synchro = new WOSynchronisationFrontMateriel(
                                    m_Document.TempsParametres.EntreeSynchro,
                                    m_Document.TempsParametres.TypeSeuil
                                );
                                break;
                            case POParametres.E_TypeSynchro.Seuil:
                                synchro = new WOSynchronisationSeuil(
                                    m_Document.TempsParametres.EntreeSynchro,
                                    m_Document.TempsParametres.TypeSeuil,
                                    m_Document.TempsParametres.Seuil
                                );
                                break;
                        }
                    }

                    // Préparation de l'acquisition temporelle
                    POParametres.POTempsParametres temps;
                    // The time series's parameters are cast to POTempsParametres; the number of
                    // measures, interval and loop flag come from them.
                    temps = (POParametres.POTempsParametres) ( serieAbscisse.Parametres);
                    WOAcquisitionTemporelle acquisition = new WOAcquisitionTemporelle(
                        temps.NombreMesures, temps.IntervalleAcquisition, synchro, temps.AcquisitionEnBoucle
                    );

                    // Ajout des entrées pour l'acquisition
                    for(int i = 0; i < m_BtnOrdonnees.Count - 1; ++i) {
                        // Only ordinate series bound to this abscissa are added; the last button
                        // is left out, and locked or non-sensor series are skipped.
                        if(m_BtnOrdonnees[i].Serie.SerieAbscisse != serieAbscisse) continue;

                        PODonnees.POSerieEntreeCapteur serieCapteur = m_BtnOrdonnees[i].Serie as PODonnees.POSerieEntreeCapteur;
                        // An ArgumentException from AjouteEntreeCapteur is reported as two
                        // channels on one input and the whole preparation returns null.
                        try {
                            if(serieCapteur != null && !serieCapteur.Verrouillee) {
                                acquisition.AjouteEntreeCapteur(serieCapteur.Entree);
                            }
                        }
                        catch(ArgumentException) {
                            MessageBox.Show(
                                "Au moins deux voies pointent sur la même entrée.\nVous devez en verrouiller une.", "Erreur"
                            );
                            return null;
                        }
                    }

                    return acquisition;
                }
                else if(btn.Serie is PODonnees.POSerieEntreeCapteurAcquisitionManuelle) {
                    // Récupération de la série "voies en mode manuel"
                    PODonnees.POSerieEntreeCapteurAcquisitionManuelle serieAbscisse =
                        btn.Serie as PODonnees.POSerieEntreeCapteurAcquisitionManuelle;

                    // Récupération de l'ordre de départ
                    WOSynchronisation synchro = null;
                    POParametres.POAcquisitionManuelleParametres parametres =
                        (POParametres.POAcquisitionManuelleParametres) serieAbscisse.Parametres;

                    // With automatic mode off, each measure waits for a key press.
                    if(!parametres.AcquisitionAutomatique) {
                        synchro = new WOSynchronisationClavier();
                    }
                    else {
                        // Absolute modes use a differential trigger whose step is ValeurPas,
                        // negated for Moins; the third argument is true only for AbsoluVariation.
                        // Percent modes negate the step the same way. Any other mode leaves
                        // synchro null.
                        switch(parametres.ModeAutomatique) {
                            case POParametres.E_ModeAutomatique.AbsoluMoins:
                                synchro = new WOSynchronisationDifferentielle(
                                    serieAbscisse.Entree, -parametres.ValeurPas, false
                                );
                                break;
                            case POParametres.E_ModeAutomatique.AbsoluPlus:
                                synchro = new WOSynchronisationDifferentielle(
                                    serieAbscisse.Entree, parametres.ValeurPas, false
                                );
                                break;
                            case POParametres.E_ModeAutomatique.AbsoluVariation:
                                synchro = new WOSynchronisationDifferentielle(
                                    serieAbscisse.Entree, parametres.ValeurPas, true
                                );
                                break;
                            case POParametres.E_ModeAutomatique.PourcentMoins:
                                synchro = new WOSynchronisationPourcentage(serieAbscisse.Entree, -parametres.ValeurPas);
                                break;
                            case POParametres.E_ModeAutomatique.PourcentPlus:
                                synchro = new WOSynchronisationPourcentage(serieAbscisse.Entree, parametres.ValeurPas);
                                break;
                        }
                    }

                    // Préparation de l'acquisition mesure
                    WOAcquisitionManuelle acquisition = new WOAcquisitionManuelle(synchro); ;
                    // Added with its device, which the acquisition validates and runs.
                    acquisition.AjouteEntreeCapteur(serieAbscisse.Entree);

                    // Same filter as the temporal case: the abscissa series's own button is left
                    // out, along with locked and non-sensor series.
                    for(int i = 0; i < m_BtnOrdonnees.Count - 1; ++i) {
                        if(m_BtnOrdonnees[i].Serie.SerieAbscisse != serieAbscisse) continue;

                        PODonnees.POSerieEntreeCapteur serieCapteur = m_BtnOrdonnees[i].Serie as PODonnees.POSerieEntreeCapteur;
                        try {
                            if(serieCapteur != null && !serieCapteur.Verrouillee) {
                                acquisition.AjouteEntreeCapteur(serieCapteur.Entree);
                            }
                        }
                        catch(ArgumentException) {
                            MessageBox.Show(
                                "Au moins deux voies pointent sur la même entrée\nVous devez en verrouiller une.", "Erreur"
                            );
                            return null;
                        }
                    }

                    return acquisition;
                }
                else if(btn.Serie is PODonnees.POSerieVoieClavier) {
                    // Préparation de l'acquisition mesure
                    WOAcquisitionManuelle acquisition = new WOAcquisitionManuelle(
                        new WOSynchronisationClavier()
                    );

                    // A keyboard abscissa takes sensor inputs from all buttons, the last one
                    // included, with no abscissa filter; each measure waits for a key press.
                    for(int i = 0; i < m_BtnOrdonnees.Count; ++i) {
                        PODonnees.POSerieEntreeCapteur serieCapteur = m_BtnOrdonnees[i].Serie as PODonnees.POSerieEntreeCapteur;
                        try {
                            if(serieCapteur != null && !serieCapteur.Verrouillee) {
                                acquisition.AjouteEntreeCapteur(serieCapteur.Entree);
                            }
                        }
                        catch(ArgumentException) {
                            MessageBox.Show(
                                "Au moins deux voies pointent sur la même entrée.\nVous devez en verrouiller une.", "Erreur"
                            );
                            return null;
                        }
                    }

                    return acquisition;
                }
            }
            // Reached when the abscissa button is of another type or its series matches none of
            // the three handled types.
            return null;
        }

        /// <summary>
        /// Ordinate series come first in button order, leaving out empty buttons and locked series,
        /// and the abscissa series is appended last.
        /// </summary>
        public List<PODonnees.POSerie> ObtientListeSeriesAcquisition() {
            /* Principe de sélection de la série :
             *  - Les verrous sont d'abord testés
             *  - L'axe des ordonnées ne doit pas être vide
            */

            List<PODonnees.POSerie> listeSerie = new List<PODonnees.POSerie>();
            for(int i = 0; i < m_BtnOrdonnees.Count; ++i) {
                if(m_BtnOrdonnees[i].Serie != null && !m_BtnOrdonnees[i].Serie.Verrouillee) {
                    listeSerie.Add(m_BtnOrdonnees[i].Serie);
                }
            }
            // The abscissa series is added without the null and lock checks used for ordinate
            // entries.
            listeSerie.Add(m_BtnAbscisse.Serie);

            return listeSerie;
        }
        #endregion

    }
}
