namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande ZEA du Multimex sans connexion;
    /// Cette commande permet de récupérer la valeur de l'entrée analogique dont la 
    /// valeur a été affichée par la dernière commande ZRECO</summary>
    public class WOCmdMultimexEntreeAnalogiqueImmediat : WOCommandeEtRetour
    {
        #region PUBLIC CONSTRUCTEURS


        /// <summary>Construit une commande ZEA sur une connexion
        /// données</summary>        
        /// <param name="_station"></param>
        /// <param name="_entree"></param>
        public WOCmdMultimexEntreeAnalogiqueImmediat(BraveRenStation _station, WOEntreeCapteur _entree) : base("ZEA", _station, 2, 0, 0)
        {            
            this.m_Commande += " " + Convert.ToString(_entree.NumeroEntree);
            this.m_EntreeCapteur = _entree;            
        }

        #endregion

        #region PROTECTED FONCTIONS :

        /// <summary>Effectue le traitement de la commande</summary>
        protected override void Traitement()
        {            
            // Decoding is left to the sensor: raw bytes in binary mode, the reply text otherwise,
            // so each capsule applies its own scale.
            if (((BraveRenStation)this.m_Appareil).RenvoieBIN)
            {
                // Two bytes are expected, as given to the base constructor.
                this.m_EntreeCapteur.Capteur.TraiteByte(this.m_EntreeCapteur,this.m_ByteRetour);
            }
            else
            {
                this.m_EntreeCapteur.Capteur.TraiteCaractere(this.m_EntreeCapteur, this.m_StrRetour);
            }
        }
        #endregion

        #region PRIVATE FIELDS :

        private WOEntreeCapteur m_EntreeCapteur;

        #endregion
    }
}
