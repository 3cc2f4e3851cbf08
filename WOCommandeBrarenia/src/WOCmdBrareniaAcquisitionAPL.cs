/*
 * Splits the acquisition interval into a period and a base whose product approximates it. It then
 * appends input or group number, point count, period and base to the keyword. The minimum interval
 * and point limits have already been checked by the base constructor.
 */
using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    public class WOCmdBrareniaAcquisitionAPL : WOCmdBrareniaAcquisition
    {
        #region Propriétés

        protected long m_Periode;
        protected long m_Base;

        #endregion

        //Constructeur de la classe
        public WOCmdBrareniaAcquisitionAPL(string _commande, byte _numero, long _intervalleMini, long _nombrePointsMax, long _intervalleMesure, long _nombrePointsMesure)
            : base(_commande, _intervalleMini, _nombrePointsMax, _intervalleMesure, _nombrePointsMesure)
        {

            // At this ceiling the split gives base 65535 and period 32767, whose product is
            // exactly this value.
            if (_intervalleMesure > 2147385345)
            {
                throw new WOExceptionValidationAcquisition("Intervalle de mesure doit être inférieur à 2147385345 µs");
            }

            if ((_intervalleMesure >= _intervalleMini) && (_intervalleMesure <= 32767))
            {
                // intervalle direct
                this.m_Periode = _intervalleMesure;
                this.m_Base = 1;
            }
            else
            {
                // 2 parties Base*Période
                this.m_Base = Math.Min(Convert.ToInt32(_intervalleMesure / 10000), 65535);
                this.m_Periode = Convert.ToInt32(_intervalleMesure / this.m_Base);
            }
            this.m_Commande = m_Commande + " " + Convert.ToString(_numero) + " " + Convert.ToString(_nombrePointsMesure) + " " + Convert.ToString(m_Periode) + " " + Convert.ToString(m_Base);
        }
    }
}
