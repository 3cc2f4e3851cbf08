/*
 * Runs acquisition of sensor inputs spread over one or more devices, and converts stored values
 * between a base unit and a display unit. WOAcquisition holds the inputs and the distinct devices
 * behind them, checks the synchronisation setup and raises state-change events. It also uses two
 * rendezvous, one for the measurement count and one for display, so that calls from several
 * devices advance together. WOAcquisitionManuelle runs a polling loop that reads every input,
 * waits on the synchronisation and queues timestamped values. BraveRenGrandeur and its subclasses
 * derive one coefficient from a unit, an SI prefix and a precision, and use it to scale, round and
 * format values.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;

namespace BraveRen
{
    /// <summary>
    /// Event arguments that carry a single device to the handlers.
    /// </summary>
    public class WOEventGestionnaireDetectionArgs:EventArgs
    {
        public WOAppareil m_Appareil;
        public WOEventGestionnaireDetectionArgs(WOAppareil _appareil)
        {
            m_Appareil = _appareil;
        }
    }

	/// <summary>
	/// Base for an acquisition run. Inputs are added before validation, ValideAcquisition sets the
	/// state, and subclasses drive the run in ThreadAcquisition until ArreteAcquisition raises the
	/// end flag.
	/// </summary>
	public abstract class WOAcquisition
	{
		protected WOSynchronisation m_Synchronisation = null;
		protected List<WOEntreeCapteur> m_Entrees = null;
		protected List<WOAppareil> m_Appareils = null;
		/// <summary>
		/// Value of m_MesuresEffectuees at the last display; AfficheMesure compares the two to
		/// decide when to display again.
		/// </summary>
		protected int m_MesuresAffichees = 0;
		protected int m_MesuresEffectuees = 0;
		protected long m_NombreMesures = 0;
		protected long m_IntervalleMesure = 0;
		protected bool m_FinAcquisition = false;
		/// <summary>
		/// Counts callers of AfficheMesure in the current display round; it goes back to 0 when
		/// every device has called.
		/// </summary>
		protected int m_AppelAfficheMesure = 0;
		/// <summary>
		/// Released by the last caller of a display round so that the earlier callers, blocked in
		/// AfficheMesure, can return.
		/// </summary>
		protected ManualResetEvent m_AfficheMesureEvent = null;
        /// <summary>
        /// Devices that have already reported in the current counting round of SetMesureEffectuees.
        /// </summary>
        protected List<WOAppareil> m_ListMesuresEffectuees;

		#region Gestion des évènements

		public event EventHandler<WOEventEtatAcquisition> EtatModifie;
		public event EventHandler<WOEventStringArgs> AcquisitionNonValidee;
		public event EventHandler<WOEventAcquisitionAfficheMesures> AfficheMesures;	

		#endregion Gestion des évènements

		#region Propriétés publiques

		public WOSynchronisation Synchronisation
		{
			get { return m_Synchronisation; }
			set { m_Synchronisation = value; }
		}
		public List<WOEntreeCapteur> Entrees
		{
			get { return m_Entrees; }
		}
		public List<WOAppareil> Appareils
		{
			get { return m_Appareils; }
		}
		public long NombreMesures
		{
			get { return m_NombreMesures; }
			set { m_NombreMesures = value; }
		}
		public long IntervalleMesure
		{
			get { return m_IntervalleMesure; }
			set { m_IntervalleMesure = value; }
		}
		public E_EtatAcquisition EtatAcquisition
		{
			get { return m_Etat; }
			set
			{
				ChangeEtatAcquisition(value);
			}
		}
		public int MesuresAvantAffichage
		{
			get { return m_MesuresAvantAffichage; }
			// Values above the planned number of measures fall back to 0. With 0, AfficheMesure
			// displays whenever no new measure has been counted since the last display.
			set { if (value > m_NombreMesures) m_MesuresAvantAffichage = 0; else m_MesuresAvantAffichage = value; }
		}
		public int MesuresAffichees
		{
			get { return m_MesuresAffichees; }
			set { m_MesuresAffichees = value; }
		}
		public bool FinAcquisition
		{
			get { return m_FinAcquisition; }
		}

		#endregion Propriétés publiques

		#region Variables membres
		protected E_EtatAcquisition m_Etat = E_EtatAcquisition.NonLancee;
		protected int m_MesuresAvantAffichage = 1;
		protected object m_LockAfficheMesure = new object();
        protected object m_LockMesuresEffectuees = new object();
        /// <summary>
        /// Round number for SetMesureEffectuees; waiters leave once it differs from the value they
        /// read on entry.
        /// </summary>
        private int m_TourMesuresEffectuees = 0;
		#endregion

		public WOAcquisition(long _nombreMesures, long _intervalle, WOSynchronisation _synchronisation)
		{
			m_NombreMesures = _nombreMesures;
			m_IntervalleMesure = _intervalle;
			m_Entrees = new List<WOEntreeCapteur>();
			m_Synchronisation = _synchronisation;
			m_Appareils = new List<WOAppareil>();
			m_AfficheMesureEvent = new ManualResetEvent(false);
			m_ListMesuresEffectuees = new List<WOAppareil>();
		}


		#region Gestion des entrées
		/// <summary>
		/// Ajoute une entrée de capteur et appareil à l'acquisition
		/// </summary>
		/// <param name="_entree">WOEntreeCapteur : l'entrée de capteur à ajouter</param>
		public virtual void AjouteEntreeCapteur(WOEntreeCapteur _entree)
		{
			// The input's device must be idle (OK) before anything is added.
			if (_entree.Capteur.Appareil.EtatAppareil != E_EtatAppareil.OK)
				throw new InvalidOperationException("L'appareil n'est pas en état de lancer une nouvelle acquisition");
			if (m_Entrees.Contains(_entree))
				throw new ArgumentException("_entree déjà dans l'acquisition");
			else
			{
				string strres;
				// The device can refuse the input; its message becomes the exception text.
				if (!_entree.Capteur.Appareil.PossibleAjoutEntreeAcquisition(_entree, this, out strres))
					throw new InvalidOperationException(strres);
				m_Entrees.Add(_entree);
				// m_Appareils lists each device only once, however many of its inputs take part.
				if (!m_Appareils.Contains(_entree.Capteur.Appareil))
					m_Appareils.Add(_entree.Capteur.Appareil);
			}
		}
		/// <summary>
		/// Retire une entrée de l'acquisition et retire également l'appareil associé à l'entrée s'il ne possède pas d'autres entrées participant à l'acquisition
		/// </summary>
		public void RetireEntreeCapteur(WOEntreeCapteur _entree)
		{
            // Removing an input that is not in the list is harmless; the device check below still
            // runs.
            m_Entrees.Remove(_entree);
			bool present = false;
			// The device is kept while at least one remaining input still belongs to it.
			for (int i = 0; i < m_Entrees.Count; i++)
			{
				if (m_Entrees[i].Capteur.Appareil == _entree.Capteur.Appareil)
					present = true;
			}
			if (!present)
				m_Appareils.Remove(_entree.Capteur.Appareil);

		} 
		#endregion

        #region Validation et démarrage de la mesure
        /// <summary>
		/// Vérifie que toutes les conditions nécessaires au démarrage de l'acquisition sont réunies
		/// </summary>
		public virtual void ValideAcquisition()
		{
			// The measure buffers of each input are reset before the checks, even when validation
			// then fails.
			foreach (WOEntreeCapteur ent in m_Entrees)
				ent.Mesures.InitialiseMesure();
			// A null synchronisation matches neither test and ends in Validee. Any other
			// synchronisation type is accepted without checks.
			if (m_Synchronisation is WOSynchronisationDifferentielle)
			{
				if (!m_Entrees.Contains(m_Synchronisation.EntreeSynchronisation))
				{
					ChangeEtatAcquisition(E_EtatAcquisition.NonValidee);
					OnAcquisitionNonValidee(new WOEventStringArgs("L'entrée sur laquelle se fait la synchronisation différentielle doit participer à l'acquisition."));
					return;
				}
			}
			else if (m_Synchronisation is WOSynchronisationSeuil)
			{
				// For a threshold synchronisation the input is required only when its device
				// reports TypeSynchronisation 0; for other values the input may stay out of the
				// acquisition.
				if (m_Synchronisation.EntreeSynchronisation.Capteur.Appareil.TypeSynchronisation == 0)
				{
					if (!m_Entrees.Contains(m_Synchronisation.EntreeSynchronisation))
					{
						ChangeEtatAcquisition(E_EtatAcquisition.NonValidee);
						OnAcquisitionNonValidee(new WOEventStringArgs("L'entrée sur laquelle se fait la synchronisation seuil doit participer à l'acquisition."));
						return;
					}
				}
			}
			ChangeEtatAcquisition(E_EtatAcquisition.Validee);
		}
		protected void ChangeEtatAcquisition(E_EtatAcquisition _etat)
		{
			// Setting the current state again changes nothing and raises no event.
			if (_etat == m_Etat)
				return;
            E_EtatAcquisition former = m_Etat;
            m_Etat = _etat;
			// NonValidee is stored but not reported through EtatModifie; validation reports it
			// through AcquisitionNonValidee instead.
			if (EtatModifie != null && _etat != E_EtatAcquisition.NonValidee)
				EtatModifie.Invoke(this, new WOEventEtatAcquisition(_etat, former, null));
		}
		public virtual void ThreadAcquisition()
		{
		}
		protected void OnAcquisitionNonValidee(WOEventStringArgs _e)
		{
			if (AcquisitionNonValidee != null)
				AcquisitionNonValidee.Invoke(this, _e);
		}
		protected void OnAcquisitionEtatModifie(WOEventEtatAcquisition _e)
		{
			if (EtatModifie != null)
				EtatModifie.Invoke(this, _e);
		}
		protected void OnAfficheMesures(WOEventAcquisitionAfficheMesures _e)
		{
			if (AfficheMesures != null)
				AfficheMesures.Invoke(this, _e);
		}
        public virtual void ArreteAcquisition()
        {
            m_FinAcquisition= true;
		}
		public virtual void AfficheMesure(bool _force)
		{
			// With several devices each one calls here, and only the last caller of a round goes
			// on to the display test; the others block and then return without displaying. Example
			// with 3 devices: calls 1 and 2 wait, call 3 resets the counter to 0, releases the
			// event and may display.
			if (m_Appareils.Count > 1)
			{
				bool attente;
				lock (m_LockAfficheMesure)
				{
					// The event is cleared on every call, so waiters of the round block until the
					// last caller sets it again.
					m_AfficheMesureEvent.Reset();
					m_AppelAfficheMesure++;
					attente = m_AppelAfficheMesure != m_Appareils.Count;
					if (!attente)
					{
						m_AppelAfficheMesure = 0;
						m_AfficheMesureEvent.Set();
					}
				}
				if (attente)
				{
					// Waits in 200 ms slices until the round's last caller sets the event.
					while (!m_AfficheMesureEvent.WaitOne(200, true))
					{
						Thread.Sleep(0);
					}
					return;
				}
			}
			// Displays only when exactly m_MesuresAvantAffichage new measures have been counted,
			// or when forced. Example: 10 done, 5 displayed, threshold 5 gives 10 - 5 == 5, so the
			// event fires and 10 becomes the displayed count.
			if (_force || m_MesuresEffectuees - m_MesuresAffichees == m_MesuresAvantAffichage)
			{
				OnAfficheMesures(new WOEventAcquisitionAfficheMesures(m_Entrees));
				m_MesuresAffichees = m_MesuresEffectuees;
			}

		}
		/// <summary>
		/// With a single device, the count is added directly. With several devices, each device
		/// registers once per round. The device that completes the set adds to the count once,
		/// clears the list for the next round and wakes the others, which wait until that round
		/// ends.
		/// </summary>
		public void SetMesureEffectuees(WOAppareil t_appareil, int _incrementMesures)
		{
			// A single device needs no coordination, so its increment is added at once.
			if (m_Appareils.Count == 1)
			{
				m_MesuresEffectuees += _incrementMesures;
			}
			else
			{
                lock (m_LockMesuresEffectuees)
                {
                    // The round is read under the lock before this device registers, so the wait
                    // below ends only when this round completes.
                    int tour = m_TourMesuresEffectuees;
                    // A device that calls twice in the same round is not added again; it only
                    // waits for the round to end.
                    if (!m_ListMesuresEffectuees.Contains(t_appareil))
                    {
                        m_ListMesuresEffectuees.Add(t_appareil);
                        // Only the last device's increment is added. Example with 3 devices and an
                        // increment of 5: the first two wait, and the third adds 5 once, clears
                        // the list, moves to the next round and wakes them.
                        if (m_ListMesuresEffectuees.Count == m_Appareils.Count)
                        {
                            m_MesuresEffectuees += _incrementMesures;
                            m_ListMesuresEffectuees.Clear();
                            m_TourMesuresEffectuees++;
                            Monitor.PulseAll(m_LockMesuresEffectuees);
                            return;
                        }
                    }
                    while (tour == m_TourMesuresEffectuees)
                    {
                        // The 200 ms timeout makes each waiter re-check the round number even if a
                        // pulse is missed.
                        Monitor.Wait(m_LockMesuresEffectuees, 200);
                    }
                }
			}
		}
		#endregion Démarrage de la mesure

		/// <summary>
		/// Retourne le nombre de mesures effectuées
		/// </summary>
		/// <param name="t_appareil"></param>
		/// <returns></returns>
		public int GetMesuresEffectuees(WOAppareil t_appareil)
		{
			// The device argument is ignored; every device sees the same shared count.
			return m_MesuresEffectuees;
		}
	}

	/// <summary>
	/// Acquisition with no planned count or interval, which records a sample whenever the
	/// synchronisation reports one, until it is stopped.
	/// </summary>
	public class WOAcquisitionManuelle : WOAcquisition
	{

		public event EventHandler<WOEventAcquisitionAfficheMesures> EnregistreMesures;
		private DateTime m_InstantDebut = DateTime.MinValue;

		public WOAcquisitionManuelle(WOSynchronisation _synchronisation) : base(0, 0, _synchronisation)
		{
			// ThreadAcquisition uses the synchronisation on every pass, so it is required at
			// construction.
			if (_synchronisation == null)
				throw new ArgumentNullException("La synchronisation ne peut être nulle sur ce type d'acquisition");
		}
		public override void ValideAcquisition()
		{
			// Only the first device is checked, and it has to be a BraveRenStation. Every input must
			// then belong to one of its sensors.
			BraveRenStation appareil = m_Appareils.Count > 0 ? m_Appareils[0] as BraveRenStation : null;
			// Fails both when no device has been added and when the first device is not a
			// BraveRenStation.
			if (appareil == null)
			{
				EtatAcquisition = E_EtatAcquisition.NonValidee;
				OnAcquisitionNonValidee(new WOEventStringArgs("L'appareil n'est pas connecté"));
				return;
			}
			if (appareil.EtatAppareil != E_EtatAppareil.OK)
			{
				EtatAcquisition = E_EtatAcquisition.NonValidee;
				OnAcquisitionNonValidee(new WOEventStringArgs("L'appareil n'est pas en état d'acquérir des données."));
				return;
			}
			bool present;
			for (int i = 0; i < m_Entrees.Count; i++)
			{
				present = false;
				// Every sensor slot of the station is searched; empty slots are skipped. The
				// reported input is the first one not found.
				for (int j = 0; j < appareil.Capteurs.Count; j++)
				{
					if (appareil.Capteurs[j] != null)
					{
						for (int k = 0; k < appareil.Capteurs[j].Entrees.Length; k++)
						{
							if (appareil.Capteurs[j].Entrees[k] == m_Entrees[i])
								present = true;
						}
					}
				}
				if (!present)
				{
					EtatAcquisition = E_EtatAcquisition.NonValidee;
					OnAcquisitionNonValidee(new WOEventStringArgs("L'entrée " + m_Entrees[i].NomEntree + " n'est pas présente sur l'appareil"));
					return;
				}
			}
			EtatAcquisition = E_EtatAcquisition.Validee;
		}
		public override void ThreadAcquisition()
		{
			// Raises EtatModifie with EnCours before the devices are marked as busy.
			EtatAcquisition = E_EtatAcquisition.EnCours;
			m_Synchronisation.RAZSynchronisation();
			foreach (WOAppareil wo in Appareils)
			{
				wo.AcquisitionEnCours = this;
				wo.EtatAppareil = E_EtatAppareil.Acquisition;
			}
			try
			{
				// m_FinAcquisition is set by ArreteAcquisition from another caller; each pass
				// reads it again.
				while (!m_FinAcquisition)
				{
					for (int i = 0; i < m_Entrees.Count; i++)
					{
						// Each input is read and then synchronised in turn, so one pass covers all
						// inputs in list order.
						m_Entrees[i].Capteur.Appareil.ReleveMesureEntree(m_Entrees[i]);
						m_Synchronisation.AttendSynchronisation(m_Entrees[i]);
					}
					if (m_Synchronisation.SynchronisationPresente)
					{
						DateTime tempsActuel = DateTime.Now;
						// Time is measured from the first synchronised sample. Example: the first
						// sample gets 0, and one taken 350 ms later gets 350.
						if (m_InstantDebut == DateTime.MinValue)
							m_InstantDebut = tempsActuel;
						TimeSpan ecoule = tempsActuel.Subtract(m_InstantDebut);
						long temps = (long)ecoule.TotalMilliseconds;
						for (int i = 0; i < m_Entrees.Count; i++)
						{
                            // Values and times are enqueued in pairs, keeping the two queues of
                            // each input the same length.
                            m_Entrees[i].Mesures.Valeurs.Enqueue(m_Entrees[i].Lecture);
                            m_Entrees[i].Mesures.Temps.Enqueue(temps);
						}
						OnEnregistreMesure(new WOEventAcquisitionAfficheMesures(m_Entrees));
						// The flag is cleared so that the next sample waits for a new
						// synchronisation.
						m_Synchronisation.SynchronisationPresente = false;
					}
					// Skips the display event on the pass where a stop was requested.
					if (!m_FinAcquisition)
						OnAfficheMesures(new WOEventAcquisitionAfficheMesures(m_Entrees));


                    // Paces the loop at roughly one pass per 100 ms, plus the time spent reading
                    // and waiting.
                    Thread.Sleep(100);
				}
			}
			catch (WOAcquisitionInterruptException)
			{ }
			catch(WOAppareilInterruptException)
			{ }
			// Reached on a normal stop or after one of the two interrupt exceptions above; any
			// other exception leaves the method before the state and devices are reset here.
			EtatAcquisition = E_EtatAcquisition.Finie;
			foreach (WOAppareil wo in Appareils)
			{
				wo.EtatAppareil = E_EtatAppareil.OK;
			}
		}

		private void OnEnregistreMesure(WOEventAcquisitionAfficheMesures _args)
		{
			if (EnregistreMesures != null)
				EnregistreMesures.Invoke(this, _args);
		}
	}

    [Serializable]
	#region Grandeurs
	public abstract class BraveRenGrandeur:ISerializable
	{
		/// <summary>
		/// Prefix name to power of ten. It is not in the stream, and both constructors build it
		/// again.
		/// </summary>
		[NonSerialized]
        protected Dictionary<string, int> m_Prefixes = new Dictionary<string, int>();
		private string m_Prefixe = "Aucun";
		protected string m_NomGrandeur = "";
		private string m_NomUnite = "";
		[NonSerialized]
        private double m_Coefficient = 1.0;
		private int m_Precision = 1;
		[NonSerialized]
        private string m_MasquePrecision = "F1";
		[NonSerialized]
        protected Dictionary<string, string> m_SymbolesUnitesAssocies = new Dictionary<string, string>();
		[NonSerialized]
        protected Dictionary<string, double> m_UnitesAssociees = new Dictionary<string, double>();
		public List<string> Prefixes
		{
			get { return new List<string>(m_Prefixes.Keys); }
		}
		public string Prefixe
		{
			get { return m_Prefixe; }
			set { m_Prefixe = value; CalculeCoefficient(); }
		}
		public string NomGrandeur
		{
			get { return m_NomGrandeur; }
		}
		public string NomUnite
		{
			get { return m_NomUnite; }
			set { SetNomUnite(value); }
		}
		public string SymboleUnite
		{
			get
			{
				if (m_Prefixe == "Aucun")
					return m_SymbolesUnitesAssocies[m_NomUnite];
				// The prefix is placed before the unit symbol, for example "k" and "L" give "kL".
				return m_Prefixe.ToString() + m_SymbolesUnitesAssocies[m_NomUnite];
			}
		}
        public int Precision
        {
            get { return m_Precision; }
            set {
                    // Only 0 to 6 decimals are accepted; other values are ignored and keep the
                    // previous precision.
                    if (value >= 0 && value < 7)
                    {
                        m_Precision = value;
                        m_MasquePrecision = "F" + m_Precision;
                    }
            }
        }

		public List<string> SymbolesUnitesAssocies
		{
			get { return new List<string>(m_SymbolesUnitesAssocies.Values); }
		}
		public List<string> UnitesAssociees
		{
			get { return new List<string>(m_UnitesAssociees.Keys); }
		}

		public BraveRenGrandeur(string _NomGrandeur, string _Unite)
		{
			m_Prefixes.Add("Aucun",0);
			m_Prefixes.Add("G",9);
			m_Prefixes.Add("M",6);
			m_Prefixes.Add("k",3);
			m_Prefixes.Add("h",2);
			m_Prefixes.Add("da",1);
			m_Prefixes.Add("d",-1);
			m_Prefixes.Add("c",-2);
			m_Prefixes.Add("m",-3);
			m_Prefixes.Add("µ",-6);
			m_Prefixes.Add("n",-9);
			m_NomUnite = _Unite;
			m_NomGrandeur = _NomGrandeur;
			// Registers the base unit with factor 1.0; subclasses add its symbol and any other
			// units.
			m_UnitesAssociees.Add(_Unite, 1.0);
		}


		#region Serialization
		/// <summary>
		/// Constructeur de désérialisation
		/// </summary>
		public BraveRenGrandeur(SerializationInfo _info, StreamingContext _context)
		{
			// Field initializers run on this path too, so the dictionaries exist here. The base
			// unit is not added to m_UnitesAssociees on this path; each subclass deserialization
			// constructor adds it.
			m_Prefixes.Add("G", 9);
			m_Prefixes.Add("M", 6);
			m_Prefixes.Add("k", 3);
			m_Prefixes.Add("h", 2);
			m_Prefixes.Add("da", 1);
			m_Prefixes.Add("Aucun", 0);
			m_Prefixes.Add("d", -1);
			m_Prefixes.Add("c", -2);
			m_Prefixes.Add("m", -3);
			m_Prefixes.Add("µ", -6);
			m_Prefixes.Add("n", -9);
			m_NomGrandeur = _info.GetString("NomGrandeur");
			m_NomUnite = _info.GetString("NomUnite");
			m_Prefixe = _info.GetString("Prefixe");
			// The coefficient is read back as saved rather than computed from the unit and prefix.
			m_Coefficient = _info.GetDouble("Coefficient");
            try
            {
                m_Precision = _info.GetInt32("Precision");
            }
            catch (SerializationException)
            {
                m_Precision = 1;
            }
            m_MasquePrecision = "F" + m_Precision;
		}
		public virtual void GetObjectData(SerializationInfo _info, StreamingContext _context)
		{
			_info.AddValue("NomGrandeur", m_NomGrandeur);
			_info.AddValue("NomUnite", m_NomUnite);
			_info.AddValue("Prefixe", m_Prefixe);
			_info.AddValue("Coefficient", m_Coefficient);
			_info.AddValue("Precision", m_Precision);
		}
		#endregion Serialization

		protected virtual void SetNomUnite(string _nomUnite)
		{
            // Only units registered for this quantity are accepted, and the coefficient is then
            // derived again.
            if (_nomUnite == null || !m_UnitesAssociees.ContainsKey(_nomUnite))
			{
				throw new ArgumentException("L'unité n'est pas reconnue avec cette grandeur");
			}
			m_NomUnite = _nomUnite;
			CalculeCoefficient();
		}

		protected void CalculeCoefficient()
		{
			double _multTotal = 1.0;
			// Each positive power of ten divides the factor by 10, and each negative power
			// multiplies it by 10. Example: a volume in "litre" (1000) with prefix "m" (-3) gives
			// 1000 × 1000 = 1e6, so 2 m³ shows as 2e6 mL; with prefix "k" (3) it gives 1000 ×
			// 0.001 = 1.
			int _expPrefixe = m_Prefixes[m_Prefixe];
			if (_expPrefixe > 0)
			{
				for (int i = 0; i < _expPrefixe; i++)
				{
					_multTotal /= 10;
				}
			}
			else
			{
				for (int i = _expPrefixe; i < 0; i++)
				{
					_multTotal *= 10;
				}
			}
			m_Coefficient = m_UnitesAssociees[m_NomUnite] * _multTotal;
		}
		/// <summary>
		/// Inverse of RetourneValeur: turns a displayed value back into the base unit. NaN passes
		/// through unchanged.
		/// </summary>
		public virtual double RetourneValeurFondamentale(double _valeur)
		{
			if (double.IsNaN(_valeur))
				return _valeur;
			return _valeur / m_Coefficient;
		}
		public virtual double RetourneValeur(double _valeur)
		{
			if (double.IsNaN(_valeur))
				return _valeur;
			return m_Coefficient * _valeur;
		}
		/// <summary>
		/// Builds a new list of converted values and leaves the input list unchanged; NaN entries
		/// stay NaN.
		/// </summary>
		public List<double> RetourneValeurs(List<double> _valeurs)
		{
			List<double> res = new List<double>(_valeurs.Count);
			for (int i = 0; i < _valeurs.Count; i++)
			{
				res.Add(RetourneValeur(_valeurs[i]));
			}
			return res;
		}
		public virtual double RetourneValeurArrondie(double _valeur)
		{
			if (double.IsNaN(_valeur))
				return _valeur;
            try
            {
                // Rounds through decimal with Math.Round's default banker's rounding, so 1.25 at
                // one decimal becomes 1.2. Infinite or out-of-range values make Convert.ToDecimal
                // throw, and the method then returns NaN.
                return Convert.ToDouble(Math.Round(Convert.ToDecimal(RetourneValeur(_valeur)), m_Precision));
            }
            catch (Exception)
            {
                return Double.NaN;
            }
		}
		public virtual string RetourneValeurUniteString(double _valeur)
		{
			if (double.IsNaN(_valeur))
				return "";
			// NaN gives an empty string; other values are converted and formatted with the stored
			// precision, then get the prefixed symbol.
			return RetourneValeur(_valeur).ToString(m_MasquePrecision)+SymboleUnite;
        }
        public virtual string RetourneValeurUniteString(double _valeur, int _precision)
        {
            if (double.IsNaN(_valeur))
                return "";
            // This overload allows 0 to 8 decimals and returns an empty string outside that range.
            if(_precision >= 0 && _precision < 9)
            {
                string _masque="F"+_precision.ToString();
                return RetourneValeur(_valeur).ToString(_masque) + SymboleUnite;
            }
            return "";
        }
		public virtual string RetourneValeurString(double _valeur)
		{
			if (double.IsNaN(_valeur))
				return "";
			return RetourneValeur(_valeur).ToString(m_MasquePrecision);
		}
		/// <summary>
		/// Scales a difference by the same coefficient as an absolute value;
		/// RetourneDifferentielFondamental undoes it.
		/// </summary>
		public virtual double RetourneDifferentiel(double _valeur)
		{
			if (double.IsNaN(_valeur))
				return _valeur;
			return _valeur * m_Coefficient;
		}
		public virtual double RetourneDifferentielFondamental(double _valeur)
		{
			if (double.IsNaN(_valeur))
				return _valeur;
			return _valeur / m_Coefficient;
		}
	}
    [Serializable]
	public class WOGEclairementEnergetique:BraveRenGrandeur
	{
		public WOGEclairementEnergetique()
			: base("Eclairement énergétique", "watt par mètre carré")
		{
			// Single-unit quantity; only the symbol is added, since the base constructor has
			// registered the unit.
			m_SymbolesUnitesAssocies.Add("watt par mètre carré", "W.m²");
		}
		public WOGEclairementEnergetique(SerializationInfo _info, StreamingContext _context)
			: base(_info, _context)
		{
			// The deserialization path must register the base unit itself, with factor 1.0.
			m_UnitesAssociees.Add("watt par mètre carré", 1.0);
			m_SymbolesUnitesAssocies.Add("watt par mètre carré", "W.m²");
		}
		public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
		{
			base.GetObjectData(_info, _context);
		}
	}
    [Serializable]
	public class WOGEclairementLumineux : BraveRenGrandeur
	{
		public WOGEclairementLumineux()
			: base("Eclairement lumineux", "lux")
		{
			m_SymbolesUnitesAssocies.Add("lux", "lx");
		}
		public WOGEclairementLumineux(SerializationInfo _info, StreamingContext _context)
			: base(_info, _context)
		{
			m_UnitesAssociees.Add("lux", 1.0);
			m_SymbolesUnitesAssocies.Add("lux", "lx");
		}
		public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
		{
			base.GetObjectData(_info, _context);
		}
	}
    [Serializable]
    public class WOGGrandeurAcoustique:BraveRenGrandeur
    {
        public WOGGrandeurAcoustique()
            : base("Grandeur acoustique","decibel")
        {
            m_SymbolesUnitesAssocies.Add("decibel", "dB");
        }
        public WOGGrandeurAcoustique(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            m_UnitesAssociees.Add("decibel", 1.0);
            m_SymbolesUnitesAssocies.Add("decibel", "dB");
        }
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
    [Serializable]
	public class WOGVolume:BraveRenGrandeur
	{
		public WOGVolume()
			: base("Volume", "mètre cube")
		{
			m_SymbolesUnitesAssocies.Add("mètre cube", "m³");
			// 1 m³ is 1000 L, so a base value of 0.5 is shown as 500 in litres.
			m_UnitesAssociees.Add("litre", 1000.0);
			m_SymbolesUnitesAssocies.Add("litre", "L");
		}
		public WOGVolume(SerializationInfo _info, StreamingContext _context)
			: base(_info, _context)
		{
			// Rebuilds both units and their symbols, since neither dictionary is stored in the
			// stream.
			m_UnitesAssociees.Add("mètre cube", 1.0);
			m_SymbolesUnitesAssocies.Add("mètre cube", "m³");
			m_UnitesAssociees.Add("litre", 1000.0);
			m_SymbolesUnitesAssocies.Add("litre", "L");
		}
		public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
		{
			base.GetObjectData(_info, _context);
		}
	}
    [Serializable]
    public class WOGDebit:BraveRenGrandeur
    {
        public WOGDebit()
            : base("Débit", "mètre cube par seconde")
        {
            m_SymbolesUnitesAssocies.Add("mètre cube par seconde", "m³/s");
            // Same factor as for volume: 1 m³/s is 1000 L/s, so a base value of 0.002 shows as 2
            // L/s.
            m_UnitesAssociees.Add("litre par seconde", 1000.0);
            m_SymbolesUnitesAssocies.Add("litre par seconde", "L/s");
        }
        public WOGDebit(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
			m_UnitesAssociees.Add("mètre cube par seconde", 1.0);
            m_SymbolesUnitesAssocies.Add("mètre cube par seconde", "m³/s");
            m_UnitesAssociees.Add("litre par seconde", 1000.0);
            m_SymbolesUnitesAssocies.Add("litre par seconde", "L/s");
        }
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
    [Serializable]
    public class WOGSurface : BraveRenGrandeur
    {
        public WOGSurface()
            : base("Surface", "mètre carré")
        {
            m_SymbolesUnitesAssocies.Add("mètre carré", "m²");
        }
        public WOGSurface(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            m_UnitesAssociees.Add("mètre carré", 1.0);
            m_SymbolesUnitesAssocies.Add("mètre carré", "m²");
        }
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
    [Serializable]
    public class WOGFrequence : BraveRenGrandeur
    {
        public WOGFrequence()
            : base("Fréquence", "hertz")
        {
            m_SymbolesUnitesAssocies.Add("hertz", "Hz");
        }
        public WOGFrequence(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            m_UnitesAssociees.Add("hertz", 1.0);
            m_SymbolesUnitesAssocies.Add("hertz", "Hz");
        }
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
        }
    }
	#endregion Grandeurs
}
