using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// Four-sensor group: the interval is at least 40 µs and there are at most 15000 points.
    /// </summary>
    public class WOCmdBrareniaAcquisitionAPR4 : WOCmdBrareniaAcquisitionAPRGroupe
    {
        /// <summary>Acquisition Analogique sur un groupe (4 Capteurs)
        /// </summary>
        /// <param name="_numeroGroupe">Numéro de groupe</param>
        /// <param name="_intervalleMesure">Période d'acquisition</param>
        /// <param name="_nombrePointsMesure">Nombre de points</param>
        public WOCmdBrareniaAcquisitionAPR4(int _numeroGroupe, long _intervalleMesure, long _nombrePointsMesure)
            : base("ZAPR4", _numeroGroupe, 40, 15000, _intervalleMesure, _nombrePointsMesure)
        {
        }
    }
}
