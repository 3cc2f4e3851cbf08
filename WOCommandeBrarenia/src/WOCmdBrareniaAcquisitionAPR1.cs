/*
 * Builds the ZAPR1 single-input command with an interval from 10 to 32767 µs, up to 60000 points,
 * on input 0 to 7.
 */
using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    public class WOCmdBrareniaAcquisitionAPR1 : WOCmdBrareniaAcquisition
    {
        /// <param name="_numeroEntree">Numéro de l'entréee analogique</param>
        /// <param name="_intervalle">Période d'acquisition</param>
        /// <param name="_nombrePoints">Nombre de points</param>
        public WOCmdBrareniaAcquisitionAPR1(byte _numeroEntree, long _intervalle, long _nombrePoints)
            : base("ZAPR1", 10, 60000, _intervalle, _nombrePoints)
        {
            if ((_numeroEntree > 7) || (_numeroEntree < 0))
            {
                throw new ArgumentException("Le numéro d'entrée est incorrect");
            }

            // The interval is sent as one value, with no period/base split as in the APL commands,
            // so it must fit in 32767.
            if (_intervalle > 32767)
            {
                throw new WOExceptionValidationAcquisition("L'intervalle de mesure doit être inférieur à 32767 µs");
            }
            // Appended order is input, points, interval.
            this.m_Commande = m_Commande + " " + Convert.ToString(_numeroEntree) + " " + Convert.ToString(_nombrePoints) + " " + Convert.ToString(_intervalle);
        }
    }
}
