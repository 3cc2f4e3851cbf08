using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// The reply length passed to the base is -1.
    /// </summary>
    public class WOCmdBrareniaVersion : WOCommandeEtRetour
    {
        /// <summary>
        /// Demande le numéro de version de la station
        /// </summary>
        /// <param name="_appareil">Station concernée</param>
        public WOCmdBrareniaVersion(WOAppareil _appareil)
            : base("ZVERSION", _appareil, -1, 0, 0)
        {
        }
    }
}
