/*
 * Builds a command of the single byte 0xDE, tied to the given device and derived from
 * WOCommandeEtRetour.
 */
namespace WOCommandeBrarenia2 {
	using BraveRen;
	public class WOCmdBrarenia2Version : WOCommandeEtRetour {
		public WOCmdBrarenia2Version(WOAppareil _appareil): base(new byte[] {0xde},_appareil,-1,0,0) {
		}
	}
}
