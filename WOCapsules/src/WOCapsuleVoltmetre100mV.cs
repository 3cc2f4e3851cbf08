/*
 * Sets up a voltmeter capsule with one modifiable analogue input spanning -0.1 to 0.1, shown with
 * prefix "m".
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleVoltmetre100mV : BraveRenCapsule
	{
		public WOCapsuleVoltmetre100mV(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Voltmètre 100 mV", 1, _numeroEntreeBase)
		{
			// Replaces the default input; InitialiseEntrees then takes its
			// BraveRenCapsuleEntreeModifiable branch.
			m_Entrees[0] = new BraveRenCapsuleEntreeModifiable(this, WOEntreeCapteur.E_TypeEntree.Analogique, _numeroEntreeBase, -0.1, 0.1);
			m_Entrees[0].DenominationEntree = m_NomCapteur;
            m_Entrees[0].Grandeur = new WOGTensionElectrique();
            m_Entrees[0].Grandeur.Prefixe = "m";
			m_ValeurReconnaissance = 59;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Voltmetre;
			m_TypeMesure = "Voltmètre";

            // Coefficient becomes 0.2 / 2^CodageByte.
            InitialiseEntrees();
		}
	}
}
