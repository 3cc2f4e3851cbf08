/*
 * Builds a command of the single byte 0x38, tied to the given device and derived from
 * WOCommandeEtRetour.
 */
namespace WOCommandeBrarenia2 {
	using BraveRen;
	public class WOCmdBrarenia2Erreur : WOCommandeEtRetour {
		public WOCmdBrarenia2Erreur(WOAppareil _appareil): base(new byte[] {0x38},_appareil,-1,0,0) {
		}
	}
}
