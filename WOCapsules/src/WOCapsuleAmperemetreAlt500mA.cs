/*
 * Configures a one-input ammeter capsule with a symmetric input from -0.5 to 0.5, reported as an
 * electric current with the milli prefix.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleAmperemetreAlt500mA.
	/// </summary>
	public class WOCapsuleAmperemetreAlt500mA : BraveRenCapsule
	{
		public WOCapsuleAmperemetreAlt500mA( BraveRenStation _station, byte _numeroEntreeBase ) :
			base( _station, "Ampèremètre 500mA", 1, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = -0.5;
			base.m_Entrees[ 0 ].ValeurHaute = 0.5;
			base.m_Entrees[ 0 ].Grandeur = new WOGCourantElectrique();
			base.m_Entrees[ 0 ].Grandeur.Prefixe = "m";
			base.m_ValeurReconnaissance = 134;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Amperemetre;
			base.m_TypeMesure = "Ampèremètre";
			InitialiseEntrees();
		}
	}
}
