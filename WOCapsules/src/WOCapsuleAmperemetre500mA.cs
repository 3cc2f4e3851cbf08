/*
 * Configures a one-input ammeter capsule with a one-sided input from 0 to 0.5, reported as an
 * electric current with the milli prefix.
 */
using BraveRen;
namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleAmperemetre500mA.
	/// </summary>
	public class WOCapsuleAmperemetre500mA : BraveRenCapsule
	{
		public WOCapsuleAmperemetre500mA( BraveRenStation _station, byte _numeroEntreeBase ) : base( _station, "Ampèremètre 500mA", 1, _numeroEntreeBase )
		{
			// This zero lower bound sets it apart from WOCapsuleAmperemetreAlt500mA, which shares
			// the display name but spans -0.5 to 0.5.
			base.m_Entrees[ 0 ].ValeurBasse = 0;
			base.m_Entrees[ 0 ].ValeurHaute = 0.5;
			base.m_Entrees[ 0 ].Grandeur = new WOGCourantElectrique();
			base.m_Entrees[ 0 ].Grandeur.Prefixe = "m";
			base.m_ValeurReconnaissance = 142;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Amperemetre;
			base.m_TypeMesure = "Ampèremètre";
			InitialiseEntrees();
		}
	}
}
