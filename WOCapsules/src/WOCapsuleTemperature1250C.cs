/*
 * Configures a one-input high-temperature capsule whose kelvin range is shown in degrees Celsius,
 * then derives its scaling from that range.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleTemperature1250C : BraveRenCapsule
	{
		public WOCapsuleTemperature1250C(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Température 1250°C", 1, _numeroEntreeBase)
		{
			// Range in kelvin, 273–1523, shown in degrees Celsius; at 12 bits one count is about
			// 0.31 K.
			m_Entrees[0].ValeurBasse = 273;
			m_Entrees[0].ValeurHaute = 1523;
			m_Entrees[0].Grandeur = new WOGTemperature();
			((WOGTemperature)m_Entrees[0].Grandeur).NomUnite = "degré Celsius";
			((WOGTemperature)m_Entrees[0].Grandeur).Precision = 1;
			m_ValeurReconnaissance = 163;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Thermometre;
			m_TypeMesure = "Température";

            // Must stay after the range lines so the Coefficient uses the 1250 K span.
            InitialiseEntrees();
		}
	}
}
