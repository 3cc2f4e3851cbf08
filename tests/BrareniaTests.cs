// Brarenia plug-ins of the first generation, MuBrarenia (013) and BrareniaPortable (016), loaded by
// file name from bin/ and driven through WOGestionnaireAppareil as the main window drives it
// (Initialise, AppareilDetecte, then the device), against the device simulator (stubs/simulateur,
// famille_brarenia.py) playing the station with the capsules on its four connectors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BraveRen;
using Xunit;

namespace Fensanix.Tests
{
    [Collection("Appareils")]
    public class BrareniaTests
    {
        // Both plug-ins of the family are tried (neither takes the other's station); the others stay
        // out, as the preferences allow.
        private const string c_Detection = "Multimex=False;MuBrarenia2=False;BrareniaLab=False";
        private const int c_Attente = 60000;
        private static readonly Dictionary<string, string> s_Noms = new Dictionary<string, string>
        {
            { "mu", "MuBrarenia" }, { "portable", "BrareniaPortable" }
        };

        /// <summary>A station plugged in (the simulator) and connected by the manager.</summary>
        private sealed class Station : StationBrarenia
        {
            public Station(string _modele, params string[] _arguments)
                : base("brarenia", c_Detection, s_Noms[_modele], _modele, _arguments) { }
        }

        [Theory]
        [InlineData("mu")]
        [InlineData("portable")]
        public void DetecteLaStationEtLesCapsulesDeSesConnecteurs(string _modele)
        {
            using (Station t_station = new Station(_modele, "--capsule", "0=179", "--capsule", "2=146"))
            {
                string t_version = "";
                t_station.Appareil.ConfigurationAppareil.GetValeur("Station_version", ref t_version);
                Assert.Equal(_modele == "mu" ? "-1.30" : "-2.10", t_version);
                Assert.Equal(4, t_station.Appareil.Capteurs.Count);
                Assert.Null(t_station.Appareil.Capteurs[1]);
                Assert.Null(t_station.Appareil.Capteurs[3]);
                Assert.Equal("Température 100°C", t_station.Appareil.Capteurs[0].NomCapteur);
                Assert.Equal(new[] { 0 }, t_station.Appareil.Capteurs[0].Entrees.Select(e => e.NumeroEntree));
                // a two-input capsule on connector c has inputs c and c + 4
                Assert.Equal("Force", t_station.Appareil.Capteurs[2].NomCapteur);
                Assert.Equal(new[] { 2, 6 }, t_station.Appareil.Capteurs[2].Entrees.Select(e => e.NumeroEntree));
            }
        }

        [Theory]
        [InlineData("mu")]
        [InlineData("portable")]
        public void LecturesImmediateEtDeFondSuiventLeSignalParLaCapsule(string _modele)
        {
            // Voltmètre 6 V (-6..6 V on 10 bits): 2.5 V is count 725; Force ±2 N (input 6): 1.5 N is 896
            using (Station t_station = new Station(_modele, "--capsule", "0=80", "--capsule", "2=146", "--signal", "0=2.5", "--signal", "6=1.5"))
            {
                WOEntreeCapteur t_volt = t_station.Entree(0), t_force = t_station.Entree(6);
                t_station.Appareil.ReleveMesureEntree(t_volt);
                t_station.Appareil.ReleveMesureEntree(t_force);
                Assert.Equal(-6 + 12 * 725 / 1024.0, t_volt.Lecture, 6);
                Assert.Equal(-2 + 4 * 896 / 1024.0, t_force.Lecture, 6);

                Assert.All(SimulateurHelper.LecturesDeFond(t_volt), v => Assert.Equal(-6 + 12 * 725 / 1024.0, v, 6));
            }
        }

