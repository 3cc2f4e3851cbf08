/*
 * Fits a least-squares straight line y = A·x + B to paired samples, computes their Pearson
 * correlation, and formats the line as text at a chosen rounding.
 */
using System;
using System.Collections.Generic;

namespace AlvaTec
{
    public class WOFensanixationAffine : WOFensanixation
    {
        public WOFensanixationAffine(List<double> _liste1, List<double> _liste2)
            : base(_liste1, _liste2)
        {

        }

        private double m_moyX;
        private double m_moyY;
        private double m_moyXY;
        private double m_carremoyX;
        private double m_carremoyY;
        private double m_covXY;
        /// <summary>
        /// Sums x, y, x², y² and x·y in one pass, turns the sums into means, then derives
        /// covariance, population variances, slope and intercept; with no points every mean becomes
        /// 0/0, which is NaN.
        /// </summary>
        protected override void Fensanixation()
        {
            base.Fensanixation();
            m_moyX = m_moyY = m_moyXY = m_carremoyX = m_carremoyY = 0;
            int lCompte = m_ListeX.Count;
            for (int i =0; i < lCompte;i++)
            {
                m_moyX += m_ListeX[i];
                m_moyY += m_ListeY[i];
                m_carremoyX += m_ListeX[i] * m_ListeX[i];
                m_carremoyY += m_ListeY[i] * m_ListeY[i];
                m_moyXY += m_ListeX[i] * m_ListeY[i];
            }
            m_moyX /= lCompte;
            m_moyXY /= lCompte;
            m_moyY /= lCompte;
            m_carremoyX /= lCompte;
            m_carremoyY /= lCompte;
            m_covXY = m_moyXY - m_moyX * m_moyY;

            m_Correlation = m_covXY / (Math.Sqrt(m_carremoyX - m_moyX * m_moyX) * Math.Sqrt(m_carremoyY - m_moyY * m_moyY));

            // For points (1,2) and (2,4), the means are 1.5 and 3, cov is 5−4.5=0.5 and var(x) is
            // 2.5−2.25=0.25, so A=2 and B=3−2·1.5=0.
            m_A = m_covXY / (m_carremoyX - m_moyX * m_moyX);

            m_B = m_moyY - m_A * m_moyX;
        }
        public override string ToString(int _precision)
        {
            string lMessage = Math.Round(m_A, _precision) + "*X";
            // A negative B carries its own minus sign, so A=2 and B=−3 give "2*X-3", while B=0
            // gives just "2*X".
            if (m_B > 0)
            {
                lMessage += " + ";
            }
            if (m_B != 0)
            {
                lMessage += Math.Round(m_B, _precision);
            }
            return lMessage;
        }
    }
}
