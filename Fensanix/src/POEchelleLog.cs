/*
 * Maps data values to window pixels on logarithmic axes and back again. The setters for the axis
 * bounds store the base-10 logarithm of each bound and the span between them, and every conversion
 * reads these cached values. To plot, a value is turned into its fraction of that span, scaled by
 * the window size and offset from the window origin, with Y pointing up. The reverse conversion
 * raises 10 to the recovered logarithm. The bounds must be set before converting, because the
 * cached values only change inside SetGrandeurMin and SetGrandeurMax.
 */
namespace Fensanix
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.Serialization;
    using DaltaTec;

    [Serializable]
    public class POEchelleLog : AfficheGraphe.POEchelle
    {
        // Fields
        [NonSerialized]
        private double m_LogDiffGrandeurX = 1.0;
        [NonSerialized]
        private double m_LogDiffGrandeurY = 1.0;
        [NonSerialized]
        private double m_LogGrandeurMaxX = 1.0;
        [NonSerialized]
        private double m_LogGrandeurMaxY = 1.0;
        [NonSerialized]
        private double m_LogGrandeurMinX;
        [NonSerialized]
        private double m_LogGrandeurMinY;

        // Methods
        public POEchelleLog()
        {
            // A minimum of (1, 1) has a logarithm of 0, which is the start of a log axis.
            this.GrandeurMin = new POPointDouble((double) 1.0, (double) 1.0);
        }

        public POEchelleLog(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
        }

        public override void CalculeGraduationsX(float _resolution, bool _automatique, double _graduation)
        {
            // Only the starting offset is recorded here, and the three parameters are not used.
            this.m_OffsetValeurDepartX = this.GrandeurMin.X;
        }

        public override void CalculeGraduationsY(float _resolution, bool _automatique, double _graduation)
        {
            this.m_OffsetValeurDepartY = this.GrandeurMin.Y;
        }

        public override Point ConvertToFenetre(POPointDouble _point)
        {
            // Example: with X from 1 to 1000 (log span 3), width 300 and origin X 50, the value
            // x=10 gives 50 + (1-0)/3*300 = 150. Y is subtracted so larger values appear higher. A
            // value of zero or less makes Log10 return NaN or -Infinity, and Convert.ToInt32 then
            // throws OverflowException.
            return new Point(Convert.ToInt32(this.m_FenetreOrigine.X + (((Math.Log10(_point.X) - this.m_LogGrandeurMinX) / this.m_LogDiffGrandeurX) * this.m_FenetreSize.Width)), Convert.ToInt32(this.m_FenetreOrigine.Y - (((Math.Log10(_point.Y) - this.m_LogGrandeurMinY) / this.m_LogDiffGrandeurY) * this.m_FenetreSize.Height)));
        }

        public override Point ConvertToFenetre(double _pointX, double _pointY)
        {
            return new Point(Convert.ToInt32(this.m_FenetreOrigine.X + (((Math.Log10(_pointX) - this.m_LogGrandeurMinX) / this.m_LogDiffGrandeurX) * this.m_FenetreSize.Width)), Convert.ToInt32(this.m_FenetreOrigine.Y - (((Math.Log10(_pointY) - this.m_LogGrandeurMinY) / this.m_LogDiffGrandeurY) * this.m_FenetreSize.Height)));
        }

        public override Point[] ConvertToFenetre(POPointDouble[] _pointArray)
        {
            // The output has one pixel point per input, in the same order.
            Point[] pointArray = new Point[_pointArray.Length];
            for (int i = 0; i < _pointArray.Length; i++)
            {
                pointArray[i] = new Point(Convert.ToInt32(this.m_FenetreOrigine.X + (((Math.Log10(_pointArray[i].X) - this.m_LogGrandeurMinX) / this.m_LogDiffGrandeurX) * this.m_FenetreSize.Width)), Convert.ToInt32(this.m_FenetreOrigine.Y - (((Math.Log10(_pointArray[i].Y) - this.m_LogGrandeurMinY) / this.m_LogDiffGrandeurY) * this.m_FenetreSize.Height)));
            }
            return pointArray;
        }

        public override Point[] ConvertToFenetre(List<double> _x, List<double> _y)
        {
            // The output size comes from _x alone, so _y must hold at least as many items.
            Point[] pointArray = new Point[_x.Count];
            for (int i = 0; i < _x.Count; i++)
            {
                pointArray[i] = new Point(Convert.ToInt32(this.m_FenetreOrigine.X + (((Math.Log10(_x[i]) - this.m_LogGrandeurMinX) / this.m_LogDiffGrandeurX) * this.m_FenetreSize.Width)), Convert.ToInt32(this.m_FenetreOrigine.Y - (((Math.Log10(_y[i]) - this.m_LogGrandeurMinY) / this.m_LogDiffGrandeurY) * this.m_FenetreSize.Height)));
            }
            return pointArray;
        }

        public override POPointDouble ConvertToGrandeur(Point _point)
        {
            // Inverts ConvertToFenetre. Using the earlier example, pixel X 150 gives
            // (150-50)/300*3 + 0 = 1, and 10^1 = 10. Y is measured upward from the origin.
            return new POPointDouble(Math.Pow(10.0, ((((double) (_point.X - this.m_FenetreOrigine.X)) / ((double) this.m_FenetreSize.Width)) * this.m_LogDiffGrandeurX) + this.m_LogGrandeurMinX), Math.Pow(10.0, ((((double) (this.m_FenetreOrigine.Y - _point.Y)) / ((double) this.m_FenetreSize.Height)) * this.m_LogDiffGrandeurY) + this.m_LogGrandeurMinY));
        }

        public override POPointDouble[] ConvertToGrandeur(Point[] _pointArray)
        {
            POPointDouble[] doubleArray = new POPointDouble[_pointArray.Length];
            for (int i = 0; i < _pointArray.Length; i++)
            {
                doubleArray[i] = new POPointDouble(Math.Pow(10.0, ((((double) (_pointArray[i].X - this.m_FenetreOrigine.X)) / ((double) this.m_FenetreSize.Width)) * this.m_LogDiffGrandeurX) + this.m_LogGrandeurMinX), Math.Pow(10.0, ((((double) (this.m_FenetreOrigine.Y - _pointArray[i].Y)) / ((double) this.m_FenetreSize.Height)) * this.m_LogDiffGrandeurY) + this.m_LogGrandeurMinY));
            }
            return doubleArray;
        }

        protected override void SetGrandeurMax(POPointDouble _point)
        {
            base.SetGrandeurMax(_point);
            // The max logarithm is read back from m_GrandeurMax after the base setter has run. The
            // span is recomputed so it stays consistent whichever bound changed last.
            this.m_LogGrandeurMaxX = Math.Log10(this.m_GrandeurMax.X);
            this.m_LogDiffGrandeurX = this.m_LogGrandeurMaxX - this.m_LogGrandeurMinX;
            this.m_LogGrandeurMaxY = Math.Log10(this.m_GrandeurMax.Y);
            this.m_LogDiffGrandeurY = this.m_LogGrandeurMaxY - this.m_LogGrandeurMinY;
        }

        protected override void SetGrandeurMin(POPointDouble _point)
        {
            // Coordinates that are zero or negative are raised to 0.1 before storage, so Log10
            // gets a finite result (-1) instead of NaN or -Infinity.
            if (_point.Y <= 0.0)
            {
                _point.Y = 0.10000000000000001;
            }
            if (_point.X <= 0.0)
            {
                _point.X = 0.10000000000000001;
            }
            base.SetGrandeurMin(_point);
            // As in SetGrandeurMax, the log of the stored minimum updates the span on each axis.
            this.m_LogGrandeurMinX = Math.Log10(this.m_GrandeurMin.X);
            this.m_LogDiffGrandeurX = this.m_LogGrandeurMaxX - this.m_LogGrandeurMinX;
            this.m_LogGrandeurMinY = Math.Log10(this.m_GrandeurMin.Y);
            this.m_LogDiffGrandeurY = this.m_LogGrandeurMaxY - this.m_LogGrandeurMinY;
        }
    }
}
