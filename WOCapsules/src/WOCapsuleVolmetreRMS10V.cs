/*
 * Sets up a voltmeter capsule with one modifiable analogue input spanning 0 to 10 V.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleVolmetreRMS10V : BraveRenCapsule
	{
		public WOCapsuleVolmetreRMS10V(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Voltmètre RMS 10V", 1, _numeroEntreeBase)
		{
			// Replaces the default input; InitialiseEntrees then takes its
			// BraveRenCapsuleEntreeModifiable branch.
			m_Entrees[0] = new BraveRenCapsuleEntreeModifiable(this, WOEntreeCapteur.E_TypeEntree.Analogique, _numeroEntreeBase, 0, 10);
			m_Entrees[0].DenominationEntree = m_NomCapteur;
            m_Entrees[0].Grandeur = new WOGTensionElectrique();
			m_ValeurReconnaissance = 158;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Voltmetre;
			m_TypeMesure = "Voltmètre";
            
            // Coefficient becomes 10 / 2^CodageByte.
            InitialiseEntrees();
		}
	}
}
