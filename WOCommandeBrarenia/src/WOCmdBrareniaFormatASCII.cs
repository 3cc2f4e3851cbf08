using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// Sends ZASC with no arguments.
    /// </summary>
    public class WOCmdBrareniaFormatASCII : WOCommande
    {
        #region Constructeurs

        /// <summary>
        /// Change le format de réponse des autres commandes de lecture 
        /// en format caractère
        /// </summary>
        public WOCmdBrareniaFormatASCII()
            : base("ZASC")
        {
        }

        #endregion
    }
}
