using BraveRen;

namespace WOLutron
{
	/// <summary>
	/// Cette classe représente la thermistance de l'oxymètre DO5519.
	/// </summary>
	internal class WOLutronThermometre : BraveRenCapteurStation
	{
		/// <summary>
		/// On créé l'entrée du capteur et on lui attribue la température pour unité.
		/// </summary>
		public WOLutronThermometre(BraveRenStation _station):
				base(_station, 0x1, "Temperature", "Lutron", 1) {
			// Input index 1 with a range of 273 to 323. This sensor fills slot 1 of the DO5519.
			m_Entrees[0] = new WOEntreeCapteur(this, WOEntreeCapteur.E_TypeEntree.Analogique, 1, 273, 323);
			m_Entrees[0].Grandeur = new WOGTemperature();
			m_Entrees[0].Grandeur.Precision = 1;
			m_Entrees[0].Grandeur.NomUnite = "degré Celsius";
			// Les attributs généraux du capteur
			m_TypeCapteur = E_TypeCapteur.Thermometre;
			m_TypeMesure = "Thermometre";
		}
	}
}
