/*
 * Base type for acquisition commands. It keeps the input list, the measurement interval and the
 * point count, which the derived constructors check and then encode into the frame held in
 * m_CommandeByte.
 */
using System.Collections.Generic;

namespace WOCommandeBrarenia2
{
    /// <summary>
    /// Classe pour géré les commandes brarenia2 ayant rapport avec des acquisitions
    /// </summary>
    public class WOCmdBrarenia2Acquisition : BraveRen.WOCommande
    {
        #region Propriétés
        protected List<BraveRen.WOEntreeCapteur> m_ListeEntree = new List<BraveRen.WOEntreeCapteur>();
        public List<BraveRen.WOEntreeCapteur> ListeEntree
        {
            get { return m_ListeEntree; }
            set { m_ListeEntree = value; }
        }
        /// <summary>
        /// The derived checks treat this interval as microseconds. It is read-only from outside, so
        /// only derived classes can overwrite it with the interval they actually encoded.
        /// </summary>
        protected double m_IntervalleMesure = 0;
        public double IntervalleMesure
        {
            get { return m_IntervalleMesure; }
        }
        protected long m_NombrePointsMesure = 0;
        public long NombrePointsMesure
        {
            get { return m_NombrePointsMesure; }
        }
        #endregion

        #region Constructeur
        public WOCmdBrarenia2Acquisition(List<BraveRen.WOEntreeCapteur> _entrees, int _nbMesures, double _intervalle)
        {
            m_ListeEntree = _entrees;
            m_IntervalleMesure = _intervalle;
            m_NombrePointsMesure = _nbMesures;
        }
        /// <summary>
        /// Wraps a ready-made frame. The input list stays empty, and the interval and count stay 0.
        /// </summary>
        public WOCmdBrarenia2Acquisition(byte[] _commande) : base(_commande) { }
        #endregion
    }
}
