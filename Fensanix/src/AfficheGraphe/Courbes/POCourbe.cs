/*
 * Draws one plotted series on a GDI+ surface as a connecting line, optionally smoothed, plus a
 * marker at each point. CalculePoints runs the base computation first. When CourbeLissee is set,
 * it then turns m_Points into a sampled uniform cubic B-spline stored in m_PointsLisses. GetPoints
 * gives DessineLiaison either that smoothed list (computed on first need) or the base list, while
 * DessinePoints always marks the raw m_Points. AfficheCourbe draws the line before the markers, so
 * the markers end up on top.
 */
namespace Fensanix.AfficheGraphe.Courbes
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public class POCourbe : POBaseCourbe
    {
        /// <summary>
        /// Output of the smoothing pass: the first raw point, then 30 samples per spline segment,
        /// then the last raw point. Each recalculation replaces it with a new list.
        /// </summary>
        protected List<Point> m_PointsLisses = new List<Point>();
        /// <summary>
        /// Control points fed to the spline: m_Points with its first and last point duplicated, or
        /// a single point repeated four times.
        /// </summary>
        protected List<Point> m_PointsPourLissage = new List<Point>();
        internal List<POCoefficients> m_Coefficients = new List<POCoefficients>();
        /// <summary>
        /// Uniform cubic B-spline basis matrix, the usual integer matrix divided by 6. Row r
        /// multiplies t^(3-r), so the last row gives the weights at t = 0.
        /// </summary>
        private float[,] m_MatriceLissageBSplines = new float[,] { { -0.1666666f, 0.5f, -0.5f, 0.1666666f }, { 0.5f, -1f, 0.5f, 0f }, { -0.5f, 0f, 0.5f, 0f }, { 0.1666666f, 0.6666666f, 0.1666666f, 0f } };

        public POCourbe(POEchelle _echelle)
            : base(_echelle)
        {
        }

        /// <summary>
        /// Does nothing when m_Affiche is false. A zero thickness or an Aucun type skips only that
        /// part of the drawing.
        /// </summary>
        public override void AfficheCourbe(Graphics _g)
        {
            if (m_Affiche)
            {
                // The line is drawn first so the markers drawn next are painted over it.
                if ((m_ParametresGraphiques.EpaisseurTrait != 0) && (m_ParametresGraphiques.TypeLiaison != POParametres.E_TypeLiaisonCourbe.Aucun))
                {
                    DessineLiaison(_g);
                }
                if ((m_ParametresGraphiques.EpaisseurPoint != 0) && (m_ParametresGraphiques.TypePoint != POParametres.E_TypePointCourbe.Aucun))
                {
                    DessinePoints(_g);
                }
            }
        }

        /// <summary>
        /// _toutCalculer is only passed to the base. Smoothing is redone on every call whenever
        /// CourbeLissee is set and there is at least one point; otherwise m_PointsLisses keeps its
        /// previous content.
        /// </summary>
        public override void CalculePoints(bool _toutCalculer)
        {
            base.CalculePoints(_toutCalculer);
            if (m_ParametresGraphiques.CourbeLissee && (m_Points.Count > 0))
            {
                m_PointsPourLissage.Clear();
                m_PointsPourLissage.AddRange(m_Points);
                // Each segment needs four consecutive control points. A single point therefore
                // becomes four copies, giving one segment whose 30 samples all equal that point.
                if (m_PointsPourLissage.Count == 1)
                {
                    m_PointsPourLissage.Add(m_PointsPourLissage[0]);
                    m_PointsPourLissage.Add(m_PointsPourLissage[0]);
                    m_PointsPourLissage.Add(m_PointsPourLissage[0]);
                }
                else
                {
                    // Doubling the end points gives N+2 control points and N-1 segments for N raw
                    // points. For example, A,B,C becomes A,A,B,C,C and yields two segments.
                    m_PointsPourLissage.Insert(0, m_Points[0]);
                    m_PointsPourLissage.Add(m_Points[m_Points.Count - 1]);
                }
                m_PointsLisses = new List<Point>();
                // Count - 3 is the number of four-point windows; segment i uses control points i
                // to i+3.
                for (int i = 0; i < (m_PointsPourLissage.Count - 3); i++)
                {
                    LisseBSplines(i, 30);
                }
                // A B-spline does not pass through its control points: the first segment starts at
                // (5A+B)/6, not at A. The raw end points are added so the line reaches them. For
                // A,B,C the list ends up with 1 + 60 + 1 = 62 points.
                m_PointsLisses.Insert(0, m_Points[0]);
                m_PointsLisses.Add(m_Points[m_Points.Count - 1]);
            }
        }

        /// <summary>
        /// Needs at least two raw points. The path follows GetPoints, so it is the smoothed curve
        /// when CourbeLissee is set.
        /// </summary>
        protected virtual void DessineLiaison(Graphics _g)
        {
            if (m_Points.Count >= 2)
            {
                Color color = new Color();
                if (m_Selectionne)
                {
                    color = m_ParametresGraphiques.ColorLiaison;
                }
                else
                {
                    // An unselected curve keeps the configured color at alpha 120 of 255, so the
                    // selected curve stands out.
                    color = Color.FromArgb(120, m_ParametresGraphiques.ColorLiaison);
                }
                Brush brush = new SolidBrush(color);
                Pen pen = new Pen(brush, (float)m_ParametresGraphiques.EpaisseurTrait);
                GraphicsPath path = new GraphicsPath();
                path.AddLines(GetPoints().ToArray());
                // Any value not listed keeps the pen's default solid style.
                switch (m_ParametresGraphiques.TypeLiaison)
                {
                    case POParametres.E_TypeLiaisonCourbe.Solide:
                        pen.DashStyle = DashStyle.Solid;
                        break;

                    case POParametres.E_TypeLiaisonCourbe.Traits:
                        pen.DashStyle = DashStyle.Dash;
                        break;

                    case POParametres.E_TypeLiaisonCourbe.Points:
                        pen.DashStyle = DashStyle.Dot;
                        break;

                    case POParametres.E_TypeLiaisonCourbe.TraitPoint:
                        pen.DashStyle = DashStyle.DashDot;
                        break;

                    case POParametres.E_TypeLiaisonCourbe.TraitPointPoint:
                        pen.DashStyle = DashStyle.DashDotDot;
                        break;
                }
                _g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Markers always sit on the raw points, even when the line is smoothed. A marker type not
        /// listed below draws nothing.
        /// </summary>
        protected virtual void DessinePoints(Graphics _g)
        {
            Brush brush;
            int epaisseurPoint;
            Point point;
            Color color = new Color();
            if (m_Selectionne)
            {
                color = m_ParametresGraphiques.ColorPoint;
            }
            else
            {
                color = Color.FromArgb(120, m_ParametresGraphiques.ColorPoint);
            }
            brush = new SolidBrush(color);
            epaisseurPoint = m_ParametresGraphiques.EpaisseurPoint;
            switch (m_ParametresGraphiques.TypePoint)
            {
                case POParametres.E_TypePointCourbe.CroixDroite:
                {
                    Pen pen = new Pen(brush, (float)epaisseurPoint);
                    for (int j = 0; j < m_Points.Count; j++)
                    {
                        point = m_Points[j];
                        // Each arm reaches 2 + epaisseurPoint pixels from the center. With
                        // thickness 3 at (10,10), the horizontal bar runs from (5,10) to (15,10).
                        _g.DrawLine(pen, new Point((point.X - 2) - epaisseurPoint, point.Y), new Point((point.X + 2) + epaisseurPoint, point.Y));
                        _g.DrawLine(pen, new Point(point.X, (point.Y - 2) - epaisseurPoint), new Point(point.X, (point.Y + 2) + epaisseurPoint));
                    }
                    return;
                }
                case POParametres.E_TypePointCourbe.CroixOblique:
                {
                    Pen pen = new Pen(brush, (float)epaisseurPoint);
                    for (int j = 0; j < m_Points.Count; j++)
                    {
                        point = m_Points[j];
                        // The arms have the same reach along both diagonals, giving an X inside a
                        // square of side 2*(2+epaisseurPoint).
                        _g.DrawLine(pen, new Point((point.X - 2) - epaisseurPoint, (point.Y - 2) - epaisseurPoint), new Point((point.X + 2) + epaisseurPoint, (point.Y + 2) + epaisseurPoint));
                        _g.DrawLine(pen, new Point((point.X - 2) - epaisseurPoint, (point.Y + 2) + epaisseurPoint), new Point((point.X + 2) + epaisseurPoint, (point.Y - 2) - epaisseurPoint));
                    }
                    return;
                }
                case POParametres.E_TypePointCourbe.Disque:
                    for (int j = 0; j < m_Points.Count; j++)
                    {
                        point = m_Points[j];
                        // The box has side 2*epaisseurPoint and is centered on the point:
                        // thickness 3 at (10,10) gives a 6x6 box at (7,7). Cercle, CarrePlein and
                        // Carre use the same box.
                        _g.FillEllipse(brush, new Rectangle(new Point(point.X - epaisseurPoint, point.Y - epaisseurPoint), new Size(2 * epaisseurPoint, 2 * epaisseurPoint)));
                    }
                    return;

                case POParametres.E_TypePointCourbe.Cercle:
                    for (int j = 0; j < m_Points.Count; j++)
                    {
                        point = m_Points[j];
                        // Outlined shapes use a 1-pixel pen whatever the marker thickness.
                        Pen pen = new Pen(brush, 1f);
                        _g.DrawEllipse(pen, new Rectangle(new Point(point.X - epaisseurPoint, point.Y - epaisseurPoint), new Size(2 * epaisseurPoint, 2 * epaisseurPoint)));
                    }
                    return;

                case POParametres.E_TypePointCourbe.CarrePlein:
                    for (int j = 0; j < m_Points.Count; j++)
                    {
                        point = m_Points[j];
                        _g.FillRectangle(brush, new Rectangle(new Point(point.X - epaisseurPoint, point.Y - epaisseurPoint), new Size(2 * epaisseurPoint, 2 * epaisseurPoint)));
                    }
                    return;

                case POParametres.E_TypePointCourbe.Carre:
                    for (int j = 0; j < m_Points.Count; j++)
                    {
                        point = m_Points[j];
                        Pen pen = new Pen(brush, 1f);
                        _g.DrawRectangle(pen, new Rectangle(new Point(point.X - epaisseurPoint, point.Y - epaisseurPoint), new Size(2 * epaisseurPoint, 2 * epaisseurPoint)));
                    }
                    return;
            }
        }

        /// <summary>
        /// Computes the smoothed list lazily when it is empty. With no raw points it stays empty
        /// and is recomputed on each call.
        /// </summary>
        protected override List<Point> GetPoints()
        {
            if (m_ParametresGraphiques.CourbeLissee)
            {
                if (m_PointsLisses.Count == 0)
                {
                    CalculePoints(true);
                }
                return m_PointsLisses;
            }
            return base.GetPoints();
        }

        /// <summary>
        /// Evaluates segment _index at _n evenly spaced values of t from 0 to 1 inclusive (t =
        /// i/(_n-1)). The last sample, (P1+4P2+P3)/6, equals the first sample of the next segment,
        /// so each junction appears twice.
        /// </summary>
        private void LisseBSplines(int _index, int _n)
        {
            for (int i = 0; i < _n; i++)
            {
                float num4;
                int num5;
                float[] numArray;
                float[] numArray2;
                float num3 = ((float)i) / ((float)(_n - 1));
                numArray = new float[] { ((num3 * num3) * num3), (num3 * num3), num3, 1f };
                numArray2 = new float[4];
                // The row vector [t^3, t^2, t, 1] times the matrix gives four blending weights
                // that always sum to 1. At t = 0 they are 1/6, 2/3, 1/6 and 0.
                for (num5 = 0; num5 < 4; num5++)
                {
                    int num6 = 0;
                    numArray2[num5] = 0f;
                    while (num6 < 4)
                    {
                        numArray2[num5] += numArray[num6] * m_MatriceLissageBSplines[num6, num5];
                        num6++;
                    }
                }
                float num = 0f;
                float num2 = 0f;
                for (num5 = 0; num5 < 4; num5++)
                {
                    num += numArray2[num5] * m_PointsPourLissage[_index + num5].X;
                    num2 += numArray2[num5] * m_PointsPourLissage[_index + num5].Y;
                }
                // Convert.ToInt32 rounds to the nearest integer, with ties to even, rather than
                // truncating.
                m_PointsLisses.Add(new Point(Convert.ToInt32(num), Convert.ToInt32(num2)));
            }
        }
    }
}
