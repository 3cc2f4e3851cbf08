/*
 * Describes a one-input capsule that reads an angle. The base builds the input, and this class
 * sets its signed range and unit, then recomputes the Coefficient.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleAngulaire : BraveRenCapsule
	{
		public WOCapsuleAngulaire(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Capsule angulaire", 1, _numeroEntreeBase)
		{
			// About ±170° expressed in radians; the display uses WOGAngle unit index 1.
			m_Entrees[0].ValeurBasse = -2.967059728;
			m_Entrees[0].ValeurHaute = 2.967059728;
			m_Entrees[0].Grandeur = new WOGAngle();
			m_Entrees[0].Grandeur.NomUnite = m_Entrees[0].Grandeur.UnitesAssociees[1];
			m_ValeurReconnaissance = 121;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;
			m_TypeMesure = "Angulaire";

            // At 12 bits the 5.934-radian span gives about 0.00145 rad per count.
            InitialiseEntrees();
		}
	}
}
