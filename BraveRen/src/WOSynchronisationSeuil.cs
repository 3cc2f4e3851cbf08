using System;

namespace BraveRen
{
    /// <summary>
    /// Starts when the reading crosses m_Seuil in the chosen direction between two successive
    /// readings on the trigger input; reaching it from the other side counts as crossing it.
    /// </summary>
    public class WOSynchronisationSeuil : WOSynchronisation
    {
		protected double m_ValeurPrecedente;
		protected WOSynchronisation.E_TypeSynchronisation m_TypeSeuil;
		protected double m_Seuil;
		private long m_NbMesuresSouhaitees;

		public WOSynchronisation.E_TypeSynchronisation TypeSeuil
		{
			    set
			    {
					m_TypeSeuil = value;
			    }
			    get
			    {
					return m_TypeSeuil;
			    }
		}

		public double Seuil
		{
			    set
			    {
					ChangeValeurSeuil(value);
			    }
			    get
			    {
					return m_Seuil;
			    }
		}

		public long NbMesuresSouhaitees
		{
			    set
			    {
					m_NbMesuresSouhaitees = value;
			    }
			    get
			    {
					return m_NbMesuresSouhaitees;
			    }
		}

		/// <summary>
		/// Constructeur de WOSynchronisationSeuil. Le seuil est exprimé dans la grandeur souhaitée par l'entrée sur laquelle on veut se synchroniser
		/// </summary>
		/// <param name="_entreeSynchronisation">L'entrée de laquelle on veut se synchroniser</param>
		/// <param name="_typeSeuil">Le type de franchissement de seuil qu'on veut</param>
		/// <param name="_seuil">Le seuil en question</param>
		public WOSynchronisationSeuil(WOEntreeCapteur _entreeSynchronisation, WOSynchronisation.E_TypeSynchronisation _typeSeuil, double _seuil)
		{
		    if (_entreeSynchronisation == null)
			    throw new ArgumentNullException(); // On préfère ne pas préciser la raison, faut utiliser la fonctionnalité d'Intellisense
		    m_EntreeSynchronisation = _entreeSynchronisation;
		    m_TypeSeuil = _typeSeuil;
		    // The threshold is converted to the fundamental value by the quantity before it is
		    // range-checked against the input's bounds.
		    ChangeValeurSeuil(m_EntreeSynchronisation.Grandeur.RetourneValeurFondamentale(_seuil));
		}

		protected void ChangeValeurSeuil(double _seuil)
		{
		    // The bounds are inclusive, so a threshold equal to ValeurBasse or ValeurHaute is
		    // accepted.
		    if (_seuil<m_EntreeSynchronisation.ValeurBasse || _seuil>m_EntreeSynchronisation.ValeurHaute)
			    throw new ArgumentOutOfRangeException("_seuil", "La valeur de _seuil doit être comprise entre la valeur haute et la valeur basse possible pour l'entrée du capteur");

		    m_Seuil = _seuil;
		}

		/// <summary>
		/// Permet de savoir si la grandeur lu sur l'entrée passée en paramètre est égale (à sa granularité près)
		/// au seuil de synchronisation
		/// </summary>
		/// <param name="_entree">L'entree de laquelle on veut savoir si l'on est en synchronisation</param>
		/// SYNCHRONISER CALIBRATION SUR PLUSIEURS ENTREES : 
		/// Il faut mettre à part la synchronisation qui déclenchera l'acquisition et la calibration (avec coefficient), annulation de la calibration au bout de x secondes
		public override bool AttendSynchronisation(WOEntreeCapteur _entree)
		{
		    if (m_SynchronisationPresente) // Si c une SynchnonisationSeuil créé de toute pièce
			    return true;

		    if (_entree != m_EntreeSynchronisation) // on s'en fout
				    return false;

		    // The first reading only sets the reference, because a crossing needs a previous
		    // value.
		    if (m_PremiereMesure) // entree de synchronisation
		    {
				    m_ValeurPrecedente = _entree.Lecture;
				    m_PremiereMesure = false;
				    return false;
		    }

		    if (m_TypeSeuil == WOSynchronisation.E_TypeSynchronisation.Montant) // Front montant
		    {
				    // Reaching the threshold counts: with a threshold of 2, the step 1 to 2
				    // triggers, as does a jump over it such as 1 to 3; 2 to 3 does not.
				    if (m_ValeurPrecedente < m_Seuil && _entree.Lecture >= m_Seuil)
				    {
						    SynchronisationPresente = true;
				    }
		    }
		    else if (m_TypeSeuil == WOSynchronisation.E_TypeSynchronisation.Descendant) // Front descendant
				    if (m_ValeurPrecedente > m_Seuil && _entree.Lecture <= m_Seuil)
				    {
						    SynchronisationPresente = true;
				    }
			
		    // The reference advances on every reading, crossing or not, so each crossing is judged
		    // between neighbouring samples.
		    m_ValeurPrecedente = _entree.Lecture;
		    return base.AttendSynchronisation(_entree);
		}

		/// <summary>
		/// The previous value is reset to 0 and m_PremiereMesure is set again, so the next reading
		/// only sets the reference. The presence flag is left as it is.
		/// </summary>
		public override void RAZSynchronisation()
		{
				m_ValeurPrecedente = 0;
				m_PremiereMesure = true;
		}
    }
}
