/*
 * Fits a polynomial of chosen degree to paired samples by least squares. It builds the normal
 * equations, with matrix entries Σx^(i+j) and right side Σy·x^i, and solves them by Cramer's rule.
 * Determinants come from column elimination with pivoting on a copy of the matrix.
 */
using System;
using System.Collections.Generic;

namespace AlvaTec
{
    public class WOFensanixationPolynomiale : WOFensanixation
    {
        public WOFensanixationPolynomiale(List<double> _liste1, List<double> _liste2)
            : base(_liste1, _liste2)
        {

        }
        private int m_DegrePolynome = 1;
        public int DegrePolynome
        {
            get
            {
                return m_DegrePolynome;
            }
            set
            {
                // The upper bound is checked first: with 5 points, a request of 7 becomes 4 and a
                // request of 0 becomes 1.
                if (value > this.m_ListeX.Count - 1)
                {
                    m_DegrePolynome = this.m_ListeX.Count - 1;
                    return;
                }
                else if (value < 1)
                {
                    m_DegrePolynome = 1;
                    return;
                }
                m_DegrePolynome = value;
            }
        }

        /// <summary>
        /// Index i holds the coefficient of x^i, constant term first.
        /// </summary>
        private double[] m_Coefficients;
        public double[] Coefficients { get { return m_Coefficients; } }
        private double[,] m_CoefficientsCramer;
        private double[] m_VecteurCramer;


        private double Determinant()
        {
            int lN = m_DegrePolynome;
            double det = 1;
            int lMax;
            double lI;
            // Works on a copy because the Cramer loop swaps columns in and out of the original and
            // needs it intact between calls.
            double[,] lMat = (double[,])m_CoefficientsCramer.Clone();
            for (int i = 0; i <= lN; i++)
            {
                lMax = i;
                // Looks along row i, from column i rightward, for a nonzero pivot; if none is
                // found the matrix is singular and 0 is returned.
                while (lMat[i, lMax] == 0 && lMax < lN)
                {
                    lMax = lMax + 1;
                }
                if (lMat[i, lMax] == 0)
                {
                    return 0;
                }
                // Each exchange of two distinct columns flips the sign of the determinant.
                if (lMax != i) det = -det;
                // Echange des lignes
                for (int j = 0; j <= lN; j++)
                {
                    lI = lMat[j, i];
                    lMat[j, i] = lMat[j, lMax];
                    lMat[j, lMax] = lI;
                }
                // Subtracts multiples of column i from the later columns so row i becomes zero
                // right of the diagonal; the determinant of the resulting triangular matrix is the
                // product of its diagonal.
                for (int j = i + 1; j <= lN; j++)
                {
                    lI = lMat[i, j] / lMat[i, i];
                    for (int k = 0; k <= lN; k++)
                    {
                        lMat[k, j] = lMat[k, j] - lI * lMat[k, i];
                    }
                }
            }
            for (int i = 0; i <= lN; i++)
            {
                det = det * lMat[i, i];
            }
            return det;
        }
        protected override void Fensanixation()
        {
            int N = m_DegrePolynome;
            m_CoefficientsCramer = new double[m_DegrePolynome + 1, m_DegrePolynome + 1];
            m_VecteurCramer = new double[m_DegrePolynome + 1];
            m_Coefficients = new double[m_DegrePolynome + 1];
            // Construction de la matrice
            for (int i = 0; i <= N; i++)
            {
                for (int j = 0; j <= N; j++)
                {
                    m_CoefficientsCramer[i, j] = 0;
                    for (int k = 0; k < this.m_ListeX.Count; k++)
                    {
                        m_CoefficientsCramer[i, j] += Math.Pow(this.m_ListeX[k], i + j);
                    }
                }
            }
            for (int i = 0; i <= N; i++)
            {
                for (int k = 0; k < this.m_ListeX.Count; k++)
                {
                    m_VecteurCramer[i] += this.m_ListeY[k] * Math.Pow(this.m_ListeX[k], i);
                }
            }
            // For points (0,1), (1,3), (2,5) at degree 1, the matrix is [[3,3],[3,5]] with det 6
            // and the vector is [9,13]; putting the vector in column 0 gives 6 and in column 1
            // gives 12, so the fit is 1+2x. A det of 0 makes the divisions give infinity or NaN.
            double det = Determinant();
            double lI;
            for (int i = 0; i <= N; i++)
            {
                // Permutations dans la matrice
                for (int j = 0; j <= N; j++)
                {
                    lI = m_VecteurCramer[j];
                    m_VecteurCramer[j] = m_CoefficientsCramer[j, i];
                    m_CoefficientsCramer[j, i] = lI;
                }
                m_Coefficients[i] = Determinant() / det;
                // Remise en ordre dans la matrice
                for (int j = 0; j <= N; j++)
                {
                    // Swapping back restores both the matrix and the vector before the next column
                    // is replaced.
                    lI = m_VecteurCramer[j];
                    m_VecteurCramer[j] = m_CoefficientsCramer[j, i];
                    m_CoefficientsCramer[j, i] = lI;
                }
            }
        }
    }
}
