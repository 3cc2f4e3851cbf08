using System;
using System.Collections.Generic;

namespace AlvaTec
{
    /// <summary>
    /// Classe permettant de fensanixer une distribution de points par une fonction linéaire de type y=a*x. 
    /// A l'issu de la modélisation les coefficients a et b de la courbe de fensanixation sont accessibles. 
    /// L'indice de correlation entre les points et la courbe de modélisation l'est aussi.
    /// </summary>
    public class WOFensanixationLineaire : WOFensanixation
    {
        #region Champs internes
        
        /// <summary>
        /// Variables internes contenant les mesures statistiques sur les mesures
        /// </summary>
        double m_moyX=0.0,m_moyY=0.0,m_moyXY=0.0,m_carremoyX=0.0,m_carremoyY=0.0,m_covXY=0.0; 
        #endregion

        #region Methodes publiques
        /// <summary>
        /// Constructeur 
        /// </summary>
        /// <param name="_liste1">Liste des valeurs de la première grandeur</param>
        /// <param name="_liste2">Liste des valeurs de la deuxième grandeur</param>
        /// <exception cref="ArgumentNullException">Une exception de type ArgumentNull est levée si les pointeurs 
        /// _liste1 ou _liste2 sont NULL</exception>
        /// <exception cref="ArgumentException">Une exception de type Argument avec le message "Les deux listes doivent avoir le même nombre de valeurs" est levée si 
        /// les deux tableaux n'ont pas le même nombre de valeurs</exception>
        public WOFensanixationLineaire(List<double> _liste1,List<double> _liste2):base(_liste1,_liste2)
        {
            
        }
        #endregion

        #region Methodes internes
        /// <summary>
        /// méthode effectuant la modélisation
        /// </summary>
        protected override void Fensanixation()
        {
            base.Fensanixation();
            m_moyX = m_moyY = m_moyXY = m_carremoyX = m_carremoyY = 0;
            // With count zero every division below gives NaN, and no exception is thrown.
            int count = m_ListeX.Count;
            //Calcul des mesures statistiques élémentaires pour effectuer les calculs
            for (int p = 0; p < count; p++)
            {
                m_moyX += m_ListeX[p];
                m_moyY += m_ListeY[p];
                m_carremoyX += m_ListeX[p] * m_ListeX[p];
                m_carremoyY += m_ListeY[p] * m_ListeY[p];
                m_moyXY += m_ListeX[p] * m_ListeY[p];
            }
            // After these divisions the fields hold means of X, Y, XY, X² and Y². For X = {1,2,3}
            // and Y = {2,4,6}, the means are 2, 4, 28/3, 14/3 and 56/3.
            m_moyX /= count;
            m_moyXY /= count;
            m_moyY /= count;
            m_carremoyX /= count;
            m_carremoyY /= count;

            // Cov(X,Y) = E[XY] − E[X]E[Y]. For the example above this is 28/3 − 8 = 4/3.
            m_covXY = m_moyXY - m_moyX * m_moyY;

            //Calcul de l'indice de corrélation
            m_Correlation = m_covXY / (Math.Sqrt(m_carremoyX - m_moyX * m_moyX) * Math.Sqrt(m_carremoyY - m_moyY * m_moyY));
            //calcul des coefficients de l'équation modélisée
            // Least squares through the origin (y = a*x): A = mean(XY) / mean(X²); B stays zero
            // and ToString prints only A.
            m_A = m_moyXY / m_carremoyX;
            m_B = 0.0;
        }

        /// <summary>
        /// Retourne une chaine permettant d'obtenir la relation mathématique de la modélisation.
        /// On peut donner un paramètre _precision pour définir le nombre de chiffre à afficher
        /// apres la virgule. Cela définit la précision de l'affichage, mais pas celle des 
        /// calculs effectues.
        /// </summary>
        /// <param name="_precision">Précision à afficher</param>
        /// <returns>retourne une chaine permettant d'afficher sous forme classique la fensanixation</returns>
        public override string ToString(int _precision)
        {
            string chaine = Math.Round(m_A,_precision) + "*X";
            
            return chaine;
        }
        #endregion
    }
}
