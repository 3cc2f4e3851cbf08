// The Lutron meters (WOLutron, loaded by name from bin/WOLutron.dll), chosen by hand and read
// through the device manager as the window drives it, against the device simulator's Lutron family.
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
    /// xUnit never runs two tests of one collection at once, so only one of these tests uses the
    /// singleton WOGestionnaireAppareil.Instance at a time.
    /// </summary>
    [Collection("Appareils")]
    public class LutronTests
    {
        /// <summary>The detection setting with every plug-in off: only the chosen meter searches.</summary>
        private const string c_SansPlugin = "Multimex=False;MuBrarenia=False;MuBrarenia2=False;BrareniaLab=False;BrareniaPortable=False";

        /// <summary>
        /// The window's side of the manager: handlers attached before Initialise, the combo's choice,
        /// and, as the sensor controls do, a display handler on each new sensor's inputs.
        /// </summary>
        private sealed class Fenetre : IDisposable
        {
            /// <summary>
            /// Filled from the manager's events and read by the test's polling, hence the lock
            /// around each add.
            /// </summary>
            public readonly List<WOAppareil> Detectes = new List<WOAppareil>();
            public readonly List<WOAppareil> Deconnectes = new List<WOAppareil>();

            public Fenetre()
            {
                WOGestionnaireAppareil.Instance.AppareilDetecte += EventAppareilDetecte;
                WOGestionnaireAppareil.Instance.AppareilDeconnecte += EventAppareilDeconnecte;
                // Initialise comes after the handlers are attached so no detection is missed.
                // c_SansPlugin leaves only the meter chosen later to search.
                WOGestionnaireAppareil.Instance.Initialise(SimulateurHelper.Bin(), c_SansPlugin);
            }

            /// <summary>
            /// Hooks the station's new-sensor event before recording it, so sensors created after
            /// the detection still get their display handler.
            /// </summary>
            private void EventAppareilDetecte(object _sender, WOEventGestionnaireDetectionArgs _args)
            {
                ((BraveRenStation)_args.m_Appareil).EventNouveauCapteur += (s, a) =>
                {
                    foreach (WOEntreeCapteur t_entree in a.m_Capteur.Entrees)
                        t_entree.AfficheFond += e => { };
                };
                lock (Detectes) Detectes.Add(_args.m_Appareil);
            }

            private void EventAppareilDeconnecte(object _sender, WOEventGestionnaireDetectionArgs _args)
            {
                lock (Deconnectes) Deconnectes.Add(_args.m_Appareil);
            }

            /// <summary>
            /// Waits up to _ms for the first detection and returns that device; the assert fails
            /// the test when nothing is detected in time.
            /// </summary>
            public BraveRenStation Connecte(int _ms)
            {
                Assert.True(Attend(() => Detectes.Count > 0, _ms), "aucun appareil détecté");
                return (BraveRenStation)Detectes[0];
            }

            /// <summary>
            /// Closes the manager, then detaches both handlers, so the singleton keeps no reference
            /// to this window for later tests.
            /// </summary>
            public void Dispose()
            {
                WOGestionnaireAppareil.Instance.FermeGestionnaire();
                WOGestionnaireAppareil.Instance.AppareilDetecte -= EventAppareilDetecte;
                WOGestionnaireAppareil.Instance.AppareilDeconnecte -= EventAppareilDeconnecte;
            }
        }

        /// <summary>
        /// Polls _condition every 50 ms until it holds or _ms have passed. The condition is checked
        /// before the deadline, so one that turns true at the last moment still counts. The
        /// deadline is compared through a difference, which stays correct when
        /// Environment.TickCount wraps. For example, with t_fin = int.MinValue + 10 and TickCount =
        /// int.MaxValue - 5, the difference wraps to -16 and waiting goes on.
        /// </summary>
        private static bool Attend(Func<bool> _condition, int _ms)
        {
            int t_fin = Environment.TickCount + _ms;
            while (!_condition())
            {
                if (Environment.TickCount - t_fin > 0)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>What the window shows for a sensor's first input (its unit), or NaN before any frame.</summary>
        private static double Affiche(BraveRenCapteurStation _capteur)
        {
            WOEntreeCapteur t_entree = _capteur.Entrees[0];
            // Lecture is held in the fundamental unit; RetourneValeur converts it to the
            // quantity's display unit, the inverse of RetourneValeurFondamentale.
            return t_entree.Grandeur.RetourneValeur(t_entree.Lecture);
        }

        /// <summary>
        /// Waits up to 20 s until the station lists exactly _nombre sensors, none of them null.
        /// Each poll takes a fresh array, so the array returned is the one that passed.
        /// </summary>
        private static BraveRenCapteurStation[] Capteurs(BraveRenStation _appareil, int _nombre)
        {
            BraveRenCapteurStation[] t_capteurs = null;
            Assert.True(Attend(() => (t_capteurs = _appareil.Capteurs.ToArray()).All(c => c != null) && t_capteurs.Length == _nombre, 20000),
                "capteurs non créés");
            return t_capteurs;
        }

        // Each meter, chosen by its combo text, is found on the simulator's port and connected with the
        // sensors its frames name; what the window shows follows the meter's display (a ramp on the
        // upper display, a constant temperature on the lower one where there is one), in its unit.
        [Theory]
        [InlineData("LUTRON PH-207", "--modele ph207 --mesure pH", 4.0, 0.1, 0.01, "PH", "")]
        [InlineData("LUTRON PH-207", "--modele ph207 --mesure mV", 100.0, 20.0, 1.0, "Voltmètre", "mV")]
        [InlineData("LUTRON YK-2001PH", "--modele yk2001 --mesure mS", 2.0, 0.1, 0.01, "Conductimètre", "mS")]
        [InlineData("LUTRON YK-2001PH", "--modele yk2001 --mesure mV", -500.0, 20.0, 1.0, "Voltmètre", "mV")]
        [InlineData("LUTRON DO-5519", "--modele do5519 --oxygene dissous", 6.0, 0.1, 0.1, "Oxymetre,Temperature", "mg/L")]
        [InlineData("LUTRON DO-5519", "--modele do5519 --oxygene air", 20.0, 0.1, 0.1, "Oxymetre,Temperature", "%")]
        public void Metre_ChoisiParSonNom_EstConnecteEtSuitLeFlux(string _nom, string _options,
            double _depart, double _pente, double _resolution, string _capteurs, string _unite)
        {
            // Taken before the simulator starts, so the bound on the first reading allows for the
            // whole start-up time.
            int t_debut = Environment.TickCount;
            // Formatted invariantly so that 0.1 is written "0.1" whatever the culture, giving e.g.
            // "0=rampe:4:0.1" for the first row. Input 1 is held at 21.5.
            string t_rampe = FormattableString.Invariant($"0=rampe:{_depart}:{_pente}");
            using (SimulateurHelper t_simulateur = new SimulateurHelper("lutron",
                _options.Split(' ').Concat(new[] { "--signal", t_rampe, "--signal", "1=21.5" }).ToArray()))
            using (Fenetre t_fenetre = new Fenetre())
            {
                // Chooses the meter by the text the window's combo shows, which starts the search
                // for it.
                WOGestionnaireAppareil.Instance.ChargeDLLAppareilManuel(_nom);
                BraveRenStation t_appareil = t_fenetre.Connecte(30000);
                Assert.Equal(E_EtatAppareil.OK, t_appareil.EtatAppareil);
                // The simulator's port must now be held by the manager.
                Assert.True(WOGestionnaireAppareil.Instance.IsPortComUtilise(t_simulateur.Port));

                // The sensors must come in this order. The unit checked is the symbol of the first
                // input, which is empty for pH.
                string[] t_noms = _capteurs.Split(',');
                BraveRenCapteurStation[] t_capteurs = Capteurs(t_appareil, t_noms.Length);
                Assert.Equal(t_noms, t_capteurs.Select(c => c.NomCapteur).ToArray());
                Assert.Equal(_unite, t_capteurs[0].Entrees[0].Grandeur.SymboleUnite);

                // NaN never compares >= to _depart, so this waits for the first frame.
                Assert.True(Attend(() => Affiche(t_capteurs[0]) >= _depart, 5000), "pas de lecture");
                double t_lecture1 = Affiche(t_capteurs[0]);
                int t_temps1 = Environment.TickCount;
                // The ramp has risen for at most the time since t_debut plus one second. For pH
                // starting at 4.0, 10 s after t_debut the reading must lie between 4.0 and 5.1.
                Assert.InRange(t_lecture1, _depart, _depart + _pente * ((t_temps1 - t_debut) / 1000.0 + 1));
                Thread.Sleep(3000);
                double t_lecture2 = Affiche(t_capteurs[0]);
                // The rise expected over the sleep, at _pente a second. For pH, about 3 s gives
                // 0.3, accepted within 0.8 of a second's rise plus two display steps, so 0.3 ± 0.1
                // (0.08 + 0.02). For mV the rise is 60 ± 18.
                double t_attendu = _pente * (Environment.TickCount - t_temps1) / 1000.0;
                Assert.InRange(t_lecture2 - t_lecture1, t_attendu - _pente * 0.8 - 2 * _resolution, t_attendu + _pente * 0.8 + 2 * _resolution);
                // Only the DO-5519 has a second sensor, its temperature on the lower display, held
                // at the simulator's 21.5.
                if (t_capteurs.Length > 1)
                    Assert.Equal(21.5, Affiche(t_capteurs[1]), 6);
            }
        }

        // The DO-5519's timed acquisition records what the meter displays once a second, with
        // whole-second times, for the set duration; a duration under 30 s is refused.
        [Fact]
        public void DO5519_AcquisitionTemporelle_EnregistreLeFluxChaqueSeconde()
        {
            using (SimulateurHelper t_simulateur = new SimulateurHelper("lutron", "--modele", "do5519",
                "--signal", "0=rampe:6:0.1", "--signal", "1=21.5"))
            using (Fenetre t_fenetre = new Fenetre())
            {
                WOGestionnaireAppareil.Instance.ChargeDLLAppareilManuel("LUTRON DO-5519");
                BraveRenCapteurStation[] t_capteurs = Capteurs(t_fenetre.Connecte(30000), 2);
                WOEntreeCapteur t_oxygene = t_capteurs[0].Entrees[0], t_temperature = t_capteurs[1].Entrees[0];

                // A duration of 10, under the 30 s floor, must be refused inside
                // ExecuteAcquisition. The handler is attached first so the message is caught, and
                // the acquisition must end NonValidee without the manager running.
                WOAcquisitionTemporelle t_courte = new WOAcquisitionTemporelle(10, 1000000000L, null, false);
                t_courte.AjouteEntreeCapteur(t_oxygene);
                string t_refus = null;
                t_courte.AcquisitionNonValidee += (s, a) => t_refus = a.Message;
                WOGestionnaireAppareil.Instance.ExecuteAcquisition(t_courte);
                Assert.NotNull(t_refus);
                Assert.Equal(E_EtatAcquisition.NonValidee, t_courte.EtatAcquisition);
                Assert.False(WOGestionnaireAppareil.Instance.AcquisitionEnCours);

                // A valid 30 s acquisition of both inputs; the manager must report it running as
                // soon as it is launched.
                WOAcquisitionTemporelle t_acquisition = new WOAcquisitionTemporelle(30, 1000000000L, null, false);
                t_acquisition.AjouteEntreeCapteur(t_oxygene);
                t_acquisition.AjouteEntreeCapteur(t_temperature);
                WOGestionnaireAppareil.Instance.ExecuteAcquisition(t_acquisition);
                Assert.True(WOGestionnaireAppareil.Instance.AcquisitionEnCours);
                // Waits for the finished state first, then up to 5 s more for the manager to clear
                // its flag.
                Assert.True(Attend(() => t_acquisition.EtatAcquisition == E_EtatAcquisition.Finie, 90000), "acquisition non finie");
                Assert.True(Attend(() => !WOGestionnaireAppareil.Instance.AcquisitionEnCours, 5000));

                double[] t_temps = t_oxygene.Mesures.Temps.ToArray();
                double[] t_valeurs = t_oxygene.Mesures.Valeurs.Select(v => t_oxygene.Grandeur.RetourneValeur(v)).ToArray();
                // About one point a second over 30 s: 26 to 32 points, the first at 0 and the last
                // between 28 and 31, with the temperature sampled at exactly the same times.
                Assert.InRange(t_temps.Length, 26, 32);
                Assert.Equal(t_temps, t_temperature.Mesures.Temps.ToArray());
                Assert.Equal(0, t_temps[0]);
                Assert.InRange(t_temps[t_temps.Length - 1], 28, 31);
                // Every time must be a whole second and every step 0 to 2 s, and the rising ramp
                // must never read lower than the point before.
                for (int i = 1; i < t_temps.Length; i++)
                {
                    Assert.Equal(Math.Round(t_temps[i]), t_temps[i]);
                    Assert.InRange(t_temps[i] - t_temps[i - 1], 0, 2);
                    Assert.True(t_valeurs[i] >= t_valeurs[i - 1]);
                }
                // The slope from end to end must match the ramp's 0.1 a second. For example, 6.0
                // at 0 s to 8.9 at 29 s gives 2.9 / 29 = 0.1, inside 0.08 to 0.12.
                double t_pente = (t_valeurs[t_valeurs.Length - 1] - t_valeurs[0]) / (t_temps[t_temps.Length - 1] - t_temps[0]);
                Assert.InRange(t_pente, 0.08, 0.12);
                Assert.All(t_temperature.Mesures.Valeurs, v => Assert.Equal(21.5, t_temperature.Grandeur.RetourneValeur(v), 6));
            }
        }

        // The port found cannot be opened again (DO-5519's base): the meter is left disconnected,
        // its port not taken.
        [Fact]
        public void PortQuiNeSOuvrePasLaisseLeMetreDeconnecte()
        {
            // The meter class is built directly and pointed at a port that cannot be opened.
            WORS232Station.WORS232WinStationClass t_metre = new WORS232Station.WORS232WinStationClass("LUTRONDO5519", "LUTRON", false);
            t_metre.SetNomPort("/dev/ttyUSB-absent");
            // Whatever InitialiseAppareil throws is ignored, because only the state it leaves
            // behind is checked.
            try { t_metre.InitialiseAppareil(); }
            catch (Exception) { }
            Assert.Equal(E_EtatAppareil.Deconnecte, t_metre.EtatAppareil);
            Assert.False(WOGestionnaireAppareil.Instance.IsPortComUtilise("/dev/ttyUSB-absent"));
        }

        // Choosing another meter stops the search in progress: the meter chosen first is not
        // connected when it is plugged in afterwards; the one chosen last is.
        [Fact]
        public void AutreChoix_ArreteLaRechercheEnCours()
        {
            // PH-207 is chosen with no simulator running, and half a second later DO-5519 is
            // chosen. A PH-207 simulator started afterwards must go undetected for 10 s. Once that
            // simulator is disposed, a DO-5519 simulator must be found as LUTRONDO5519.
            using (Fenetre t_fenetre = new Fenetre())
            {
                WOGestionnaireAppareil.Instance.ChargeDLLAppareilManuel("LUTRON PH-207");
                Thread.Sleep(500);
                WOGestionnaireAppareil.Instance.ChargeDLLAppareilManuel("LUTRON DO-5519");
                using (new SimulateurHelper("lutron", "--modele", "ph207", "--signal", "0=7"))
                    Assert.False(Attend(() => t_fenetre.Detectes.Count > 0, 10000), "la recherche du PH-207 continue");
                using (new SimulateurHelper("lutron", "--modele", "do5519", "--signal", "0=7", "--signal", "1=20"))
                    Assert.Equal("LUTRONDO5519", t_fenetre.Connecte(30000).NomAppareil);
            }
        }

        // A meter that stops streaming is reported disconnected, not before, and its port is freed
        // (PH-207: four empty reads in a row; DO-5519: 3 s without data).
        [Theory]
        [InlineData("LUTRON PH-207", "ph207")]
        [InlineData("LUTRON DO-5519", "do5519")]
        public void Metre_QuiNEmetPlus_EstDeconnecte(string _nom, string _modele)
        {
            // The simulator is given 12 for --arret, and c_Arret is the same 12 s in milliseconds.
            // The meter must connect within 11 s, while it is still streaming.
            const int c_Arret = 12000;
            using (SimulateurHelper t_simulateur = new SimulateurHelper("lutron", "--modele", _modele, "--arret", "12",
                "--signal", "0=7", "--signal", "1=20"))
            {
                int t_debut = Environment.TickCount;
                using (Fenetre t_fenetre = new Fenetre())
                {
                    WOGestionnaireAppareil.Instance.ChargeDLLAppareilManuel(_nom);
                    WOAppareil t_appareil = t_fenetre.Connecte(c_Arret - 1000);
                    // The disconnection is awaited up to 20 s past c_Arret and must not come
                    // earlier than 12 s after t_debut. It must concern the device that was
                    // connected, and its port must be freed.
                    Assert.True(Attend(() => t_fenetre.Deconnectes.Count > 0, c_Arret + 20000), "pas de déconnexion");
                    Assert.True(Environment.TickCount - t_debut >= c_Arret, "déconnecté alors qu'il émettait");
                    Assert.Same(t_appareil, t_fenetre.Deconnectes[0]);
                    Assert.False(WOGestionnaireAppareil.Instance.IsPortComUtilise(t_simulateur.Port));
                }
            }
        }
    }
}
