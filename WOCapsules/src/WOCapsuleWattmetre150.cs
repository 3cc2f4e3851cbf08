/*
 * Configures a two-input capsule measuring power. Input 0 spans 0 to 150 and input 1 spans 0 to
 * 15, both WOGPuissance quantities with no prefix set.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleWattmetre150.
	/// </summary>
	public class WOCapsuleWattmetre150 : BraveRenCapsule
	{
		public WOCapsuleWattmetre150( BraveRenStation _station, byte _numeroEntreeBase ) : base( _station, "Wattmètre", 2, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = 0;
			base.m_Entrees[ 0 ].ValeurHaute = 150;
			base.m_Entrees[ 0 ].Grandeur = new WOGPuissance();
			// The second input covers a tenth of the first input's range.
			base.m_Entrees[ 1 ].ValeurBasse = 0;
			base.m_Entrees[ 1 ].ValeurHaute = 15;
			base.m_Entrees[ 1 ].Grandeur = new WOGPuissance();
			base.m_ValeurReconnaissance = 91;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;	
			base.m_TypeMesure = "Wattmetre";
			InitialiseEntrees();
		}
	}
}
