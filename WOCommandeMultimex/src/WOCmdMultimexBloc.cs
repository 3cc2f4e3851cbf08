namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande ZSBLOC du Multimex;
    /// Cette commande permet de mettre à un l'octet de sortie du capteur</summary>
    public class WOCmdMultimexBloc : WOCommande
    {
        #region PUBLIC CONSTRUCTEURS


        /// <summary>Construit une commande ZSBLOC</summary>
        /// <param name="_mot">Décimale correspondant à l'octet de sortie 
        /// à cette forme</param>
        public WOCmdMultimexBloc(byte _mot) : base("ZSBLOC")
        {
            // A byte is never below 0, so this test never throws; every value from 0 to 255 is
            // sent as decimal text, for example "ZSBLOC 5".
            if (_mot < 0) throw new ArgumentException("Etat des sorties incorrect");
            this.m_Commande += " " + Convert.ToString(_mot);
        }
        #endregion
    }
}
