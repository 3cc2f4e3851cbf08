using BraveRen;

namespace WOLutron
{
	/// <summary>
	/// Cette classe représente la sonde dissoute de l'oxymètre DO5519.
	/// </summary>
	internal class WOLutronOxymetre: BraveRenCapteurStation	{
		
		/// <summary>
		/// DISSOUS gives a concentration unit and AIR gives an arbitrary percentage.
		/// </summary>
		public enum E_TypeOxymetre:int { DISSOUS = 0, AIR=1 };
		
		/// <summary>
		/// On créé l'entrée du capteur et on lui attribue la concentration pour unité.
		/// </summary>
		public WOLutronOxymetre(BraveRenStation _station): 
			base(_station, 0x00, "Oxymetre", "Lutron",1) {
			// The default is a concentration on 0 to 100, in mg/L as in the dissolved mode.
			m_Entrees[0] = new WOEntreeCapteur(this, WOEntreeCapteur.E_TypeEntree.Analogique, 0, 0, 100);
			m_Entrees[0].Grandeur = new WOGConcentration();
			m_Entrees[0].Grandeur.Prefixe = "m";
			m_Entrees[0].Grandeur.Precision = 1;
			// Les attributs généraux du capteur
			m_TypeCapteur = E_TypeCapteur.Chimique;
			m_TypeMesure = "Oxymetre";
		}
		
		/// <summary>
		/// Si on change le type d'oxymetre on change l'unité de sortie.
		/// </summary>
		public void ChangeTypeOxymetre(E_TypeOxymetre _type) {
			// A new Grandeur object replaces the old one, so the DO5519 type checks on Grandeur
			// follow this switch.
			if (_type == E_TypeOxymetre.DISSOUS) {
				this.m_Entrees[0].Grandeur = new WOGConcentration();
				this.m_Entrees[0].Grandeur.Prefixe = "m";
				this.m_Entrees[0].Grandeur.Precision = 1;
			}
			else {	// Cas de l'oxymetre à air
				// Air mode reports a percentage with no unit conversion.
				this.m_Entrees[0].Grandeur = new WOGArbitraire();
				this.m_Entrees[0].Grandeur.Prefixe = "Aucun";
				this.m_Entrees[0].Grandeur.NomUnite = "pourcent";	// Pas de conversion PPM <-> ug en perspective
				this.m_Entrees[0].Grandeur.Precision = 1;
			}
			
		}
	} // fin de la classe
}
