namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande ZCONFEF du Multimex; 
    /// Cette commande permet de configurer la voie bit d'une capsule front avec une décimale 
    /// n à la position M soit Monter et D soit Dercendant</summary>
    public class WOCmdMultimexEFConfigure : WOCommande
    {
        #region PUBLIC CONSTRUCTEURS

        /// <summary>Construit une commande ZCONFEF</summary>
        /// <param name="_numeroEntree">Le numéro de l'entrée de la capsule FRONT</param>        
        /// <param name="_frontDescendant">true pour un front descendant, false pour un front montant</param>
        public WOCmdMultimexEFConfigure(byte _numeroEntree, bool _frontDescendant) : base("ZCONFEF ")
        {
            // Entries 0 to 3 are accepted; the byte type makes the test below 0 never true.
            if (_numeroEntree < 0 || _numeroEntree > 3) throw new ArgumentOutOfRangeException("_numeroEntree incorrect");
            // The base text already ends with a space, so the result is for example "ZCONFEF 2 D".
            this.m_Commande += Convert.ToString(_numeroEntree) + " "; 
            this.m_Commande += (_frontDescendant) ? "D" : "M";            
        }
        #endregion
    }

    /// <summary>Implémente la commande ZFREQ du Multimex
    /// sur une entrée binaire de la capsule d'acquisition.
    /// </summary>
    public class WOCmdMultimexEF_FREQ : WOCommandeEtRetour
    {
        #region PUBLIC CONSTRUCTEURS

        /// <summary>Construit une commande ZFREQ</summary>
        /// <param name="_entree">Entrée binaire de la capsule d'acquisition</param>
        /// <param name="_station"></param>
        public WOCmdMultimexEF_FREQ(WOEntreeCapteur _entree, BraveRenStation _station) : base("ZFREQ", _station, 2, 0, 0)  // COMMANDE MANUELLE
        {
            this.m_Commande += " " + Convert.ToString(_entree.NumeroEntree) + " 1";// 1 = PRECISION MAXI.
            this.m_EntreeCapteur = _entree;
        }
        #endregion
        /// <summary>Effectue le traitement de la commande</summary>
        protected override void Traitement()
        {
            if (((BraveRenStation)m_Appareil).RenvoieBIN)
            {
                this.m_EntreeCapteur.Capteur.TraiteByte(this.m_EntreeCapteur, this.m_ByteRetour);
            }
            else
            {
                this.m_EntreeCapteur.Capteur.TraiteCaractere(this.m_EntreeCapteur, this.m_StrRetour);
            }
            // The base processing runs after the sensor has decoded the reply.
            base.Traitement();
        }

        #region PRIVATE FIELDS :
        private WOEntreeCapteur m_EntreeCapteur;
        #endregion
    }
}

namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande ZPEF du Multimex;
    /// Cette commande mesure la période sur l'entrée binaire de la capsule FRONT.</summary>
    public class WOCmdMultimexEF_PEF : WOCmdMultimexAcquisition
    {
        #region PRIVATE FIELDS :
        private int m_Periode;
        private int m_Base;
        #endregion

        #region PUBLIC CONSTRUCTEURS :
        /// <summary>Construit une commande ZPEF</summary>
        /// <param name="_numeroEntree">Le numéro de l'entrée de la capsule FRONT</param>
        /// <param name="_intervalleMesure">Intervalle entre les mesures en µs</param>
        /// <param name="_nombrePointsMesure">Nombre de points de mesures</param>
        public WOCmdMultimexEF_PEF(byte _numeroEntree, long _intervalleMesure, long _nombrePointsMesure)
            : base("ZPEF", 50000, 30000, _intervalleMesure, _nombrePointsMesure)
        {
            if (_numeroEntree > 3 || _numeroEntree < 0) throw new ArgumentException("Le numéro d'entrée est incorrect");
            if (_intervalleMesure > 65000000L) throw new WOExceptionValidationAcquisition("Intervalle de mesure doit être inférieur à 65000 ms");
            // Jusqu'à une seconde la période est donnée en ms avec une base de 1
            if (_intervalleMesure <= 1000 * 1000)
            {
                this.m_Periode = Convert.ToInt32(_intervalleMesure / 1000);
                this.m_Base = 1;
            }
            else
            {
                // On garde le dernier couple (période, base) qui divise l'intervalle
                int millisecondes = Convert.ToInt32(_intervalleMesure / 1000);
                int iMinMs = Convert.ToInt32(this.m_IntervalleMinimum / 1000);
                for (int p = iMinMs; p <= 1000; p++)
                {
                    for (int b = 1; b <= 65; b++)
                    {
                        if (millisecondes % (p * b) == 0)
                        {
                            this.m_Periode = p;
                            this.m_Base = b;
                        }
                    }
                }
            }
            this.m_Commande += " " + Convert.ToString(_nombrePointsMesure) + " " + Convert.ToString(this.m_Periode) + " " + Convert.ToString(this.m_Base);
        }
        #endregion
    }
}
