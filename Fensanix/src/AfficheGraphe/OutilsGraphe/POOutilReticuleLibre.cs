/*
 * Draws a crosshair over a graph and labels its position in the units of one curve at a time.
 * Point 0 is the cursor and points 1 and 2 are its projections onto the axes, joined to it by
 * dotted lines. Each mouse down steps to the next curve and reconverts the pixels with that
 * curve's scale. A double click passes a new coordinates tool to the AjouteOutilListe subscribers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Fensanix.AfficheGraphe.Courbes;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    internal class POOutilReticuleLibre : POBaseObjetDessin
    {
        #region data
        /// <summary>
        /// Courbe sur laquelle l'outil est sélectionné.
        /// </summary>
        protected POBaseCourbe m_CourbeEnCours;
        /// <summary>
        /// Liste des courbes disponible.
        /// </summary>
        protected List<POBaseCourbe> m_Courbes;
        /// <summary>
        /// Identifiant de la courbe.
        /// </summary>
        protected int m_IndexCourbe = -1;
        #endregion
        #region constructeurs
        /// <summary>
        /// The index starts at -1, so the first RechercheCourbeSuivante lands on curve 0 and takes
        /// its scale. The cursor starts at screen (0,0) and its values are computed. The axis
        /// points are then built in value space as (x0, 0) and (0, y0) and converted back to
        /// pixels.
        /// </summary>
        public POOutilReticuleLibre(List<POBaseCourbe> _Courbes, POEchelle _echelleDefaut)
            : base(3, _echelleDefaut)
        {
            if (_Courbes == null)
            {
                throw new ArgumentNullException();
            }

            m_Courbes = _Courbes;
            RechercheCourbeSuivante();

            m_PointsEcran[0] = new Point(0, 0);
            ChangeCoordonneesValeur();
            this.Points[1] = new DaltaTec.POPointDouble(this.Points[0].X, 0);
            this.Points[2] = new DaltaTec.POPointDouble(0, this.Points[0].Y);
            ChangeCoordonneesEcran();
            Selectionne = true;
        }
        #endregion constructeurs
        #region méthodes
        internal override void DrawSelectionne(Graphics _g)
        {
            Brush pinceau = new SolidBrush(Color.FromArgb(100, 100, 100));
            Brush texte = new SolidBrush(Color.LightYellow);
            string format = "F3";
            string formatOrdonnee = "F3";
            string symboleAbscisse = "";
            string symboleOrdonnee = "";

            // With no current curve or ordinate series the label keeps three decimals and no unit.
            // Otherwise the precision becomes the format: Precision 2 gives "F2", so 1.5 prints as
            // 1.50.
            if (m_CourbeEnCours != null && m_CourbeEnCours.SerieOrdonnee != null)
            {
                formatOrdonnee = "F" + m_CourbeEnCours.SerieOrdonnee.Grandeur.Precision;
                symboleOrdonnee = m_CourbeEnCours.SerieOrdonnee.Grandeur.SymboleUnite;
                if (m_CourbeEnCours.SerieOrdonnee.SerieAbscisse != null)
                {
                    format = "F" + m_CourbeEnCours.SerieAbscisse.Grandeur.Precision;
                    symboleAbscisse = m_CourbeEnCours.SerieAbscisse.Grandeur.SymboleUnite;
                }
            }
            #region ------
            string point;
            point = Points[0].X.ToString(format) + symboleAbscisse;
            string point1 = Points[0].Y.ToString(formatOrdonnee) + symboleOrdonnee;
            #endregion
            string texteCoordonne = "( " + point + " ; " + point1 + " )";
            SizeF format2 = _g.MeasureString(texteCoordonne, new Font(FontFamily.GenericSansSerif, 10));
            // The box sits 4 pixels right of and below the cursor, and the text is drawn one pixel
            // further in so it clears the border.
            Rectangle rectBureau = new Rectangle(m_PointsEcran[0].X + 4, m_PointsEcran[0].Y + 4, Convert.ToInt32(format2.Width) - 4, Convert.ToInt32(format2.Height) + 3);
            _g.FillRectangle(texte, rectBureau);
            _g.DrawRectangle(new Pen(pinceau), rectBureau);
            _g.DrawString(texteCoordonne, new Font(FontFamily.GenericSansSerif, 10), pinceau, new Point(m_PointsEcran[0].X + 5, m_PointsEcran[0].Y + 5));

            Pen traitBureau = new Pen(Color.Black);
            traitBureau.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            _g.DrawLine(traitBureau, m_PointsEcran[0], m_PointsEcran[1]);
            _g.DrawLine(traitBureau, m_PointsEcran[0], m_PointsEcran[2]);
        }
        internal override void DrawNonSelectionne(Graphics _g)
        {
            DrawSelectionne(_g);
        }

        /// <summary>
        /// Reconverts the unchanged pixel positions with the new curve's scale, so only the label's
        /// values and units change.
        /// </summary>
        public override void EventMouseDown(object _sender, MouseEventArgs _args)
        {
            RechercheCourbeSuivante();
            ChangeCoordonneesValeur();

            this.OnARafraichir();
        }
        public override void EventMouseMove(object _sender, MouseEventArgs _args)
        {
            // Point 1 takes only the mouse X and point 2 only the mouse Y, keeping their other
            // coordinate, so one dotted line stays vertical and the other horizontal.
            m_PointsEcran[0] = _args.Location;
            m_PointsEcran[1].X = _args.X;
            m_PointsEcran[2].Y = _args.Y;
            ChangeCoordonneesValeur();

            OnARafraichir();
        }
        /// <summary>
        /// Left empty, so the base reset of the selected point and current action does not run.
        /// </summary>
        public override void EventMouseUp(object _sender, MouseEventArgs _args)
        {
        }
        public override void EventMouseDblClick(object _sender, MouseEventArgs _args)
        {
            POOutilCoordonnees outil = new POOutilCoordonnees(_args.Location, m_CourbeEnCours, m_Echelle);
            OnAjouteOutil(outil);
        }
        public override bool SiSourisAuDessus(Point _posSouris)
        {
            return true;
        }
        /// <summary>
        /// Recherche la courbe suivante à afficher.
        /// </summary>
        protected void RechercheCourbeSuivante()
        {
            // An empty list clears the current curve, and the label falls back to its defaults.
            // Otherwise the index wraps: with three curves, index 2 goes back to 0. The scale
            // field is set directly, so AffecteEchelle is not called.
            if (m_Courbes.Count == 0)
            {
                m_IndexCourbe = -1;
                m_CourbeEnCours = null;
                return;
            }

            m_IndexCourbe++;
            if (m_IndexCourbe >= m_Courbes.Count)
            {
                m_IndexCourbe = 0;
            }

            m_CourbeEnCours = m_Courbes[m_IndexCourbe];
            m_Echelle = m_CourbeEnCours.Echelle;
        }
        #endregion
    }
}