        // A capsule the station knows by its code but not with its parameter (code 35 with parameter
        // 1) leaves its connector out of the detection's answer: the background readings go on.
        [Fact]
        public void CapsuleNonReconnueNArretePasLesLecturesDeFond()
        {
            using (Station t_station = new Station("mu", "--capsule", "0=80", "--capsule", "1=35:1", "--signal", "0=2.5"))
                Assert.All(SimulateurHelper.LecturesDeFond(t_station.Entree(0)), v => Assert.Equal(-6 + 12 * 725 / 1024.0, v, 6));
        }

        // The configured port cannot be opened: the station is left disconnected, its port not taken.
        [Fact]
        public void PortQuiNeSOuvrePasLaisseLaStationDeconnectee()
        {
            WORS232Station.WORS232StationClass t_station = new WORS232Station.WORS232StationClass("MuBrarenia", "Quarovan", true);
            t_station.SetNomPort("/dev/ttyUSB-absent");
            try { t_station.InitialiseAppareil(); }
            catch (Exception) { }
            Assert.Equal(E_EtatAppareil.Deconnecte, t_station.EtatAppareil);
            Assert.False(WOGestionnaireAppareil.Instance.IsPortComUtilise("/dev/ttyUSB-absent"));
        }

        // An edge input goes with one analog input at most (ZAPLEF): a second analog input is refused.
        [Fact]
        public void FrontEtDeuxEntreesAnalogiquesSontRefusees()
        {
            using (Station t_station = new Station("mu", "--capsule", "0=30", "--capsule", "1=80", "--capsule", "2=80"))
            {
                WOAcquisitionTemporelle t_acquisition = new WOAcquisitionTemporelle(10, 10000000, null, false);
                t_acquisition.AjouteEntreeCapteur(t_station.Entree(0));
                t_acquisition.AjouteEntreeCapteur(t_station.Entree(1));
                Assert.Throws<InvalidOperationException>(() => t_acquisition.AjouteEntreeCapteur(t_station.Entree(2)));
                Assert.Equal(2, t_acquisition.Entrees.Count);
            }
        }

        private static WOAcquisitionTemporelle Acquisition(IEnumerable<WOEntreeCapteur> _entrees, long _nombre, long _intervalleNs, List<E_EtatAcquisition> _etats, WOSynchronisation _synchro = null)
        {
            WOAcquisitionTemporelle t_acquisition = new WOAcquisitionTemporelle(_nombre, _intervalleNs, _synchro, false);
            foreach (WOEntreeCapteur t_entree in _entrees)
                t_acquisition.AjouteEntreeCapteur(t_entree);
            t_acquisition.EtatModifie += (s, e) => { lock (_etats) _etats.Add(e.NouvelEtat); };
            WOGestionnaireAppareil.Instance.ExecuteAcquisition(t_acquisition);
            return t_acquisition;
        }

        /// <summary>Input n carries the ramp V0 + n*PAS + PENTE*t (the simulator's --signal), recorded
        /// at k*interval, within one count of the capsule's range.</summary>
        private static void VerifieRampe(WOEntreeCapteur _entree, int _nombre, double _intervalle, double _v0, double _pas, double _pente)
        {
            double[] t_valeurs = _entree.Mesures.Valeurs.ToArray();
            double[] t_temps = _entree.Mesures.Temps.ToArray();
            double t_compte = (_entree.ValeurHaute - _entree.ValeurBasse) / 1024;
            Assert.Equal(_nombre, t_valeurs.Length);
            Assert.Equal(_nombre, t_temps.Length);
            for (int t_k = 0; t_k < _nombre; t_k++)
            {
                double t_attendu = _v0 + _pas * _entree.NumeroEntree + _pente * t_k * _intervalle;
                Assert.Equal(t_k * _intervalle, t_temps[t_k], 9);
                Assert.InRange(t_valeurs[t_k], t_attendu - t_compte, t_attendu + t_compte);
            }
        }

