using System;
using System.Collections.Generic;

namespace AlvaTec
{
    /// <summary>
    /// Classe permettant de modéliser un système à réponse exponentielle lors de sa charge (croissant)
    /// de type y=B*(1-exp(-x/A))
    /// On utilise l'algorithme de Levenberg-Marquardt pour faire la modélisation.
    /// </summary>
    public class WOFensanixationExponentielleCharge : WOFensanixation
    {
        #region Champs internes
        double m_Offset;
        #endregion

        /// <summary>
        /// Constructeur 
        /// </summary>
        /// <param name="_liste1">Liste des valeurs de la première grandeur</param>
        /// <param name="_liste2">Liste des valeurs de la deuxième grandeur</param>
        /// <exception cref="ArgumentNullException">Une exception de type ArgumentNull est levée si les pointeurs 
        /// _liste1 ou _liste2 sont NULL</exception>
        /// <exception cref="ArgumentException">Une exception de type Argument avec le message "Les deux listes doivent avoir le même nombre de valeurs" est levée si 
        /// les deux tableaux n'ont pas le même nombre de valeurs</exception>
        public WOFensanixationExponentielleCharge(List<double> _liste1,List<double> _liste2):base(_liste1,_liste2)
        {
            
        }
        #region Acces aux proprietées
        /// <summary>
        /// accés à l'offset l'or de la modélisation
        /// </summary>
        public double Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }
        #endregion
        #region Methodes internes
        /// <summary>
        /// Méthode permettant d'effectuer la modélisation
        /// </summary>
        protected override void Fensanixation()
        {
           int count=m_ListeY.Count;
            //Estimation des valeur max et start
            double start = m_ListeY[0];
            // The plateau is the mean of the last two samples minus the first one, so at least two
            // points are needed or the index goes out of range.
            double max = (m_ListeY[count - 2] + m_ListeY[count - 1]) / 2.0 - start;

            //Calcul du temps caractéristique
            double temp = 0.63 * max + start;
            // If no sample passes the level, the last abscissa is used as the starting time
            // constant.
            int temps_carac = count-1;
            for (int i = 0; i < count; i++) if (m_ListeY[i] > temp) { temps_carac = i; break; }

            // Each step is one twentieth of the estimated amplitude.
            temp = max / 20.0;

            //initialisation des coefficients
            double[] a = {max,m_ListeX[temps_carac],start};
            
            //Initisalisation des variables a,dyda
            double[] deltaA = new double[count];
            for (int i = 0; i < count; i++) deltaA[i] = temp;
            double[] valeurY = m_ListeY.ToArray(); 
            double[] valeurX = m_ListeX.ToArray();

            //Creation d'un objet de la classe LevenbergMarquardt pour trouver les coefficients pour le fit
            WOLevenbergMarquardt fitter = new WOLevenbergMarquardt(ref valeurX, ref valeurY, ref deltaA, ref a, FuncExp,0.001);
            
            //Lançe le fit
            fitter.fit();
            
            // m_a[0] is the amplitude, exposed as B, and m_a[1] is the time constant, exposed as
            // A.
            m_B = fitter.m_a[0];
            m_A = fitter.m_a[1];
            m_Offset = fitter.m_a[2];
        }

        //Fonction appellée, calculant y et dy pour une valeurX donnée.
        void FuncExp(double _x, ref double[] _a, ref double _y, ref double[] _dyda)
        {
            _y = 0.0;
            // The model is y = a0(1 − exp(−x/a1)) + a2. The offset term is not shown in the class
            // summary.
            _y= _a[0] * (1 - Math.Exp(-_x / _a[1])) + _a[2] ;
            _dyda[0] = 1 - Math.Exp(-_x / _a[1]);
            _dyda[1] = -_a[0] * _x * Math.Exp(-_x / _a[1]) / (_a[1] * _a[1]);
            _dyda[2] = 1.0;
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
            string chaine;
            chaine = Math.Round(m_B,_precision) + "(1 - exp( X / " + Math.Round(m_A, _precision )+ " )";
            // A negative offset already carries its minus sign, so "+" is added only for positive
            // values, and a zero offset is left out.
            if (m_Offset > 0.0) chaine += " + ";
            if (m_Offset != 0.0) chaine += Math.Round(m_Offset, _precision);
            
            return chaine;
        }
        #endregion
    }
}
