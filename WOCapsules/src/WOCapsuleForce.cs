/*
 * Sets up a force capsule with two analogue inputs, ±20 N and ±2 N, so input 1 resolves ten times
 * finer.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleForce : BraveRenCapsule
	{
		public WOCapsuleForce(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Force", 2, _numeroEntreeBase)
		{
			m_Entrees[0].ValeurBasse = -20;
			m_Entrees[0].ValeurHaute = 20;
            m_Entrees[0].Grandeur = new WOGForce();
			m_Entrees[0].DenominationEntree = "Force +/- 20N";
			m_Entrees[1].ValeurBasse = -2;
			m_Entrees[1].ValeurHaute = 2;
            m_Entrees[1].Grandeur = new WOGForce();
			m_Entrees[1].DenominationEntree = "Force +/- 2N";
            // Runs once both ranges are set, so each input gets its own coefficient.
            InitialiseEntrees();

            m_ValeurReconnaissance = 146;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;
			m_TypeMesure = "Force";
		}
	}
}
