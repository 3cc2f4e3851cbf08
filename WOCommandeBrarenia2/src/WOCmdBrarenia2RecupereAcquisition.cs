/*
 * Sends the one-byte frame 0x6E, passing the base twice the measurement count (500 gives 1000)
 * along with _nbByteTraitement.
 */
using BraveRen;

namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2RecupereAcquisition : WOCommandeEtRetour
    {
        public WOCmdBrarenia2RecupereAcquisition(WOAppareil _appareil, long _nbMesures, long _nbByteTraitement)
        : base(new byte[] { 0x6E }, _appareil, _nbMesures * 2, _nbByteTraitement, 0)
        {
        }
    }
}
