using System;

namespace BraveRen
{
    /// <summary>
    /// Summary description for WOEntreeCapteur.
    /// </summary>
    public class WOEntreeCapteur
    {
		/// <summary>
		/// Signature used by AfficheFond to show the background level of one input.
		/// </summary>
		public delegate void DelegueAfficheHandler(WOEntreeCapteur _entree);
		public enum E_TypeEntree {Analogique, Front, Binaire, compteurMultimex, Thermocouple};

		public event System.EventHandler<WOEventGrandeurArgs> GrandeurModifie; // Dit devant le gestionnaire qu'une grandeur a été modifiée

		protected WOMesureCapteur m_Mesure;
		protected WOEntreeCapteur.DelegueAfficheHandler m_AfficheFond;
		protected double m_Lecture;
		protected double m_ValeurBasse;
		protected double m_ValeurHaute;
		protected BraveRen.BraveRenGrandeur m_Grandeur; // Grandeur de l'entrée(en %,temperature,tension,puissance,temps...) lue par le ou les capteurs dessus
		protected BraveRen.BraveRenCapteur m_Capteur; // ref au capteur qui aura lue dans cet entrée et qui aura créé l'entrée
		protected int m_NumeroEntree;	 // Numero de l'entrée sur le capteur
		protected string m_NomEntree; // Nom de l'entrée (EA1,EA2,EB1,EB2...)
		protected string m_DenominationEntree; // Pour ceux qui ont le luxe d'avoir des entrées avec un nom (Channel A,Channel B...)
		protected double m_Decalage;

		protected WOEntreeCapteur.E_TypeEntree m_TypeEntree; // Le type de l'entrée (analogique, front, binaire)

		/// <summary>
		/// Pour savoir si on peut mesurer un fond sur la voie ou pas
		/// </summary>
		private bool m_VuMetrePossible = true;
		
		private bool m_AcquisitionFondPossible = true;

		public BraveRenGrandeur Grandeur
		{
			get
			{
				return m_Grandeur;
			}
			set
			{
				// The old quantity is passed along with the new one so handlers can rebuild the
				// display for the change. The event fires even when the same quantity is assigned
				// again.
				BraveRenGrandeur tempo = m_Grandeur;
				m_Grandeur = value;
				OnGrandeurModifie(tempo); // Permet de dire au gestionnaire que la grandeur a été modifiée pour refaire les vu-mètres etc...
			}
		}

		public double Decalage
		{
			    set
			    {
					m_Decalage = value;
			    }
			    get
			    {
					return m_Decalage;
			    }
		}

		public bool VuMetrePossible
		{
			set
			{
				m_VuMetrePossible = value;
			}
			get
			{
				return m_VuMetrePossible;
			}
		}

		public bool AcquisitionFondPossible
		{
			    set
			    {
					m_AcquisitionFondPossible = value;
			    }
			    get
			    {
					return m_AcquisitionFondPossible;
			    }
		}

		public BraveRen.BraveRenCapteur Capteur
		{
			get
			{
				return m_Capteur;
			}
		}

		public double ValeurBasse
		{
			set
			{
				m_ValeurBasse = value;
			}
			get
			{
				return m_ValeurBasse;
			}
		}

		public double ValeurHaute
		{
			set
			{
				m_ValeurHaute = value;
			}
			get
			{
				return m_ValeurHaute;
			}
		}

		public int NumeroEntree
		{
			set
			{
				m_NumeroEntree = value;
			}
			get
			{
				return m_NumeroEntree;
			}
		}

		public string NomEntree
		{
			set
			{
				m_NomEntree = value;
			}
			get
			{
				return m_NomEntree;
			}
		}

		public string DenominationEntree
		{
			set
			{
				m_DenominationEntree = value;
			}
			get
			{
				return m_DenominationEntree;
			}
		}

