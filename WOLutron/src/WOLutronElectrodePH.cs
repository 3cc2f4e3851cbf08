using System.IO.Ports;

using BraveRen;

namespace WOLutron
{
	/// <summary>
	/// Cette classe représente l'électrode PH Lutron type PH207.
	/// </summary>
	internal class WOLutronElectrodePH: BraveRenCapteurStation
	{
		/// <summary>
		/// On créé l'entrée du capteur, sans unité.
		/// </summary>
		public WOLutronElectrodePH(BraveRenStation _station): base(_station, 0x00, "PH", "Lutron", 1) {
			// pH range 0 to 14 on input 0, with no unit.
			m_Entrees[0] = new WOEntreeCapteur(this, WOEntreeCapteur.E_TypeEntree.Analogique, 0, 0.0, 14);
			m_Entrees[0].Grandeur = new WOGArbitraire();
			m_Entrees[0].Grandeur.NomUnite = "aucune";
			// Les attributs généraux du capteur
			m_TypeCapteur = E_TypeCapteur.PHmetre;
			m_TypeMesure = "PHmetre";
		}
	}
}
