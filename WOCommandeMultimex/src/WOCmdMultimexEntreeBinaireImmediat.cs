namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande ZEBIT du Multimex sans connexion;
    /// Cette commande permet de récupérer la valeur de l'entrée binaire dont la 
    /// valeur a été affichée par la dernière commande ZRECO</summary>
    public class WOCmdMultimexEntreeBinaireImmediat : WOCommandeEtRetour
    {
        #region PUBLIC CONSTRUCTEURS

        /// <summary>Construit une commande ZEBIT sur une connexion
        /// donnée</summary>
        /// <param name="_station"></param>
        /// <param name="_entree"></param>
        public WOCmdMultimexEntreeBinaireImmediat(BraveRenStation _station, WOEntreeCapteur _entree) : base("ZEBIT", _station, 1, 0, 0)
        {
            this.m_Commande += " " + Convert.ToString(_entree.NumeroEntree);
            this.m_EntreeCapteur = _entree;
        }

        #endregion

        #region PROTECTED FONCTIONS :

        /// <summary>Effectue le traitement de la commande</summary>
        protected override void Traitement()
        {            
            // A binary-input reply holds a single byte, so only byte 0 is read, unlike the
            // two-byte analogue replies.
            int prm_Gamme_Resultat = 0;

            if (((BraveRenStation)this.m_Appareil).RenvoieBIN)
            {
                prm_Gamme_Resultat = this.m_ByteRetour[0];                
            }
            else
            {
                // In ASCII mode the text must parse as an integer, or Convert.ToInt32 throws.
                prm_Gamme_Resultat = Convert.ToInt32(this.m_StrRetour);
            }
            this.m_EntreeCapteur.TraiteLecture(prm_Gamme_Resultat);
        }
        #endregion

        #region PRIVATE FIELDS :

        private WOEntreeCapteur m_EntreeCapteur;
        #endregion
    }
}