		public WOEntreeCapteur.DelegueAfficheHandler AfficheFond
		{
			set
			{
				m_AfficheFond = value;
			}
			get
			{
				return m_AfficheFond;
			}
		}

		public double Lecture
		{
			get
			{
				return m_Lecture;
			}
		}

		public WOMesureCapteur Mesures
		{	
			get
			{
				return m_Mesure;
			}
		}

		public WOEntreeCapteur.E_TypeEntree TypeEntree
		{
			get
			{
				return m_TypeEntree;
			}
		}

		/// <summary>
		/// Constructeur de WOEntreeCapteur.
		/// </summary>
		/// <param name="_capteur">Référence au capteur</param>
		/// <param name="_typeEntree">le type de l'entrée (analog, binaire, compteur)</param>
		/// <param name="_numeroEntree">le numero de l'entrée dans le capteur</param>
		/// <param name="_valeurBasse">valeur en dessous de laquelle la mesure ne sera pas</param>
		/// <param name="_valeurHaute">valeur au dessus de laquelle la mesure ne sera pas</param>
		public WOEntreeCapteur(BraveRenCapteur _capteur, WOEntreeCapteur.E_TypeEntree _typeEntree, int _numeroEntree, double _valeurBasse, double _valeurHaute)
		{
		    if (_capteur == null)
			    throw new ArgumentException("_capteur == null lors de la création d'une entrée");
		    m_Capteur = _capteur;
		    m_TypeEntree = _typeEntree;
		    m_NumeroEntree = _numeroEntree;
		    m_ValeurBasse = _valeurBasse;
		    m_ValeurHaute = _valeurHaute;
		    // m_Grandeur is still null here, so the measure object is built with no quantity.
		    m_Mesure = new WOMesureCapteur("", m_Grandeur);
		    // Each input type gets a name prefix; the number is appended below, so analog input 2
		    // is named "EA2".
		    switch (_typeEntree)
		    {
				    case WOEntreeCapteur.E_TypeEntree.Analogique :
					    m_NomEntree = "EA";
					    break;
				    case WOEntreeCapteur.E_TypeEntree.Binaire :
					    m_NomEntree = "EB";
					    break;
				    case WOEntreeCapteur.E_TypeEntree.Front :
					    m_NomEntree = "EF";
					    break;
		    }
		    // Convert.ToString uses the current culture, which makes no difference for an int.
		    m_NomEntree+=Convert.ToString(_numeroEntree);
		}

		/// <summary>
		/// Permet au capteur de transmettre une valeur qui viens de lui être envoyée par l'entrée. Renvoi la valeur traitée s'il y a lieu,
		/// au cas où valeur, busnReference ou voieReference renvoi null
		/// </summary>
		/// <param name="_lecture">La valeur lu par le capteur</param>
		/// <returns>La valeur éventuellement traitée par l'entrée</returns>
		public virtual double TraiteLecture(double _lecture)
		{
			// The offset is added before clamping, so a reading of 9 with an offset of 2 and a top
			// of 10 is stored as 10.
			m_Lecture=_lecture+m_Decalage;

			if (m_Lecture < m_ValeurBasse)
				m_Lecture = m_ValeurBasse;
			if (m_Lecture > m_ValeurHaute)
				m_Lecture = m_ValeurHaute;

			return m_Lecture;
		}

		/// <summary>
		/// Undoes the offset that TraiteLecture applies, so a threshold given in displayed units
		/// matches the raw signal.
		/// </summary>
		public virtual double GetSeuilSynchronisation(double _valeur)
		{
			return _valeur-m_Decalage;
		}

		/// <summary>
		/// Raised for the manager, which rebuilds vu-meters when the quantity of the input changes.
		/// </summary>
		protected void OnGrandeurModifie(BraveRenGrandeur _ancienne)
		{
			if (GrandeurModifie!=null)
				GrandeurModifie(this, new WOEventGrandeurArgs(m_Grandeur, _ancienne));
		}
    }
}
