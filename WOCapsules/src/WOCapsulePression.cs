/*
 * Configures a two-input pressure capsule. Input 0 spans -2000 to 2000 and input 1 spans -100 to
 * 100, both pressures with the hecto prefix and each with its own denomination. Input 1 thus
 * covers one twentieth of input 0's span.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsulePression.
	/// </summary>
	public class WOCapsulePression : BraveRenCapsule
	{
		public WOCapsulePression( BraveRenStation _station, byte _numeroEntreeBase ) : base( _station, "Pression +/- 20hPa", 2, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = -2000;
			base.m_Entrees[ 0 ].ValeurHaute = 2000;
			base.m_Entrees[ 0 ].Grandeur = new WOGPression();
			base.m_Entrees[ 0 ].Grandeur.Prefixe = "h";
			base.m_Entrees[ 0 ].DenominationEntree = "Pression +/-20hPa";
			base.m_Entrees[ 1 ].ValeurBasse = -100;
			base.m_Entrees[ 1 ].ValeurHaute = 100;
			base.m_Entrees[ 1 ].Grandeur = new WOGPression();
			base.m_Entrees[ 1 ].Grandeur.Prefixe = "h";
			base.m_Entrees[ 1 ].DenominationEntree = "Pression +/1hPa";
			base.m_ValeurReconnaissance = 206;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Manometre;
			base.m_TypeMesure = "Manomètre";
			// Runs only after both inputs are configured.
			InitialiseEntrees();
		}
	}
}
