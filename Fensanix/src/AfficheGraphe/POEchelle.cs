/*
 * Converts between pixel positions in a drawing window and data values on two linear axes, and
 * picks graduation steps and start values. Assigning FenetreOrigine, FenetreSize, GrandeurMin or
 * GrandeurMax recomputes both pairs of scale coefficients, and every conversion method reads those
 * cached coefficients. The coefficients start at zero, so at least one of these setters must run
 * after construction or deserialization before any conversion. GrandeurMin and GrandeurMax pass
 * through the virtual SetGrandeurMin/SetGrandeurMax, which subclasses override to keep their
 * log-axis caches in step. Only the data range, EstAGauche and Orthonorme are serialized; window
 * geometry, coefficients and graduation results are rebuilt at run time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DaltaTec;
using System.Drawing;

namespace Fensanix.AfficheGraphe
{
    /// <summary>
    /// Uses custom ISerialization: the constructor taking SerializationInfo and GetObjectData must
    /// agree on key names.
    /// </summary>
    [Serializable()]
    public class POEchelle : POVersionClasse, ISerializable
    {
        /// <summary>
        /// Pixel position of the data minimum. X grows rightward from it and Y is measured upward
        /// from it, so it acts as the bottom-left corner of the plotting area in screen
        /// coordinates.
        /// </summary>
        [NonSerialized]
        protected Point m_FenetreOrigine = new Point(0, 0);

        /// <summary>
        /// Window size in pixels. A width or height below 1 makes CalculeCoeffFenetreVersGrandeur
        /// throw, and that exception surfaces from any of the four property setters.
        /// </summary>
        [NonSerialized]
        protected Size m_FenetreSize = new Size(10, 10);

        public Point FenetreOrigine
        {
            get { return m_FenetreOrigine; }
            set
            {
                m_FenetreOrigine = value;
                CalculeCoeffFenetreVersGrandeur();
                CalculeCoeffGrandeurVersFenetre();
            }
        }
        public Size FenetreSize
        {
            get { return m_FenetreSize; }
            set
            {
                // The new size is stored before it is validated, so a width or height under 1
                // stays in place even though the recompute that follows throws.
                m_FenetreSize = value;
                CalculeCoeffFenetreVersGrandeur();
                CalculeCoeffGrandeurVersFenetre();
            }
        }

        /// <summary>
        /// Data value shown at the window origin. For a new bound to be accepted, each axis span
        /// must stay between 1E-6 and 1E+6 in absolute value.
        /// </summary>
        protected POPointDouble m_GrandeurMin = new POPointDouble(1, 1);
        public POPointDouble GrandeurMin
        {
            get { return m_GrandeurMin; }
            set
            {
                // SetGrandeurMin may silently keep the previous minimum; the coefficients are
                // recomputed either way.
                SetGrandeurMin(value);
                CalculeCoeffFenetreVersGrandeur();
                CalculeCoeffGrandeurVersFenetre();
            }
        }

        protected POPointDouble m_GrandeurMax = new POPointDouble(100, 10);
        public POPointDouble GrandeurMax
        {
            get { return m_GrandeurMax; }
            set
            {
                SetGrandeurMax(value);
                CalculeCoeffFenetreVersGrandeur();
                CalculeCoeffGrandeurVersFenetre();
            }
        }


        /// <summary>
        /// Data units per pixel: a span of 0..10 over 100 pixels gives 0.1.
        /// </summary>
        [NonSerialized]
        protected double m_CoeffFenetreVersGrandeurX;
        public double CoeffFenetreVersGrandeurX
        {
            get { return m_CoeffFenetreVersGrandeurX; }
        }
        [NonSerialized]
        protected double m_CoeffFenetreVersGrandeurY;
        public double CoeffFenetreVersGrandeurY
        {
            get { return m_CoeffFenetreVersGrandeurY; }
        }
        /// <summary>
        /// Pixels per data unit, the reciprocal of the matching CoeffFenetreVersGrandeur value: a
        /// span of 0..10 over 100 pixels gives 10.
        /// </summary>
        [NonSerialized]
        protected double m_CoeffGrandeurVersFenetreX;
        public double CoeffGrandeurVersFenetreX
        {
            get { return m_CoeffGrandeurVersFenetreX; }
        }
        [NonSerialized]
        protected double m_CoeffGrandeurVersFenetreY;
        public double CoeffGrandeurVersFenetreY
        {
            get { return m_CoeffGrandeurVersFenetreY; }
        }

        /// <summary>
        /// First graduation value on the axis, set by CalculeGraduationsX/Y; it holds 1 until one
        /// of them runs.
        /// </summary>
        [NonSerialized]
        protected Double m_OffsetValeurDepartX = 1;

        public double OffsetValeurDepartX
        {
            get { return m_OffsetValeurDepartX; }
        }
        [NonSerialized]
        protected Double m_OffsetValeurDepartY = 1;

        public double OffsetValeurDepartY
        {
            get { return m_OffsetValeurDepartY; }
        }
        /// <summary>
        /// Distance between graduations in data units, set by CalculeGraduationsX/Y; it is zero
        /// until one of them runs.
        /// </summary>
        [NonSerialized]
        protected Double m_PasGraduationValeurX;
        public double PasGraduationValeurX
        {
            get { return m_PasGraduationValeurX; }
        }
        [NonSerialized]
        protected Double m_PasGraduationValeurY;
        public double PasGraduationValeurY
        {
            get { return m_PasGraduationValeurY; }
        }

        private bool m_EstAGauche = true;

        public bool EstAGauche
        {
            get { return m_EstAGauche; }
            set { m_EstAGauche = value; }
        }
        private bool m_Orthonorme = false;

        public bool Orthonorme
        {
            get { return m_Orthonorme; }
            set { m_Orthonorme = value; }
        }
        /// <summary>
        /// Ratio of the X span to the Y span, applied by setVerticalPourOrthonorme and
        /// setHorizontalPourOrthonorme.
        /// </summary>
        private float m_RatioEcran = 1.0f;

        public float RatioEcran
        {
            get { return m_RatioEcran; }
            set { m_RatioEcran = value; }
        }

        private double m_ValeurMinimale = 1E-11;

        private double m_ValeurMaximale = 1E+11;

        #region méthodes

        public POEchelle()
        {
            // Marks the current layout as version 2. Data whose m_VersionFichier is 1 has no
            // Orthonorme entry, and the deserializing constructor skips reading it.
            m_VersionEnCours = 2;
        }
       
        /// <summary>
        /// Restores the range and flags straight into the fields without going through the setters.
        /// The coefficients and window geometry therefore keep their initial values until a
        /// property is assigned.
        /// </summary>
        public POEchelle(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            m_GrandeurMax = (POPointDouble)_info.GetValue("GrandeurMax", typeof(POPointDouble));
            m_GrandeurMin = (POPointDouble)_info.GetValue("GrandeurMin", typeof(POPointDouble));
            m_EstAGauche = _info.GetBoolean("EstAGauche");
            if (m_VersionFichier > 1)
            {
                m_Orthonorme = _info.GetBoolean("Orthonorme");
            }
        }

        /// <summary>
        /// Writes every key that the deserializing constructor reads, and always includes
        /// Orthonorme.
        /// </summary>
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("GrandeurMax", m_GrandeurMax, typeof(POPointDouble));
            _info.AddValue("GrandeurMin", m_GrandeurMin, typeof(POPointDouble));
            _info.AddValue("EstAGauche", m_EstAGauche);
            _info.AddValue("Orthonorme", m_Orthonorme);

        }


        /// <summary>
        /// Example: width 100 with GrandeurMin.X 0 and GrandeurMax.X 10 gives 100 / 10 = 10 pixels
        /// per unit. A zero span on either axis throws before either coefficient is updated.
        /// </summary>
        public virtual void CalculeCoeffGrandeurVersFenetre()
        {
            if (m_GrandeurMax.X - m_GrandeurMin.X == 0)
            {
                throw new InvalidOperationException("Difference m_Grandeur.X = 0 ");
            }
            if (m_GrandeurMax.Y - m_GrandeurMin.Y == 0)
            {
                throw new InvalidOperationException("Difference m_Grandeur.Y = 0 ");
            }
            m_CoeffGrandeurVersFenetreX = ((double)m_FenetreSize.Width) / (m_GrandeurMax.X - m_GrandeurMin.X);
            m_CoeffGrandeurVersFenetreY = ((double)m_FenetreSize.Height) / (m_GrandeurMax.Y - m_GrandeurMin.Y);
        }

        /// <summary>
        /// Divides each data span by the window size in pixels; a span of 10 over 100 pixels gives
        /// 0.1. It throws before updating anything when the width or height is below 1. A reversed
        /// range yields negative coefficients.
        /// </summary>
        public virtual void CalculeCoeffFenetreVersGrandeur()
        {

            if (m_FenetreSize.Width < 1)
            {
                throw new InvalidOperationException("m_Fenetre.Width non valide");
            }

            if (m_FenetreSize.Height < 1)
            {
                throw new InvalidOperationException("m_Fenetre.Height non valide");
            }

            m_CoeffFenetreVersGrandeurX = (m_GrandeurMax.X - m_GrandeurMin.X) / m_FenetreSize.Width;
            m_CoeffFenetreVersGrandeurY = (m_GrandeurMax.Y - m_GrandeurMin.Y) / m_FenetreSize.Height;
        }

        /// <summary>
        /// Inverse of ConvertToFenetre, with Y flipped. Example with origin (0,100), size 100x100
        /// and range (0,0)-(10,10): pixel (50,30) gives X = 0.1*50 + 0 = 5 and Y = 0.1*(100-30) + 0
        /// = 7.
        /// </summary>
        public virtual POPointDouble ConvertToGrandeur(Point _point)
        {
            return new POPointDouble((m_CoeffFenetreVersGrandeurX) * (_point.X - m_FenetreOrigine.X) + m_GrandeurMin.X,
                          (m_CoeffFenetreVersGrandeurY) * (m_FenetreOrigine.Y - _point.Y) + m_GrandeurMin.Y);
        }

        /// <summary>
        /// With the same setup, (5,7) gives X = 0 + 5*10 = 50 and Y = 100 - 7*10 = 30.
        /// Convert.ToInt32 rounds to the nearest integer (halves to even) and throws for NaN or for
        /// values outside the Int32 range.
        /// </summary>
        public virtual Point ConvertToFenetre(POPointDouble _point)
        {
            try
            {
                return new Point(Convert.ToInt32(m_FenetreOrigine.X + (_point.X - m_GrandeurMin.X) * m_CoeffGrandeurVersFenetreX),
                             Convert.ToInt32(m_FenetreOrigine.Y - (_point.Y - m_GrandeurMin.Y) * m_CoeffGrandeurVersFenetreY));
            }
            catch (System.Exception)
            {
                // Any failure, including that overflow, returns Point(0,0), which a caller cannot
                // tell apart from a real point at that position.
                return new Point();
            }
        }

        public virtual Point ConvertToFenetre(double _pointX, double _pointY)
        {
            try
            {
                return new Point(Convert.ToInt32(m_FenetreOrigine.X + (_pointX - m_GrandeurMin.X) * m_CoeffGrandeurVersFenetreX),
                             Convert.ToInt32(m_FenetreOrigine.Y - (_pointY - m_GrandeurMin.Y) * m_CoeffGrandeurVersFenetreY));
            }
            catch (Exception)
            {
                return new Point();
                
            }
        }

        /// <summary>
        /// Applies the single-point formula to each element, so the output has the same length and
        /// order as the input.
        /// </summary>
        public virtual POPointDouble[] ConvertToGrandeur(Point[] _pointArray)
        {
            POPointDouble[] listPoints = new POPointDouble[_pointArray.Length];
            for (int i = 0; i < _pointArray.Length; i++)
            {
                listPoints[i] = new POPointDouble((m_CoeffFenetreVersGrandeurX) * (_pointArray[i].X - m_FenetreOrigine.X) + m_GrandeurMin.X,
                                    (m_CoeffFenetreVersGrandeurY) * (m_FenetreOrigine.Y - _pointArray[i].Y) + m_GrandeurMin.Y);
            }
            return listPoints;
        }

        /// <summary>
        /// Points whose conversion throws are dropped. The result can therefore be shorter than the
        /// input, and its indices no longer line up with _pointArray.
        /// </summary>
        public virtual Point[] ConvertToFenetre(POPointDouble[] _pointArray)
        {
            List<Point> listPoints = new List<Point>();

            for (int i = 0; i < _pointArray.Length; i++)
            {
                try
                {
                    Point newPoint = new Point(Convert.ToInt32(m_FenetreOrigine.X + (_pointArray[i].X - m_GrandeurMin.X) * m_CoeffGrandeurVersFenetreX),
                                       Convert.ToInt32(m_FenetreOrigine.Y - (_pointArray[i].Y - m_GrandeurMin.Y) * m_CoeffGrandeurVersFenetreY));
                    listPoints.Add(newPoint);
                }
                catch (Exception)
                {
                }
            }
            return listPoints.ToArray();
        }

        /// <summary>
        /// Pairs _x[i] with _y[i] for each index of _x. If _y is shorter, the index exception is
        /// caught and those points are dropped; extra _y values are ignored.
        /// </summary>
        public virtual Point[] ConvertToFenetre(List<double> _x, List<double> _y)
        {
            List<Point> listPoints = new List<Point>();

            for (int i = 0; i < _x.Count; i++)
            {
                try
                {
                    Point newPoint = new Point(Convert.ToInt32(m_FenetreOrigine.X + (_x[i] - m_GrandeurMin.X) * m_CoeffGrandeurVersFenetreX),
                                       Convert.ToInt32(m_FenetreOrigine.Y - (_y[i] - m_GrandeurMin.Y) * m_CoeffGrandeurVersFenetreY));
                    listPoints.Add(newPoint);
                }
                catch (Exception)
                {
                }
            }
            return listPoints.ToArray();
        }

        /// <summary>
        /// Return true si la notation scientifique existe 
        /// </summary>
        public bool ScientificNotation(Double nombre, ref Double dValeur, ref int nExposant)
        {
            // Splits nombre into a mantissa and a power of ten, returned through dValeur and
            // nExposant. The mantissa keeps the sign of nombre: 4200 gives 4.2 and 3, and -0.0042
            // gives -4.2 and -3.
            Double aValeur, valeur, nSign, fExp;
            int exp;
            Double pwr;
            Double epsi;
            epsi = 1;
            valeur = nombre;
            exp = 0;
            if (valeur < 0)
                nSign = -1;
            else
                nSign = 1;
            aValeur = nSign * valeur;
            // Below 1, the value is multiplied by 10 until its integer part is at least 1,
            // counting exp down. For example, 0.0042 passes through 0.042, 0.42 and 4.2, stopping
            // at exp -3.
            if (aValeur < 1)
            {
                for (pwr = aValeur; Math.Floor(pwr) <= 0 && exp > -10; )
                {
                    pwr *= 10;
                    exp--;
                }
                // Reached when the counter hits -10; zero always takes this path. The ref
                // arguments are then left untouched, so the caller's preset values remain.
                if (exp == -10)
                    return (false);
                epsi = nombre * Math.Pow(10, -exp);
            }
            else 
            {
                Double dValeur1 = aValeur;
                Double dValeur2 = 0;
                bool bFirst = true;
                // Values from 1 to under 10 skip the loop and keep exp 0. For 4200 the loop
                // divides to 420, 42, 4.2 and 0.42 (exp 4), stops once the integer part becomes 0,
                // and the step back afterwards restores exp 3.
                if (dValeur1 >= 10)
                {
                    while ((dValeur2 > 0 || bFirst) && (exp < 10))
                    {
                        bFirst = false;
                        dValeur1 = dValeur1 / 10;
                        dValeur2 = Math.Floor(dValeur1);
                        exp++;
                    }
                    if (bFirst == false)
                    {
                        exp--;
                        dValeur1 *= 10;
                    }
                    if (exp == 10)
                        return (false);
                }
                // The mantissa is recomputed from the signed input, not from dValeur1: 4200 *
                // 10^-3 = 4.2.
                epsi = nombre * Math.Pow(10, -exp);
            }
            dValeur = epsi;
            nExposant = exp;
            return (true);
        }

        /// <summary>
        /// Snaps a mantissa up to the next of 1, 2, 5 or 10 at or above its magnitude, keeping the
        /// sign: 0.3 gives 1, 4.2 gives 5, 7 gives 10 and -1.5 gives -2.
        /// </summary>
        protected double CalibreValeur(Double _Valeur)
        {
            Double dPasGX = 0;

            if (Math.Abs(_Valeur) <= 1)
            {
                dPasGX = 1;
            }
            else if (Math.Abs(_Valeur) <= 2)
            {
                dPasGX = 2;
            }
            else if (Math.Abs(_Valeur) <= 5)
            {
                dPasGX = 5;
            }
            else
            {
                dPasGX = 10;
            }
            if (_Valeur < 0)
            {
                return (-dPasGX);
            }
            else
            {
                return (dPasGX);
            }
        }

        /// <summary>
        /// Valeur + offset pour arriver à valeur arrondie 
        /// </summary>
        protected Double CalibreOffset(Double _Valeur, Double _pasGraduation)
        {
            // The step's decimal order, rounded: a step of 0.5 gives 0 and a step of 50 gives 2.
            Double dArrondi = Math.Round(Math.Log10(_pasGraduation));
            Double valeurArrondie = _Valeur;
            // Steps below about 3.16 (dArrondi 0 or less) round the value to |dArrondi| decimals.
            // Larger steps round it to a multiple of the step: value 137 with step 50 gives 2.74,
            // rounded to 3, so 150.
            if (dArrondi <= 0)
            {
                valeurArrondie = Math.Round(_Valeur, Convert.ToInt32(Math.Abs(dArrondi)));
            }
            else
            {
                valeurArrondie = Math.Round(_Valeur / _pasGraduation);
                valeurArrondie *= _pasGraduation;
            }
            // When rounding went below _Valeur, the result moves up one step: value 3.27 with step
            // 0.5 rounds to 3 and becomes 3.5.
            if (valeurArrondie < _Valeur)
            {
                return valeurArrondie + _pasGraduation;
            }
            else
            {
                return valeurArrondie;
            }
        }

        /// <summary>
        /// CalculeGraduationsX, sans resserrer l'échelle - 
        /// </summary>
        public virtual void CalculeGraduationsX(float _resolution, bool _automatique, Double _graduation)
        {
            // Automatic mode sizes the step from the window: first width*2.54/resolution, then the
            // span divided by that figure. Example: 800 pixels at 96 gives 21.17, and a span of
            // 0..100 gives 4.72. ScientificNotation splits that into 4.72 and exponent 0,
            // CalibreValeur raises it to 5, so the step is 5 and CalibreOffset(0, 5) starts at 0.
            // If ScientificNotation returns false, the preset 0 and 1 remain, giving
            // CalibreValeur(0) * 10 = 10.
            if (_automatique == true)
            {
                Double dMaxWidthInInchX = (Double)(this.FenetreSize.Width) * 2.54 / ((Double)_resolution);
                Double dPasGPower1dec = (m_GrandeurMax.X - m_GrandeurMin.X) / dMaxWidthInInchX;//Pas d'affichage egal a Pas Meilleur multiple du pas 
                Double dValeurRadix = 0;
                int nExposant = 1;
                ScientificNotation(dPasGPower1dec, ref dValeurRadix, ref nExposant);
                //calibrage du pas en fonction de la valeur
                m_PasGraduationValeurX = CalibreValeur(dValeurRadix) * Math.Pow(10, (Double)nExposant);
                dValeurRadix = 0; nExposant = 1;
                ScientificNotation(m_GrandeurMin.X, ref dValeurRadix, ref nExposant);
                m_OffsetValeurDepartX = CalibreOffset(m_GrandeurMin.X, m_PasGraduationValeurX);
            }
            else
            {
                // Manual mode takes the step as given and starts the graduations exactly at the
                // minimum, without rounding.
                m_PasGraduationValeurX = _graduation;
                m_OffsetValeurDepartX = m_GrandeurMin.X;
            }
        }


        /// <summary>
        /// CalculeGraduationsY
        /// </summary>
        public virtual void CalculeGraduationsY(float _resolution, bool _automatique, Double _graduation)
        {

            // Same computation as CalculeGraduationsX, using the height and the Y span. Example:
            // 400 pixels at 96 gives 10.58, and a span of 0..10 gives 0.945. That splits into 9.45
            // and exponent -1 and is raised to 10, so the step is 10 * 10^-1 = 1.
            if (_automatique == true)
            {
                Double dFenetreHeightPixel = (Double)(this.FenetreSize.Height);
                //selon resolution et taille en pixel => nombre de pouces en affichage theorique a l'ecran
                Double dMaxHeightInInchY = dFenetreHeightPixel * 2.54 / ((Double)_resolution);
                Double dPasGPower1dec = (m_GrandeurMax.Y - m_GrandeurMin.Y) / dMaxHeightInInchY;

                Double dValeurRadix = 0;
                int nExposant = 1;
                ScientificNotation(dPasGPower1dec, ref dValeurRadix, ref nExposant);

                m_PasGraduationValeurY = CalibreValeur(dValeurRadix) * Math.Pow(10, (Double)nExposant);

                ScientificNotation(m_GrandeurMin.Y, ref dValeurRadix, ref nExposant);
                m_OffsetValeurDepartY = CalibreOffset(m_GrandeurMin.Y, m_PasGraduationValeurY);
            }
            else
            {
                m_PasGraduationValeurY = _graduation;
                m_OffsetValeurDepartY = m_GrandeurMin.Y;
            }
        }

        /// <summary>
        /// Stretches the Y range so its span equals the X span divided by RatioEcran, scaling both
        /// bounds about zero. With X 0..100, Y 5..15 and ratio 2, the new span is 50 and Y becomes
        /// 25..75. It writes the fields directly, skipping the SetGrandeurMin/Max checks and the
        /// coefficient recompute, so a setter must run afterwards before any conversion.
        /// </summary>
        public void setVerticalPourOrthonorme()
        {
            double plage = m_GrandeurMax.Y - m_GrandeurMin.Y;
            double _newplage = (double)((m_GrandeurMax.X - m_GrandeurMin.X)) / m_RatioEcran;
            m_GrandeurMin.Y = m_GrandeurMin.Y * _newplage / plage;
            m_GrandeurMax.Y = m_GrandeurMax.Y * _newplage / plage;
        }

        /// <summary>
        /// Mirror of the vertical case: the X span becomes the Y span times RatioEcran. With a Y
        /// span of 10 and ratio 2, X 0..100 becomes 0..20, again without validation or recompute.
        /// </summary>
        public void setHorizontalPourOrthonorme()
        {
            double plage = m_GrandeurMax.X - m_GrandeurMin.X;
            double _newplage = (double)((m_GrandeurMax.Y - m_GrandeurMin.Y) * m_RatioEcran);
            m_GrandeurMin.X = m_GrandeurMin.X * _newplage / plage;
            m_GrandeurMax.X = m_GrandeurMax.X * _newplage / plage;
        }
        
        /// <summary>
        /// Accepts the new minimum only if, on both axes, its absolute distance from the current
        /// maximum lies between 1E-6 and 1E+6 inclusive; otherwise the old minimum is kept and no
        /// error is raised. A minimum above the maximum is accepted, since only the absolute
        /// difference is checked.
        /// </summary>
        protected virtual void SetGrandeurMin(POPointDouble _point)
        {
            if (
                (Math.Abs(m_GrandeurMax.X - _point.X) > 1E+6)
                ||
                (Math.Abs(m_GrandeurMax.Y - _point.Y) > 1E+6)
                ||
                (Math.Abs(m_GrandeurMax.X - _point.X) < 1E-6)
                ||
                (Math.Abs(m_GrandeurMax.Y - _point.Y) < 1E-6)

                ) { }
            else
            {
                m_GrandeurMin = _point;
            }
        }

        /// <summary>
        /// Same rule as SetGrandeurMin, measured against the current minimum. With a minimum of
        /// (1,1), a maximum of (1,50) is ignored because its X distance is 0.
        /// </summary>
        protected virtual void SetGrandeurMax(POPointDouble _point)
        {
            if (
                (Math.Abs(_point.X - m_GrandeurMin.X) > 1E+6)
                ||
                (Math.Abs(_point.Y - m_GrandeurMin.Y) > 1E+6)
                ||
                (Math.Abs(_point.X - m_GrandeurMin.X) < 1E-6)
                ||
                (Math.Abs(_point.Y - m_GrandeurMin.Y) < 1E-6)
                )
            {

            }
            else
            {
                m_GrandeurMax = _point;
            }
        }

        #endregion
    }
}
