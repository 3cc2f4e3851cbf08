namespace WOCommandeMultimex
{
    using BraveRen;

    /// <summary>Implémente la commande ZVERSION du Multimex; 
    /// Cette commande permet de récupérer la version du Multimex
    /// </summary>
    public class WOCmdMultimexVersion : WOCommandeEtRetour
    {
        #region PUBLIC CONSTRUCTEURS :

        /// <summary>Construit une commande ZVERSION</summary>
        /// <param name="_appareil"></param>
        public WOCmdMultimexVersion(WOAppareil _appareil) : base("ZVERSION", _appareil, -1, 0, 0)
        {            
        }
        #endregion
    }
}
