/*
 * Sets up a voltmeter capsule with one modifiable analogue input spanning -25 to 25 V.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleVolmetreAlt25V : BraveRenCapsule
	{
		public WOCapsuleVolmetreAlt25V(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Voltmètre +/- 25V", 1, _numeroEntreeBase)
		{
			// Replaces the default input; InitialiseEntrees then takes its
			// BraveRenCapsuleEntreeModifiable branch.
			m_Entrees[0] = new BraveRenCapsuleEntreeModifiable(this, WOEntreeCapteur.E_TypeEntree.Analogique, _numeroEntreeBase, -25, 25);
			m_Entrees[0].DenominationEntree = m_NomCapteur;
            m_Entrees[0].Grandeur = new WOGTensionElectrique();
			m_ValeurReconnaissance = 0;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Voltmetre;
			m_TypeMesure = "Voltmètre";

            // Coefficient becomes 50 / 2^CodageByte.
            InitialiseEntrees();
		}
	}
}
