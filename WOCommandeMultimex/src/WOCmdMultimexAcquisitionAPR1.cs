namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande ZAPR1 du Multimex; 
    /// Cette commande permet d'initier l'acquisition de données sur l'entrée analogique
    /// 1 via un intervalle en milliseconde.</summary>
    public class WOCmdMultimexAcquisitionAPR1 : WOCmdMultimexAcquisition
    {
        #region PRIVATE FIELDS :

        /// <summary>Numéro de l'entrée à utiliser pour la mesure</summary>
        private byte m_NumeroEntree;
        #endregion

        #region PUBLIC CONSTRUCTEURS :
        /// <summary>Construit une commande ZAPR1</summary>
        /// <param name="_numeroEntree">Le numéro de l'entrée à utiliser pour la mesure</param>
        /// <param name="_intervalle">Intervalle entre les mesures en µs</param>
        /// <param name="_nombrePoints">Nombre de points de mesures</param>
        public WOCmdMultimexAcquisitionAPR1 (byte _numeroEntree, long _intervalle, long _nombrePoints) : base("ZAPR1", 10, 30000, _intervalle, _nombrePoints)
        {
            // On verifie que le numéro de l'entrée est 0 ou 1
            if ((_numeroEntree > 1) || (_numeroEntree <0)) throw new ArgumentException("Le numéro d'entrée est incorrect");

            // On vérifie que l'intervalle est inférieur à 32767us
            if (_intervalle > 32767) throw new WOExceptionValidationAcquisition("L'intervalle de mesure doit être inférieur à 32767 µs");

            // The command reads "ZAPR1 entry points interval", for example "ZAPR1 0 100 500". The
            // entry number must be 0 or 1 and the interval 10 to 32767 µs.
            this.m_NumeroEntree = _numeroEntree;
            this.m_Commande += " " + Convert.ToString(_numeroEntree) + " " + Convert.ToString(_nombrePoints) + " " + Convert.ToString(_intervalle);
        }
        #endregion
    }
}
