// Multimex plug-in (012, WODynamiqueCOMMultimex.dll in bin/) driven through WOGestionnaireAppareil
// as the main window drives it (Initialise, AppareilDetecte, then the device), against the device
// simulator (stubs/simulateur, famille_multimex.py) playing one station with its capsule.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BraveRen;
using WOCommandeMultimex;
using Xunit;

namespace Fensanix.Tests
{
    /// <summary>
    /// The collection shown in SimulateurHelper.cs disables parallel runs, so these tests never
    /// share the manager singleton or the serial ports with another device test at the same time.
    /// </summary>
    [Collection("Appareils")]
    public class MultimexTests
    {
        // The other plug-ins stay out, as the preferences allow, so only the Multimex probes the port.
        private const string c_Detection = "MuBrarenia=False;MuBrarenia2=False;BrareniaLab=False;BrareniaPortable=False";
        /// <summary>
        /// Timeout in milliseconds for every WaitOne on the station's events, one minute, the same
        /// limit SimulateurHelper.Attend uses.
        /// </summary>
        private const int c_Attente = 60000;

        /// <summary>A Multimex station plugged in (the simulator) and connected by the manager.</summary>
        private sealed class Station : IDisposable
        {
            /// <summary>
            /// Assigned before the try in the constructor, so Dispose can run from the catch and
            /// stop the simulator.
            /// </summary>
            public SimulateurHelper Simulateur;
            public WOAppareil Appareil;
            public BraveRenCapteurStation Capteur;
            public List<WODonneesImport> Donnees;
            public bool Effacees;
            public WOAppareil Deconnecte;
            /// <summary>
            /// Set once the station reports its capsule's sensor, which is later than the detection
            /// of the station itself.
            /// </summary>
            public ManualResetEvent Capsule = new ManualResetEvent(false);
            /// <summary>
            /// Set when the station raises DonneesDisponibles; Donnees then holds the list it
            /// delivered.
            /// </summary>
            public ManualResetEvent Memoire = new ManualResetEvent(false);
            /// <summary>
            /// Set when the manager reports a device lost; Deconnecte then holds that device.
            /// </summary>
            public ManualResetEvent Perdu = new ManualResetEvent(false);

            /// <summary>
            /// The simulator starts first, so its port exists before Initialise probes the ports;
            /// any failure before the capsule appears unsubscribes, closes the manager and stops
            /// the simulator, so the next test finds the singleton free.
            /// </summary>
            public Station(params string[] _arguments)
            {
                Simulateur = new SimulateurHelper("multimex", _arguments);
                try
                {
                    // The handlers are attached before Initialise, so a detection raised during or
                    // soon after Initialise is not missed.
                    WOGestionnaireAppareil.Instance.AppareilDetecte += EventAppareilDetecte;
                    WOGestionnaireAppareil.Instance.AppareilDeconnecte += EventAppareilDeconnecte;
                    WOGestionnaireAppareil.Instance.Initialise(SimulateurHelper.Bin(), c_Detection);
                    Assert.True(Capsule.WaitOne(c_Attente), "capsule non détectée");
                }
                catch
                {
                    Dispose();
                    throw;
                }
            }

            // As POFenetrePrincipale.EventAppareilDetecte: data events and sensor events of the station
            private void EventAppareilDetecte(object _sender, WOEventGestionnaireDetectionArgs _e)
            {
                // The sensor handler runs on the detected device, so Capteur is always a sensor of
                // this Appareil.
                Appareil = _e.m_Appareil;
                Appareil.DonneesDisponibles += (s, e) => { Donnees = e.Donnees; Memoire.Set(); };
                Appareil.DonneesEffacees += (s, e) => Effacees = true;
                ((BraveRenStation)Appareil).EventNouveauCapteur += (s, e) => { Capteur = e.m_Capteur; Capsule.Set(); };
            }

            /// <summary>
            /// Keeps which device object the manager reported, so a test can check that it is the
            /// same one it connected.
            /// </summary>
            private void EventAppareilDeconnecte(object _sender, WOEventGestionnaireDetectionArgs _e)
            {
                Deconnecte = _e.m_Appareil;
                Perdu.Set();
            }

            /// <summary>
            /// The handlers are removed before FermeGestionnaire, so the station no longer records
            /// events once it is disposed. A second call only repeats the manager's close, because
            /// the simulator's own Dispose returns at once once its process is gone.
            /// </summary>
            public void Dispose()
            {
                WOGestionnaireAppareil.Instance.AppareilDetecte -= EventAppareilDetecte;
                WOGestionnaireAppareil.Instance.AppareilDeconnecte -= EventAppareilDeconnecte;
                WOGestionnaireAppareil.Instance.FermeGestionnaire();
                Simulateur.Dispose();
            }
        }

