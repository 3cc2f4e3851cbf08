/*
 * Sets up two oxygen-meter capsules recognised by 158. One has a 0–21 input with a literal
 * "pourcent" unit. The other has a 0–0.015 concentration input with prefix "m".
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleOxymetre : BraveRenCapsule
	{
		public WOCapsuleOxymetre(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Oxymètre", 1, _numeroEntreeBase)
		{
			m_Entrees[0].ValeurBasse = 0;
			m_Entrees[0].ValeurHaute = 21;
			m_Entrees[0].Grandeur = new WOGArbitraire();
            // Sets the unit name as a literal rather than from the quantity's unit list.
            m_Entrees[0].Grandeur.NomUnite = "pourcent";
			m_ValeurReconnaissance = 158;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;
			m_TypeMesure = "Oxymetre";

            InitialiseEntrees();
		}
	}

    /// <summary>
    /// Variant with a concentration quantity and a much narrower range.
    /// </summary>
    public class WOCapsuleOxymetreM11B314 : BraveRenCapsule
    {
        public WOCapsuleOxymetreM11B314(BraveRenStation _station, byte _numeroEntreeBase)
            : base(_station, "Oxymètre", 1, _numeroEntreeBase)
        {
            m_Entrees[0].ValeurBasse = 0;
            m_Entrees[0].ValeurHaute = 0.015;
            m_Entrees[0].Grandeur = new WOGConcentration();
            m_Entrees[0].Grandeur.Prefixe = "m";
            m_ValeurReconnaissance = 158;

            m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;
            m_TypeMesure = "Oxymetre";

            // Must follow the range assignment.
            InitialiseEntrees();
        }
    }
}
