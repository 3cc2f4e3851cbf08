using BraveRen;
						
namespace WOCommandeBrarenia
{
    /// <summary>
    /// Two-sensor group: the interval is at least 20 µs and there are at most 30000 points.
    /// </summary>
    public class WOCmdBrareniaAcquisitionAPR2 : WOCmdBrareniaAcquisitionAPRGroupe
    {
        /// <summary>Acquisition Analogique sur un groupe (2 Capteurs)
        /// </summary>
        /// <param name="_numeroGroupe">Numéro de groupe</param>
        /// <param name="_intervalleMesure">Période d'acquisition</param>
        /// <param name="_nombrePointsMesure">Nombre de points</param>
        public WOCmdBrareniaAcquisitionAPR2(int _numeroGroupe, long _intervalleMesure, long _nombrePointsMesure)
            : base("ZAPR2", _numeroGroupe, 20, 30000, _intervalleMesure, _nombrePointsMesure)
        {
        }
    }
}
