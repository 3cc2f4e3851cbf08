/*
 * Sets up a pH capsule with one analogue input spanning 0 to 14.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsulePH : BraveRenCapsule
	{
		public WOCapsulePH(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "PH", 1, _numeroEntreeBase)
		{
			m_Entrees[0].ValeurBasse = 0;
			m_Entrees[0].ValeurHaute = 14;
			m_Entrees[0].Grandeur = new WOGArbitraire();
			m_ValeurReconnaissance = 152;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.PHmetre;
			m_TypeMesure = "PHmetre";

            // Must follow the range assignment.
            InitialiseEntrees();
		}
	}
}
