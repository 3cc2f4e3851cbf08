using System;
using System.Threading;

namespace BraveRen
{
    /// <summary>
    /// Timed acquisition run on one worker thread per device, either as a single run or in loop
    /// mode.
    /// </summary>
    public class WOAcquisitionTemporelle : WOAcquisition
    {
        public event EventHandler NouvelleAcquisition;
        public bool AcquisitionEnBoucle
        {
            get { return m_AcquisitionEnBoucle; }
        }
        public bool FinAcquisitionBoucle
        {
            get { return m_FinAcquisitionBoucle; }
            set { m_FinAcquisitionBoucle = value; }
        }
        #region Constructeurs
        /// <summary>
        /// The number of measures must be at least 1. A threshold synchronisation is told this
        /// count, and a null synchronisation is replaced by a null-object one.
        /// </summary>
        public WOAcquisitionTemporelle(long _nombreMesures, long _intervalle, WOSynchronisation _synchro, bool _boucle)
            : base(_nombreMesures, _intervalle, _synchro)
        {
            if (_nombreMesures < 1) throw new ArgumentException("Nombre de mesures incorrecte pour l'acquisition");
            
            if (_synchro is WOSynchronisationSeuil)
            {
                WOSynchronisationSeuil S = _synchro as WOSynchronisationSeuil;
                S.NbMesuresSouhaitees = _nombreMesures;
            }

            if (_synchro == null)
            {
                m_Synchronisation = new WOSynchronisationNulle();
            }

            m_AcquisitionEnBoucle = _boucle;
        }
        #endregion

        #region Methodes
        /// <summary>
        /// Vérifie que: l'acquisition possède au moins une entrée activée,
        /// que les entrées sont activables, que les entrées et la synchronisation ne sont pas incompatibles
        /// Essaie de calculer les paramètres d'entrée en fonction des informations voulues par l'utilisateur
        /// </summary>
        public override void ValideAcquisition()
        {
            if (m_Entrees.Count == 0) //Vérifie qu'il y a au moins une entrée active
            {
                EtatAcquisition = E_EtatAcquisition.NonValidee;
                OnAcquisitionNonValidee(new WOEventStringArgs("Aucune entrée activée pour l'acquisition"));
                return;
            }

            try
            {
                // The timed command is only computed for a single device; with more, the
                // acquisition stays not validated.
                if (m_Appareils.Count > 1) //Le fonctionnement en acquisition temporelle de la synchronisation avec plusieurs carte n'est pas implémenté
                {
                    OnAcquisitionNonValidee(new WOEventStringArgs("Impossible de faire une acquisition temporelle \n avec deux capteurs appartenant à deux appareils différents.\nCette fonctionnalité sera disponible prochainement."));
                    EtatAcquisition = E_EtatAcquisition.NonValidee;
                    return;
                }

                foreach(WOAppareil App in m_Appareils)  
                {
                    App.CalculeCommandeAcquisitionTemporelle(this);
                }

            }
            catch (WOExceptionValidationAcquisition e)
            {
                EtatAcquisition = E_EtatAcquisition.NonValidee;
                OnAcquisitionNonValidee(new WOEventStringArgs(e.Message));
                return;
            }

            // The base validation runs only after every check here has passed.
            base.ValideAcquisition();
        }

        public override void AfficheMesure(bool _force)
        {
            // Without forcing, the display is not refreshed while the measure count before display
            // is zero.
            if (!_force && m_MesuresAvantAffichage == 0) return;//Si pas de forçage et peu de mesures on ne veut pas actualiser l'affichage

            base.AfficheMesure(_force);
        }

