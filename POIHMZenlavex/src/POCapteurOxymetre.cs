using POIHMBaseAppareil;

namespace POIHMZenlavex
{
	/// <summary>
	/// Contrôle des capsules oxymètre : celle en pourcentage (0 à 21) et la M11B314, en
	/// concentration (0 à 0,015, préfixe milli)
	/// </summary>
	public class POCapteurOxymetre : POCapteurControl
	{
		/// <summary>
		/// Vrai pour la capsule M11B314
		/// </summary>
		protected bool m_EstM11B314;

		/// <summary>
		/// Constructeur POCapteurOxymetre
		/// </summary>
		/// <param name="_appareil">Appareil a connecter pour le capteur</param>
		/// <param name="_estM11B314">Vrai pour la capsule M11B314</param>
		public POCapteurOxymetre(POAppareilControl _appareil, bool _estM11B314) : base(_appareil)
		{
			m_EstM11B314 = _estM11B314;
		}
	}
}
