/*
 * Configures a one-input pressure capsule spanning 0 to 150000, shown with the hecto prefix and a
 * precision of 1.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsulePression1500.
	/// </summary>
	public class WOCapsulePression1500 : BraveRenCapsule
	{
		public WOCapsulePression1500( BraveRenStation _station, byte _numeroEntreeBase ) : base( _station, "Pression 1500hPa", 1, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = 0;
			base.m_Entrees[ 0 ].ValeurHaute = 150000;
			base.m_Entrees[ 0 ].Grandeur = new WOGPression();
			base.m_Entrees[ 0 ].Grandeur.Precision = 1;
			// With the hecto prefix, the upper bound of 150000 reads as 1500, matching the capsule
			// name.
			base.m_Entrees[ 0 ].Grandeur.Prefixe = "h";
			base.m_ValeurReconnaissance = 48;

			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Manometre;
			base.m_TypeMesure = "Manomètre";
			InitialiseEntrees();
		}
	}
}
