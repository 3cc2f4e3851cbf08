/*
 * Configures a one-input thermometer capsule whose kelvin range is shown in degrees Celsius.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleTemperature100C : BraveRenCapsule
	{
		public WOCapsuleTemperature100C(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Température 100°C", 1, _numeroEntreeBase)
		{
			// Range in kelvin, 273–373, shown in degrees Celsius, so a reading of 373 means 100
			// °C.
			m_Entrees[0].ValeurBasse = 273;
			m_Entrees[0].ValeurHaute = 373;
			m_Entrees[0].Grandeur = new WOGTemperature();
			((WOGTemperature)m_Entrees[0].Grandeur).NomUnite = "degré Celsius";
			((WOGTemperature)m_Entrees[0].Grandeur).Precision = 2;
			m_ValeurReconnaissance = 179;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Thermometre;
			m_TypeMesure = "Température";

            // Runs after the kelvin range is set, so the scaling matches it: at 12 bits the 100 K
            // span gives 100/4096 ≈ 0.0244 K per count.
            InitialiseEntrees();
		}
	}
}
