/*
 * Sets up a voltmeter capsule with one modifiable analogue input spanning -2 to 2 V.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleVoltmetre2V : BraveRenCapsule
	{
		public WOCapsuleVoltmetre2V(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Voltmètre 2V", 1, _numeroEntreeBase)
		{
			// Replaces the default input; InitialiseEntrees then takes its
			// BraveRenCapsuleEntreeModifiable branch.
			m_Entrees[0] = new BraveRenCapsuleEntreeModifiable(this, WOEntreeCapteur.E_TypeEntree.Analogique, _numeroEntreeBase, -2, 2);
			m_Entrees[0].DenominationEntree = m_NomCapteur;
            m_Entrees[0].Grandeur = new WOGTensionElectrique();
			m_ValeurReconnaissance = 70;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Voltmetre;
			m_TypeMesure = "Voltmètre";

            // Coefficient becomes 4 / 2^CodageByte.
            InitialiseEntrees();
		}
	}
}
