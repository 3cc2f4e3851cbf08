/*
 * Sets up two heart-rate capsules, each with an analogue input 0 and a Front counter input 1. The
 * counter is numbered 0 for an even base and 1 for an odd one. The variants differ in the type of
 * the counter input and its range.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleRythmeCardiaque : BraveRenCapsule
	{
		public WOCapsuleRythmeCardiaque(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Rythme cardiaque", 2, _numeroEntreeBase)
		{
			m_Entrees[0].ValeurBasse = 0;
			m_Entrees[0].ValeurHaute = 1;
            m_Entrees[0].Grandeur = new WOGArbitraire();
            m_Entrees[0].DenominationEntree = "Mesure analogique rythme cardiaque";
			// Example: base 8 gives 0 and base 5 gives 1.
			int l_iNumEntree = (_numeroEntreeBase % 2 == 0) ? 0 : 1;
            // A plain WOEntreeCapteur with low 300 and high 1; not a BraveRenCapsuleEntree, so no
            // linear scaling is applied to its count.
            m_Entrees[1] = new WOEntreeCapteur(this, WOEntreeCapteur.E_TypeEntree.Front, l_iNumEntree, 300, 1);
            ((WOEntreeCapteur)m_Entrees[1]).Grandeur = new WOGArbitraire();
            ((WOEntreeCapteur)m_Entrees[1]).DenominationEntree = "Compteur rythme cardiaque";
			m_ValeurReconnaissance = 229;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Cardio;
			m_TypeMesure = "RythmeCardiaque";

            // Only input 0 is analogue, so only it gets a coefficient here.
            InitialiseEntrees();
		}
	}

    /// <summary>
    /// Belt variant, recognised by 127, whose counter is a BraveRenCapsuleEntree spanning 0 to 300.
    /// </summary>
    public class WOCapsuleCeintureRythmeCardiaque : BraveRenCapsule
    {
        public WOCapsuleCeintureRythmeCardiaque(BraveRenStation _station, byte _numeroEntreeBase)
            : base(_station, "Ceinture rythme cardiaque", 2, _numeroEntreeBase)
        {
            m_Entrees[0].ValeurBasse = 0;
            m_Entrees[0].ValeurHaute = 1;
            m_Entrees[0].Grandeur = new WOGArbitraire();
            m_Entrees[0].DenominationEntree = "Mesure analogique rythme cardiaque";
            int l_iNumEntree = (_numeroEntreeBase % 2 == 0) ? 0 : 1;
            // Its TraiteLecture records the raw count and applies low + coefficient × count, but
            // InitialiseEntrees skips Front inputs, so this input gets no coefficient from it.
            m_Entrees[1] = new BraveRenCapsuleEntree(this, WOEntreeCapteur.E_TypeEntree.Front, l_iNumEntree, 0, 300);
            ((WOEntreeCapteur)m_Entrees[1]).Grandeur = new WOGArbitraire();
            ((WOEntreeCapteur)m_Entrees[1]).DenominationEntree = "Compteur rythme cardiaque";
            m_ValeurReconnaissance = 127;

            m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Cardio;
            m_TypeMesure = "RythmeCardiaque";

            // Scales input 0 from its 0–1 range.
            InitialiseEntrees();
        }
    }
}
