// Tests of the light-mode data jobs of the main program (001): files, keyboard and calculated
// series, series management, spreadsheet, export, point-by-point acquisition. Each job runs
// through the window's own handlers as a user starts it (a drop on a target, a menu item, a
// button); the modal dialogs those handlers open are answered from inside their modal loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BraveRen;
using Fensanix.Controles;
using PODonnees;
using Xunit;

namespace Fensanix.Tests
{
    /// <summary>
    /// Each test builds its own main window and drives it through the handlers a user would
    /// trigger. Any dialog or message box those handlers open is answered by a Repondeur. Files go
    /// into a temporary folder that belongs to the test instance.
    /// </summary>
    public class DataJobsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so the GUID gives every test its own
        /// folder and saved files never collide between tests.
        /// </summary>
        private readonly string m_Dossier = Path.Combine(Path.GetTempPath(), "fensanix-donnees-" + Guid.NewGuid().ToString("N"));

        public DataJobsTests()
        {
            Directory.CreateDirectory(m_Dossier);
        }

        public void Dispose()
        {
            // The recursive delete removes all the files a test wrote in its folder, including the
            // exported copy and the helper script.
            Directory.Delete(m_Dossier, true);
        }

        #region Outils

        /// <summary>
        /// Answers the modal dialogs a handler opens. A WinForms timer ticks inside their modal
        /// loop: each dialog gets the next answer queued for its class (none left: it is
        /// cancelled), every message box is answered with ReponseMessage and its text kept.
        /// </summary>
        internal sealed class Repondeur : IDisposable
        {
            /// <summary>
            /// This is a WinForms timer, so its Tick is posted as a window message. A modal
            /// dialog's message loop dispatches it too, which is how answers reach dialogs while
            /// the handler that opened them is still blocked.
            /// </summary>
            private readonly Timer m_Timer = new Timer();
            /// <summary>
            /// Answers are queued per dialog class name and used first in, first out. Two answers
            /// queued for the same class serve two successive openings, or two passes over one
            /// dialog that stayed open.
            /// </summary>
            private readonly Dictionary<string, Queue<Action<Form>>> m_Reponses = new Dictionary<string, Queue<Action<Form>>>();
            /// <summary>
            /// The click on a message box is posted, not run at once, so the box can still be
            /// visible on the next tick. This set keeps it from being recorded and clicked a second
            /// time.
            /// </summary>
            private readonly HashSet<Form> m_Vus = new HashSet<Form>();
            /// <summary>
            /// This holds the dialog whose answer is still running. While it stays visible, other
            /// dialogs wait. This also stops a dialog from being answered again before its current
            /// answer returns.
            /// </summary>
            private Form m_EnCours;
            /// <summary>
            /// Counts the ticks during which some modal form is open. It drops back to 0 on any
            /// tick with no modal form, so only a continuous wait reaches the limit.
            /// </summary>
            private int m_Ticks;

            /// <summary>
            /// Holds the text of each message box in the order the boxes appeared. Tests clear it
            /// between steps to check only the messages of one step.
            /// </summary>
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Holds the class name of every dialog handed an answer, once per pass. A dialog that
            /// stays open after its answer is listed again when it is answered again.
            /// </summary>
            public readonly List<string> Dialogues = new List<string>();
            /// <summary>
            /// The message box button whose text equals this value's name is clicked, for example
            /// "Yes" for DialogResult.Yes. When no button has that text, the first button is
            /// clicked.
            /// </summary>
            public DialogResult ReponseMessage = DialogResult.OK;

            public Repondeur()
            {
                // At 50 ms per tick, the limit of 1200 ticks below comes to about one minute.
                m_Timer.Interval = 50;
                m_Timer.Tick += EventTick;
                m_Timer.Start();
            }

            /// <summary>
            /// Queues an answer for the dialogs of this class or of a class derived from it.
            /// </summary>
            public Repondeur Sur(string _classe, Action<Form> _reponse)
            {
                if (!m_Reponses.ContainsKey(_classe))
                    m_Reponses[_classe] = new Queue<Action<Form>>();
                m_Reponses[_classe].Enqueue(_reponse);
                return this;
            }

            private void EventTick(object _sender, EventArgs _args)
            {
                // No modal form means nothing is waiting, so the one-minute count starts over.
                if (!Application.OpenForms.Cast<Form>().Any(f => f.Modal))
                    m_Ticks = 0;
                // ToList takes a copy, because an answer can open or close forms while the list is
                // being walked.
                foreach (Form t_form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!t_form.Modal || !t_form.Visible || t_form.IsDisposed)
                        continue;
                    // Message boxes are recognised by the name of their runtime class. Their text
                    // and buttons are read from private fields through Champ.
                    if (t_form.GetType().Name == "MessageBoxForm")
                    {
                        if (m_Vus.Add(t_form))
                        {
                            Messages.Add((string)Champ(t_form, "msgbox_text"));
                            Button[] t_boutons = (Button[])Champ(t_form, "buttons");
                            // Mono's message box buttons are told by their text ("Yes", "No"...): their DialogResult is not their answer
                            Button t_bouton = t_boutons.FirstOrDefault(b => b != null && b.Text == ReponseMessage.ToString())
                                ?? t_boutons.First(b => b != null);
                            t_form.BeginInvoke((Action)t_bouton.PerformClick);
                        }
                        continue;
                    }
                    // While the previous dialog's answer is still running and that dialog is
                    // visible, no other non-message dialog is answered. Message boxes were already
                    // handled above, so a box opened from inside an answer is still closed.
                    if (m_EnCours != null && !m_EnCours.IsDisposed && m_EnCours.Visible)
                        continue;
                    // Recorded before the answer is posted, so the next tick sees this dialog as
                    // busy until the posted action clears it.
                    m_EnCours = t_form;
                    Dialogues.Add(t_form.GetType().Name);
                    Queue<Action<Form>> t_file = null;
                    // Walks from the dialog's own class up to, but not including, Form, and stops
                    // at the first class with a non-empty queue. TryGetValue resets t_file to null
                    // for a class with no entry, so the walk goes on.
                    for (Type t_type = t_form.GetType(); t_type != typeof(Form) && (t_file == null || t_file.Count == 0); t_type = t_type.BaseType)
                        m_Reponses.TryGetValue(t_type.Name, out t_file);
                    // With no answer left, setting DialogResult to Cancel closes the modal dialog
                    // as a user's Cancel would.
                    Action<Form> t_reponse = (t_file != null && t_file.Count > 0)
                        ? t_file.Dequeue()
                        : (f => f.DialogResult = DialogResult.Cancel);
                    // The answer is posted, so it runs inside the dialog's own modal loop and this
                    // tick returns first. Clearing m_EnCours afterwards lets a dialog that stayed
                    // open be answered again by the next queued answer.
                    t_form.BeginInvoke((Action)(() => { t_reponse(t_form); m_EnCours = null; }));
                }
                // A dialog left open for a minute (an answer that did not close it) is ended, so
                // the test fails instead of hanging.
                if (++m_Ticks > 1200)
                {
                    // The count is not reset here. While the forms stay open, every later tick
                    // sets Abort again until no modal form is left.
                    foreach (Form t_form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        t_form.DialogResult = DialogResult.Abort;
                }
            }

            public void Dispose()
            {
                // Stopped before disposal so no tick runs after the responder has been disposed.
                m_Timer.Stop();
                m_Timer.Dispose();
            }
        }

