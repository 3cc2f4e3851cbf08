/*
 * Plots measurement series as curves on a Windows Forms panel, with a left and a right ordinate
 * scale that share one abscissa, plus a grid, axis labels, an optional background image,
 * annotation tools and fitted-model overlays. EventResize maps both scales onto a plotting
 * rectangle inset from the panel edges. POAfficheEchelle reports scale changes through
 * EchelleGaucheModifiee and EchelleDroiteModifiee, whose handlers here recompute curve points and
 * drawing screen positions before an Invalidate and Update repaint. Mouse input goes first to a
 * selected background image, then to the current drawing or a pending tool, then to curves, and
 * last to axis ends and edges for stretching or panning. The context menu's Opening handler
 * records the object under the cursor in m_MCObjet so that the item handlers act on it.
 * SetMinMaxEchelle and SetValeursCourbesMinMax rebuild the axis bounds from series ranges or
 * measured values, and Parametres saves and restores the whole display state.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.ComponentModel;
using POParametres;
using Fensanix.AfficheGraphe.OutilsGraphe;
using DaltaTec;
using PODonnees;
using System.Collections.Generic;

namespace Fensanix.AfficheGraphe
{
    /// <summary>
    /// Composant d'affichage de courbes écran
    /// </summary>
    public partial class POAfficheGraphe : Panel
    {
        #region Evenements

        /// <summary>
        /// Evenement provoqué par caché la courebe
        /// </summary>
        public event EventHandler<Courbes.POEventCourbeArgs> CacheCourbe;

        /// <summary>
        /// Evenement provoqué par la selection d'une courbe
        /// </summary>
        public event EventHandler CourbeSelectionnee;

        /// <summary>
        /// Evenement provoqué lorsqu'aucune courbe n'est sélectionnée
        /// </summary>
        public event EventHandler AucuneCourbeSelectionnee;

        /// <summary>
        /// Raised by the image settings dialog's delete command after m_ImageFond has been cleared,
        /// just before GraphiqueModifie, so the owner can drop its own reference to the image.
        /// </summary>
        public event EventHandler ImageFondSupprime;

        /// <summary>
        /// Raised by EventCmdOuvrir once the background image has been replaced by a freshly loaded
        /// one.
        /// </summary>
        public event EventHandler ImageFondChange;

        /// <summary>
        /// Raised through OnGraphiqueModifie, for instance when a tool is placed or dragged, a
        /// drawing is double-clicked, smoothing is toggled or the image is deleted; it carries no
        /// detail of what changed.
        /// </summary>
        public event EventHandler GraphiqueModifie;

        /// <summary>
        /// Raised by the "Coller une image" menu item; this panel loads nothing on that path, and
        /// the subscriber decides what to paste.
        /// </summary>
        public event EventHandler ColleImage;

        /// <summary>
        /// Raised when the user confirms deletion of a curve or of a fit model; the panel does not
        /// remove the series itself, it hands the ordinate series to the subscriber in a
        /// POEventBAArgs.
        /// </summary>
        public event EventHandler<Controles.POEventBAArgs> DemandeSuppressionSerie;

        #endregion

        #region Champs

        /// <summary>Liste des courbes</summary>
        private List<Courbes.POBaseCourbe> m_Courbes = new List<Courbes.POBaseCourbe>();

        /// <summary>Echelle de gauche</summary>
        private POEchelle m_EchelleGauche = new POEchelle();

        /// <summary>Echelle de droite</summary>
        private POEchelle m_EchelleDroite = new POEchelle();

        /// <summary>
        /// Plotting area in panel pixels; curves and drawings are clipped to it. The 100×100 start
        /// value lasts only until the first EventResize recomputes it from the panel size.
        /// </summary>
        private Rectangle m_RectangleAffichage = new Rectangle(0, 0, 100, 100);

        /// <summary>
        /// Grid renderer; it keeps references to both scales, so it must be given the new objects
        /// whenever m_EchelleGauche or m_EchelleDroite is replaced.
        /// </summary>
        private POAfficheGrille m_Grille;

        /// <summary>
        /// Axis renderer and hit-tester. Its SiSourisAuDessus codes (1 abscissa, 2 left, 3 right, 0
        /// none) drive cursors, drags and the context menu, and its EchelleModifie is called after
        /// every change of bounds.
        /// </summary>
        private POAfficheEchelle m_AfficheEchelle;

        /// <summary>
        /// Axis drag chosen on mouse down, applied on each mouse move and cleared on mouse up.
        /// </summary>
        private E_ActionSouris m_ActionSourisEnCours = E_ActionSouris.Aucune;

        /// <summary>
        /// Offset between the previous and the current cursor position during an axis drag. It
        /// stays non-empty until mouse up, and while it is set the context menu is cancelled.
        /// </summary>
        private Point m_DeltaSouris = Point.Empty;

        /// <summary>
        /// Last cursor position. It is set on mouse down and advanced on every drag step, so each
        /// dilation or translation uses only the movement since the previous event.
        /// </summary>
        private Point m_PositionSouris;

        /// <summary>
        /// Tool waiting to be placed by the next left click. Tools that appear immediately are
        /// built in SelectionneOutil and leave this at Aucun.
        /// </summary>
        private E_OutilEnCours m_OutilEnCours = E_OutilEnCours.Aucun;

        /// <summary>
        /// Persistent drawings such as labels, markers, distances and fit models. They are painted,
        /// saved through Parametres and repositioned whenever the scales change.
        /// </summary>
        private List<POBaseOutils> m_Dessins = new List<POBaseOutils>();

        /// <summary>
        /// Drawing that receives mouse events and is shown selected. It may be one of m_Dessins or
        /// a transient tool, such as the free reticle or the magnifier, that is never added to the
        /// list.
        /// </summary>
        private POBaseOutils m_DessinEnCours;

        /// <summary>
        /// One-shot delay before a fit series is recomputed while its model is being dragged; the
        /// tick handler stops it first.
        /// </summary>
        private Timer m_TimerOutil = new Timer();

        /// <summary>
        /// Object found under the cursor when the context menu opened. The menu item handlers read
        /// it, so it only has meaning between Opening and the click.
        /// </summary>
        private E_MCObjet m_MCObjet = E_MCObjet.Aucun;

        /// <summary>
        /// The selected curve; ChangeCourbeSelectionnee keeps each curve's Selectionne flag in step
        /// with this field.
        /// </summary>
        private Courbes.POBaseCourbe m_CourbeSelectionnee;

        /// <summary>
        /// Live sensor crosses drawn over the curves; EventFinAcquisitionFond rebuilds them on each
        /// call.
        /// </summary>
        private List<POPointEnCours> m_PointsEnCours = new List<POPointEnCours>();

        /// <summary>
        /// Series last passed to SetMinMaxEchelle, reused by the full-sensor-scale item and by the
        /// axis dialog; it may be null.
        /// </summary>
        private List<POSerie> m_Series;

        /// <summary>
        /// While false, EventFinAcquisitionFond returns at once. It is lowered during resizes and
        /// rescales so that no live point is computed against bounds that are only half updated.
        /// </summary>
        private Boolean m_AfficheAcquisitionFond = true;

        /// <summary>
        /// Optional background image; null when none is loaded, and each handler that uses it
        /// checks for that.
        /// </summary>
        private POImageFond m_ImageFond;

        /// <summary>
        /// Scale bounds saved before each magnifier zoom, used as a stack by the "Retour avant
        /// zoom" item.
        /// </summary>
        private List<POMemoGrandeursZoom> m_ListMemoAvantZoom;

        /// <summary>
        /// Paint delegate kept so Imprimer can detach it during printing and attach it again
        /// afterwards.
        /// </summary>
        private PaintEventHandler m_PaintHandler;
	    #endregion


        #region Proprietes

        /// <summary>
        /// The next resize replaces any value set here.
        /// </summary>
        public Rectangle RectangleAffichage
        {
            get { return m_RectangleAffichage; }
            set { m_RectangleAffichage = value; }
        }

        /// <summary>
        /// Obtient ou défini l'outil en cours
        /// </summary>
        public E_OutilEnCours OutilEncours
        {
            get { return m_OutilEnCours; }
            // The setter goes through SelectionneOutil, so reading back may not return the value
            // assigned: assigning ReticuleLibre creates the reticle at once and leaves the getter
            // at Aucun.
            set { SelectionneOutil(value); }
        }

        /// <summary>
        /// Obtient ou defini les paramères d'affichage graphique
        /// </summary>
        public POAfficheGrapheParametres Parametres
        {
            // Before building the snapshot, each drawing and each curve's graphic parameters are
            // stamped with whether they sit on the left scale. The setter relies on that flag
            // alone to reattach them to the right scale object.
            get
            {
                Int32 i;
                for (i = 0; i < m_Dessins.Count; i++)
                {
                    m_Dessins[i].EchelleGauche = (m_Dessins[i].Echelle == m_EchelleGauche);
                }
                POAfficheGrapheParametres p = new POAfficheGrapheParametres();
                p.EchelleGauche = m_EchelleGauche;
                p.EchelleGaucheParametres = m_AfficheEchelle.ParametresGauche;
                p.EchelleDroite = m_EchelleDroite;
                p.EchelleDroiteParametres = m_AfficheEchelle.ParametresDroite;
                p.EchelleAbscisseParametres = m_AfficheEchelle.ParametresAbscisse;
                p.Dessins = m_Dessins;
                p.ImageFond = m_ImageFond;
                // Only the graphic parameters of each curve are saved, not the curve or its
                // series; on restore they are matched back to curves by ordinate series name.
                for (i = 0; i < m_Courbes.Count; i++)
                {
                    m_Courbes[i].ParametresGraphiques.EchelleGauche = (m_Courbes[i].Echelle == m_EchelleGauche);
                    p.ParametresCourbes.Add(m_Courbes[i].ParametresGraphiques);
                }
                p.GrilleParametres = m_Grille.Parametres;
                return p;
            }
            // The order matters. The scales are replaced and given the current window geometry
            // first, then the axis renderer and grid are pointed at them. Only after that are
            // curves and drawings bound to the scale their flag names, so none is left holding a
            // discarded scale.
            set
            {
                m_EchelleDroite = value.EchelleDroite;
                m_EchelleGauche = value.EchelleGauche;
                // The window origin is the bottom-left corner of the plot rectangle, because
                // screen Y grows downward while values grow upward; a rectangle of (40,20,440,260)
                // gives origin (40,280).
                m_EchelleGauche.FenetreOrigine = new Point(m_RectangleAffichage.Left, m_RectangleAffichage.Bottom);
                m_EchelleGauche.FenetreSize = m_RectangleAffichage.Size;
                m_EchelleDroite.FenetreOrigine = new Point(m_RectangleAffichage.Left, m_RectangleAffichage.Bottom);
                m_EchelleDroite.FenetreSize = m_RectangleAffichage.Size;
                m_ImageFond = value.ImageFond;
                if (m_ImageFond != null)
                {
                    // Repaint requests from the image reach this panel through its OutilRedessine
                    // event.
                    m_ImageFond.OutilRedessine += this.EventOutilRafraichit;
                }
                m_AfficheEchelle.EchelleDroite = m_EchelleDroite;
                m_AfficheEchelle.EchelleGauche = m_EchelleGauche;
                m_AfficheEchelle.ParametresDroite = value.EchelleDroiteParametres;
                m_AfficheEchelle.ParametresGauche = value.EchelleGaucheParametres;
                m_AfficheEchelle.ParametresAbscisse = value.EchelleAbscisseParametres;
                m_Grille.EchelleDroite = m_EchelleDroite;
                m_Grille.EchelleGauche = m_EchelleGauche;
                m_Grille.Parametres = value.GrilleParametres;
                Int32 i, j;
                // Curves already on the graph are matched to saved parameters by ordinate series
                // Nom. The first match wins, and a curve with no saved entry keeps its current
                // parameters and scale.
                for (i = 0; i < m_Courbes.Count; i++)
                {
                    for (j = 0; j < value.ParametresCourbes.Count; j++)
                    {
                        if (m_Courbes[i].SerieOrdonnee.Nom == value.ParametresCourbes[j].NomOrdonnee)
                        {
                            m_Courbes[i].ParametresGraphiques = value.ParametresCourbes[j];
                            m_Courbes[i].Echelle = m_Courbes[i].ParametresGraphiques.EchelleGauche ? m_EchelleGauche : m_EchelleDroite;
                            break;
                        }
                    }
                }
                for (i = 0; i < value.Dessins.Count; i++)
                {
                    // Fit-model drawings go to the else branch. Saved models are never added;
                    // instead their state is copied into the models already created for the same
                    // series.
                    if (!(value.Dessins[i] is Fensanixations.POBaseFensanixationGraphique))
                    {
                        // The Contains check keeps a drawing that is already listed from being
                        // added a second time.
                        if (!m_Dessins.Contains(value.Dessins[i]))
                        {
                            m_Dessins.Add(value.Dessins[i]);
                        }
                        value.Dessins[i].Echelle = value.Dessins[i].EchelleGauche ? m_EchelleGauche : m_EchelleDroite;
                        // Curve-bound tools are reattached by comparing their stored series name
                        // with each curve's ordinate NomUnique, whereas the curves above are
                        // matched on Nom.
                        if (value.Dessins[i] is OutilsGraphe.POInterfaceOutilsCourbe && m_Courbes.Count > 0)
                        {
                            for (j = 0; j < m_Courbes.Count; j++)
                            {
                                if (((OutilsGraphe.POInterfaceOutilsCourbe)value.Dessins[i]).GetNomSerie() == m_Courbes[j].SerieOrdonnee.NomUnique)
                                {
                                    ((OutilsGraphe.POInterfaceOutilsCourbe)value.Dessins[i]).SetCourbe(m_Courbes[j]);
                                    ((OutilsGraphe.POInterfaceOutilsCourbe)value.Dessins[i]).MetAJour();
                                    this.ConnectOutilSerie(value.Dessins[i] as OutilsGraphe.POInterfaceOutilsCourbe);
                                    break;
                                }
                            }
                            // A tool whose series is not on the graph still gets MetAJour, so it
                            // refreshes without a curve.
                            if (((OutilsGraphe.POInterfaceOutilsCourbe)value.Dessins[i]).GetCourbe() == null)
                            {
                                ((OutilsGraphe.POInterfaceOutilsCourbe)value.Dessins[i]).MetAJour();
                            }
                        }
                        value.Dessins[i].OutilRedessine += this.EventOutilRafraichit;
                    }
                    else
                    {
                        Fensanixations.POBaseFensanixationGraphique dessinSauve = value.Dessins[i] as Fensanixations.POBaseFensanixationGraphique;
                        for (j = 0; j < m_Dessins.Count; j++)
                        {
                            if (m_Dessins[j] is Fensanixations.POBaseFensanixationGraphique)
                            {
                                Fensanixations.POBaseFensanixationGraphique dessinLu = m_Dessins[j] as Fensanixations.POBaseFensanixationGraphique;
                                // The existing model is matched by its series Nom against the
                                // saved NomSerie. Each match receives the saved points, X range,
                                // label and scale, then recomputes after reading.
                                if (dessinLu.Serie.Nom == dessinSauve.NomSerie)
                                {
                                    dessinLu.Points = dessinSauve.Points;
                                    dessinLu.XDepart = dessinSauve.XDepart;
                                    dessinLu.XFin = dessinSauve.XFin;
                                    dessinLu.Etiquette = dessinSauve.Etiquette;
                                    dessinLu.Echelle = dessinSauve.EchelleGauche ? m_EchelleGauche : m_EchelleDroite;
                                    dessinLu.MetAJourApresLecture();
                                    // The series follows the restored model, as after a drag.
                                    dessinLu.Serie.CalculeAPartirValeursAbscisses();
                                }
                            }
                        }
                    }
                }
                // A restored image gets a new standalone scale as its fixed reference and the left
                // scale as its moving one, is attached to this panel, and then recomputes after
                // reading.
                if (value.ImageFond != null)
                {
                    m_ImageFond = value.ImageFond;
                    m_ImageFond.Echelle = new POEchelle();
                    m_ImageFond.ParentPanel = this;
                    m_ImageFond.EchelleFixe = m_ImageFond.Echelle;
                    m_ImageFond.EchelleMobile = this.m_EchelleGauche;
                    m_ImageFond.MetAJourApresLecture();
                }
                // OnResize raises the Resize event, so EventResize rebuilds the plot rectangle and
                // window geometry and recomputes every curve with the restored settings.
                this.OnResize(new EventArgs());
            }
        }

        /// <summary>
        /// Lets the owner refresh the background image after a document has been read; nothing
        /// happens when no image is loaded.
        /// </summary>
        public void MetAJourApresLecture()
        {
            if (m_ImageFond != null)
            {
                m_ImageFond.MetAJourApresLecture();
            }
        }

        /// <summary>
        /// The image is set by loading or by Parametres and cleared by the dialog's delete command;
        /// there is no setter.
        /// </summary>
        public POImageFond ImageFond
        {
            get { return m_ImageFond; }
        }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public POAfficheGraphe()
        {
            this.m_ListMemoAvantZoom = new List<POMemoGrandeursZoom>();
            // Double buffering matters because every paint redraws the full panel: background,
            // grid, axes, legend and curves.
            this.DoubleBuffered = true;
            this.BackColor = Color.LightGray;
            // The delegate is stored so Imprimer can remove this exact handler and add it back.
            this.m_PaintHandler = this.EventPaint;
            this.Resize += this.EventResize;
            this.Paint += this.m_PaintHandler;
            this.MouseMove += this.EventMouseMove;
            this.MouseDown += this.EventMouseDown;
            this.MouseUp += this.EventMouseUp;
            this.MouseLeave += this.EventMouseLeave;
            this.MouseDoubleClick += this.EventMouseDblClique;
            // The axis renderer is built around the two initial scale objects before their bounds
            // are set; any later replacement scale must be pushed into it explicitly.
            m_AfficheEchelle = new POAfficheEchelle(this, m_EchelleDroite, m_EchelleGauche);
            m_EchelleGauche.EstAGauche = true;
            m_EchelleGauche.GrandeurMin = new POPointDouble(0, 0);
            m_EchelleGauche.GrandeurMax = new POPointDouble(10, 10);
            m_EchelleDroite.EstAGauche = false;
            m_EchelleDroite.GrandeurMax = new POPointDouble(10, 10);
            m_EchelleDroite.GrandeurMin = new POPointDouble(1, 0);
            // The right axis starts hidden; it is shown when a curve is moved onto it.
            m_AfficheEchelle.ParametresDroite.Afficher = false;
            m_AfficheEchelle.EchelleDroiteModifiee += new EventHandler(this.EventEchelleDroiteModifiee);
            m_AfficheEchelle.EchelleGaucheModifiee += new EventHandler(this.EventEchelleGaucheModifiee);
            m_Grille = new POAfficheGrille(m_EchelleGauche, m_EchelleDroite);
            // InitializeComponent runs after the scales and renderers exist; it only builds the
            // context menu and the tooltip.
            this.InitializeComponent();
            // 1000 ms delay before a dragged fit model recomputes its series, unless mouse up runs
            // the tick handler earlier.
            m_TimerOutil.Interval = 1000;
            m_TimerOutil.Tick += EventTimerOutilTick;
            // The tooltip stays inactive until the cursor hovers an axis end, which EventMouseMove
            // detects.
            this.m_AideExtrAxe.SetToolTip(this, "Double cliquer pour adapter l'échelle aux valeurs");
            // The minimum size keeps the plot rectangle positive: at 100×90, EventResize gives a
            // width of 100 − 60 = 40 and a height of 90 − 40 = 50.
            this.MinimumSize = new Size(100, 90);
        }

        #endregion

        #region Gestionnaires d'evenements

        /// <summary>
        /// Modifie la dimension des échelles suite à l'agrandissement de la fenétre
        /// </summary>
        private void EventResize(Object _sender, EventArgs _args)
        {
            // Live point drawing is suspended while both scales take the new geometry, and is
            // allowed again before the curves are redrawn.
            m_AfficheAcquisitionFond = false;
            // Fixed margins: 40 px on the left for the axis labels, 20 px on the right, 20 px on
            // top for the legend and 20 px at the bottom. A 500×300 panel gives the rectangle
            // (40,20,440,260).
            m_RectangleAffichage.X = 40;
            m_RectangleAffichage.Y = 20;
            m_RectangleAffichage.Width = this.Width - 60;
            m_RectangleAffichage.Height = this.Height - 40;
            m_EchelleGauche.FenetreOrigine = new Point(m_RectangleAffichage.Left, m_RectangleAffichage.Bottom);
            m_EchelleGauche.FenetreSize = m_RectangleAffichage.Size;
            m_EchelleDroite.FenetreOrigine = new Point(m_RectangleAffichage.Left, m_RectangleAffichage.Bottom);
            m_EchelleDroite.FenetreSize = m_RectangleAffichage.Size;
            // EchelleModifie is called only after both scales hold the new window, so the axis
            // renderer sees consistent geometry.
            m_AfficheEchelle.EchelleModifie();
            m_AfficheAcquisitionFond = true;
            if (m_ImageFond != null)
            {
                // The image follows the left scale's window, so a resize rescales it too.
                m_ImageFond.ChangeTailleFenetre(m_EchelleGauche.FenetreOrigine, m_EchelleGauche.FenetreSize);
            }
            // Every curve's screen points depend on the window size, so all are recomputed before
            // a synchronous repaint.
            this.CalculeEtAfficheCourbes();
        }

        /// <summary>
        /// Dessine
        /// </summary>
        public void EventPaint(Object _sender, PaintEventArgs _args)
        {
            // Layers are drawn back to front: background, grid background, image, grid lines,
            // axes, live crosses, legend, then the clipped curves and drawings.
            _args.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            Brush fond = new SolidBrush(this.BackColor);
            _args.Graphics.FillRectangle(fond, new Rectangle(this.Left, this.Top, this.Width, this.Height));
            m_Grille.AfficheFondGrille(_args.Graphics);
            if (this.m_ImageFond != null)
            {
                this.m_ImageFond.Draw(_args.Graphics);
            }
            m_Grille.AfficheGrille(_args.Graphics);
            m_AfficheEchelle.AfficheEchelle(_args.Graphics);
            Pen crayon = new Pen(new SolidBrush(Color.Black), 2f);
            Int32 i;
            Point origine;
            // Each live point is drawn as a 20-pixel cross in its curve's point colour.
            for (i = 0; i < m_PointsEnCours.Count; i++)
            {
                crayon.Color = m_PointsEnCours[i].m_Couleur;
                origine = m_PointsEnCours[i].m_Point;
                _args.Graphics.DrawLine(crayon, new Point(origine.X - 10, origine.Y), new Point(origine.X + 10, origine.Y));
                _args.Graphics.DrawLine(crayon, new Point(origine.X, origine.Y + 10), new Point(origine.X, origine.Y - 10));
            }
            // The legend starts at (40,6), above the plot rectangle. Names follow one another on
            // one line, with X advanced by each measured text width, and the selected curve is
            // underlined.
            Point rapport = new Point(40, 6);
            Font police;
            for (i = 0; i < m_Courbes.Count; i++)
            {
                if (m_Courbes[i].Affiche)
                {
                    // Each entry reads "Name(unit)", with ", " in front of every entry after index
                    // 0.
                    String strNom = (i > 0 ? ", " : "") + m_Courbes[i].SerieOrdonnee.Nom + "(" + m_Courbes[i].SerieOrdonnee.Grandeur.SymboleUnite + ")";
                    police = new Font("Arial", 8f, m_Courbes[i].Selectionne ? FontStyle.Underline : 0);
                    _args.Graphics.DrawString(strNom, police, new SolidBrush(m_Courbes[i].ParametresGraphiques.ColorPoint), rapport);
                    rapport.X += Convert.ToInt32(_args.Graphics.MeasureString(strNom, police).Width);
                }
            }
            // Clipping to the plot rectangle keeps curves and drawings that fall outside the
            // bounds from being painted over the axes and legend.
            _args.Graphics.SetClip(m_RectangleAffichage);
            for (i = 0; i < m_Courbes.Count; i++)
            {
                m_Courbes[i].AfficheCourbe(_args.Graphics);
            }
            for (i = 0; i < m_Dessins.Count; i++)
            {
                m_Dessins[i].Draw(_args.Graphics);
            }
            // The current drawing is painted last so it appears on top; transient tools that are
            // not in m_Dessins are painted only here.
            if (m_DessinEnCours != null)
            {
                m_DessinEnCours.Draw(_args.Graphics);
            }
        }

        /// <summary>
        /// Evenement Mouvement souris dans le panel
        /// </summary>
        private void EventMouseMove(Object _sender, MouseEventArgs _args)
        {
            // While the image is selected, as it is while its settings dialog is open, it takes
            // every mouse move.
            if (m_ImageFond != null && m_ImageFond.Selectionne)
            {
                m_ImageFond.EventMouseMove(this, _args);
                return;
            }
            // A pending tool ignores moves until a left click places it.
            if (m_OutilEnCours != E_OutilEnCours.Aucun)
            {
                return;
            }
            // The current drawing gets the move first. If the cursor is on it, the method stops so
            // the axis hover cursors do not override the drawing's own feedback.
            if (m_DessinEnCours != null)
            {
               this.OutilSourisMove(_args);
               if (m_DessinEnCours.SiSourisAuDessus(_args.Location))
               {
                    return;
                }
            }
            if (m_ActionSourisEnCours != E_ActionSouris.Aucune)
            {
                // The delta is previous minus current: a press at (100,200) followed by a move to
                // (110,195) gives (−10,5). m_PositionSouris is advanced afterwards, so the next
                // step carries only new movement.
                m_DeltaSouris = new Point(m_PositionSouris.X - _args.X, m_PositionSouris.Y - _args.Y);
                switch (m_ActionSourisEnCours)
                {
                    case E_ActionSouris.ChangeAxeAbscisse:
                        // Left-button drags (Change* actions) dilate an axis, while right-button
                        // drags (Translation* actions) pan it.
                        m_AfficheEchelle.DilateEchelle(m_PositionSouris, m_DeltaSouris, (int)POAfficheEchelle.E_Echelle.Abscisse);
                        break;
                    case E_ActionSouris.ChangeAxeGauche:
                        m_AfficheEchelle.DilateEchelle(m_PositionSouris, m_DeltaSouris, (int)POAfficheEchelle.E_Echelle.Gauche);
                        break;
                    case E_ActionSouris.ChangeAxeDroit:
                        m_AfficheEchelle.DilateEchelle(m_PositionSouris, m_DeltaSouris, (int)POAfficheEchelle.E_Echelle.Droite);
                        break;
                    case E_ActionSouris.TranslationAxeAbsisse:
                        // Translation is given the two absolute points rather than the delta.
                        m_AfficheEchelle.TranslateEchelle(_args.Location, m_PositionSouris, (int)POAfficheEchelle.E_Echelle.Abscisse);
                        break;
                    case E_ActionSouris.TranslationAxeGauche:
                        m_AfficheEchelle.TranslateEchelle(_args.Location, m_PositionSouris, (int)POAfficheEchelle.E_Echelle.Gauche);
                        break;
                    case E_ActionSouris.TranslationAxeDroit:
                        m_AfficheEchelle.TranslateEchelle(_args.Location, m_PositionSouris, (int)POAfficheEchelle.E_Echelle.Droite);
                        break;
                }
                this.Invalidate();
                m_PositionSouris = _args.Location;
                return;
            }
            if (_args.Button == MouseButtons.None) // Evite de changer le curseur lorsqu'on deplace le point d'un outil (Repere,distance)
            {
                // Axis-end codes 1 to 3 turn on the tooltip that suggests double-clicking to fit
                // the axis.
                Int32 i = m_AfficheEchelle.SiSourisAuDessusExtremiteAxe(_args.Location);
                if(i > 0 && i < 4)
                {
                    m_AideExtrAxe.Active = true;
                }
                else
                {
                    m_AideExtrAxe.Active = false;
                }

                Int32 retour;
                // HSplit over a vertical axis (2 left, 3 right) and VSplit over the abscissa (1);
                // the cursor only signals the drag that a press would start.
                retour = m_AfficheEchelle.SiSourisAuDessus(_args.Location);
                if (retour == 2 | retour == 3)
                {
                    Cursor.Current = Cursors.HSplit;
                    return;
                }
                if (retour == 1)
                {
                    Cursor.Current = Cursors.VSplit;
                    return;
                }
            }
            // The arrow is restored everywhere else, including while a button is held outside an
            // axis drag.
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Evenement appui du bouton de la souris
        /// </summary>
        private void EventMouseDown(Object _sender, MouseEventArgs _args)
        {
            // The position is saved before any routing, so drags and the image both start from the
            // press point.
            m_PositionSouris = _args.Location;
            if (m_ImageFond != null && m_ImageFond.Selectionne)
            {
                m_ImageFond.EventMouseDown(this, _args);
                return;
            }
            // OutilSourisDown places a pending tool, picks the drawing under the cursor, or clears
            // m_DessinEnCours.
            this.OutilSourisDown(_args);
            // A regular drawing claims the click. A fit model lets it go on, so its curve can
            // still be selected below.
            if (m_DessinEnCours != null && !(m_DessinEnCours is Fensanixations.POBaseFensanixationGraphique))
            {
                return;
            }
            if (_args.Button == MouseButtons.Left)
            {
                Int32 i;
                for (i = 0; i < m_Courbes.Count; i++)
                {
                    if (m_Courbes[i].SiSourisDessus(_args.Location))
                    {
                        // Clicking the curve that is already selected does nothing more, except
                        // for a fit curve, which is selected again so its model becomes the
                        // current drawing. The first curve hit in list order wins.
                        if (m_Courbes[i] != m_CourbeSelectionnee || m_Courbes[i] is Courbes.POCourbeFensanixation)
                        {
                            this.ChangeCourbeSelectionnee(m_Courbes[i], false);
                            this.Invalidate();
                            return;
                        }
                    }
                }
                // With no curve hit, a left press on an axis starts a stretch; the code picks
                // which axis.
                Int32 retour;
                retour = m_AfficheEchelle.SiSourisAuDessus(_args.Location);
                if (retour == 3)
                {
                    Cursor.Current = Cursors.HSplit;
                    m_ActionSourisEnCours = E_ActionSouris.ChangeAxeDroit;
                    return;
                }
                else if (retour == 2)
                {
                    Cursor.Current = Cursors.HSplit;
                    m_ActionSourisEnCours = E_ActionSouris.ChangeAxeGauche;
                    return;
                }
                if (retour == 1)
                {
                    Cursor.Current = Cursors.VSplit;
                    m_ActionSourisEnCours = E_ActionSouris.ChangeAxeAbscisse;
                    return;
                }
            }
            else if (_args.Button == MouseButtons.Right)
            {
                // A right press on an axis starts a pan, with the same axis codes as the left
                // button.
                Int32 retour;
                retour = m_AfficheEchelle.SiSourisAuDessus(_args.Location);
                if (retour == 3)
                {
                    Cursor.Current = Cursors.HSplit;
                    m_ActionSourisEnCours = E_ActionSouris.TranslationAxeDroit;
                    return;
                }
                else if (retour == 2)
                {
                    Cursor.Current = Cursors.HSplit;
                    m_ActionSourisEnCours = E_ActionSouris.TranslationAxeGauche;
                    return;
                }
                if (retour == 1)
                {
                    Cursor.Current = Cursors.VSplit;
                    m_ActionSourisEnCours = E_ActionSouris.TranslationAxeAbsisse;
                }
            }
        }

        private void EventMouseUp(Object _sender, MouseEventArgs _args)
        {
            if (m_ImageFond != null && m_ImageFond.Selectionne)
            {
                m_ImageFond.EventMouseUp(this, _args);
                return;
            }
            // The current drawing always gets the mouse up first, so it can end its own drag
            // before any special handling.
            if (m_DessinEnCours != null)
            {
                m_DessinEnCours.EventMouseUp(this,_args);
                 // For a fit model the timer work runs at once, so the series matches the dropped
                 // model without waiting for the delay.
                 if (m_DessinEnCours is Fensanixations.POBaseFensanixationGraphique)
                {
                    this.EventTimerOutilTick(this, new EventArgs());
                }
                else if (m_DessinEnCours is OutilsGraphe.POOutilLoupe)
                {
                    // Magnifier: the current bounds are pushed onto the zoom stack, then the
                    // magnifier's scale takes its zone, with X and Y as the minimum and Right and
                    // Bottom (X+Width, Y+Height) as the maximum.
                    this.MemoriseAvantZoom();
                    System.Drawing.RectangleF zone = ((OutilsGraphe.POOutilLoupe)m_DessinEnCours).ZoneLoupe;
                    POEchelle echelle;
                    // Only the scale the magnifier was created on is zoomed; the other scale keeps
                    // its bounds.
                    if (((OutilsGraphe.POOutilLoupe)m_DessinEnCours).Echelle == m_EchelleGauche)
                    {
                        echelle = m_EchelleGauche;
                    }
                    else
                    {
                        echelle = m_EchelleDroite;
                    }
                    echelle.GrandeurMin = new POPointDouble(zone.X, zone.Y);
                    echelle.GrandeurMax = new POPointDouble(zone.Right, zone.Bottom);
                    // The magnifier is discarded after use; it was never added to m_Dessins.
                    m_DessinEnCours = null;
                    this.OutilsRepositionne();
                    m_AfficheEchelle.EchelleModifie();
                    this.Invalidate();
                    this.Update();
                }
            }
            // The drag state is cleared on every button release, which ends any axis stretch or
            // pan.
            m_ActionSourisEnCours = E_ActionSouris.Aucune;
            m_DeltaSouris = Point.Empty;
        }

        /// <summary>
        /// Evenement sourie sorant du controle
        /// </summary>
        private void EventMouseLeave(Object _sender, EventArgs _args)
        {
            // The axis-end tooltip is switched off once the cursor leaves the panel.
            m_AideExtrAxe.Active = false;
            // The free reticle exists only while the cursor is over the panel, so it is dropped
            // rather than left frozen at the edge.
            if (m_DessinEnCours is OutilsGraphe.POOutilReticuleLibre)
            {
                m_DessinEnCours = null;
                this.Invalidate();
                this.Update();
            }
            // A tool still waiting for its click is cancelled when the cursor leaves.
            if (m_OutilEnCours != E_OutilEnCours.Aucun)
            {
                this.SelectionneOutil(E_OutilEnCours.Aucun);
            }
        }

        /// <summary>
        /// Evenement double clique souris
        /// </summary>
        private void EventMouseDblClique(Object _sender, MouseEventArgs _args)
        {
            // Drawings get the double click first; if one is now current, the axes are not
            // examined.
            this.OutilSourisDblClique(_args);
            if (m_DessinEnCours != null)
            {
                return;
            }
            // A double click on an axis end fits that axis to the curve values through
            // SetValeursCourbesMinMax, using the same 1 to 3 code.
            Int32 i = m_AfficheEchelle.SiSourisAuDessusExtremiteAxe(_args.Location);
            if(i > 0 && i < 4)
            {
                this.SetValeursCourbesMinMax(i);
            }
        }

        /// <summary>
        /// Evenement fin de l'acquisition d'arrière plan
        /// Dessine les points du début de l'acquisition courante
        /// </summary>
        public void EventFinAcquisitionFond(Object _sender, EventArgs _args)
        {
            // Skipped while a resize or rescale is under way.
            if (!m_AfficheAcquisitionFond)
            {
                return;
            }
            Int32 i;
            Courbes.POBaseCourbe courbe;
            // The crosses are cleared on each call, so they only ever show the latest reading.
            this.m_PointsEnCours.Clear();
            if (m_Courbes.Count == 0)
            {
                return;
            }
            // The first curve's abscissa decides the mode for every curve; an empty graph or a
            // missing abscissa yields no crosses.
            if (m_Courbes[0].SerieAbscisse == null)
            {
                return;
            }
            // Time abscissa: each cross sits on the left edge of its scale (GrandeurMin.X), at the
            // sensor's current reading converted by the ordinate Grandeur.
            if (m_Courbes[0].SerieAbscisse is POSerieTemps)
            {
                for (i = 0; i < m_Courbes.Count; i++)
                {
                    if (!(m_Courbes[i] is Courbes.POCourbeFensanixation))
                    {
                        courbe = m_Courbes[i];
                        // Only unlocked, displayed curves that have graphic parameters and a
                        // sensor input as ordinate get a cross; fit curves are skipped.
                        if (!courbe.SerieOrdonnee.Verrouillee && courbe.Affiche && courbe.ParametresGraphiques != null)
                        {
                            if (courbe.SerieOrdonnee is POSerieEntreeCapteur)
                            {
                                POPointEnCours pointCapteur = new POPointEnCours();
                                pointCapteur.m_Point = courbe.Echelle.ConvertToFenetre(courbe.Echelle.GrandeurMin.X, courbe.SerieOrdonnee.Grandeur.RetourneValeur(((POSerieEntreeCapteur)courbe.SerieOrdonnee).Entree.Lecture));
                                pointCapteur.m_Couleur = courbe.ParametresGraphiques.ColorPoint;
                                this.m_PointsEnCours.Add(pointCapteur);
                            }
                        }
                    }
                }
            }
            else if (m_Courbes[0].SerieOrdonnee.SerieAbscisse is POSerieEntreeCapteurAcquisitionManuelle)
            {
                for (i = 0; i < m_Courbes.Count; i++)
                {
                    if (!(m_Courbes[i] is Courbes.POCourbeFensanixation))
                    {
                        courbe = m_Courbes[i];
                        if (!courbe.SerieOrdonnee.Verrouillee && courbe.Affiche && courbe.ParametresGraphiques != null)
                        {
                            if (courbe.SerieOrdonnee is POSerieEntreeCapteur)
                            {
                                POPointEnCours pointCapteur = new POPointEnCours();
                                pointCapteur.m_Point = courbe.Echelle.ConvertToFenetre(courbe.SerieAbscisse.Grandeur.RetourneValeur(((POSerieEntreeCapteurAcquisitionManuelle)courbe.SerieAbscisse).Entree.Lecture), courbe.SerieOrdonnee.Grandeur.RetourneValeur(((POSerieEntreeCapteur)courbe.SerieOrdonnee).Entree.Lecture));
                                pointCapteur.m_Couleur = courbe.ParametresGraphiques.ColorPoint;
                                this.m_PointsEnCours.Add(pointCapteur);
                            }
                        }
                    }
                }
            }
            // The panel repaints only when at least one cross exists; the Invalidate and Update
            // pair goes through POControlExtensions.InvokeIfNeeded.
            if (this.m_PointsEnCours.Count > 0)
            {
                DaltaTec.POAction action = delegate
                {
                    this.Invalidate();
                    this.Update();
                };
                POControlExtensions.InvokeIfNeeded(this, action);
            }
        }

        /// <summary>
        /// Renaming a series makes every curve-bound tool refresh, so its labels carry the new
        /// name, and then repaints.
        /// </summary>
        protected void EventNomSerieChange(Object _sender, BraveRen.WOEventStringArgs _args)
        {
            Int32 i;
            for (i = 0; i < m_Dessins.Count; i++)
            {
                if (m_Dessins[i] is OutilsGraphe.POInterfaceOutilsCourbe)
                {
                    ((OutilsGraphe.POInterfaceOutilsCourbe)m_Dessins[i]).MetAJour();
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Evenement grandeur changee
        /// </summary>
        /// <param name="_sender">Serie associée</param>
        /// <param name="_args">Contient la grandeur</param>
        protected void EventGrandeurChange(Object _sender, BraveRen.WOEventGrandeurArgs _args)
        {
            // Finds the first curve that uses the sender; for each curve the abscissa role is
            // checked before the ordinate role.
            Int32 i;
            Int32 j = -1;
            Boolean bAbscisse = false;
            for (i = 0; i < m_Courbes.Count; i++)
            {
                if (m_Courbes[i].SerieAbscisse == _sender)
                {
                    bAbscisse = true;
                    j = i;
                    break;
                }
                else if (m_Courbes[i].SerieOrdonnee == _sender)
                {
                    j = i;
                    break;
                }
            }
            // A sender that belongs to no curve leads to a full rescale through
            // SetMinMaxEchelle(null, true).
            if (j == -1)
            {
                this.SetMinMaxEchelle(null, true);
                return;
            }
            // Bounds are re-expressed by passing them through the old Grandeur's
            // RetourneValeurFondamentale and then the new Grandeur's RetourneValeur. An abscissa
            // change converts the X bounds of the left scale only.
            if (bAbscisse)
            {
                m_EchelleGauche.GrandeurMin = new POPointDouble(_args.NouvelleGrandeur.RetourneValeur(_args.AncienneGrandeur.RetourneValeurFondamentale(m_EchelleGauche.GrandeurMin.X)), m_EchelleGauche.GrandeurMin.Y);
                m_EchelleGauche.GrandeurMax = new POPointDouble(_args.NouvelleGrandeur.RetourneValeur(_args.AncienneGrandeur.RetourneValeurFondamentale(m_EchelleGauche.GrandeurMax.X)), m_EchelleGauche.GrandeurMax.Y);
            }
            else
            {
                // An ordinate change converts that curve's scale Y bounds only when the graph
                // holds exactly one curve.
                if (m_Courbes.Count == 1)
                {
                    m_Courbes[j].Echelle.GrandeurMin = new POPointDouble(m_Courbes[j].Echelle.GrandeurMin.X, _args.NouvelleGrandeur.RetourneValeur(_args.AncienneGrandeur.RetourneValeurFondamentale(m_Courbes[j].Echelle.GrandeurMin.Y)));
                    m_Courbes[j].Echelle.GrandeurMax = new POPointDouble(m_Courbes[j].Echelle.GrandeurMax.X, _args.NouvelleGrandeur.RetourneValeur(_args.AncienneGrandeur.RetourneValeurFondamentale(m_Courbes[j].Echelle.GrandeurMax.Y)));
                }
            }
            // Points of tools bound to a curve whose abscissa or ordinate is the sender get the
            // same conversion, on the matching coordinate, and then recompute their screen
            // positions.
            for (i = 0; i < m_Dessins.Count; i++)
            {
                if (m_Dessins[i] is POInterfaceOutilsCourbe)
                {
                    POInterfaceOutilsCourbe dessin = m_Dessins[i] as POInterfaceOutilsCourbe;
                    if (dessin.GetCourbe() == null)
                    {
                        continue;
                    }
                    if (dessin.GetCourbe().SerieAbscisse == _sender)
                    {
                        POPointDouble[] points = m_Dessins[i].Points;
                        for (Int32 k = 0; k < points.Length; k++)
                        {
                            m_Dessins[i].Points[k].X = _args.NouvelleGrandeur.RetourneValeur(_args.AncienneGrandeur.RetourneValeurFondamentale(m_Dessins[i].Points[k].X));
                        }
                        m_Dessins[i].ChangeCoordonneesEcran();
                    }
                    if (dessin.GetCourbe().SerieOrdonnee == _sender)
                    {
                        POPointDouble[] points = m_Dessins[i].Points;
                        for (Int32 k = 0; k < points.Length; k++)
                        {
                            m_Dessins[i].Points[k].Y = _args.NouvelleGrandeur.RetourneValeur(_args.AncienneGrandeur.RetourneValeurFondamentale(m_Dessins[i].Points[k].Y));
                        }
                        m_Dessins[i].ChangeCoordonneesEcran();
                    }
                }
            }
            // The axes are refreshed after every conversion, then every curve-bound tool
            // recomputes its values.
            m_AfficheEchelle.EchelleModifie();
            for (i = 0; i < m_Dessins.Count; i++)
            {
                if (m_Dessins[i] is POInterfaceOutilsCourbe)
                {
                    ((POInterfaceOutilsCourbe)m_Dessins[i]).MetAJour();
                }
            }
        }

        /// <summary>
        /// A message of "clipboard" loads the image from the clipboard; any other message is passed
        /// to ChargeImage as the file to load.
        /// </summary>
        public void EventImageChargee(Object _sender, BraveRen.WOEventStringArgs _args)
        {
            // The pending tool is dropped and the current drawing deselected before the new image
            // appears.
            if (m_OutilEnCours != E_OutilEnCours.Aucun)
            {
                m_OutilEnCours = E_OutilEnCours.Aucun;
            }
            if (m_DessinEnCours != null)
            {
                m_DessinEnCours.Selectionne = false;
            }
            // The new image is bound to the left scale and replaces any previous image.
            this.m_ImageFond = new POImageFond(this.m_EchelleGauche, this);
            if (_args.Message == "clipboard")
            {
                m_ImageFond.ChargeImageDepuisPressePapiers();
            }
            else
            {
                m_ImageFond.ChargeImage(_args.Message);
            }
            // Order: load, optimise, fit to the panel, compute screen coordinates, then subscribe
            // for repaints.
            m_ImageFond.OptimiseImage();
            m_ImageFond.AdapteTailleImageAuPanel();
            m_ImageFond.ChangeCoordonneesEcran();
            m_ImageFond.OutilRedessine += this.EventOutilRafraichit;
            // When called from EventCmdOuvrir (sender is this) the settings dialog is already
            // open, so it is not opened again.
            if (_sender != this)
            {
                EventMenuOutilsReglageImage(this, new EventArgs());
            }
            m_AfficheEchelle.EchelleModifie();
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Settings dialog commands switch the image's interaction mode. The null guard exists
        /// because the image can be deleted while the dialog stays open.
        /// </summary>
        private void EventCmdDimension(Object _sender, EventArgs _args)
        {
            if (m_ImageFond == null)
            {
                return;
            }
            m_ImageFond.Commande = POImageFond.E_Commande.Dimension;
        }

        /// <summary>
        /// Same guard as Dimension, with the crop mode.
        /// </summary>
        private void EventCmdRognage(Object _sender, EventArgs _args)
        {
            if (m_ImageFond == null)
            {
                return;
            }
            m_ImageFond.Commande = POImageFond.E_Commande.Rognage;
        }

        /// <summary>
        /// Same guard, with the Retour command.
        /// </summary>
        private void EventCmdRetour(Object _sender, EventArgs _args)
        {
            if (m_ImageFond == null)
            {
                return;
            }
            m_ImageFond.Commande = POImageFond.E_Commande.Retour;
        }

        /// <summary>
        /// Deleting clears the panel's reference first, then tells ImageFondSupprime and
        /// GraphiqueModifie subscribers, and repaints without the image.
        /// </summary>
        private void EventCmdSupprimer(Object _sender, EventArgs _args)
        {
            this.m_ImageFond = null;
            if (this.ImageFondSupprime != null)
            {
                this.ImageFondSupprime(this, new EventArgs());
            }
            this.OnGraphiqueModifie();
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// The dialog's FixeAEchelle command maps to PasseAEchelleMobile, and IndependantEchelle
        /// below maps to PasseAEchelleFixe.
        /// </summary>
        private void EventCmdFixeAEchelle(Object _sender, EventArgs _args)
        {
            if (this.m_ImageFond == null)
            {
                return;
            }
            this.m_ImageFond.PasseAEchelleMobile();
            this.Invalidate();
            this.Update();
        }

        private void EventCmdIndependantEchelle(Object _sender, EventArgs _args)
        {
            if (this.m_ImageFond == null)
            {
                return;
            }
            this.m_ImageFond.PasseAEchelleFixe();
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Opening another file discards the current image, then loads through EventImageChargee
        /// with this as sender so the open dialog is reused rather than reopened.
        /// </summary>
        private void EventCmdOuvrir(Object _sender, BraveRen.WOEventStringArgs _args)
        {
            this.m_ImageFond = null;
            this.EventImageChargee(this, _args);
            if (this.ImageFondChange != null)
            {
                this.ImageFondChange(this, new EventArgs());
            }
        }

        private void EventCmdTransparence(Object _sender, BraveRen.WOEventStringArgs _args)
        {
            // The transparency arrives as text and is parsed with Convert.ToInt32, which throws on
            // text that is not an integer.
            m_ImageFond.Transparence = Convert.ToInt32(_args.Message);
        }

        /// <summary>
        /// Churk de l'echelle gauche modifiée
        /// </summary>
        private void EventEchelleGaucheModifiee(Object _sender, EventArgs _args)
        {
            // Curves are matched to the left scale by reference, so after a scale object is
            // replaced they must be reassigned before this runs.
            Int32 i;
            for (i = 0; i < m_Courbes.Count; i++)
            {
                if (m_Courbes[i].Echelle == m_EchelleGauche)
                {
                    m_Courbes[i].CalculePoints(true);
                }
            }
            for (i = 0; i < m_Dessins.Count; i++)
            {
                if (m_Dessins[i].Echelle == m_EchelleGauche)
                {
                    m_Dessins[i].ChangeCoordonneesEcran();
                }
            }
            // The current drawing is recomputed whatever its scale, because transient tools are
            // not in m_Dessins and would otherwise keep stale positions.
            if (m_DessinEnCours != null)
            {
                m_DessinEnCours.ChangeCoordonneesEcran();
            }
            // The image is refreshed only in this handler, since it follows the left scale.
            if (m_ImageFond != null)
            {
                m_ImageFond.ChangeCoordonneesEcran();
            }
        }

        /// <summary>
        /// Churk de l'echelle droite modifiée
        /// </summary>
        private void EventEchelleDroiteModifiee(Object _sender, EventArgs _args)
        {
            // Mirror of the left handler for curves and drawings on the right scale; the image
            // does not follow this scale.
            Int32 i;
            for (i = 0; i < m_Courbes.Count; i++)
            {
                if (m_Courbes[i].Echelle == m_EchelleDroite)
                {
                    m_Courbes[i].CalculePoints(true);
                }
            }
            for (i = 0; i < m_Dessins.Count; i++)
            {
                if (m_Dessins[i].Echelle == m_EchelleDroite)
                {
                    m_Dessins[i].ChangeCoordonneesEcran();
                }
            }
            if (m_DessinEnCours != null)
            {
                m_DessinEnCours.ChangeCoordonneesEcran();
            }
        }
        #endregion

        /// <summary>
        /// Calcul puis affiche les courbes
        /// </summary>
        public void CalculeEtAfficheCourbes()
        {
            // Recomputes the screen points of every curve, shown or hidden, then repaints
            // synchronously.
            Int32 i;
            for (i = 0; i < m_Courbes.Count; i++)
            {
                m_Courbes[i].CalculePoints(true);
            }
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Crée une nouvelle courbe à travaers 2 POSeries
        /// </summary>
        /// <param name="_serieAbscisse">serie de l'abscisse</param>
        /// <param name="_serieOrdonnee">serie de l'ordonnée</param>
        /// <returns>Courbe créée</returns>
        public Courbes.POBaseCourbe CreerCourbe(POSerie _serieAbscisse, POSerie _serieOrdonnee)
        {
            // A missing series gives null and creates nothing.
            if (_serieAbscisse == null || _serieOrdonnee == null)
            {
                return null;
            }
            // Removing before adding keeps exactly one subscription, even when a series is shared
            // by several curves or passed in again.
            _serieAbscisse.GrandeurChange -= this.EventGrandeurChange;
            _serieAbscisse.GrandeurChange += this.EventGrandeurChange;
            _serieOrdonnee.GrandeurChange -= this.EventGrandeurChange;
            _serieOrdonnee.GrandeurChange += this.EventGrandeurChange;
            Int32 i;
            // One curve per ordinate series: a duplicate returns null, though the subscriptions
            // above are already in place.
            for (i = 0; i < m_Courbes.Count; i++)
            {
                if (m_Courbes[i].SerieOrdonnee == _serieOrdonnee)
                {
                    return null;
                }
            }
            Courbes.POBaseCourbe courbe = null;
            // A calculated series whose formula contains "hist" or "rm", in any letter case, is
            // drawn as a histogram; every other series becomes a POCourbe.
            if (_serieOrdonnee is POSerieVoieCalculee)
            {
                if (((POSerieVoieCalculee)_serieOrdonnee).FormuleParser.ToLower().Contains("hist") ||
                    ((POSerieVoieCalculee)_serieOrdonnee).FormuleParser.ToLower().Contains("rm"))
                {
                    courbe = new Courbes.POHistogramme(m_EchelleGauche);
                }
            }
            if (courbe == null)
            {
                courbe = new Courbes.POCourbe(m_EchelleGauche);
            }
            // New curves go on the left scale, so the left axis is shown if it was hidden.
            if (!m_AfficheEchelle.ParametresGauche.Afficher)
            {
                m_AfficheEchelle.ParametresGauche.Afficher = true;
            }
            courbe.SerieOrdonnee = _serieOrdonnee;
            courbe.SerieAbscisse = _serieAbscisse;
            // Parameters come from ObtientParametres, keyed by both unique names and by the
            // current curve count, which gives the new curve's index.
            courbe.ParametresGraphiques = new POParametresGraphiquesCourbe(POParametresGraphiquesCourbe.ObtientParametres(_serieAbscisse.NomUnique, _serieOrdonnee.NomUnique, this.m_Courbes.Count));
            // A non-time abscissa gives unjoined points with straight crosses, and the first such
            // curve puts the abscissa labels at the divisions.
            if (!(courbe.SerieAbscisse is POSerieTemps))
            {
                courbe.ParametresGraphiques.TypeLiaison = POParametres.E_TypeLiaisonCourbe.Aucun;
                courbe.ParametresGraphiques.TypePoint = POParametres.E_TypePointCourbe.CroixDroite;
                if (m_Courbes.Count == 0)
                {
                    m_AfficheEchelle.ParametresAbscisse.Emplacement = POEchelleParametres.E_Emplacement.Divisions;
                }
            }
            m_Courbes.Add(courbe);
            // The new curve becomes the selected one.
            this.ChangeCourbeSelectionnee(courbe, false);
            this.Invalidate();
            return courbe;
        }

        /// <summary>
        /// Supprime une courbe
        /// </summary>
        /// <param name="_serie">Serie ordonnée de la courbe à supprimer</param>
        public void SupprimerCourbe(POSerie _serie)
        {
            // A series used as abscissa is never removed this way.
            if (_serie.AffectationAbscisse)
            {
                return;
            }
            Courbes.POBaseCourbe courbeSelectionnee = null;
            Int32 i;
            for (i = 0; i < m_Courbes.Count; i++)
            {
                if (m_Courbes[i].SerieOrdonnee == _serie)
                {
                    courbeSelectionnee = m_Courbes[i];
                    break;
                }
            }
            if (courbeSelectionnee != null)
            {
                this.m_Courbes.Remove(courbeSelectionnee);
            }
            // Removing a fit curve also removes its model drawing, found by series.
            if (courbeSelectionnee is Courbes.POCourbeFensanixation)
            {
                POBaseOutils dessin = null;
                for (i = 0; i < m_Dessins.Count; i++)
                {
                    if (m_Dessins[i] is Fensanixations.POBaseFensanixationGraphique && ((Fensanixations.POBaseFensanixationGraphique)m_Dessins[i]).Serie == _serie)
                    {
                        dessin = m_Dessins[i];
                        break;
                    }
                }
                if (dessin != null)
                {
                    this.OutilSupprimer(dessin);
                }
            }
            // The selection moves to another displayed curve; this runs even when no curve
            // matched.
            this.ChangeCourbeSelectionnee(courbeSelectionnee, true);
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Removes a given curve and moves the selection; unlike the series overload it does not
        /// look for a fit model drawing.
        /// </summary>
        public void SupprimerCourbe(Courbes.POBaseCourbe _courbe)
        {
            if (this.m_Courbes.Contains(_courbe))
            {
                this.m_Courbes.Remove(_courbe);
                this.ChangeCourbeSelectionnee(_courbe, true);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Curves on locked series keep their data; all others are reset before a new acquisition.
        /// </summary>
        public void EffaceCourbesPourAcquisition()
        {
            for (Int32 i = 0; i < m_Courbes.Count; i++)
            {
                if (!m_Courbes[i].SerieOrdonnee.Verrouillee)
                {
                    m_Courbes[i].Reset();
                }
            }
        }

        /// <summary>
        /// Change l'affichage d'une courbe suite à l'action sur la checkBox dans la zone courbe
        /// </summary>
        /// <param name="_serie">série associée à la courbe</param>
        /// <param name="_affiche">Affichée ou non</param>
        public void ChangeAffichageCourbe(POSerie _serie, Boolean _affiche)
        {
            // Only the first curve on the series is changed. Showing it also selects it, and
            // hiding the selected curve moves the selection to another displayed curve.
            for (Int32 i = 0; i < m_Courbes.Count; i++)
            {
                if (m_Courbes[i].SerieOrdonnee == _serie)
                {
                    m_Courbes[i].Affiche = _affiche;
                    if (_affiche)
                    {
                        this.ChangeCourbeSelectionnee(m_Courbes[i], false);
                    }
                    else
                    {
                        if (m_CourbeSelectionnee == m_Courbes[i])
                        {
                            this.ChangeCourbeSelectionnee(m_CourbeSelectionnee, true);
                        }
                    }
                    this.Invalidate();
                    this.Update();
                    return;
                }
            }
        }

        /// <summary>
        /// change la courbe sélectionnée
        /// </summary>
        /// <param name="_courbe">nouvelle courbe</param>
        public void ChangeCourbeSelectionnee(Courbes.POBaseCourbe _courbe, Boolean _supprime)
        {
            // The previous selection is always cleared first; its series tells whether a curve was
            // selected before this call.
            POSerie serieOld = null;
            if (m_CourbeSelectionnee != null)
            {
                m_CourbeSelectionnee.Selectionne = false;
                serieOld = m_CourbeSelectionnee.SerieOrdonnee;
            }
            // With _supprime set, _courbe is ignored. The first displayed curve other than the
            // current selection is taken, or none: with A hidden, B shown and C selected, B is
            // chosen.
            if (_supprime)
            {
                if (m_Courbes.Count > 0)
                {
                    Int32 i;
                    Boolean bTrouve = false;
                    for (i = 0; i < m_Courbes.Count; i++)
                    {
                        if (m_Courbes[i].Affiche && m_Courbes[i] != m_CourbeSelectionnee)
                        {
                            m_CourbeSelectionnee = m_Courbes[i];
                            m_CourbeSelectionnee.Selectionne = true;
                            POSerie serie = m_CourbeSelectionnee.SerieOrdonnee;
                            bTrouve = true;
                            break;
                        }
                    }
                    if (!bTrouve)
                    {
                        m_CourbeSelectionnee = null;
                    }
                }
                else
                {
                    m_CourbeSelectionnee = null;
                }
            }
            else
            {
                // Without _supprime, _courbe becomes the selection and must not be null.
                m_CourbeSelectionnee = _courbe;
                POSerie serieOrdonnee = m_CourbeSelectionnee.SerieOrdonnee;
                m_CourbeSelectionnee.Selectionne = true;
            }
            // When a fit curve is selected, its model becomes the current drawing so it can be
            // dragged at once.
            if (m_CourbeSelectionnee != null && m_CourbeSelectionnee is Courbes.POCourbeFensanixation)
            {
                for (Int32 i = 0; i < m_Dessins.Count; i++)
                {
                    if (m_Dessins[i] is Fensanixations.POBaseFensanixationGraphique && ((Fensanixations.POBaseFensanixationGraphique)m_Dessins[i]).Courbe == m_CourbeSelectionnee)
                    {
                        if (m_DessinEnCours != null)
                        {
                            m_DessinEnCours.Selectionne = false;
                        }
                        this.m_DessinEnCours = m_Dessins[i];
                        this.m_DessinEnCours.Selectionne = true;
                    }
                }
            }
            // CourbeSelectionnee is raised only when going from no selection to one, so a switch
            // from A to B raises neither event; AucuneCourbeSelectionnee is raised every time the
            // result is no selection.
            if (m_CourbeSelectionnee != null && serieOld == null)
            {
                if (CourbeSelectionnee != null)
                {
                    CourbeSelectionnee(this, new EventArgs());
                }
            }
            else if (m_CourbeSelectionnee == null)
            {
                if (AucuneCourbeSelectionnee != null)
                {
                    AucuneCourbeSelectionnee(this, new EventArgs());
                }
            }
        }

        #region Menu Contextuel

        /// <summary>
        /// Hides the curve and raises CacheCourbe so subscribers can follow the change; the curve
        /// stays in the list.
        /// </summary>
        private void CourbeCacher(Courbes.POBaseCourbe _courbe)
        {
            _courbe.Affiche = false;
            this.Invalidate();
            this.Update();
            if (this.CacheCourbe != null)
            {
                this.CacheCourbe(this, new Courbes.POEventCourbeArgs(_courbe));
            }
        }

        /// <summary>
        /// A modal dialog edits the curve's graphic parameters; cancelling leaves them untouched.
        /// </summary>
        private void CourbeProprietes(Courbes.POBaseCourbe _courbe)
        {
            Fensanix.Dialogues.PODlgParametresCourbe dlg = new Fensanix.Dialogues.PODlgParametresCourbe();
            dlg.Parametres = _courbe.ParametresGraphiques;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            _courbe.ParametresGraphiques = dlg.Parametres;
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Ouverture du menu contextuel : affiche les éléments correspondant à l'objet sous la souris
        /// </summary>
        private void EventMenuOutilsOpening(Object _sender, CancelEventArgs _args)
        {
            // Every item is hidden first, then only those that fit the object under the cursor are
            // shown again.
            Int32 i;
            for (i = 0; i < m_MenuContextuel.Items.Count; i++)
            {
                m_MenuContextuel.Items[i].Visible = false;
            }
            m_MCObjet = E_MCObjet.Aucun;
            // The image item is shown whenever the image lies under the cursor, whatever else is
            // found there.
            if (m_ImageFond != null && m_ImageFond.SiSourisAuDessus(this.PointToClient(Cursor.Position)))
            {
                m_MCImageFond.Visible = true;
            }
            // A synthetic right-button press reuses the drawing hit-test: it makes the drawing
            // under the cursor current, or clears the current drawing when nothing is hit.
            this.OutilSourisDown(new MouseEventArgs(MouseButtons.Right, 1, this.PointToClient(Cursor.Position).X, this.PointToClient(Cursor.Position).Y, 0));
            if (m_DessinEnCours != null)
            {
                m_MCObjet = E_MCObjet.Dessin;
            }
            // A curve under the cursor takes precedence over a drawing and becomes selected; when
            // several are hit, the last one in the list wins.
            for (i = 0; i < m_Courbes.Count; i++)
            {
                if (m_Courbes[i].Affiche && m_Courbes[i].SiSourisDessus(this.PointToClient(Cursor.Position)))
                {
                    if (m_Courbes[i] != m_CourbeSelectionnee)
                    {
                        this.ChangeCourbeSelectionnee(m_Courbes[i], false);
                        this.Invalidate();
                    }
                    m_MCObjet = E_MCObjet.Courbe;
                }
            }
            if (m_MCObjet == E_MCObjet.Aucun)
            {
                // After a right-button axis pan, m_DeltaSouris is still set and the menu is
                // suppressed.
                if (m_DeltaSouris != Point.Empty)
                {
                    _args.Cancel = true;
                    return;
                }
                if (m_ListMemoAvantZoom.Count > 0)
                {
                    m_MCRetourZoom.Visible = true;
                }
                // The axis under the cursor is recorded for the axis dialog; the general scale and
                // image items are shown anywhere in an empty area.
                switch (m_AfficheEchelle.SiSourisAuDessus(this.PointToClient(Cursor.Position)))
                {
                    case 1:
                        m_MCObjet = E_MCObjet.AxeHorizontal;
                        break;
                    case 2:
                        m_MCObjet = E_MCObjet.AxeGauche;
                        break;
                    case 3:
                        m_MCObjet = E_MCObjet.AxeDroit;
                        break;
                    case 0:
                        m_MCObjet = E_MCObjet.Aucun;
                        break;
                }
                m_MCAxe.Visible = true;
                m_MCGrille.Visible = true;
                m_MCEchelleCapteurs.Visible = true;
                m_MCEchelleOrthonorme.Visible = true;
                m_MCColler.Visible = true;
                return;
            }
            // Properties is offered for both curves and drawings.
            m_MCProprietes.Visible = true;
            if (m_MCObjet == E_MCObjet.Courbe || m_MCObjet == E_MCObjet.Dessin)
            {
                m_MCSupprimer.Visible = true;
            }
            if (m_MCObjet == E_MCObjet.Courbe)
            {
                m_MCCacher.Visible = true;
                m_MCEchelle.Visible = true;
                m_MCAdapteEchelle.Visible = true;
                m_MCSeparator1.Visible = true;
                m_MCSeparator2.Visible = true;
                // Smoothing is offered only for a POCourbe, with its check mark reflecting the
                // current setting.
                if (m_CourbeSelectionnee is Courbes.POCourbe)
                {
                    m_MCLisserCourbe.Visible = true;
                    m_MCLisserCourbe.Checked = ((Courbes.POCourbe)m_CourbeSelectionnee).ParametresGraphiques.CourbeLissee;
                }
                // The item is labelled with the scale the curve would move to.
                if (m_CourbeSelectionnee.Echelle == m_EchelleGauche)
                {
                    m_MCEchelle.Text = "Envoyer sur échelle droite";
                }
                else
                {
                    m_MCEchelle.Text = "Envoyer sur échelle gauche";
                }
                POSerie serie = m_CourbeSelectionnee.SerieOrdonnee;
                // The statistics are the series ValeurMaximale, ValeurMinimale and ValeurMoyenne,
                // formatted with their unit by the series Grandeur.
                m_MCValeurMaximale.Text = "Maximum  : " + serie.Grandeur.RetourneValeurUniteString(serie.ValeurMaximale);
                m_MCValeurMinimale.Text = "Minimum  : " + serie.Grandeur.RetourneValeurUniteString(serie.ValeurMinimale);
                m_MCMoyenne.Text = "Moyenne : " + serie.Grandeur.RetourneValeurUniteString(serie.ValeurMoyenne);
                m_MCValeurMaximale.Visible = true;
                m_MCValeurMinimale.Visible = true;
                m_MCMoyenne.Visible = true;
            }
        }

        /// <summary>
        /// Properties go to whichever object the menu was opened on.
        /// </summary>
        private void EventMenuOutilsProprietes(Object _sender, EventArgs _args)
        {
            if (m_MCObjet == E_MCObjet.Dessin)
            {
                this.OutilProprietes(m_DessinEnCours);
                return;
            }
            if (m_MCObjet == E_MCObjet.Courbe)
            {
                this.CourbeProprietes(m_CourbeSelectionnee);
            }
        }

        /// <summary>
        /// Réglage des axes (type d'échelle, bornes, orthonormé)
        /// </summary>
        private void EventMenuOutilsAxe(Object _sender, EventArgs _args)
        {
            // The old scale references are kept so curves and drawings can be moved onto the
            // replacement scales by identity.
            POEchelle ancienneEchelleGauche = m_EchelleGauche;
            POEchelle ancienneEchelleDroite = m_EchelleDroite;
            Fensanix.Dialogues.PODlgChoixEchelle dlg = new Fensanix.Dialogues.PODlgChoixEchelle(m_AfficheEchelle.ParametresAbscisse, m_AfficheEchelle.ParametresGauche, m_AfficheEchelle.ParametresDroite);
            // The static TabEchelle chooses the tab the dialog opens on; outside an axis it keeps
            // the value last set.
            switch (m_MCObjet)
            {
                case E_MCObjet.AxeHorizontal:
                    Fensanix.Dialogues.PODlgChoixEchelle.TabEchelle = Fensanix.Dialogues.PODlgChoixEchelle.E_Echelle.Abscisse;
                    break;
                case E_MCObjet.AxeGauche:
                    Fensanix.Dialogues.PODlgChoixEchelle.TabEchelle = Fensanix.Dialogues.PODlgChoixEchelle.E_Echelle.Gauche;
                    break;
                case E_MCObjet.AxeDroit:
                    Fensanix.Dialogues.PODlgChoixEchelle.TabEchelle = Fensanix.Dialogues.PODlgChoixEchelle.E_Echelle.Droite;
                    break;
            }
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The scale objects are replaced only when the dialog reports a change of scale type.
            if (dlg.TypeModifie)
            {
                String strMessage = "Echelle logarithmique impossible car il y a des valeurs inférieures ou égales à 0";
                Boolean bAbscissePositive = true;
                Boolean bGauchePositive = true;
                Boolean bDroitePositive = true;
                Int32 i;
                // Any curve whose abscissa minimum is 0 or less forbids a log abscissa, and an
                // ordinate minimum of 0 or less forbids a log axis on that curve's scale. A left
                // curve with minimum 0 blocks a log left axis but not a log right axis.
                for (i = 0; i < m_Courbes.Count; i++)
                {
                    if (m_Courbes[i].SerieOrdonnee.SerieAbscisse.ValeurMinimale <= 0)
                    {
                        bAbscissePositive = false;
                    }
                    if (m_Courbes[i].SerieOrdonnee.ValeurMinimale <= 0)
                    {
                        if (m_Courbes[i].Echelle == ancienneEchelleGauche)
                        {
                            bGauchePositive = false;
                        }
                        else
                        {
                            bDroitePositive = false;
                        }
                    }
                }
                // Type matrix: log X with log Y gives POEchelleLog, log X alone gives
                // POEchelleSemiLogAbscisse, log Y alone gives POEchelleSemiLogOrdonnee, and
                // neither gives a plain POEchelle.
                if (dlg.ParametresAbscisse.Logarithme)
                {
                    if (!bAbscissePositive)
                    {
                        MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK);
                        return;
                    }
                    if (dlg.ParametresGauche.Logarithme)
                    {
                        if (!bGauchePositive)
                        {
                            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK);
                            return;
                        }
                        m_EchelleGauche = new POEchelleLog();
                    }
                    else
                    {
                        m_EchelleGauche = new POEchelleSemiLogAbscisse();
                    }
                    if (dlg.ParametresDroite.Logarithme)
                    {
                        if (!bDroitePositive)
                        {
                            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK);
                            return;
                        }
                        m_EchelleDroite = new POEchelleLog();
                    }
                    else
                    {
                        m_EchelleDroite = new POEchelleSemiLogAbscisse();
                    }
                    // The new right scale is flagged as not on the left.
                    m_EchelleDroite.EstAGauche = false;
                }
                else
                {
                    if (dlg.ParametresGauche.Logarithme)
                    {
                        if (!bGauchePositive)
                        {
                            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK);
                            return;
                        }
                        m_EchelleGauche = new POEchelleSemiLogOrdonnee();
                    }
                    else
                    {
                        m_EchelleGauche = new POEchelle();
                    }
                    if (dlg.ParametresDroite.Logarithme)
                    {
                        if (!bDroitePositive)
                        {
                            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK);
                            return;
                        }
                        m_EchelleDroite = new POEchelleSemiLogOrdonnee();
                    }
                    else
                    {
                        m_EchelleDroite = new POEchelle();
                    }
                    m_EchelleDroite.EstAGauche = false;
                }
                // Curves, drawings, the axis renderer and the grid are all moved from the old left
                // scale to the new one.
                if (ancienneEchelleGauche != m_EchelleGauche)
                {
                    for (i = 0; i < m_Courbes.Count; i++)
                    {
                        if (m_Courbes[i].Echelle == ancienneEchelleGauche)
                        {
                            m_Courbes[i].Echelle = m_EchelleGauche;
                        }
                    }
                    for (i = 0; i < m_Dessins.Count; i++)
                    {
                        if (m_Dessins[i].Echelle == ancienneEchelleGauche)
                        {
                            m_Dessins[i].Echelle = m_EchelleGauche;
                        }
                    }
                    m_AfficheEchelle.EchelleGauche = m_EchelleGauche;
                    m_Grille.EchelleGauche = m_EchelleGauche;
                }
                if (ancienneEchelleDroite != m_EchelleDroite)
                {
                    for (i = 0; i < m_Courbes.Count; i++)
                    {
                        if (m_Courbes[i].Echelle == ancienneEchelleDroite)
                        {
                            m_Courbes[i].Echelle = m_EchelleDroite;
                        }
                    }
                    for (i = 0; i < m_Dessins.Count; i++)
                    {
                        if (m_Dessins[i].Echelle == ancienneEchelleDroite)
                        {
                            m_Dessins[i].Echelle = m_EchelleDroite;
                        }
                    }
                    m_AfficheEchelle.EchelleDroite = m_EchelleDroite;
                    m_Grille.EchelleDroite = m_EchelleDroite;
                }
            }
            // The parameters are applied even when the scale type did not change.
            m_AfficheEchelle.ParametresAbscisse = dlg.ParametresAbscisse;
            m_AfficheEchelle.ParametresDroite = dlg.ParametresDroite;
            m_AfficheEchelle.ParametresGauche = dlg.ParametresGauche;
            // Fresh scale objects have no bounds of their own, so a type change triggers a rescale
            // from the last series list, without repainting yet.
            if (dlg.TypeModifie || dlg.AutomatiqueActive)
            {
                this.SetMinMaxEchelle(m_Series, false);
            }
            if (dlg.ParametresGauche.Orthonorme)
            {
                m_EchelleGauche.Orthonorme = true;
                m_EchelleGauche.setVerticalPourOrthonorme();
            }
            // EventResize gives the scales their window geometry and repaints.
            this.EventResize(this, null);
            this.Invalidate();
            this.Update();
        }

        private void EventMenuOutilsGrille(Object _sender, EventArgs _args)
        {
            // The dialog receives the grid's parameters; the panel only repaints when it closes
            // with OK.
            Fensanix.Dialogues.PODlgChoixGrille dlg = new Fensanix.Dialogues.PODlgChoixGrille(m_Grille.Parametres);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.Invalidate();
                this.Update();
            }
        }

        private void EventMenuOutilsSupprimer(Object _sender, EventArgs _args)
        {
            // Deleting a fit model asks for confirmation and then requests deletion of its series;
            // any other drawing is removed at once without a question.
            if (m_MCObjet == E_MCObjet.Dessin)
            {
                if (m_DessinEnCours is Fensanixations.POBaseFensanixationGraphique)
                {
                    if (MessageBox.Show("Souhaitez-vous supprimer cette voie ?", "Attention!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                    this.OnDemandeSuppressionSerie(((Fensanixations.POBaseFensanixationGraphique)m_DessinEnCours).Serie);
                    return;
                }
                this.OutilSupprimer(m_DessinEnCours);
                return;
            }
            // A curve is never removed here; after confirmation the owner is asked to delete its
            // ordinate series.
            if (m_MCObjet == E_MCObjet.Courbe)
            {
                if (MessageBox.Show("Souhaitez-vous supprimer cette voie ?", "Attention!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                this.OnDemandeSuppressionSerie(m_CourbeSelectionnee.SerieOrdonnee);
            }
        }

        /// <summary>
        /// Acts only when the menu was opened on a curve.
        /// </summary>
        private void EventMenuOutilsCacher(Object _sender, EventArgs _args)
        {
            if (m_MCObjet == E_MCObjet.Courbe)
            {
                this.CourbeCacher(m_CourbeSelectionnee);
            }
        }

        /// <summary>
        /// Envoie la courbe sélectionnée sur l'autre échelle
        /// </summary>
        private void EventMenuOutilsEchelle(Object _sender, EventArgs _args)
        {
            // Moves the selected curve to the other scale; assumes a curve is selected.
            POEchelle ancienneEchelle = null;
            POEchelle nouvelleEchelle = null;
            if (m_CourbeSelectionnee.Echelle == m_EchelleGauche)
            {
                m_CourbeSelectionnee.Echelle = m_EchelleDroite;
                nouvelleEchelle = m_EchelleDroite;
                // The destination axis is shown if it was hidden.
                if (!m_AfficheEchelle.ParametresDroite.Afficher)
                {
                    m_AfficheEchelle.ParametresDroite.Afficher = true;
                }
                ancienneEchelle = m_EchelleGauche;
            }
            else
            {
                m_CourbeSelectionnee.Echelle = m_EchelleGauche;
                nouvelleEchelle = m_EchelleGauche;
                if (!m_AfficheEchelle.ParametresGauche.Afficher)
                {
                    m_AfficheEchelle.ParametresGauche.Afficher = true;
                }
                ancienneEchelle = m_EchelleDroite;
            }
            Int32 i;
            // Tools bound to the curve and its fit model follow it onto the new scale.
            for (i = 0; i < m_Dessins.Count; i++)
            {
                if (m_Dessins[i] is OutilsGraphe.POInterfaceOutilsCourbe)
                {
                    if (((OutilsGraphe.POInterfaceOutilsCourbe)m_Dessins[i]).GetCourbe() == m_CourbeSelectionnee)
                    {
                        m_Dessins[i].Echelle = nouvelleEchelle;
                    }
                }
                else if (m_Dessins[i] is Fensanixations.POBaseFensanixationGraphique && ((Fensanixations.POBaseFensanixationGraphique)m_Dessins[i]).Courbe == m_CourbeSelectionnee)
                {
                    m_Dessins[i].Echelle = nouvelleEchelle;
                }
            }
            // The source axis is hidden once no other curve uses it; with two curves on the left,
            // moving one keeps the left axis visible.
            Boolean bEchelleUtilisee = false;
            for (i = 0; i < m_Courbes.Count; i++)
            {
                if (m_Courbes[i] != m_CourbeSelectionnee && m_Courbes[i].Echelle == ancienneEchelle)
                {
                    bEchelleUtilisee = true;
                    break;
                }
            }
            if (!bEchelleUtilisee)
            {
                if (ancienneEchelle == m_EchelleDroite)
                {
                    m_AfficheEchelle.ParametresDroite.Afficher = false;
                }
                else
                {
                    m_AfficheEchelle.ParametresGauche.Afficher = false;
                }
            }
            // Each ordinate series and each ordinate's abscissa series is collected once, then
            // both scales are rescaled with a repaint.
            List<POSerie> series = new List<POSerie>();
            for (i = 0; i < m_Courbes.Count; i++)
            {
                if (!series.Contains(m_Courbes[i].SerieOrdonnee))
                {
                    series.Add(m_Courbes[i].SerieOrdonnee);
                }
                if (!series.Contains(m_Courbes[i].SerieOrdonnee.SerieAbscisse))
                {
                    series.Add(m_Courbes[i].SerieOrdonnee.SerieAbscisse);
                }
            }
            this.SetMinMaxEchelle(series, true);
        }

        /// <summary>
        /// Adapte l'échelle de la courbe sélectionnée à ses valeurs
        /// </summary>
        private void EventMenuOutilsAdapteEchelle(Object _sender, EventArgs _args)
        {
            // Nothing happens without a selected curve.
            if (m_CourbeSelectionnee == null)
            {
                return;
            }
            Double xMax = 0, xMin = 0, yMax = 0, yMin = 0;
            POSerie ordonnee = m_CourbeSelectionnee.SerieOrdonnee;
            POSerie abscisse = m_CourbeSelectionnee.SerieAbscisse;
            // With more than one value the measured minimum and maximum are used; otherwise the
            // series' ValeurBasse and ValeurHaute stand in, each converted through the Grandeur.
            if (ordonnee.Valeurs.Count > 1)
            {
                yMin = ordonnee.Grandeur.RetourneValeur(ordonnee.ValeurMinimale);
                yMax = ordonnee.Grandeur.RetourneValeur(ordonnee.ValeurMaximale);
            }
            else
            {
                yMin = ordonnee.Grandeur.RetourneValeur(ordonnee.ValeurBasse);
                yMax = ordonnee.Grandeur.RetourneValeur(ordonnee.ValeurHaute);
            }
            if (abscisse.Valeurs.Count > 1)
            {
                xMin = abscisse.Grandeur.RetourneValeur(abscisse.ValeurMinimale);
                xMax = abscisse.Grandeur.RetourneValeur(abscisse.ValeurMaximale);
            }
            else
            {
                xMin = abscisse.Grandeur.RetourneValeur(abscisse.ValeurBasse);
                xMax = abscisse.Grandeur.RetourneValeur(abscisse.ValeurHaute);
            }
            // Both X and Y bounds of the curve's own scale are set; the other scale keeps its X
            // bounds.
            m_CourbeSelectionnee.Echelle.GrandeurMin = new POPointDouble(xMin, yMin);
            m_CourbeSelectionnee.Echelle.GrandeurMax = new POPointDouble(xMax, yMax);
            m_AfficheEchelle.EchelleModifie();
            this.Invalidate();
            this.Update();
        }

        private void EventMenuEchelleCapteurs(Object _sender, EventArgs _args)
        {
            // Rescales from the last series list and repaints.
            this.SetMinMaxEchelle(m_Series, true);
        }

        private void EventMenuColler(Object _sender, EventArgs _args)
        {
            // Only signals the request; the subscriber provides the image.
            if (ColleImage != null)
            {
                ColleImage(this, new EventArgs());
            }
        }

        /// <summary>
        /// Restaure les échelles mémorisées avant le dernier zoom
        /// </summary>
        private void EventMenuRetourZoom(Object _sender, EventArgs _args)
        {
            // The last saved entry is popped, so repeated use steps back through successive zooms.
            if (m_ListMemoAvantZoom.Count > 0)
            {
                POMemoGrandeursZoom memo = m_ListMemoAvantZoom[m_ListMemoAvantZoom.Count - 1];
                m_EchelleGauche.GrandeurMin = memo.EchelleGaucheGrandeurMin;
                m_EchelleGauche.GrandeurMax = memo.EchelleGaucheGrandeurMax;
                m_EchelleDroite.GrandeurMin = memo.EchelleDroiteGrandeurMin;
                m_EchelleDroite.GrandeurMax = memo.EchelleDroiteGrandeurMax;
                m_ListMemoAvantZoom.Remove(memo);
                this.OutilsRepositionne();
                // The axis parameters are synced to the restored bounds so the axis dialog shows
                // them.
                this.m_AfficheEchelle.ParametresAbscisse.ValeurMaximale = m_EchelleGauche.GrandeurMax.X;
                this.m_AfficheEchelle.ParametresAbscisse.ValeurMinimale = m_EchelleGauche.GrandeurMin.X;
                this.m_AfficheEchelle.ParametresGauche.ValeurMaximale = m_EchelleGauche.GrandeurMax.Y;
                this.m_AfficheEchelle.ParametresGauche.ValeurMinimale = m_EchelleGauche.GrandeurMin.Y;
                this.m_AfficheEchelle.ParametresDroite.ValeurMaximale = m_EchelleDroite.GrandeurMax.Y;
                this.m_AfficheEchelle.ParametresDroite.ValeurMinimale = m_EchelleDroite.GrandeurMin.Y;
                this.m_AfficheEchelle.EchelleModifie();
                this.Invalidate();
                this.Update();
            }
        }

        private void EventMenuOutilsLisserCourbe(Object _sender, EventArgs _args)
        {
            // Acts only on a POCourbe chosen through the menu.
            if (m_MCObjet != E_MCObjet.Courbe)
            {
                return;
            }
            if (m_CourbeSelectionnee == null)
            {
                return;
            }
            if (!(m_CourbeSelectionnee is Courbes.POCourbe))
            {
                return;
            }
            Courbes.POCourbe courbe = m_CourbeSelectionnee as Courbes.POCourbe;
            // Smoothing is toggled and the points recomputed before the repaint and the change
            // notice.
            courbe.ParametresGraphiques.CourbeLissee = !courbe.ParametresGraphiques.CourbeLissee;
            courbe.CalculePoints(true);
            this.Invalidate();
            this.Update();
            this.OnGraphiqueModifie();
        }

        /// <summary>
        /// Ouvre la fenêtre de réglage de l'image de fond
        /// </summary>
        public void EventMenuOutilsReglageImage(Object _sender, EventArgs _args)
        {
            if (m_ImageFond == null)
            {
                return;
            }
            // While selected, the image receives all mouse events; EventDlgRegleImageFondClosed
            // clears the flag.
            m_ImageFond.Selectionne = true;
            // At most one settings dialog stays open: an existing one is closed before a new one
            // is created.
            foreach (Form fenetre in Application.OpenForms)
            {
                if (fenetre is Fensanix.Dialogues.PODlgRegleImageFond)
                {
                    fenetre.Close();
                    break;
                }
            }
            // The dialog is told whether the image is currently fixed (ImageFixe).
            Fensanix.Dialogues.PODlgRegleImageFond dlg = new Fensanix.Dialogues.PODlgRegleImageFond(m_ImageFond.TypeEchelle == POImageFond.E_TypeEchelle.ImageFixe);
            dlg.FormClosed += this.EventDlgRegleImageFondClosed;
            dlg.CommandeDimension += this.EventCmdDimension;
            dlg.CommandeRognage += this.EventCmdRognage;
            dlg.CommandeRetour += this.EventCmdRetour;
            dlg.CommandeSupprimer += this.EventCmdSupprimer;
            dlg.CommandeFixeAEchelle += this.EventCmdFixeAEchelle;
            dlg.CommandeIndependantEchelle += this.EventCmdIndependantEchelle;
            dlg.CommandeOuvrir += this.EventCmdOuvrir;
            dlg.CommandeTransparence += this.EventCmdTransparence;
            dlg.Transparence = m_ImageFond.Transparence;
            // The dialog is modeless, so the graph stays usable while it is open.
            dlg.Show();
        }

        public void EventMenuEchelleOrthonorme(Object _sender, EventArgs _args)
        {
            // The item text names the next action, and the left scale recomputes its vertical
            // range for the new mode.
            if (m_AfficheEchelle.ParametresGauche.Orthonorme)
            {
                m_MCEchelleOrthonorme.Text = "Activer l'échelle orthonormée";
                m_AfficheEchelle.ParametresGauche.Orthonorme = false;
                m_EchelleGauche.Orthonorme = false;
                m_EchelleGauche.setVerticalPourOrthonorme();
            }
            else
            {
                m_MCEchelleOrthonorme.Text = "Désactiver l'échelle orthonormée";
                m_AfficheEchelle.ParametresGauche.Orthonorme = true;
                // When the mode is enabled, the left axis parameters are first aligned on the
                // abscissa parameters.
                m_AfficheEchelle.ParametresGauche.RecopieParametresPourRepereOrthonorme(m_AfficheEchelle.ParametresAbscisse);
                m_EchelleGauche.Orthonorme = true;
                m_EchelleGauche.setVerticalPourOrthonorme();
            }
            // EventResize pushes the new geometry into both scales and repaints.
            this.EventResize(this, null);
            this.Invalidate();
            this.Update();
        }

        public void EventDlgRegleImageFondClosed(Object _sender, EventArgs _args)
        {
            // Once the dialog closes, mouse input returns to curves and drawings.
            if (m_ImageFond != null)
            {
                m_ImageFond.Selectionne = false;
            }
        }
        #endregion

        #region Gestion des outils

        private void SelectionneOutil(E_OutilEnCours _outil)
        {
            // Aucun restores the arrow and clears any pending tool.
            if (_outil == E_OutilEnCours.Aucun)
            {
                this.Cursor = Cursors.Arrow;
            }
            else
            {
                this.Cursor = Cursors.Cross;
                // Reticle, follower, tangent and double tangent appear as soon as they are chosen
                // rather than on a click.
                if (_outil == E_OutilEnCours.ReticuleLibre || _outil == E_OutilEnCours.Suiveur || _outil == E_OutilEnCours.Tangente || _outil == E_OutilEnCours.DoubleTangente)
                {
                    if (m_DessinEnCours != null)
                    {
                        m_DessinEnCours.Selectionne = false;
                    }

                    if (_outil == E_OutilEnCours.ReticuleLibre)
                    {
                        m_DessinEnCours = new OutilsGraphe.POOutilReticuleLibre(m_Courbes, m_EchelleGauche);
                    }
                    else if (_outil == E_OutilEnCours.Suiveur)
                    {
                        // The follower needs a selected curve; without one the method returns
                        // without creating a tool and without changing m_OutilEnCours.
                        if (m_CourbeSelectionnee == null)
                        {
                            return;
                        }
                        m_DessinEnCours = new OutilsGraphe.POOutilSuiveur(m_Courbes, m_CourbeSelectionnee);
                    }
                    else if (_outil == E_OutilEnCours.Tangente)
                    {
                        if (m_CourbeSelectionnee == null)
                        {
                            return;
                        }
                        m_DessinEnCours = new OutilsGraphe.POOutilTangente(m_Courbes, m_CourbeSelectionnee);
                    }
                    else if (_outil == E_OutilEnCours.DoubleTangente)
                    {
                        // The double tangent keeps the arrow cursor.
                        this.Cursor = Cursors.Arrow;
                        if (m_CourbeSelectionnee == null)
                        {
                            return;
                        }
                        // The double tangent uses the selected curve's scale and is added to
                        // m_Dessins at once, so it persists; the other immediate tools are
                        // transient.
                        m_DessinEnCours = new POOutilDoubleTangente(m_CourbeSelectionnee.Echelle, m_CourbeSelectionnee);
                        m_Dessins.Add(m_DessinEnCours);
                    }
                    m_DessinEnCours.Selectionne = true;
                    m_DessinEnCours.OutilRedessine += this.EventOutilRafraichit;
                    m_DessinEnCours.AjouteOutilListe += this.OutilAjouteDessin;
                    // Immediate tools leave no pending tool.
                    m_OutilEnCours = E_OutilEnCours.Aucun;
                    this.Refresh();
                    return;
                }
            }
            // Click-placed tools are only recorded here; OutilSourisDown builds them on the next
            // left click.
            m_OutilEnCours = _outil;

        }

        private void OutilSourisDown(MouseEventArgs _args)
        {

            // A pending tool reacts only to the left button; any other button leaves it waiting.
            if (m_OutilEnCours != E_OutilEnCours.Aucun)
            {
                if (_args.Button == MouseButtons.Left)
                {
                    if (m_DessinEnCours != null)
                    {
                        m_DessinEnCours.Selectionne = false;
                    }
                    POEchelle echelle;
                    // The tool goes on the selected curve's scale, otherwise on the left scale if
                    // that axis is shown, otherwise on the right scale.
                    echelle = m_CourbeSelectionnee != null ? m_CourbeSelectionnee.Echelle : null;
                    if (echelle == null)
                    {
                        echelle = m_AfficheEchelle.ParametresGauche.Afficher ? m_EchelleGauche : m_EchelleDroite;
                    }
                    switch (m_OutilEnCours)
                    {
                        case E_OutilEnCours.Etiquette:
                            m_DessinEnCours = new OutilsGraphe.POOutilEtiquette(_args.Location, echelle);
                            break;
                        case E_OutilEnCours.Repere:
                            m_DessinEnCours = new OutilsGraphe.POOutilRepere(_args.Location, echelle, m_CourbeSelectionnee);
                            break;
                        case E_OutilEnCours.Bulle:
                            m_DessinEnCours = new OutilsGraphe.POOutilBulle(_args.Location, echelle);
                            break;
                        case E_OutilEnCours.Loupe:
                            m_DessinEnCours = new OutilsGraphe.POOutilLoupe(echelle);
                            break;
                        case E_OutilEnCours.Distance:
                            m_DessinEnCours = new OutilsGraphe.POOutilDistance(_args.Location, echelle, m_CourbeSelectionnee);
                            break;
                        case E_OutilEnCours.Droite:
                            // A straight line is a distance tool with both distances hidden and
                            // its equation shown.
                            OutilsGraphe.POOutilDistance droite = new OutilsGraphe.POOutilDistance(_args.Location, echelle, m_CourbeSelectionnee);
                            droite.AfficheDistanceX = false;
                            droite.AfficheDistanceY = false;
                            droite.AfficheEquation = true;
                            m_DessinEnCours = droite;
                            break;
                    }
                    m_DessinEnCours.Selectionne = true;
                    m_DessinEnCours.OutilRedessine += this.EventOutilRafraichit;
                    // Labels, markers, bubbles, distances and lines get the press and are stored
                    // in m_Dessins; the magnifier gets the press but is not stored.
                    if (m_OutilEnCours != E_OutilEnCours.ReticuleLibre  && m_OutilEnCours != E_OutilEnCours.Loupe && m_OutilEnCours != E_OutilEnCours.Suiveur && m_OutilEnCours != E_OutilEnCours.Tangente)
                    {
                        m_DessinEnCours.EventMouseDown(this, _args);
                        m_Dessins.Add(m_DessinEnCours);
                    }
                    else if(m_OutilEnCours == E_OutilEnCours.Loupe)
                    {
                        m_DessinEnCours.EventMouseDown(this, _args);
                    }
                    if (m_DessinEnCours is OutilsGraphe.POInterfaceOutilsCourbe)
                    {
                        this.ConnectOutilSerie(m_DessinEnCours as OutilsGraphe.POInterfaceOutilsCourbe);
                    }
                    this.Invalidate();
                    this.Update();
                    // After placement the tool is no longer pending, and the change is reported.
                    this.SelectionneOutil(E_OutilEnCours.Aucun);
                    this.OnGraphiqueModifie();
                    return;
                }
            }
            else
            {
                // The current drawing gets priority, so overlapping drawings keep the one already
                // in use.
                if (m_DessinEnCours != null && m_DessinEnCours.SiSourisAuDessus(_args.Location))
                {
                    m_DessinEnCours.EventMouseDown(this, _args);
                    return;
                }
                Int32 i;
                // Otherwise the first listed drawing under the cursor becomes current and gets the
                // press.
                for (i = 0; i < m_Dessins.Count; i++)
                {
                    if (m_Dessins[i].SiSourisAuDessus(_args.Location))
                    {
                        if (m_DessinEnCours != null)
                        {
                            m_DessinEnCours.Selectionne = false;
                        }
                        m_DessinEnCours = m_Dessins[i];
                        m_DessinEnCours.Selectionne = true;

                        // Picking a fit model also selects its curve.
                        if (m_DessinEnCours is Fensanixations.POBaseFensanixationGraphique)
                        {
                            this.ChangeCourbeSelectionnee(((Fensanixations.POBaseFensanixationGraphique)m_DessinEnCours).Courbe, false);
                        }
                        m_DessinEnCours.EventMouseDown(this, _args);
                        return;
                    }
                }
                // A press on empty space deselects and clears the current drawing.
                if (m_DessinEnCours != null)
                {
                    m_DessinEnCours.Selectionne = false;
                }
                m_DessinEnCours = null;
            }
        }

        private void OutilSourisMove(MouseEventArgs _args)
        {
            // Called only when a current drawing exists.
            m_DessinEnCours.EventMouseMove(this, _args);
            if (m_DessinEnCours is Fensanixations.POBaseFensanixationGraphique)
            {
                // A dragged fit model defers the series recomputation to the timer tick, or to
                // mouse up, whichever comes first.
                this.m_TimerOutil.Start();
            }
            // A change is reported only while the tool is acting, such as during a drag, not on a
            // plain hover.
            if (m_DessinEnCours.ActionEnCours != OutilsGraphe.POBaseOutils.E_ActionEnCours.Aucune)
            {
                this.OnGraphiqueModifie();
            }
        }

        private void OutilSourisDblClique(MouseEventArgs _args)
        {
            // Same priority as the press: the current drawing first, then the first listed drawing
            // under the cursor, otherwise the current drawing is cleared.
            if (m_DessinEnCours != null && m_DessinEnCours.SiSourisAuDessus(_args.Location))
            {
                m_DessinEnCours.EventMouseDblClick(this, _args);
                this.OnGraphiqueModifie();
                return;
            }
            Int32 i;
            for (i = 0; i < m_Dessins.Count; i++)
            {
                if (m_Dessins[i].SiSourisAuDessus(_args.Location))
                {
                    if (m_DessinEnCours != null)
                    {
                        m_DessinEnCours.Selectionne = false;
                    }
                    m_DessinEnCours = m_Dessins[i];
                    m_DessinEnCours.Selectionne = true;
                    m_DessinEnCours.EventMouseDblClick(this, _args);
                    this.OnGraphiqueModifie();
                    return;
                }
            }
            if (m_DessinEnCours != null)
            {
                m_DessinEnCours.Selectionne = false;
            }
            m_DessinEnCours = null;
        }

        private void OutilAjouteDessin(Object _sender, OutilsGraphe.POEventListeOutilArgs _args)
        {
            // Drawings a tool asks to add are accepted only when they are POBaseObjetDessin; they
            // are hooked for repaints, listed and reported as a change.
            if (_args.Outil != null)
            {
                OutilsGraphe.POBaseObjetDessin dessin = _args.Outil as OutilsGraphe.POBaseObjetDessin;
                if(dessin == null)
                {
                    return;
                }
                _args.Outil.OutilRedessine += this.EventOutilRafraichit;
                if (dessin is OutilsGraphe.POInterfaceOutilsCourbe)
                {
                    this.ConnectOutilSerie(dessin as OutilsGraphe.POInterfaceOutilsCourbe);
                }
                m_Dessins.Add(dessin);
                this.OnGraphiqueModifie();
            }
        }

        /// <summary>
        /// Any drawing or the image can ask for a synchronous repaint.
        /// </summary>
        private void EventOutilRafraichit(Object _sender, EventArgs _args)
        {
            this.Invalidate();
            this.Update();
        }

        private void OutilProprietes(OutilsGraphe.POBaseOutils _dessin)
        {
            // Properties reuse the drawing's double-click handling, with a right-button event at
            // the current cursor position.
            _dessin.EventMouseDblClick(this, new MouseEventArgs(MouseButtons.Right, 1, this.PointToClient(Cursor.Position).X, this.PointToClient(Cursor.Position).Y, 0));
        }

        private void OutilSupprimer(OutilsGraphe.POBaseOutils _dessin)
        {
            // Drawings that are not listed are ignored; removing the current drawing also clears
            // m_DessinEnCours.
            if (!m_Dessins.Contains(_dessin))
            {
                return;
            }
            m_Dessins.Remove(_dessin);
            if (m_DessinEnCours == _dessin)
            {
                m_DessinEnCours = null;
            }
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// After a change of bounds, each drawing recomputes its screen coordinates and curve-bound
        /// tools their values.
        /// </summary>
        public void OutilsRepositionne()
        {
            Int32 i;
            for (i = 0; i < m_Dessins.Count; i++)
            {
                m_Dessins[i].ChangeCoordonneesEcran();
                if (m_Dessins[i] is OutilsGraphe.POInterfaceOutilsCourbe)
                {
                    ((OutilsGraphe.POInterfaceOutilsCourbe)m_Dessins[i]).MetAJour();
                }
            }
        }

        private void EventTimerOutilTick(Object _sender, EventArgs _args)
        {
            // Stopping first makes the timer one-shot, and the handler is also called directly on
            // mouse up.
            m_TimerOutil.Stop();
            if (m_DessinEnCours is Fensanixations.POBaseFensanixationGraphique)
            {
                ((Fensanixations.POBaseFensanixationGraphique)m_DessinEnCours).Serie.CalculeAPartirValeursAbscisses();
            }
        }

        private void ConnectOutilSerie(OutilsGraphe.POInterfaceOutilsCourbe _dessin)
        {
        }
        #endregion

        /// <summary>
        /// Crée une nouvelle par modélisation 
        /// </summary>
        /// <param name="_serie">serie de modélisation</param>
        public Courbes.POBaseCourbe CreerFensanixation(POSerieFensanixation _serie)
        {
            // The current drawing is deselected because the new model takes its place.
            if (m_DessinEnCours != null)
            {
                m_DessinEnCours.Selectionne = false;
            }

            // The fit curve starts on the left scale like any new curve.
            Courbes.POCourbeFensanixation courbe = new Courbes.POCourbeFensanixation(m_EchelleGauche);
            // A copy, as CreerCourbe takes: the defaults are shared by every graph's curves.
            POParametresGraphiquesCourbe param = new POParametresGraphiquesCourbe(POParametresGraphiquesCourbe.ObtientParametresDefaut(m_Courbes.Count + 1));
            // The fit is drawn as a thin solid line without markers.
            param.EpaisseurTrait = 1;
            param.TypePoint = POParametres.E_TypePointCourbe.Aucun;
            param.TypeLiaison = POParametres.E_TypeLiaisonCourbe.Solide; ;
            courbe.ParametresGraphiques = param;
            courbe.SerieOrdonnee = _serie;
            courbe.SerieAbscisse = _serie.SerieAbscisse;

            Fensanixations.POBaseFensanixationGraphique modele = null;

            // The model class follows the series' fit type; every model starts on the left scale.
            switch (_serie.TypeFensanixation)
            {
                case POFensanixationParametres.E_TypeFensanixation.Lineaire:
                    modele = new Fensanixations.POFensanixationLineaire(_serie,m_EchelleGauche);
                    break;
                case POFensanixationParametres.E_TypeFensanixation.Affine:
                    modele = new Fensanixations.POFensanixationAffine(_serie,m_EchelleGauche);
                    break;
                case POFensanixationParametres.E_TypeFensanixation.Carree:
                    modele = new Fensanixations.POFensanixationCarre(_serie,m_EchelleGauche);
                    break;
                case POFensanixationParametres.E_TypeFensanixation.ExpoCroissante:
                    modele = new Fensanixations.POFensanixationExpoCroissante(_serie,m_EchelleGauche);
                    break;
                case POFensanixationParametres.E_TypeFensanixation.ExpoDecroissante:
                    modele = new Fensanixations.POFensanixationExpoDecroissante(_serie,m_EchelleGauche);
                    break;
                case POFensanixationParametres.E_TypeFensanixation.Sinus:
                    modele = new Fensanixations.POFensanixationSinus(_serie,m_EchelleGauche);
                    break;
                case POFensanixationParametres.E_TypeFensanixation.Inverse:
                    modele = new Fensanixations.POFensanixationInverse(_serie,m_EchelleGauche);
                    break;
            }
            // A fit type with no matching model throws, so no half-built curve is added.
            if (modele == null)
            {
                throw new NullReferenceException();
            }
            modele.Selectionne = true;
            modele.OutilRedessine += this.EventOutilRafraichit;
            modele.Courbe = courbe;
            // Selection runs before the curve and model are listed, so the model lookup in
            // ChangeCourbeSelectionnee cannot find it; the current drawing and selected curve are
            // therefore set explicitly below.
            this.ChangeCourbeSelectionnee(courbe, false);
            m_Courbes.Add(courbe);
            m_Dessins.Add(modele);
            m_DessinEnCours = modele;
            m_CourbeSelectionnee = courbe;
            // The series takes its values from the model's RetourneResultat, so moving the model
            // changes the series.
            _serie.FonctionCalcul = modele.RetourneResultat;
            
            return courbe;
        }

        /// <summary>
        /// Sélectionne les valeurs min et max à partir respectivement du controle
        /// </summary>
        /// <param name="_echelle">1 = abcisse, 2 echelle Gauche, 3 echelle droite</param>
        public void SetValeursCourbesMinMax(Int32 _echelle)
        {
            // Nothing happens on an empty graph.
            if (m_Courbes.Count == 0)
            {
                return;
            }
            m_AfficheAcquisitionFond = false;
            // The sentinels start inverted: any real value lowers a minimum from Double.MaxValue
            // and raises a maximum from Double.MinValue.
            Double xMin = Double.MaxValue, xMax = Double.MinValue, yGaucheMax = Double.MinValue, yDroiteMax = Double.MinValue;
            Double yGaucheMin = Double.MaxValue, yDroiteMin = Double.MaxValue;

            // Any code other than 2 or 3, including 1, fits the abscissa only.
            if (_echelle != 2 && _echelle != 3)
            {
                if (m_AfficheEchelle.ParametresAbscisse.Automatique)
                {
                    // The X range spans every value of every displayed curve's abscissa after unit
                    // conversion; abscissas 0..5 and 2..8 give 0..8.
                    for (Int32 i = 0; i < m_Courbes.Count; i++)
                    {
                        if (m_Courbes[i].Affiche)
                        {
                            List<Double> serieAbscisse = m_Courbes[i].SerieAbscisse.Valeurs;
                            BraveRen.BraveRenGrandeur unite = m_Courbes[i].SerieAbscisse.Grandeur;
                            for (Int32 j = 0; j < serieAbscisse.Count; j++)
                            {
                                if (unite.RetourneValeur(serieAbscisse[j]) > xMax)
                                {
                                    xMax = unite.RetourneValeur(serieAbscisse[j]);
                                }
                                if (unite.RetourneValeur(serieAbscisse[j]) < xMin)
                                {
                                    xMin = unite.RetourneValeur(serieAbscisse[j]);
                                }
                            }
                        }
                    }
                    // With no values, or a single distinct value (xMax equal to xMin), the first
                    // curve's ValeurBasse and ValeurHaute are used so the range is never empty.
                    if (xMax == Double.MinValue | xMax == xMin)
                    {
                        xMin = m_Courbes[0].SerieAbscisse.Grandeur.RetourneValeur(m_Courbes[0].SerieAbscisse.ValeurBasse);
                        xMax = m_Courbes[0].SerieAbscisse.Grandeur.RetourneValeur(m_Courbes[0].SerieAbscisse.ValeurHaute);

                    }
                }
                else
                {
                    // In manual mode, the user's axis bounds are used as they stand.
                    xMin = m_AfficheEchelle.ParametresAbscisse.ValeurMinimale;
                    xMax = m_AfficheEchelle.ParametresAbscisse.ValeurMaximale;
                }
                // Both scales share the abscissa, so both receive the same X bounds.
                m_EchelleGauche.GrandeurMin = new POPointDouble(xMin, m_EchelleGauche.GrandeurMin.Y);
                m_EchelleGauche.GrandeurMax = new POPointDouble(xMax, m_EchelleGauche.GrandeurMax.Y);
                m_EchelleDroite.GrandeurMin = new POPointDouble(xMin, m_EchelleDroite.GrandeurMin.Y);
                m_EchelleDroite.GrandeurMax = new POPointDouble(xMax, m_EchelleDroite.GrandeurMax.Y);
            }
            else
            {
                if (_echelle == 1 | _echelle == 2)
                {
                    if (m_AfficheEchelle.ParametresGauche.Automatique)
                    {
                        for (Int32 i = 0; i < m_Courbes.Count; i++)
                        {
                            // Every displayed curve that is not on the right scale feeds the left
                            // range.
                            if (m_Courbes[i].Echelle != m_EchelleDroite && m_Courbes[i].Affiche)
                            {
                                List<Double> valeurs = m_Courbes[i].SerieOrdonnee.Valeurs;
                                BraveRen.BraveRenGrandeur unite = m_Courbes[i].SerieOrdonnee.Grandeur;
                                for (Int32 j = 0; j < valeurs.Count; j++)
                                {
                                    if (unite.RetourneValeur(valeurs[j]) > yGaucheMax)
                                    {
                                        yGaucheMax = unite.RetourneValeur(valeurs[j]);
                                    }
                                    if (unite.RetourneValeur(valeurs[j]) < yGaucheMin)
                                    {
                                        yGaucheMin = unite.RetourneValeur(valeurs[j]);
                                    }
                                }
                                // While no value has been seen, the current curve's ValeurBasse
                                // and ValeurHaute stand in for the range.
                                if (yGaucheMax == Double.MinValue)
                                {
                                    yGaucheMin = m_Courbes[i].SerieOrdonnee.Grandeur.RetourneValeur(m_Courbes[i].SerieOrdonnee.ValeurBasse);
                                    yGaucheMax = m_Courbes[i].SerieOrdonnee.Grandeur.RetourneValeur(m_Courbes[i].SerieOrdonnee.ValeurHaute);
                                }
                            }
                        }
                    }
                    else
                    {
                        yGaucheMin = m_AfficheEchelle.ParametresGauche.ValeurMinimale;
                        yGaucheMax = m_AfficheEchelle.ParametresGauche.ValeurMaximale;
                    }
                    m_EchelleGauche.GrandeurMin = new POPointDouble(m_EchelleDroite.GrandeurMin.X, yGaucheMin);
                    m_EchelleGauche.GrandeurMax = new POPointDouble(m_EchelleGauche.GrandeurMax.X, yGaucheMax);
                }
                if (_echelle == 1 | _echelle == 3)
                {
                    if (m_AfficheEchelle.ParametresDroite.Automatique)
                    {
                        for (Int32 i = 0; i < m_Courbes.Count; i++)
                        {
                            // Every displayed curve that is not on the left scale feeds the right
                            // range, with the same fallback.
                            if (m_Courbes[i].Echelle != m_EchelleGauche && m_Courbes[i].Affiche)
                            {
                                List<Double> valeurs = m_Courbes[i].SerieOrdonnee.Valeurs;
                                BraveRen.BraveRenGrandeur unite = m_Courbes[i].SerieOrdonnee.Grandeur;
                                for (Int32 j = 0; j < valeurs.Count; j++)
                                {
                                    if (unite.RetourneValeur(valeurs[j]) > yDroiteMax)
                                    {
                                        yDroiteMax = unite.RetourneValeur(valeurs[j]);
                                    }
                                    if (unite.RetourneValeur(valeurs[j]) < yDroiteMin)
                                    {
                                        yDroiteMin = unite.RetourneValeur(valeurs[j]);
                                    }
                                }
                                if (yDroiteMax == Double.MinValue)
                                {
                                    yDroiteMin = m_Courbes[i].SerieOrdonnee.Grandeur.RetourneValeur(m_Courbes[i].SerieOrdonnee.ValeurBasse);
                                    yDroiteMax = m_Courbes[i].SerieOrdonnee.Grandeur.RetourneValeur(m_Courbes[i].SerieOrdonnee.ValeurHaute);
                                }
                            }
                        }
                    }
                    else
                    {
                        yDroiteMin = m_AfficheEchelle.ParametresDroite.ValeurMinimale;
                        yDroiteMax = m_AfficheEchelle.ParametresDroite.ValeurMaximale;
                    }
                    m_EchelleDroite.GrandeurMin = new POPointDouble(m_EchelleDroite.GrandeurMin.X, yDroiteMin);
                    m_EchelleDroite.GrandeurMax = new POPointDouble(m_EchelleDroite.GrandeurMax.X, yDroiteMax);
                }
            }
            // The axes are refreshed and live points allowed again before a synchronous repaint.
            m_AfficheEchelle.EchelleModifie();
            m_AfficheAcquisitionFond = true;
            this.Invalidate();
            this.Update();
        }

        public void SetMinMaxEchelle(List<POSerie> _series, Boolean _rafraichir)
        {
            m_AfficheAcquisitionFond = false;
            // The list is kept for the full-sensor-scale item and the axis dialog; null is
            // accepted.
            m_Series = _series;
            Boolean bFond = false;
            // The same inverted sentinels as in SetValeursCourbesMinMax; any bound still at its
            // sentinel afterwards keeps the scale's current value.
            Double valeurBasse = 0, valeurmHaute = 0, xMin = Double.MaxValue, yGaucheMin = Double.MaxValue, xMax = Double.MinValue, yGaucheMax = Double.MinValue, yDroiteMin = Double.MaxValue, yDroiteMax = Double.MinValue;
            Boolean bCourbeAffichee = false;
            Int32 i;
            // Test s'il y a des courbes affichées
            for (i = 0; i < m_Courbes.Count; i++)
            {
                if (m_Courbes[i].Affiche)
                {
                    bCourbeAffichee = true;
                    break;
                }
            }
            // Si pas de courbe affichée
            if (!bCourbeAffichee)
            {
                // With no displayed curve, the series ranges decide the bounds instead of the
                // curves.
                if (_series != null)
                {
                    for (i = 0; i < _series.Count; i++)
                    {
                        // The ranges used are ValeurBasse and ValeurHaute, not the measured
                        // extremes.
                        valeurBasse = _series[i].Grandeur.RetourneValeur(_series[i].ValeurBasse);
                        valeurmHaute = _series[i].Grandeur.RetourneValeur(_series[i].ValeurHaute);
                        // Abscissa series feed X; every other series feeds the left range.
                        if (_series[i].AffectationAbscisse)
                        {
                            if (m_AfficheEchelle.ParametresAbscisse.Automatique)
                            {
                                if (valeurBasse < xMin)
                                {
                                    xMin = valeurBasse;
                                }
                                if (valeurmHaute > xMax)
                                {
                                    xMax = valeurmHaute;
                                }
                            }
                            else
                            {
                                xMin = m_AfficheEchelle.ParametresAbscisse.ValeurMinimale;
                                xMax = m_AfficheEchelle.ParametresAbscisse.ValeurMaximale;
                            }
                        }
                        else
                        {
                            if (m_AfficheEchelle.ParametresGauche.Automatique)
                            {
                                if (valeurBasse < yGaucheMin)
                                {
                                    yGaucheMin = valeurBasse;
                                }
                                if (valeurmHaute > yGaucheMax)
                                {
                                    yGaucheMax = valeurmHaute;
                                }
                            }
                            else
                            {
                                // In manual mode, the left and right ordinates both take the
                                // user's axis bounds.
                                yGaucheMin = m_AfficheEchelle.ParametresGauche.ValeurMinimale;
                                yGaucheMax = m_AfficheEchelle.ParametresGauche.ValeurMaximale;
                                yDroiteMin = m_AfficheEchelle.ParametresDroite.ValeurMinimale;
                                yDroiteMax = m_AfficheEchelle.ParametresDroite.ValeurMaximale;
                            }
                        }
                    }
                    // Any bound still at its sentinel keeps the scale's current value; one that
                    // moved marks bFond.
                    if (xMin == Double.MaxValue)
                    {
                        xMin = m_EchelleGauche.GrandeurMin.X;
                    }
                    else
                    {
                        bFond = true;
                    }
                    if (yGaucheMin == Double.MaxValue)
                    {
                        yGaucheMin = m_EchelleGauche.GrandeurMin.Y;
                    }
                    else
                    {
                        bFond = true;
                    }
                    if (xMax == Double.MinValue)
                    {
                        xMax = m_EchelleGauche.GrandeurMax.X;
                    }
                    else
                    {
                        bFond = true;
                    }
                    if (yGaucheMax == Double.MinValue)
                    {
                        yGaucheMax = m_EchelleGauche.GrandeurMax.Y;
                    }
                    else
                    {
                        bFond = true;
                    }
                    if (yDroiteMax == Double.MinValue)
                    {
                        yDroiteMax = m_EchelleDroite.GrandeurMax.Y;

                    }
                    else
                    {
                        bFond = true;
                    }
                    if (yDroiteMin == Double.MaxValue)
                    {
                        yDroiteMin = m_EchelleDroite.GrandeurMin.Y;
                    }
                    else
                    {
                        bFond = true;
                    }
                    m_EchelleGauche.GrandeurMin = new POPointDouble(xMin, yGaucheMin);
                    m_EchelleGauche.GrandeurMax = new POPointDouble(xMax, yGaucheMax);
                    m_EchelleDroite.GrandeurMin = new POPointDouble(xMin, yDroiteMin);
                    m_EchelleDroite.GrandeurMax = new POPointDouble(xMax, yDroiteMax);
                }
                else
                {
                    // With neither displayed curves nor series, the bounds are copied from the
                    // axis parameters.
                    m_EchelleGauche.GrandeurMin = new POPointDouble(this.m_AfficheEchelle.ParametresAbscisse.ValeurMinimale, this.m_AfficheEchelle.ParametresGauche.ValeurMinimale);
                    m_EchelleGauche.GrandeurMax = new POPointDouble(this.m_AfficheEchelle.ParametresAbscisse.ValeurMaximale, this.m_AfficheEchelle.ParametresGauche.ValeurMaximale);
                    m_EchelleDroite.GrandeurMin = new POPointDouble(this.m_AfficheEchelle.ParametresAbscisse.ValeurMinimale, this.m_AfficheEchelle.ParametresDroite.ValeurMinimale);
                    m_EchelleDroite.GrandeurMax = new POPointDouble(this.m_AfficheEchelle.ParametresAbscisse.ValeurMaximale, this.m_AfficheEchelle.ParametresDroite.ValeurMaximale);
                }
            }
            else
            {
                Double gaucheMin = 0, gaucheMax = 0;
                Boolean gaucheActif = false;
                for (i = 0; i < m_Courbes.Count; i++)
                {
                    // Fit curves (POCourbeFensanixation) are left out so a model never widens the
                    // axes beyond the measured data.
                    if (m_Courbes[i].Affiche && !(m_Courbes[i] is Courbes.POCourbeFensanixation))
                    {
                        // Each displayed curve's abscissa range widens X in automatic mode.
                        if (m_Courbes[i].SerieAbscisse != null)
                        {
                            valeurBasse = m_Courbes[i].SerieAbscisse.Grandeur.RetourneValeur(m_Courbes[i].SerieAbscisse.ValeurBasse);
                            valeurmHaute = m_Courbes[i].SerieAbscisse.Grandeur.RetourneValeur(m_Courbes[i].SerieAbscisse.ValeurHaute);
                            if (m_AfficheEchelle.ParametresAbscisse.Automatique)
                            {
                                if (valeurBasse < xMin)
                                {
                                    xMin = valeurBasse;
                                }
                                if (valeurmHaute > xMax)
                                {
                                    xMax = valeurmHaute;
                                }
                            }
                            else
                            {
                                xMin = m_AfficheEchelle.ParametresAbscisse.ValeurMinimale;
                                xMax = m_AfficheEchelle.ParametresAbscisse.ValeurMaximale;
                            }
                        }
                        // Left-scale curves widen the left range; any other curve widens the right
                        // range.
                        if (m_Courbes[i].Echelle == m_EchelleGauche)
                        {
                            gaucheActif = true;
                            gaucheMin = m_Courbes[i].SerieOrdonnee.Grandeur.RetourneValeur(m_Courbes[i].SerieOrdonnee.ValeurBasse);
                            gaucheMax = m_Courbes[i].SerieOrdonnee.Grandeur.RetourneValeur(m_Courbes[i].SerieOrdonnee.ValeurHaute);
                            if (m_AfficheEchelle.ParametresGauche.Automatique)
                            {
                                if (gaucheMin < yGaucheMin)
                                {
                                    yGaucheMin = gaucheMin;
                                }
                                if (gaucheMax > yGaucheMax)
                                {
                                    yGaucheMax = gaucheMax;
                                }
                            }
                            else
                            {
                                yGaucheMin = m_AfficheEchelle.ParametresGauche.ValeurMinimale;
                                yGaucheMax = m_AfficheEchelle.ParametresGauche.ValeurMaximale;
                            }
                        }
                        else
                        {
                            gaucheMin = m_Courbes[i].SerieOrdonnee.Grandeur.RetourneValeur(m_Courbes[i].SerieOrdonnee.ValeurBasse);
                            gaucheMax = m_Courbes[i].SerieOrdonnee.Grandeur.RetourneValeur(m_Courbes[i].SerieOrdonnee.ValeurHaute);
                            if (m_AfficheEchelle.ParametresDroite.Automatique)
                            {
                                if (gaucheMin < yDroiteMin)
                                {
                                    yDroiteMin = gaucheMin;
                                }
                                if (gaucheMax > yDroiteMax)
                                {
                                    yDroiteMax = gaucheMax;
                                }
                            }
                            else
                            {
                                yDroiteMin = m_AfficheEchelle.ParametresDroite.ValeurMinimale;
                                yDroiteMax = m_AfficheEchelle.ParametresDroite.ValeurMaximale;
                            }
                        }
                    }
                }
                // Untouched sentinels fall back to the current bounds, as in the first branch.
                if (xMin == Double.MaxValue)
                {
                    xMin = m_EchelleGauche.GrandeurMin.X;
                }
                else
                {
                    bFond = true;
                }
                if (xMax == Double.MinValue)
                {
                    xMax = m_EchelleGauche.GrandeurMax.X;
                }
                else
                {
                    bFond = true;
                }
                if (yGaucheMin == Double.MaxValue)
                {
                    yGaucheMin = m_EchelleGauche.GrandeurMin.Y;
                }
                else
                {
                    bFond = true;
                }
                if (yGaucheMax == Double.MinValue)
                {
                    yGaucheMax = m_EchelleGauche.GrandeurMax.Y;
                }
                else
                {
                    bFond = true;
                }
                if (yDroiteMin == Double.MaxValue)
                {
                    yDroiteMin = m_EchelleDroite.GrandeurMin.Y;
                }
                else
                {
                    bFond = true;
                }
                if (yDroiteMax == Double.MinValue)
                {
                    yDroiteMax = m_EchelleDroite.GrandeurMax.Y;

                }
                else
                {
                    bFond = true;
                }
                // The left scale is written only when at least one displayed non-fit curve is on
                // it; the right scale is always written from its own range.
                if (gaucheActif)
                {
                    m_EchelleGauche.GrandeurMin = new POPointDouble(xMin, yGaucheMin);
                    m_EchelleGauche.GrandeurMax = new POPointDouble(xMax, yGaucheMax);
                }
                else
                {
                    m_EchelleDroite.GrandeurMin = new POPointDouble(xMin, yGaucheMin);
                    m_EchelleDroite.GrandeurMax = new POPointDouble(xMax, yGaucheMax);
                }
                m_EchelleDroite.GrandeurMin = new POPointDouble(xMin, yDroiteMin);
                m_EchelleDroite.GrandeurMax = new POPointDouble(xMax, yDroiteMax);
            }
            if (!bFond && this.m_ImageFond != null)
            {
                xMin = m_ImageFond.Points[0].X;
                xMax = m_ImageFond.Points[4].X;
                yGaucheMin = m_ImageFond.Points[0].Y;
                yGaucheMax = m_ImageFond.Points[4].X;
                yDroiteMin = m_ImageFond.Points[0].Y;
                yDroiteMax = m_ImageFond.Points[4].Y;
            }
            // Tools are repositioned after the bounds change.
            this.OutilsRepositionne();
            // The axis parameters are synced to the new bounds so dialogs show them.
            this.m_AfficheEchelle.ParametresAbscisse.ValeurMaximale = m_EchelleGauche.GrandeurMax.X;
            this.m_AfficheEchelle.ParametresAbscisse.ValeurMinimale = m_EchelleGauche.GrandeurMin.X;
            this.m_AfficheEchelle.ParametresGauche.ValeurMaximale = m_EchelleGauche.GrandeurMax.Y;
            this.m_AfficheEchelle.ParametresGauche.ValeurMinimale = m_EchelleGauche.GrandeurMin.Y;
            this.m_AfficheEchelle.ParametresDroite.ValeurMaximale = m_EchelleDroite.GrandeurMax.Y;
            this.m_AfficheEchelle.ParametresDroite.ValeurMinimale = m_EchelleDroite.GrandeurMin.Y;
            this.m_AfficheEchelle.EchelleModifie();
            this.m_AfficheAcquisitionFond = true;
            // Callers that repaint on their own pass false.
            if (_rafraichir)
            {
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// Imprime la page
        /// </summary>
        public void Imprimer(System.Drawing.Printing.PrintPageEventArgs _args, Int32 _hauteurTitre)
        {
            Graphics graph = _args.Graphics;
            // Screen painting is detached while the shared scales hold page coordinates.
            this.Paint -= m_PaintHandler;
            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

           
            Rectangle rectangle = _args.MarginBounds;
            // The print zone is the margin box inset by 10 px, with room for the title; margins at
            // (100,100) of 650×900 with a 30 px title give (110,140,630,850), origin (110,990).
            Rectangle zoneImpression = new Rectangle(rectangle.Left + 10, _args.MarginBounds.Top + 10 + _hauteurTitre, _args.MarginBounds.Width - 20, _args.MarginBounds.Height - (20 + _hauteurTitre));
            m_EchelleGauche.FenetreOrigine = new Point(zoneImpression.Left, zoneImpression.Bottom);
            m_EchelleGauche.FenetreSize = zoneImpression.Size;
            m_EchelleDroite.FenetreOrigine = new Point(zoneImpression.Left, zoneImpression.Bottom);
            m_EchelleDroite.FenetreSize = zoneImpression.Size;
            // The scales are mapped to page coordinates before anything is drawn.
            m_AfficheEchelle.EchelleModifie();
            if (m_ImageFond != null)
            {
                m_ImageFond.ChangeTailleFenetre(m_EchelleGauche.FenetreOrigine, m_EchelleGauche.FenetreSize);
            }
            m_Grille.AfficheFondGrille(graph);
            if (this.m_ImageFond != null)
            {
                this.m_ImageFond.Draw(graph);
            }
            m_Grille.AfficheGrille(graph);
            m_AfficheEchelle.AfficheEchelle(graph);
            // The legend is printed 14 px above the zone, with the same "Name(unit)" format as on
            // screen.
            Point rapport = new Point(zoneImpression.Left, zoneImpression.Top - 14);
            Boolean bAbscisse = false;
            for (Int32 i = 0; i < m_Courbes.Count; i++)
            {
                if (m_Courbes[i].Affiche)
                {
                    String strNom = (i > 0 ? ", " : "") + m_Courbes[i].SerieOrdonnee.Nom + "(" + m_Courbes[i].SerieOrdonnee.Grandeur.SymboleUnite + ")";
                    Font police = new Font("Arial", 8f);
                    _args.Graphics.DrawString(strNom, police, new SolidBrush(m_Courbes[i].ParametresGraphiques.ColorPoint), rapport);
                    rapport.X += Convert.ToInt32(_args.Graphics.MeasureString(strNom, police).Width);
                    if (!bAbscisse)
                    {
                        // The abscissa unit is printed near the zone's bottom-right corner.
                        _args.Graphics.DrawString("(" + m_Courbes[i].SerieAbscisse.Grandeur.SymboleUnite + ")", police, new SolidBrush(Color.Black), new Point(zoneImpression.Right + 5, zoneImpression.Bottom - 10));
                    }
                }
            }
            // Each curve is recomputed and printed with Selectionne set, then set back unless it
            // is the selected curve.
            for (Int32 i = 0; i < m_Courbes.Count; i++)
            {
                m_Courbes[i].Selectionne = true;
                m_Courbes[i].CalculePoints(true);
                m_Courbes[i].AfficheCourbe(graph);
                if (m_Courbes[i] != m_CourbeSelectionnee)
                {
                    m_Courbes[i].Selectionne = false;
                }
            }

            // Drawings print unselected, and the current one is reselected afterwards.
            for (Int32 i = 0; i < m_Dessins.Count; i++)
            {
                if (m_Dessins[i] == m_DessinEnCours)
                {
                    m_Dessins[i].Selectionne = false;
                }
                m_Dessins[i].ChangeCoordonneesEcran();
                m_Dessins[i].Draw(graph);
                if (m_Dessins[i] == m_DessinEnCours)
                {
                    m_Dessins[i].Selectionne = true;
                }
            }
            // Screen painting is restored, and EventResize maps the scales back to the panel.
            this.Paint += m_PaintHandler;
            this.EventResize(this, _args);
        }

        protected void OnGraphiqueModifie()
        {
            // Raises GraphiqueModifie when it has subscribers.
            if (GraphiqueModifie != null)
            {
                GraphiqueModifie(this, new EventArgs());
            }
        }

        protected void OnDemandeSuppressionSerie(PODonnees.POSerie _serie )
        {
            // Wraps the series in a POEventBAArgs for the deletion request.
            if (DemandeSuppressionSerie != null)
            {
                DemandeSuppressionSerie(this, new Fensanix.Controles.POEventBAArgs(_serie));
            }
        }

        public void MemoriseAvantZoom()
        {
            // The bounds are copied into new points, so later changes to the scales do not alter
            // the saved entry.
            POMemoGrandeursZoom memo = new POMemoGrandeursZoom(new POPointDouble(m_EchelleGauche.GrandeurMin.X, m_EchelleGauche.GrandeurMin.Y),
                                                               new POPointDouble(m_EchelleGauche.GrandeurMax.X, m_EchelleGauche.GrandeurMax.Y),
                                                               new POPointDouble(m_EchelleDroite.GrandeurMin.X, m_EchelleDroite.GrandeurMin.Y),
                                                               new POPointDouble(m_EchelleDroite.GrandeurMax.X, m_EchelleDroite.GrandeurMax.Y));
            // Appended to the end, where EventMenuRetourZoom pops it.
            this.m_ListMemoAvantZoom.Add(memo);
        }

        #region Claviers et outils

        
        /// <summary>
        /// Constant Codes possibles dans m_ActionSourisEnCours
        /// </summary>
        private enum E_ActionSouris
        {
            Aucune,
            /// <summary>
            /// Translation values come from right-button presses on an axis and Change values from
            /// left-button presses; EventMouseMove maps them to TranslateEchelle and DilateEchelle.
            /// </summary>
            TranslationAxeGauche,
            TranslationAxeDroit,
            TranslationAxeAbsisse,
            ChangeAxeGauche,
            ChangeAxeDroit,
            ChangeAxeAbscisse
        }

        /// <summary>
        /// Code de l'objet associé au menu contectuel
        /// </summary>
        private enum E_MCObjet
        {
            /// <summary>
            /// Aucun also stands for empty space, where the general scale items are shown.
            /// </summary>
            Aucun,
            Courbe,
            AxeGauche,
            AxeDroit,
            AxeHorizontal,
            /// <summary>
            /// Set when the synthetic press finds a drawing and no curve overrides it.
            /// </summary>
            Dessin,
            FondGrille
        }

        /// <summary>
        /// Enumeration des outils
        /// </summary>
        public enum E_OutilEnCours
        {
            Aucun,
            /// <summary>
            /// Suiveur, ReticuleLibre, Tangente and DoubleTangente are created when chosen; the
            /// others wait for a left click.
            /// </summary>
            Suiveur,
            ReticuleLibre,
            Etiquette,
            Bulle,
            Repere,
            Loupe,
            Droite,
            Distance,
            Tangente,
            DoubleTangente
        }
        #endregion
    }
}
