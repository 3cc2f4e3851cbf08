/*
 * Sets up a sound capsule with two analogue inputs, a signal at ±1.75 and an envelope at 0 to 3.5.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleMicroSon : BraveRenCapsule
	{
		public WOCapsuleMicroSon(BraveRenStation _station, byte _numeroEntree)
			: base(_station, "Micro son", 2, _numeroEntree)
		{
			// Both spans are 3.5 wide, so InitialiseEntrees gives both inputs the same
			// coefficient.
			m_Entrees[0].ValeurBasse = -1.75;
			m_Entrees[0].ValeurHaute = 1.75;
            m_Entrees[0].Grandeur = new WOGArbitraire();
			m_Entrees[0].DenominationEntree = "Micro son";
			m_Entrees[1].ValeurBasse = 0;
			m_Entrees[1].ValeurHaute = 3.5;
            m_Entrees[1].Grandeur = new WOGArbitraire();
			m_Entrees[1].DenominationEntree = "Enveloppe son";
			m_ValeurReconnaissance = 188;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Signal;
			m_NomCapteur = "Micro son";

            // Must follow both range assignments.
            InitialiseEntrees();
		}
	}
}
