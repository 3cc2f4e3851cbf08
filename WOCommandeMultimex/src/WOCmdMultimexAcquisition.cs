namespace WOCommandeMultimex
{
    using System;
    using System.Collections.Generic;

    using BraveRen;

    /// <summary>Commande générique d'acquisition</summary>
    public class WOCmdMultimexAcquisition : WOCommande
    {
        #region PROTECTED FIELDS :

        /// <summary>Intervalle minimum pour les mesures en um</summary>
        protected long m_IntervalleMinimum;

        /// <summary>Intervalle entre les mesures en um</summary>
        protected long m_IntervalleMesure;

        /// <summary>Nombre maximum de points de mesures possibles pour la commande en cours</summary>
        protected long m_NombrePointsMaximum;

        /// <summary>Nombre de points à acquérir</summary>
        protected long m_NombrePointsMesure;

        #endregion

        #region PROTECTED FIELDS :

        /// <summary>Liste d'entrées qui devront récupérer les acquisitions</summary>
        protected List<WOEntreeCapteur> m_ListeEntree = new List<WOEntreeCapteur>();

        #endregion

        #region PROPERTIES :

        /// <summary>Liste d'entrées qui devront récupérer les acquisitions</summary>
        public List<WOEntreeCapteur> ListeEntree
        {
            get
            {
                return this.m_ListeEntree;
            }
            set
            {
                this.m_ListeEntree = value;
            }
        }

        /// <summary>Retourne la valeur de l'intervalle minimum</summary>
        public long IntervalleMinimum
        {
            get
            {
                return this.m_IntervalleMinimum;
            }
        }
        /// <summary>Retourne la valeur du nombre maximum de points d'acquisition</summary>
        public long NombrePointsMaximum
        {
            get
            {
                return this.m_NombrePointsMaximum;
            }
        }

        /// <summary>Retourne la valeur de l'intervalle de mesure réel en µs</summary>
        public long IntervalleMesure
        {
            get
            {
                return this.m_IntervalleMesure;
            }
        }
        /// <summary>Retourne la valeur du nombre de points de mesures réel</summary>
        public long NombrePointsMesure
        {
            get
            {
                return this.m_NombrePointsMesure;
            }
        }
        #endregion

        #region PUBLIC CONSTRUCTEURS :

        /// <summary>Constructeur avec intervalles en µs</summary>
        /// <param name="_commande">Commande</param>
        /// <param name="_intervalleMini">Intervalle mini de la commande</param>
        /// <param name="_nombrePointsMaxi">Nombre maximum de points de mesures</param>
        /// <param name="_intervalleMesure">Intervalle de mesure en µs</param>
        /// <param name="_nombrePointsMesure">Nombre de points de mesures</param>
        public WOCmdMultimexAcquisition(string _commande, long _intervalleMini, long _nombrePointsMaxi, long _intervalleMesure, long _nombrePointsMesure) : base(_commande)
        {
            // The fields are assigned before the checks, so the thrown exceptions leave no usable
            // object; the order only matters to subclasses that read these fields.
            this.m_IntervalleMinimum = _intervalleMini;
            this.m_NombrePointsMaximum = _nombrePointsMaxi;
            this.m_IntervalleMesure = _intervalleMesure;
            this.m_NombrePointsMesure = _nombrePointsMesure;

            // On verifie que l'intervalle est supérieur à l'intervalle minimum
            if (_intervalleMesure < _intervalleMini)
                throw new WOExceptionValidationAcquisition("L'intervalle de mesure doit être supérieure à " + Convert.ToString(_intervalleMini) + " µs");

            // On verifie que le nombre de points est supérieur à 1
            if (_nombrePointsMesure < 1) throw new ArgumentException("Le nombre de points doit être supérieure à 1");
            // On verifie que le nombre de points est inférieur au nombre maximum
            if (_nombrePointsMesure > _nombrePointsMaxi) throw new WOExceptionValidationAcquisition("Le nombre de points doit être inférieur à " + Convert.ToString(_nombrePointsMaxi));
        }        
        #endregion
    }
}
