/*
 * Builds the ZAPLEF command for an analog input triggered by a front input. It checks both input
 * numbers and a minimum interval of 1000000 µs, splits the interval into two values, then rebuilds
 * m_Commande from scratch. That replaces the string the APL base constructor formatted. The base
 * checks still run first: 50 µs minimum, at most 30000 points, and the interval ceiling.
 */
using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    public class WOCmdBrareniaAcquisitionAPLEF : WOCmdBrareniaAcquisitionAPL
    {
        #region Propriétés

        byte m_NumeroFront;
        byte m_NumeroEntree;


        #endregion

        /// <summary>
        /// Acquisition Analogique avec déclenchement sur "Front"
        /// </summary>
        /// <param name="_numeroEntreeAnalogique">Numéro de l'entrée analogique (0 To 7)</param>
        /// <param name="_numeroEntreeFront">Numéro de l'entrée figurant le F/F (0 To 3)</param>
        /// <param name="_intervalleMesure">Intervalle de mesure</param>
        /// <param name="_nombrePointsMesure">Nombre de points à acquérir</param>
        public WOCmdBrareniaAcquisitionAPLEF(byte _numeroEntreeAnalogique, byte _numeroEntreeFront, long _intervalleMesure, long _nombrePointsMesure)
            : base("ZAPLEF", _numeroEntreeAnalogique, 50, 30000, _intervalleMesure, _nombrePointsMesure)
        {

            if (_numeroEntreeAnalogique < 0 || _numeroEntreeAnalogique > 7)
            {
                throw new ArgumentException("Numéro d'entrée analogique incorrect");
            }
            if (_numeroEntreeFront < 0 || _numeroEntreeFront > 3)
            {
                throw new ArgumentException("Numéro d'entrée analogique incorrect");
            }

            if (_intervalleMesure < 1000000)
            {
                throw new WOExceptionValidationAcquisition("L'intervalle de mesure doit être supérieur ou égale à 1s");
            }

            m_NumeroFront = _numeroEntreeFront;
            m_NumeroEntree = _numeroEntreeAnalogique;

            int _intervalle = 0;
            int _base = 0;

            if ((_intervalleMesure >= 50) && (_intervalleMesure <= 32767))
            {
                _intervalle = Convert.ToInt32(_intervalleMesure);
                _base = 1;
            }
            else
            {
                // The interval is divided by 32000 and the base is the quotient back. For 1000000
                // µs, intervalle = 31 and base = 1000000 / 31 = 32258.
                _intervalle = Convert.ToInt32(_intervalleMesure / 32000);
                _base = Convert.ToInt32(_intervalleMesure / _intervalle);
            }

            // Sent order is analog input, front input, point count, then the two split values.
            this.m_Commande = "ZAPLEF " + Convert.ToString(this.m_NumeroEntree) + " " + Convert.ToString(m_NumeroFront) + " " + Convert.ToString(_nombrePointsMesure) + " " + Convert.ToString(_intervalle) + " " + Convert.ToString(_base);
        }
    }
}