        public override void ThreadAcquisition()
        {
            // Counters and the event are reset before any device thread starts, so callbacks from
            // those threads see fresh values.
            m_AppelAfficheMesure = 0;
     
            m_NouvelleAcquisitionEvent = new ManualResetEvent(false);
            m_AppelNouvelleAcquisition = 0;
            EtatAcquisition = E_EtatAcquisition.EnCours;

            if (m_AcquisitionEnBoucle)
            {
                // The product is divided by 0.5e9. For example, 100 measures at 1e7 gives 2 s, so
                // 50 Hz and a refresh every 50 measures.
                double DureeAcquisition = Convert.ToDouble(NombreMesures * IntervalleMesure) / 0.5e9; //Durée d'acquisition des mesures en secondes
                double FrequenceMesures = Convert.ToDouble(NombreMesures) / DureeAcquisition; //Fréquence d'acquisition des mesures en Hz

                // Below 1 Hz, the display refreshes after every measure.
                if (FrequenceMesures < 1)
                {
                    MesuresAvantAffichage = 1;
                }
                else
                {
                    MesuresAvantAffichage = Convert.ToInt32(FrequenceMesures);
                }
            }
            else if (1000000000L / IntervalleMesure < 1) //Fréquence d'acquisition des mesures en Hz
            {
                MesuresAvantAffichage = 1;
            }
            else
            {
                // For example, an interval of 1e7 gives 101, which is capped to 100.
                long temp = 1000000000L / IntervalleMesure + 1;

                if (temp > 100)
                {
                    MesuresAvantAffichage = 100;
                }
                else
                {
                    MesuresAvantAffichage = Convert.ToInt32(temp);
                }
            }

            try
            {
                m_ThreadAppareils = new Thread[m_Appareils.Count];

                if (m_AcquisitionEnBoucle)
                {
                    for (int i = 0; i < m_Appareils.Count; i++)
                    {
                        // Each device reports its state changes, so the run can be marked finished
                        // once no device is still acquiring.
                        this.m_Appareils[i].EventAppareilChangeEtat += new EventHandler<WOEventAppareilEtatArgs>(EventEtatAppareil);
                        // Cleared before the thread starts, so a stop request left from a previous
                        // run does not end the new one at once.
                        m_Appareils[i].WaitFinAcquisition = false;
                        m_ThreadAppareils[i] = new Thread(new ThreadStart(m_Appareils[i].AcquisitionTemporelleBoucle));
                        m_ThreadAppareils[i].Name = "Appareil " + i.ToString();
                        m_ThreadAppareils[i].Start();
                    }
                }
                else
                {
                    for (int i = 0; i < m_Appareils.Count; i++)
                    {
                        this.m_Appareils[i].EventAppareilChangeEtat += new EventHandler<WOEventAppareilEtatArgs>(EventEtatAppareil);
                        m_Appareils[i].WaitFinAcquisition = false;
                        m_ThreadAppareils[i] = new Thread(new ThreadStart(m_Appareils[i].AcquisitionTemporelle));
                        m_ThreadAppareils[i].Name = "Appareil " + i.ToString();
                        m_ThreadAppareils[i].Start();
                    }
                }
            }
            catch (ThreadInterruptedException)
            {
                for (int i = 0; i < m_ThreadAppareils.Length; i++)
                {
                    m_ThreadAppareils[i].Abort();
                }

            }
        }

        //Methode Evenement
        private void EventEtatAppareil(object _sender, WOEventAppareilEtatArgs _args)
        {
            // A device entering acquisition cannot end the run, so only other states trigger the
            // check below.
            if (_args.m_EtatAppareil == E_EtatAppareil.Acquisition)
            {
                return;
            }

            bool Fini = true;

            // Checks all devices under the lock; the run is finished only when none is still
            // acquiring.
            lock (m_Object)
            {
                for (int i = 0; i < this.m_Appareils.Count; i++)
                {
                    if (m_Appareils[i].EtatAppareil == E_EtatAppareil.Acquisition)
                    {
                        Fini = false;
                    }

                }
            }

            if (Fini == false)
            {
                return;
            }

            EtatAcquisition = E_EtatAcquisition.Finie;
        }

