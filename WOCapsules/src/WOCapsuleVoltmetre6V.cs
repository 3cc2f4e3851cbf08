/*
 * Sets up a voltmeter capsule with one modifiable analogue input spanning -6 to 6 V.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleVoltmetre6V : BraveRenCapsule
	{
		public WOCapsuleVoltmetre6V(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Voltmètre 6V", 1, _numeroEntreeBase)
		{
			// Replaces the default input; InitialiseEntrees then takes its
			// BraveRenCapsuleEntreeModifiable branch.
			m_Entrees[0] = new BraveRenCapsuleEntreeModifiable(this, WOEntreeCapteur.E_TypeEntree.Analogique, _numeroEntreeBase, -6, 6);
            m_Entrees[0].Grandeur = new WOGTensionElectrique();
		    m_Entrees[0].DenominationEntree = m_NomCapteur;
            m_ValeurReconnaissance = 80;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Voltmetre;
			m_TypeMesure = "Voltmètre";

            // Coefficient becomes 12 / 2^CodageByte.
            InitialiseEntrees();
		}
	}
}
