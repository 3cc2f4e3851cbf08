/*
 * Configures a one-input ammeter capsule whose input spans -0.02 to 0.02 and is reported as an
 * electric current with the milli prefix.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleAmperemetre20mA.
	/// </summary>
	public class WOCapsuleAmperemetre20mA : BraveRenCapsule
	{
		public WOCapsuleAmperemetre20mA( BraveRenStation _station, byte _numeroEntreeBase ) : base( _station, "Ampèremètre 20mA", 1, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = -0.02;
			base.m_Entrees[ 0 ].ValeurHaute = 0.02;
			base.m_Entrees[ 0 ].Grandeur = new WOGCourantElectrique();
			base.m_Entrees[ 0 ].Grandeur.Prefixe = "m";
			base.m_ValeurReconnaissance = 111;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Amperemetre;
			base.m_TypeMesure = "Ampèremètre";
			// Called last, once range, quantity and sensor type are all set.
			InitialiseEntrees();
		}
	}
}
