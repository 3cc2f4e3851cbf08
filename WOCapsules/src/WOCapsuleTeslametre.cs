/*
 * Configures a two-input capsule measuring magnetic field. Input 0 spans -0.04 to 0.04 and input 1
 * spans -0.004 to 0.004, both with the milli prefix.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleTeslametre.
	/// </summary>
	public class WOCapsuleTeslametre : BraveRenCapsule
	{
		public WOCapsuleTeslametre( BraveRenStation _station, byte _numeroEntreeBase ) : base( _station, "Teslamètre", 2, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = -0.04;
			base.m_Entrees[ 0 ].ValeurHaute = 0.04;
			base.m_Entrees[ 0 ].Grandeur = new WOGChampMagnetique();
			base.m_Entrees[ 0 ].Grandeur.Prefixe = "m";
			// The second input covers a tenth of the first input's span.
			base.m_Entrees[ 1 ].ValeurBasse = -0.004;
			base.m_Entrees[ 1 ].ValeurHaute = 0.004;
			base.m_Entrees[ 1 ].Grandeur = new WOGChampMagnetique();
			base.m_Entrees[ 1 ].Grandeur.Prefixe = "m";
			base.m_ValeurReconnaissance = 42;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;
			base.m_TypeMesure = "Teslamètre";
			InitialiseEntrees();
		}
	}
}
