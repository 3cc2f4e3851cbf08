/*
 * Configures a one-input ammeter capsule whose single input spans -0.1 to 0.1 and reports an
 * electric current with the milli prefix.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleAmperemetre100mA.
	/// </summary>
	public class WOCapsuleAmperemetre100mA : BraveRenCapsule
	{
		public WOCapsuleAmperemetre100mA( BraveRenStation _station, byte _numeroEntreeBase ) : base( _station, "Ampèremètre 100mA", 1, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = -0.1;
			base.m_Entrees[ 0 ].ValeurHaute = 0.1;
			base.m_Entrees[ 0 ].Grandeur = new WOGCourantElectrique();
			base.m_Entrees[ 0 ].Grandeur.Prefixe = "m";
			base.m_ValeurReconnaissance = 121;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Amperemetre;
			base.m_TypeMesure = "Ampèremètre";
			// Runs after every field above is set, so the input is initialised with this range and
			// quantity.
			InitialiseEntrees();
		}
	}
}
