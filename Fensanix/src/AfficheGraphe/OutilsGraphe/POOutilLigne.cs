using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;
using DaltaTec;


namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    /// <summary>
    /// Outil de dessin d'une ligne.
    /// </summary>
    [Serializable()]
    class POOutilLigne : POBaseObjetDessin
    {
        /// <summary>
        /// Couleur du stylo pour tracer la courbe.
        /// </summary>
        private Color m_CouleurStylo = Color.Black;
        /// <summary>
        /// Couleur du stylo pour tracer la courbe.
        /// </summary>
        public Color CouleurStylo
        {
            get { return m_CouleurStylo; }
            set { m_CouleurStylo = value; }
        }

        /// <summary>
        /// Style du stylo pour tracer la courbe.
        /// </summary>
        private DashStyle m_StyleStylo = DashStyle.Solid;
        /// <summary>
        /// Style du stylo pour tracer la courbe.
        /// </summary>
        public DashStyle StyleStylo
        {
            get { return m_StyleStylo; }
            set { m_StyleStylo = value; }
        }

        /// <summary>
        /// Epaisseur du stylo.
        /// </summary>
        private int m_EpaisseurStylo = 1;
        /// <summary>
        /// Epaisseur du stylo.
        /// </summary>
        public int EpaisseurStylo
        {
            get { return m_EpaisseurStylo; }
            set { m_EpaisseurStylo = value; }
        }

        /// <summary>
        /// Définit si une flèche doit apparaître du côté origine.
        /// </summary>
        private bool m_FlecheDebut = false;
        /// <summary>
        /// Définit si une flèche doit apparaître du côté origine.
        /// </summary>
        public bool FlecheDebut
        {
            get { return m_FlecheDebut; }
            set { m_FlecheDebut = value; }
        }

        /// <summary>
        /// Définit si une flèche doit apparaître du côté fin.
        /// </summary>
        private bool m_FlecheFin = false;
        /// <summary>
        /// Définit si une flèche doit apparaître du côté fin.
        /// </summary>
        public bool FlecheFin
        {
            get { return m_FlecheFin; }
            set { m_FlecheFin = value; }
        }

        /// <summary>
        /// Taille des flèches
        /// </summary>
        private int m_TailleFleche = 4;
        /// <summary>
        /// Taille des flèches.
        /// </summary>
        public int TailleFleche
        {
            get { return m_TailleFleche; }
            set { m_TailleFleche = value; }
        }

        /// <summary>
        /// Coefficient de l'équation y = a * x + b.
        /// </summary>
        private double m_Coefficient;
        /// <summary>
        /// Coefficient de l'équation y = a * x + b.
        /// </summary>
        public double Coefficient
        {
            get { return m_Coefficient; }
            set { m_Coefficient = value; }
        }

        /// <summary>
        /// Ordonnée de l'équation.
        /// </summary>
        private double m_Ordonnee;
        /// <summary>
        /// Ordonnée de l'équation.
        /// </summary>
        public double Ordonnee
        {
            get { return m_Ordonnee; }
            set { m_Ordonnee = value; }
        }


        /// <summary>
        /// Constructeur avec paramètres.
        /// </summary>
        /// <param name="_depart">Coordonnée de départ.</param>
        /// <param name="_fin">Coordonnée de fin.</param>
        public POOutilLigne(Point _depart, Point _fin, POEchelle _echelle)
            : base(2, _echelle)
        {
            m_PointsEcran[0] = _depart;
            m_PointsEcran[1] = _fin;
            // The pixel ends are converted to graph values first, because the intercept below is
            // read from the value points.
            ChangeCoordonneesValeur();
            m_Coefficient = 0;
            // Starts as a horizontal line through the first point; CalculeEquation recomputes it
            // once the line is moved.
            m_Ordonnee = Points[0].Y;
        }
        /// <summary>
        /// Constructeur spécifique de désérialisation.
        /// </summary>
        /// <param name="_info">S'il y a encodage, données à encoder.</param>
        /// <param name="_context">Contexte de sérialisation.</param>
        public POOutilLigne(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Slope and intercept are not saved; only the pen and arrows are, and they are read
            // with the same keys as GetObjectData.
            m_CouleurStylo = (Color)_info.GetValue("StyloCouleur", typeof(Color));
            m_StyleStylo = (DashStyle)_info.GetValue("StyloStyle", typeof(DashStyle));
            m_EpaisseurStylo = _info.GetInt32("StyloEpaisseur");
            m_FlecheDebut = _info.GetBoolean("FlecheDebut");
            m_FlecheFin = _info.GetBoolean("FlecheFin");
            m_TailleFleche = _info.GetInt32("FlecheTaille");
        }
        /// <summary>
        /// Gère la sérialisation.
        /// </summary>
        /// <param name="_info">S'il y a encodage, données à encoder.</param>
        /// <param name="_context">Contexte de sérialisation.</param>
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("StyloCouleur", m_CouleurStylo, typeof(Color));
            _info.AddValue("StyloStyle", m_StyleStylo, typeof(DashStyle));
            _info.AddValue("StyloEpaisseur", m_EpaisseurStylo);
            _info.AddValue("FlecheDebut", m_FlecheDebut);
            _info.AddValue("FlecheFin", m_FlecheFin);
            _info.AddValue("FlecheTaille", m_TailleFleche);
        }


        /// <summary>
        /// Défini comment l'objet est dessiné si non sélectionné.
        /// </summary>
        /// <param name="_g">Graphique dans lequel dessiner.</param>
        internal override void DrawNonSelectionne(Graphics _g)
        {
            Pen p;

            //stylo de dessin
            p = new Pen(m_CouleurStylo, m_EpaisseurStylo);

            //style du stylo
            p.DashStyle = m_StyleStylo;

            //si départ de courbe avec flèche est activé
            if (m_FlecheDebut)
            {
                // Arrow width and height are both TailleFleche, so arrows keep their shape.
                AdjustableArrowCap l_arrow = new AdjustableArrowCap(m_TailleFleche, m_TailleFleche);
                p.CustomStartCap = l_arrow;
            }
            //si fin de courbe avec flèche est activé
            if (m_FlecheFin)
            {
                AdjustableArrowCap l_arrow = new AdjustableArrowCap(m_TailleFleche, m_TailleFleche);
                p.CustomEndCap = l_arrow;
            }

            //dessin de la ligne
            _g.DrawLine(p, m_PointsEcran[0], m_PointsEcran[1]);
        }

        /// <summary>
        /// Défini comment l'objet est dessiné si sélectionné.
        /// </summary>
        /// <param name="_g">Graphique dans lequel dessiner.</param>
        internal override void DrawSelectionne(Graphics _g)
        {
            Pen p;

            //stylo de dessin
            p = new Pen(m_CouleurStylo, m_EpaisseurStylo);

            //style du stylo
            p.DashStyle = m_StyleStylo;

            //si départ de courbe avec flèche est activé
            if (m_FlecheDebut)
            {
                AdjustableArrowCap l_arrow = new AdjustableArrowCap(m_TailleFleche, m_TailleFleche);
                p.CustomStartCap = l_arrow;
            }
            //si fin de courbe avec flèche est activé
            if (m_FlecheFin)
            {
                AdjustableArrowCap l_arrow = new AdjustableArrowCap(m_TailleFleche, m_TailleFleche);
                p.CustomEndCap = l_arrow;
            }

            //dessin de la ligne
            _g.DrawLine(p, m_PointsEcran[0], m_PointsEcran[1]);

            //marque de sélection
            DrawPoint(_g, m_PointsEcran[0]);
            // Both ends get a handle so they can be grabbed to move them.
            DrawPoint(_g, m_PointsEcran[1]);
        }

        /// <summary>
        /// Evenement de la souris se déplaçant avec message de débuggage.
        /// </summary>
        /// <param name="_sender">Objet à l'origine de l'appel.</param>
        /// <param name="_args">Paramètre de la souris.</param>
        public override void EventMouseMove(object _sender, MouseEventArgs _args)
        {
            base.EventMouseMove(_sender, _args);

            // The equation is updated on every move so the status message follows the line being
            // edited.
            CalculeEquation();
        }

        /// <summary>
        /// Calcul des variables ( y = a * x + b )
        /// </summary>
        internal void CalculeEquation()
        {
            // Equal X values mean a vertical line, which has no slope, so only its X value is
            // shown.
            if (Points[0].X != Points[1].X)
            {
                // For example, (0, 1) and (2, 5) give a slope of 2 and an intercept of 1, shown as
                // "y = 2*x + 1".
                m_Coefficient = (Points[0].Y - Points[1].Y) / (Points[0].X - Points[1].X);
                m_Ordonnee = Points[0].Y - m_Coefficient * (Points[0].X);
                if (MessageOutil != null)
                {
                    string message = "y = ";
                    if (m_Coefficient != 0)
                        message += ConversionString(m_Coefficient) + "*x ";
                    // A zero intercept is still shown, as "+ 0", unlike the tangent tool.
                    if (m_Ordonnee < 0)
                        message += ConversionString(m_Ordonnee);
                    else
                        message += "+ " + ConversionString(m_Ordonnee);
                    MessageOutil(this, new BraveRen.WOEventStringArgs(message));
                }
            }
            else
            {
                if (MessageOutil != null)
                {
                    // The slope is set to NaN only when a message subscriber exists; otherwise it
                    // keeps its last value.
                    m_Coefficient = double.NaN;
                    string message = "y = " + POBaseOutils.ConversionString(Points[0].X);
                    MessageOutil(this, new BraveRen.WOEventStringArgs(message));
                }
            }
        }

        /// <summary>
        /// Evènement du double clic souris.
        /// </summary>
        /// <param name="_sender">Objet à l'origine de l'appel.</param>
        /// <param name="_args">Paramètre de la souris.</param>
        public override void EventMouseDblClick(object _sender, MouseEventArgs _args)
        {
            // Text is not editable because a line has no text; the dialog is filled from the
            // current pen and arrow settings.
            PODlgProprietes frm = new PODlgProprietes();
            frm.PeutChangerTexte = false;

            frm.LigneCouleur = m_CouleurStylo;
            frm.LigneEpaisseur = m_EpaisseurStylo;
            frm.LigneStyle = m_StyleStylo;
            frm.FlecheDebut = m_FlecheDebut;
            frm.FlecheFin = m_FlecheFin;
            frm.FlecheTaille = m_TailleFleche;

            // Changes are only applied on OK, then the graph is redrawn.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                m_CouleurStylo = frm.LigneCouleur;
                m_EpaisseurStylo = frm.LigneEpaisseur;
                m_StyleStylo = frm.LigneStyle;
                m_FlecheDebut = frm.FlecheDebut;
                m_FlecheFin = frm.FlecheFin;
                m_TailleFleche = frm.FlecheTaille;
                OnARafraichir();
            }
        }

        /// <summary>
        /// Test si la souris est au dessus de l'outil.
        /// </summary>
        /// <param name="_posSouris">Position de la souris en pixel.</param>
        /// <returns>Vrai si la souris est au dessus de l'outil, sinon faux.</returns>
        public override bool SiSourisAuDessus(Point _posSouris)
        {
            // A vertical line cannot use y = a*x + b, so it is tested with its Y span and a band 2
            // pixels wide on either side of X.
            if (m_PointsEcran[0].X == m_PointsEcran[1].X)
            {
                //ligne verticale
                if (m_PointsEcran[0].Y < m_PointsEcran[1].Y)
                {
                    // The Y range is tested in whichever order the two ends have.
                    if (_posSouris.Y >= m_PointsEcran[0].Y && _posSouris.Y <= m_PointsEcran[1].Y)
                    {
                        if (_posSouris.X > (m_PointsEcran[0].X - 3)
                            && _posSouris.X < (m_PointsEcran[0].X + 3))
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                else
                {
                    if (_posSouris.Y <= m_PointsEcran[0].Y && _posSouris.Y >= m_PointsEcran[1].Y)
                    {
                        if (_posSouris.X > (m_PointsEcran[0].X - 3)
                            && _posSouris.X < (m_PointsEcran[0].X + 3))
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
            }
            else
            {
                //rec,herche des paramètres y = a * x + b
                double a = Convert.ToDouble(m_PointsEcran[0].Y - m_PointsEcran[1].Y) /
                    Convert.ToDouble(m_PointsEcran[0].X - m_PointsEcran[1].X);
                // In pixels: for example, ends (0, 0) and (10, 20) give a = 2 and b = 0, so at X =
                // 5 the line is at Y = 10.
                double b = Convert.ToDouble(m_PointsEcran[1].Y) - a * Convert.ToDouble(m_PointsEcran[1].X);

                //recherche de la coordonnée y du pixel de la souris
                int y = Convert.ToInt32(Convert.ToDouble(_posSouris.X) * a + b);

                // The mouse must lie between the two ends in X, whichever end is left.
                if (m_PointsEcran[0].X < m_PointsEcran[1].X)
                {
                    if (_posSouris.X >= m_PointsEcran[0].X && _posSouris.X <= m_PointsEcran[1].X)
                    {
                        // Only vertical distance is tested, so the hit band gets thinner as the
                        // line gets steeper.
                        if (_posSouris.Y > (y - 3) && _posSouris.Y < (y + 3))
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                else
                {
                    if (_posSouris.X <= m_PointsEcran[0].X && _posSouris.X >= m_PointsEcran[1].X)
                    {
                        if (_posSouris.Y > (y - 3) && _posSouris.Y < (y + 3))
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
            }
        }
    }
}
