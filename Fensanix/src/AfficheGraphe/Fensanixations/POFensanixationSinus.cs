/*
 * Models an adjustable sine curve y = A·sin(ω·x − φ) + offset, defined by two control points over
 * the base class's horizontal range. Point 0 gives the offset, and the phase puts a rising zero
 * crossing at its x. Point 1 gives the crest, so its height sets A and its distance from point 0
 * is a quarter period. Dragging keeps point 0 left of point 1. CalculePointsCourbe then recomputes
 * the coefficients, samples the curve and rebuilds the displayed equation, and RetourneResultat
 * evaluates the same formula.
 */
using System;
using System.Drawing;
using DaltaTec;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace Fensanix.AfficheGraphe.Fensanixations
{
    [Serializable]
    class POFensanixationSinus : POBaseFensanixationGraphique
    {
        /// <summary>
        /// Coefficients rebuilt by CalculePointsCourbe and reused by RetourneResultat, so they are
        /// only valid after a recalculation.
        /// </summary>
        private double m_Omega;
        private double m_Offset;
        private double m_Phi;
        private double m_Amp;

        public POFensanixationSinus(PODonnees.POSerieFensanixation _serie, POEchelle _echelle)
            : base(_serie, 2, _echelle)
        {
            // Point 0 starts at the left end, halfway up the scale. Point 1 starts a quarter of
            // the range to the right, one twelfth above the bottom, so the first curve spans one
            // period and has a negative amplitude.
            Points[0].X = XDepart;
            Points[0].Y = _echelle.GrandeurMin.Y + (_echelle.GrandeurMax.Y - _echelle.GrandeurMin.Y) * 0.5;

            Points[1].X = XDepart + (XFin - XDepart) / 4.0;

            Points[1].Y = _echelle.GrandeurMin.Y + (_echelle.GrandeurMax.Y - _echelle.GrandeurMin.Y) / 12.0;
            ChangeCoordonneesEcran();
        }

        public POFensanixationSinus(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
        }

        internal override void DrawSelectionne(Graphics _g)
        {
            base.DrawSelectionne(_g);

            Pen pen = new Pen(Color.Black);
            pen.DashStyle = DashStyle.Dash;

            // Dashed horizontal line at point 1's screen height, marking the crest level across
            // the whole range.
            _g.DrawLine(pen, m_XDepartEcran, m_PointsEcran[1].Y, m_XFinEcran, m_PointsEcran[1].Y);
        }


        protected override void PointSelectionMove(Point _point)
        {
            // Moves outside the curve's screen range are ignored.
            if (_point.X < m_XDepartEcran || _point.X > m_XFinEcran)
                return;

            if (m_PointSelection == 0)
            {
                // Each point may only move to positions strictly on its own side of the other
                // point, so x1 − x0 stays positive.
                if (_point.X < m_PointsEcran[1].X)
                    m_PointsEcran[m_PointSelection] = _point;

            }
            else if (m_PointSelection == 1)
            {
                if (_point.X > m_PointsEcran[0].X)
                    m_PointsEcran[m_PointSelection] = _point;
            }

        }

        protected override void CalculePointsCourbe()
        {

            // Equal abscissas would make the quarter period zero and ω infinite.
            if (Points[1].X == Points[0].X) return;


            double ratio = (Points[1].X - Points[0].X) / (m_XFin - m_XDepart);
            // ω reduces to (π/2)/(x1 − x0); for example x0 = 0 and x1 = 2 give ω ≈ 0.785 and a
            // period of 8.
            m_Omega = 1.0 / ratio * 0.5 * Math.PI / (m_XFin - m_XDepart);
            // φ is ω·x0 reduced modulo 2π, so ω·x0 − φ is a multiple of 2π, giving y(x0) = offset
            // and y(x1) = A + offset.
            m_Phi = m_Omega * Points[0].X % (2.0 * Math.PI);

            m_Amp = Points[1].Y - Points[0].Y;
            m_Offset = Points[0].Y;

            // One sample per screen pixel column, each converted back to scale units before
            // evaluation.
            POPointDouble[] points = new POPointDouble[m_XFinEcran - m_XDepartEcran];
            for (int i = 0; i < m_XFinEcran - m_XDepartEcran; i++)
            {
                points[i] = new POPointDouble();
                points[i].X = m_Echelle.ConvertToGrandeur(new Point(m_XDepartEcran + i, 0)).X;
                points[i].Y = m_Amp * Math.Sin(m_Omega * points[i].X - m_Phi) + m_Offset;
            }
            Courbe.Valeurs = points;

            string nomAbscisse = "x";
            int precision = 3;

            if (Serie.SerieAbscisse != null)
                nomAbscisse = Serie.SerieAbscisse.Nom;

            precision = Serie.Grandeur.Precision;

            string s = Serie.Nom + "(" + nomAbscisse + ") = " + Math.Round(m_Amp, precision) + "sin(" + Math.Round(m_Omega, precision) + nomAbscisse;

            // The formula subtracts φ, so a positive φ is printed after a minus sign. For example
            // A = 1.5, ω = 0.785, φ = 0 and offset = 2 give "Nom(x) = 1.5sin(0.785x ) + 2".
            if (m_Phi > 0)
                s += "-";
            else if (m_Phi < 0)
                s += "+";

            if (m_Phi != 0)
                s += Math.Round(Math.Abs(m_Phi), precision);
            s += " )";

            // A negative offset carries its own minus sign, so " + " is added only for positive
            // values.
            if (Math.Round(m_Offset, precision) > 0)
                s += " + ";

            if (Math.Round(m_Offset, precision) != 0)
                s += Math.Round(m_Offset, precision);

            Expression = s;


        }

        public override double RetourneResultat(double _x)
        {
            // Outside the inclusive range [m_XDepart, m_XFin] the result is NaN.
            if (_x >= m_XDepart && _x <= m_XFin)
            {
                return m_Amp * Math.Sin(_x * m_Omega - m_Phi) + m_Offset;
            }
            return Double.NaN;
        }
    }
}
