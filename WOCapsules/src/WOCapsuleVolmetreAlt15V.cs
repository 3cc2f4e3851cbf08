/*
 * Sets up a voltmeter capsule with one modifiable analogue input spanning -15 to 15 V.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleVolmetreAlt15V : BraveRenCapsule
	{
		public WOCapsuleVolmetreAlt15V(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Voltmètre +/- 15V", 1, _numeroEntreeBase)
		{
			// Replaces the default input; InitialiseEntrees then takes its
			// BraveRenCapsuleEntreeModifiable branch.
			m_Entrees[0] = new BraveRenCapsuleEntreeModifiable(this, WOEntreeCapteur.E_TypeEntree.Analogique, _numeroEntreeBase, -15, 15);
			m_Entrees[0].DenominationEntree = m_NomCapteur;
            m_Entrees[0].Grandeur = new WOGTensionElectrique();
			m_ValeurReconnaissance = 91;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Voltmetre;
			m_TypeMesure = "Voltmètre";
            
            // Coefficient becomes 30 / 2^CodageByte.
            InitialiseEntrees();
		}
	}
}
