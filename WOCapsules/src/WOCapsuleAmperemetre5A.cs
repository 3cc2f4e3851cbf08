/*
 * Configures a one-input ammeter capsule whose input spans -5 to 5 and reports an electric
 * current.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleAmperemetre5A.
	/// </summary>
	public class WOCapsuleAmperemetre5A : BraveRenCapsule
	{
		public WOCapsuleAmperemetre5A( BraveRenStation _station, byte _numeroEntreeBase ) : base( _station, "Ampèremètre 5A", 1, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = -5;
			base.m_Entrees[ 0 ].ValeurHaute = 5;
			// No prefix is set here, so the quantity keeps whatever prefix a new
			// WOGCourantElectrique starts with.
			base.m_Entrees[ 0 ].Grandeur = new WOGCourantElectrique();
			base.m_ValeurReconnaissance = 201;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Amperemetre;
			base.m_TypeMesure = "Ampèremètre";
			InitialiseEntrees();
		}
	}
}
