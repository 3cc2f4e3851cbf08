/*
 * Sends the ZRADAR order to a station, turns its reply into one integer and passes it to the
 * sensor input given at construction.
 */
using System;
using BraveRen;

namespace WOCommandeBrarenia
{
	/// <summary>
	/// Description de WOCmdBrareniaRadarRADAR.
	/// </summary>
	public class WOCmdBrareniaRadarRADAR : WOCommandeEtRetour
	{
		private WOEntreeCapteur m_EntreeCapteur;
		public WOCmdBrareniaRadarRADAR(BraveRenStation _station, WOEntreeCapteur _entree)
			:base("ZRADAR",_station,2,0,0)
		{
			m_EntreeCapteur = _entree;
		}

		protected override void Traitement()
		{
			int val=0;
			if (((BraveRenStation)(object)m_Appareil).RenvoieBIN)
			{
				// Binary replies put the low byte first: bytes 16 and 2 give 2*256+16 = 528.
				val = m_ByteRetour[1];
				val = val * 256;
				val += m_ByteRetour[0];
			}
			else
			{
				val=System.Convert.ToInt32(m_StrRetour);
			}
			m_EntreeCapteur.TraiteLecture(val);
		}
	}
}
