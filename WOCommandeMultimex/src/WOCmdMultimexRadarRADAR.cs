namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande ZRADAR du Multimex;
    /// Cette commande permet d'intérroger la capsule radar en mode simple</summary>
    public class WOCmdMultimexRadarRADAR : WOCommandeEtRetour
    {
        #region PUBLIC CONSTRUCTEURS

        /// <summary>Construit une commande ZRADAR</summary>
        /// <param name="_station"></param>
        /// <param name="_entree"></param>
        public WOCmdMultimexRadarRADAR(BraveRenStation _station, WOEntreeCapteur _entree) : base("ZRADAR", _station, 2, 0, 0)
        {
            this.m_EntreeCapteur = _entree;
        }

        #endregion

        #region PROTECTED FONCTIONS :

        /// <summary>Effectue le traitement de la commande</summary>
        protected override void Traitement()
        {            
            // The reply is two bytes, low byte first; in binary mode bytes 0x34, 0x12 give 0x1234
            // = 4660.
            int prm_Gamme_Resultat = 0;

            if (((BraveRenStation)this.m_Appareil).RenvoieBIN)
            {
                // Low byte first; the high byte is shifted by 8 and added.
                prm_Gamme_Resultat = this.m_ByteRetour[0];
                prm_Gamme_Resultat += (this.m_ByteRetour[1] << 8);
            }
            else
            {
                // In ASCII mode the reply text must be a plain integer, otherwise Convert.ToInt32
                // throws a FormatException.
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
