namespace WOCommandeMultimex
{
    /// <summary>Implémente la commande ZRADARAUTO du Multimex;
    /// Cette commande permet d'intérroger la capsule radar en mode rafale</summary>
    public class WOCmdMultimexRadarAuto : WOCmdMultimexAcquisition
    {
        #region PUBLIC CONSTRUCTEURS :

        /// <summary>Construit une commande ZRADARAUTO</summary>
        /// <param name="_nbPointsMesure"></param>
        public WOCmdMultimexRadarAuto(long _nbPointsMesure) : base("ZRADARAUTO", 0, 60000, 32770, _nbPointsMesure)
        {
            // The base constructor already stored 32770, and with a minimum of 0 the interval
            // check always passes; only the point count (1 to 60000) is really validated.
            this.m_IntervalleMesure = 32770;
        }
        #endregion
    }
}
