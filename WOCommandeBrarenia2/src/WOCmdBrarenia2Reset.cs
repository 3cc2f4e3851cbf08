/*
 * Builds a command of the single byte 0xFE, taking no device argument.
 */
namespace WOCommandeBrarenia2 {
	using BraveRen;
	public class WOCmdBrarenia2Reset : WOCommande {
		public WOCmdBrarenia2Reset()
            : base(new byte[] { 0xfe }) {
		}
	}
}