        [Fact]
        public void DetecteLaStationEtLesEntreesDeSaCapsule()
        {
            // Capsule code 179 on input 0 must come up as the single-input "Température 100°C"
            // sensor.
            using (Station t_station = new Station("--capsule", "0=179"))
            {
                Assert.Equal("Multimex", t_station.Appareil.NomAppareil);
                Assert.Equal("Température 100°C", t_station.Capteur.NomCapteur);
                Assert.Single(t_station.Capteur.Entrees);
                Assert.Equal(0, t_station.Capteur.Entrees[0].NumeroEntree);
                // The sensor given by EventNouveauCapteur must be the very object stored first in
                // the station's list.
                Assert.Same(t_station.Capteur, ((BraveRenStation)t_station.Appareil).Capteurs[0]);
            }
        }

        [Fact]
        public void LecturesImmediateEtDeFondSuiventLeSignalParLaCapsule()
        {
            // Voltmètre 6 V (-6..6 V on 10 bits): 2.5 V is read as count 725, i.e. 2.496 V
            using (Station t_station = new Station("--capsule", "0=80", "--signal", "0=2.5"))
            {
                WOEntreeCapteur t_entree = t_station.Capteur.Entrees[0];
                t_station.Appareil.ReleveMesureEntree(t_entree);
                // 725 counts over 1024 of the 12 V span: -6 + 12 × 725 / 1024 = 2.49609375 V,
                // checked to 6 decimals.
                Assert.Equal(-6 + 12 * 725 / 1024.0, t_entree.Lecture, 6);

                // Each background reading of one pass must give the same 2.496 V as the immediate
                // reading.
                Assert.All(SimulateurHelper.LecturesDeFond(t_entree), v => Assert.Equal(-6 + 12 * 725 / 1024.0, v, 6));
            }
        }

        /// <summary>
        /// The list is locked on each add, and the tests lock it again to read it, because the
        /// tests read the states while the acquisition is still running.
        /// </summary>
        private static WOAcquisitionTemporelle Acquisition(WOEntreeCapteur _entree, long _nombre, long _intervalleNs, List<E_EtatAcquisition> _etats)
        {
            WOAcquisitionTemporelle t_acquisition = new WOAcquisitionTemporelle(_nombre, _intervalleNs, null, false);
            t_acquisition.AjouteEntreeCapteur(_entree);
            t_acquisition.EtatModifie += (s, e) => { lock (_etats) _etats.Add(e.NouvelEtat); };
            WOGestionnaireAppareil.Instance.ExecuteAcquisition(t_acquisition);
            return t_acquisition;
        }

        /// <summary>
        /// Sample times must be k × 50 ms to 9 decimals, and each value must be within one count
        /// (12/1024 ≈ 0.0117 V) of the ramp. For example, k = 10 gives 0.5 s and -5 + 1 = -4 V, so
        /// the value must lie in about [-4.0117, -3.9883].
        /// </summary>
        private static void VerifieRampe(WOEntreeCapteur _entree, int _nombre)
        {
            // The simulator's ramp -5 V + 2 V/s sampled every 50 ms from the start: -5, -4.9, ...
            double[] t_valeurs = _entree.Mesures.Valeurs.ToArray();
            double[] t_temps = _entree.Mesures.Temps.ToArray();
            Assert.Equal(_nombre, t_valeurs.Length);
            Assert.Equal(_nombre, t_temps.Length);
            for (int t_k = 0; t_k < _nombre; t_k++)
            {
                Assert.Equal(t_k * 0.05, t_temps[t_k], 9);
                Assert.InRange(t_valeurs[t_k], -5 + 0.1 * t_k - 12 / 1024.0, -5 + 0.1 * t_k + 12 / 1024.0);
            }
        }

        [Fact]
        public void AcquisitionTemporelleEnregistreLeSignalAuxInstantsDemandes()
        {
            using (Station t_station = new Station("--capsule", "0=80", "--signal", "0=rampe:-5:2"))
            {
                List<E_EtatAcquisition> t_etats = new List<E_EtatAcquisition>();
                WOEntreeCapteur t_entree = t_station.Capteur.Entrees[0];
                // 30 samples at 50 000 000 ns (50 ms) cover 1.45 s, so the last sample is expected
                // near -5 + 2 × 1.45 = -2.1 V.
                Acquisition(t_entree, 30, 50000000, t_etats);
                SimulateurHelper.Attend(() => !WOGestionnaireAppareil.Instance.AcquisitionEnCours, "acquisition non finie");
                lock (t_etats)
                    Assert.Equal(new[] { E_EtatAcquisition.Validee, E_EtatAcquisition.EnCours, E_EtatAcquisition.Finie }, t_etats.ToArray());
                VerifieRampe(t_entree, 30);
            }
        }

