namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande ZBAUDS du Multimex; 
    /// Cette commande permet de sélectionner la vitesse de des liaisons séries.
    /// </summary>
    public class WOCmdMultimexVitesse : WOCommande
    {
        #region PUBLIC CONSTRUCTEURS :

        /// <summary>Construit une commande ZBAUDS</summary>
        /// <param name="_vitesse">Vitesse à utiliser sur le port série</param>
        public WOCmdMultimexVitesse(Vitesse _vitesse) : base("ZBAUDS")
        {                        
            // The enum's integer value is sent as the argument, so its members must hold the
            // values the device expects.
            this.m_Commande += " " + Convert.ToString((int)_vitesse);            
        }
        #endregion
    }
}
