/*
 * Sets up a cardio capsule with one analogue input spanning 0 to 3.5, recognised by 102.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleECG : BraveRenCapsule
	{
		public WOCapsuleECG(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "ECG", 1, _numeroEntreeBase)
		{
			m_Entrees[0].ValeurBasse = 0;
			m_Entrees[0].ValeurHaute = 3.5;
            m_Entrees[0].Grandeur = new WOGArbitraire();
			m_ValeurReconnaissance = 102;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Cardio;
			m_TypeMesure = "ECG";

            // Must come after the range is set.
            InitialiseEntrees();
		}
	}
}
