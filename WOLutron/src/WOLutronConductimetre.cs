using System.IO.Ports;

using BraveRen;

namespace WOLutron
{
	/// <summary>
	/// Cette classe représente l'électrode Conductimetre Lutron.
	/// </summary>
	internal class WOLutronConductimetre: BraveRenCapteurStation
	{
		/// <summary>
		/// On créé l'entrée du capteur et on lui attribue la conductivité pour unité.
		/// </summary>
		public WOLutronConductimetre(BraveRenStation _station): base(_station, 0x00, "Conductimètre", "Lutron", 1) {
			// Range 0 to 20 mS, in siemens; shown with the milli prefix.
			m_Entrees[0] = new WOEntreeCapteur(this, WOEntreeCapteur.E_TypeEntree.Analogique, 0, 0, 0.02);
			m_Entrees[0].Grandeur = new WOGConductivite();
			m_Entrees[0].Grandeur.Prefixe = "m";
			// Les attributs généraux du capteur
			m_TypeCapteur = E_TypeCapteur.Chimique;
			m_TypeMesure = "Conductimetre";
		}
	}
}