        /// <summary>
        /// GetField with NonPublic does not return private fields declared in a base class. The
        /// loop therefore asks each class of the hierarchy in turn, starting from the most derived
        /// one.
        /// </summary>
        private static object Champ(object _objet, string _nom)
        {
            for (Type t_type = _objet.GetType(); t_type != null; t_type = t_type.BaseType)
            {
                FieldInfo t_champ = t_type.GetField(_nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (t_champ != null)
                    return t_champ.GetValue(_objet);
            }
            // Reached only when no class in the chain declares the field. A mistyped control name
            // therefore fails with the object's class and the field name.
            throw new MissingFieldException(_objet.GetType().Name, _nom);
        }

        /// <summary>
        /// DeclaredOnly makes each level report only its own methods, so the most derived
        /// declaration wins. Two overloads with the same name on one level would make GetMethod
        /// throw AmbiguousMatchException.
        /// </summary>
        private static object Appelle(object _objet, string _nom, params object[] _arguments)
        {
            for (Type t_type = _objet.GetType(); t_type != null; t_type = t_type.BaseType)
            {
                MethodInfo t_methode = t_type.GetMethod(_nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (t_methode != null)
                {
                    try
                    {
                        return t_methode.Invoke(_objet, _arguments);
                    }
                    catch (TargetInvocationException t_exception)
                    {
                        // Rethrows the handler's own exception with its original stack, so a test
                        // sees the real failure rather than the reflection wrapper.
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(t_exception.InnerException).Throw();
                    }
                }
            }
            throw new MissingMethodException(_objet.GetType().Name, _nom);
        }

        /// <summary>
        /// Sets the Text of a private control of a dialog, as typing into it would.
        /// </summary>
        private static void Texte(Form _dialogue, string _controle, string _texte)
        {
            ((Control)Champ(_dialogue, _controle)).Text = _texte;
        }

        /// <summary>
        /// PerformClick runs the button's Click handlers, including any that close the dialog.
        /// </summary>
        private static void Clique(Form _dialogue, string _bouton)
        {
            ((Button)Champ(_dialogue, _bouton)).PerformClick();
        }

