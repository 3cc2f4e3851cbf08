namespace BraveRen
{
    #region Déclaration des énumérations
	/// <summary>
	/// Les états pouvant être pris par un appareil
	/// </summary>
	public enum E_EtatAppareil
	{
		/// <summary>
		/// L'appareil est fonctionnel
		/// </summary>
		OK,
		/// <summary>
		/// La station est en train de réaliser une acquisition
		/// </summary>
		Acquisition,
		/// <summary>
		/// La station est déconnectée du PC (arrêté)
		/// </summary>
		Deconnecte,
		/// <summary>
		/// La station est en attente de connexion avec le PC
		/// </summary>
		AttenteConnexion,
		/// <summary>
		/// Station ou capteur connectée, pas encore validés
		/// </summary>
		Detecte
	}
    #endregion
}
