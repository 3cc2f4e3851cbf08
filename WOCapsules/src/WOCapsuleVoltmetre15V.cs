/*
 * Sets up a voltmeter capsule with one modifiable analogue input spanning 0 to 15 V.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleVoltmetre15V : BraveRenCapsule
	{
		public WOCapsuleVoltmetre15V(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Voltmètre 15V", 1, _numeroEntreeBase)
		{
            // Replaces the default input; InitialiseEntrees then takes its
            // BraveRenCapsuleEntreeModifiable branch.
            m_Entrees[0] = new BraveRenCapsuleEntreeModifiable(this, WOEntreeCapteur.E_TypeEntree.Analogique, _numeroEntreeBase, 0, 15);
            m_Entrees[0].Grandeur = new WOGTensionElectrique();
            m_Entrees[0].DenominationEntree = m_NomCapteur;
			m_ValeurReconnaissance = 102;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Voltmetre;
			m_TypeMesure = "Voltmètre";

            // Coefficient becomes 15 / 2^CodageByte.
            InitialiseEntrees();
		}
	}
}
