// Brarenia plug-ins of the second generation, MuBrarenia2 (014) and BrareniaLab (015), loaded by
// file name from bin/ and driven through WOGestionnaireAppareil as the main window drives it
// (Initialise, AppareilDetecte, then the device), against the device simulator (stubs/simulateur,
// famille_brarenia2.py) playing the station with the capsules on its four connectors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BraveRen;
using Xunit;

namespace Fensanix.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another. BrareniaTests joins the same
    /// collection, so no two station tests overlap on WOGestionnaireAppareil.Instance and its
    /// acquisition state.
    /// </summary>
    [Collection("Appareils")]
    public class Brarenia2Tests
    {
        /// <summary>
        /// Milliseconds, as WaitOne(int) takes them: the disconnection test waits up to 60 s for
        /// the station's loss.
        /// </summary>
        private const int c_Attente = 60000;
        // The other plug-ins stay out, as the preferences allow, so only the station's own plug-in probes the ports.
        private const string c_Detection = "Multimex=False;MuBrarenia=False;BrareniaPortable=False;";
        /// <summary>
        /// Maps the model key of each test case to the plug-in name handed to StationBrarenia. Any
        /// other key throws KeyNotFoundException before the station is built.
        /// </summary>
        private static readonly Dictionary<string, string> s_Noms = new Dictionary<string, string>
        {
            { "mu", "MuBrarenia2" }, { "lab", "BrareniaLab" }
        };

        /// <summary>A station plugged in (the simulator) and connected by the manager.</summary>
        private sealed class Station : StationBrarenia
        {
            /// <summary>
            /// Also turns off the other second-generation plug-in. For "mu" this gives
            /// "Multimex=False;MuBrarenia=False;BrareniaPortable=False;BrareniaLab=False", which
            /// leaves MuBrarenia2 as the only plug-in that may answer.
            /// </summary>
            public Station(string _modele, params string[] _arguments)
                : base("brarenia2", c_Detection + (_modele == "mu" ? "BrareniaLab=False" : "MuBrarenia2=False"), s_Noms[_modele], _modele, _arguments) { }
        }

        /// <summary>The value v as the station reads it: the nearest of the 4096 counts of the input's range.</summary>
        private static double Lu(WOEntreeCapteur _entree, double _v)
        {
            // One count of the input's span. For the 12 V span of the 6 V voltmeter: 12/4096 =
            // 0.0029296875.
            double t_pas = (_entree.ValeurHaute - _entree.ValeurBasse) / 4096;
            // Snaps v to the nearest count above ValeurBasse. For 2.5 V on -6..6: 8.5/0.0029296875
            // = 2901.33, rounded to 2901, gives -6 + 2901*12/4096 = 2.4990234375. Math.Round sends
            // exact halves to the even count.
            return _entree.ValeurBasse + t_pas * Math.Round((_v - _entree.ValeurBasse) / t_pas);
        }

        /// <summary>
        /// Each case starts its own simulated station, so the two models never share a device.
        /// </summary>
        [Theory]
        [InlineData("mu")]
        [InlineData("lab")]
        public void DetecteLaStationEtLesCapsulesDeSesConnecteurs(string _modele)
        {
            // Arguments are "connector=capsule code": capsule 179 on connector 0, capsule 146 on
            // connector 2, and connectors 1 and 3 left empty.
            using (Station t_station = new Station(_modele, "--capsule", "0=179", "--capsule", "2=146"))
            {
                string t_version = "";
                t_station.Appareil.ConfigurationAppareil.GetValeur("Station_version", ref t_version);
                // The version string each model reports during detection differs, so this also
                // shows which plug-in took the station.
                Assert.Equal(_modele == "mu" ? "-2.03" : "-1.10", t_version);
                List<BraveRenCapteurStation> t_capteurs = t_station.Appareil.Capteurs;
                // Capteurs is indexed by connector, and an empty connector keeps a null slot
                // instead of shifting the list.
                Assert.Null(t_capteurs[1]);
                Assert.Null(t_capteurs[3]);
                Assert.Equal("Température 100°C", t_capteurs[0].NomCapteur);
                Assert.Equal(new[] { 0 }, t_capteurs[0].Entrees.Select(e => e.NumeroEntree));
                // a two-input capsule on connector c has inputs c and c + 4
                Assert.Equal("Force", t_capteurs[2].NomCapteur);
                Assert.Equal(new[] { 2, 6 }, t_capteurs[2].Entrees.Select(e => e.NumeroEntree));
                if (_modele == "mu")
                {
                    // The MuBrarenia2 has only the four connector slots and no analog output.
                    Assert.Equal(4, t_capteurs.Count);
                    Assert.Empty(t_station.Appareil.Sorties);
                }
                else
                {
                    // the BrareniaLab's built-in voltmeters and ammeters on inputs 8..15, and its analog output
                    Assert.Equal(new[] { "U1", "U2", "U3", "I1", "I2", "I3" }, t_capteurs.Skip(4).Select(c => c.NomConnexion));
                    // Six built-in sensors carry eight inputs. With the bounds checked next, U3
                    // holds inputs 10 and 11 (25 V and 6 V ranges) and I3 holds inputs 14 and 15
                    // (0.25 A and 1 A ranges).
                    Assert.Equal(Enumerable.Range(8, 8), t_capteurs.Skip(4).SelectMany(c => c.Entrees).Select(e => e.NumeroEntree));
                    Assert.Equal(new[] { 25.0, 25, 25, 6, 0.25, 0.25, 0.25, 1 }, t_capteurs.Skip(4).SelectMany(c => c.Entrees).Select(e => e.ValeurHaute));
                    Assert.Single(t_station.Appareil.Sorties);
                }
            }
        }

        /// <summary>
        /// _autre is a second input read next to the voltmeter. It is the upper Force input 6 on
        /// the mu, or one of the BrareniaLab's built-in ranges.
        /// </summary>
        [Theory]
        [InlineData("mu", 6, 1.5)]
        [InlineData("lab", 11, -1.25)]   // U3, 6 V range
        [InlineData("lab", 15, 0.3)]     // I3, 1 A range
        public void LecturesImmediateEtDeFondSuiventLeSignalParLaCapsule(string _modele, int _autre, double _valeurAutre)
        {
            // Voltmètre 6 V on connector 0 (input 0), Force ±20 N / ±2 N on connector 2 (inputs 2 and 6)
            using (Station t_station = new Station(_modele, "--capsule", "0=80", "--capsule", "2=146", "--signal", "0=2.5",
                "--signal", FormattableString.Invariant($"{_autre}={_valeurAutre}")))
            {
                // Entree maps an input number to the WOEntreeCapteur built at detection.
                WOEntreeCapteur t_volt = t_station.Entree(0), t_autre = t_station.Entree(_autre);
                // An immediate reading stores its result in Lecture.
                t_station.Appareil.ReleveMesureEntree(t_volt);
                t_station.Appareil.ReleveMesureEntree(t_autre);
                // The expected value is quantized by Lu, so 2.5 V must read 2.4990234375 to nine
                // decimals.
                Assert.Equal(Lu(t_volt, 2.5), t_volt.Lecture, 9);
                Assert.Equal(Lu(t_autre, _valeurAutre), t_autre.Lecture, 9);

                // Every background reading gathered by the helper must give the same quantized
                // value as the immediate reading.
                Assert.All(SimulateurHelper.LecturesDeFond(t_autre), v => Assert.Equal(Lu(t_autre, _valeurAutre), v, 9));
            }
        }

        // An edge input goes with one analog input at most (6B): a second analog input is refused.
        [Fact]
        public void FrontEtDeuxEntreesAnalogiquesSontRefusees()
        {
            // Capsule 30 on connector 0 gives the edge input, while connectors 1 and 2 each hold a
            // voltmeter (capsule 80).
            using (Station t_station = new Station("mu", "--capsule", "0=30", "--capsule", "1=80", "--capsule", "2=80"))
            {
                // 10 points at 10 000 000 ns, that is 10 ms, with no synchronisation.
                WOAcquisitionTemporelle t_acquisition = new WOAcquisitionTemporelle(10, 10000000, null, false);
                t_acquisition.AjouteEntreeCapteur(t_station.Entree(0));
                t_acquisition.AjouteEntreeCapteur(t_station.Entree(1));
                Assert.Throws<InvalidOperationException>(() => t_acquisition.AjouteEntreeCapteur(t_station.Entree(2)));
                // The refused input is not kept, so the acquisition stays usable with its first
                // two inputs.
                Assert.Equal(2, t_acquisition.Entrees.Count);
            }
        }

        /// <summary>
        /// Builds, fills and starts an acquisition, then returns without waiting. Callers poll
        /// AcquisitionEnCours to know when it has ended.
        /// </summary>
        private static WOAcquisitionTemporelle Acquisition(IEnumerable<WOEntreeCapteur> _entrees, long _nombre, long _intervalleNs, WOSynchronisation _synchro, List<E_EtatAcquisition> _etats)
        {
            WOAcquisitionTemporelle t_acquisition = new WOAcquisitionTemporelle(_nombre, _intervalleNs, _synchro, false);
            foreach (WOEntreeCapteur t_entree in _entrees)
                t_acquisition.AjouteEntreeCapteur(t_entree);
            // Attached before ExecuteAcquisition so that state changes raised during that call are
            // recorded too. The lock matches the one the tests take when they read the list.
            t_acquisition.EtatModifie += (s, e) => { lock (_etats) _etats.Add(e.NouvelEtat); };
            WOGestionnaireAppareil.Instance.ExecuteAcquisition(t_acquisition);
            return t_acquisition;
        }

        /// <summary>The recorded points are the ramp V0 + PENTE*t at k*interval, within one count.</summary>
        private static void VerifieRampe(WOEntreeCapteur _entree, int _nombre, double _intervalle, double _v0, double _pente)
        {
            double[] t_valeurs = _entree.Mesures.Valeurs.ToArray();
            double[] t_temps = _entree.Mesures.Temps.ToArray();
            // One count of the input's range. This is the tolerance on every point, since the
            // station quantizes each sample.
            double t_compte = (_entree.ValeurHaute - _entree.ValeurBasse) / 4096;
            Assert.Equal(_nombre, t_valeurs.Length);
            Assert.Equal(_nombre, t_temps.Length);
            for (int t_k = 0; t_k < _nombre; t_k++)
            {
                // With a 10 ms interval, point 3 must be at 0.03 s, to 12 decimals.
                Assert.Equal(t_k * _intervalle, t_temps[t_k], 12);
                // For the first case (-5 V, 2 V/s, 10 ms), point 29 must lie within one count of
                // -5 + 2*0.29 = -4.42.
                Assert.InRange(t_valeurs[t_k], _v0 + _pente * t_k * _intervalle - t_compte, _v0 + _pente * t_k * _intervalle + t_compte);
            }
        }

        // 69 k N FRAC DIV [ratio] inputs: FRAC = the interval in µs up to 21840 µs, else FRAC*DIV; the
        // BrareniaLab on mains takes 2 to 4 µs as FRAC/ratio (10/5 for 2 µs).
        [Theory]
        [InlineData("mu", "0=80", new[] { 0 }, new[] { -5.0 }, new[] { 2.0 }, 10000000L, 30)]
        [InlineData("mu", "0=80 1=146", new[] { 5, 0, 1 }, new[] { 1.5, -5, 15 }, new[] { -0.5, 5, -10 }, 50000000L, 25)]
        [InlineData("lab", "0=80", new[] { 0, 8, 12 }, new[] { -5.0, 20, -0.2 }, new[] { 1.0, -10, 0.1 }, 20000000L, 40)]
        [InlineData("lab", "1=80", new[] { 1 }, new[] { -5.0 }, new[] { 20000.0 }, 2000L, 200)]
        public void AcquisitionTemporelleEnregistreLeSignalAuxInstantsDemandes(string _modele, string _capsules, int[] _entrees, double[] _v0, double[] _pentes, long _intervalleNs, int _nombre)
        {
            List<string> t_args = new List<string>();
            // "0=80 1=146" becomes two "--capsule connector=code" pairs.
            foreach (string t_capsule in _capsules.Split(' '))
                t_args.AddRange(new[] { "--capsule", t_capsule });
            // Invariant formatting keeps '.' as the decimal separator in "n=rampe:v0:pente"
            // whatever the machine's culture. In the 2 µs case, 200 points at 20000 V/s climb from
            // -5 V to about 2.96 V, inside the 6 V range.
            for (int t_i = 0; t_i < _entrees.Length; t_i++)
                t_args.AddRange(new[] { "--signal", FormattableString.Invariant($"{_entrees[t_i]}=rampe:{_v0[t_i]}:{_pentes[t_i]}") });
            using (Station t_station = new Station(_modele, t_args.ToArray()))
            {
                List<E_EtatAcquisition> t_etats = new List<E_EtatAcquisition>();
                WOEntreeCapteur[] t_entrees = _entrees.Select(t_station.Entree).ToArray();
                Acquisition(t_entrees, _nombre, _intervalleNs, null, t_etats);
                SimulateurHelper.Attend(() => !WOGestionnaireAppareil.Instance.AcquisitionEnCours, "acquisition non finie");
                // The state list is written from the event thread, so it is read under the same
                // lock. It must hold exactly these three states, in this order.
                lock (t_etats)
                    Assert.Equal(new[] { E_EtatAcquisition.Validee, E_EtatAcquisition.EnCours, E_EtatAcquisition.Finie }, t_etats.ToArray());
                for (int t_i = 0; t_i < t_entrees.Length; t_i++)
                    VerifieRampe(t_entrees[t_i], _nombre, _intervalleNs / 1e9, _v0[t_i], _pentes[t_i]);
                // After a finished acquisition the device must be back in its normal state.
                Assert.Equal(E_EtatAppareil.OK, t_station.Appareil.EtatAppareil);
            }
        }

        // The threshold is armed on the station (6C): the first point recorded is the first sample past
        // the threshold in the chosen direction, at time 0.
        [Theory]
        [InlineData("mu", WOSynchronisation.E_TypeSynchronisation.Montant, -5.0, 10.0)]
        [InlineData("lab", WOSynchronisation.E_TypeSynchronisation.Descendant, 5.0, -10.0)]
        public void SynchronisationSurSeuilCommenceAuFranchissement(string _modele, WOSynchronisation.E_TypeSynchronisation _sens, double _v0, double _pente)
        {
            // Input 1's ramp is input 0's plus 1 V, so the two can be compared sample by sample.
            using (Station t_station = new Station(_modele, "--capsule", "0=80", "--capsule", "1=80",
                "--signal", FormattableString.Invariant($"0=rampe:{_v0}:{_pente}"), "--signal", FormattableString.Invariant($"1=rampe:{_v0 + 1}:{_pente}")))
            {
                WOEntreeCapteur t_entree0 = t_station.Entree(0), t_entree1 = t_station.Entree(1);
                List<E_EtatAcquisition> t_etats = new List<E_EtatAcquisition>();
                // trigger on the second input of the list, at 1 V
                Acquisition(new[] { t_entree0, t_entree1 }, 20, 10000000, new WOSynchronisationSeuil(t_entree1, _sens, 1.0), t_etats);
                SimulateurHelper.Attend(() => !WOGestionnaireAppareil.Instance.AcquisitionEnCours, "acquisition non finie");
                lock (t_etats)
                    Assert.Equal(E_EtatAcquisition.Finie, t_etats.Last());
                double[] t_valeurs0 = t_entree0.Mesures.Valeurs.ToArray(), t_valeurs1 = t_entree1.Mesures.Valeurs.ToArray();
                double[] t_temps = t_entree1.Mesures.Temps.ToArray();
                // One count of the voltmeter's 12 V span over 4096 counts.
                double t_compte = 12.0 / 4096;
                Assert.Equal(20, t_valeurs1.Length);
                // The first point is past the threshold by at most one sample's rise plus a count.
                // With 10 V/s and 10 ms samples this puts it in [1 - count, 1.1 + count]. The
                // subtraction is flipped for a falling threshold.
                Assert.InRange(_sens == WOSynchronisation.E_TypeSynchronisation.Montant ? t_valeurs1[0] - 1 : 1 - t_valeurs1[0], -t_compte, Math.Abs(_pente) * 0.01 + t_compte);
                // the ramp from that instant on, both inputs sampled together (input 1 is input 0 + 1 V)
                for (int t_k = 0; t_k < 20; t_k++)
                {
                    Assert.Equal(t_k * 0.01, t_temps[t_k], 12);
                    // Both values are quantized, so two counts are allowed on each difference.
                    Assert.InRange(t_valeurs1[t_k] - t_valeurs1[0] - _pente * t_k * 0.01, -2 * t_compte, 2 * t_compte);
                    // Equal indices must hold the same instant on both inputs, which shows they
                    // were sampled together.
                    Assert.InRange(t_valeurs1[t_k] - 1 - t_valeurs0[t_k], -2 * t_compte, 2 * t_compte);
                }
            }
        }

        [Fact]
        public void BrareniaLabSansSecteurRefuseLesIntervallesSousCinqMicrosecondes()
        {
            // "--secteur 0" runs the BrareniaLab without mains. The 2000 ns interval (2 µs) is
            // then below its 5 µs floor.
            using (Station t_station = new Station("lab", "--secteur", "0", "--capsule", "0=80"))
            {
                WOAcquisitionTemporelle t_acquisition = new WOAcquisitionTemporelle(100, 2000, null, false);
                t_acquisition.AjouteEntreeCapteur(t_station.Entree(0));
                string t_message = null;
                t_acquisition.AcquisitionNonValidee += (s, e) => t_message = e.Message;
                WOGestionnaireAppareil.Instance.ExecuteAcquisition(t_acquisition);
                // The state is checked right after ExecuteAcquisition returns, with no wait, so
                // the refusal must happen within that call.
                Assert.Equal(E_EtatAcquisition.NonValidee, t_acquisition.EtatAcquisition);
                Assert.StartsWith("Il faut alimenter l'interface", t_message);
                // A refused acquisition leaves the manager free for the next one.
                Assert.False(WOGestionnaireAppareil.Instance.AcquisitionEnCours);
            }
        }

        [Theory]
        [InlineData("mu")]
        [InlineData("lab")]
        public void ArreteAcquisitionInterromptEnCoursEtRendLaStation(string _modele)
        {
            using (Station t_station = new Station(_modele, "--capsule", "0=80", "--signal", "0=rampe:-5:0.2"))
            {
                List<E_EtatAcquisition> t_etats = new List<E_EtatAcquisition>();
                WOEntreeCapteur t_entree = t_station.Entree(0);
                // 600 points at 50 ms would take 30 s. The stop below cuts the acquisition short.
                Acquisition(new[] { t_entree }, 600, 50000000, null, t_etats);
                // At least 20 points must have arrived before the stop, so there is a stretch of
                // ramp to check.
                SimulateurHelper.Attend(() => t_entree.Mesures.Valeurs.Count >= 20, "aucune mesure reçue");
                WOGestionnaireAppareil.Instance.ArreteAcquisition();
                SimulateurHelper.Attend(() => { lock (t_etats) return t_etats.Contains(E_EtatAcquisition.Interrompue); }, "acquisition non interrompue");
                // Interrompue alone is not enough: the device must also return to OK before it is
                // reused.
                SimulateurHelper.Attend(() => t_station.Appareil.EtatAppareil == E_EtatAppareil.OK, "station non rendue");

                int t_nombre = t_entree.Mesures.Valeurs.Count;
                // The upper bound of 599 shows the acquisition did not run to its end.
                Assert.InRange(t_nombre, 20, 599);
                VerifieRampe(t_entree, t_nombre, 0.05, -5, 0.2);
                Assert.False(WOGestionnaireAppareil.Instance.AcquisitionEnCours);
                // the station is back in step: a new acquisition records the signal again
                Acquisition(new[] { t_entree }, 10, 50000000, null, new List<E_EtatAcquisition>());
                SimulateurHelper.Attend(() => !WOGestionnaireAppareil.Instance.AcquisitionEnCours, "acquisition non finie après l'arrêt");
                // VerifieRampe requires exactly 10 points timed from 0. The input's measures must
                // therefore hold only the new acquisition, whose points still follow the ramp.
                VerifieRampe(t_entree, 10, 0.05, -5, 0.2);
            }
        }

        [Theory]
        [InlineData("mu")]
        [InlineData("lab")]
        public void DebrancherLaStationDeclencheAppareilDeconnecte(string _modele)
        {
            using (Station t_station = new Station(_modele, "--capsule", "0=179"))
            {
                // Disposing the simulator unplugs the station. The manager must then raise
                // AppareilDeconnecte, which the base class reports through Perdu and Deconnecte.
                t_station.Simulateur.Dispose();
                Assert.True(t_station.Perdu.WaitOne(c_Attente), "AppareilDeconnecte non déclenché");
                Assert.Same(t_station.Appareil, t_station.Deconnecte);
                Assert.Equal(E_EtatAppareil.Deconnecte, t_station.Appareil.EtatAppareil);
            }
        }
    }
}
