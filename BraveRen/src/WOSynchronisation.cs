using System;

namespace BraveRen
{
    /// <summary>
    /// Base of every start trigger. A recording starts once AttendSynchronisation returns true, and
    /// that happens only after SynchronisationPresente has been set.
    /// </summary>
    public abstract class WOSynchronisation
    {
		public enum E_TypeSynchronisation {Montant, Descendant};

		protected bool m_SynchronisationPresente;
		protected WOEntreeCapteur m_EntreeSynchronisation;   
    	protected bool m_PremiereMesure = true;

    	/// <summary>
    	/// A private delegate behind the explicit add/remove pair, so only this class can raise the
    	/// event.
    	/// </summary>
    	private EventHandler m_SynchronisationEffective;
    	public event EventHandler SynchronisationEffective
		{
		    add
		    {
				m_SynchronisationEffective += value;
			}
		    remove
		    {
				m_SynchronisationEffective -= value;
			}
		}

		/// <summary>
		/// Permet de créer une synchronisation qui passe forcément la synchronisation.
		/// </summary>
		public bool SynchronisationPresente
		{
			    // Setting true raises SynchronisationEffective on every set, even if it was
			    // already true. Setting false raises nothing.
			    set
			    {
					m_SynchronisationPresente = value;
					if (m_SynchronisationPresente) // S'il l'a passé, on prévient tout le monde
					    OnSynchronisationEffective();
			    }
			    get
			    {
					return m_SynchronisationPresente;
			    }
		}

		public WOEntreeCapteur EntreeSynchronisation
		{
			    get
			    {
					return m_EntreeSynchronisation;
			    }
		}

		/// <summary>
		/// Permet de savoir si la grandeur lu sur l'entrée passée en paramètre est égale (à sa granularité près)
		/// au seuil de synchronisation
		/// </summary>
		/// <param name="_entree">L'entree de laquelle on veut savoir si l'on est en synchronisation</param>
		public virtual bool AttendSynchronisation(WOEntreeCapteur _entree)
		{
			return m_SynchronisationPresente;
		}

		/// <summary>
		/// The handler is copied nowhere before the null test, so it is read twice.
		/// </summary>
		protected void OnSynchronisationEffective()
		{
			if (m_SynchronisationEffective != null)
				m_SynchronisationEffective(this, new EventArgs());
		}

		/// <summary>
		/// Remise à zéro de la synchronisation.
		/// </summary>
		public virtual void RAZSynchronisation()
		{
			// The next reading on the trigger input is taken as the reference again, not compared.
			m_PremiereMesure = true; // A priori il ne sert que pour la désynchronisation
		}

		/// <summary>
		/// Constructeur par défaut de WOSynchronisation.
		/// </summary>
		public WOSynchronisation()
		{
		}
    }
}
