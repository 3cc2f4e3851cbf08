namespace WOCommandeMultimex
{
    using BraveRen;

    /// <summary>Implémente la commande ZRESET du Multimex;
    /// Cette commande permet d'initialiser le capteur à ses valeurs d'origine 
    /// en cas d'erreur.
    /// </summary>
    public class WOCmdMultimexReset : WOCommande
    {
        #region PUBLIC CONSTRUCTEURS :
        /// <summary>Construit une commande ZRESET</summary>        
        public WOCmdMultimexReset() : base("ZRESET")
        {
        }
        #endregion
    }
}