        private static string[] Arguments(string _capsules, IEnumerable<int> _entrees, double _v0, double _pas, double _pente)
        {
            List<string> t_args = new List<string>();
            foreach (string t_capsule in _capsules.Split(' '))
                t_args.AddRange(new[] { "--capsule", t_capsule });
            foreach (int t_n in _entrees)
                t_args.AddRange(new[] { "--signal", FormattableString.Invariant($"{t_n}=rampe:{_v0 + _pas * t_n}:{_pente}") });
            return t_args.ToArray();
        }

        // The station picks the command from the inputs and the interval: one input ZAPL1 (ZAPR1
        // under 25 µs), inputs 0..k-1 or 4..3+k grouped (ZAPL2..4), other 2 to 4 inputs ZAPS, else ZAPL8.
        [Theory]
        [InlineData("mu", "0=80", new[] { 0 }, 50000000L, 30, -5.0, 0.0, 2.0)]                     // ZAPL1 0 30 10000 5
        [InlineData("portable", "1=80", new[] { 1 }, 20000L, 100, -5.0, 0.0, 5000.0)]              // ZAPR1 1 100 20
        [InlineData("mu", "0=146 1=146", new[] { 5, 4 }, 20000000L, 25, -1.5, 0.1, 0.5)]           // ZAPL2 1 25 20000 1
        [InlineData("portable", "0=80 2=80", new[] { 2, 0 }, 10000000L, 40, -5.0, 2.0, 5.0)]      // ZAPS 2 40 10000 1 2 0
        [InlineData("mu", "0=146 1=146 2=146 3=146", new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, 10000000L, 20, -1.9, 0.2, 5.0)] // ZAPL8
        [InlineData("portable", "0=146 1=146 2=146 3=146", new[] { 6, 0, 1, 3, 5 }, 5000000L, 1100, -1.9, 0.2, 0.1)]  // ZAPL8, 5 inputs
        public void AcquisitionTemporelleEnregistreLeSignalAuxInstantsDemandes(string _modele, string _capsules, int[] _entrees, long _intervalleNs, int _nombre, double _v0, double _pas, double _pente)
        {
            using (Station t_station = new Station(_modele, Arguments(_capsules, _entrees, _v0, _pas, _pente)))
            {
                List<E_EtatAcquisition> t_etats = new List<E_EtatAcquisition>();
                WOEntreeCapteur[] t_entrees = _entrees.Select(t_station.Entree).ToArray();
                Acquisition(t_entrees, _nombre, _intervalleNs, t_etats);
                SimulateurHelper.Attend(() => !WOGestionnaireAppareil.Instance.AcquisitionEnCours, "acquisition non finie");
                lock (t_etats)
                    Assert.Equal("Validee EnCours Finie", string.Join(" ", t_etats));
                foreach (WOEntreeCapteur t_entree in t_entrees)
                    VerifieRampe(t_entree, _nombre, _intervalleNs / 1e9, _v0, _pas, _pente);
            }
        }

