namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande ZAPLEF du Multimex;
    /// Cette commande permet d"intérroger l'entrée binaire du capteur .</summary>
    public class WOCmdMultimexAcquisitionAPLEF : WOCmdMultimexAcquisitionAPL
    {
        #region PRIVATE FIELDS :
        /// <summary>Numéro de la voie binaire</summary>
        private byte m_NumeroFront;

        /// <summary>Numéro de la voie analogique</summary>
        private byte m_NumeroEntree;
        #endregion

        #region PUBLIC CONSTRUCTEURS :

        /// <summary>Construit une commande ZAPLEF</summary>
        /// <param name="_numeroEntreeAnalogique">Le numéro de numéro de l'entrée analogique de la sonde
        /// à utiliser pour la mesure</param>
        /// <param name="_numeroEntreeFront">Le numéro de numéro de l'entrée binaire de la sonde
        /// à utiliser pour la mesure</param>
        /// <param name="_intervalleMesure">Intervalle entre les mesures en µs</param>
        /// <param name="_nombrePointsMesure">Nombre de points de mesures</param>
        public WOCmdMultimexAcquisitionAPLEF(byte _numeroEntreeAnalogique, byte _numeroEntreeFront, long _intervalleMesure, long _nombrePointsMesure)
            : base("ZAPLEF",_numeroEntreeAnalogique,50,30000,_intervalleMesure,_nombrePointsMesure)
        {
            // On verifie que le numéro de l'entrée est admissible
            if ((_numeroEntreeAnalogique < 0) || (_numeroEntreeAnalogique > 1)) throw new ArgumentException("Numéro d'entrée analogique incorrect");
            // On verifie que le numéro de l'entrée est admissible
            if ((_numeroEntreeFront < 0) || (_numeroEntreeFront > 1)) throw new ArgumentException("Numéro d'entrée analogique incorrect");

            // On verifie que l'intervalle de mesure est compatible avec l'acquisition en mode lent
            if (_intervalleMesure < 1000000) throw new WOExceptionValidationAcquisition("L'intervalle de mesure doit être supérieur ou égale à 1s");
            
            
            this.m_NumeroFront = _numeroEntreeFront;
            this.m_NumeroEntree = _numeroEntreeAnalogique;

            int prm_Periode;
            int prm_Echelle;

            if ((_intervalleMesure >= 50) && (_intervalleMesure <= 32767))
            {
                prm_Periode = Convert.ToInt32(_intervalleMesure);
                prm_Echelle = 1;
            }
            else
            {
                // Here the split is inverted compared with ZAPL: for 1 000 000 µs the period is 31
                // and the scale 32 258, about 999 998 µs in total.
                prm_Periode = Convert.ToInt32(_intervalleMesure / 32000);
                prm_Echelle = Convert.ToInt32(_intervalleMesure / prm_Periode);
            }
            // Génération de la commande
            this.m_Commande = "ZAPLEF " + Convert.ToString(this.m_NumeroEntree) + " "
             + Convert.ToString(this.m_NumeroFront) + " " + Convert.ToString(_nombrePointsMesure) 
             + " " + Convert.ToString(prm_Periode) + " " + Convert.ToString(prm_Echelle);                
        }
        #endregion
    }
}