        [Fact]
        public void ArreteAcquisitionInterromptEnCoursEtRendLaStation()
        {
            using (Station t_station = new Station("--capsule", "0=80", "--signal", "0=rampe:-5:2"))
            {
                List<E_EtatAcquisition> t_etats = new List<E_EtatAcquisition>();
                WOEntreeCapteur t_entree = t_station.Capteur.Entrees[0];
                // 600 samples at 50 ms would last 30 s, far longer than the wait for the first 20
                // values, so the stop always lands mid-run.
                WOAcquisitionTemporelle t_acquisition = Acquisition(t_entree, 600, 50000000, t_etats);
                SimulateurHelper.Attend(() => t_entree.Mesures.Valeurs.Count >= 20, "aucune mesure reçue");
                WOGestionnaireAppareil.Instance.ArreteAcquisition();
                SimulateurHelper.Attend(() => { lock (t_etats) return t_etats.Contains(E_EtatAcquisition.Interrompue); }, "acquisition non interrompue");
                // The station must be back to OK before it is read again; reading it while the
                // stop is still in progress would not test the return.
                SimulateurHelper.Attend(() => t_entree.Capteur.Appareil.EtatAppareil == E_EtatAppareil.OK, "station non rendue");

                int t_nombre = t_entree.Mesures.Valeurs.Count;
                // At least the 20 values waited for, and fewer than 600, which shows the run ended
                // early. The values kept must still follow the ramp.
                Assert.InRange(t_nombre, 20, 599);
                VerifieRampe(t_entree, t_nombre);
                Assert.False(WOGestionnaireAppareil.Instance.AcquisitionEnCours);
                // the station answers again after the stop
                t_station.Appareil.ReleveMesureEntree(t_entree);
                // Any answer within the 6 V voltmeter's -6..6 V range shows that the station
                // responds.
                Assert.InRange(t_entree.Lecture, -6, 6);
            }
        }

        [Fact]
        public void MemoireDeLaStationImporteeEtEffacee()
        {
            // 6 records of the Température 100°C capsule: 280 K + 5 K/s, one a second, kept in °C
            using (Station t_station = new Station("--capsule", "0=179", "--signal", "0=rampe:280:5", "--memoire", "6:1"))
            {
                // The memory must be announced by the event on its own, before any import is asked
                // for.
                Assert.True(t_station.Memoire.WaitOne(c_Attente), "DonneesDisponibles non déclenché");
                List<WODonneesImport> t_importees = t_station.Appareil.ImporterDonnees();
                // and read again by the memory command under a culture whose decimal mark is a dot
                WOCmdMultimexMemo t_relecture = new WOCmdMultimexMemo(t_station.Capteur.Appareil, 0);
                System.Globalization.CultureInfo t_culture = Thread.CurrentThread.CurrentCulture;
                // The culture is restored in finally, so a failing command cannot leave en-US for
                // the later tests.
                Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                try { t_station.Capteur.Appareil.ExecuteCommandeAvecRetour(t_relecture); }
                finally { Thread.CurrentThread.CurrentCulture = t_culture; }
                // The event's data, a fresh import and a direct memory read must all agree.
                foreach (List<WODonneesImport> t_donnees in new[] { t_station.Donnees, t_importees, t_relecture.Donnees })
                {
                    WODonneesImport t_serie = Assert.Single(t_donnees);
                    Assert.Equal("Température 100°C", t_serie.Entree.Capteur.NomCapteur);
                    Assert.Equal(6, t_serie.Valeurs.Count);
                    for (int t_i = 0; t_i < 6; t_i++)
                        Assert.InRange(t_serie.Valeurs[t_i], 7 + 5 * t_i - 0.1, 7 + 5 * t_i + 0.1);
                }

                t_station.Appareil.EffacerDonnees();
                // Checked right after the call, so DonneesEffacees must have been raised by the
                // time EffacerDonnees returns.
                Assert.True(t_station.Effacees);
                // read back, the station's memory is empty
                WOCmdMultimexMemo t_memo = new WOCmdMultimexMemo(t_station.Capteur.Appareil, 0);
                t_station.Capteur.Appareil.ExecuteCommandeAvecRetour(t_memo);
                // An empty memory still answers with 2 bytes, read as neither data nor corruption.
                Assert.Equal(2L, t_memo.NbByteRetourEffectif);
                Assert.False(t_memo.DonneesDisponibles);
                Assert.False(t_memo.DonneesCorrompues);
            }
        }

        [Fact]
        public void DebrancherLaStationDeclencheAppareilDeconnecte()
        {
            using (Station t_station = new Station("--capsule", "0=179"))
            {
                // Stopping the simulator removes its link, the same as unplugging the station. The
                // using's Dispose then stops nothing more, because the process is already gone.
                t_station.Simulateur.Dispose();
                Assert.True(t_station.Perdu.WaitOne(c_Attente), "AppareilDeconnecte non déclenché");
                // The lost device must be the same object that was detected, and it must now be in
                // the Deconnecte state.
                Assert.Same(t_station.Appareil, t_station.Deconnecte);
                Assert.Equal(E_EtatAppareil.Deconnecte, t_station.Appareil.EtatAppareil);
            }
        }
    }
}
