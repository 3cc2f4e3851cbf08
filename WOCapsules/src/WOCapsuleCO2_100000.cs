/*
 * Sets up a one-input CO2 capsule with a wide range, then recomputes its scaling from that range.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// 0–100000 on one input; the index 1 unit of WOGArbitraire is used.
	/// </summary>
	public class WOCapsuleCO2_100000 : BraveRenCapsule
	{
		public WOCapsuleCO2_100000(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "CO2", 1, _numeroEntreeBase)
		{
			m_Entrees[0].ValeurBasse = 0;
			m_Entrees[0].ValeurHaute = 100000;
			m_Entrees[0].Grandeur = new WOGArbitraire();
            m_Entrees[0].Grandeur.NomUnite = m_Entrees[0].Grandeur.UnitesAssociees[1];
			m_ValeurReconnaissance = 75;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;
			m_TypeMesure = "CO2";

            // Must follow the range lines: at 12 bits, 100000/4096 gives about 24.4 per count.
            InitialiseEntrees();
		}
	}
}
