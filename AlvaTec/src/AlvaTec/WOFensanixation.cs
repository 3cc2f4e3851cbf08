using System;
using System.Collections.Generic;

namespace AlvaTec
{
    /// <summary>
    /// Classe de base des modélisations d'une distribution de points.
    /// Les classes dérivées effectuent la modélisation et fournissent les coefficients A et B.
    /// </summary>
    public class WOFensanixation
    {
        #region Champs internes
        /// <summary>
        /// Listes des valeurs des deux grandeurs
        /// </summary>
        protected List<double> m_ListeX;
        protected List<double> m_ListeY;

        /// <summary>
        /// Coefficients de la modélisation et indice de corrélation
        /// </summary>
        protected double m_A;
        protected double m_B;
        protected double m_Correlation;

        /// <summary>
        /// Indique si la modélisation a été effectuée
        /// </summary>
        protected bool m_Effectue;

        /// <summary>
        /// Message de l'exception levée pendant la modélisation
        /// </summary>
        private string m_ExceptionMessage = "";
        #endregion

        #region Evenements
        /// <summary>
        /// Evenement levé lorsque la modélisation est terminée
        /// </summary>
        public event EventHandler FensanixationFinie;
        #endregion

        #region Acces aux proprietées
        /// <summary>
        /// accés à la liste des valeurs de la première grandeur
        /// </summary>
        public List<double> ListeX
        {
            get { return m_ListeX; }
        }
        /// <summary>
        /// accés à la liste des valeurs de la deuxième grandeur
        /// </summary>
        public List<double> ListeY
        {
            get { return m_ListeY; }
        }
        /// <summary>
        /// accés au coefficient A de la modélisation
        /// </summary>
        public double A
        {
            get { return m_A; }
        }
        /// <summary>
        /// accés au coefficient B de la modélisation
        /// </summary>
        public double B
        {
            get { return m_B; }
        }
        /// <summary>
        /// accés à l'indice de corrélation
        /// </summary>
        public double Correlation
        {
            get { return m_Correlation; }
        }
        /// <summary>
        /// accés au message de l'exception levée pendant la modélisation
        /// </summary>
        public string ExceptionMessage
        {
            get { return m_ExceptionMessage; }
            set { m_ExceptionMessage = value; }
        }
        #endregion

        #region Methodes publiques
        /// <summary>
        /// Constructeur 
        /// </summary>
        /// <param name="_listeX">Liste des valeurs de la première grandeur</param>
        /// <param name="_listeY">Liste des valeurs de la deuxième grandeur</param>
        /// <exception cref="ArgumentNullException">Une exception de type ArgumentNull est levée si les pointeurs 
        /// _listeX ou _listeY sont NULL</exception>
        /// <exception cref="ArgumentException">Une exception de type Argument avec le message "Les deux listes doivent avoir le même nombre de valeurs" est levée si 
        /// les deux tableaux n'ont pas le même nombre de valeurs</exception>
        public WOFensanixation(List<double> _listeX, List<double> _listeY)
        {
            // The lists are kept by reference, not copied, so later changes by the caller change
            // the data that the next LanceFensanixation call fits.
            if (_listeX == null) throw new ArgumentNullException();
            if (_listeY == null) throw new ArgumentNullException();
            // Equal counts are the only shape rule; empty lists pass here and fail later in the
            // derived Fensanixation.
            if (_listeX.Count != _listeY.Count)
                throw new ArgumentException("Les deux listes doivent avoir le même nombre de valeurs");
            m_ListeX = _listeX;
            m_ListeY = _listeY;
        }

        /// <summary>
        /// Lance la modélisation. En cas d'erreur, le message est conservé dans ExceptionMessage.
        /// L'évenement FensanixationFinie est levé si la modélisation a réussi.
        /// </summary>
        public virtual void LanceFensanixation()
        {
            // Any exception from Fensanixation is caught here and never reaches the caller; check
            // ExceptionMessage or wait for FensanixationFinie instead.
            try
            {
                Fensanixation();
            }
            catch (Exception ex)
            {
                // On failure the coefficients keep whatever values Fensanixation had written before
                // it threw, so A, B and Correlation are not reset.
                m_Effectue = false;
                m_ExceptionMessage = ex.Message;
                return;
            }
            // m_Effectue is set only after Fensanixation returns normally, and CalculePourListe
            // overrides can rely on it.
            m_Effectue = true;
            // The event is raised only on success and synchronously on the calling thread.
            if (FensanixationFinie != null) FensanixationFinie(this, new EventArgs());
        }

        /// <summary>
        /// Retourne une chaine permettant d'obtenir la relation mathématique de la modélisation.
        /// </summary>
        /// <param name="_precision">Précision à afficher</param>
        /// <returns>retourne une chaine permettant d'afficher sous forme classique la fensanixation</returns>
        public virtual string ToString(int _precision)
        {
            // The base class has no formula, so it returns an empty string.
            return "";
        }

        /// <summary>
        /// méthode permettant d'obtenir une liste de valeur correspondant au résultat de 
        /// la modélisation par rapport à une liste de valeurs donnée en paramètres.
        /// </summary>
        /// <param name="_abscisse">Liste de valeurs en abscisses</param>
        /// <returns>Liste de valeurs en ordonnées correspondant à la modélisation</returns>
        public virtual List<double> CalculePourListe(List<double> _abscisse)
        {
            // The base class returns null, so callers must handle null from classes that do not
            // override this.
            return null;
        }
        #endregion

        #region Methodes internes
        /// <summary>
        /// méthode effectuant la modélisation
        /// </summary>
        protected virtual void Fensanixation()
        {
            // Derived classes call this first so that the fit counts as not done until
            // LanceFensanixation sets it on success.
            m_Effectue = false;
        }
        #endregion
    }
}
