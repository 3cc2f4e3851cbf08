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

        /// <summary>
        /// Answers the modal dialogs the program's own code opens: a WinForms timer ticks in their
        /// modal loop; each dialog gets the next answer (none left: cancelled), each message box
        /// is answered with ReponseMessage. Past a minute every modal form is aborted.
        /// </summary>
        private sealed class Repondeur : IDisposable
        {
            private readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer();
            private readonly Queue<Action<Form>> m_Reponses;
            private readonly HashSet<Form> m_Vus = new HashSet<Form>();
            private readonly Stopwatch m_Chrono = Stopwatch.StartNew();
            public readonly List<string> Vus = new List<string>();
            public DialogResult ReponseMessage = DialogResult.OK;

            public Repondeur(params Action<Form>[] _reponses)
            {
                m_Reponses = new Queue<Action<Form>>(_reponses);
                m_Timer.Interval = 50;
                m_Timer.Tick += EventTick;
                m_Timer.Start();
            }

            private void EventTick(object _sender, EventArgs _args)
            {
                foreach (Form t_form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!t_form.Modal || !t_form.Visible || t_form.IsDisposed || !m_Vus.Add(t_form))
                        continue;
                    if (t_form.GetType().Name == "MessageBoxForm")
                    {
                        Vus.Add((string)Champ(t_form, "msgbox_text"));
                        Button[] t_boutons = (Button[])Champ(t_form, "buttons");
                        Button t_bouton = t_boutons.FirstOrDefault(b => b != null && b.DialogResult == ReponseMessage) ?? t_boutons.First(b => b != null);
                        t_form.BeginInvoke((Action)t_bouton.PerformClick);
                        continue;
                    }
                    Vus.Add(t_form.GetType().Name);
                    Action<Form> t_reponse = m_Reponses.Count > 0 ? m_Reponses.Dequeue() : (f => f.DialogResult = DialogResult.Cancel);
                    t_form.BeginInvoke((Action)(() => t_reponse(t_form)));
                }
                if (m_Chrono.ElapsedMilliseconds > c_Attente)
                    foreach (Form t_form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        t_form.DialogResult = DialogResult.Abort;
            }

            public void Dispose()
            {
                m_Timer.Stop();
                m_Timer.Dispose();
            }
        }

        private static void Clic(Form _form, string _bouton)
        {
            ((Button)Champ(_form, _bouton)).PerformClick();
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

            /// <summary>
            /// A time series on the abscissa, as the clock dropped on the abscissa target makes it:
            /// the panel's time dialog (shown non-modally, its boxes typed in, OK), then the series.
            /// </summary>
            public POSerieTemps SerieTemps(long _nombre, int _intervalleMs, bool _boucle)
            {
                POBtnAffectationAbscisse t_cible = (POBtnAffectationAbscisse)Champ(Vue, "m_BtnAbscisse");
                using (PODlgParametresTemps t_dlg = POFabricationAppareilControl.AppareilControl.ObtientBoiteParametresAcquisitionTemporelle(t_cible.TempsParametres ?? new POTempsParametres()))
                {
                    t_dlg.Show();
                    if (_boucle)
                    {
                        // a loop has 200 points: its duration (s) gives the interval
                        ((CheckBox)Champ(t_dlg, "m_chkBoucle")).Checked = true;
                        ((TextBox)Champ(t_dlg, "m_TxtBoxDureeTotale")).Text = (199 * _intervalleMs / 1000.0).ToString();
                    }
                    else
                    {
                        ((TextBox)Champ(t_dlg, "m_TxtBoxNbPoint")).Text = _nombre.ToString();
                        ((TextBox)Champ(t_dlg, "m_TxtBoxIntervalle")).Text = (_intervalleMs * 1000).ToString();
                    }
                    Clic(t_dlg, "buttonOK");
                    Assert.Equal(DialogResult.OK, t_dlg.DialogResult);
                    Assert.Equal(_intervalleMs * 1000000L, t_dlg.TpsParametres.IntervalleAcquisition);
                    Assert.Equal(_nombre, t_dlg.TpsParametres.NombreMesures);
                    Assert.Equal(_boucle, t_dlg.TpsParametres.AcquisitionEnBoucle);
                    POSerieTemps t_serie = new POSerieTemps(t_dlg.TpsParametres);
                    t_serie.ImageCible = Ressource("CibleTemps");
                    Appelle(t_cible, "OnSerieCreer", t_serie, t_dlg.TpsParametres);
                    return t_serie;
                }
            }

            public POBtnAffectationOrdonnee CibleOrdonnee()
            {
                return ((List<POBoutonSerie>)Champ(Vue, "m_BtnOrdonnees")).OfType<POBtnAffectationOrdonnee>().Single();
            }

            /// <summary>The sensor of a slot dragged onto the ordinate target: its series.</summary>
            public POSerieEntreeCapteur SerieCapteur(int _connexion)
            {
                string t_glisse = (string)Appelle(Capteur(_connexion), "GetNomEntreeDragDrop");
                POBtnAffectationOrdonnee t_cible = CibleOrdonnee();
                t_cible.EventDragDrop(t_cible, new DragEventArgs(new DataObject(DataFormats.Text, t_glisse), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                return Document.Series.OfType<POSerieEntreeCapteur>().Last();
            }

            /// <summary>
            /// A calculated channel dropped on the ordinate target: its dialog (non-modal, the
            /// name and formula typed, OK), then the series.
            /// </summary>
            public POSerieVoieCalculee SerieCalculee(string _nom, string _formule)
            {
                using (PODlgParametresCapteurCalcule t_dlg = new PODlgParametresCapteurCalcule())
                {
                    t_dlg.Series = Document.Series;
                    t_dlg.Show();
                    ((TextBox)Champ(t_dlg, "m_TxtFormule")).Text = _formule;
                    ((TextBox)Champ(t_dlg, "m_TxtNomVoie")).Text = _nom;
                    ((TextBox)Champ(t_dlg, "m_TxtValeurMinimum")).Text = "-20";
                    ((TextBox)Champ(t_dlg, "m_TxtValeurMaximum")).Text = "20";
                    Clic(t_dlg, "m_BtnOK");
                    Assert.Equal(DialogResult.OK, t_dlg.DialogResult);
                    POSerieVoieCalculee t_serie = new POSerieVoieCalculee(t_dlg.Parametres);
                    t_serie.ImageCible = Ressource("CibleCalcule");
                    Appelle(CibleOrdonnee(), "OnSerieCreer", t_serie, t_dlg.Parametres);
                    return t_serie;
                }
            }

            public readonly List<E_EtatAcquisition> Etats = new List<E_EtatAcquisition>();

            /// <summary>
            /// The start button (EventBtnStartClick) for a timed acquisition: prepared by the
            /// acquisition graph, begun by the document, run by the manager; its states handled
            /// as EventEtatAcquisitionModifie handles them.
            /// </summary>
            public WOAcquisitionTemporelle DemarreAcquisition()
            {
                WOAcquisitionTemporelle t_acquisition = (WOAcquisitionTemporelle)Vue.PrepareAcquisition();
                Assert.True(Document.CommenceAcquisition(t_acquisition, Vue.ObtientListeSeriesAcquisition()));
                t_acquisition.EtatModifie += (s, e) =>
                {
                    if (e.NouvelEtat == E_EtatAcquisition.Validee)
                        Document.MetAJourSerieTemps(t_acquisition);
                    if (e.NouvelEtat == E_EtatAcquisition.Interrompue || e.NouvelEtat == E_EtatAcquisition.Finie)
                        Document.FinAcquisition(t_acquisition);
                    lock (Etats)
                        Etats.Add(e.NouvelEtat);
                };
                t_acquisition.AcquisitionNonValidee += (s, e) => { throw new InvalidOperationException(e.Message); };
                t_acquisition.AfficheMesures += Document.EventMetAJourMesures;
                WOGestionnaireAppareil.Instance.ExecuteAcquisition(t_acquisition);
                return t_acquisition;
            }

            public bool Etat(E_EtatAcquisition _etat)
            {
                lock (Etats)
                    return Etats.Contains(_etat);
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

            /// <summary>
            /// The station is unplugged first, while this thread keeps handling the messages the
            /// manager's threads wait for, so that the background loop ends on the lost station
            /// (closing the manager does not wait for it); then the manager is closed, and the
            /// light mode's registry (no connected device) is given back to the next tests.
            /// </summary>
            public void Dispose()
            {
                if (Simulateur != null)
                    Simulateur.Dispose();
                for (Stopwatch t_chrono = Stopwatch.StartNew(); Appareil != null && Deconnecte != Appareil && t_chrono.ElapsedMilliseconds < c_Attente; Thread.Sleep(20))
                    Application.DoEvents();
                WOGestionnaireAppareil.Instance.AppareilDetecte -= EventAppareilDetecte;
                WOGestionnaireAppareil.Instance.AppareilDeconnecte -= EventAppareilDeconnecte;
                WOGestionnaireAppareil.Instance.FinAcquisitionFond -= Vue.Graphe.EventFinAcquisitionFond;
                Thread t_ferme = new Thread(WOGestionnaireAppareil.Instance.FermeGestionnaire);
                t_ferme.Start();
                while (!t_ferme.Join(20))
                    Application.DoEvents();
                foreach (string t_champ in new[] { "m_AppareilConnecte", "m_AppareilControl" })
                    typeof(POFabricationAppareilControl).GetField(t_champ, Tous).SetValue(null, null);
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

                // The Matériel menu items of the input; its vu-meter opened and closed
                List<POTSMenuItemEntreeCapteur> t_menu = POFabricationAppareilControl.GetMenuItemEntree(t_entree.NomEntree);
                Assert.Equal(new[] { "Vu-mètre", "Caler à ...", "Etalonner" }, t_menu.Select(i => i.Text));
                Assert.All(t_menu, i => Assert.Same(t_entree, i.Entree));
                t_menu[0].PerformClick();
                using (Form t_vueMetre = Application.OpenForms.OfType<RALBEREN.WOVueMetreView>().Single())
                    t_vueMetre.Close();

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
        public void UnCapteurGlisseSurLOrdonneeDevientUneSerieQueSonChangementDeGrandeurSupprime()
        {
            using (Banc t_banc = new Banc("0=80", "--signal", "0=2.5"))
            {
                t_banc.SerieTemps(20, 50, false);
                WOEntreeCapteurModifiable t_entree = (WOEntreeCapteurModifiable)t_banc.Capteur(0).Capteur.Entrees[0];
                POSerieEntreeCapteur t_serie = t_banc.SerieCapteur(0);
                Assert.Same(t_entree, t_serie.Entree);
                Assert.Equal("Tension électrique", t_serie.Grandeur.NomGrandeur);
                Assert.Same(t_banc.Document.Series.OfType<POSerieTemps>().Single(), t_serie.SerieAbscisse);
                Assert.Contains(((List<POBoutonSerie>)Champ(t_banc.Vue, "m_BtnOrdonnees")), b => b.Serie == t_serie);

                // Matériel › the voltmeter › "Changer de grandeur..." : 0..5 V becomes 0..1000 hPa
                POTSMenuItemEntreeCapteur t_item = POFabricationAppareilControl.GetMenuItemEntree(t_entree.NomEntree).Single(i => i.Text == "Changer de grandeur...");
                using (new Repondeur(f =>
                {
                    ((ComboBox)Champ(f, "m_CmbGrandeur")).SelectedItem = "Pression";
                    ((NumericUpDown)Champ(f, "m_NumTensionBasse")).Value = 0;
                    ((NumericUpDown)Champ(f, "m_NumTensionHaute")).Value = 5;
                    ((NumericUpDown)Champ(f, "m_NumValeurBasse")).Value = 0;
                    ((NumericUpDown)Champ(f, "m_NumValeurHaute")).Value = 100000;
                    Clic(f, "m_BtnOK");
                }))
                    t_item.PerformClick();

                Assert.DoesNotContain(t_serie, t_banc.Document.Series);
                Assert.DoesNotContain(((List<POBoutonSerie>)Champ(t_banc.Vue, "m_BtnOrdonnees")), b => b.Serie == t_serie);
                Assert.Equal("Pression", t_entree.Grandeur.NomGrandeur);
                // dragged again, the input gives a pressure series
                POSerieEntreeCapteur t_pression = t_banc.SerieCapteur(0);
                Assert.Equal("Pression", t_pression.Grandeur.NomGrandeur);
                Assert.True(t_pression.ParametresEntree.EntreeModifiee);
                Assert.Equal(5, t_pression.ParametresEntree.ValeurHauteTension);
            }
        }

        [Fact]
        public void LAffichageDirectSuitLaLectureEtLeCalageLaDecale()
        {
            // Voltmètre 6 V (-6..6 V on 10 bits): 2.5 V is read as count 725, i.e. 2.496 V
            const double c_Lecture = -6 + 12 * 725 / 1024.0;
            using (Banc t_banc = new Banc("0=80", "--signal", "0=2.5"))
            {
                t_banc.SerieTemps(20, 50, false);
                POCapteurControl t_capteur = t_banc.Capteur(0);
                WOEntreeCapteur t_entree = t_capteur.Capteur.Entrees[0];
                t_banc.SerieCapteur(0);

                // The sensor control's value and bar
                TextBox t_valeur = (TextBox)Champ(t_capteur, "m_TextBoxValueCapteur");
                Attend(() => t_valeur.Text == t_entree.Grandeur.RetourneValeurUniteString(c_Lecture), "valeur du capteur non affichée");
                Assert.Equal(70, ((ProgressBar)Champ(t_capteur, "m_ProgressBar")).Value);

                // The live cross of the acquisition graph, at the reading on the curve's scale
                Fensanix.AfficheGraphe.POAfficheGraphe t_graphe = t_banc.Vue.Graphe;
                System.Collections.IList t_croix = (System.Collections.IList)Champ(t_graphe, "m_PointsEnCours");
                Attend(() => t_croix.Count == 1, "pas de croix sur le graphe d'acquisition");
                Fensanix.AfficheGraphe.Courbes.POBaseCourbe t_courbe = ((IList<Fensanix.AfficheGraphe.Courbes.POBaseCourbe>)Champ(t_graphe, "m_Courbes"))[0];
                Assert.InRange(t_courbe.Echelle.ConvertToGrandeur((Point)Champ(t_croix[0], "m_Point")).Y, c_Lecture - 0.1, c_Lecture + 0.1);

                // Matériel › Vu-mètre: the view shows the reading, its settings set the
                // precision and the manager's refresh period
                List<POTSMenuItemEntreeCapteur> t_menu = POFabricationAppareilControl.GetMenuItemEntree(t_entree.NomEntree);
                t_menu.Single(i => i.Text == "Vu-mètre").PerformClick();
                using (RALBEREN.WOVueMetreView t_vueMetre = Application.OpenForms.OfType<RALBEREN.WOVueMetreView>().Single())
                {
                    Assert.True(t_vueMetre.IsOK);
                    Attend(() => t_vueMetre.VueMetre.Valeur == Math.Round(c_Lecture, t_entree.Grandeur.Precision), "vu-mètre sans la lecture");
                    using (new Repondeur(f =>
                    {
                        ((NumericUpDown)Champ(f, "m_NUDPrecision")).Value = 3;
                        ((NumericUpDown)Champ(f, "m_NUDFluide")).Value = 200;
                        Clic(f, "m_BtnOK");
                    }))
                        ((Button)Champ(t_vueMetre.VueMetre, "m_BtnReglage")).PerformClick();
                    Assert.Equal(200, WOGestionnaireAppareil.Instance.VuMetreRafraichissement);
                    Attend(() => t_vueMetre.VueMetre.Valeur == Math.Round(c_Lecture, 3), "précision du vu-mètre non appliquée");
                    t_vueMetre.Close();
                }
                WOGestionnaireAppareil.Instance.VuMetreRafraichissement = 40;

                // Matériel › Caler à 3 V: the live reading then shows 3 V; RAZ gives it back
                using (new Repondeur(f =>
                {
                    ((NumericUpDown)Champ(f, "m_NumDown")).Value = 3;
                    Clic(f, "m_BtnCaler");
                    Clic(f, "m_BtnOK");
                }))
                    t_menu.Single(i => i.Text == "Caler à ...").PerformClick();
                Attend(() => t_valeur.Text == t_entree.Grandeur.RetourneValeurUniteString(3), "lecture non calée");
                Assert.Equal(3, t_entree.Lecture, 9);
                using (new Repondeur(f =>
                {
                    Clic(f, "m_BtnRAZ");
                    Clic(f, "m_BtnOK");
                }))
                    t_menu.Single(i => i.Text == "Caler à ...").PerformClick();
                Assert.Equal(0, t_entree.Decalage);
                Attend(() => t_valeur.Text == t_entree.Grandeur.RetourneValeurUniteString(c_Lecture), "calage non remis à zéro");
            }
        }

        /// <summary>The simulator's ramp -5 V + 2 V/s read every _dt s from the start (times
        /// _facteur), within a count of the 6 V voltmeter.</summary>
        private static void VerifieRampe(IList<double> _temps, IList<double> _valeurs, int _nombre, double _dt, double _facteur)
        {
            Assert.Equal(_nombre, _temps.Count);
            Assert.Equal(_nombre, _valeurs.Count);
            for (int t_k = 0; t_k < _nombre; t_k++)
            {
                Assert.Equal(t_k * _dt, _temps[t_k], 9);
                Assert.InRange(_valeurs[t_k], _facteur * (-5 + 2 * _dt * t_k) - 12 / 1024.0 * Math.Abs(_facteur), _facteur * (-5 + 2 * _dt * t_k) + 12 / 1024.0 * Math.Abs(_facteur));
            }
        }

        [Fact]
        public void LAcquisitionTemporelleRemplitLesSeriesDuGrapheEtLaVoieCalculeeLesSuit()
        {
            using (Banc t_banc = new Banc("0=80", "--signal", "0=rampe:-5:2"))
            {
                POSerieTemps t_temps = t_banc.SerieTemps(30, 50, false);
                POSerieEntreeCapteur t_tension = t_banc.SerieCapteur(0);
                POSerieVoieCalculee t_double = t_banc.SerieCalculee("D", "2*" + t_tension.Nom);

                t_banc.DemarreAcquisition();
                Attend(() => t_banc.Etat(E_EtatAcquisition.Finie), "acquisition non finie");
                Attend(() => !WOGestionnaireAppareil.Instance.AcquisitionEnCours, "le gestionnaire reste en acquisition");

                Assert.Equal(new[] { E_EtatAcquisition.Validee, E_EtatAcquisition.EnCours, E_EtatAcquisition.Finie }, t_banc.Etats.ToArray());
                VerifieRampe(t_temps.Valeurs, t_tension.Valeurs, 30, 0.05, 1);
                VerifieRampe(t_temps.Valeurs, t_double.Valeurs, 30, 0.05, 2);
            }
        }

        [Fact]
        public void LAcquisitionEnBoucleRepartAZeroJusquALArret()
        {
            using (Banc t_banc = new Banc("0=80", "--signal", "0=rampe:-5:2"))
            {
                POSerieTemps t_temps = t_banc.SerieTemps(200, 10, true);
                POSerieEntreeCapteur t_tension = t_banc.SerieCapteur(0);

                WOAcquisitionTemporelle t_acquisition = t_banc.DemarreAcquisition();
                int t_passages = 0;
                t_acquisition.NouvelleAcquisition += (s, e) => Interlocked.Increment(ref t_passages);
                int t_plusGrand = 0;
                Attend(() => { t_plusGrand = Math.Max(t_plusGrand, t_tension.Valeurs.Count); return t_passages >= 2; }, "la boucle ne repart pas");
                Assert.InRange(t_plusGrand, 50, 200);
                Attend(() => t_tension.Valeurs.Count < t_plusGrand, "séries non remises à zéro au passage suivant");
                Assert.False(t_banc.Etat(E_EtatAcquisition.Finie));
                Assert.True(WOGestionnaireAppareil.Instance.AcquisitionEnCours);

                // Stop (the start button during an acquisition): the loop ends after its pass
                WOGestionnaireAppareil.Instance.ArreteAcquisition();
                Attend(() => t_banc.Etat(E_EtatAcquisition.Finie), "boucle non arrêtée");
                Attend(() => !WOGestionnaireAppareil.Instance.AcquisitionEnCours, "le gestionnaire reste en acquisition");
                Attend(() => t_banc.Appareil.EtatAppareil == E_EtatAppareil.OK, "station non rendue");
                // each pass started the series again: they hold the last pass, the ramp from its start
                VerifieRampe(t_temps.Valeurs, t_tension.Valeurs, 200, 0.01, 1);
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
