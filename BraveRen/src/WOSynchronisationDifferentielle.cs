using System;

namespace BraveRen
{
    /// <summary>
    /// Starts when the fundamental value moves by m_Differentiel from the last reference. In
    /// absolute mode either direction counts; otherwise the sign of m_Differentiel gives the
    /// direction.
    /// </summary>
    public class WOSynchronisationDifferentielle : WOSynchronisation
    {
		protected double m_ValeurPrecedente;
		protected double m_Differentiel;
		private bool m_DifferentielAbsolu;

		public double Differentiel
		{
			    set
			    {
					ChangeDifferentiel(value);
			    }
			    get
			    {
					return m_Differentiel;
			    }
		}

		public bool DifferentielAbsolu
		{
			    set
			    {
					m_DifferentielAbsolu = value;
			    }
			    get
			    {
					return m_DifferentielAbsolu;
			    }
		}

		/// <summary>
		/// Constructeur de WOSynchronisationDifferentielle qui est exprimé dans la valeur fondamentale de la 
		/// valeur de l'entrée
		/// </summary>
		/// <param name="_entree">L'entrée de laquelle on veut déclencher l'acquisition</param>
		/// <param name="_differentiel">Le différentiel en valeur fondamentale</param> 
		public WOSynchronisationDifferentielle(WOEntreeCapteur _entree, double _differentiel, bool _differentielAbsolu)
		{
			    m_EntreeSynchronisation = _entree;
			    ChangeDifferentiel(_differentiel);
			    m_DifferentielAbsolu = _differentielAbsolu;
		}

		/// <summary>
		/// The limit is the span of the input, ValeurHaute minus ValeurBasse, after both are
		/// converted. A negative differential passes this check whatever its size.
		/// </summary>
		protected void ChangeDifferentiel(double _value)
		{
			    double tempo = ObtientDifferentielMaximum(m_EntreeSynchronisation);
			    double tempo2 = m_EntreeSynchronisation.Grandeur.RetourneDifferentiel(_value);
			    if (tempo2>tempo)
				    throw new ArgumentOutOfRangeException("Le differentiel est trop grand pour l'entrée"); 
			    m_Differentiel = tempo2;
		}

		/// <summary>
		/// Méthode qui renvoi le différentiel maximun en valeur fondamentale.
		/// </summary>
		/// <param name="_entree">L'entrée à considérer</param>
		/// <returns>Di différentiel max exprimmé en valeur fondamentale.</returns>
		public double ObtientDifferentielMaximum(WOEntreeCapteur _entree)
		{
			    return m_EntreeSynchronisation.Grandeur.RetourneValeur(_entree.ValeurHaute)-m_EntreeSynchronisation.Grandeur.RetourneValeur(_entree.ValeurBasse);
		}

		/// <summary>
		/// Permet de savoir si la valeur fondamentale lu sur l'entrée passée en paramètre 
		/// est égale (à sa granularité près) à la valeur + différentiel
		/// </summary>
		/// SYNCHRONISER CALIBRATION SUR PLUSIEURS ENTREES : 
		/// Il faut mettre à part la synchronisation qui déclenchera l'acquisition et la calibration (avec coefficient), annulation de la calibration au bout de x secondes
		public override bool AttendSynchronisation(WOEntreeCapteur _entree)
		{
			    if (m_SynchronisationPresente) // Si c une SynchnonisationSeuil créé de toute pièce
				    return true;

			    if (_entree != m_EntreeSynchronisation) // on s'en fout
					    return false;

			    // The comparison is made on values converted by the quantity, not on the raw
			    // reading.
			    double tempoValeurActuelle = _entree.Grandeur.RetourneValeur(_entree.Lecture);

			    if (m_PremiereMesure)
			    {
					    m_ValeurPrecedente = tempoValeurActuelle;
					    m_PremiereMesure = false;
					    return false;
			    }

			    // Example: reference 10 and differential 3 give a target of 13, reached at a
			    // reading of 13 or more. With -3, it is reached at 7 or less.
			    double tempoValeur = m_ValeurPrecedente+m_Differentiel;
			    if (m_DifferentielAbsolu)
			    {
					    // The sign of m_Differentiel is ignored here; a move of the full amount
					    // either way triggers, e.g. 7 or 13 around 10 with 3.
					    if (tempoValeurActuelle>=m_ValeurPrecedente+Math.Abs(m_Differentiel) || tempoValeurActuelle<=m_ValeurPrecedente - Math.Abs(m_Differentiel))
					    {
							    SynchronisationPresente = true;
							    // The reference moves only on a trigger, so a slow drift adds up
							    // until it reaches the differential.
							    m_ValeurPrecedente = tempoValeurActuelle;
					    }
			    }
			    else if (m_Differentiel>0d)
			    {
					    if (tempoValeurActuelle >= tempoValeur)
					    {
							    SynchronisationPresente = true;
							    m_ValeurPrecedente = tempoValeurActuelle;
					    }
			    }
			    else
			    {
					    if (tempoValeurActuelle <= tempoValeur)
					    {
							    SynchronisationPresente = true;
							    m_ValeurPrecedente = tempoValeurActuelle;
					    }
			    }
					
			    return base.AttendSynchronisation(_entree);
		}

		public override void RAZSynchronisation()
		{
				// The reference is pushed to the far end opposite the direction of the move. Since
				// m_PremiereMesure is reset, the next reading becomes the new reference.
				m_ValeurPrecedente = m_Differentiel<0d ?double.MaxValue : double.MinValue; // Si Differentiel est > 0 on met le plus bas, sinon le plus haut
				m_PremiereMesure = true;
		}
    }
}
