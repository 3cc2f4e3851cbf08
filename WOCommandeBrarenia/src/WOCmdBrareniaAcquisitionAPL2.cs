using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// Two inputs: the interval is at least 35 µs and there are at most 30000 points.
    /// </summary>
    public class WOCmdBrareniaAcquisitionAPL2 : WOCmdBrareniaAcquisitionAPLGroupe
    {
        /// <summary>
        /// Acquisition de 2 entrées analogiques sur Front Montant d'une entrée Front 
        /// </summary>
        /// <param name="_numeroGroupe">Numéro de la station sur laquelle l'acquisition est lancée</param>
        /// <param name="_intervalleMesure">Intervalle des mesures en µs</param>
        /// <param name="_nombrePointsMesure">Nombre de points</param>
        public WOCmdBrareniaAcquisitionAPL2(byte _numeroGroupe, long _intervalleMesure, long _nombrePointsMesure)
            : base("ZAPL2", _numeroGroupe, 35, 30000, _intervalleMesure, _nombrePointsMesure)
        {
        }
    }
}
