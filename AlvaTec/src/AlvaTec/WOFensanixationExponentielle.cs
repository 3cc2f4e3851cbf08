using System;
using System.Collections.Generic;

namespace AlvaTec
{
    /// <summary>
    /// Modèle exponentiel Y = B * e^(A*X)
    /// </summary>
    public class WOFensanixationExponentielle : WOFensanixation
    {

        #region champs privés
        // Moyenne des valeurs de x 
        private double m_moyX;
        // Moyenne des logarithmes des valeurs de y 
        private double m_moyY;
        // Moyenne des produits x*ln(y)
        private double m_moyXY;
        // Moyenne des carrés de x
        private double m_carremoyX;
        // Moyenne des carrés de ln(y)
        private double m_carremoyY;
        // Valeur de la covariance entre x et ln(y) provenant du nuage de points
        private double m_covXY;
        #endregion

        #region constructeur
        /// <summary>
        /// Constructeur de la classe des modèles exponentiels
        /// </summary>
        /// <param name="_liste1">Liste des valeurs de X</param>
        /// <param name="_liste2">Liste des valeurs de Y</param>
        public WOFensanixationExponentielle(List<double> _liste1, List<double> _liste2) : base(_liste1, _liste2)
        {
        }
        #endregion

        #region méthode protégées
        /// <summary>
        /// Méthode protégée pour le traitement de la modélisation
        /// </summary>
        protected override void Fensanixation()
        {
            // Runs the base processing first, then accumulates sums over the point cloud.
            base.Fensanixation();
            m_moyX = m_moyY = m_moyXY = m_carremoyX = m_carremoyY = 0;

            int Taille = m_ListeX.Count;
            
            double temp = 0;
            for (int i = 0; i < Taille; i++)
            {
                m_moyX += m_ListeX[i];
                // Fits a straight line to (x, ln y); a zero or negative y gives -Infinity or NaN,
                // which then spreads to A, B and the correlation.
                m_moyY += (temp = Math.Log(m_ListeY[i]));
                m_carremoyX += m_ListeX[i] * m_ListeX[i];
                m_carremoyY += temp * temp;
                m_moyXY += m_ListeX[i] * temp;
            }
            // An empty list makes Taille zero, so every mean becomes NaN.
            m_moyX /= Taille;
            m_moyXY /= Taille;
            m_moyY /= Taille;
            m_carremoyX /= Taille;
            m_carremoyY /= Taille;
            m_covXY = m_moyXY - (m_moyX * m_moyY);

            // Pearson correlation between x and ln(y); it is NaN or infinite when all x or all
            // ln(y) values are equal.
            m_Correlation = m_covXY / (Math.Sqrt(m_carremoyX - (m_moyX * m_moyX)) * Math.Sqrt(m_carremoyY - (m_moyY * m_moyY)));
            // Least-squares slope of ln(y) against x: cov(x, ln y) / var(x). For x = 0,1,2 and y =
            // 1,e,e², the slope A is 1.
            m_A = m_covXY / (m_carremoyX - (m_moyX * m_moyX));
            // The fitted line passes through the mean point, so ln B = mean(ln y) - A*mean(x);
            // that gives B = e^moyY / e^(A*moyX). In the example above, B = e^1 / e^1 = 1.
            m_B = Math.Exp(m_moyY) / Math.Exp(m_A * m_moyX);

        }
        #endregion
    }
}
