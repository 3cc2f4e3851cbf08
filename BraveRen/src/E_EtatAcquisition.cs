namespace BraveRen
{
    #region Déclaration des énumérations
	/// <summary>
	/// Les états pouvant être pris par une acquisition
	/// </summary>
	public enum E_EtatAcquisition
	{
		/// <summary>
		/// Une acquisition est débutée, et des données sont en train d'être
		/// récupérées et traitées
		/// </summary>
		EnCours,
		/// <summary>
		/// L'acquisition est terminée, il reste à la valider 
		/// (ou l'invalider), et à récupérer les données dans la station ;
		/// la validation n'est pas automatique, il faut valider explicitement
		/// une acquisition -> ValiderAcquisition
		/// </summary>
		Finie,
		/// <summary>
		/// L'acquisition est validée, elle ne pourra plus être invalidée,
		/// toutes les validations passent par -> ValiderAcquisition
		/// </summary>
		Validee,
		/// <summary>
		/// L'acquisition a été interrompue manuellement, elle ne sera pas
		/// exploitable
		/// </summary>
		Interrompue,
		/// <summary>
		/// Temporaire : récuperation des données en attente
		/// </summary>
		RecuperationDonnees,
		/// <summary>
		/// L'acquisition est "terminée" mais non volontairement (batterie HS, ...?)
		/// </summary>
		NonValidee,
		/// <summary>
		/// L'acquisiton est paramétrée mais n'a pas encore de date de début
		/// </summary>
		NonLancee
	}
	#endregion
}
