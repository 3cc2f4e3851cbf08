/*
 * Builds the parameterless station reset command from the ZRESET keyword given to the WOCommande
 * base.
 */
using BraveRen;
						
namespace WOCommandeBrarenia
{
    public class WOCmdBrareniaReset : WOCommande
    {
        #region Constructeurs

        /// <summary>
        /// Reset la station
        /// </summary>
        public WOCmdBrareniaReset()
            : base("ZRESET")
        {
        }

        #endregion
    }
}
