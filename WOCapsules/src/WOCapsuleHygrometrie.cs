/*
 * Sets up a hygrometer capsule with one input whose coefficient is fixed.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleHygrometrie : BraveRenCapsule
	{
		public WOCapsuleHygrometrie(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Hygrométrie", 1, _numeroEntreeBase)
		{
            m_Entrees[0].ValeurBasse = 0;
            m_Entrees[0].ValeurHaute = 1;
            ((BraveRenCapsuleEntree)m_Entrees[0]).Coefficient = 0.0004475762136850152;
            m_Entrees[0].Grandeur = new WOGArbitraire();
            // Uses the fourth unit in the quantity's list.
            m_Entrees[0].Grandeur.NomUnite = m_Entrees[0].Grandeur.UnitesAssociees[3];

			m_ValeurReconnaissance = 70;
			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Hygrometre;
			m_TypeMesure = "Hygromètre";
		}
	}
}
