namespace WOCommandeMultimex
{
    using BraveRen;

    /// <summary>Implémente la commande ZFORMAT du Multimex; 
    /// Cette commande permet de sélectionner la taille du nombre emis 
    /// sur le port série en mode binaire par le capteur: 8 ou 16 bits
    /// </summary>
    public class WOCmdMultimexFormat : WOCommande
    {
        #region PUBLIC CONSTRUCTEURS

        /// <summary>Construit une commande ZFORMAT</summary>
        /// <param name="_Format16">si true format 16 bit sinon 8 bit</param>      
        public WOCmdMultimexFormat(bool _Format16) : base("ZFORMAT")
        {
            // The flag is inverted in the command: 16-bit sends "0" and 8-bit sends "1".
            if (_Format16)
            {
                this.m_Commande += " 0";
            }
            else
            {
                this.m_Commande += " 1";                
            }
        }
        #endregion
    }
}
