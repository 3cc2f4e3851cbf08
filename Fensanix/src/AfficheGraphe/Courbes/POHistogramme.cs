/*
 * Draws a curve as a staircase outline from its window-space points, using the scale only to find
 * the window row of the value zero. The outline rises from that row to the first point, steps
 * through the points, and falls back to it after the last.
 */
using System;
using System.Drawing;
using System.Linq;
using AlvaTec;
using DaltaTec;

namespace Fensanix.AfficheGraphe.Courbes
{
    public class POHistogramme : POBaseCourbe
    {
        public POHistogramme(POEchelle _echelle)
            : base(_echelle)
        {
        }

        public override void AfficheCourbe(Graphics _g)
        {
            // A step needs two points, so zero or one point draws nothing.
            if (m_Points.Count < 2)
            {
                return;
            }
            Pen penPoint = new Pen(m_ParametresGraphiques.ColorPoint);
            Point axeZero = Echelle.ConvertToFenetre(new POPointDouble(0.0, 0.0));
            _g.DrawLine(penPoint, new Point(m_Points[0].X, axeZero.Y), m_Points[0]);
            for (int i = 1; i < m_Points.Count; i++)
            {
                Point lastPt = m_Points[i - 1];
                if (lastPt.Y != m_Points[i].Y)
                {
                    // When heights differ, the outline goes across at the previous height, then up
                    // or down. For example, (10,50) then (20,30) draws (10,50)-(20,50) and
                    // (20,50)-(20,30).
                    _g.DrawLine(penPoint, m_Points[i - 1], new Point(m_Points[i].X, m_Points[i - 1].Y));
                    _g.DrawLine(penPoint, new Point(m_Points[i].X, m_Points[i - 1].Y), m_Points[i]);
                }
                else
                {
                    _g.DrawLine(penPoint, m_Points[i - 1], m_Points[i]);
                }
            }
            _g.DrawLine(penPoint, m_Points[m_Points.Count - 1], new Point(m_Points[m_Points.Count - 1].X, axeZero.Y));
        }
    }
}
