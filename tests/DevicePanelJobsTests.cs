// The device jobs of the program's panels and acquisition paths, tried from behind the licence
// gate: no window is unlocked and no key is made. The device manager is started as the window's
// Load starts it with a key, and each test joins the classes as POFenetrePrincipale's handlers do
// (EventAppareilDetecte, EventBtnTempsClick, EventBtnStartClick, EventEtatAcquisitionModifie,
// EventAppareilDeconnecte, EventDemandeReconnexionAppareil...), against the device simulator
// (stubs/simulateur, Multimex family) playing one station. Dialogs are shown non-modally and
// their buttons clicked; those the program's own code opens modally are answered by a timer.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BraveRen;
using DaltaTec;
using Fensanix.Controles;
using Fensanix.Dialogues;
using PODonnees;
using POIHMBaseAppareil;
using POIHMBaseAppareil.Dialog;
using POParametres;
using Xunit;

namespace Fensanix.Tests
{
    [Collection("Appareils")]
    public class DevicePanelJobsTests
    {
        // Only the Multimex probes the ports, as the preferences allow.
        private const string c_Detection = "MuBrarenia=False;MuBrarenia2=False;BrareniaLab=False;BrareniaPortable=False";
        private const int c_Attente = 60000;
        private const BindingFlags Tous = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        #region Outils

        private static object Champ(object _objet, string _nom)
        {
            for (Type t_type = _objet.GetType(); t_type != null; t_type = t_type.BaseType)
            {
                FieldInfo t_champ = t_type.GetField(_nom, Tous);
                if (t_champ != null) return t_champ.GetValue(_objet);
            }
            throw new MissingFieldException(_nom);
        }

