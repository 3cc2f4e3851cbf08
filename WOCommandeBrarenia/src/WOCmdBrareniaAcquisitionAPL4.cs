using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// Four inputs: the interval is at least 55 µs and there are at most 15000 points.
    /// </summary>
    public class WOCmdBrareniaAcquisitionAPL4 : WOCmdBrareniaAcquisitionAPLGroupe
    {
        /// <summary>
        /// Acquisition de 4 entrées analogiques sur Front Montant d'une entrée Front 
        /// </summary>
        /// <param name="_numeroGroupe">Numéro de la station sur laquelle l'acquisition est lancée</param>
        /// <param name="_intervalleMesure">Intervalle des mesures en µs</param>
        /// <param name="_nombrePointsMesure">Nombre de points</param>
        public WOCmdBrareniaAcquisitionAPL4(byte _numeroGroupe, long _intervalleMesure, long _nombrePointsMesure)
            : base("ZAPL4", _numeroGroupe, 55, 15000, _intervalleMesure, _nombrePointsMesure)
        {
        }

    }
}