        /// <summary>
        /// Drops a button of the window's tool bar ("Clavier", "VoieCalculee"...) on a target.
        /// </summary>
        private static void Depose(Control _cible, string _fonction)
        {
            // The dragged data is the text "Controle;" followed by the function name. The drop
            // position and key state are 0. The function can itself hold a ';', as in "Entree;"
            // plus an input name.
            DragEventArgs t_args = new DragEventArgs(new DataObject(DataFormats.Text, "Controle;" + _fonction), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            // Calls the target's own drop handler directly, with the target as sender, without
            // going through a real drag-and-drop loop.
            Appelle(_cible, "EventDragDrop", _cible, t_args);
        }

        /// <summary>
        /// The keyboard channel dialog filled in and confirmed.
        /// </summary>
        private static Action<Form> Clavier(string _nom, string _grandeur, string _min, string _max)
        {
            // Returns an answer rather than filling the dialog at once. The Repondeur runs it when
            // the keyboard channel dialog actually opens.
            return f =>
            {
                Texte(f, "m_TxtNomVoie", _nom);
                // With a null quantity, the combo box keeps whatever the dialog selected itself.
                if (_grandeur != null)
                    ((ComboBox)Champ(f, "m_cmbTypeGrandeur")).SelectedItem = _grandeur;
                Texte(f, "m_TxtValeurMinimum", _min);
                Texte(f, "m_TxtValeurMaximum", _max);
                Clique(f, "m_BtnOK");
            };
        }

        /// <summary>
        /// The main window as the program shows it at start (light mode: no licence key).
        /// </summary>
        private sealed class Fenetre : IDisposable
        {
            /// <summary>
            /// Created before the responder field below, so the window exists as soon as the
            /// responder starts ticking.
            /// </summary>
            public readonly POFenetrePrincipale Principale = new POFenetrePrincipale();
            /// <summary>
            /// Answers every dialog of the test, so that none is left waiting.
            /// </summary>
            public readonly Repondeur Reponses = new Repondeur();

            public Fenetre()
            {
                // Show and DoEvents let the window create its handles and handle its first
                // messages before a test calls its handlers.
                Principale.Show();
                Application.DoEvents();
            }

            public void Dispose()
            {
                // Closing a modified document would ask whether to save it.
                Document(Principale).Modifie = false;
                // The window is closed and disposed before the responder stops, so a dialog raised
                // during closing still gets an answer.
                Principale.Close();
                Principale.Dispose();
                Reponses.Dispose();
            }
        }

        private static PODocument Document(POFenetrePrincipale _fenetre)
        {
            // The document is read from the window's field on each call. After a new file or a
            // file is opened, the call returns the current document rather than the old one.
            return (PODocument)Champ(_fenetre, "m_Document");
        }

        private static POGrapheAcquisition VueAcquisition(POFenetrePrincipale _fenetre)
        {
            return (POGrapheAcquisition)Champ(_fenetre, "m_VueAcquisition");
        }

        private static Control CibleAbscisse(POFenetrePrincipale _fenetre)
        {
            // The abscissa target is a button inside the acquisition graph view.
            return (Control)Champ(VueAcquisition(_fenetre), "m_BtnAbscisse");
        }

        private static Control CibleOrdonnee(POFenetrePrincipale _fenetre)
        {
            List<POBoutonSerie> t_boutons = (List<POBoutonSerie>)Champ(VueAcquisition(_fenetre), "m_BtnOrdonnees");
            // The last button of the ordinate list. Each ordinate drop in these tests goes onto it
            // and adds a new series.
            return t_boutons[t_boutons.Count - 1];
        }

        private static POBoutonSerie BoutonDe(POFenetrePrincipale _fenetre, POSerie _serie)
        {
            List<POBoutonSerie> t_boutons = (List<POBoutonSerie>)Champ(VueAcquisition(_fenetre), "m_BtnOrdonnees");
            // Single throws when no button, or more than one button, shows this series, so a
            // deleted series cannot be looked up here.
            return t_boutons.Single(b => b.Serie == _serie);
        }

        /// <summary>
        /// A new document with keyboard series "x" on the abscissa and "y" on the ordinate, made
        /// by dropping "Clavier" on both targets, and given values.
        /// </summary>
        private static PODocument DocumentClavier(Fenetre _principale, double[] _x, double[] _y)
        {
            // The two answers are used in queue order: the first drop creates "x" on 0..100 as a
            // length, and the second creates "y" on -50..50 as a voltage.
            POFenetrePrincipale t_fenetre = _principale.Principale;
            _principale.Reponses
                .Sur("PODlgParametresCapteurClavier", Clavier("x", "Longueur", "0", "100"))
                .Sur("PODlgParametresCapteurClavier", Clavier("y", "Tension électrique", "-50", "50"));
            Depose(CibleAbscisse(t_fenetre), "Clavier");
            Depose(CibleOrdonnee(t_fenetre), "Clavier");
            PODocument t_document = Document(t_fenetre);
            // Checks that both drops each made one series, in drop order, before the values are
            // added.
            Assert.Equal(new[] { "x", "y" }, t_document.Series.Select(s => s.Nom));
            // Every value goes in both as a fundamental value and as a raw value, so tests reading
            // Valeurs or ValeursBrutes see the same numbers.
            t_document.Series[0].AjouteValeursFondamentales(_x);
            t_document.Series[0].AjouteValeursBrutes(_x);
            t_document.Series[1].AjouteValeursFondamentales(_y);
            t_document.Series[1].AjouteValeursBrutes(_y);
            return t_document;
        }

        /// <summary>
        /// A right click on a cell of the spreadsheet, then an item of its context menu.
        /// </summary>
        private static void MenuContextuel(POGrilleDonnees _grille, int _colonne, int _ligne, string _item)
        {
            // A right button press at (5, 5) in the cell at _colonne, _ligne. In these tests row 0
            // holds the names, row 2 the units, and measurement n sits on row 3 + n; for example,
            // row 4 is measurement 1.
            Appelle(_grille, "OnCellMouseDown", new DataGridViewCellMouseEventArgs(_colonne, _ligne, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
            ToolStripMenuItem t_item = (ToolStripMenuItem)Champ(_grille, _item);
            // Fails early when the cell's context menu or the item is disabled, since PerformClick
            // on a disabled item does nothing.
            Assert.True(_grille.ContextMenuStrip.Enabled && t_item.Enabled);
            t_item.PerformClick();
        }

        private string Fichier(string _nom)
        {
            // Every path a test writes lies inside the folder of its own instance.
            return Path.Combine(m_Dossier, _nom);
        }

        #endregion

        #region Fichiers

        [Fact]
        public void UnDocumentEnregistreEnMddSeRouvreAvecSesSeriesVuesOngletsEtReglages()
        {
            // The same document is saved, replaced by a new one, then read back from this file
            // within one window.
            string t_fichier = Fichier("essai.mdd");
            using (Fenetre t_principale = new Fenetre())
            {
                POFenetrePrincipale t_fenetre = t_principale.Principale;
                PODocument t_document = DocumentClavier(t_principale, new[] { 1.0, 2.0, 3.0 }, new[] { 0.5, -1.5, 4.0 });
                // The prefix "m" on the voltage quantity has to come back as the unit symbol "mV"
                // after reading.
                t_document.Series[1].Grandeur.Prefixe = "m";
                // A second tab with its display graph: selecting the '+' tab.
                TabControl t_onglets = (TabControl)Champ(t_fenetre, "m_TabGraphes");
                // Selecting the last tab, the '+' one, adds a tab; the count 3 checked next
                // includes the '+' tab.
                t_onglets.SelectedIndex = t_onglets.TabCount - 1;
                Assert.Equal(3, t_onglets.TabCount);
                POTitreGraphique t_titre = (POTitreGraphique)Champ(VueAcquisition(t_fenetre), "m_Titre");
                t_titre.Parametres.Texte = "Charge du condensateur";

                t_document.NomFichier = t_fichier;
                // The save handler is called with the save menu item as sender, as when the user
                // picks it.
                Appelle(t_fenetre, "EventEnregistre", Champ(t_fenetre, "m_TSMEnregistrerItem"), EventArgs.Empty);
                Assert.False(t_document.Modifie);

                // A new file empties the document, so the values checked afterwards can only come
                // from the file.
                Appelle(t_fenetre, "EventNouveauFichier", t_fenetre, EventArgs.Empty);
                Assert.Empty(Document(t_fenetre).Series);
                // OuvreFichier returns true when the file was read. Its first argument is false
                // here.
                Assert.True((bool)Appelle(t_fenetre, "OuvreFichier", false, t_fichier));

                PODocument t_relu = Document(t_fenetre);
                Assert.Equal(new[] { "x", "y" }, t_relu.Series.Select(s => s.Nom));
                Assert.IsType<POSerieVoieClavier>(t_relu.Series[1]);
                Assert.Equal(new[] { 0.5, -1.5, 4.0 }, t_relu.Series[1].Valeurs);
                Assert.Equal("Tension électrique", t_relu.Series[1].Grandeur.NomGrandeur);
                Assert.Equal("mV", t_relu.Series[1].Grandeur.SymboleUnite);
                // The ordinate's abscissa is restored as the very series object read at index 0,
                // not as an equal copy.
                Assert.Same(t_relu.Series[0], t_relu.Series[1].SerieAbscisse);
                // The tab count and the number of views are the same as before saving, including
                // the added graph tab.
                Assert.Equal(3, t_onglets.TabCount);
                Assert.Equal(3, t_relu.Vues.Count);
                Assert.Equal("Charge du condensateur", ((POTitreGraphique)Champ(VueAcquisition(t_fenetre), "m_Titre")).Parametres.Texte);
                Assert.False(t_relu.Modifie);
            }
        }

        [Serializable]
        private class OrdreNote : IComparer<string>
        {
            /// <summary>
            /// Static, so the flag set during deserialization can be read after the window is
            /// closed.
            /// </summary>
            public static bool Appele;
            /// <summary>
            /// Compares ordinally and notes that it ran. A sorted set calls it whenever it orders
            /// its items.
            /// </summary>
            public int Compare(string _a, string _b) { Appele = true; return string.CompareOrdinal(_a, _b); }
        }

        /// <summary>A file holding an object of a type no document has is refused before that object is built.</summary>
        [Fact]
        public void UnFichierDUnTypeQuiNEstPasDUnDocumentNEstPasLu()
        {
            string t_fichier = Fichier("etranger.mdd");
            using (FileStream t_flux = File.Create(t_fichier))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(t_flux, new SortedSet<string>(new[] { "a", "b" }, new OrdreNote()));
            // Building the set above already called Compare, so the flag is reset only once the
            // file is written.
            OrdreNote.Appele = false;
            using (Fenetre t_principale = new Fenetre())
            {
                Assert.False((bool)Appelle(t_principale.Principale, "OuvreFichier", false, t_fichier));
                // The refusal shows exactly one message box, with this reading error.
                Assert.Equal(new[] { "Problème lors de la lecture du fichier" }, t_principale.Reponses.Messages);
            }
            // Still false after the window is gone: the set was never rebuilt from the file,
            // because rebuilding it would have called Compare.
            Assert.False(OrdreNote.Appele);
        }

        /// <summary>
        /// Series read back after others were deleted: a series made afterwards takes a unique
        /// name none of them holds (tools and curve styles find their series by it).
        /// </summary>
        [Fact]
        public void UneSerieCreeeApresUneLectureNeReprendPasUnNomUniqueLu()
        {
            // Resets the series counter, so the numbers given to a and b depend only on this test.
            POSerie.RAZNombreSerie();
            new POSerieVoieClavier(new POParametres.POVoieClavierParametres { Nom = "a" });
            POSerie t_b = new POSerieVoieClavier(new POParametres.POVoieClavierParametres { Nom = "b" });
            var t_format = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (MemoryStream t_flux = new MemoryStream())
            {
                t_format.Serialize(t_flux, t_b);
                t_flux.Position = 0;
                // The counter reset after serializing b is what a later file read does. A series
                // created next must not get b's unique name again.
                POSerie.RAZNombreSerie();
                POSerie t_relue = (POSerie)t_format.Deserialize(t_flux);
                POSerie t_c = new POSerieVoieClavier(new POParametres.POVoieClavierParametres { Nom = "c" });
                // The unique name is kept from the file; it does not come from the counter.
                Assert.Equal("Serie2", t_relue.NomUnique);
                Assert.NotEqual(t_relue.NomUnique, t_c.NomUnique);
            }
        }

        [Fact]
        public void EnregistrerSurUnFichierPlusLongNeLaissePasDOctetsEnTrop()
        {
            string t_neuf = Fichier("neuf.mdd");
            string t_ancien = Fichier("ancien.mdd");
            // 4 << 20 is 4,194,304 filler bytes, far more than the two-point document takes. Any
            // bytes left past the new content would show in the comparison.
            File.WriteAllBytes(t_ancien, Enumerable.Repeat((byte)0x5A, 4 << 20).ToArray());
            using (Fenetre t_principale = new Fenetre())
            {
                POFenetrePrincipale t_fenetre = t_principale.Principale;
                PODocument t_document = DocumentClavier(t_principale, new[] { 1.0, 2.0 }, new[] { 3.0, 4.0 });
                object t_enregistrer = Champ(t_fenetre, "m_TSMEnregistrerItem");
                t_document.NomFichier = t_neuf;
                // Writes the document to a new file first; that file is the expected content.
                Appelle(t_fenetre, "EventEnregistre", t_enregistrer, EventArgs.Empty);
                t_document.NomFichier = t_ancien;
                // The same document, saved over the larger file, must leave a file identical byte
                // for byte to the fresh one.
                Appelle(t_fenetre, "EventEnregistre", t_enregistrer, EventArgs.Empty);
            }
            Assert.Equal(File.ReadAllBytes(t_neuf), File.ReadAllBytes(t_ancien));
        }

        /// <summary>
        /// The axis settings of the graph's context menu make the abscissa and/or the left axis
        /// logarithmic; the file keeps that scale.
        /// </summary>
        [Theory]
        [InlineData(true, true, typeof(POEchelleLog))]
        [InlineData(true, false, typeof(POEchelleSemiLogAbscisse))]
        [InlineData(false, true, typeof(POEchelleSemiLogOrdonnee))]
        public void UnGrapheAEchelleLogarithmiqueSEnregistreEtSeRouvre(bool _abscisseLog, bool _gaucheLog, Type _echelle)
        {
            string t_fichier = Fichier("log.mdd");
            using (Fenetre t_principale = new Fenetre())
            {
                POFenetrePrincipale t_fenetre = t_principale.Principale;
                PODocument t_document = DocumentClavier(t_principale, new[] { 1.0, 2.0, 3.0 }, new[] { 1.0, 10.0, 40.0 });
                AfficheGraphe.POAfficheGraphe t_graphe = VueAcquisition(t_fenetre).Graphe;
                // Checkbox 0 sets the abscissa and checkbox 1 sets the left axis. Each data row
                // names the scale class the combination gives: both checked is log, abscissa only
                // is semi-log abscissa, and left axis only is semi-log ordinate.
                t_principale.Reponses.Sur("PODlgChoixEchelle", f =>
                {
                    ((CheckBox[])Champ(f, "m_ChkLogarithme"))[0].Checked = _abscisseLog;
                    ((CheckBox[])Champ(f, "m_ChkLogarithme"))[1].Checked = _gaucheLog;
                    Clique(f, "m_BtnOK");
                });
                // Runs the graph's axis menu handler, which opens the scale dialog answered above.
                Appelle(t_graphe, "EventMenuOutilsAxe", t_graphe, EventArgs.Empty);
                Assert.IsType(_echelle, t_graphe.Parametres.EchelleGauche);

                t_document.NomFichier = t_fichier;
                Appelle(t_fenetre, "EventEnregistre", Champ(t_fenetre, "m_TSMEnregistrerItem"), EventArgs.Empty);
                Assert.True((bool)Appelle(t_fenetre, "OuvreFichier", false, t_fichier));
                // Reading the file back shows no message box.
                Assert.Empty(t_principale.Reponses.Messages);
                // The graph read from the file has the same scale class as before saving.
                Assert.IsType(_echelle, VueAcquisition(t_fenetre).Graphe.Parametres.EchelleGauche);
                Assert.Equal(new[] { 1.0, 10.0, 40.0 }, Document(t_fenetre).Series[1].Valeurs);
            }
        }

        /// <summary>
        /// Saving as a TP needs no device; opening one needs the licence, which light mode lacks.
        /// </summary>
        [Fact]
        public void UnTPSEnregistreSansAppareilMaisNeSOuvrePasSansLicence()
        {
            // The .mdp extension marks the document as a TP when it is saved.
            string t_fichier = Fichier("tp1.mdp");
            using (Fenetre t_principale = new Fenetre())
            {
                POFenetrePrincipale t_fenetre = t_principale.Principale;
                PODocument t_document = DocumentClavier(t_principale, new[] { 1.0, 2.0 }, new[] { 3.0, 4.0 });
                // Saving a document named as a TP asks whether to keep the TP.
                t_document.NomFichier = t_fichier;
                // Answers the question about keeping the TP with Yes, so the save goes ahead.
                t_principale.Reponses.ReponseMessage = DialogResult.Yes;
                Appelle(t_fenetre, "EventEnregistre", Champ(t_fenetre, "m_TSMEnregistrerItem"), EventArgs.Empty);
                Assert.Equal(new[] { "Enregistrer les modifications dans le fichier TP ?" }, t_principale.Reponses.Messages);
                Assert.True(File.Exists(t_fichier));
                Assert.False(t_document.Modifie);

                t_principale.Reponses.Messages.Clear();
                // OuvreFichier is called with true here. In light mode it refuses, shows the
                // licence message, and returns false.
                Assert.False((bool)Appelle(t_fenetre, "OuvreFichier", true, t_fichier));
                Assert.Equal(new[] { "Il faut activer la clé pour cette fonctionnalité" }, t_principale.Reponses.Messages);
                // The refused opening leaves the current document in place, as the same object.
                Assert.Same(t_document, Document(t_fenetre));
            }
        }

        #endregion

        #region Séries clavier et calculées

        /// <summary>
        /// "Clavier" dropped on the abscissa and the ordinate targets makes two keyboard series;
        /// a double-click on the ordinate button edits the series' parameters afterwards.
        /// </summary>
        [Fact]
        public void UneSerieClavierSeCreeParDeposeEtSeParametreEnsuite()
        {
            using (Fenetre t_principale = new Fenetre())
            {
                POFenetrePrincipale t_fenetre = t_principale.Principale;
                // No values are needed: the test checks only the series settings.
                PODocument t_document = DocumentClavier(t_principale, new double[0], new double[0]);
                POSerie t_y = t_document.Series[1];
                Assert.IsType<POSerieVoieClavier>(t_y);
                // The first drop placed "x" on the abscissa, and the y series is tied to it.
                Assert.True(t_document.Series[0].AffectationAbscisse);
                Assert.Same(t_document.Series[0], t_y.SerieAbscisse);
                Assert.Equal("Tension électrique", t_y.Grandeur.NomGrandeur);
                Assert.Equal(new[] { -50.0, 50.0 }, new[] { t_y.ValeurBasse, t_y.ValeurHaute });
                Assert.True(t_document.Modifie);
                // Cleared so the check at the end shows that the edit alone marked the document
                // modified.
                t_document.Modifie = false;

                POBoutonSerie t_bouton = BoutonDe(t_fenetre, t_y);
                t_principale.Reponses.Sur("PODlgParametresCapteurClavier", f =>
                {
                    // When an existing series is edited, the name box is read-only, so its name
                    // stays "y".
                    Assert.True(((TextBox)Champ(f, "m_TxtNomVoie")).ReadOnly);
                    Texte(f, "m_TxtValeurMinimum", "0");
                    Texte(f, "m_TxtValeurMaximum", "12");
                    Clique(f, "m_BtnOK");
                });
                // A left double-click (two clicks) on the ordinate button opens the same keyboard
                // dialog for the series that exists.
                Appelle(t_bouton, "EventBtnAffectationDblClick", t_bouton, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));

                Assert.Equal(new[] { 0.0, 12.0 }, new[] { t_y.ValeurBasse, t_y.ValeurHaute });
                Assert.Equal("y", t_y.Nom);
                Assert.True(t_document.Modifie);
            }
        }

        /// <summary>
        /// "VoieCalculee" dropped on the ordinate target: a formula naming an unknown series is
        /// refused with the parser's message, a right one makes a series computed from the
        /// others, computed again when a source value is edited in the spreadsheet.
        /// </summary>
        [Fact]
        public void UneVoieCalculeeSeCalculeDepuisSesSourcesEtRefuseUneFormuleFausse()
        {
            using (Fenetre t_principale = new Fenetre())
            {
                POFenetrePrincipale t_fenetre = t_principale.Principale;
                PODocument t_document = DocumentClavier(t_principale, new[] { 1.0, 2.0, 3.0 }, new[] { 0.5, 1.5, 4.0 });
                // Stays true if the dialog is still visible after OK on the wrong formula.
                bool t_ouvert = true;
                t_principale.Reponses
                    .Sur("PODlgParametresCapteurCalcule", f =>
                    {
                        Texte(f, "m_TxtNomVoie", "p");
                        Texte(f, "m_TxtFormule", "2*w");
                        Clique(f, "m_BtnOK");
                        // Read right after OK. The refusal message box was closed inside that
                        // click, so the dialog's state can be seen here.
                        t_ouvert = f.Visible;
                    })
                    .Sur("PODlgParametresCapteurCalcule", f =>
                    {
                        Texte(f, "m_TxtFormule", "x*y+1");
                        Clique(f, "m_BtnOK");
                    });
                // The refused formula shows one message box. The dialog then stays open and gets
                // the second answer, all within this one drop.
                Depose(CibleOrdonnee(t_fenetre), "VoieCalculee");

                Assert.Equal(new[] { "La formule n'est pas correcte : w n'est pas connu." }, t_principale.Reponses.Messages);
                Assert.True(t_ouvert);
                POSerie t_p = t_document.Series.Single(s => s.Nom == "p");
                Assert.IsType<POSerieVoieCalculee>(t_p);
                // The values follow from x*y+1 with x = 1, 2, 3 and y = 0.5, 1.5, 4: 1*0.5+1 =
                // 1.5, 2*1.5+1 = 4, 3*4+1 = 13.
                Assert.Equal(new[] { 1.5, 4.0, 13.0 }, t_p.Valeurs);

                // Spreadsheet, y column, measurement 1: "Modifier la valeur".
                POGrilleDonnees t_grille = (POGrilleDonnees)Champ(t_document.Vues.OfType<POTableur>().Single(), "m_GrilleDonnees");
                t_principale.Reponses.Sur("PODlgModifieValeur", f =>
                {
                    Texte(f, "m_EditValeur", "-2");
                    Clique(f, "m_BtnOK");
                });
                // Column 1 is y and row 4 is measurement 1, so 1.5 becomes -2.
                MenuContextuel(t_grille, 1, 4, "m_CtxtModifierValeur");

                Assert.Equal(new[] { 0.5, -2.0, 4.0 }, t_document.Series[1].Valeurs);
                // p is computed again from the edited source: 2*(-2)+1 = -3, and the other two
                // values are unchanged.
                Assert.Equal(new[] { 1.5, -3.0, 13.0 }, t_p.Valeurs);
            }
        }

        #endregion

        #region Gestion des séries et tableur

        private static void VoieCalculee(Fenetre _principale, string _nom, string _formule)
        {
            // Queues one answer for the calculated channel dialog and drops "VoieCalculee" on the
            // ordinate target, so the new series is added after the existing ones.
            _principale.Reponses.Sur("PODlgParametresCapteurCalcule", f =>
            {
                Texte(f, "m_TxtNomVoie", _nom);
                Texte(f, "m_TxtFormule", _formule);
                Clique(f, "m_BtnOK");
            });
            Depose(CibleOrdonnee(_principale.Principale), "VoieCalculee");
        }

        private static Action<Form> NouveauNom(string _nom)
        {
            // Returns an answer for the rename dialog: type the new name, then OK.
            return f =>
            {
                Texte(f, "m_TxtNomSerie", _nom);
                Clique(f, "m_BtnOK");
            };
        }

        /// <summary>
        /// From the ordinate button of a series: rename it (the formulas that use it follow),
        /// change its unit, hide and show its curve, lock and unlock it, delete it (with the
        /// calculated series over it). Renaming from the spreadsheet's title row as well.
        /// </summary>
        [Fact]
        public void UneSerieSeRenommeChangeDUniteSeCacheSeVerrouilleEtSeSupprime()
        {
            using (Fenetre t_principale = new Fenetre())
            {
                POFenetrePrincipale t_fenetre = t_principale.Principale;
                PODocument t_document = DocumentClavier(t_principale, new[] { 1.0, 2.0 }, new[] { 3.0, 4.0 });
                POSerie t_y = t_document.Series[1];
                VoieCalculee(t_principale, "p", "2*y");
                // The calculated series p = 2*y comes third, after x and y.
                POSerieVoieCalculee t_p = (POSerieVoieCalculee)t_document.Series[2];
                POBoutonSerie t_bouton = BoutonDe(t_fenetre, t_y);

                t_principale.Reponses.Sur("PODlgChangeNomSerie", NouveauNom("u"));
                // A click on the name label opens the rename dialog.
                Appelle(t_bouton, "EventLabelNomClick", t_bouton, EventArgs.Empty);
                Assert.Equal("u", t_y.Nom);
                Assert.Equal("u", ((Label)Champ(t_bouton, "m_LabelNom")).Text);
                // The formula text is rewritten with the new name.
                Assert.Equal("2*u", t_p.FormuleParser);

                POGrilleDonnees t_grille = (POGrilleDonnees)Champ(t_document.Vues.OfType<POTableur>().Single(), "m_GrilleDonnees");
                t_principale.Reponses.Sur("PODlgChangeNomSerie", NouveauNom("v"));
                // Row 0, column 1 is the y title cell. Renaming from the spreadsheet changes the
                // series itself, and its cell shows the new name.
                MenuContextuel(t_grille, 1, 0, "m_CtxtModifierNom");
                Assert.Equal("v", t_y.Nom);
                Assert.Equal("v", t_grille.Rows[0].Cells[1].Value);

                t_principale.Reponses.Sur("WOGrandeurProprietes", f =>
                {
                    ((ComboBox)Champ(f, "m_cmbPrefixe")).SelectedItem = "m";
                    Clique(f, "m_BtnOK");
                });
                // A click on the unit label opens the quantity properties. The prefix "m" changes
                // the symbol, the button label and row 2 of the spreadsheet.
                Appelle(t_bouton, "EventLabelUniteClick", t_bouton, EventArgs.Empty);
                Assert.Equal("mV", t_y.Grandeur.SymboleUnite);
                Assert.Equal("(mV)", ((Label)Champ(t_bouton, "m_LabelUnite")).Text);
                Assert.Equal("(mV)", t_grille.Rows[2].Cells[1].Value);

                AfficheGraphe.Courbes.POBaseCourbe t_courbe = ((POBtnOrdonnee)t_bouton).Courbe;
                ((Button)Champ(t_bouton, "m_BoutonAffiche")).PerformClick();
                Assert.False(t_courbe.Affiche);
                ((Button)Champ(t_bouton, "m_BoutonAffiche")).PerformClick();
                Assert.True(t_courbe.Affiche);

                ((Button)Champ(t_bouton, "m_BtnCadenas")).PerformClick();
                Assert.True(t_y.Verrouillee);
                ((Button)Champ(t_bouton, "m_BtnCadenas")).PerformClick();
                Assert.False(t_y.Verrouillee);

                t_principale.Reponses.Messages.Clear();
                // Yes answers the delete confirmation.
                t_principale.Reponses.ReponseMessage = DialogResult.Yes;
                ((Button)Champ(t_bouton, "m_BoutonSupprimer")).PerformClick();
                Assert.Equal(new[] { "Souhaitez-vous supprimer cette voie ?" }, t_principale.Reponses.Messages);
                // Only x is left: y was deleted, and so was the calculated p that was computed
                // over y.
                Assert.Equal(new[] { "x" }, t_document.Series.Select(s => s.Nom));
                // The deleted name is no longer among the series names.
                Assert.DoesNotContain("v", POSerie.NomsSeries);
                Assert.DoesNotContain(t_bouton, (List<POBoutonSerie>)Champ(VueAcquisition(t_fenetre), "m_BtnOrdonnees"));
            }
        }

        /// <summary>
        /// The spreadsheet's context menu: edit a value, delete a measurement (the row goes from
        /// every series on that abscissa), delete a column (the series goes).
        /// </summary>
        [Fact]
        public void LeTableurModifieUneValeurSupprimeUneMesureEtUneColonne()
        {
            using (Fenetre t_principale = new Fenetre())
            {
                POFenetrePrincipale t_fenetre = t_principale.Principale;
                PODocument t_document = DocumentClavier(t_principale, new[] { 1.0, 2.0, 3.0 }, new[] { 10.0, 20.0, 30.0 });
                POGrilleDonnees t_grille = (POGrilleDonnees)Champ(t_document.Vues.OfType<POTableur>().Single(), "m_GrilleDonnees");
                // Cleared so the check after the edit shows that the edit alone marked the
                // document modified.
                t_document.Modifie = false;

                t_principale.Reponses.Sur("PODlgModifieValeur", f =>
                {
                    // The dialog opens on the current value of measurement 2 of y, shown as "30".
                    Assert.Equal("30", ((TextBox)Champ(f, "m_EditValeur")).Text);
                    // The value is typed with a comma; the assertions below expect 35.5.
                    Texte(f, "m_EditValeur", "35,5");
                    Clique(f, "m_BtnOK");
                });
                MenuContextuel(t_grille, 1, 5, "m_CtxtModifierValeur");
                Assert.Equal(new[] { 10.0, 20.0, 35.5 }, t_document.Series[1].Valeurs);
                // The edit reaches the raw values as well as the values.
                Assert.Equal(35.5, t_document.Series[1].ValeursBrutes[2]);
                Assert.True(t_document.Modifie);

                t_principale.Reponses.Messages.Clear();
                // Row 3 is measurement 0. The confirmation box is answered OK, and the row goes
                // from both x and y.
                MenuContextuel(t_grille, 1, 3, "m_CtxtSupprimerMesure");
                Assert.Equal(new[] { "Supprimer la mesure n°0 ?" }, t_principale.Reponses.Messages);
                Assert.Equal(new[] { 2.0, 3.0 }, t_document.Series[0].Valeurs);
                Assert.Equal(new[] { 20.0, 35.5 }, t_document.Series[1].Valeurs);
                // After the deletion, row 3 shows what was measurement 1.
                Assert.Equal(20.0, t_grille.Rows[3].Cells[1].Value);

                // Deleting from the title row removes the whole y series, and its column is left
                // with no value.
                MenuContextuel(t_grille, 1, 0, "m_CtxtSupprimer");
                Assert.Equal(new[] { "x" }, t_document.Series.Select(s => s.Nom));
                Assert.Null(t_grille.Rows[0].Cells[1].Value);
            }
        }

        #endregion

        #region Export

        private static System.Configuration.ApplicationSettingsBase Preferences()
        {
            // The settings class is found by name in the program's assembly, and its static
            // Default instance is read.
            Type t_type = typeof(POFenetrePrincipale).Assembly.GetType("Fensanix.Properties.Settings");
            // Default is the shared settings instance, so a change here is seen by the window and
            // by every later test. The test restores it in finally.
            return (System.Configuration.ApplicationSettingsBase)t_type.GetProperty("Default").GetValue(null, null);
        }

        /// <summary>
        /// Outils › Exporter: the clipboard gets the series as tab-separated text; the export to
        /// Regressi writes that text to a temporary file and starts the program named in the
        /// preferences with its path; an empty path does nothing, a wrong one says so.
        /// </summary>
        [Fact]
        public void LExportCopieLesSeriesDansLePressePapierOuLesPasseAuProgrammeDesPreferences()
        {
            string t_recu = Fichier("recu.txt");
            string t_programme = Fichier("regressi.sh");
            // The script copies its first argument into a .tmp file, then renames it. The awaited
            // file therefore appears only once its content is complete.
            File.WriteAllText(t_programme, "#!/bin/sh\ncp \"$1\" \"" + t_recu + ".tmp\" && mv \"" + t_recu + ".tmp\" \"" + t_recu + "\"\n");
            // The script has to be executable for Process.Start to launch it, so the test waits
            // for chmod to finish.
            using (System.Diagnostics.Process t_chmod = System.Diagnostics.Process.Start("chmod", "+x \"" + t_programme + "\""))
                t_chmod.WaitForExit();
            System.Configuration.ApplicationSettingsBase t_preferences = Preferences();
            // The old values of both export preferences are kept and put back in finally.
            object t_regressi = t_preferences["EXPORT_Regressi"];
            object t_excel = t_preferences["EXPORT_Excel"];
            try
            {
                using (Fenetre t_principale = new Fenetre())
                {
                    POFenetrePrincipale t_fenetre = t_principale.Principale;
                    DocumentClavier(t_principale, new[] { 1.0, 2.0 }, new[] { 0.5, -3.0 });
                    // One line per row, each ending with a tab: names, units, then values written
                    // with a comma. For example, 0.5 becomes 0,5.
                    string t_texte = "x\ty\t\nmètre\tvolt\t\n1\t0,5\t\n2\t-3\t\n";

                    // EventExport is called directly, with the menu item as sender, to choose the
                    // kind of export.
                    t_fenetre.EventExport(Champ(t_fenetre, "m_TSMExporterPressePapier"), EventArgs.Empty);
                    Assert.Equal(t_texte, Clipboard.GetText());

                    t_preferences["EXPORT_Regressi"] = t_programme;
                    t_fenetre.EventExport(Champ(t_fenetre, "m_TSMExportRegressi"), EventArgs.Empty);
                    // The program runs in another process. The test polls up to 300 times every
                    // 100 ms, about 30 seconds, for the file.
                    for (int t_attente = 0; t_attente < 300 && !File.Exists(t_recu); t_attente++)
                        System.Threading.Thread.Sleep(100);
                    Assert.Equal(t_texte, File.ReadAllText(t_recu));

                    // With an empty path, the export shows no message box.
                    t_preferences["EXPORT_Excel"] = "";
                    t_fenetre.EventExport(Champ(t_fenetre, "m_TSMExportExcel"), EventArgs.Empty);
                    Assert.Empty(t_principale.Reponses.Messages);
                    // A path to a file that does not exist gives exactly one error message box.
                    t_preferences["EXPORT_Excel"] = Fichier("absent");
                    t_fenetre.EventExport(Champ(t_fenetre, "m_TSMExportExcel"), EventArgs.Empty);
                    Assert.Single(t_principale.Reponses.Messages);
                    Assert.StartsWith("Une erreur est survenue au lancement de l'application", t_principale.Reponses.Messages[0]);
                }
            }
            finally
            {
                // Always restored, even when an assertion fails, because the settings are shared.
                t_preferences["EXPORT_Regressi"] = t_regressi;
                t_preferences["EXPORT_Excel"] = t_excel;
            }
        }

        #endregion

        #region Acquisition point par point

        /// <summary>
        /// The point-by-point acquisition dialog with its keyboard columns typed row by row, each
        /// row validated, then "Valider et quitter".
        /// </summary>
        private static Action<Form> SaisieManuelle(params double[][] _lignes)
        {
            // For each row the cells are typed from column 0, and then the row is validated. With
            // no rows, it only clicks "Valider et quitter".
            return f =>
            {
                DataGridView t_grille = (DataGridView)Champ(f, "m_GrilleDonnees");
                foreach (double[] t_ligne in _lignes)
                {
                    for (int t_colonne = 0; t_colonne < t_ligne.Length; t_colonne++)
                    {
                        // The new row is always the last one, so each measurement goes in after
                        // the rows already validated.
                        t_grille.CurrentCell = t_grille[t_colonne, t_grille.RowCount - 1];
                        // BeginEdit(true) selects the cell's text, so the editing control's text
                        // is replaced rather than appended to.
                        t_grille.BeginEdit(true);
                        t_grille.EditingControl.Text = t_ligne[t_colonne].ToString();
                    }
                    Clique(f, "m_BtnValideMesure");
                }
                // A click gives the button the focus first: the row being typed is left as is.
                Button t_terminer = (Button)Champ(f, "m_BtnValiderQuitte");
                t_terminer.Focus();
                t_terminer.PerformClick();
            };
        }

        /// <summary>
        /// Start with a keyboard abscissa: the values typed in the point-by-point dialog go into
        /// the document's series. A second acquisition over them asks whether to add new series
        /// (the old ones are locked) or replace the values.
        /// </summary>
        [Fact]
        public void LAcquisitionPointParPointAuClavierRemplitOuCompleteLesSeries()
        {
            using (Fenetre t_principale = new Fenetre())
            {
                POFenetrePrincipale t_fenetre = t_principale.Principale;
                PODocument t_document = DocumentClavier(t_principale, new double[0], new double[0]);
                // p = x*y is computed over the two keyboard columns.
                VoieCalculee(t_principale, "p", "x*y");
                Button t_start = (Button)Champ(t_fenetre, "m_BtnStart");

                t_principale.Reponses.Sur("PODlgAcquisitionManuelle", SaisieManuelle(new[] { 1.0, 2.5 }, new[] { 2.0, -4.0 }));
                // The start button with a keyboard abscissa opens the point-by-point dialog,
                // answered by the two rows queued above.
                t_start.PerformClick();
                Assert.Equal(new[] { "x", "y", "p" }, t_document.Series.Select(s => s.Nom));
                Assert.Equal(new[] { 1.0, 2.0 }, t_document.Series[0].Valeurs);
                Assert.Equal(new[] { 2.5, -4.0 }, t_document.Series[1].Valeurs);
                // p follows each row: 1*2.5 = 2.5 and 2*(-4) = -8.
                Assert.Equal(new[] { 2.5, -8.0 }, t_document.Series[2].Valeurs);
                // The start button is enabled again once the acquisition is over.
                Assert.True(t_start.Enabled);

                t_principale.Reponses
                    .Sur("PODlgAcquisitionManuelle", SaisieManuelle(new[] { 3.0, 1.0 }))
                    .Sur("PODlgChoixInsertionDonnees", f =>
                    {
                        ((RadioButton)Champ(f, "m_RadioRemplacer")).Checked = true;
                        Clique(f, "m_BtnOK");
                    });
                // The series now hold values, so a choice dialog follows the acquisition;
                // "Remplacer" swaps the old values for the new row.
                t_start.PerformClick();
                Assert.Equal(new[] { "x", "y", "p" }, t_document.Series.Select(s => s.Nom));
                Assert.Equal(new[] { 3.0 }, t_document.Series[0].Valeurs);
                // With x = 3 and y = 1, p = 3*1 = 3.
                Assert.Equal(new[] { 3.0 }, t_document.Series[2].Valeurs);

                t_principale.Reponses
                    .Sur("PODlgAcquisitionManuelle", SaisieManuelle(new[] { 5.0, 2.0 }))
                    .Sur("PODlgChoixInsertionDonnees", f =>
                    {
                        ((RadioButton)Champ(f, "m_RadioAjouter")).Checked = true;
                        Clique(f, "m_BtnOK");
                    });
                // "Ajouter" keeps the three old series and adds three new ones filled from the
                // row.
                t_start.PerformClick();
                Assert.Equal(6, t_document.Series.Count);
                // The three old series are locked.
                Assert.True(t_document.Series.Take(3).All(s => s.Verrouillee));
                Assert.Equal(new[] { 3.0 }, t_document.Series[0].Valeurs);
                Assert.Equal(new[] { 5.0 }, t_document.Series[3].Valeurs);
                // The new p is at index 5: 5*2 = 10.
                Assert.Equal(new[] { 10.0 }, t_document.Series[5].Valeurs);
                // The parameter dialogs are left out. Only the second and third starts asked for
                // an insertion choice; the first, over empty series, did not.
                Assert.Equal(new[] { "PODlgAcquisitionManuelle", "PODlgAcquisitionManuelle", "PODlgChoixInsertionDonnees", "PODlgAcquisitionManuelle", "PODlgChoixInsertionDonnees" },
                    t_principale.Reponses.Dialogues.Where(d => d != "PODlgParametresCapteurClavier" && d != "PODlgParametresCapteurCalcule"));
                Assert.Empty(t_principale.Reponses.Messages);
            }
        }

        /// <summary>
        /// A calculated channel shown in milli-units: once the keyboard values of the acquisition
        /// row are typed, the point-by-point dialog shows its value in that unit.
        /// </summary>
        [Fact]
        public void LAcquisitionPointParPointMontreLaVoieCalculeeDansSonUnite()
        {
            using (Fenetre t_principale = new Fenetre())
            {
                PODocument t_document = DocumentClavier(t_principale, new double[0], new double[0]);
                VoieCalculee(t_principale, "p", "x*y");
                // The prefix "m" shows the calculated channel in milli-units in the dialog too.
                t_document.Series[2].Grandeur.Prefixe = "m";
                object t_affiche = null;
                t_principale.Reponses.Sur("PODlgAcquisitionManuelle", f =>
                {
                    DataGridView t_grille = (DataGridView)Champ(f, "m_GrilleDonnees");
                    // The row being typed is always the last one of the grid.
                    int t_ligne = t_grille.RowCount - 1;
                    double[] t_valeurs = { 2.0, 1.5 };
                    for (int t_colonne = 0; t_colonne < 2; t_colonne++)
                    {
                        t_grille.CurrentCell = t_grille[t_colonne, t_ligne];
                        t_grille.BeginEdit(true);
                        t_grille.EditingControl.Text = t_valeurs[t_colonne].ToString();
                    }
                    // Moving the current cell back to column 0 commits the edit of column 1, so
                    // column 2 shows p computed from both typed values.
                    t_grille.CurrentCell = t_grille[0, t_ligne];
                    t_affiche = t_grille[2, t_ligne].Value;
                    SaisieManuelle()(f);
                });
                ((Button)Champ(t_principale.Principale, "m_BtnStart")).PerformClick();
                // p = 2*1.5 = 3, shown in milli-units as 3000.
                Assert.Equal(3000.0, Convert.ToDouble(t_affiche));
            }
        }

        #endregion

        #region Acquisition temporelle (appareil, derrière la licence : par les classes)

        /// <summary>
        /// A station with a voltmeter capsule plugged in, as after its detection.
        /// </summary>
        private class StationCapsules : BraveRenStation
        {
            /// <summary>
            /// The base constructor takes two strings and a flag. The capsule is then put in at its
            /// own connection number, and the state is set to OK as after detection.
            /// </summary>
            public StationCapsules() : base("Multimex", "Zenlavex", true)
            {
                WOCapsules.WOCapsuleVoltmetre2V t_capsule = new WOCapsules.WOCapsuleVoltmetre2V(this, 1);
                m_Capteurs[t_capsule.NumeroConnexion] = t_capsule;
                EtatAppareil = E_EtatAppareil.OK;
            }
        }

        /// <summary>
        /// A timed acquisition as the start button runs it (prepared by the acquisition graph,
        /// begun by the document), its measurements handed over in one block as a short
        /// acquisition does, then its end.
        /// </summary>
        private static bool AcquisitionTemporelle(Fenetre _principale, WOEntreeCapteur _entree, double[] _valeurs)
        {
            POGrapheAcquisition t_vue = VueAcquisition(_principale.Principale);
            PODocument t_document = Document(_principale.Principale);
            // The acquisition graph prepares the acquisition from the series on the graph, and the
            // result is cast to a timed acquisition.
            WOAcquisitionTemporelle t_acquisition = (WOAcquisitionTemporelle)t_vue.PrepareAcquisition();
            // False when the document does not begin the acquisition, as when the choice dialog is
            // cancelled. Nothing is measured then.
            if (!t_document.CommenceAcquisition(t_acquisition, t_vue.ObtientListeSeriesAcquisition()))
                return false;
            // Set to 0 before the measurements are handed over in a single update.
            t_acquisition.MesuresAvantAffichage = 0;
            // The input's queues are emptied first, so only the values of this call are handed
            // over.
            _entree.Mesures.Valeurs.Clear();
            _entree.Mesures.Temps.Clear();
            for (int i = 0; i < _valeurs.Length; i++)
            {
                // Measurement i is timed at i * 0.001, so four values are timed at 0, 0.001, 0.002
                // and 0.003.
                _entree.Mesures.Temps.Enqueue(i * 0.001);
                _entree.Mesures.Valeurs.Enqueue(_valeurs[i]);
            }
            // A single update carries every queued measurement of the input, followed by the end
            // of the acquisition.
            t_document.EventMetAJourMesures(t_acquisition, new WOEventAcquisitionAfficheMesures(new List<WOEntreeCapteur> { _entree }));
            t_document.FinAcquisition(t_acquisition);
            return true;
        }

        /// <summary>
        /// Time on the abscissa, a sensor and a calculated channel over it in raw values on the
        /// ordinate: the channel follows the acquisition. A channel written over the input
        /// itself is computed from the input's last measurements. A new start over measured
        /// channels asks what to do (PODlgChoixAcquisition): Cancel abandons it.
        /// </summary>
        [Fact]
        public void LesVoiesCalculeesSuiventLAcquisitionTemporelleEtSesEntrees()
        {
            try
            {
                using (Fenetre t_principale = new Fenetre())
                {
                    POFenetrePrincipale t_fenetre = t_principale.Principale;
                    PODocument t_document = Document(t_fenetre);
                    // Registers the station so its input can be dropped. The static fields this
                    // sets are cleared in finally.
                    POIHMBaseAppareil.POFabricationAppareilControl.CreeAppareilControl(new StationCapsules());
                    WOEntreeCapteur t_entree = POIHMBaseAppareil.POFabricationAppareilControl.Entrees[0];

                    t_principale.Reponses.Sur("PODlgParametresTemps", f =>
                    {
                        // Sets 4 points and an interval of 1000 in the time dialog opened by the
                        // "Temps" drop.
                        Texte(f, "m_TxtBoxNbPoint", "4");
                        Texte(f, "m_TxtBoxIntervalle", "1000");
                        Clique(f, "buttonOK");
                    });
                    Depose(CibleAbscisse(t_fenetre), "Temps");
                    // The drop text names the input after "Entree;", and the sensor series comes
                    // second.
                    Depose(CibleOrdonnee(t_fenetre), "Entree;" + t_entree.NomEntree);
                    POSerie t_capteur = t_document.Series[1];
                    t_principale.Reponses.Sur("PODlgParametresCapteurCalcule", f =>
                    {
                        Texte(f, "m_TxtNomVoie", "b");
                        Texte(f, "m_TxtFormule", "2*" + t_capteur.Nom);
                        ((CheckBox)Champ(f, "m_chkValeursfondamentales")).Checked = false;
                        Clique(f, "m_BtnOK");
                    });
                    Depose(CibleOrdonnee(t_fenetre), "VoieCalculee");
                    Assert.Equal(new[] { typeof(POSerieTemps), typeof(POSerieEntreeCapteur), typeof(POSerieVoieCalculee) }, t_document.Series.Select(s => s.GetType()));

                    Assert.True(AcquisitionTemporelle(t_principale, t_entree, new[] { 0.5, 1.0, 1.5, 2.0 }));
                    Assert.Equal(new[] { 0.5, 1.0, 1.5, 2.0 }, t_capteur.Valeurs);
                    // b = 2 * the sensor value: 0.5, 1, 1.5, 2 become 1, 2, 3, 4.
                    Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 }, t_document.Series[2].Valeurs);

                    // This formula names the input itself, not the series, and is computed from
                    // the input's last measurements when it is created.
                    VoieCalculee(t_principale, "c", "3*" + t_entree.NomEntree);
                    // 3 * 0.5, 1, 1.5, 2 gives 1.5, 3, 4.5, 6.
                    Assert.Equal(new[] { 1.5, 3.0, 4.5, 6.0 }, t_document.Series.Single(s => s.Nom == "c").Valeurs);

                    t_principale.Reponses.Dialogues.Clear();
                    // No answer is queued for the choice dialog, so the Repondeur cancels it and
                    // the acquisition does not begin.
                    Assert.False(AcquisitionTemporelle(t_principale, t_entree, new[] { 9.0 }));
                    Assert.Equal(new[] { "PODlgChoixAcquisition" }, t_principale.Reponses.Dialogues);
                    // The cancelled start leaves the earlier measurements in place.
                    Assert.Equal(new[] { 0.5, 1.0, 1.5, 2.0 }, t_capteur.Valeurs);
                }
            }
            finally
            {
                // The station is unplugged for the tests that follow.
                foreach (string t_champ in new[] { "m_AppareilConnecte", "m_AppareilControl" })
                    typeof(POIHMBaseAppareil.POFabricationAppareilControl).GetField(t_champ, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            }
        }

        #endregion
    }
}
