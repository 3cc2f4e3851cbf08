/*
 * Variant of POEchelle with a base-10 logarithmic X axis and the inherited linear Y axis.
 * SetGrandeurMin and SetGrandeurMax keep cached log10 values of the X bounds and their difference,
 * and every X conversion reads these instead of the linear X coefficients. The cached log maximum
 * starts at 1 and changes only when GrandeurMax is assigned. After deserialization, both caches
 * keep their initial values until the bounds are set again through the properties.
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
    public class POEchelleSemiLogAbscisse : POEchelle
    {
        [NonSerialized()]
        private double m_LogGrandeurMinX;

        [NonSerialized()]
        private double m_LogGrandeurMaxX = 1;

        [NonSerialized()]
        private double m_LogDiffGrandeurX = 1;

        #region méthodes

        public POEchelleSemiLogAbscisse(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
        }

        public POEchelleSemiLogAbscisse()
            : base()
        {
            // Goes through the GrandeurMin setter so the X log cache is filled. With the default
            // maximum (100,10), both distances fall within the accepted range, and the cached log
            // minimum becomes 1.
            GrandeurMin = new DaltaTec.POPointDouble(10, 0);
        }

        /// <summary>
        /// The pixel offset from the origin, as a fraction of the width, selects a point along the
        /// log span. With an X range of 1..1000 over 300 pixels, pixel 200 gives 10^(200/300*3 + 0)
        /// = 100. Y uses the linear base formula.
        /// </summary>
        public override POPointDouble ConvertToGrandeur(Point _point)
        {
            return new POPointDouble(Math.Pow(10, (Convert.ToDouble(_point.X - m_FenetreOrigine.X) / Convert.ToDouble(m_FenetreSize.Width) * m_LogDiffGrandeurX) + m_LogGrandeurMinX),
                (m_CoeffFenetreVersGrandeurY) * (m_FenetreOrigine.Y - _point.Y) + m_GrandeurMin.Y);
        }

        /// <summary>
        /// The X position is origin plus (log10(x) - log min) / log span * width, so x = 10 in a
        /// range of 1..1000 over 300 pixels lands 100 pixels right of the origin. A nonpositive x
        /// (log NaN or negative infinity) or an out-of-range result raises the Convert.ToInt32
        /// exception to the caller.
        /// </summary>
        public override Point ConvertToFenetre(POPointDouble _point)
        {
            return new Point(Convert.ToInt32(m_FenetreOrigine.X + (Math.Log10(_point.X) - m_LogGrandeurMinX) / m_LogDiffGrandeurX * m_FenetreSize.Width),
                             Convert.ToInt32(m_FenetreOrigine.Y - (_point.Y - m_GrandeurMin.Y) * m_CoeffGrandeurVersFenetreY));
        }

        public override Point ConvertToFenetre(double _pointX, double _pointY)
        {
            return new Point(Convert.ToInt32(m_FenetreOrigine.X + (Math.Log10(_pointX) - m_LogGrandeurMinX) / m_LogDiffGrandeurX * m_FenetreSize.Width),
                             Convert.ToInt32(m_FenetreOrigine.Y - (_pointY - m_GrandeurMin.Y) * m_CoeffGrandeurVersFenetreY));
        }

        public override POPointDouble[] ConvertToGrandeur(Point[] _pointArray)
        {
            POPointDouble[] listPoints = new POPointDouble[_pointArray.Length];

            for (int i = 0; i < _pointArray.Length; i++)
            {
                listPoints[i] = new POPointDouble(Math.Pow(10, (Convert.ToDouble(_pointArray[i].X - m_FenetreOrigine.X) / Convert.ToDouble(m_FenetreSize.Width) * m_LogDiffGrandeurX) + m_LogGrandeurMinX),
                                 (m_CoeffFenetreVersGrandeurY) * (m_FenetreOrigine.Y - _pointArray[i].Y) + m_GrandeurMin.Y);
            }
            return listPoints;
        }

        /// <summary>
        /// Unlike the base version, every input produces one output point at the same index, and
        /// conversion exceptions propagate instead of being skipped. The origin is added after
        /// rounding, which gives the same result because it is already an integer.
        /// </summary>
        public override Point[] ConvertToFenetre(POPointDouble[] _pointArray)
        {
            Point[] listPoints = new Point[_pointArray.Length];
            for (int i = 0; i < _pointArray.Length; i++)
            {
                listPoints[i] = new Point(m_FenetreOrigine.X + Convert.ToInt32((Math.Log10(_pointArray[i].X) - m_LogGrandeurMinX) / m_LogDiffGrandeurX * m_FenetreSize.Width),
                                   Convert.ToInt32(m_FenetreOrigine.Y - ((_pointArray[i].Y - m_GrandeurMin.Y) * m_CoeffGrandeurVersFenetreY)));
            }
            return listPoints;
        }

        /// <summary>
        /// The result length follows _x.Count; a shorter _y throws instead of dropping points.
        /// </summary>
        public override Point[] ConvertToFenetre(List<double> _x, List<double> _y)
        {
            Point[] listPoints = new Point[_x.Count];
            for (int i = 0; i < _x.Count; i++)
            {
                listPoints[i] = new Point(m_FenetreOrigine.X + Convert.ToInt32((Math.Log10(_x[i]) - m_LogGrandeurMinX) / m_LogDiffGrandeurX * m_FenetreSize.Width),
                                   Convert.ToInt32(m_FenetreOrigine.Y - ((_y[i] - m_GrandeurMin.Y) * m_CoeffGrandeurVersFenetreY)));
            }
            return listPoints;
        }

        /// <summary>
        /// CalculeGraduationsX, sans resserrer l'échelle - 
        /// </summary>
        public override void CalculeGraduationsX(float _resolution, bool _automatique, Double _graduation)
        {
            // The step is always _graduation and the start value ends as GrandeurMin.X;
            // _resolution and _automatique do not change the result.
            Double dValeurRadix = 0;
            int nExposant = 1;
                ScientificNotation(m_GrandeurMin.X, ref dValeurRadix, ref nExposant);

                m_PasGraduationValeurX = _graduation;
                m_OffsetValeurDepartX = this.CalibreOffset(m_GrandeurMin.X, m_PasGraduationValeurX);
                m_OffsetValeurDepartX = m_GrandeurMin.X;
        }

        protected override void SetGrandeurMin(POPointDouble _point)
        {
            // Log10 needs a positive bound, so a nonpositive X minimum is replaced by 0.1 before
            // the base range check, which may still reject the point.
            if (_point.X <= 0)
            {
                _point.X = 0.1;
            }
            base.SetGrandeurMin(_point);
            // The cache is read back from the stored field, so when the base method rejects the
            // new point, the log values stay consistent with the minimum that was kept.
            m_LogGrandeurMinX = Math.Log10(m_GrandeurMin.X);
            m_LogDiffGrandeurX = m_LogGrandeurMaxX - m_LogGrandeurMinX;
        }

        protected override void SetGrandeurMax(POPointDouble _point)
        {
            base.SetGrandeurMax(_point);
            m_LogGrandeurMaxX = Math.Log10(m_GrandeurMax.X);
            m_LogDiffGrandeurX = m_LogGrandeurMaxX - m_LogGrandeurMinX;
        }

        #endregion
    }
}
