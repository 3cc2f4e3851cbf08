using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// Front-input acquisition: the interval is at least 100 µs and there are at most 7500 points.
    /// </summary>
    public class WOCmdBrareniaAcquisitionAPL8 : WOCmdBrareniaAcquisitionAPL
    {
        /// <summary>
        /// Lance l'acquisition proportionelle de l'entrée Front
        /// </summary>
        /// <param name="_nombrePointsMesure">Nombre de points de mesure</param>
        /// <param name="_intervalleMesure">Intervalle de mesure en µs</param>
        public WOCmdBrareniaAcquisitionAPL8(long _intervalleMesure, long _nombrePointsMesure)
            : base("ZAPL8", 0, 100, 7500, _intervalleMesure, _nombrePointsMesure)
        {
            // This appends period and base again after the ones the base class already added with
            // number 0.
            this.m_Commande = m_Commande + " " + Convert.ToString(m_Periode) + " " + Convert.ToString(m_Base);
        }
    }
}
