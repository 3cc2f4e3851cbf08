namespace WOCommandeMultimex
{
    using BraveRen;

    /// <summary>Implémente la commande ZBIN du Multimex; 
    /// Cette commande permet de passer en mode de communication binaire</summary>
    public class WOCmdMultimexFormatBin : WOCommande
    {
        #region PUBLIC CONSTRUCTEURS :

        /// <summary>Construit une commande ZBIN</summary>        
        public WOCmdMultimexFormatBin() : base("ZBIN")
        {

        }
        #endregion
    }
}
