using System;
using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// One analog input: the interval is at least 25 µs and there are at most 60000 points.
    /// </summary>
    public class WOCmdBrareniaAcquisitionAPL1 : WOCmdBrareniaAcquisitionAPL
    {
        /// <summary>
        /// Acquisition analogique sur une entrée
        /// </summary>
        /// <param name="_numeroEntree">Numéro de l'entrée à acquérir (0 à 7)</param>
        /// <param name="_intervalleMesure">Période d'acquisition</param>
        /// <param name="_nombrePointsMesure">Nombre de points acquis</param>
        public WOCmdBrareniaAcquisitionAPL1(byte _numeroEntree, long _intervalleMesure, long _nombrePointsMesure)
            : base("ZAPL1", _numeroEntree, 25, 60000, _intervalleMesure, _nombrePointsMesure)
        {
            // The base constructor has already built the command by the time this check throws.
            if ((_numeroEntree > 7) || (_numeroEntree < 0))
            {
                throw new ArgumentException("Le numéro d'entrée est incorrect");
            }
        }
    }
}
