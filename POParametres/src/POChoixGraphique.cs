namespace POParametres
{
    /// <summary>
    /// Records which palette slot was assigned to a pair of curve names, so the same pairing keeps
    /// the same style on later requests. Used only inside this namespace by ObtientParametres.
    /// </summary>
    class POChoixGraphique
    {
        /// <summary>
        /// Nom unique de la courbe abscisse
        /// </summary>
        private string m_NomUniqueAbscisse;
        /// <summary>
        /// Nom unique de la courbe ordonnée
        /// </summary>
        private string m_NomUniqueOrdonnee;
        /// <summary>
        /// Numéro de choix du graphique
        /// </summary>
        private int m_NumeroChoixGraphique;


        /// <summary>
        /// Nom unique de la courbe abscisse
        /// </summary>
        public string NomUniqueAbscisse
        {
            get
            {
                return m_NomUniqueAbscisse;
            }

            set
            {
                m_NomUniqueAbscisse = value;
            }
        }

        /// <summary>
        /// Nom unique de la courbe ordonnée
        /// </summary>
        public string NomUniqueOrdonnee
        {
            get
            {
                return m_NomUniqueOrdonnee;
            }

            set
            {
                m_NomUniqueOrdonnee = value;
            }
        }
        /// <summary>
        /// Numéro de choix du graphique
        /// </summary>
        public int NumeroChoixGraphique
        {
            get
            {
                return m_NumeroChoixGraphique;
            }

            set
            {
                m_NumeroChoixGraphique = value;
            }
        }


        /// <summary>
        /// A new entry has empty names and slot 0 until the caller fills it in.
        /// </summary>
        public POChoixGraphique()
        {
            m_NomUniqueAbscisse="";
            m_NomUniqueOrdonnee="";
            m_NumeroChoixGraphique=0;
        }


    }
}
