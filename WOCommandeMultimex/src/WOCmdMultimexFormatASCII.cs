namespace WOCommandeMultimex
{
    using BraveRen;

    /// <summary>Implémente la commande ZASC du Multimex; 
    /// Cette commande permet de passer en mode de communication ASCII
    /// </summary>
    public class WOCmdMultimexFormatASCII : WOCommande
    {
        #region PUBLIC CONSTRUCTEURS

        /// <summary>Construit une commande ZASC</summary>
        public WOCmdMultimexFormatASCII() : base("ZASC")
        {            
        }        
        #endregion
    }
}
