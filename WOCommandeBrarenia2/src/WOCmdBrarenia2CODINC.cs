namespace WOCommandeBrarenia2
{
    /// <summary>
    /// Fixed one-byte frame 19, with no input list or interval.
    /// </summary>
    public class WOCmdBrarenia2CODINC : WOCmdBrarenia2Acquisition
    {
        #region Propriétés
        private double m_Debut = -1;
        public double Debut
        {
            get { return m_Debut; }
            set { m_Debut = value; }
        }
        #endregion

        #region Constructeur
        public WOCmdBrarenia2CODINC()
            : base(new byte[] { 19 })
        {
            // Debut at -1 means no start value has been set yet.
            m_Debut = -1;
            m_MesurePrise = true;
        }
        #endregion
        public bool m_MesurePrise = false; // Comme elle peut durer plus de 1s pour pas que ça timeout j'enregistre ici 
        // si elle a été prise ou pas
    }
}
