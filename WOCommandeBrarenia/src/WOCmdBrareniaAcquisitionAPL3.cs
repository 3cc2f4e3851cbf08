using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// Three inputs: the interval is at least 45 µs and there are at most 20000 points.
    /// </summary>
    public class WOCmdBrareniaAcquisitionAPL3 : WOCmdBrareniaAcquisitionAPLGroupe
    {
        /// <summary>
        /// Acquisition de 3 entrées analogiques sur Front Montant d'une entrée Front 
        /// </summary>
        /// <param name="_numeroGroupe">Numéro de la station sur laquelle l'acquisition est lancée</param>
        /// <param name="_intervalleMesure">Intervalle des mesures en µs</param>
        /// <param name="_nombrePointsMesure">Nombre de points</param>
        public WOCmdBrareniaAcquisitionAPL3(byte _numeroGroupe, long _intervalleMesure, long _nombrePointsMesure)
            : base("ZAPL3", _numeroGroupe, 45, 20000, _intervalleMesure, _nombrePointsMesure)
        {
        }
    }
}
