/*
 * Draws an editable rising-exponential curve y = K(1 - exp(-(x - XDepart)/Tau)) + Offset, shaped
 * by two handle points. Point 0 sets the asymptote level and sets Tau as its horizontal distance
 * from XDepart. Point 1 sits at XDepart and sets the starting value Offset. Handle moves change
 * the screen points, and CalculePointsCourbe then rebuilds the sampled curve and its text from
 * Points.
 */
using System;

namespace Fensanix.AfficheGraphe.Fensanixations {
    [Serializable]
    internal class POFensanixationExpoCroissante : POBaseFensanixationGraphique {
        private double m_Tau;
        private double m_K;
        private double m_Offset;

        public POFensanixationExpoCroissante(PODonnees.POSerieFensanixation _serie, POEchelle _echelle)
            : base(_serie,2,_echelle) {
            // The handles start with point 0 a third of the way across at 90% height and point 1
            // at the start at 50% height, which gives a positive K.
            Points[0].X = XDepart + (m_XFin - XDepart) / 3;
            Points[0].Y = _echelle.GrandeurMin.Y + (_echelle.GrandeurMax.Y - _echelle.GrandeurMin.Y) * 0.9;
            Points[1].X = XDepart;
            Points[1].Y = _echelle.GrandeurMin.Y + (_echelle.GrandeurMax.Y - _echelle.GrandeurMin.Y) * 0.5;
            ChangeCoordonneesEcran();
        }

        public POFensanixationExpoCroissante(System.Runtime.Serialization.SerializationInfo _info, System.Runtime.Serialization.StreamingContext _context)
            : base(_info, _context) {

        }

        internal override void DrawSelectionne(System.Drawing.Graphics _g) {
            base.DrawSelectionne(_g);
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // The dashed horizontal line marks the asymptote K + Offset, which equals point 0's Y.
            // The segment from point 1 to point 0 is the tangent at XDepart, with slope K/Tau.
            _g.DrawLine(pen, m_XDepartEcran, m_PointsEcran[0].Y, m_XFinEcran, m_PointsEcran[0].Y);
            _g.DrawLine(pen, m_PointsEcran[1], m_PointsEcran[0]);
        }

        protected override void PointSelectionMove(System.Drawing.Point _point) {
            if (_point.X >= m_XDepartEcran && _point.X <= m_XFinEcran) {
                if (m_PointSelection == 0) {
                    m_PointsEcran[m_PointSelection] = _point;
                }
                else {
                    // Point 1 moves only vertically, so its X stays at the start of the range.
                    m_PointsEcran[m_PointSelection].Y = _point.Y;
                }
            }
        }

        protected override void CalculePointsCourbe() {
            // Returning here keeps Tau strictly positive and the previous curve unchanged.
            if (Points[0].X <= XDepart)
                return;
            m_Tau = Points[0].X - XDepart;
            m_K = Points[0].Y - Points[1].Y;
            m_Offset = Points[1].Y;
            // Takes one sample per screen pixel across the range.
            DaltaTec.POPointDouble[] pts = new DaltaTec.POPointDouble[m_XFinEcran - m_XDepartEcran];
            for (int i = 0; i < m_XFinEcran - m_XDepartEcran; i++) {
                pts[i] = new DaltaTec.POPointDouble();
                pts[i].X = m_Echelle.ConvertToGrandeur(new System.Drawing.Point(m_XDepartEcran + i, 0)).X;
                // For example, XDepart 0, point 0 at (3, 10) and point 1 at Y 2 give Tau 3, K 8
                // and Offset 2, so at x = 3, y ≈ 8 × 0.632 + 2 ≈ 7.06.
                pts[i].Y = m_K * (1 - Math.Exp(-(pts[i].X - XDepart) / m_Tau))+m_Offset;
            }
            Courbe.Valeurs = pts;
            string abscisse = "x";
            int precision = 3;
            if (((PODonnees.POSerie)Serie).SerieAbscisse != null)
                abscisse = ((PODonnees.POSerie)Serie).SerieAbscisse.Nom;
            precision = ((PODonnees.POSerie)Serie).Grandeur.Precision;
            string chaine = ((PODonnees.POSerie)Serie).Nom + "(" + abscisse
                + ") = " + Math.Round(m_K, precision) + "(1 - exp(-"
                + (XDepart != 0 ? "(" + abscisse + " - " + Math.Round(XDepart, precision) + ")" : abscisse) + "/"
                + Math.Round(m_Tau, precision) + " ))";
            // A negative offset prints its own minus sign, so only a positive one needs " +".
            if (m_Offset > 0)
                chaine += " +";
            if (m_Offset != 0)
                chaine += Math.Round(m_Offset, precision);
            Expression = chaine;
        }

        public override double RetourneResultat(double _x) {
            if (_x >= m_XDepart && _x <= m_XFin) {
                return m_K * (1 - Math.Exp(-(_x - XDepart) / m_Tau))+m_Offset;
            }
            return Double.NaN;
        }
    }
}
