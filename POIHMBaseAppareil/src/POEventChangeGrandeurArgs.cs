using System;
using BraveRen;

namespace POIHMBaseAppareil
{
    /// <summary>
    /// Arguments du changement de grandeur d'une entrée capteur (l'entrée porte le capteur et sa
    /// nouvelle grandeur)
    /// </summary>
    public class POEventChangeGrandeurArgs : EventArgs
    {
        private WOEntreeCapteur m_Entree;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="_entree">Entrée dont la grandeur a changé</param>
        public POEventChangeGrandeurArgs(WOEntreeCapteur _entree)
        {
            m_Entree = _entree;
        }

        /// <summary>
        /// Entrée dont la grandeur a changé
        /// </summary>
        public WOEntreeCapteur Entree
        {
            get { return m_Entree; }
        }
    }
}