        // A threshold on an input that is not recorded: the station adds that input to the
        // acquisition and samples both together (ZAPL2 0), from the crossing on.
        [Fact]
        public void SeuilSurUneEntreeNonEnregistreeLaJointALAcquisition()
        {
            using (Station t_station = new Station("mu", "--capsule", "0=80", "--capsule", "1=80", "--signal", "0=rampe:-5:10", "--signal", "1=rampe:-4:10"))
            {
                WOEntreeCapteur t_entree0 = t_station.Entree(0), t_entree1 = t_station.Entree(1);
                List<E_EtatAcquisition> t_etats = new List<E_EtatAcquisition>();
                WOAcquisitionTemporelle t_acquisition = Acquisition(new[] { t_entree0 }, 20, 10000000, t_etats,
                    new WOSynchronisationSeuil(t_entree1, WOSynchronisation.E_TypeSynchronisation.Montant, 1.0));
                SimulateurHelper.Attend(() => !WOGestionnaireAppareil.Instance.AcquisitionEnCours, "acquisition non finie");
                lock (t_etats)
                    Assert.Equal(E_EtatAcquisition.Finie, t_etats.Last());
                Assert.Equal(new[] { t_entree0, t_entree1 }, t_acquisition.Entrees);
                double[] t_valeurs0 = t_entree0.Mesures.Valeurs.ToArray(), t_valeurs1 = t_entree1.Mesures.Valeurs.ToArray();
                double[] t_temps = t_entree1.Mesures.Temps.ToArray();
                double t_compte = 12.0 / 1024;
                Assert.Equal(20, t_valeurs1.Length);
                Assert.InRange(t_valeurs1[0] - 1, -t_compte, 0.1 + t_compte);
                for (int t_k = 0; t_k < 20; t_k++)
                {
                    Assert.Equal(t_k * 0.01, t_temps[t_k], 9);
                    Assert.InRange(t_valeurs1[t_k] - t_valeurs1[0] - 10 * t_k * 0.01, -2 * t_compte, 2 * t_compte);
                }
                // the recorded input, 1 V under the threshold's input at the same instants
                double[] t_temps0 = t_entree0.Mesures.Temps.ToArray();
                Assert.InRange(t_valeurs0.Length, 19, 20);
                for (int t_k = 0; t_k < t_valeurs0.Length; t_k++)
                    Assert.InRange(t_valeurs1[(int)Math.Round(t_temps0[t_k] / 0.01)] - 1 - t_valeurs0[t_k], -2 * t_compte, 2 * t_compte);
            }
        }

        [Theory]
        [InlineData("mu")]
        [InlineData("portable")]
        public void ArreteAcquisitionInterromptEnCoursEtRendLaStation(string _modele)
        {
            using (Station t_station = new Station(_modele, "--capsule", "0=80", "--signal", "0=rampe:-5:0.2"))
            {
                List<E_EtatAcquisition> t_etats = new List<E_EtatAcquisition>();
                WOEntreeCapteur t_entree = t_station.Entree(0);
                Acquisition(new[] { t_entree }, 600, 50000000, t_etats);
                SimulateurHelper.Attend(() => t_entree.Mesures.Valeurs.Count >= 20, "aucune mesure reçue");
                WOGestionnaireAppareil.Instance.ArreteAcquisition();
                SimulateurHelper.Attend(() => { lock (t_etats) return t_etats.Contains(E_EtatAcquisition.Interrompue); }, "acquisition non interrompue");
                SimulateurHelper.Attend(() => t_station.Appareil.EtatAppareil == E_EtatAppareil.OK, "station non rendue");

                int t_nombre = t_entree.Mesures.Valeurs.Count;
                Assert.InRange(t_nombre, 20, 599);
                VerifieRampe(t_entree, t_nombre, 0.05, -5, 0, 0.2);
                Assert.False(WOGestionnaireAppareil.Instance.AcquisitionEnCours);
                // the station is back in step: a new acquisition records the signal again
                Acquisition(new[] { t_entree }, 10, 50000000, new List<E_EtatAcquisition>());
                SimulateurHelper.Attend(() => !WOGestionnaireAppareil.Instance.AcquisitionEnCours, "acquisition non finie après l'arrêt");
                VerifieRampe(t_entree, 10, 0.05, -5, 0, 0.2);
            }
        }

        [Theory]
        [InlineData("mu")]
        [InlineData("portable")]
        public void DebrancherLaStationDeclencheAppareilDeconnecte(string _modele)
        {
            using (Station t_station = new Station(_modele, "--capsule", "0=179"))
            {
                t_station.Simulateur.Dispose();
                Assert.True(t_station.Perdu.WaitOne(c_Attente), "AppareilDeconnecte non déclenché");
                Assert.Same(t_station.Appareil, t_station.Deconnecte);
                Assert.Equal(E_EtatAppareil.Deconnecte, t_station.Appareil.EtatAppareil);
            }
        }
    }
}
