using System.Collections.Generic;

namespace BraveRen
{
    /// <summary>
    /// Définit une donnée importée
    /// </summary>
    public class WODonneesImport
    {
        /// <summary>
        /// Constructeur de la classe WODonneesImport
        /// Le constructeur initialise la liste des valeurs et ajoute une grandeur "arbitraire" par défaut (c'est juste pour ne pas avoir de référence nulle)
        /// </summary>
        public WODonneesImport()
        {
            m_Valeurs = new List<double>();
            // Defaults to "Grandeur arbitraire", so the quantity is not null until it is set.
            m_Grandeur = WOGrandeurs.NouvelleReferenceGrandeur("Grandeur arbitraire");
        }

        /// <summary>
        /// Valeur de la donnée importée (liste de double)
        /// </summary>
        public List<double> Valeurs
        {
            // The setter accepts null, so the non-null default is not kept after assignment.
            get { return m_Valeurs; }
            set { m_Valeurs = value; }
        }        

        /// <summary>
        /// Grandeur de la donnée importée (Longueur, vitesse, ...)
        /// </summary>
        public BraveRenGrandeur Grandeur
        {
            get { return m_Grandeur; }
            set { m_Grandeur = value; }
        }

        /// <summary>
        /// Entrée utilisée pour mesurer cette grandeur (référence null si l'entrée est inconnue)
        /// </summary>
        public WOEntreeCapteur Entree
        {
            // Null means the input that measured this data is unknown.
            get { return m_Entree; }
            set { m_Entree = value; }
        }

        /// <summary>
        /// Nom associé à la donnée importée (Vide si aucun nom n'est associé)
        /// </summary>
        public string Nom
        {
            get { return m_Nom; }
            set { m_Nom = value; }
        }

        /// <summary>
        /// indique si la donnée importée sert comme abscisse dans la courbe à afficher (sinon utilisée en ordonnées)
        /// </summary>
        public bool Abscisse
        {
            get { return m_Abscisse; }
            set { m_Abscisse = value; }
        }

        private List<double> m_Valeurs;
        private BraveRenGrandeur m_Grandeur;
        private WOEntreeCapteur m_Entree;
        /// <summary>
        /// An empty string means no name; it starts non-null.
        /// </summary>
        private string m_Nom = "";
        /// <summary>
        /// True by default, so a new item is used as the abscissa unless it is changed.
        /// </summary>
        private bool m_Abscisse = true; 

    }
}
