using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// Sends ZBIN with no arguments.
    /// </summary>
    public class WOCmdBrareniaFormatBin : WOCommande
    {
        #region Constructeurs

        /// <summary>
        /// Met la station en mode retour binaire des commandes de lecture
        /// </summary>
        public WOCmdBrareniaFormatBin()
            : base("ZBIN")
        {
        }

        #endregion
    }
}
