using System;
using System.Collections.Generic;

namespace AlvaTec
{
    /// <summary>
    /// Classe permettant de modéliser un système à réponse exponentielle lors de sa décharge (décroissant)
    /// de type y=B*exp(-x/A). On utilise l'algorithme de Levenberg-Marquardt pour faire la modélisation.
    /// </summary>
    public class WOFensanixationExponentielleDecharge : WOFensanixation
    {
        #region Champs internes
        
        /// <summary>
        /// offset de la modélisation
        /// </summary>
        double m_Offset;
        #endregion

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
        public WOFensanixationExponentielleDecharge(List<double> _liste1,List<double> _liste2):base(_liste1,_liste2)
        {
            
        }
        #endregion
        #region Methodes internes
        /// <summary>
        /// Méthode effectuant la modélisation.
        /// </summary>
        protected override void Fensanixation()
        {
            //Estimation des valeur max et start
            int count = m_ListeY.Count;
            // The baseline is the mean of the last two samples, so at least two points are
            // required.
            double max = (m_ListeY[m_ListeY.Count - 1] + m_ListeY[m_ListeY.Count - 2]) / 2.0;
            // The amplitude is the first sample minus the baseline.
            double start = m_ListeY[0] - max;

            //Estimation du temps caractéristique
            double temps_car = 0.63 * start + max;
            // After one time constant a discharge has lost about 63 % of its amplitude, so the
            // first sample below that level gives the starting value of A. If none is found, the
            // last abscissa is used.
            int temps_carac = count-1;
            for (int i = 0; i < count; i++) if (m_ListeY[i] < temps_car) { temps_carac = i; break; }

            temps_car = start / 20.0;

            //Création des listes a et dyda
            double[] a = {start,m_ListeX[temps_carac],max};
            double[] deltaA = new double[count];
            for (int i = 0; i < count; i++) deltaA[i] = temps_car;
            double[] valeurY = m_ListeY.ToArray(); 
            double[] valeurX = m_ListeX.ToArray();

            //Creation d'un objet de la classe LevenbergMarquardt
            WOLevenbergMarquardt fitter = new WOLevenbergMarquardt(ref valeurX, ref valeurY, ref deltaA, ref a, FuncExp,0.01);
 
            //Appelle de la méthode fit
            fitter.fit();
            m_B = fitter.m_a[0];
            m_A = fitter.m_a[1];
            m_Offset = fitter.m_a[2];
        }

        //Callback fonction
        void FuncExp(double _x, ref double[] _a, ref double _y, ref double[] _dyda)
        {
            _y = 0.0;
            // The model is y = a0·exp(−x/a1) + a2. The offset term is not shown in the class
            // summary.
            _y= _a[0] * Math.Exp(-_x / _a[1]) + _a[2] ;
            _dyda[0] = Math.Exp(-_x / _a[1]);
            _dyda[1] = _a[0] * _x * Math.Exp(-_x / _a[1]) / (_a[1] * _a[1]);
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
            chaine = Math.Round(m_B, _precision) + "exp( -X / " + Math.Round(m_A, _precision) + " )";
            // A negative offset prints its own minus sign, so "+" is added only for positive
            // values, and a zero offset is left out.
            if (m_Offset > 0.0) chaine += " + ";
            if (m_Offset != 0.0) chaine += Math.Round(m_Offset, _precision);
            
            return chaine;
        }
        #endregion
    }
}
