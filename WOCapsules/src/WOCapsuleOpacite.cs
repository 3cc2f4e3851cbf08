/*
 * Configures a one-input capsule whose input spans 0 to 1 under an arbitrary quantity whose unit
 * is named pourcent.
 */
using BraveRen;

namespace WOCapsules
{
	/// <summary>
	/// Description résumée de WOCapsuleOpacite.
	/// </summary>
	public class WOCapsuleOpacite : BraveRenCapsule
	{
		public WOCapsuleOpacite( BraveRenStation _station, byte _numeroEntree ) : base( _station, "Opacite de liquide", 1, _numeroEntree )
		{
			base.m_Entrees[ 0].ValeurBasse = 0;
			base.m_Entrees[ 0].ValeurHaute = 1;
			base.m_Entrees[ 0].Grandeur = new WOGArbitraire();
			base.m_Entrees[ 0].Grandeur.NomUnite = "pourcent";
			base.m_ValeurReconnaissance = 59;
			base.m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;	
			base.m_NomCapteur = "Opacite";
			// Runs after the unit name and the sensor name are set.
			InitialiseEntrees();
		}
	}
}
