/*
 * Configures a one-input sound-level capsule whose input spans 40 to 140, reported as a
 * WOGGrandeurAcoustique quantity with no prefix set.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleVolumeSonore.
	/// </summary>
	public class WOCapsuleVolumeSonore : BraveRenCapsule
	{
		public WOCapsuleVolumeSonore(BraveRenStation _station, byte _numeroEntreeBase) : base( _station, "Volume sonore", 1, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = 40;
			base.m_Entrees[ 0 ].ValeurHaute = 140;
			base.m_Entrees[ 0 ].Grandeur = new WOGGrandeurAcoustique();
			base.m_ValeurReconnaissance = 178;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Sonometre;
			base.m_TypeMesure = "Sonometre";
			// Called once range, quantity and sensor type are all in place.
			InitialiseEntrees();
		}
	}
}
