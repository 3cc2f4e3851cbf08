namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Commande générique d'acquisition en mode maître lent</summary>
    public class WOCmdMultimexAcquisitionAPL : WOCmdMultimexAcquisition
    {
        #region PROTECTED FIELDS :

        /// <summary>Paramètres de la commande</summary>
        protected long m_Periode;
        /// <summary>
        /// m_Periode times m_Base gives the requested interval in µs, allowing for truncation.
        /// </summary>
        protected long m_Base;
        #endregion

        #region PUBLIC CONSTRUCTEURS :

        /// <summary>Construit une commande ZAPL</summary>
        /// <param name="_commande"></param>
        /// <param name="_numero"></param>
        /// <param name="_intervalleMini"></param>
        /// <param name="_nombrePointsMax"></param>
        /// <param name="_intervalleMesure"></param>
        /// <param name="_nombrePointsMesure"></param>
        public WOCmdMultimexAcquisitionAPL(string _commande, byte _numero, long _intervalleMini, long _nombrePointsMax, long _intervalleMesure, long _nombrePointsMesure) : base(_commande, _intervalleMini, _nombrePointsMax, _intervalleMesure, _nombrePointsMesure)
        {
            // On vérifie que l'intervalle est inférieur à 2147385345 µs
            if (_intervalleMesure > 2147385345) throw new WOExceptionValidationAcquisition("Intervalle de mesure doit être inférieur à 2147385345 µs");
            // Intervals up to 32767 µs fit in the period directly, with a base of 1.
            if ((_intervalleMesure >= _intervalleMini)  && (_intervalleMesure <= 32767))
            {
                this.m_Periode = _intervalleMesure;
                this.m_Base = 1;
            }
            else
            {
                // Longer intervals are split up. For 1 000 000 µs the base is 100 and the period
                // 10 000. Integer division truncates, so 1 234 567 µs gives base 123 and period 10
                // 037, about 1 234 551 µs. The upper limit of 2147385345 keeps both results within
                // the int range.
                this.m_Base = Math.Min(Convert.ToInt32(_intervalleMesure / 10000), 65535);
                this.m_Periode = Convert.ToInt32(_intervalleMesure / this.m_Base);
            }            
            
            // Génération de la commande 
            if (_numero == 255)
            {
                this.m_Commande += " " + Convert.ToString(_nombrePointsMesure) + " " + Convert.ToString(m_Periode) + " " + Convert.ToString(m_Base);
            }
            else
            {
                this.m_Commande += " " + Convert.ToString(_numero) + " " + Convert.ToString(_nombrePointsMesure) + " " + Convert.ToString(m_Periode) + " " + Convert.ToString(m_Base);
            }
        }       
                #endregion
    }

    /// <summary>Implémente la commande ZAPL1 du Multimex;
    /// Cette commande permet d"intérroger l'entrée binaire 1 du capteur .</summary>
    public class WOCmdMultimexAcquisitionAPL1 : WOCmdMultimexAcquisitionAPL
    {
        #region PRIVATE FIELDS :

        /// <summary>Numéro de l'entrée à utiliser pour la mesure</summary>
        private byte m_NumeroEntree;

        #endregion

        #region PUBLIC CONSTRUCTEURS :

        /// <summary>Construit une commande ZAPL1</summary>
        /// <param name="_numeroEntree">Le numéro de l'entrée à utiliser pour la mesure</param>
        /// <param name="_intervalleMesure">Intervalle de mesure en µs</param>
        /// <param name="_nombrePointsMesure">Nombre de points de mesures</param>
        public WOCmdMultimexAcquisitionAPL1(byte _numeroEntree, long _intervalleMesure, long _nombrePointsMesure) : base("ZAPL1",_numeroEntree, 25, 30000, _intervalleMesure, _nombrePointsMesure)
        {
            // On verifie que le numéro de l'entrée est un 1
            if ((_numeroEntree > 1) || (_numeroEntree < 0)) throw new ArgumentException("Le numéro d'entrée est incorrect");

            this.m_NumeroEntree = _numeroEntree;            
        }
        #endregion
    }

    /// <summary>Implémente la commande ZAPL2 du Multimex;
    /// Cette commande permet d"intérroger l'entrée binaire du capteur .</summary>
    public class WOCmdMultimexAcquisitionAPL2 : WOCmdMultimexAcquisitionAPL
    {        
        #region PUBLIC CONSTRUCTEURS :

        /// <summary>Construit une commande ZAPL</summary>
        /// <param name="_intervalleMesure">Intervalle entre les mesures en µs</param>
        /// <param name="_nombrePointsMesure">Nombre de points de mesures</param>
        public WOCmdMultimexAcquisitionAPL2(long _intervalleMesure, long _nombrePointsMesure) : base("ZAPL2",255, 25, 15000, _intervalleMesure, _nombrePointsMesure)
        {                        
        }
        #endregion
    }
}
