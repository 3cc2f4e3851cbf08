namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande APR2 du Multimex;
    /// Cette commande permet d"intérroger l'entrée binaire du capteur .</summary>
    public class WOCmdMultimexAcquisitionAPR2 : WOCmdMultimexAcquisition
    {
        #region PUBLIC CONSTRUCTEURS :

        /// <summary>Construit une commande ZAPR2</summary>
        /// <param name="_intervalleMesure">Intervalle en us. entre les mesures </param>
        /// <param name="_nombrePointsMesure">Nombre de points à acquérir</param>
        public WOCmdMultimexAcquisitionAPR2(long _intervalleMesure, long _nombrePointsMesure): base("ZAPR2",20,15000, _intervalleMesure, _nombrePointsMesure)
        {
            // On vérifie que l'intervalle est inférieur à 32767us
            if (_intervalleMesure > 32767) throw new WOExceptionValidationAcquisition("L'intervalle de mesure doit être inférieur à 32767 µs");

            // Unlike ZAPR1 there is no entry number: "ZAPR2 points interval". The interval must be
            // 20 to 32767 µs and the count 1 to 15000.
            this.m_Commande += " " + Convert.ToString(_nombrePointsMesure)
             + " " + Convert.ToString(_intervalleMesure);
        }
        #endregion
    }
}
