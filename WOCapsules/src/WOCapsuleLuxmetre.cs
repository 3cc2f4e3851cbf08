/*
 * Sets up a light-level capsule with one analogue input spanning 0 to 50000.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleLuxmetre : BraveRenCapsule
	{
		public WOCapsuleLuxmetre(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Eclairement lumineux", 1, _numeroEntreeBase)
		{
			m_Entrees[0].ValeurBasse = 0;
			m_Entrees[0].ValeurHaute = 50000;
			m_Entrees[0].Grandeur = new WOGEclairementLumineux();
			m_ValeurReconnaissance = 196;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Luxmetre;
			m_TypeMesure = "Luxmetre";

            // Must follow the range assignment.
            InitialiseEntrees();
		}
	}
}
