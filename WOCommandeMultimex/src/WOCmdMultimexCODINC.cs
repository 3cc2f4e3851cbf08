namespace WOCommandeMultimex
{
    using System;

    using BraveRen;

    /// <summary>Implémente la commande ZCODINC du Multimex;
    /// Cette commande lance la lecture de la fourchette (codeur incrémental).</summary>
    public class WOCmdMultimexCODINC : WOCmdMultimexAcquisition
    {
        #region PRIVATE FIELDS :
        /// <summary>Début de mesure : offset entre le dernier point de mesure et le premier de cette acquisition,
        /// -1 tant qu'il n'est pas fixé</summary>
        private double m_Debut = -1.0;
        #endregion

        #region PUBLIC FIELDS :
        public bool m_MesurePrise = false;
        #endregion

        #region PROPERTIES :
        public double Debut
        {
            get
            {
                return this.m_Debut;
            }
            set
            {
                this.m_Debut = value;
            }
        }
        #endregion

        #region PUBLIC CONSTRUCTEURS :
        /// <summary>Construit une commande ZCODINC</summary>
        public WOCmdMultimexCODINC() : base("ZCODINC", 0, 2, 0, 2)
        {
            this.m_Debut = -1.0;
            this.m_MesurePrise = false;
        }
        #endregion
    }

    /// <summary>Implémente la commande ZSCODINC du Multimex;
    /// Cette commande arrête la lecture de la fourchette et retourne le nombre de mesures.</summary>
    public class WOCmdMultimexCODINCStop : WOCommandeEtRetour
    {
        #region PRIVATE FIELDS :
        private int m_NombreMesures;
        #endregion

        #region PROPERTIES :
        public int NombreMesures
        {
            get
            {
                return this.m_NombreMesures;
            }
        }
        #endregion

        #region PUBLIC CONSTRUCTEURS :
        /// <summary>Construit une commande ZSCODINC</summary>
        public WOCmdMultimexCODINCStop(WOAppareil _appareil) : base("ZSCODINC", _appareil, 2, 0, 0)
        {
            this.m_NombreMesures = 0;
        }
        #endregion

        /// <summary>Le nombre de mesures arrive poids faible en premier</summary>
        protected override void Traitement()
        {
            this.m_NombreMesures = Convert.ToInt32((byte)m_ByteRetour[0] + (byte)m_ByteRetour[1] * 256);
        }
    }
}