        private static object Appelle(object _objet, string _nom, params object[] _args)
        {
            for (Type t_type = _objet.GetType(); t_type != null; t_type = t_type.BaseType)
            {
                MethodInfo t_methode = t_type.GetMethods(Tous).FirstOrDefault(m => m.Name == _nom && m.GetParameters().Length == _args.Length);
                if (t_methode != null)
                {
                    try { return t_methode.Invoke(_objet, _args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            throw new MissingMethodException(_nom);
        }

        private static Image Ressource(string _nom)
        {
            return (Image)typeof(PODocument).Assembly.GetType("Fensanix.Properties.Resources").GetProperty(_nom, Tous).GetValue(null, null);
        }

        /// <summary>Waits for the condition while the window's thread (this one) handles its messages.</summary>
        private static void Attend(Func<bool> _condition, string _message)
        {
            Stopwatch t_chrono = Stopwatch.StartNew();
            while (!_condition())
            {
                Assert.True(t_chrono.ElapsedMilliseconds < c_Attente, _message);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static string Bin()
        {
            for (DirectoryInfo t_rep = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); t_rep != null; t_rep = t_rep.Parent)
                if (File.Exists(Path.Combine(t_rep.FullName, "bin", "WODynamiqueCOMMultimex.dll")))
                    return Path.Combine(t_rep.FullName, "bin");
            throw new FileNotFoundException("bin/WODynamiqueCOMMultimex.dll");
        }

        #endregion

        /// <summary>
        /// A Multimex station (the simulator) and what the main window holds for it: a document
        /// with its acquisition graph and spreadsheet, and the device panel the window puts in
        /// place on detection. The capsules are plugged through the simulator's --capsules file.
        /// </summary>
        private sealed class Banc : IDisposable
        {
            public readonly string FichierCapsules = Path.Combine(Path.GetTempPath(), "capsules" + Guid.NewGuid().ToString("N") + ".txt");
            public SimulateurHelper Simulateur;
            public readonly Form Fenetre = new Form();
            public readonly PODocument Document = new PODocument();
            public readonly POGrapheAcquisition Vue;
            public volatile POAppareilControl Panneau;
            public volatile WOAppareil Appareil;
            public volatile WOAppareil Deconnecte;

            public Banc(string _capsules, params string[] _signaux)
            {
                Vue = (POGrapheAcquisition)Document.Vues[0];
                Fenetre.Size = new Size(1100, 700);
                Control t_tableur = (Control)Document.Vues[1];
                t_tableur.Dock = DockStyle.Right;
                Vue.Dock = DockStyle.Fill;
                Fenetre.Controls.Add(Vue);
                Fenetre.Controls.Add(t_tableur);
                Fenetre.Show();
                Application.DoEvents();
                try
                {
                    WOGestionnaireAppareil.Instance.AppareilDetecte += EventAppareilDetecte;
                    WOGestionnaireAppareil.Instance.AppareilDeconnecte += EventAppareilDeconnecte;
                    Branche(_capsules, _signaux);
                    WOGestionnaireAppareil.Instance.Initialise(Bin(), c_Detection);
                    Attend(() => Capteur(0) != null, "station ou capsule non détectée");
                }
                catch
                {
                    Dispose();
                    throw;
                }
            }

            /// <summary>Plugs the station in (a new simulator) with these capsules and signals.</summary>
            public void Branche(string _capsules, params string[] _signaux)
            {
                Capsules(_capsules);
                Simulateur = new SimulateurHelper("multimex", new[] { "--capsules", FichierCapsules }.Concat(_signaux).ToArray());
            }

            /// <summary>Plugs/unplugs capsules on the running station ("0=80", or "" for none).</summary>
            public void Capsules(string _capsules)
            {
                File.WriteAllText(FichierCapsules + ".t", _capsules);
                if (File.Exists(FichierCapsules))
                    File.Delete(FichierCapsules);
                File.Move(FichierCapsules + ".t", FichierCapsules);
            }

            // As POFenetrePrincipale.EventAppareilDetecte: the panel is built on the window's
            // thread and replaces the previous one; the change of quantity deletes the series.
            private void EventAppareilDetecte(object _sender, WOEventGestionnaireDetectionArgs _e)
            {
                Fenetre.InvokeIfNeeded(delegate(WOAppareil _appareil)
                {
                    POAppareilControl t_ctrl = POFabricationAppareilControl.CreeAppareilControl(_appareil);
                    t_ctrl.Location = new Point(700, 5);
                    t_ctrl.Size = new Size(337, 87);
                    t_ctrl.Parent = Fenetre;
                    t_ctrl.ChangeGrandeurEntree += (s, a) => Document.SupprimeSerie_Entree(a.Entree);
                    if (Panneau != null)
                        Fenetre.Controls.Remove(Panneau);
                    Panneau = t_ctrl;
                    Panneau.CreateControl();
                    Panneau.BringToFront();
                    Panneau.Show();
                }, _e.m_Appareil);
                // EventRetireCapteur: the series of a removed sensor are locked
                ((BraveRenStation)_e.m_Appareil).EventCapteurRetire += (s, a) =>
                {
                    foreach (WOEntreeCapteur t_entree in a.m_Capteur.Entrees)
                        Document.VerrouilleSerie_Entree(t_entree);
                };
                Appareil = _e.m_Appareil;
            }

            private void EventAppareilDeconnecte(object _sender, WOEventGestionnaireDetectionArgs _e)
            {
                Deconnecte = _e.m_Appareil;
            }

            /// <summary>The sensor control of the panel's slot, if a capsule is in it.</summary>
            public POCapteurControl Capteur(int _connexion)
            {
                POAppareilControl t_panneau = Panneau;
                if (t_panneau == null)
                    return null;
                POElementControl[] t_elements = (POElementControl[])Champ(t_panneau, "m_ElementControls");
                POCapteurControl t_ctrl = t_elements == null ? null : t_elements[_connexion] as POCapteurControl;
                return t_ctrl != null && t_ctrl.Capteur != null ? t_ctrl : null;
            }

            public void Dispose()
            {
                WOGestionnaireAppareil.Instance.AppareilDetecte -= EventAppareilDetecte;
                WOGestionnaireAppareil.Instance.AppareilDeconnecte -= EventAppareilDeconnecte;
                // The manager's threads may be waiting for this thread: it keeps handling messages.
                Thread t_ferme = new Thread(WOGestionnaireAppareil.Instance.FermeGestionnaire);
                t_ferme.Start();
                while (!t_ferme.Join(20))
                    Application.DoEvents();
                if (Simulateur != null)
                    Simulateur.Dispose();
                Fenetre.Dispose();
                File.Delete(FichierCapsules);
            }
        }

        [Fact]
        public void LePanneauDeLaStationSuitSesCapsules()
        {
            using (Banc t_banc = new Banc("0=179"))
            {
                POAppareilControl t_panneau = t_banc.Panneau;
                Assert.Equal("POIHMZenlavex.POAppareilZenlavex", t_panneau.GetType().FullName);
                Assert.Same(t_banc.Appareil, t_panneau.Appareil);
                Assert.Same(t_banc.Appareil, POFabricationAppareilControl.AppareilConnecte);
                Assert.Same(t_panneau, POFabricationAppareilControl.AppareilControl);

                // One sensor control for the capsule on C1, with its picture; C2 stays empty
                POCapteurControl t_capteur = t_banc.Capteur(0);
                Assert.Null(t_banc.Capteur(1));
                Assert.Equal("Température 100°C", t_capteur.Capteur.NomCapteur);
                Assert.True(t_capteur.Visible);
                WOEntreeCapteur t_entree = t_capteur.Capteur.Entrees[0];
                Assert.Equal(new[] { t_entree }, POFabricationAppareilControl.Entrees);
                Assert.NotNull(((Control)Champ(t_capteur, "m_BtnElement")).BackgroundImage);
                POEntreeParametres t_parametres = POFabricationAppareilControl.GetParamatresEntree(t_entree.NomEntree);
                Assert.Same(t_entree, t_parametres.Entree);
                Assert.NotNull(t_parametres.ImageCapteurControl);
                Assert.NotNull(t_parametres.ImageCible);

                // The Matériel menu items of the input
                Assert.Equal(new[] { "Vu-mètre", "Caler à ...", "Etalonner" },
                    POFabricationAppareilControl.GetMenuItemEntree(t_entree.NomEntree).Select(i => i.Text));

                // Unplugged, the slot is emptied; another capsule plugged gets its own control
                t_banc.Capsules("");
                Attend(() => t_banc.Capteur(0) == null, "capsule non retirée");
                Assert.Empty(POFabricationAppareilControl.Entrees);
                Assert.Null(POFabricationAppareilControl.GetParamatresEntree(t_entree.NomEntree));
                t_banc.Capsules("0=80");
                Attend(() => t_banc.Capteur(0) != null, "capsule non ajoutée");
                Assert.IsType<POVoltmetreControlSimple>(t_banc.Capteur(0));
                Assert.Equal("Voltmètre 6V", t_banc.Capteur(0).Capteur.NomCapteur);
                Assert.Same(t_banc.Capteur(0).Capteur.Entrees[0], POFabricationAppareilControl.Entrees.Single());
            }
        }

        [Fact]
        public void LaBoiteDeProprietesMontreLAppareil()
        {
            using (Banc t_banc = new Banc("0=179"))
            using (Form t_boite = (Form)Activator.CreateInstance(t_banc.Panneau.GetType().Assembly.GetType("POIHMZenlavex.Dialogs.POAppareilProperties")))
            {
                // As POAppareilZenlavex.AfficheBoitePropriete, shown non-modally
                t_boite.GetType().GetProperty("Appareil").SetValue(t_boite, t_banc.Panneau, null);
                t_boite.Show();
                Application.DoEvents();
                Assert.Equal("Multimex", ((Label)Champ(t_boite, "m_LblAppareil")).Text);
                Assert.Equal("Métrodis", ((Label)Champ(t_boite, "m_LblConstructeur")).Text);
                Assert.Equal("Version de la ROM : -2.05", ((Label)Champ(t_boite, "m_LblVersion")).Text);
                Assert.NotNull(((PictureBox)Champ(t_boite, "m_PBImageZenlavex")).Image);
            }
        }
    }
}
