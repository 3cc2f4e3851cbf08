/*
 * Configures a one-input thermometer capsule whose kelvin range is shown in degrees Celsius, then
 * derives its scaling from it.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleTemperature50C : BraveRenCapsule
	{
		public WOCapsuleTemperature50C(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Température 50°C", 1, _numeroEntreeBase)
		{
			// Range in kelvin, 223–323, i.e. −50 to 50 °C, shown in degrees Celsius.
			m_Entrees[0].ValeurBasse = 223;
			m_Entrees[0].ValeurHaute = 323;
			m_Entrees[0].Grandeur = new WOGTemperature();
			((WOGTemperature)m_Entrees[0].Grandeur).NomUnite = "degré Celsius";
			((WOGTemperature)m_Entrees[0].Grandeur).Precision = 2;
			m_ValeurReconnaissance = 169;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Thermometre;
			m_TypeMesure = "Température";

            // At 12 bits the 100 K span gives 100/4096 ≈ 0.0244 K per count, the same step as the
            // 100 °C capsule.
            InitialiseEntrees();
		}
	}
}
