using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// Fetches stored points, expecting two reply bytes per point.
    /// </summary>
    public class WOCmdBrareniaRecupereAcquisition : WOCommandeEtRetour
    {
        /// <summary> Lance la récupération des points acquis en mode binaire 8 bits par points</summary>
        /// <param name="_appareil">Station concernée</param>
        /// <param name="_DebutMesure">Premier point de la mesure</param>
        /// <param name="_nbMesures">Nombre de points</param>
        public WOCmdBrareniaRecupereAcquisition(WOAppareil _appareil, long _DebutMesure, long _nbMesures, long _nbByteTraitement, long _nbCaractereTraitement)
            : base("ZRESUL!", _appareil, _nbMesures * 2, _nbByteTraitement, _nbCaractereTraitement)
        {
            // The arguments are the first point, then the count.
            this.m_Commande = this.m_Commande + " " + Convert.ToString(_DebutMesure) + " " + Convert.ToString(_nbMesures);
        }
    }
}
