/*
 * Validates the sampling interval and point count against a minimum interval and a maximum point
 * count that each acquisition subclass supplies, then keeps all four values for the subclass to
 * format. Subclasses call this constructor with their keyword and limits. Afterwards they append
 * their own arguments to m_Commande or replace it outright. The checks run in a fixed order:
 * interval minimum, then a point count below 1, then the point maximum.
 */
using System;
using System.Collections.Generic;
using BraveRen;

namespace WOCommandeBrarenia
{
    public class WOCmdBrareniaAcquisition : WOCommande
    {
        #region Propriétés

        /// <summary>
        /// Set once in the constructor and exposed read-only; per the property docs the interval
        /// values are in µs.
        /// </summary>
        protected long m_IntervalleMinimum;
        protected long m_IntervalleMesure;
        protected long m_NombrePointsMaximum;
        protected long m_NombrePointsMesure;

        /// <summary>
        /// Liste de capteurs mesurés si applicable
        /// </summary>
        protected List<WOEntreeCapteur> m_ListeEntree = new List<WOEntreeCapteur>();
        /// <summary>
        /// The list starts empty, and only the ZAPS multi-sensor constructor assigns it. Its setter
        /// lets any caller swap it.
        /// </summary>
        public List<WOEntreeCapteur> ListeEntree
        {
            get { return m_ListeEntree; }
            set { m_ListeEntree = value; }
        }

        /// <summary>
        /// Intervalle mini d'acquisition
        /// </summary>
        public long IntervalleMinimum
        {
            get { return m_IntervalleMinimum; }
        }

        /// <summary>
        /// Nombre de points à acquerir maximum
        /// </summary>
        public long NombrePointsMaximum
        {
            get { return m_NombrePointsMaximum; }
        }

        /// <summary>
        /// Intervalle d'acquisition (en us)
        /// </summary>
        public long IntervalleMesure
        {
            get { return m_IntervalleMesure; }
        }

        /// <summary>
        /// Nombre de points de la mesure.
        /// </summary>
        public long NombrePointsMesure
        {
            get { return m_NombrePointsMesure; }
        }

        #endregion

        //Constructeur de la classe
        public WOCmdBrareniaAcquisition(string _commande, long _intervalleMini, long _nombrePointsMaxi, long _intervalleMesure, long _nombrePointsMesure)
            : base(_commande)
        {
            this.m_IntervalleMinimum = _intervalleMini;
            this.m_NombrePointsMaximum = _nombrePointsMaxi;

            this.m_IntervalleMesure = _intervalleMesure;
            this.m_NombrePointsMesure = _nombrePointsMesure;

            // Bounds are inclusive. With a 25 µs minimum, 25 passes and 24 throws
            // WOExceptionValidationAcquisition.
            if (_intervalleMesure < _intervalleMini)
            {
                throw new WOExceptionValidationAcquisition("L'intervalle de mesure doit être supérieure à " + Convert.ToString(_intervalleMini) + " µs");
            }
            if (_nombrePointsMesure < 1)
            {

                throw new ArgumentException("Le nombre de points doit être supérieure à 1");
            }
            // A count equal to the maximum is accepted. With a 60000 limit, 60000 points pass and
            // 60001 throws.
            if (_nombrePointsMesure > _nombrePointsMaxi)
            {
                throw new WOExceptionValidationAcquisition("Le nombre de points doit être inférieur à " + Convert.ToString(_nombrePointsMaxi));
            }
        }
    }
}
