/*
 * Configures a two-input tachometer capsule. Input 0 spans 0 to 200 as an angular speed with
 * precision 2. Input 1 is a new analog input spanning 0 to 300 in an arbitrary quantity.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleRotation.
	/// </summary>
	public class WOCapsuleRotation : BraveRenCapsule
	{
		public WOCapsuleRotation( BraveRenStation _station, byte _numeroEntreeBase ) : base( _station, "Rotation", 2, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = 0;
			base.m_Entrees[ 0 ].ValeurHaute = 200;
			base.m_Entrees[ 0 ].Grandeur = new WOGVitesseAngulaire();
			base.m_Entrees[ 0 ].Grandeur.Precision = 2;
			// The second input uses the input number four above the base one, so a base of 2 gives
			// input 6.
			int  _voie2 = _numeroEntreeBase + 4;
			base.m_Entrees[ 1 ] = new BraveRenCapsuleEntree( this, WOEntreeCapteur.E_TypeEntree.Analogique, _voie2, 0, 300 );
  			base.m_Entrees[ 1 ].Grandeur = new WOGArbitraire();
			base.m_ValeurReconnaissance = 188;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Tachymetre;	
			base.m_TypeMesure = "Tachymetre";
			InitialiseEntrees();
		}
	}
}
