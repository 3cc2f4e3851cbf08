using BraveRen;

namespace WOLutron
{
	/// <summary>
	/// Cette classe représente le voltmètre Lutron.
	/// </summary>
	internal class WOLutronVoltmetre : BraveRenCapteurStation
	{
		/// <summary>
		/// On créé l'entrée du capteur et on lui attribue la tension électrique pour unité.
		/// </summary>
		public WOLutronVoltmetre(BraveRenStation _station):
				base(_station, 0x00, "Voltmètre", "Lutron", 1) {
			// The ±1.999 range with the milli prefix and no decimals. The stations divide
			// MESURE_ARBITRAIRE readings by 1000 before passing them here.
			m_Entrees[0] = new WOEntreeCapteur(this, WOEntreeCapteur.E_TypeEntree.Analogique, 0, -1.999, 1.999);
			m_Entrees[0].Grandeur = new WOGTensionElectrique();
			m_Entrees[0].Grandeur.Prefixe = "m";
			m_Entrees[0].Grandeur.Precision = 0;
			// Les attributs généraux du capteur
			m_TypeCapteur = E_TypeCapteur.Autre;
			m_TypeMesure = "Voltmetre";
		}
	}
}
