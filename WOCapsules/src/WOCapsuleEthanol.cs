/*
 * Sets up two ethanol capsules. One has two analogue inputs, 0–200 and 200–1000, numbered base and
 * base + 4. The other has a single 0–1000 input. Each picks its unit from the second entry of the
 * quantity's list.
 */
using BraveRen;

namespace WOCapsules
{
	public class WOCapsuleEthanol : BraveRenCapsule
	{
		public WOCapsuleEthanol(BraveRenStation _station, byte _numeroEntreeBase)
			: base(_station, "Ethanol", 2, _numeroEntreeBase)
		{
			m_Entrees[0].ValeurBasse = 0;
			m_Entrees[0].ValeurHaute = 200;
			m_Entrees[0].Grandeur = new WOGArbitraire();
            m_Entrees[0].Grandeur.NomUnite = m_Entrees[0].Grandeur.UnitesAssociees[1];
            m_Entrees[0].DenominationEntree = "Ethanol 0-200ppm";

			m_Entrees[1].ValeurBasse = 200;
			m_Entrees[1].ValeurHaute = 1000;
			m_Entrees[1].Grandeur = new WOGArbitraire();
            // The unit list is read from input 0's quantity, not from input 1's.
            m_Entrees[1].Grandeur.NomUnite = m_Entrees[0].Grandeur.UnitesAssociees[1];
            m_Entrees[1].DenominationEntree = "Ethanol 200-1000ppm";
            
			m_ValeurReconnaissance = 206;

			m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;
			m_TypeMesure = "Ethanol";

            // Input 1's coefficient is 800 / 2^CodageByte, measured from its low of 200.
            InitialiseEntrees();
		}
	}

    /// <summary>
    /// Single-input 1000 ppm variant recognised by 213.
    /// </summary>
    public class WOCapsuleEthanol1000ppm : BraveRenCapsule
    {
        public WOCapsuleEthanol1000ppm(BraveRenStation _station, byte _numeroEntreeBase)
            : base(_station, "Ethanol 1000ppm", 1, _numeroEntreeBase)
        {
            m_Entrees[0].ValeurBasse = 0;
            m_Entrees[0].ValeurHaute = 1000;
            m_Entrees[0].Grandeur = new WOGArbitraire();
            m_Entrees[0].Grandeur.NomUnite = m_Entrees[0].Grandeur.UnitesAssociees[1];

            m_ValeurReconnaissance = 213;

            m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Chimique;
            m_TypeMesure = "Ethanol";

            // Must follow the range assignment.
            InitialiseEntrees();
        }
    }
}
