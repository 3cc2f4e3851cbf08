/*
 * Configures a two-input pressure capsule. Input 0 spans -1500 to 1500 and input 1 spans -150 to
 * 150, each a pressure with the hecto prefix and its own denomination.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsulePression15hPA.
	/// </summary>
	public class WOCapsulePression15hPA : BraveRenCapsule
	{
		public WOCapsulePression15hPA( BraveRenStation _station, byte _numeroEntreeBase ) : base( _station, "Pression +/- 15hPa", 2, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = -1500;
			base.m_Entrees[ 0 ].ValeurHaute = 1500;
			base.m_Entrees[ 0 ].Grandeur = new WOGPression();
			base.m_Entrees[ 0 ].Grandeur.Prefixe = "h";
			base.m_Entrees[ 0 ].DenominationEntree = "Pression +/-15hPa";
			// With the hecto prefix, ±150 reads as ±1.5 and ±1500 as ±15, as in the two
			// denominations.
			base.m_Entrees[ 1 ].ValeurBasse = -150;
			base.m_Entrees[ 1 ].ValeurHaute = 150;
			base.m_Entrees[ 1 ].Grandeur = new WOGPression();
			base.m_Entrees[ 1 ].Grandeur.Prefixe = "h";
			base.m_Entrees[ 1 ].DenominationEntree = "Pression +/-1.5hPa";
			base.m_ValeurReconnaissance = 213;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Manometre;
			base.m_TypeMesure = "Manomètre";
			InitialiseEntrees();
		}
	}
}
