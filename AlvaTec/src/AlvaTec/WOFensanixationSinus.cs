using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace AlvaTec
{
    /// <summary>
    /// Classe permettant de modéliser un système à réponse sinusoïdale
    /// de type y=A*sin(B*x+Phi)+Offset
    /// On utilise l'algorithme de Levenberg-Marquardt pour faire la modélisation.
    /// </summary>
    public class WOFensanixationSinus : WOFensanixation
    {
        #region Champs internes
        
        /// <summary>
        /// Déphasage et offset du sinus de type A.sin(Bx+Phi)+Offset
        /// </summary>
        double m_Phi,m_Offset;
        #endregion

        #region Acces aux proprietées
        /// <summary>
        /// accés au déphasage de la modélisation
        /// </summary>
        public double Phi
        {
            get { return m_Phi; }
            set { m_Phi = value; }
        }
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
        public WOFensanixationSinus(List<double> _liste1,List<double> _liste2):base(_liste1,_liste2)
        {
            
        }
        #endregion

        #region Methodes internes
        /// <summary>
        /// Méthode permettant d'effectuer la modélisation
        /// </summary>
        protected override void Fensanixation()
        {
            //Estimation de la fréquence, de l'offset, de A et du déphasage.
            int count = m_ListeX.Count;
            // min and max start at the first sample. Because of
            // the else-if, a sample that raises max is not tested against min.
            double min = m_ListeY[0],max=m_ListeY[0];
            double a0 = 0.0;
            for (int i = 0; i < count; i++)
            {
                if (max < m_ListeY[i])
                {
                    max = m_ListeY[i];
                }
                else if (min > m_ListeY[i])
                {
                    min = m_ListeY[i];
                }
            }
            double vertical_axis = (max + min) / 2.0;
            // The starting amplitude is the larger of |max| and |min|, measured from zero rather
            // than from vertical_axis.
            a0 = (Math.Abs(max) >= Math.Abs(min)) ? Math.Abs(max) : Math.Abs(min);
            double w0 = 0.0;
            double t_count = 0.0;
             
            //Calcul du temps caractéristique
            for (int i = 0; i < count - 1; i++)
                if ((m_ListeY[i] > vertical_axis) && (m_ListeY[i + 1] < vertical_axis))
                    t_count++;
            // ω = 2π · periods / time span. For example, 3 crossings over 6 s give π ≈ 3.14 rad/s.
            // Data with no crossing starts at ω = 0.
            w0 = 1.0 / (m_ListeX[count - 1] - m_ListeX[0]) * t_count * 2 * Math.PI;
            double phi0 = 0.0;

            //Initisalisation des variables a,dyda
            double[] deltaA = new double[count];
            for (int i = 0; i < count; i++) deltaA[i] = 1.0;

            //initialisation des coefficients
            double[] a = {a0,w0,phi0,vertical_axis };
            double[] valeurX = m_ListeX.ToArray();
            double[] valeurY = m_ListeY.ToArray(); 

            Trace.WriteLine("Estimation de A  : " + a[0].ToString());
            Trace.WriteLine("Estimation de Omega  : " + a[1].ToString());
            Trace.WriteLine("Estimation de Phi  : " + a[2].ToString());
            Trace.WriteLine("Estimation de Y0 : " + a[3].ToString());
            Trace.WriteLine("t_compte  : " + t_count.ToString());
            
            //Creation d'un objet de la classe LevenbergMarquardt pour trouver les coefficients pour le fit
            WOLevenbergMarquardt fitter = new WOLevenbergMarquardt(ref valeurX, ref valeurY, ref deltaA, ref a, FuncExp,0.0001);
            
            //Lançe le fit
            try
            {
                fitter.fit();
            }
            catch (InvalidIterationException)
            {
                Console.WriteLine("Iteration");
                throw;
            }
            catch (InvalidMatrixException)
            {
                Console.WriteLine("Matrix");
                throw;
            }
            catch
            {
                throw;
            }

            // Taking the absolute value keeps the amplitude positive. A negative sign is moved into
            // Phi as a shift of π.
            m_A = Math.Abs(fitter.m_a[0]);
            m_B = fitter.m_a[1];
            // The C# remainder keeps the sign of the dividend, so Phi lies in (−2π, 2π).
            m_Phi = (fitter.m_a[2] + (fitter.m_a[0] < 0.0 ? Math.PI : 0.0)) % (2 * Math.PI);
            m_Offset = fitter.m_a[3];
        }

        //Fonction appellée, calculant y et dy pour une valeurX donnée.
        void FuncExp(double _x, ref double[] _a, ref double _y, ref double[] _dyda)
        {
            _y = 0.0;
            _y = _a[0] * Math.Sin(_a[1] * _x + _a[2])+_a[3] ;
            _dyda[0] = Math.Sin(_a[1] * _x + _a[2]);
            // ∂y/∂ω = a0·cos(ωx+φ)·x, because of the chain rule on ωx.
            _dyda[1] = _a[0] * Math.Cos(_a[1] * _x + _a[2])*_x;
            _dyda[2] =_a[0] * Math.Cos(_a[1] * _x + _a[2]) ;
            _dyda[3] = 1.0;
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
            chaine = Math.Round(m_A, _precision) + "sin(" + Math.Round(m_B,_precision) + "X" ;
            // The "+" appears only for a positive Phi, since a negative value prints its own minus
            // sign.
            if (m_Phi > 0.0) chaine += "+";
            if (m_Phi != 0.0) chaine +=Math.Round(m_Phi,_precision) + " )";
            if (m_Offset > 0.0) chaine += " + ";
            if (m_Offset != 0.0) chaine += Math.Round(m_Offset, _precision);
            
            return chaine;
        }

        /// <summary>
        /// méthode permettant d'obtenir une liste de valeur correspondant au résultat de 
        /// la modélisation par rapport à une liste de valeurs donnée en paramètres.
        /// </summary>
        /// <param name="_abscisse">Liste de valeurs en abscisses</param>
        /// <returns>Liste de valeurs en ordonnées correspondant à la modélisation</returns>
        public override List<double> CalculePourListe(List<double> _abscisse)
        {
            // Returns null until a fit has completed, including after a failed LanceFensanixation.
            if (!m_Effectue) return null;
            List<double> retour = new List<double>(_abscisse.Count);
            for(int i=0;i<_abscisse.Count;i++)
                retour.Add(m_A*Math.Sin(m_B*_abscisse[i]+m_Phi)+m_Offset);
            return retour;
        }
        #endregion
    }
}
