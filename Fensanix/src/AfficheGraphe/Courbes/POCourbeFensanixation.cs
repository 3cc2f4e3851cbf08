/*
 * Converts a curve's value points into window points through the scale, then draws them as one
 * polyline. The colour and dash style come from the graphic settings, and a selected curve is
 * drawn opaque and one pixel thicker.
 */
using System;
using System.Collections.Generic;
using DaltaTec;
using POParametres;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Fensanix.AfficheGraphe.Courbes
{
    public class POCourbeFensanixation : POBaseCourbe
    {
        private DaltaTec.POPointDouble[] m_Valeurs;

        public DaltaTec.POPointDouble[] Valeurs
        {
            get { return m_Valeurs; }
            set
            {
                m_Valeurs = value;
                // Setting the values recomputes the window points at once, so m_Points always
                // reflects the latest array.
                CalculePoints(true);
            }
        }



        public POCourbeFensanixation(POEchelle _echelle)
            : base(_echelle)
        {

        }

        /// <summary>
        /// Méthode permettant de calculer les points (tronqués suivant le zoom actuel)
        /// </summary>
        /// <param name="_toutCalculer">Si on doit faire le calcul "lourd" des points tronqués</param>
        public override void CalculePoints(bool _toutCalculer)
        {
            // A null array returns early and leaves the previous m_Points in place. The
            // _toutCalculer flag is not read here, so every call converts all values.
            if (m_Valeurs == null)
                return;

            m_Points = new List<Point>(Echelle.ConvertToFenetre(m_Valeurs));

            m_PointsTries = null;
        }

        public override void AfficheCourbe(Graphics _g)
        {
            // A path needs at least two points; with zero or one point nothing is drawn.
            if (m_Points.Count < 2)
                return;

            Color c;

            if (m_Selectionne == true)
            {
                // Calcul couleur selon les préférences utilisateur
                c = Color.FromArgb(255, m_ParametresGraphiques.ColorLiaison);
            }
            else
            {
                // Alpha 120 of 255 draws an unselected curve partly transparent over the graph.
                c = Color.FromArgb(120, m_ParametresGraphiques.ColorLiaison);
            }

            Brush cPinceau = new SolidBrush(c);
            
            Pen pStylo = new Pen(cPinceau, (float)(m_Selectionne == true ? m_ParametresGraphiques.EpaisseurTrait + 1 : m_ParametresGraphiques.EpaisseurTrait));

            GraphicsPath myPath = new GraphicsPath();

            myPath.AddLines(m_Points.ToArray());     
            
            // A TypeLiaison value not listed here keeps the Pen's default solid style.
            switch (m_ParametresGraphiques.TypeLiaison)
            {
                case POParametres.E_TypeLiaisonCourbe.Solide :
                    pStylo.DashStyle = DashStyle.Solid;
                    break;
                case POParametres.E_TypeLiaisonCourbe.Points :
                    pStylo.DashStyle = DashStyle.Dot;
                    break;
                case POParametres.E_TypeLiaisonCourbe.Traits:
                    pStylo.DashStyle = DashStyle.Dash;
                    break;
                case POParametres.E_TypeLiaisonCourbe.TraitPoint:
                    pStylo.DashStyle = DashStyle.DashDot;
                    break;
                case POParametres.E_TypeLiaisonCourbe.TraitPointPoint:
                    pStylo.DashStyle = DashStyle.DashDotDot;
                    break;

            }

            _g.DrawPath(pStylo, myPath);

        }
    }
}
