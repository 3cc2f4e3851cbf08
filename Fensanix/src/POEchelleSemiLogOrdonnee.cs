/*
 * Variant of POEchelle with a base-10 logarithmic Y axis and the inherited linear X axis. The
 * overridden range setters cache log10 of the Y bounds and their difference, and every Y
 * conversion reads these caches instead of the linear Y coefficients. The initial maximum cache of
 * 1 matches the default Y maximum of 10. After deserialization, the caches keep their initial
 * values until the bounds are assigned through the properties.
 */
using System;
using System.Collections.Generic;
using Fensanix.AfficheGraphe;



using DaltaTec;
using System.Drawing;
using System.Runtime.Serialization;

namespace Fensanix
{
    [Serializable()]
    public class POEchelleSemiLogOrdonnee : POEchelle
    {

        [NonSerialized()]
        private double m_LogGrandeurMinY;

        [NonSerialized()]
        private double m_LogGrandeurMaxY = 1;

        [NonSerialized()]
        private double m_LogDiffGrandeurY = 1;

        #region méthodes

        public POEchelleSemiLogOrdonnee(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
        }

        public POEchelleSemiLogOrdonnee() : base()
        {
            // Sets a positive Y minimum through the property so the log cache starts at log10(1) =
            // 0. With the default maximum, that gives a log span of 1 - 0 = 1.
            GrandeurMin = new DaltaTec.POPointDouble(0, 1);
        }

        /// <summary>
        /// Y is measured upward from the origin. With a Y range of 1..1000 over 300 pixels, a point
        /// 200 pixels above the origin gives 10^(200/300*3 + 0) = 100.
        /// </summary>
        public override POPointDouble ConvertToGrandeur(Point _point)
        {
            return new POPointDouble(
             (m_CoeffFenetreVersGrandeurX) * (_point.X - m_FenetreOrigine.X) + m_GrandeurMin.X,
             Math.Pow(10, ((Convert.ToDouble(m_FenetreOrigine.Y - _point.Y)) / Convert.ToDouble(m_FenetreSize.Height) * m_LogDiffGrandeurY) + m_LogGrandeurMinY));
        }

        /// <summary>
        /// The Y pixel is origin minus (log10(y) - log min) / log span * height, so y = 10 in a
        /// range of 1..1000 over 300 pixels sits 100 pixels above the origin. A nonpositive y or an
        /// overflow throws from Convert.ToInt32 to the caller.
        /// </summary>
        public override Point ConvertToFenetre(POPointDouble _point)
        {
            return new Point(Convert.ToInt32(m_FenetreOrigine.X + (_point.X - m_GrandeurMin.X) * m_CoeffGrandeurVersFenetreX),
                             Convert.ToInt32(m_FenetreOrigine.Y - (Math.Log10(_point.Y) - m_LogGrandeurMinY) / m_LogDiffGrandeurY * m_FenetreSize.Height));
        }

        public override Point ConvertToFenetre(double _pointX, double _pointY)
        {
            return new Point(Convert.ToInt32(m_FenetreOrigine.X + (_pointX - m_GrandeurMin.X) * m_CoeffGrandeurVersFenetreX),
                             Convert.ToInt32(m_FenetreOrigine.Y - (Math.Log10(_pointY) - m_LogGrandeurMinY) / m_LogDiffGrandeurY * m_FenetreSize.Height));
        }

        public override POPointDouble[] ConvertToGrandeur(Point[] _pointArray)
        {
            POPointDouble[] listPoints = new POPointDouble[_pointArray.Length];

            for (int i = 0; i < _pointArray.Length; i++)
            {
                listPoints[i] = new POPointDouble(
                    m_CoeffFenetreVersGrandeurX * (_pointArray[i].X - m_FenetreOrigine.X) + m_GrandeurMin.X,
                    Math.Pow(10, ((Convert.ToDouble(m_FenetreOrigine.Y - _pointArray[i].Y)) / Convert.ToDouble(m_FenetreSize.Height)) * m_LogDiffGrandeurY + m_LogGrandeurMinY));
            }
            return listPoints;
        }

        /// <summary>
        /// Each input gives exactly one output at the same index; unlike the base array conversion,
        /// exceptions are not caught.
        /// </summary>
        public override Point[] ConvertToFenetre(POPointDouble[] _pointArray)
        {
            Point[] listPoints = new Point[_pointArray.Length];

            for (int i = 0; i < _pointArray.Length; i++)
            {
                listPoints[i] = new Point(Convert.ToInt32(m_FenetreOrigine.X + (_pointArray[i].X - m_GrandeurMin.X) * m_CoeffGrandeurVersFenetreX),
                                          Convert.ToInt32(m_FenetreOrigine.Y - (Math.Log10(_pointArray[i].Y) - m_LogGrandeurMinY) / m_LogDiffGrandeurY * m_FenetreSize.Height));
            }
            return listPoints;
        }

        /// <summary>
        /// The result length follows _x.Count; a shorter _y throws.
        /// </summary>
        public override Point[] ConvertToFenetre(List<double> _x, List<double> _y)
        {
            Point[] listPoints = new Point[_x.Count];

            for (int i = 0; i < _x.Count; i++)
            {
                listPoints[i] = new Point(Convert.ToInt32(m_FenetreOrigine.X + (_x[i] - m_GrandeurMin.X) * m_CoeffGrandeurVersFenetreX),
                                          Convert.ToInt32(m_FenetreOrigine.Y - (Math.Log10(_y[i]) - m_LogGrandeurMinY) / m_LogDiffGrandeurY * m_FenetreSize.Height));
            }
            return listPoints;
        }

        /// <summary>
        /// Only sets the start value, to GrandeurMin.Y. PasGraduationValeurY keeps whatever it
        /// held, and the arguments have no effect.
        /// </summary>
        public override void CalculeGraduationsY(float _resolution, bool _automatique, Double _graduation)
        {
            m_OffsetValeurDepartY = m_GrandeurMin.Y;
        }

        protected override void SetGrandeurMin(POPointDouble _point)
        {
            // A nonpositive Y minimum becomes 0.1 so that Math.Log10 gets a positive value; the
            // base check can still keep the old minimum.
            if (_point.Y <= 0)
            {
                _point.Y = 0.1;
            }
            base.SetGrandeurMin(_point);
            m_LogGrandeurMinY = Math.Log10(m_GrandeurMin.Y);
            m_LogDiffGrandeurY = m_LogGrandeurMaxY - m_LogGrandeurMinY;
        }

        protected override void SetGrandeurMax(POPointDouble _point)
        {
            base.SetGrandeurMax(_point);
            // Read back from the field, so a rejected maximum leaves the cache matching the value
            // that was kept.
            m_LogGrandeurMaxY = Math.Log10(m_GrandeurMax.Y);
            m_LogDiffGrandeurY = m_LogGrandeurMaxY - m_LogGrandeurMinY;
        }

        #endregion
    }
}
