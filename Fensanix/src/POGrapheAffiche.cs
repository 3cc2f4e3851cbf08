/*
 * Shows a graph of document series as a user control with a title, a left panel of per-series
 * buttons ending with a series chooser, the graph area, and a vertical toolbar of graph tools.
 * Picking a pair on the chooser creates a button and its curve. Button events remove or redraw
 * curves, and toolbar clicks only set the graph's current tool. The document drives the view
 * through the overrides, from series creation and deletion to measure updates, printing and
 * saving. Saved curves are restored by matching series names. A static counter numbers the default
 * names shared by all instances.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Fensanix.AfficheGraphe;
using Fensanix.AfficheGraphe.Courbes;
using Fensanix.Controles;
using PODonnees;
namespace Fensanix
{
    public class POGrapheAffiche : Fensanix.Interfaces.POInterfaceAffichageDonnees
	{
		/// <summary>
		/// Number used in the default name "Graphique N". Each constructor increments it after
		/// taking its value, and RAZNombreGraphique sets it back to 1.
		/// </summary>
		private static int m_NombreGraphique = 1;

		private System.ComponentModel.IContainer components;

		private Fensanix.AfficheGraphe.POAfficheGraphe m_Graphe;
		private Fensanix.Controles.POTitreGraphique m_Titre;

		private System.Windows.Forms.ToolStrip						m_OutilsStrip;
		private System.Windows.Forms.ToolStripButton	m_OutilCopier;
		private System.Windows.Forms.ToolStripButton											m_OutilReticuleLibre;
		private System.Windows.Forms.ToolStripButton				m_OutilReticule;
		private System.Windows.Forms.ToolStripButton			m_OutilEtiquette;
		private System.Windows.Forms.ToolStripButton					m_OutilBulle;
		private System.Windows.Forms.ToolStripButton				m_OutilRepere;
		private System.Windows.Forms.ToolStripButton					m_OutilDistance;
        private System.Windows.Forms.ToolStripButton					m_OutilLoupe;
		private System.Windows.Forms.ToolStripButton				m_OutilTangente;

		private FlowLayoutPanel														m_VoiesOrdonnee;
		private ToolStripButton m_OutilEquation;
        private ToolStripButton m_OutilDoubleTangente;

        private ContextMenuStrip m_CTxtMenu;
        private ToolStripMenuItem m_MenuAfficherTitre;

		/// <summary>
		/// Buttons in the order shown in m_VoiesOrdonnee. The constructor adds the chooser, and new
		/// buttons are inserted before the last entry, so the chooser ends the list.
		/// </summary>
		private List<POBoutonSerie> m_BtnOrdonnees;
		private POBoutonChoixSerie m_BtnChoixOrdonnee;
		#region Component Designer generated code
		/// <summary>
		/// The designer container owns the context menu, so it is disposed before the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Positions set here are recomputed by EventResize, which handles the control's Resize and
		/// the title's VisibleChanged and SizeChanged.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POGrapheAffiche));
			this.m_Graphe = new Fensanix.AfficheGraphe.POAfficheGraphe();
			this.m_Titre = new Fensanix.Controles.POTitreGraphique();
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
			this.m_VoiesOrdonnee = new System.Windows.Forms.FlowLayoutPanel();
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
			this.m_Graphe.RectangleAffichage = new System.Drawing.Rectangle(40, 20, 474, 320);
			this.m_Graphe.Size = new System.Drawing.Size(534, 360);
			this.m_Graphe.TabIndex = 0;
			// 
			// m_Titre
			// 
			this.m_Titre.AutoSize = true;
			this.m_Titre.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_Titre.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_Titre.Location = new System.Drawing.Point(272, 3);
			this.m_Titre.Margin = new System.Windows.Forms.Padding(0);
			this.m_Titre.Name = "m_Titre";
			this.m_Titre.Parametres = ((Fensanix.Controles.POTitreGraphiqueParametres)(resources.GetObject("m_Titre.Parametres")));
			this.m_Titre.Size = new System.Drawing.Size(83, 25);
			this.m_Titre.TabIndex = 1;
			this.m_Titre.VisibleChanged += new System.EventHandler(this.EventResize);
			this.m_Titre.SizeChanged += new System.EventHandler(this.EventResize);
			// 
			// m_OutilsStrip
			// 
			this.m_OutilsStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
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
			this.m_OutilsStrip.Location = new System.Drawing.Point(618, 11);
			this.m_OutilsStrip.Name = "m_OutilsStrip";
			this.m_OutilsStrip.Size = new System.Drawing.Size(30, 271);
			this.m_OutilsStrip.TabIndex = 3;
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
			this.m_OutilCopier.Text = "Copier";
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
			this.m_OutilEquation.Size = new System.Drawing.Size(28, 29);
			this.m_OutilEquation.Text = "Droite";
			this.m_OutilEquation.ToolTipText = "Droite : Insère une droite et son équation";
			this.m_OutilEquation.Click += new System.EventHandler(this.EventOutilDroite);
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
			this.m_OutilDistance.Text = "Distance";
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
			this.m_OutilLoupe.Text = "Loupe";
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
			this.m_OutilTangente.Text = "Tangente";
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
			// m_VoiesOrdonnee
			// 
			this.m_VoiesOrdonnee.AutoSize = true;
			this.m_VoiesOrdonnee.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_VoiesOrdonnee.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_VoiesOrdonnee.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.m_VoiesOrdonnee.Location = new System.Drawing.Point(4, 37);
			this.m_VoiesOrdonnee.Name = "m_VoiesOrdonnee";
			this.m_VoiesOrdonnee.Size = new System.Drawing.Size(4, 4);
			this.m_VoiesOrdonnee.TabIndex = 4;
			// 
			// m_CTxtMenu
			// 
			this.m_CTxtMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_MenuAfficherTitre});
			this.m_CTxtMenu.Name = "m_CTxtMenu";
			this.m_CTxtMenu.Size = new System.Drawing.Size(147, 26);
			// 
			// m_MenuAfficherTitre
			// 
			this.m_MenuAfficherTitre.Name = "m_MenuAfficherTitre";
			this.m_MenuAfficherTitre.Size = new System.Drawing.Size(146, 22);
			this.m_MenuAfficherTitre.Text = "Cacher le titre";
			this.m_MenuAfficherTitre.Click += new System.EventHandler(this.EventMenuAfficherTitreClic);
			// 
			// POGrapheAffiche
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ContextMenuStrip = this.m_CTxtMenu;
			this.Controls.Add(this.m_VoiesOrdonnee);
			this.Controls.Add(this.m_OutilsStrip);
			this.Controls.Add(this.m_Titre);
			this.Controls.Add(this.m_Graphe);
			this.Name = "POGrapheAffiche";
			this.Size = new System.Drawing.Size(656, 415);
			this.Resize += new System.EventHandler(this.EventResize);
            this.m_OutilsStrip.ResumeLayout(false);
			this.m_OutilsStrip.PerformLayout();
            this.m_CTxtMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The next graph created after this call is named "Graphique 1".
		/// </summary>
		public static void RAZNombreGraphique()
		{
			m_NombreGraphique=1;
		}

		public POAfficheGraphe Graphe
		{
			get { return m_Graphe; }
		}

		/// <summary>
		/// No document is attached here, so m_BtnOrdonnees and m_BtnChoixOrdonnee are not created.
		/// Only docking, the name, the title and the modification events are set up.
		/// </summary>
		public POGrapheAffiche()
		{
			Dock=DockStyle.Fill;
			TypeVue=Fensanix.Interfaces.E_TypeVue.Affichage;
			InitializeComponent();
			this.Nom="Graphique "+m_NombreGraphique.ToString();
			m_NombreGraphique++;
			m_Graphe.GraphiqueModifie+=new EventHandler(EventModificationDonnees);
			this.m_Titre.Parametres.Texte = this.Nom;
			this.m_Titre.MetAJour();
			this.m_Titre.ModificationTitre += new EventHandler(this.EventModificationDonnees);
		}
		
		/// <summary>
		/// InitializeComponent must run before any child control is touched. The chooser lists the
		/// document's series and its creation events reach both the document and this view.
		/// </summary>
		public POGrapheAffiche(PODocument _document, int _indexOnglet) : base(_document)
		{
			m_Nom="Graphique "+m_NombreGraphique.ToString();
			TypeVue=Fensanix.Interfaces.E_TypeVue.Affichage;
			m_IndexOnglet = _indexOnglet;
			InitializeComponent();
			m_BtnOrdonnees=new List<POBoutonSerie>();

			m_BtnChoixOrdonnee= new POBoutonChoixSerie();
			m_BtnChoixOrdonnee.Series=m_Document.Series;
			m_BtnChoixOrdonnee.Visible=true;
			m_BtnChoixOrdonnee.SerieChoisie+=new EventHandler<POEventCreerBtnOrdonneeArgs>(EventSerieChoisieOrdonnee);
			m_BtnChoixOrdonnee.SerieCreer+=new EventHandler<POEventBACreationArgs>(m_Document.EventCreationSerie);
			// After the document's handler, so that the model dropped here is in the document.
			m_BtnChoixOrdonnee.SerieCreer+=new EventHandler<POEventBACreationArgs>(EventSerieCreeeOrdonnee);
			m_VoiesOrdonnee.Controls.Add(m_BtnChoixOrdonnee);
			m_BtnOrdonnees.Add(m_BtnChoixOrdonnee);
			m_Graphe.CourbeSelectionnee+=new EventHandler(EventCourbeSelectionnee);
			m_Graphe.AucuneCourbeSelectionnee+=new EventHandler(this.EventAucuneCourbeSelectionnee);
			m_Graphe.GraphiqueModifie+=new EventHandler(EventModificationDonnees);
			// Curve-dependent tools start disabled, as no curve is selected yet.
			EventAucuneCourbeSelectionnee(null,null);
			
			m_NombreGraphique++;
			
			this.m_Titre.Parametres.Texte = this.Nom;
			this.m_Titre.MetAJour();
			this.m_Titre.ModificationTitre += new EventHandler(this.EventModificationDonnees);
			this.m_Titre.ModificationTitre += new EventHandler(this.EventTitreModifie);
			// Makes the context menu text match whether the loaded title is shown.
			this.EventTitreModifie(this,null);
		}
		#region Gestion du redimentionnement
		/// <summary>
		/// Lays out the children from the current size. The graph's top is 5 px, or 5 plus the
		/// title's bottom when the title is shown. For example, a 25 px title at y=5 ends at 30, so
		/// the top becomes 35. With a height of 415 the graph is then 415-5-35=375 px tall. With a
		/// width of 656, a 30 px toolbar and a 150 px panel, it is 656-30-150-25=451 px wide.
		/// </summary>
		private void EventResize(object _sender, EventArgs _args)
		{
            int marge=5;
			
			this.SuspendLayout();
			if(m_Titre.Parametres.Affiche)
			{
				m_Titre.Location = new Point(Size.Width / 2 - m_Titre.Size.Width / 2, 5);
                marge+=m_Titre.Bottom;
			}
			m_VoiesOrdonnee.Location = new Point(m_VoiesOrdonnee.Location.X,marge);
			// Caps the auto-sized panel at the control's size less 80 px of width and 20 of
			// height.
			m_VoiesOrdonnee.MaximumSize = new Size(this.Size.Width - 80, this.Size.Height - 20);

			// The toolbar sits 40 px from the right edge and stops 30 px above the bottom.
			m_OutilsStrip.Left=this.Size.Width-40;
			m_OutilsStrip.Height = Size.Height - m_OutilsStrip.Top -30;

			m_Graphe.Left = m_VoiesOrdonnee.Width + 10;
            m_Graphe.Top = marge;
			m_Graphe.Size = new Size(Size.Width - m_OutilsStrip.Width-m_VoiesOrdonnee.Width-25, Size.Height - 5-marge);

			this.ResumeLayout(true);
		}
		#endregion
		#region creation et gestion des serie affichables
		/// <summary>
		/// Forwards the abscissa and ordinate picked on the chooser.
		/// </summary>
		private void EventSerieChoisieOrdonnee(object _sender, POEventCreerBtnOrdonneeArgs _args)
		{
			CreerBoutonOrdonnee( _args.m_SerieAbscisse,_args.m_SerieOrdonnee);
		}

		/// <summary>
		/// A model dropped on the chooser gets its button here, its curve rebuilt with its
		/// handles as ParametresSerieModifies does; as in the document, only once an abscissa
		/// exists.
		/// </summary>
		private void EventSerieCreeeOrdonnee(object _sender, POEventBACreationArgs _args)
		{
			if (_args.Serie.SerieAbscisse == null)
				return;
			POBtnOrdonnee btn = CreerBoutonOrdonnee(_args.Serie.SerieAbscisse, _args.Serie);
			// CreerBoutonOrdonnee already gave the button a plain curve. That curve is removed,
			// and the button takes the curve built by CreerFensanixation instead.
			m_Graphe.SupprimerCourbe(_args.Serie);
			btn.Courbe = m_Graphe.CreerFensanixation(_args.Serie as POSerieFensanixation);
			// The graph was laid out for the new button before its model existed: it is drawn now.
			EventRafraichitGraphique(this, EventArgs.Empty);
		}

		/// <summary>
		/// Builds a button whose parameters come from the ordinate's unit, name and low and high
		/// values, and wires its events to this view. It then creates the curve and rebuilds the
		/// panel. Both series get a unit-change handler, and the scale and layout are recomputed.
		/// </summary>
		private POBtnOrdonnee CreerBoutonOrdonnee(POSerie _abscisse, POSerie _ordonnee)
		{
			POBtnOrdonneeAffiche btn = new POBtnOrdonneeAffiche(new POParametres.POBoutonParametres()
											{
												Grandeur = _ordonnee.Grandeur,
												Nom = _ordonnee.Nom,
												ValeurBasse = _ordonnee.ValeurBasse,
												ValeurHaute = _ordonnee.ValeurHaute,
											}, _ordonnee);
			btn.Serie=_ordonnee;
			btn.SupprimeBouton+=new EventHandler(EventSupprimeBouton);
			btn.AffichageCourbe+=new EventHandler<POEventBAChangeAffichageArgs>(EventBtnOrdonneChangeAffichage);
			btn.RafraichitGrapheEtOutils+=new EventHandler(EventRafraichitGraphique);
			btn.ParametresCourbeModifie+=new EventHandler(this.EventRafraichitGraphique);
			btn.RafraichitGrapheEtOutils+=new EventHandler(this.EventRafraichitGraphique);
			btn.Courbe=m_Graphe.CreerCourbe(_abscisse, _ordonnee);

			m_VoiesOrdonnee.SuspendLayout();
			// Places the button before the chooser, so [A, chooser] becomes [A, B, chooser].
			m_BtnOrdonnees.Insert(m_BtnOrdonnees.Count-1, btn);
			// The panel is rebuilt from the list so that its order matches m_BtnOrdonnees.
			m_VoiesOrdonnee.Controls.Clear();
			for (int i=0; i<m_BtnOrdonnees.Count; i++)
				m_BtnOrdonnees[i].Visible=true;
			m_VoiesOrdonnee.Controls.AddRange(m_BtnOrdonnees.ToArray());
			m_VoiesOrdonnee.ResumeLayout();
			
			_ordonnee.GrandeurChange+=new EventHandler<BraveRen.WOEventGrandeurArgs>(EventGrandeurModifie);
			_abscisse.GrandeurChange+=new EventHandler<BraveRen.WOEventGrandeurArgs>(EventGrandeurModifie);

			// The scale is recomputed over all document series. OnResize then raises Resize, which
			// runs EventResize so the graph follows the panel's new width.
			m_Graphe.SetMinMaxEchelle(m_Document.Series, true);
			this.OnResize(new EventArgs());
			return btn;
		}
		/// <summary>
		/// Recomputes the curves and repositions the tool objects. Update then paints the
		/// invalidated control and its children at once.
		/// </summary>
		private void EventRafraichitGraphique(object _sender, EventArgs _args)
		{
			m_Graphe.CalculeEtAfficheCourbes();
			m_Graphe.OutilsRepositionne();
			this.Invalidate(true);
			this.Update();
		}

		private void EventBtnOrdonneChangeAffichage(object _sender, POEventBAChangeAffichageArgs _args)
		{
			m_Graphe.ChangeAffichageCourbe(_args.Serie, _args.AfficheSerie);
		}
		#endregion
		#region gestion des outils
		/// <summary>
		/// Renders the graph off-screen into a bitmap of its size, filled first with its back
		/// colour, puts it on the clipboard and confirms with a message box.
		/// </summary>
		private void EventOutilCopier(object _sender, EventArgs _args)
		{
			Bitmap img=new Bitmap(m_Graphe.Width, m_Graphe.Height);
			Graphics gg= Graphics.FromImage(img);
			Rectangle rc = new Rectangle(new Point(0,0),new Size(m_Graphe.Width, m_Graphe.Height));
			PaintEventArgs pe = new PaintEventArgs(gg, rc);			
			Brush brush = new SolidBrush(m_Graphe.BackColor);
			gg.FillRectangle(brush, rc);
			this.m_Graphe.EventPaint(img, pe);
			
			System.Windows.Forms.Clipboard.SetImage(img);
			System.Windows.Forms.MessageBox.Show("Graphe copié dans le presse-papiers.","Information",MessageBoxButtons.OK,MessageBoxIcon.Information);
        }
		/// <summary>
		/// Each tool button only sets the graph's current tool. The tool's work is done by the
		/// graph itself.
		/// </summary>
		private void EventOutilReticuleLibre(object _sender, EventArgs _args)
		{
			m_Graphe.OutilEncours= POAfficheGraphe.E_OutilEnCours.ReticuleLibre;
		}
		private void EventOutilSuiveur(object _sender, EventArgs _args)
		{
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Suiveur;
		}
		private void EventOutilEtiquette(object _sender, EventArgs _args)
		{
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Etiquette;
		}
		private void EventOutilRepere(object _sender, EventArgs _args)
		{
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Repere;
		}
		private void EventOutilBulle(object _sender, EventArgs _args)
		{
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Bulle;
		}
		private void EventOutilLoupe(object _sender, EventArgs _args)
		{
			// Stores the current view before zooming starts.
			m_Graphe.MemoriseAvantZoom();
			m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Loupe;
		}
        private void EventOutilDroite(object _sender, EventArgs _args)
		{
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Droite;
		}
		private void EventOutilDistance(object _sender, EventArgs _args)
		{
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Distance;
		}
		private void EventOutilTangente(object _sender, EventArgs _args)
		{
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.Tangente;
		}
        private void EventOutilDoubleTangente(object _sender, EventArgs _args)
        {
            m_Graphe.OutilEncours = POAfficheGraphe.E_OutilEnCours.DoubleTangente;
        }
		#endregion
		#region gestion des événements de la vue
		/// <summary>
		/// Only the first button whose series is the curve's ordinate is looked at. A button that
		/// isn't a POBtnOrdonnee, such as the chooser, is left unchanged.
		/// </summary>
		private void EventCourbeCachee(object _sender, POEventCourbeArgs _args)
		{
			for(int i=0; i<m_BtnOrdonnees.Count; i++)
				if(m_BtnOrdonnees[i].Serie==_args.Courbe.SerieOrdonnee)
				{
					POBtnOrdonnee btnO = m_BtnOrdonnees[i] as POBtnOrdonnee;
					if(btnO!=null)
						btnO.AfficheSerie=false;
					break;
				}
		}
		/// <summary>
		/// The curve is removed before its button. A sender that is not a POBtnOrdonneeAffiche
		/// raises InvalidOperationException.
		/// </summary>
		private void EventSupprimeBouton(object _sender , EventArgs _args)
		{
			POBtnOrdonneeAffiche btn = _sender as POBtnOrdonneeAffiche;
			if(btn==null)
				throw new InvalidOperationException();
			m_Graphe.SupprimerCourbe(btn.Courbe);
			m_VoiesOrdonnee.SuspendLayout();
			m_VoiesOrdonnee.Controls.Remove(btn);
			m_BtnOrdonnees.Remove(btn);
			m_VoiesOrdonnee.ResumeLayout();

		}
		/// <summary>
		/// A unit change on any series with a button rescales the graph over all document series.
		/// </summary>
		private void EventGrandeurModifie(object _sender, BraveRen.WOEventGrandeurArgs _args)
		{
			m_Graphe.SetMinMaxEchelle(m_Document.Series, true);
		}
		/// <summary>
		/// Enables the tools that need a selected curve. Copy, free reticle, label, bubble and zoom
		/// are not touched by this or the next handler.
		/// </summary>
		private void EventCourbeSelectionnee(object _sender, EventArgs _args)
		{
            m_OutilDistance.Enabled = true;
            m_OutilEquation.Enabled = true;
            m_OutilRepere.Enabled = true;
            m_OutilReticule.Enabled = true;
            m_OutilTangente.Enabled = true;
            m_OutilDoubleTangente.Enabled = true;
		}
		private void EventAucuneCourbeSelectionnee(object _sender, EventArgs _args)
		{
            m_OutilDistance.Enabled = false;
            m_OutilEquation.Enabled = false;
            m_OutilRepere.Enabled = false;
            m_OutilReticule.Enabled = false;
            m_OutilTangente.Enabled = false;
            m_OutilDoubleTangente.Enabled = false;
		}
		/// <summary>
		/// The menu text mirrors whether the title is shown. EventMenuAfficherTitreClic reads this
		/// text back as the title's state, so both must stay in step.
		/// </summary>
		private void EventTitreModifie(object _sender, EventArgs _args)
		{
			if(!m_Titre.Parametres.Affiche)
				m_MenuAfficherTitre.Text="Afficher le titre";
			else
				m_MenuAfficherTitre.Text="Cacher le titre";
		}
		#endregion
		#region Menu contextuel
		private void EventMenuAfficherTitreClic(object sender, EventArgs e)
		{
			
			// The current text decides the toggle: "Afficher le titre" means the title is hidden
			// now.
			if(m_MenuAfficherTitre.Text=="Afficher le titre")
			{
				m_Titre.Parametres.Affiche=true;
				m_Titre.Visible=true;
				m_MenuAfficherTitre.Text="Cacher le titre";
			}
			else
			{
				m_Titre.Parametres.Affiche=false;
				m_Titre.Visible=false;
				m_MenuAfficherTitre.Text="Afficher le titre";
			}
		}
		#endregion

		/// <summary>
		/// A new document series is only added to the chooser's list. No button or curve is
		/// created.
		/// </summary>
		public override void CreerSerie(PODonnees.POSerie _serie, POParametres.POBoutonParametres _param, bool _ouvertureFichier)
		{
			m_BtnChoixOrdonnee.Series=m_Document.Series;
		}

		/// <summary>
		/// Removes the series from the chooser and its curve from the graph. It then collects every
		/// button whose curve uses the series as abscissa or ordinate. If no button matches, it
		/// returns without relayout.
		/// </summary>
		public override void SupprimerSerie(PODonnees.POSerie _serie)
		{
			m_BtnChoixOrdonnee.SupprimeNomSerie(_serie);
			m_Graphe.SupprimerCourbe(_serie);
			List<int> indicesASupprimer = new List<int>();
			for(int i=0; i<m_BtnOrdonnees.Count; i++)
			{
				POBtnOrdonneeAffiche bt = m_BtnOrdonnees[i] as POBtnOrdonneeAffiche;
				if(bt!=null)
					if(bt.Courbe.SerieAbscisse==_serie)
						indicesASupprimer.Add(i);
					else if(bt.Courbe.SerieOrdonnee==_serie)
						indicesASupprimer.Add(i);
			}
			if(indicesASupprimer.Count==0)
				return;
			m_VoiesOrdonnee.SuspendLayout();
			// Removal goes from the highest index down, so earlier indices stay valid. For [1,3],
			// index 3 is removed before index 1.
			for(int i=indicesASupprimer.Count-1; i>=0; i--)
			{
				m_VoiesOrdonnee.Controls.Remove(m_BtnOrdonnees[indicesASupprimer[i]]);
				m_BtnOrdonnees.RemoveAt(indicesASupprimer[i]);
			}
			m_VoiesOrdonnee.ResumeLayout();
			this.OnResize(new EventArgs());
		}

		/// <summary>
		/// Only a model whose simulation type changed, and which has a button here, gets its curve
		/// removed and rebuilt. Any other series change is ignored by this view.
		/// </summary>
		public override void ParametresSerieModifies(PODonnees.POSerie _serie)
		{
			if(_serie is POSerieFensanixation)
			{
				POSerieFensanixation serieM = _serie as POSerieFensanixation;
				if(!serieM.TypeSimulationModifie)
					return;
				for(int i=0; i<m_BtnOrdonnees.Count; i++)
					if(m_BtnOrdonnees[i].Serie==_serie)
					{
						m_Graphe.SupprimerCourbe(_serie);
						m_Graphe.CreerFensanixation((_serie as POSerieFensanixation));
						break;
					}
			}
		}

		/// <summary>
		/// The series list is not read; all curves are recomputed and redrawn.
		/// </summary>
		public override void MetAJourMesures(List<PODonnees.POSerie> _series)
		{
			m_Graphe.CalculeEtAfficheCourbes();
		}

		public override void AfficheMesures(List<PODonnees.POSerie> _series)
		{
			m_Graphe.CalculeEtAfficheCourbes();
		}
		#region sauvegarde et restauration des parametres
		/// <summary>
		/// Bundles the name, view type, tab index, graph parameters and title parameters for
		/// saving.
		/// </summary>
		protected override Fensanix.Interfaces.POInterfaceVueParametres RetourneParametres()
		{
			return new POGrapheParametres(m_Nom , TypeVue , m_IndexOnglet)
											{
												ParametresAffichage = m_Graphe.Parametres,
												ParametresTitre = m_Titre.Parametres,
												IndexOnglet=m_IndexOnglet,
											};
		}
		/// <summary>
		/// The base is applied first, and non-graph parameters stop there. Series are matched by
		/// name, and if several share a name the last one in the document wins. Graph parameters
		/// are assigned only after all curves exist, so saved settings reach the created curves.
		/// </summary>
		protected override void AffecteParametres(Fensanix.Interfaces.POInterfaceVueParametres _param)
		{
			base.AffecteParametres(_param);
			POGrapheParametres parametresGraphes=_param as POGrapheParametres;
			if(parametresGraphes==null)
				return;
			m_Titre.Parametres=parametresGraphes.ParametresTitre;
			m_Titre.MetAJour();
			EventTitreModifie(this,null);
			POSerie abscisse=null;
			POSerie ordonnee=null;
			// Each saved curve is matched to document series by name. abscisse and ordonnee are
			// reset for every curve, and a curve whose series are not both found is not created.
			for(int i=0; i<parametresGraphes.ParametresAffichage.ParametresCourbes.Count ; i++)
			{
				abscisse=null;
				ordonnee=null;
				for(int j=0; j<m_Document.Series.Count; j++)
				{
					if(m_Document.Series[j].Nom==parametresGraphes.ParametresAffichage.ParametresCourbes[i].NomAbscisse)
						abscisse=m_Document.Series[j];
					if(m_Document.Series[j].Nom==parametresGraphes.ParametresAffichage.ParametresCourbes[i].NomOrdonnee)
						ordonnee=m_Document.Series[j];
				}
				// A model gets its curve with its handles, into which the saved ones are restored below.
				if(ordonnee is POSerieFensanixation)
					EventSerieCreeeOrdonnee(this, new POEventBACreationArgs(ordonnee, null, true));
				else
					if(abscisse!=null && ordonnee!=null)
					CreerBoutonOrdonnee(abscisse, ordonnee);
			}
			m_Graphe.Parametres=parametresGraphes.ParametresAffichage;
		}
		#endregion
		#region gestion de l'impression

		/// <summary>
		/// Without a title the graph prints at offset 0. Otherwise the title box is centred on the
		/// page width and printed at the top margin, and the graph is shifted down by the title's
		/// height. For example, MarginBounds.Right 1069 plus a 100 right margin gives a width of
		/// 1169, so an 83 px title starts at 584-41=543.
		/// </summary>
		public override void Imprimer(System.Drawing.Printing.PrintPageEventArgs _args)
		{
			if(!m_Titre.Parametres.Affiche)
				m_Graphe.Imprimer(_args, 0);
			else
			{
				Rectangle rc = m_Titre.ClientRectangle;
				// Centred on the full page width, not on the margin bounds; the width is read from the
				// margins, as Mono's PageBounds stays upright on a landscape page.
				Rectangle rcArgs = new Rectangle(0, 0, _args.MarginBounds.Right + _args.PageSettings.Margins.Right, 0);
				rc.Location = new Point(rcArgs.Width/2-m_Titre.Width/2, _args.MarginBounds.Top);
				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				_args.Graphics.FillRectangle(new SolidBrush(m_Titre.Parametres.CouleurFond), rc);
				if(m_Titre.Parametres.Bordure)
					_args.Graphics.DrawRectangle(new Pen(m_Titre.Parametres.CouleurTexte), rc);
				_args.Graphics.DrawString(m_Titre.Parametres.Texte, m_Titre.Parametres.Police, new SolidBrush(m_Titre.Parametres.CouleurTexte), rc, format);
				m_Graphe.Imprimer(_args, rc.Height);
			}
		}
		#endregion
	}
}
