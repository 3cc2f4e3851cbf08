using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// Three-sensor group: the interval is at least 30 µs and there are at most 20000 points.
    /// </summary>
    public class WOCmdBrareniaAcquisitionAPR3 : WOCmdBrareniaAcquisitionAPRGroupe
    {
        /// <summary>Acquisition Analogique sur un groupe (3 Capteurs)
        /// </summary>
        /// <param name="_numeroGroupe">Numéro de groupe</param>
        /// <param name="_intervalleMesure">Période d'acquisition</param>
        /// <param name="_nombrePointsMesure">Nombre de points</param>
        public WOCmdBrareniaAcquisitionAPR3(int _numeroGroupe, long _intervalleMesure, long _nombrePointsMesure)
            : base("ZAPR3", _numeroGroupe, 30, 20000, _intervalleMesure, _nombrePointsMesure)
        {
        }
    }
}
