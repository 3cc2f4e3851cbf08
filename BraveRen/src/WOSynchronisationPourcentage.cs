using System;

namespace BraveRen
{
    /// <summary>
    /// Starts on a relative change from the last reference, in percent of its absolute value; a
    /// negative percentage waits for a fall.
    /// </summary>
    public class WOSynchronisationPourcentage : WOSynchronisation
    {
		protected double m_ValeurPrecedente;
		protected double m_Pourcentage;

		public double Pourcentage
		{
			    set
			    {
					ChangePourcentage(value);
			    }
			    get
			    {
					return m_Pourcentage;
			    }
		}

		/// <summary>
		/// Constructeur de WOSynchronisationPourcentage.
		/// </summary>
		/// <param name="_entree">L'entrée de la quelle on veut déclencher l'acquisition</param>
		/// <param name="_pourcentage">Le pourcentage de changement de valeur qu'on veut</param>
		public WOSynchronisationPourcentage(WOEntreeCapteur _entree, double _pourcentage)
		{
			    m_EntreeSynchronisation = _entree;
			    ChangePourcentage(_pourcentage);
			    // The reading at construction is stored, but the first call to
			    // AttendSynchronisation replaces it anyway.
			    m_ValeurPrecedente = _entree.Lecture;
		}

		protected void ChangePourcentage(double _value)
		{
			    // Only the upper bound is checked; negative values of any size are accepted.
			    if (_value>50d)
				    throw new ArgumentOutOfRangeException("Le pourcentage est trop grand");
			    if (_value==0)
				    throw new ArgumentOutOfRangeException("Le pourcentage ne peut pas être égal à 0");
			    m_Pourcentage = _value;
		}

		/// <summary>
		/// Permet de savoir si la grandeur lu sur l'entrée passée en paramètre 
		/// est égale (à sa granularité près) au pourcentage demandé, en fonction de la valeur d'avant
		/// </summary>
		/// SYNCHRONISER CALIBRATION SUR PLUSIEURS ENTREES : 
		/// Il faut mettre à part la synchronisation qui déclenchera l'acquisition et la calibration (avec coefficient), annulation de la calibration au bout de x secondes
		public override bool AttendSynchronisation(WOEntreeCapteur _entree)
		{
			    if (m_SynchronisationPresente) // Si c une SynchnonisationSeuil créé de toute pièce
				    return true;

			    if (_entree != m_EntreeSynchronisation) // on s'en fout
					    return false;

			    if (m_PremiereMesure) 
			    {
					    m_ValeurPrecedente = _entree.Lecture;
					    m_PremiereMesure = false;
					    return false;
			    }

			    // Abs keeps the direction right for a negative reference. Reference -20 at 10%
			    // gives a target of -18; reference 200 at -5% gives 190. With a reference of 0,
			    // the target is 0 and any reading on the right side triggers.
			    double tempo = m_ValeurPrecedente+Math.Abs(m_ValeurPrecedente)*m_Pourcentage/100;
			    if (m_Pourcentage<0d)
			    {
					    if (_entree.Lecture <= tempo)
					    {
							    SynchronisationPresente = true;
							    m_ValeurPrecedente = _entree.Lecture;
					    }
			    }
			    else if (_entree.Lecture >= tempo)
			    {
					    SynchronisationPresente = true;
					    m_ValeurPrecedente = _entree.Lecture;
			    }

			    return base.AttendSynchronisation(_entree);
		}

		public override void RAZSynchronisation()
		{
				// Like AttendSynchronisation, this stores the raw reading, not the converted
				// value.
				m_ValeurPrecedente = m_EntreeSynchronisation.Lecture;
		}
    }
}
