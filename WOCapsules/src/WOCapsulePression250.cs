/*
 * Configures a one-input pressure capsule spanning 0 to 25000, with the quantity shown as
 * centi-prefixed mètre de mercure at a precision of 1.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsulePression250.
	/// </summary>
	public class WOCapsulePression250 : BraveRenCapsule
	{
		public WOCapsulePression250( BraveRenStation _station, byte _numeroEntreeBase ) : base( _station, "Pression 250hPa", 1, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = 0;
			// With the hecto prefix, 25000 would read as 250, as in the capsule name, but the
			// quantity is shown with the centi prefix instead.
			base.m_Entrees[ 0 ].ValeurHaute = 25000;
			base.m_Entrees[ 0 ].Grandeur = new WOGPression();
			base.m_Entrees[ 0 ].Grandeur.Prefixe = "c";
			base.m_Entrees[ 0 ].Grandeur.NomUnite = "mètre de mercure";
			base.m_Entrees[ 0 ].Grandeur.Precision = 1;
			base.m_ValeurReconnaissance = 35;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Manometre;
			base.m_TypeMesure = "Manomètre";
			InitialiseEntrees();
		}
	}
}
