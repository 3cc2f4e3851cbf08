/*
 * Presents Multimex stations found on serial ports as one device, with each station's sensor shown
 * as this device's own. InitialiseAppareil starts a background thread that, every 5 or 10 seconds,
 * probes each serial port not held by a known station with a one-byte command. Each port that
 * answers is wrapped in a WOStationMultimex and appended to m_Stations. DetecteCapteurs,
 * AcquisitionFond and ReleveMesureEntree forward work to the stations, and m_Capteurs holds one
 * sensor slot keyed by each station's list position. Station state changes return through
 * EventStationChangeEtat, which drops disconnected stations and renumbers the rest.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;

using BraveRen;
namespace WODynamiqueCOMMultimex
{
    public  class WOCOMMultimex: BraveRenStation
    {
        /// <summary>
        /// Shared between the detection thread and callers, and also used as the lock object that
        /// guards both this list and the m_Capteurs slots.
        /// </summary>
        private List<WOStationMultimex> m_Stations;
        private System.Threading.Thread m_ThreadDetecteStations;
        /// <summary>
        /// Set only by QuitteAppareil; the detection loop checks it once per pass, and
        /// AcquisitionFond returns at once when it is set.
        /// </summary>
        private bool m_FinDetection;
        #region Propriétés
        /// <summary>
        /// Evenement source pour le changement de station
        /// </summary>
        public event EventHandler ChangementStation;
        #endregion
        /// <summary>
        /// The list is created here so the lock object exists before InitialiseAppareil starts the
        /// detection thread.
        /// </summary>
        public WOCOMMultimex()
            :base("Multimex","Métrodis",true)
        {
            AcquisitionTemporellePossible = true;

            m_ConfigurationAppareil.SetValeur("SPort_newline", Convert.ToString('\r'));
            m_ConfigurationAppareil.SetValeur("SPort_tempslimite", 2000);
            m_ConfigurationAppareil.SetValeur("Station_version","");
            m_ConfigurationAppareil.SetValeur("Station_nombrecapteur",2);
            m_Stations = new List<WOStationMultimex>();
        }
        public override void InitialiseAppareil()
        {
            base.InitialiseAppareil();
            // Starts with two empty slots, keys 0 and 1, before any station is known; the thread
            // then writes the slot for each station it adds.
            m_Capteurs = new Dictionary<byte, BraveRenCapteurStation>();
            m_Capteurs.Add(0,null);
            m_Capteurs.Add(1,null);

            m_ThreadDetecteStations = new System.Threading.Thread(DetecteStationsMultimex);
            m_ThreadDetecteStations.Start();
           
            // The state becomes OK as soon as the thread starts, before any station has been
            // found.
            EtatAppareil = E_EtatAppareil.OK;
        }
        public override void DetecteCapteurs()
        {
            // Monitor locks are reentrant, so the catch path can call EventStationChangeEtat,
            // which locks m_Stations again, on the same thread without blocking.
            lock (m_Stations)
            try
            {
                for (int n = 0; n < m_Stations.Count; n++)
                {
                    m_Stations[n].DetecteCapteurs();
                    byte index = Convert.ToByte(n);
                    // Only the first sensor of each station is mirrored. Both null means nothing
                    // changes; otherwise the three branches below handle an added, removed or
                    // renamed sensor.
                    if (m_Capteurs[index] != null || m_Stations[n].Capteurs[0] != null)
                    {
                        if (m_Capteurs[index] == null || m_Stations[n].Capteurs[0] == null || m_Capteurs[index].NomCapteur != m_Stations[n].Capteurs[0].NomCapteur)
                        {
                            if (m_Capteurs[index] == null && m_Stations[n].Capteurs[0] != null)
                            {
                                m_Capteurs[index] = m_Stations[n].Capteurs[0];
                                OnNouveauCapteur(m_Capteurs[index]);
                            }
                            else if (m_Capteurs[index] != null && m_Stations[n].Capteurs[0] == null)
                            {
                                OnRetireCapteur(m_Capteurs[index]);
                                m_Capteurs[index] = null;
                            }
                            else if (m_Capteurs[index].NomCapteur != m_Stations[n].Capteurs[0].NomCapteur)
                            {
                                OnRetireCapteur(m_Capteurs[index]);
                                m_Capteurs[index] = m_Stations[n].Capteurs[0];
                                OnNouveauCapteur(m_Capteurs[index]);
                            }
                        }
                    }
                }
            }
            catch (WOAppareilInterruptException ex)
            {
                // The station that broke the link is handled as disconnected, as in
                // ReleveMesureEntree and AcquisitionFond (its state is already Deconnecte, so
                // setting it would raise no event). Stations after it in the list are not polled in
                // this pass.
                EventStationChangeEtat(ex.Appareil, new WOEventAppareilEtatArgs(E_EtatAppareil.Deconnecte));
                return;
            }
        }

        #region SerialPort Communication implis
        /// <summary>
        /// Runs on its own thread until m_FinDetection is set or listing the ports fails, which
        /// ends the loop for good.
        /// </summary>
        protected void DetecteStationsMultimex()
        {
            List<string> PortsSerie=new List<string>();
            List<WODonneesImport> donneestampon=null;
            while (!m_FinDetection)
            {
                try
                {
                    string[] tpstrs = SerialPort.GetPortNames();
                    PortsSerie.Clear();
                    
                    for (int i = 0; i < tpstrs.Length; i++)
                    {
                        PortsSerie.Add(tpstrs[i]);
                    }

                    // Ports already named in a known station's configuration are taken off the
                    // list, so the probe never reopens a port a station holds.
                    lock (m_Stations)
                    for (int i = 0; i < m_Stations.Count; i++)
                    {
                        string nomport = "";
                        m_Stations[i].ConfigurationAppareil.GetValeur("SPort_nom", ref nomport);
                        if (PortsSerie.Contains(nomport))
                        {
                            PortsSerie.Remove(nomport);
                        }
                    }
                }
                catch (Exception)
                {
                    break;
                }

                // Data from every station added in this pass is gathered here and raised in one
                // OnDonneesDisponibles call after the pass.
                donneestampon = null;

                for (int i = 0; i < PortsSerie.Count; i++)
                {
                    string nomPort = PortsSerie[i];

                    using (SerialPort port = new SerialPort(nomPort))
                    {
                        try
                        {
                            string strReponse = "";


                            port.PortName = nomPort;
                            port.BaudRate = 115200;
                            port.ReadTimeout = 500;
                            port.NewLine = Convert.ToString('\r');

                            try
                            {
                                port.Open();
                            }
                            catch (Exception) { continue; }
                            if (!port.IsOpen) continue;

                            // Each probe sends the single byte 222 and waits up to 500 ms for a
                            // line ending in a carriage return.
                            port.Write(new Byte[] { 222 }, 0, 1);

                            try
                            {
                                // At 115200 any line read in time leads straight to station
                                // creation. A timeout here moves to the 9600 retry, where the
                                // reply must contain one of the two markers.
                                strReponse = port.ReadLine();
                            }
                            catch (Exception)
                            {
                                port.Close();
                                port.BaudRate = 9600;
                                try
                                {
                                    port.Open();
                                }
                                catch (Exception) { continue; }
                                if (!port.IsOpen) continue;

                                port.Write(new Byte[] { 222 }, 0, 1);
                                // This read is not guarded locally, so a timeout at 9600 reaches
                                // the outer catch, which closes the port and moves on to the next
                                // one.
                                strReponse = port.ReadLine();
                                port.Close();

                                if (strReponse.Contains("ECAPTOO") || strReponse.Contains("MULTIM"))
                                {
                                    // Port name and version are stored on this device's own
                                    // configuration here, and a reply with no '-' makes
                                    // NumeroVersion throw, which skips the port.
                                    SetNomPort(port.PortName);
                                    NumeroVersion(strReponse);
                                }
                                else
                                {
                                    continue;
                                }
                            }

                            // The probe port is closed so the new station can open the same port
                            // itself during InitialiseAppareil.
                            port.Close();
                            WOStationMultimex station = new WOStationMultimex(Convert.ToByte(m_Stations.Count), this);
                            station.SetNomPort(nomPort);
                            station.InitialiseAppareil();


                            // A station that fails initialisation is dropped. It is not added, and
                            // its data is not collected.
                            if (station.EtatAppareil != E_EtatAppareil.OK)
                            {
                                continue;
                            }
                            if (station.DonneesDisponiblesMultimex)
                            {
                                if (donneestampon == null)
                                {
                                    donneestampon = new List<WODonneesImport>();
                                }
                                donneestampon.AddRange(station.Donnees.ToArray());
                            }
                            // After this, disconnection or recovery of the station is routed to
                            // EventStationChangeEtat.
                            station.EventAppareilChangeEtat += new EventHandler<WOEventAppareilEtatArgs>(EventStationChangeEtat);
                           
                            lock (m_Stations)
                            {
                                // The index is set again under the lock, because removals may have
                                // changed the count since the station was built.
                                station.IndexStation = Convert.ToByte(m_Stations.Count);
                                m_Stations.Add(station);
                                // The indexer adds the key if it is missing, so the slot for the
                                // new station always exists before DetecteCapteurs reads it.
                                m_Capteurs[Convert.ToByte(m_Stations.Count - 1)] = null;
                            }
                            OnChangementStation();
                        }
                        catch (Exception)
                        {
                            port.Close();
                            continue;
                        }
                       
                    }
                }
                
                if (donneestampon != null)
                {
                    OnDonneesDisponibles(donneestampon);
                }
                System.Threading.Thread.Sleep(5000);
                // The wait doubles to 10 s when station and slot counts match. With the two
                // starting slots that means 2 stations; after a removal the slots are rebuilt to
                // match, so it also applies then.
                if (m_Stations.Count == m_Capteurs.Count)
                {
                    System.Threading.Thread.Sleep(5000);
                }
            }
        }
        #endregion
        #region Entrée
        public override void ReleveMesureEntree(WOEntreeCapteur _entree)
        {
            try
            {
                // The sensor's owning station does the reading; this device only handles the
                // station dropping its link.
                _entree.Capteur.Appareil.ReleveMesureEntree(_entree);
            }
            catch (WOAppareilInterruptException ex)
            {
                // The station's current state is passed on, so the handler acts on Deconnecte or
                // OK, and on nothing else.
                EventStationChangeEtat(ex.Appareil, new WOEventAppareilEtatArgs(ex.Appareil.EtatAppareil));
                return;
            }
        }
        #endregion
        #region Fond
        public override void AcquisitionFond()
        {
            // After QuitteAppareil no station is polled, even though the thread may still be
            // ending.
            if (m_FinDetection)
            {
                return;
            }
            lock (m_Stations)
            try
            {
                for (int n = 0; n < m_Stations.Count; n++)
                {
                    // A station that breaks the link stops the loop, so stations after it get no
                    // background acquisition this time.
                    m_Stations[n].AcquisitionFond();
                }
            }
            catch (WOAppareilInterruptException ex)
            {
                EventStationChangeEtat(ex.Appareil, new WOEventAppareilEtatArgs(ex.Appareil.EtatAppareil));
                return;
            }
        }
        #endregion
        /// <summary>
        /// Detecte un appareil WODynamiqueCOMMultimex
        /// </summary>
        public override void DetecteAppareil()
        {
            // Only a device that is not yet detected or running triggers a new scan.
            if (EtatAppareil == E_EtatAppareil.Detecte || EtatAppareil == E_EtatAppareil.OK || EtatAppareil == E_EtatAppareil.Acquisition)
            {
                return;
            }
            string[] strs;
            try
            {
                // On lit tous les ports
                strs = SerialPort.GetPortNames();
            }
            catch (Exception)
            {
                return;
            }
            // On fait la boucle sur tous les ports
            for (int i = 0; i < strs.Length; i++)
            {
                string nomPort = strs[i];
                // On crée le port serie
                using (SerialPort port = new SerialPort(nomPort, 115200))
                {
                    try
                    {
                        string strReponse = "";
                        // On configure le port
                        port.ReadTimeout = 500;
                        port.NewLine = Convert.ToString('\r');
                        // On l'ouvre
                        try
                        {
                            port.Open();
                        }
                        catch (Exception) { continue; }
                        if (!port.IsOpen) continue;

                        // On envoi la commande de version
                        port.Write(new Byte[] { 222 }, 0, 1);

                        // On essaye de lire la version
                        try
                        {
                            strReponse = port.ReadLine();
                        }
                        catch (Exception)
                        {
                            port.Close();

                            // Tentative à 9600
                            port.BaudRate = 9600;
                            try
                            {
                                port.Open();
                            }
                            catch (Exception) { continue; }
                            if (!port.IsOpen) continue;

                            port.Write(new Byte[] { 222 }, 0, 1);

                            strReponse = port.ReadLine();

                            // Detection at 9600 only changes the state; unlike the background
                            // thread, it builds no station here.
                            if (strReponse.Contains("ECAPTOO") || strReponse.Contains("MULTIM"))
                            {
                                ChangeAppareilEtat(E_EtatAppareil.Detecte);
                            }

                            port.Close();

                            // The scan stops at the first port that times out at 115200 and
                            // answers at 9600. A reply at 115200 is checked the same way below.
                            break;
                        }

                        if (strReponse.Contains("ECAPTOO") || strReponse.Contains("MULTIM"))
                        {
                            ChangeAppareilEtat(E_EtatAppareil.Detecte);
                            port.Close();
                            break;
                        }

                    }
                    catch (Exception) { port.Close(); continue; }
                }

                
            }
        }

        /// <summary>
        /// Keeps the reply from its last '-' onwards, dash included, for example "ABC-12" gives
        /// "-12". A reply with no '-' gives index -1, and Substring then throws.
        /// </summary>
        protected void NumeroVersion(string _str)
        {
            string str = _str.Substring(_str.LastIndexOf('-'));
            m_ConfigurationAppareil.AjouteParametre("Station_version", str);

        }
        /// <summary>
        /// Builds a fresh list from each station's Donnees in list order; an empty list is returned
        /// when no station is known.
        /// </summary>
        public override List<WODonneesImport> ImporterDonnees()
        {
            List<WODonneesImport> donneestampon = new List<WODonneesImport>();
            for (int n = 0; n < m_Stations.Count; n++)
            {
                donneestampon.AddRange(m_Stations[n].Donnees.ToArray());
            }
            return donneestampon;
        }
        public override void EffacerDonnees()
        {
            for (int n = 0; n < m_Stations.Count; n++)
            {
                // The same command is sent to every station, and the erase event is raised once,
                // after all of them.
                m_Stations[n].ExecuteCommandeSimple(new BraveRen.WOCommande("ZRAZRAM"));
            }
            this.OnDonneesEffacees();
        }
        /// <summary>
        /// Quitte l'appareil
        /// </summary>
        public override void QuitteAppareil()
        {
            // The flag is set before the stations are closed so the detection loop stops adding
            // new ones. The thread is not joined, so a pass already running can still finish.
            m_FinDetection = true;

            for(int i=0;i<m_Stations.Count;i++)
            {
                m_Stations[i].QuitteAppareil();
            }
            base.QuitteAppareil();
        }

        #region Gestion deconnexion de stations
        /// <summary>
        /// Handles only Deconnecte and OK; other states change nothing.
        /// </summary>
        private void EventStationChangeEtat(object _sender, BraveRen.WOEventAppareilEtatArgs _args)
        {
            WOStationMultimex station = _sender as WOStationMultimex;
            if (_sender == null) return;

            if (_args.m_EtatAppareil == E_EtatAppareil.Deconnecte)
            {
                lock (m_Stations)
                {
                    // The index is taken before the station is removed, because the port name is
                    // read from m_Stations[index].
                    byte index = Convert.ToByte(m_Stations.IndexOf(station));
                    if (m_Capteurs[index] != null)
                    {
                        OnRetireCapteur(m_Capteurs[index]);
                    }
                    // The key is removed here, and the slots are rebuilt below whenever stations
                    // remain.
                    m_Capteurs.Remove(index);

                    // on retire le nom du port
                    string nomport = "";
                    m_Stations[index].ConfigurationAppareil.GetValeur("SPort_nom", ref nomport);
                    // Frees the port name with the shared manager once the station no longer uses
                    // it.
                    WOGestionnaireAppareil.Instance.RetirePortCom(nomport);

                    m_Stations.Remove(station);
                }
                if (m_Stations.Count == 0)
                {
                    EtatAppareil = E_EtatAppareil.Deconnecte;
                }
                else
                {
                    lock (m_Stations)
                    {
                        // Rebuilding keeps keys equal to list positions. If stations A, B, C sit
                        // at 0, 1, 2 and B drops, A stays 0, C becomes 1, and the slots become {0:
                        // A's sensor, 1: C's sensor}. No sensor events are raised, and
                        // DetecteCapteurs later sees the same names in those slots.
                        m_Capteurs.Clear();
                        for (int n = 0; n < m_Stations.Count; n++)
                        {
                            m_Stations[n].IndexStation = Convert.ToByte(n);
                            m_Capteurs.Add(Convert.ToByte(n), m_Stations[n].Capteurs[0] as BraveRen.BraveRenCapteurStation);

                        }
                    }
                    m_ConfigurationAppareil.SetValeur("Station_nombrecapteur", m_Stations.Count);
                    OnChangementStation();
                }
            }
            if (_args.m_EtatAppareil == E_EtatAppareil.OK)
            {
                // The device returns to OK only when every remaining station is OK; with no
                // stations the check passes.
                bool tousok = true;
                for (int n = 0; n < m_Stations.Count; n++)
                {
                    if (m_Stations[n].EtatAppareil != E_EtatAppareil.OK)
                    {
                        tousok = false;
                    }
                }
                if (tousok)
                {
                    EtatAppareil = E_EtatAppareil.OK;
                }
                
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Lancement de l'evenement source "ChangementStation"
        /// </summary>
        private void OnChangementStation() { if (ChangementStation != null) ChangementStation(this, new EventArgs()); }
        #endregion

    }
}
