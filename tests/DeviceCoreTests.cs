// Tests of the device manager (BraveRen.WOGestionnaireAppareil) rules that need no device. The
// plug-ins it loads are tiny WODynamiqueCOM*.dll compiled here with CodeDom into a temporary folder.
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Threading;
using BraveRen;
using Microsoft.CSharp;
using WOCapsules;
using Xunit;

namespace Fensanix.Tests
{
    /// <summary>
    /// The manager is a single shared Instance, so every test that touches it joins one xUnit
    /// collection; xUnit runs tests in the same collection one at a time, which keeps two tests
    /// from driving the manager together.
    /// </summary>
    [Collection("Appareils")]
    public class DeviceCoreTests : IDisposable
    {
        /// <summary>
        /// Static, so it keeps counting across all the test instances in the process; Nom reads it
        /// so that no two compiled plug-ins share a name.
        /// </summary>
        private static int s_Numero = 0;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder of plug-ins
        /// for Initialise to scan.
        /// </summary>
        private readonly string m_Dossier;

        public DeviceCoreTests()
        {
            m_Dossier = Path.Combine(Path.GetTempPath(), "fensanix-appareils-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dossier);
        }

        public void Dispose()
        {
            // The shared manager is closed after every test so that its background work stops
            // before the next test starts or this folder goes away.
            WOGestionnaireAppareil.Instance.FermeGestionnaire();
            // Deletion may fail while a compiled plug-in file is still held by the process; such
            // failures are ignored and leave the folder in the temp directory.
            try { Directory.Delete(m_Dossier, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        /// <summary>
        /// Compiles WODynamiqueCOM&lt;nom&gt;.dll: DetecteAppareil counts its calls and, if detecte,
        /// sets Detecte; InitialiseAppareil sets OK; QuitteAppareil counts its calls.
        /// </summary>
        private string CompilePlugin(string _nom, bool _detecte)
        {
            // The namespace and the DLL file take the same name; Compteur rebuilds the full type
            // name from this pattern, so the two must change together.
            string t_ns = "WODynamiqueCOM" + _nom;
            // For _nom "Station3" this gives class WODynamiqueCOMStation3.WOCOMStation3, whose
            // constructor passes "Station3", "Test" and true to WOAppareil. The counters are
            // static so the test can read them by reflection without knowing which instance the
            // manager created. Interlocked keeps the counts right if the calls come from other
            // threads.
            string t_source =
                "namespace " + t_ns + " { public class WOCOM" + _nom + " : BraveRen.WOAppareil {\n" +
                "  public static int s_Detections; public static int s_Quitte;\n" +
                "  public WOCOM" + _nom + "() : base(\"" + _nom + "\", \"Test\", true) {}\n" +
                "  public override void DetecteAppareil() { System.Threading.Interlocked.Increment(ref s_Detections);" +
                (_detecte ? " EtatAppareil = BraveRen.E_EtatAppareil.Detecte;" : "") + " }\n" +
                "  public override void InitialiseAppareil() { EtatAppareil = BraveRen.E_EtatAppareil.OK; }\n" +
                "  public override void QuitteAppareil() { System.Threading.Interlocked.Increment(ref s_Quitte); }\n" +
                "} }";
            CompilerParameters t_param = new CompilerParameters();
            t_param.OutputAssembly = Path.Combine(m_Dossier, t_ns + ".dll");
            // The plug-in is built against the same assembly file that defines WOAppareil in this
            // process.
            t_param.ReferencedAssemblies.Add(typeof(WOAppareil).Assembly.Location);
            t_param.ReferencedAssemblies.Add("System.dll");
            using (CSharpCodeProvider t_provider = new CSharpCodeProvider())
            {
                CompilerResults t_res = t_provider.CompileAssemblyFromSource(t_param, t_source);
                // On failure the assert message is the first compiler error; with no errors the
                // message is empty.
                Assert.False(t_res.Errors.HasErrors, t_res.Errors.Count > 0 ? t_res.Errors[0].ToString() : "");
            }
            return t_param.OutputAssembly;
        }

        private static int Compteur(string _dll, string _nom, string _champ)
        {
            // GetType returns null for a wrong name, and the following GetField or GetValue call
            // then throws instead of returning a count.
            Type t_type = Assembly.LoadFrom(_dll).GetType("WODynamiqueCOM" + _nom + ".WOCOM" + _nom);
            return (int)t_type.GetField(_champ).GetValue(null);
        }

        private static bool Attend(Func<bool> _condition)
        {
            // The condition is polled every 20 ms for up to 20 seconds. On timeout the method
            // returns false, so the caller's Assert.True fails instead of hanging.
            DateTime t_fin = DateTime.Now.AddSeconds(20);
            while (!_condition())
            {
                if (DateTime.Now > t_fin)
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }

        private static string Nom(string _base)
        {
            // Nom("Station") returns "Station1" on the first call and "Station2" on the next,
            // whatever test makes the call.
            return _base + Interlocked.Increment(ref s_Numero);
        }

        [Fact]
        public void Initialise_DetectsOnlyThePluginsTheSettingAllows_AMissingNameIsDetected()
        {
            // A is refused by the setting, B is allowed by it, and C is not named in it at all.
            string t_a = Nom("Refuse"), t_b = Nom("Accepte"), t_c = Nom("Absent");
            string t_dllA = CompilePlugin(t_a, false), t_dllB = CompilePlugin(t_b, false), t_dllC = CompilePlugin(t_c, false);

            WOGestionnaireAppareil.Instance.Initialise(m_Dossier, t_a + "=False;" + t_b + "=True");

            // Two passes over the list: a plug-in in it is tried on each pass.
            Assert.True(Attend(() => Compteur(t_dllB, t_b, "s_Detections") >= 2 && Compteur(t_dllC, t_c, "s_Detections") >= 2));
            // A is checked only after B and C have been tried at least twice, so A had the same
            // chance to be tried.
            Assert.Equal(0, Compteur(t_dllA, t_a, "s_Detections"));
        }

        [Fact]
        public void DetectedDevice_IsAnnounced_FedByTheBackgroundLoop_AndOnLossAnnouncedQuitAndReconnectionAsked()
        {
            string t_nom = Nom("Station");
            string t_dll = CompilePlugin(t_nom, true);
            WOGestionnaireAppareil t_gestionnaire = WOGestionnaireAppareil.Instance;
            WOAppareil t_detecte = null, t_perdu = null;
            int t_fonds = 0, t_reconnexions = 0;
            // Each detection overwrites the captured instance, which lets the final check see a
            // newer instance than the lost one.
            EventHandler<WOEventGestionnaireDetectionArgs> t_detection = delegate(object _s, WOEventGestionnaireDetectionArgs _e) { t_detecte = _e.m_Appareil; };
            EventHandler<WOEventGestionnaireDetectionArgs> t_perte = delegate(object _s, WOEventGestionnaireDetectionArgs _e)
            {
                t_perdu = _e.m_Appareil;
                // The window answers "No" to "voluntary disconnection?" this way
                t_gestionnaire.ReconnexionAppareilDemande = true;
            };
            EventHandler t_fond = delegate { Interlocked.Increment(ref t_fonds); };
            EventHandler t_reconnexion = delegate { Interlocked.Increment(ref t_reconnexions); };
            t_gestionnaire.AppareilDetecte += t_detection;
            t_gestionnaire.AppareilDeconnecte += t_perte;
            t_gestionnaire.FinAcquisitionFond += t_fond;
            t_gestionnaire.DemandeReconnexionAppareil += t_reconnexion;
            try
            {
                // An empty setting names no plug-in, so this plug-in is tried like a missing name.
                t_gestionnaire.Initialise(m_Dossier, "");

                Assert.True(Attend(() => t_detecte != null));
                Assert.Equal(t_nom, t_detecte.NomAppareil);
                // Two background acquisition ends show that the loop keeps running after the
                // announcement.
                Assert.True(Attend(() => t_fonds >= 2));

                // The loss is simulated by setting the state by hand on the detected instance.
                t_detecte.EtatAppareil = E_EtatAppareil.Deconnecte;

                // The handler on AppareilDeconnecte has set ReconnexionAppareilDemande, so exactly
                // one reconnection request is expected.
                Assert.True(Attend(() => t_reconnexions == 1));
                Assert.Same(t_detecte, t_perdu);
                Assert.Equal(1, Compteur(t_dll, t_nom, "s_Quitte"));
                // Detection goes on with a new instance of the plug-in
                Assert.True(Attend(() => t_detecte != t_perdu));
            }
            finally
            {
                // The manager outlives the test, so handlers left attached would keep writing into
                // this test's locals during later tests.
                t_gestionnaire.AppareilDetecte -= t_detection;
                t_gestionnaire.AppareilDeconnecte -= t_perte;
                t_gestionnaire.FinAcquisitionFond -= t_fond;
                t_gestionnaire.DemandeReconnexionAppareil -= t_reconnexion;
            }
        }

        [Fact]
        public void PortRegistry_APortIsInUseFromAjoutePortComUntilRetirePortCom()
        {
            WOGestionnaireAppareil t_gestionnaire = WOGestionnaireAppareil.Instance;
            // Adding the same port twice is allowed. The later single removal shows that the
            // second add does not make the port need two removals.
            t_gestionnaire.AjoutePortCom("/dev/ttyTEST7");
            t_gestionnaire.AjoutePortCom("/dev/ttyTEST7");
            Assert.True(t_gestionnaire.IsPortComUtilise("/dev/ttyTEST7"));
            Assert.False(t_gestionnaire.IsPortComUtilise("/dev/ttyTEST8"));
            t_gestionnaire.RetirePortCom("/dev/ttyTEST7");
            Assert.False(t_gestionnaire.IsPortComUtilise("/dev/ttyTEST7"));
        }

        [Fact]
        public void Pression_CentMillePascalsFontUnBar_AussiRelueDUnFichier()
        {
            WOGPression t_pression = new WOGPression();
            t_pression.NomUnite = "bar";
            // 100000 Pa shown in bar must give 1.0, compared to 9 decimal places.
            Assert.Equal(1.0, t_pression.RetourneValeur(100000), 9);
            // as a document saved with the former factor holds it
            System.Runtime.Serialization.SerializationInfo t_info = new System.Runtime.Serialization.SerializationInfo(typeof(WOGPression), new System.Runtime.Serialization.FormatterConverter());
            t_info.AddValue("NomGrandeur", "Pression");
            t_info.AddValue("NomUnite", "bar");
            t_info.AddValue("Prefixe", "Aucun");
            // Read as it stands, this coefficient would turn 100000 into 0.1, so the 1.0 expected
            // below means the reading constructor does not keep it for bar.
            t_info.AddValue("Coefficient", 1e-6);
            t_info.AddValue("Precision", 1);
            Assert.Equal(1.0, new WOGPression(t_info, new System.Runtime.Serialization.StreamingContext()).RetourneValeur(100000), 9);
        }

        [Fact]
        public void QuantiteMatiere_SonNomEstSaCleDuCatalogue_AussiRelueDUnFichier()
        {
            string t_nom = new WOGQuantiteMatiere().NomGrandeur;
            // The default name must be a catalogue key, and the catalogue must build the same type
            // back from that key.
            Assert.True(WOGrandeurs.Grandeurs.ContainsKey(t_nom));
            Assert.IsType<WOGQuantiteMatiere>(WOGrandeurs.NouvelleReferenceGrandeur(t_nom));
            // as a document saved with the former name holds it
            System.Runtime.Serialization.SerializationInfo t_info = new System.Runtime.Serialization.SerializationInfo(typeof(WOGQuantiteMatiere), new System.Runtime.Serialization.FormatterConverter());
            t_info.AddValue("NomGrandeur", "Quantité matière");
            t_info.AddValue("NomUnite", "mole");
            t_info.AddValue("Prefixe", "Aucun");
            t_info.AddValue("Coefficient", 1.0);
            t_info.AddValue("Precision", 1);
            Assert.Equal(t_nom, new WOGQuantiteMatiere(t_info, new System.Runtime.Serialization.StreamingContext()).NomGrandeur);
        }

        [Fact]
        public void SynchronisationSeuil_UnPasQuiTombeSurLeSeuilLeFranchit()
        {
            WOEntreeCapteur t_entree = new WOEntreeCapteur(new BraveRenCapteurStation(new StationTest(), 0, "Test", "Test", 1), WOEntreeCapteur.E_TypeEntree.Analogique, 0, -6, 6);
            t_entree.Grandeur = new WOGTensionElectrique();
            // Both synchronisations watch the same entry with a 2 V threshold, one for a rise and
            // one for a fall.
            WOSynchronisationSeuil t_montant = new WOSynchronisationSeuil(t_entree, WOSynchronisation.E_TypeSynchronisation.Montant, 2);
            WOSynchronisationSeuil t_descendant = new WOSynchronisationSeuil(t_entree, WOSynchronisation.E_TypeSynchronisation.Descendant, 2);
            // A threshold of 2 V reached by a rise from 1 V, then by a fall from 3 V
            foreach (double t_lecture in new double[] { 1, 2 })
            {
                // Each reading is processed by the entry first and then offered to the
                // synchronisation. The second step lands exactly on 2, and this must count as a
                // crossing.
                t_entree.TraiteLecture(t_lecture);
                t_montant.AttendSynchronisation(t_entree);
            }
            Assert.True(t_montant.SynchronisationPresente);
            foreach (double t_lecture in new double[] { 3, 2 })
            {
                t_entree.TraiteLecture(t_lecture);
                t_descendant.AttendSynchronisation(t_entree);
            }
            Assert.True(t_descendant.SynchronisationPresente);
        }

        [Fact]
        public void UninitialisedManager_IsInert()
        {
            WOGestionnaireAppareil t_gestionnaire = WOGestionnaireAppareil.Instance;
            int t_fonds = 0;
            EventHandler t_fond = delegate { Interlocked.Increment(ref t_fonds); };
            t_gestionnaire.FinAcquisitionFond += t_fond;
            // Closing, stopping and closing again on a manager with nothing running must neither
            // throw nor raise FinAcquisitionFond.
            t_gestionnaire.FermeGestionnaire();
            t_gestionnaire.ArreteAcquisition();
            Assert.False(t_gestionnaire.AcquisitionEnCours);
            t_gestionnaire.FermeGestionnaire();
            t_gestionnaire.FinAcquisitionFond -= t_fond;
            Assert.Equal(0, t_fonds);
        }

        /// <summary>A station whose sensors the test plugs in itself.</summary>
        private class StationTest : BraveRenStation
        {
            public StationTest() : base("StationTest", "Test", false) { }
            /// <summary>
            /// Sensors are stored under their connection number, so plugging a second sensor with
            /// the same number replaces the first.
            /// </summary>
            public void Branche(BraveRenCapteurStation _capteur) { m_Capteurs[_capteur.NumeroConnexion] = _capteur; }
        }

        [Fact]
        public void ManualAcquisition_RunsFromExecuteAcquisitionUntilArreteAcquisition_ARefusedOneNeverRuns()
        {
            WOGestionnaireAppareil t_gestionnaire = WOGestionnaireAppareil.Instance;
            StationTest t_station = new StationTest();
            // The capsule sits on connection 0. The state is set to OK by hand so that the manager
            // accepts an acquisition on this station.
            WOCapsuleVoltmetre6V t_capsule = new WOCapsuleVoltmetre6V(t_station, 0);
            t_station.Branche(t_capsule);
            t_station.EtatAppareil = E_EtatAppareil.OK;

            WOAcquisitionManuelle t_acquisition = new WOAcquisitionManuelle(new WOSynchronisationClavier());
            t_acquisition.AjouteEntreeCapteur(t_capsule.Entrees[0]);
            // ExecuteAcquisition returns with AcquisitionEnCours already true, while the station
            // reaches the Acquisition state on its own time, hence the wait.
            t_gestionnaire.ExecuteAcquisition(t_acquisition);
            Assert.True(t_gestionnaire.AcquisitionEnCours);
            Assert.True(Attend(() => t_station.EtatAppareil == E_EtatAppareil.Acquisition));
            t_gestionnaire.ArreteAcquisition();
            // Stopping is not immediate either, so the test waits before checking that the
            // acquisition ended as Finie.
            Assert.True(Attend(() => !t_gestionnaire.AcquisitionEnCours));
            Assert.Equal(E_EtatAcquisition.Finie, t_acquisition.EtatAcquisition);

            // The device is not ready: the acquisition is refused and nothing runs
            WOAcquisitionManuelle t_refusee = new WOAcquisitionManuelle(new WOSynchronisationClavier());
            t_refusee.AjouteEntreeCapteur(t_capsule.Entrees[0]);
            // A disconnected station is the reason for the refusal. The handler is attached before
            // ExecuteAcquisition so that it can catch the message.
            t_station.EtatAppareil = E_EtatAppareil.Deconnecte;
            string t_message = null;
            t_refusee.AcquisitionNonValidee += delegate(object _s, WOEventStringArgs _e) { t_message = _e.Message; };
            t_gestionnaire.ExecuteAcquisition(t_refusee);
            // A refused acquisition never starts, so no wait is needed before these checks.
            Assert.False(t_gestionnaire.AcquisitionEnCours);
            Assert.NotNull(t_message);
            Assert.Equal(E_EtatAcquisition.NonValidee, t_refusee.EtatAcquisition);
        }
    }
}
