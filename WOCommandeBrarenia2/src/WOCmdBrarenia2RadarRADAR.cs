/*
 * Sends command byte 11 to a station, turns its reply into an integer and passes it to one sensor
 * input through TraiteLecture.
 */
namespace WOCommandeBrarenia2 {
	using BraveRen;
	public class WOCmdBrarenia2RadarRADAR: WOCommandeEtRetour {
		private WOEntreeCapteur m_EntreeCapteur;
		public WOCmdBrarenia2RadarRADAR(BraveRen.BraveRenStation _station , WOEntreeCapteur _entree): base(new byte[] {11},(WOAppareil)_station,2,0,0) {
			m_EntreeCapteur = _entree;
		}
		protected override void Traitement() {
			int i = 0;
            // In binary mode the two reply bytes are read low byte first: 0x10 then 0x02 give 16 +
            // 2 * 256 = 528.
            if (((BraveRen.BraveRenStation)m_Appareil).RenvoieBIN) {
                    i = m_ByteRetour[0];
                    i += m_ByteRetour[1] * 256;
            } else {
                // In text mode the reply string is parsed; non-numeric text makes Convert.ToInt32
                // throw a FormatException.
                i = System.Convert.ToInt32(this.m_StrRetour);
            }
			
			m_EntreeCapteur.TraiteLecture(i);
		}
	}
}
