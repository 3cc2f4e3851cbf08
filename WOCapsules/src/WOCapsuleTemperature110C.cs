/*
 * Configures a one-input thermometer capsule with a kelvin range shown in degrees Celsius, then
 * derives its scaling from that range.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleTemperature110C : BraveRenCapsule
	{
		public WOCapsuleTemperature110C(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Température 110°C", 1, _numeroEntreeBase)
		{
			// Range in kelvin, 263–383, i.e. −10 to 110 °C, shown in degrees Celsius.
			m_Entrees[0].ValeurBasse = 263;
			m_Entrees[0].ValeurHaute = 383;
			m_Entrees[0].Grandeur = new WOGTemperature();
			((WOGTemperature)m_Entrees[0].Grandeur).NomUnite = "degré Celsius";
			((WOGTemperature)m_Entrees[0].Grandeur).Precision = 2;
			m_ValeurReconnaissance = 130;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Thermometre;
			m_TypeMesure = "Température";

            // At 12 bits the 120 K span gives 120/4096 ≈ 0.0293 K per count.
            InitialiseEntrees();
		}
	}
}
