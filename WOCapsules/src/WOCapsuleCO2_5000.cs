/*
 * Sets up a chemical capsule with one analogue input spanning 0 to 5000.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleCO2_5000 : BraveRenCapsule
	{
		public WOCapsuleCO2_5000(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "CO2", 1, _numeroEntreeBase)
		{
			m_Entrees[0].ValeurBasse = 0;
			m_Entrees[0].ValeurHaute = 5000;
			m_Entrees[0].Grandeur = new WOGArbitraire();
            // Uses the second unit in the quantity's list.
            m_Entrees[0].Grandeur.NomUnite = m_Entrees[0].Grandeur.UnitesAssociees[1];
			m_ValeurReconnaissance = 42;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;
			m_TypeMesure = "CO2";

            // Must come last so the coefficient uses the 0–5000 range.
            InitialiseEntrees();
		}
	}
}
