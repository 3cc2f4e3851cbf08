using BraveRen;

namespace WOCommandeBrarenia
{
	/// <summary>
	/// Description de WOCmdBrareniaRadarAuto.
	/// </summary>
	public class WOCmdBrareniaRadarAuto : WOCmdBrareniaAcquisition
	{
		/// <summary>
		/// Radar acquisition always ignores the caller's interval and uses 32770 ms; only the point
		/// count is taken.
		/// </summary>
		public WOCmdBrareniaRadarAuto(long _nbPointsMesure):
			base("ZRADARAUTO",0,60000,32770,_nbPointsMesure)
		{
			// l'ordre ZRADARAUTO impose un intervalle de mesure de 32,770 secondes : 32,768 secondes + additif de 2ms
			m_IntervalleMesure = 32770;

		}

	}
}
