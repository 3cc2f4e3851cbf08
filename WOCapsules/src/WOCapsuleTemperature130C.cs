/*
 * Configures a one-input thermometer capsule with a kelvin range shown in degrees Celsius, then
 * derives its scaling from that range.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleTemperature130C : BraveRenCapsule
	{
		public WOCapsuleTemperature130C(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Température 130°C", 1, _numeroEntreeBase)
		{
			// Range in kelvin, 243–403, i.e. −30 to 130 °C, shown in degrees Celsius.
			m_Entrees[0].ValeurBasse = 243;
			m_Entrees[0].ValeurHaute = 403;
			m_Entrees[0].Grandeur = new WOGTemperature();
			((WOGTemperature)m_Entrees[0].Grandeur).NomUnite = "degré Celsius";
			((WOGTemperature)m_Entrees[0].Grandeur).Precision = 2;
			m_ValeurReconnaissance = 54;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Thermometre;
			m_TypeMesure = "Température";

            // At 12 bits the 160 K span gives 160/4096 ≈ 0.039 K per count.
            InitialiseEntrees();
		}
	}
}
