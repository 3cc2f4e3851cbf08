/*
 * Configures a one-input ammeter capsule labelled RMS whose input spans 0 to 0.1, reported as an
 * electric current with the milli prefix.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleAmperemetreRMS100mA.
	/// </summary>
	public class WOCapsuleAmperemetreRMS100mA : BraveRenCapsule
	{
		public WOCapsuleAmperemetreRMS100mA( BraveRenStation _station, byte _numeroEntreeBase ) :
			base( _station, "Ampèremètre RMS 100mA", 1, _numeroEntreeBase )
		{
			// The lower bound is zero rather than negative, so this input's range covers no
			// negative values.
			base.m_Entrees[ 0 ].ValeurBasse = 0;
			base.m_Entrees[ 0 ].ValeurHaute = 0.1;
			base.m_Entrees[ 0 ].Grandeur = new WOGCourantElectrique();
			base.m_Entrees[ 0 ].Grandeur.Prefixe = "m";
			base.m_ValeurReconnaissance = 163;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Amperemetre;
			base.m_TypeMesure = "Ampèremètre";
			InitialiseEntrees();
		}
	}
}
