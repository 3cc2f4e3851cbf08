using System;
using System.Collections.Generic;

namespace BraveRen
{
    /// <summary>
    /// Args de l'évènement ImportDonneesReussi
    /// </summary>
    public class WOEventDonneesImportArgs : EventArgs
    {
        /// <summary>
        /// Récupère les données importées (Abscisses, Ordonnées, Grandeurs, ...)
        /// </summary>
        public List<WODonneesImport> Donnees
        {
            get { return m_Donnees; }
        }

        /// <summary>
        /// Constructeur args de l'évènement ImportDonneesReussi
        /// </summary>
        /// <param name="_data">Les données importées</param>
        public WOEventDonneesImportArgs(List<WODonneesImport> _data)
        {
            // Null is rejected so that handlers can always iterate the data.
            if (_data == null) throw new ArgumentNullException();
            m_Donnees = _data;
        }

        private List<WODonneesImport> m_Donnees;
    }
}
