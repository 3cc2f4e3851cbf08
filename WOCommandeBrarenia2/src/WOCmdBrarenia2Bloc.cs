/*
 * Builds a one-byte command from a given byte, setting its top bit.
 */
namespace WOCommandeBrarenia2 {
	using System;
	using BraveRen;
	public class WOCmdBrarenia2Bloc : WOCommande {
		public WOCmdBrarenia2Bloc(byte _mot): base(new byte[] {0x80}) {
			if (_mot <0) {
				throw new System.ArgumentException("Etat des sorties incorrect");
			}
			// Replaces the base's 0x80 with 128 + _mot, so 5 gives 0x85; above 127 Convert.ToByte
			// throws OverflowException.
			m_CommandeByte = new byte[] {Convert.ToByte(128 + _mot)};
		}
	}
}
