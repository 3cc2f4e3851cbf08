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

        /// <summary>
        /// Answers the modal dialogs the program's own code opens: a WinForms timer ticks in their
        /// modal loop; each dialog gets the next answer (none left: cancelled), each message box
        /// is answered OK (its text kept). Past a minute every modal form is aborted.
        /// </summary>
        private sealed class Repondeur : IDisposable
        {
            private readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer();
            private readonly Queue<Action<Form>> m_Reponses;
            private readonly HashSet<Form> m_Vus = new HashSet<Form>();
            private readonly Stopwatch m_Chrono = Stopwatch.StartNew();
            public readonly List<string> Vus = new List<string>();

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
                        Button t_bouton = t_boutons.FirstOrDefault(b => b != null && b.DialogResult == DialogResult.OK) ?? t_boutons.First(b => b != null);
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

        /// <summary>
        /// Closes the manager while this thread handles the messages its threads wait for, then
        /// gives the light mode's registry (no connected device) back to the next tests.
        /// </summary>
        private static void FermeGestionnaire()
        {
            Thread t_ferme = new Thread(WOGestionnaireAppareil.Instance.FermeGestionnaire);
            t_ferme.Start();
            while (!t_ferme.Join(20))
                Application.DoEvents();
            foreach (string t_champ in new[] { "m_AppareilConnecte", "m_AppareilControl" })
                typeof(POFabricationAppareilControl).GetField(t_champ, Tous).SetValue(null, null);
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
            public volatile List<WODonneesImport> Donnees;
            public volatile bool Effacees;
            /// <summary>The answer to "Déconnexion de la station volontaire ?" is No.</summary>
            public volatile bool ReconnexionVoulue;
            public volatile bool ReconnexionDemandee;
            public POAppareilParametres ParametresAppareil;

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
                    WOGestionnaireAppareil.Instance.DemandeReconnexionAppareil += EventDemandeReconnexionAppareil;
                    Branche(_capsules, _signaux);
                    WOGestionnaireAppareil.Instance.Initialise(SimulateurHelper.Bin(), c_Detection);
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

            /// <summary>Unplugs the station and waits for the manager to lose it.</summary>
            public void Debranche()
            {
                WOAppareil t_appareil = Appareil;
                Simulateur.Dispose();
                Attend(() => Deconnecte == t_appareil, "station débranchée non perdue");
            }

            /// <summary>Plugs the station in again and waits for its panel and capsule.</summary>
            public void Rebranche(string _capsules, params string[] _signaux)
            {
                WOAppareil t_ancien = Appareil;
                Branche(_capsules, _signaux);
                Attend(() => Appareil != t_ancien && Capteur(0) != null, "station rebranchée non détectée");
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
                // EventDonneesDisponibles/EventDonneesEffacees: the station's memory is offered
                _e.m_Appareil.DonneesDisponibles += (s, a) => Donnees = a.Donnees;
                _e.m_Appareil.DonneesEffacees += (s, a) => Effacees = true;
                // EventRetireCapteur: the series of a removed sensor are locked
                ((BraveRenStation)_e.m_Appareil).EventCapteurRetire += (s, a) =>
                {
                    foreach (WOEntreeCapteur t_entree in a.m_Capteur.Entrees)
                        Document.VerrouilleSerie_Entree(t_entree);
                };
                Appareil = _e.m_Appareil;
            }

            // As POFenetrePrincipale.EventAppareilDeconnecte: the device's parameters and pictures
            // are kept for its reconnection, the panel empties, and "No" asks for reconnection.
            private void EventAppareilDeconnecte(object _sender, WOEventGestionnaireDetectionArgs _e)
            {
                ParametresAppareil = new POAppareilParametres(POFabricationAppareilControl.AppareilConnecte);
                ParametresAppareil.AppareilConnecte = POFabricationAppareilControl.AppareilControl.GetImageAppareil();
                ParametresAppareil.AppareilDeconnecte = POFabricationAppareilControl.AppareilControl.GetImageAppareilAbsent();
                if (ReconnexionVoulue)
                {
                    Panneau.AppareilDeconnecte();
                    WOGestionnaireAppareil.Instance.ReconnexionAppareilDemande = true;
                }
                Deconnecte = _e.m_Appareil;
            }

            private void EventDemandeReconnexionAppareil(object _sender, EventArgs _e)
            {
                ReconnexionDemandee = true;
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

            /// <summary>A drop on a target: its handler, whose modal dialogs are answered.</summary>
            /// <returns>The dialogs and messages seen.</returns>
            public List<string> Depose(Control _cible, string _glisse, params Action<Form>[] _reponses)
            {
                using (Repondeur t_repondeur = new Repondeur(_reponses))
                {
                    Appelle(_cible, "EventDragDrop", _cible, new DragEventArgs(new DataObject(DataFormats.Text, _glisse), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                    return t_repondeur.Vus;
                }
            }

            /// <summary>The sensor of a slot dropped on the abscissa target, its mode chosen in PODlgChoixMode.</summary>
            public POSerieEntreeCapteurAcquisitionManuelle AbscisseCapteur(int _connexion, Action<Form> _mode)
            {
                Depose((Control)Champ(Vue, "m_BtnAbscisse"), (string)Appelle(Capteur(_connexion), "GetNomEntreeDragDrop"), _mode);
                return (POSerieEntreeCapteurAcquisitionManuelle)Document.Series.Single(s => s.AffectationAbscisse);
            }

            /// <summary>
            /// The start button (EventBtnStartClick) for a point-by-point acquisition: its dialog
            /// shown non-modally (its Load runs the acquisition), _saisie done in it, "Terminer"
            /// clicked; once the acquisition has ended, the document takes the rows and ends it.
            /// </summary>
            public void AcquisitionManuelle(Action<PODlgAcquisitionManuelle> _saisie)
            {
                WOAcquisitionManuelle t_acquisition = (WOAcquisitionManuelle)Vue.PrepareAcquisition();
                Assert.True(Document.CommenceAcquisition(t_acquisition, Vue.ObtientListeSeriesAcquisition()));
                using (PODlgAcquisitionManuelle t_dlg = new PODlgAcquisitionManuelle(t_acquisition, Document.SeriesAcquisition))
                {
                    t_dlg.MetAJourAffichageAcquisition += Document.MetAJourVuesPourMesures;
                    t_dlg.Show();
                    _saisie(t_dlg);
                    Button t_terminer = (Button)Champ(t_dlg, "m_BtnValiderQuitte");
                    t_terminer.Focus();
                    t_terminer.PerformClick();
                    Assert.Equal(DialogResult.OK, t_dlg.DialogResult);
                    Attend(() => !WOGestionnaireAppareil.Instance.AcquisitionEnCours, "acquisition point par point non arrêtée");
                }
                Document.InsereAcquisitionManuelle();
                Document.FinAcquisition(t_acquisition);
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
                ReconnexionVoulue = false;
                if (Simulateur != null)
                    Simulateur.Dispose();
                for (Stopwatch t_chrono = Stopwatch.StartNew(); Appareil != null && Deconnecte != Appareil && t_chrono.ElapsedMilliseconds < c_Attente; Thread.Sleep(20))
                    Application.DoEvents();
                WOGestionnaireAppareil.Instance.AppareilDetecte -= EventAppareilDetecte;
                WOGestionnaireAppareil.Instance.AppareilDeconnecte -= EventAppareilDeconnecte;
                WOGestionnaireAppareil.Instance.DemandeReconnexionAppareil -= EventDemandeReconnexionAppareil;
                WOGestionnaireAppareil.Instance.FinAcquisitionFond -= Vue.Graphe.EventFinAcquisitionFond;
                FermeGestionnaire();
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

                // Unplugged, the slot is emptied; another capsule plugged gets its own control (the
                // manager empties its list of sensors after the panel has removed the control)
                t_banc.Capsules("");
                Attend(() => t_banc.Capteur(0) == null && POFabricationAppareilControl.Entrees.Count == 0, "capsule non retirée");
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
                // once measured (values as after an acquisition), the same input dropped again:
                // the first series is locked and kept, a second one made on the input
                t_serie.Valeurs.Add(2.5);
                POSerieEntreeCapteur t_seconde = t_banc.SerieCapteur(0);
                Assert.NotSame(t_serie, t_seconde);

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
                Assert.DoesNotContain(t_seconde, t_banc.Document.Series);
                Assert.DoesNotContain(((List<POBoutonSerie>)Champ(t_banc.Vue, "m_BtnOrdonnees")), b => b.Serie == t_serie);
                Assert.Equal("Pression", t_entree.Grandeur.NomGrandeur);
                // dragged again, the input gives a pressure series
                POSerieEntreeCapteur t_pression = t_banc.SerieCapteur(0);
                Assert.Equal("Pression", t_pression.Grandeur.NomGrandeur);
                Assert.True(t_pression.ParametresEntree.EntreeModifiee);
                Assert.Equal(5, t_pression.ParametresEntree.ValeurHauteTension);
                // saved with its live input, read back without it, saved and read again
                POEntreeParametres t_relu = Relu(Relu(t_pression.ParametresEntree));
                Assert.True(t_relu.EntreeModifiee);
                Assert.Equal(5, t_relu.ValeurHauteTension);
            }
        }

        private static T Relu<T>(T _objet)
        {
            var t_format = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (MemoryStream t_flux = new MemoryStream())
            {
                t_format.Serialize(t_flux, _objet);
                t_flux.Position = 0;
                return (T)t_format.Deserialize(t_flux);
            }
        }

        /// <summary>
        /// The time dialog: one point gives no interval (red), and a duration left empty survives
        /// a change of unit.
        /// </summary>
        [Fact]
        public void LaBoiteTempsRefuseUnSeulPointEtSupporteUneDureeVideAuChangementDUnite()
        {
            using (Banc t_banc = new Banc("0=80"))
            using (PODlgParametresTemps t_dlg = POFabricationAppareilControl.AppareilControl.ObtientBoiteParametresAcquisitionTemporelle(new POTempsParametres()))
            {
                t_dlg.Show();
                TextBox t_duree = (TextBox)Champ(t_dlg, "m_TxtBoxDureeTotale");
                ((TextBox)Champ(t_dlg, "m_TxtBoxNbPoint")).Text = "1";
                t_duree.Text = "2";
                Assert.Equal(Color.Red, t_duree.ForeColor);
                t_duree.Text = "";
                ((ComboBox)Champ(t_dlg, "m_CmbBoxUnite")).SelectedItem = "min";
                Assert.Equal(Color.Red, t_duree.ForeColor);
            }
        }

        [Fact]
        public void LeVuMetreSeDessineAvecUneValeurHorsDesBornes()
        {
            using (RALBEREN.WOVueMetreCtrl t_ctrl = new RALBEREN.WOVueMetreCtrl())
            using (Bitmap t_image = new Bitmap(300, 200))
            {
                t_ctrl.Size = new Size(300, 200);
                // the default value 0 is now under the range
                t_ctrl.ValeurBasse = 40;
                t_ctrl.ValeurHaute = 140;
                t_ctrl.DrawToBitmap(t_image, new Rectangle(0, 0, 300, 200));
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

        /// <summary>The grid rows of the point-by-point dialog once the row being acquired is recorded.</summary>
        private static int Lignes(PODlgAcquisitionManuelle _dlg)
        {
            return ((DataGridView)Champ(_dlg, "m_GrilleDonnees")).RowCount;
        }

        [Fact]
        public void LAcquisitionPointParPointAuClavierReleveLeCapteurEnAbscisseAChaqueValidation()
        {
            const double c_Lecture = -6 + 12 * 725 / 1024.0;
            using (Banc t_banc = new Banc("0=80", "--signal", "0=2.5"))
            {
                // The sensor on the abscissa, keyboard synchronisation (no automatic mode)
                POSerieEntreeCapteurAcquisitionManuelle t_abscisse = t_banc.AbscisseCapteur(0, f =>
                {
                    ((CheckBox)Champ(f, "m_CheckAcquisitionAuto")).Checked = false;
                    Clic(f, "m_BtnOK");
                });
                Assert.False(((POAcquisitionManuelleParametres)t_abscisse.Parametres).AcquisitionAutomatique);
                Assert.Same(t_banc.Capteur(0).Capteur.Entrees[0], t_abscisse.Entree);
                // a keyboard channel on the ordinate
                t_banc.Depose(t_banc.CibleOrdonnee(), "Controle;Clavier", f =>
                {
                    ((TextBox)Champ(f, "m_TxtNomVoie")).Text = "m";
                    ((TextBox)Champ(f, "m_TxtValeurMinimum")).Text = "0";
                    ((TextBox)Champ(f, "m_TxtValeurMaximum")).Text = "10";
                    Clic(f, "m_BtnOK");
                });
                POSerieVoieClavier t_clavier = t_banc.Document.Series.OfType<POSerieVoieClavier>().Single();

                t_banc.AcquisitionManuelle(t_dlg =>
                {
                    DataGridView t_grille = (DataGridView)Champ(t_dlg, "m_GrilleDonnees");
                    foreach (double t_masse in new[] { 1.5, 3 })
                    {
                        int t_lignes = Lignes(t_dlg);
                        t_grille.CurrentCell = t_grille[1, t_lignes - 1];
                        t_grille.BeginEdit(true);
                        t_grille.EditingControl.Text = t_masse.ToString();
                        Clic(t_dlg, "m_BtnValideMesure");
                        Attend(() => Lignes(t_dlg) == t_lignes + 1, "ligne non enregistrée à la validation");
                    }
                });

                Assert.Equal(new[] { 1.5, 3 }, t_clavier.Valeurs);
                Assert.Equal(2, t_abscisse.Valeurs.Count);
                Assert.All(t_abscisse.Valeurs, v => Assert.Equal(c_Lecture, v, 9));
            }
        }

        [Fact]
        public void LAcquisitionPointParPointAutomatiqueReleveAChaquePasDuCapteur()
        {
            using (Banc t_banc = new Banc("0=179", "--signal", "0=rampe:290:1"))
            {
                // The thermometer on the abscissa, a point each time it has risen by 0.5 °C; the
                // step is a difference: 1 K shows as 1 °C, and the limit, half of 0-100 °C, as 50 °C
                string t_pasParDefaut = null;
                List<string> t_vus = t_banc.Depose((Control)Champ(t_banc.Vue, "m_BtnAbscisse"), (string)Appelle(t_banc.Capteur(0), "GetNomEntreeDragDrop"), f =>
                {
                    TextBox t_pas = (TextBox)Champ(f, "m_TextValeur");
                    t_pasParDefaut = t_pas.Text;
                    ((CheckBox)Champ(f, "m_CheckAcquisitionAuto")).Checked = true;
                    ((RadioButton)Champ(f, "m_RadioAutoPlusAbs")).Checked = true;
                    t_pas.Text = "60";
                    Clic(f, "m_BtnOK");
                    t_pas.Text = (0.5).ToString();
                    Clic(f, "m_BtnOK");
                });
                Assert.Equal("1", t_pasParDefaut);
                Assert.Contains("La valeur ne peut être supérieure à 50,00°C", t_vus);
                POSerieEntreeCapteurAcquisitionManuelle t_abscisse = (POSerieEntreeCapteurAcquisitionManuelle)t_banc.Document.Series.Single(s => s.AffectationAbscisse);
                POAcquisitionManuelleParametres t_mode = (POAcquisitionManuelleParametres)t_abscisse.Parametres;
                Assert.True(t_mode.AcquisitionAutomatique);
                Assert.Equal(E_ModeAutomatique.AbsoluPlus, t_mode.ModeAutomatique);
                Assert.Equal(0.5, t_mode.ValeurPas, 9);
                POSerieVoieCalculee t_double = t_banc.SerieCalculee("D", "2*" + t_abscisse.Nom);

                t_banc.AcquisitionManuelle(t_dlg => Attend(() => Lignes(t_dlg) >= 4, "pas de relevé automatique"));

                int t_nombre = t_abscisse.Valeurs.Count;
                Assert.InRange(t_nombre, 3, 20);
                Assert.Equal(t_nombre, t_double.Valeurs.Count);
                for (int t_i = 0; t_i < t_nombre; t_i++)
                {
                    if (t_i > 0)
                        Assert.InRange(t_abscisse.Valeurs[t_i] - t_abscisse.Valeurs[t_i - 1], 0.5 - 100 / 1024.0, 0.5 + 0.2);
                    Assert.Equal(2 * t_abscisse.Valeurs[t_i], t_double.Valeurs[t_i], 6);
                }
            }
        }

        [Fact]
        public void LaMemoireDeLaStationSImporteDansLeDocument()
        {
            // 6 records of the Voltmètre 6V capsule: -5 V + 1 V/s, one a second
            using (Banc t_banc = new Banc("0=80", "--signal", "0=rampe:-5:1", "--memoire", "6:1"))
            {
                Attend(() => t_banc.Donnees != null, "mémoire de la station non proposée");

                // Accepted (EventDonneesDisponibles): the import dialog, where a keyboard channel
                // is added as the abscissa of the station's series, then Importer
                using (new Repondeur(f =>
                {
                    Clic(f, "m_BtnAjoutClavier");
                    Clic(f, "m_BtnImporter");
                }, f =>
                {
                    ((TextBox)Champ(f, "m_TxtNomVoie")).Text = "n";
                    ((TextBox)Champ(f, "m_TxtValeurMinimum")).Text = "0";
                    ((TextBox)Champ(f, "m_TxtValeurMaximum")).Text = "10";
                    Clic(f, "m_BtnOK");
                }))
                    t_banc.Document.ImporterDonnees(t_banc.Donnees);

                POSerieEntreeCapteur t_tension = t_banc.Document.Series.OfType<POSerieEntreeCapteur>().Single();
                POSerieVoieClavier t_n = t_banc.Document.Series.OfType<POSerieVoieClavier>().Single();
                Assert.Equal("Voltmètre 6V", t_tension.ParametresEntree.CapteurParametres.NomCapteur);
                Assert.Equal(6, t_tension.Valeurs.Count);
                for (int t_i = 0; t_i < 6; t_i++)
                    Assert.InRange(t_tension.Valeurs[t_i], -5 + t_i - 12 / 1023.0, -5 + t_i + 12 / 1023.0);
                Assert.Same(t_n, t_tension.SerieAbscisse);
                Assert.Equal(6, t_n.Valeurs.Count);
                Assert.True(t_tension.Verrouillee);
                Assert.Contains(((List<POBoutonSerie>)Champ(t_banc.Vue, "m_BtnOrdonnees")), b => b.Serie == t_tension);

                // "Supprimer les données contenues dans la station ?" Yes
                t_banc.Appareil.EffacerDonnees();
                Assert.True(t_banc.Effacees);
            }
        }

        [Fact]
        public void LaStationDebrancheeSeReconnecteEtSesSeriesLaRetrouvent()
        {
            using (Banc t_banc = new Banc("0=80", "--signal", "0=2.5"))
            {
                t_banc.SerieTemps(10, 50, false);
                POSerieEntreeCapteur t_tension = t_banc.SerieCapteur(0);
                WOEntreeCapteur t_avant = t_tension.Entree;

                // Unplugged, not on purpose: the series is locked, the panel emptied, and the
                // reconnection is asked for
                t_banc.ReconnexionVoulue = true;
                t_banc.Debranche();
                Attend(() => t_banc.ReconnexionDemandee, "reconnexion non demandée");
                Assert.True(t_tension.Verrouillee);
                Assert.Null(t_tension.Entree);
                Assert.Null(t_banc.Capteur(0));
                Assert.Equal("Multimex", t_banc.ParametresAppareil.NomAppareil);

                // EventDemandeReconnexionAppareil: PODlgConnexionTP waits for the same station
                // and capsule (shown non-modally)
                POEntreeParametres[] t_entrees = t_banc.Document.Series.OfType<POSerieEntreeCapteur>().Select(e => e.ParametresEntree).ToArray();
                using (PODlgConnexionTP t_dlg = new PODlgConnexionTP(t_banc.ParametresAppareil, t_entrees))
                {
                    t_dlg.ReconnexionAppareil = true;
                    t_dlg.Show();
                    Button t_valider = (Button)Champ(t_dlg, "m_ButtonValider");
                    Assert.False(t_valider.Enabled);
                    Assert.False(t_dlg.ConfigurationOK);

                    t_banc.Rebranche("0=80", "--signal", "0=1");
                    Attend(() => t_valider.Enabled, "reconnexion non validable");
                    Assert.Equal("Vous pouvez continuer les acquisitions", ((Label)Champ(t_dlg, "m_LabelNotification")).Text);
                    t_valider.PerformClick();
                    Assert.Equal(DialogResult.OK, t_dlg.DialogResult);
                    Assert.True(t_dlg.ConfigurationOK);
                }
                // the series takes the reconnected input; its padlock unlocks it
                t_tension.Entree = t_entrees[0].Entree;
                WOEntreeCapteur t_apres = t_banc.Capteur(0).Capteur.Entrees[0];
                Assert.Same(t_apres, t_tension.Entree);
                Assert.NotSame(t_avant, t_apres);
                ((Button)Champ(((List<POBoutonSerie>)Champ(t_banc.Vue, "m_BtnOrdonnees")).Single(b => b.Serie == t_tension), "m_BtnCadenas")).PerformClick();
                Assert.False(t_tension.Verrouillee);

                // and is acquired from the reconnected station (1 V: count 597)
                t_banc.DemarreAcquisition();
                Attend(() => t_banc.Etat(E_EtatAcquisition.Finie), "acquisition non finie");
                Assert.Equal(10, t_tension.Valeurs.Count);
                Assert.All(t_tension.Valeurs, v => Assert.Equal(-6 + 12 * 597 / 1024.0, v, 9));
            }
        }

        [Fact]
        public void UnTPEnregistreAvecLaStationSeRelitAvecElleRebranchee()
        {
            string t_chemin = Path.Combine(Path.GetTempPath(), "DevicePanelJobs" + Guid.NewGuid().ToString("N") + ".mdp");
            Type t_fichier = typeof(PODocument).Assembly.GetType("Fensanix.POFichier");
            try
            {
                using (Banc t_banc = new Banc("0=80", "--signal", "0=2.5"))
                {
                    t_banc.SerieTemps(10, 50, false);
                    t_banc.SerieCapteur(0);

                    // Saved as EnregistreDonnees(true) saves a .mdp: the document, the window's
                    // parameters and the connected device's parameters and pictures
                    object t_tp = Activator.CreateInstance(t_fichier, Tous, null, new object[] { t_chemin }, null);
                    t_fichier.GetProperty("Document").SetValue(t_tp, t_banc.Document, null);
                    t_fichier.GetProperty("FenetreParametres").SetValue(t_tp, Activator.CreateInstance(typeof(PODocument).Assembly.GetType("Fensanix.POFenetrePrincipaleParametres"), true), null);
                    POAppareilParametres t_appareil = new POAppareilParametres(POFabricationAppareilControl.AppareilConnecte);
                    t_appareil.AppareilConnecte = POFabricationAppareilControl.AppareilControl.GetImageAppareil();
                    t_appareil.AppareilDeconnecte = POFabricationAppareilControl.AppareilControl.GetImageAppareilAbsent();
                    t_fichier.GetProperty("AppareilParametres").SetValue(t_tp, t_appareil, null);
                    Assert.True((bool)Appelle(t_tp, "EnregistreFichierTP"));

                    // The station unplugged and plugged in again, the TP is read back (LitFichierTP):
                    // PODlgConnexionTP finds it and its capsule, and is validated
                    t_banc.Debranche();
                    t_banc.Rebranche("0=80", "--signal", "0=2.5");
                    object t_lu = Activator.CreateInstance(t_fichier, Tous, null, new object[] { t_chemin }, null);
                    Repondeur t_reponses;
                    using (t_reponses = new Repondeur(f => Clic(f, "m_ButtonValider")))
                        Assert.True((bool)Appelle(t_lu, "LitFichierTP"));
                    Assert.Equal(new[] { "PODlgConnexionTP" }, t_reponses.Vus);

                    PODocument t_document = (PODocument)t_fichier.GetProperty("Document").GetValue(t_lu, null);
                    // Its acquisition graph follows the background readings; it is shown in no
                    // window here, so it stops following them after the test.
                    WOGestionnaireAppareil.Instance.FinAcquisitionFond -= ((POGrapheAcquisition)t_document.Vues[0]).Graphe.EventFinAcquisitionFond;
                    t_document.MetAJourApresLecture();
                    Assert.Equal("Multimex", ((POAppareilParametres)t_fichier.GetProperty("AppareilParametres").GetValue(t_lu, null)).NomAppareil);
                    POSerieEntreeCapteur t_tension = t_document.Series.OfType<POSerieEntreeCapteur>().Single();
                    Assert.Same(t_banc.Capteur(0).Capteur.Entrees[0], t_tension.Entree);
                    POSerieTemps t_temps = t_document.Series.OfType<POSerieTemps>().Single();
                    Assert.Same(t_temps, t_tension.SerieAbscisse);
                    Assert.Equal(10, ((POTempsParametres)t_temps.Parametres).NombreMesures);
                    Assert.Equal(50000000, ((POTempsParametres)t_temps.Parametres).IntervalleAcquisition);
                }
            }
            finally
            {
                File.Delete(t_chemin);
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

        /// <summary>
        /// The program's own window, its device handlers joined to the manager as its Load joins
        /// them with a key: Matériel › sensor opens its submenu (Vu-mètre) in front of the window;
        /// unplugging the station with a vu-meter open asks whether it was wanted: No offers the
        /// reconnection once the station is back, Yes locks the series of its sensors.
        /// </summary>
        [Fact]
        public void LaFenetrePrincipale_MenuMaterielEtDebranchementAvecUnVuMetreOuvert()
        {
            POFenetrePrincipale t_fenetre = new POFenetrePrincipale();
            DataJobsTests.Repondeur t_reponses = new DataJobsTests.Repondeur();
            SimulateurHelper t_simulateur = new SimulateurHelper("multimex", "--capsule", "0=179");
            string[] t_evenements = { "AppareilDetecte", "AppareilDeconnecte", "DemandeReconnexionAppareil" };
            try
            {
                t_fenetre.Show();
                Application.DoEvents();
                foreach (string t_nom in t_evenements)
                {
                    EventInfo t_evenement = typeof(WOGestionnaireAppareil).GetEvent(t_nom);
                    t_evenement.AddEventHandler(WOGestionnaireAppareil.Instance, Delegate.CreateDelegate(t_evenement.EventHandlerType, t_fenetre, "Event" + t_nom));
                }
                WOGestionnaireAppareil.Instance.Initialise(SimulateurHelper.Bin(), c_Detection);
                ToolStripMenuItem t_materiel = (ToolStripMenuItem)Champ(t_fenetre, "m_TSMMaterielItem");
                Attend(() => t_materiel.Enabled && t_materiel.DropDownItems.Count == 1, "capteur absent du menu Matériel");

                ToolStripMenuItem t_capteur = (ToolStripMenuItem)t_materiel.DropDownItems[0];
                t_materiel.ShowDropDown();
                t_capteur.ShowDropDown();
                Application.DoEvents();
                Assert.False(t_capteur.DropDown.InvokeRequired);
                Assert.True(t_capteur.DropDown.Visible);
                t_capteur.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Vu-mètre").PerformClick();
                Attend(() => Application.OpenForms.OfType<RALBEREN.WOVueMetreView>().Any(), "vu-mètre non ouvert");

                Control t_capteurControl = (Control)((POElementControl[])Champ(POFabricationAppareilControl.AppareilControl, "m_ElementControls"))[0];
                POBtnAffectationOrdonnee t_cible = ((List<POBoutonSerie>)Champ(Champ(t_fenetre, "m_VueAcquisition"), "m_BtnOrdonnees")).OfType<POBtnAffectationOrdonnee>().Single();
                t_cible.EventDragDrop(t_cible, new DragEventArgs(new DataObject(DataFormats.Text, (string)Appelle(t_capteurControl, "GetNomEntreeDragDrop")), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                POSerieEntreeCapteur t_serie = ((PODocument)Champ(t_fenetre, "m_Document")).Series.OfType<POSerieEntreeCapteur>().Single();

                t_reponses.ReponseMessage = DialogResult.Yes;
                t_simulateur.Dispose();
                Attend(() => t_reponses.Messages.Contains("Déconnexion de la station volontaire ?"), "déconnexion non signalée");
                Attend(() => t_serie.Verrouillee, "série du capteur non verrouillée");
                Assert.False(t_materiel.Enabled);

                t_simulateur = new SimulateurHelper("multimex", "--capsule", "0=179");
                Attend(() => t_materiel.Enabled && t_materiel.DropDownItems.Count == 1, "station rebranchée absente du menu Matériel");
                t_reponses.Messages.Clear();
                t_reponses.ReponseMessage = DialogResult.No;
                t_simulateur.Dispose();
                Attend(() => t_reponses.Messages.Contains("Déconnexion de la station volontaire ?"), "seconde déconnexion non signalée");
                Attend(() => t_reponses.Dialogues.Contains("PODlgConnexionTP"), "reconnexion non proposée");
                Assert.True(t_fenetre.Visible);
            }
            finally
            {
                t_simulateur.Dispose();
                foreach (string t_nom in t_evenements)
                {
                    EventInfo t_evenement = typeof(WOGestionnaireAppareil).GetEvent(t_nom);
                    t_evenement.RemoveEventHandler(WOGestionnaireAppareil.Instance, Delegate.CreateDelegate(t_evenement.EventHandlerType, t_fenetre, "Event" + t_nom));
                }
                FermeGestionnaire();
                foreach (Form t_vueMetre in Application.OpenForms.OfType<RALBEREN.WOVueMetreView>().ToList())
                    t_vueMetre.Close();
                ((PODocument)Champ(t_fenetre, "m_Document")).Modifie = false;
                t_fenetre.Close();
                t_fenetre.Dispose();
                t_reponses.Dispose();
            }
        }
    }
}
