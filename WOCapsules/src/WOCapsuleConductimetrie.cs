/*
 * Configures a one-input conductivity capsule and derives its per-count scaling from the range set
 * in the constructor.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// 0 to 0.003 conductivity, shown with the milli prefix.
	/// </summary>
	public class WOCapsuleConductimetrie : BraveRenCapsule
	{
		public WOCapsuleConductimetrie(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Conductimètre", 1, _numeroEntreeBase)
		{
			m_Entrees[0].ValeurBasse = 0;
			m_Entrees[0].ValeurHaute = 0.003;
			m_Entrees[0].Grandeur = new WOGConductivite();
            // With the milli prefix, the top of the 0.003 range reads as 3.
            m_Entrees[0].Grandeur.Prefixe = "m";
			m_ValeurReconnaissance = 239;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;
			m_TypeMesure = "Conductimetre";

            InitialiseEntrees();
		}
	}
}
