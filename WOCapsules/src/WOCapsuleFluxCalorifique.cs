/*
 * Configures a one-input capsule whose input spans -1200 to 1200 and reports a
 * WOGEclairementEnergetique quantity with the kilo prefix.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleFluxCalorifique.
	/// </summary>
	public class WOCapsuleFluxCalorifique : BraveRenCapsule
	{
		public WOCapsuleFluxCalorifique( BraveRenStation _station, byte _numeroEntreeBase ) : base( _station, "Flux calorifique", 1, _numeroEntreeBase )
		{
			base.m_Entrees[ 0 ].ValeurBasse = -1200;
			base.m_Entrees[ 0 ].ValeurHaute = 1200;
			base.m_Entrees[ 0 ].Grandeur = new WOGEclairementEnergetique();
			base.m_Entrees[ 0 ].Grandeur.Prefixe = "k";
			base.m_ValeurReconnaissance = 141;
			// Uses the Chimique sensor type, as the opacity, fork, teslameter and wattmeter
			// capsules here also do.
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;	
			base.m_TypeMesure = "Flux calorifique";
			InitialiseEntrees();
		}
	}
}