        public override void ArreteAcquisition()
        {
            // In loop mode, the first call only sets the end flag and returns. A second call
            // performs the actual stop.
            if (m_AcquisitionEnBoucle && !m_FinAcquisitionBoucle)
            {
                m_FinAcquisitionBoucle = true;
                return;
            }

            // Asks each acquiring device to stop, then waits below until none is both asked and
            // still acquiring.
            for (int i = 0; i < this.m_Appareils.Count; i++)
            {
                if (m_Appareils[i].EtatAppareil == E_EtatAppareil.Acquisition)
                {
                    m_Appareils[i].WaitFinAcquisition = true;
                }
            }

            bool Fini;
            do
            {
                Fini = false;
                for (int i = 0; i < this.m_Appareils.Count; i++)
                {
                    if (m_Appareils[i].WaitFinAcquisition == true && m_Appareils[i].EtatAppareil == E_EtatAppareil.Acquisition)
                    {
                        // Each join waits at most 1 s, and the loop keeps going as long as any
                        // device remains in that state.
                        if (m_ThreadAppareils[i].IsAlive) m_ThreadAppareils[i].Join(1000);
                        Fini = true;
                        Thread.Sleep(0);
                    }
                }
            } while (Fini);

            EtatAcquisition = E_EtatAcquisition.Interrompue;
        }

        /// <summary>
        /// Methode d'évenénemnt qui averti qu'une nouvelle acquisition (acquisition et affichage des mesures) a commencé et remet à jours les compteurs
        /// </summary>
        /// <param name="t_appareil">Référence à l'appareil qui a averti qu'il y a une nouvelle acquisition</param>
        public void OnNouvelleAcquisition(WOAppareil t_appareil)
        {
            // With several devices, each call is counted under the lock, and only the last one
            // goes on to raise the event and reset the counters.
            if (m_FinAcquisition) return;
            
            if (m_Appareils.Count != 1)
            {
                lock (m_Object)
                {
                    // Reset first, so waiters in AttendFinNouvelleAcquisition block until the last
                    // device has finished the reset below.
                    m_NouvelleAcquisitionEvent.Reset(); //On met l'attribut Nouvelle acquisition à false

                    m_AppelNouvelleAcquisition++;
                    if (m_AppelNouvelleAcquisition != m_Appareils.Count) return; //Si tous les appareils n'ont pas encore appelé l'evenement Nouvelle acquisition on sort, sinon il va en dessous
                }
            }

            if (NouvelleAcquisition != null) NouvelleAcquisition(this, new EventArgs());

            m_MesuresAffichees = 0; //On remet les compteurs à 0
            m_MesuresEffectuees = 0;
            m_AppelAfficheMesure = 0;
            m_AppelNouvelleAcquisition = 0;

            if (m_Appareils.Count > 1) //S'il y a plus d'un appareil
            {
                // Releases devices blocked in AttendFinNouvelleAcquisition once the counters are
                // back to zero.
                m_NouvelleAcquisitionEvent.Set(); //On Met l'attribut Nouvelle acquisition à true
            }
        }

        /// <summary>
        /// Blocks a device until the new-run reset is done. With a single device, it returns at
        /// once because no event is used.
        /// </summary>
        public void AttendFinNouvelleAcquisition()
        {
            if (m_Appareils.Count == 1) return; //S'il n'y a qu'un seul appareil

            while (!m_NouvelleAcquisitionEvent.WaitOne(200, true)) //On attend que l'attribut NouvelleAcquisition passe à True pendant 200ms maximum
            {
                Thread.Sleep(0);//On libère la main
            }
        }

        #endregion

        #region Attributs
        private Thread[] m_ThreadAppareils;
        private bool m_AcquisitionEnBoucle;//true si on fonctionne en mode boucle
        private bool m_FinAcquisitionBoucle;//true si on a fini d'attendre qu'il y ait des mesures demandées (Nombre de mesures = 0 en boucle)
        private ManualResetEvent m_NouvelleAcquisitionEvent;
        private int m_AppelNouvelleAcquisition;//Nombre de fois où les appareils ont appelé OnNouvelleAcquisition
        private object m_Object = new object();

        #endregion
    }
}
