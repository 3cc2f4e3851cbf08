/*
 * Tests the light-mode graph features by driving the main window's private handlers and the
 * dialogs they open, reaching private fields and methods through reflection. Champ, SetChamp and
 * Appelle search from the runtime type up through its base types, so private members declared on a
 * base class are found too. Most tests build the window with Fenetre or FenetreXY, which places
 * keyboard series x = 1..4 and y = 2x on the acquisition graph. Dialogs are shown non-modally,
 * filled in and OK'd, and their results are then passed to the handlers the window would call.
 * Tests that build a window close it in finally, and temporary files are deleted there too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DaltaTec;
using Fensanix.AfficheGraphe;
using Fensanix.Controles;
using Fensanix.Dialogues;
using PODonnees;
using POParametres;
using Xunit;

namespace Fensanix.Tests
{
    /// <summary>
    /// The light-mode graph jobs, driven through the window's own handlers and the dialogs they
    /// open (shown non-modally, their OK handler called), as the window joins them.
    /// </summary>
    public class GraphJobsTests
    {
        /// <summary>
        /// Covers instance and static members, public or not. Even with these flags, GetField on
        /// one type does not return private fields declared on its base types, which is why the
        /// helpers below walk the base chain themselves.
        /// </summary>
        private const BindingFlags Tous = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Returns the first field with this name found from the object's own type upward, so a
        /// derived field hides a base field of the same name. A misspelled name throws
        /// MissingFieldException naming the field, instead of a later NullReferenceException.
        /// </summary>
        private static object Champ(object _objet, string _nom)
        {
            // The loop stops once BaseType becomes null, after object has been searched.
            for (Type t = _objet.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(_nom, Tous);
                if (f != null) return f.GetValue(_objet);
            }
            // Reached only when no type in the chain declares the field.
            throw new MissingFieldException(_nom);
        }

        /// <summary>
        /// Writes a field in the same way Champ reads one. The value must be assignable to the
        /// field's type, or SetValue throws.
        /// </summary>
        private static void SetChamp(object _objet, string _nom, object _valeur)
        {
            for (Type t = _objet.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(_nom, Tous);
                if (f != null) { f.SetValue(_objet, _valeur); return; }
            }
            throw new MissingFieldException(_nom);
        }

        /// <summary>
        /// Finds a method by name and number of arguments only, not by their types. When two
        /// overloads have the same number of parameters, the first one GetMethods returns wins.
        /// </summary>
        private static object Appelle(object _objet, string _nom, params object[] _args)
        {
            for (Type t = _objet.GetType(); t != null; t = t.BaseType)
            {
                // On a derived type, GetMethods also returns inherited public and protected
                // methods, so the first pass can already find a handler declared on a base class.
                MethodInfo m = t.GetMethods(Tous).FirstOrDefault(x => x.Name == _nom && x.GetParameters().Length == _args.Length);
                if (m != null)
                {
                    // Reflection wraps any exception the method throws; the inner one is rethrown
                    // so a failing test reports the handler's own exception type and message.
                    try { return m.Invoke(_objet, _args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            // No type in the chain has a method with this name and argument count.
            throw new MissingMethodException(_nom);
        }

        /// <summary>
        /// A single click with no wheel delta. The handlers receive it as if the mouse had acted at
        /// (_x, _y) in the graph's client coordinates.
        /// </summary>
        private static MouseEventArgs Souris(int _x, int _y, MouseButtons _bouton = MouseButtons.Left)
        {
            return new MouseEventArgs(_bouton, 1, _x, _y, 0);
        }

        /// <summary>The window as the program builds it, shown so its Load (light mode) runs.</summary>
        private static POFenetrePrincipale Fenetre()
        {
            // An empty argument array means no file to open, so the window starts on a new,
            // unmodified document.
            POFenetrePrincipale t_fenetre = new POFenetrePrincipale(new string[0]);
            // Closing a modified document would ask whether to save it: a test never answers.
            t_fenetre.Closing -= (System.ComponentModel.CancelEventHandler)Delegate.CreateDelegate(typeof(System.ComponentModel.CancelEventHandler), t_fenetre, "EventClosing");
            // Showing the window runs its Load, which sets up light mode and the tabs. DoEvents
            // then handles the layout and paint messages already queued before the test reads any
            // control.
            t_fenetre.Show();
            Application.DoEvents();
            return t_fenetre;
        }

        /// <summary>
        /// Since Fenetre detached the Closing handler, Close does not stop to ask about saving,
        /// even if a test has modified the document.
        /// </summary>
        private static void Ferme(POFenetrePrincipale _f)
        {
            _f.Close();
            _f.Dispose();
        }

        /// <summary>
        /// The document the window currently holds. After a file is opened, call this again rather
        /// than keeping an earlier result.
        /// </summary>
        private static PODocument Document(POFenetrePrincipale _f) { return (PODocument)Champ(_f, "m_Document"); }
        /// <summary>
        /// The acquisition view, which lives on the first tab.
        /// </summary>
        private static POGrapheAcquisition VueAcquisition(POFenetrePrincipale _f) { return (POGrapheAcquisition)Champ(_f, "m_VueAcquisition"); }

        /// <summary>
        /// A keyboard series as the abscissa target creates it after its dialog's OK
        /// (POBtnAffectationAbscisse: new POSerieVoieClavier, then OnSerieCreer), with values.
        /// </summary>
        private static POSerie SerieClavier(POBoutonSerie _cible, string _nom, params double[] _valeurs)
        {
            // Only the name is set on the parameters; the series is built from them and receives
            // its values before the target is told about it.
            POVoieClavierParametres t_param = new POVoieClavierParametres();
            t_param.Nom = _nom;
            POSerieVoieClavier t_serie = new POSerieVoieClavier(t_param);
            // The values go straight into the series, so the graph sees them as soon as the series
            // is attached.
            t_serie.AjouteValeursFondamentales(_valeurs);
            // The target's own handler attaches the series, as its dialog's OK would. Without this
            // call the series exists only inside the test and appears on no graph.
            Appelle(_cible, "OnSerieCreer", t_serie, t_param);
            return t_serie;
        }

        /// <summary>
        /// The acquisition view's single abscissa target.
        /// </summary>
        private static POBoutonSerie CibleAbscisse(POGrapheAcquisition _vue) { return (POBoutonSerie)Champ(_vue, "m_BtnAbscisse"); }
        private static POBtnAffectationOrdonnee CibleOrdonnee(POGrapheAcquisition _vue)
        {
            // Single() makes every caller fail if the ordinate list holds no
            // POBtnAffectationOrdonnee or more than one.
            return ((List<POBoutonSerie>)Champ(_vue, "m_BtnOrdonnees")).OfType<POBtnAffectationOrdonnee>().Single();
        }

        /// <summary>
        /// PODlgParametresFensanixation as a drop target opens it (Series, new parameters), shown
        /// non-modally; the model and name are chosen and OK clicked.
        /// </summary>
        private static POFensanixationParametres DialogueModele(List<POSerie> _series, int _modele, string _nom)
        {
            // The using block disposes the dialog once OK has been handled; the parameters object
            // returned below is still used afterwards.
            using (PODlgParametresFensanixation t_dlg = new PODlgParametresFensanixation())
            {
                // Series and Parametres are set before Show, in the same order the drop target
                // sets them before it opens the dialog.
                t_dlg.Series = _series;
                t_dlg.Parametres = new POFensanixationParametres();
                // Show, not ShowDialog, so the test keeps running and can set the controls itself.
                t_dlg.Show();
                ((ComboBox)Champ(t_dlg, "m_CmbModeles")).SelectedIndex = _modele;
                ((TextBox)Champ(t_dlg, "textBoxSymboleGrandeur")).Text = _nom;
                ((Button)Champ(t_dlg, "m_BtnOK")).PerformClick();
                // An OK result shows the dialog accepted the chosen model and name.
                Assert.Equal(DialogResult.OK, t_dlg.DialogResult);
                // Read before the using block disposes the dialog.
                return t_dlg.Parametres;
            }
        }

        /// <summary>What the drop handlers do with the dialog's parameters after OK.</summary>
        private static POSerieFensanixation CreeModele(POBoutonSerie _cible, POFensanixationParametres _param)
        {
            // The series is built from the dialog's parameters, then the target's OnSerieCreer
            // adds it to the document and draws the model tool for it.
            POSerieFensanixation t_serie = new POSerieFensanixation(_param);
            Appelle(_cible, "OnSerieCreer", t_serie, _param);
            return t_serie;
        }

        /// <summary>The window with x = 1..4 on the abscissa and y = 2x on the ordinate of the acquisition graph.</summary>
        private static POFenetrePrincipale FenetreXY(out POSerie _x, out POSerie _y)
        {
            // FenetreXY gives the data most tests rely on: x bounds 1..4 and y bounds 2..8, so y =
            // 2x at every point.
            POFenetrePrincipale t_f = Fenetre();
            POGrapheAcquisition t_vue = VueAcquisition(t_f);
            // The abscissa series goes first, so the ordinate that follows is plotted against it.
            _x = SerieClavier(CibleAbscisse(t_vue), "x", 1, 2, 3, 4);
            _y = SerieClavier(CibleOrdonnee(t_vue), "y", 2, 4, 6, 8);
            return t_f;
        }

        /// <summary>
        /// The left scale unless a side is named; "m_EchelleDroite" gives the right one.
        /// </summary>
        private static POEchelle Echelle(POAfficheGraphe _g, string _cote = "m_EchelleGauche") { return (POEchelle)Champ(_g, _cote); }
        private static List<Fensanix.AfficheGraphe.Courbes.POBaseCourbe> Courbes(POAfficheGraphe _g) { return (List<Fensanix.AfficheGraphe.Courbes.POBaseCourbe>)Champ(_g, "m_Courbes"); }
        /// <summary>
        /// A tool's points in data units, as opposed to its screen points (m_PointsEcran).
        /// </summary>
        private static POPointDouble[] Points(object _outil) { return (POPointDouble[])Champ(_outil, "m_Points"); }
        /// <summary>
        /// Uses integer division. For example, the rectangle (10, 20, 31, 9) gives (10 + 15, 20 +
        /// 4) = (25, 24).
        /// </summary>
        private static System.Drawing.Point Centre(System.Drawing.Rectangle _r) { return new System.Drawing.Point(_r.X + _r.Width / 2, _r.Y + _r.Height / 2); }

        /// <summary>A tool's button, then a drag from _de to _a on the graph: the tool is placed there.</summary>
        private static Fensanix.AfficheGraphe.OutilsGraphe.POBaseOutils PoseOutil(POGrapheAcquisition _vue, string _outil, System.Drawing.Point _de, System.Drawing.Point _a)
        {
            // The tool's button handler is called with the view as sender, as the view's toolbar
            // would call it.
            POAfficheGraphe t_g = _vue.Graphe;
            Appelle(_vue, _outil, _vue, EventArgs.Empty);
            // Down at _de, one move to _a and up at _a: the shortest drag the graph sees as a
            // placement.
            Appelle(t_g, "EventMouseDown", t_g, Souris(_de.X, _de.Y));
            Appelle(t_g, "EventMouseMove", t_g, Souris(_a.X, _a.Y));
            Appelle(t_g, "EventMouseUp", t_g, Souris(_a.X, _a.Y));
            // Assumes the placed tool was added at the end of m_Dessins. If it is not kept, an
            // earlier drawing is returned instead, or Last() throws on an empty list.
            return ((List<Fensanix.AfficheGraphe.OutilsGraphe.POBaseOutils>)Champ(t_g, "m_Dessins")).Last();
        }

        /// <summary>Clicking the '+' tab, as the tab control reports it to the window.</summary>
        private static POGrapheAffiche NouvelOnglet(POFenetrePrincipale _f)
        {
            // The '+' tab is always the last page.
            TabControl t_tab = (TabControl)Champ(_f, "m_TabGraphes");
            int t_dernier = t_tab.TabCount - 1;
            // The window's tab handler is called with the '+' page reported as Selected. It
            // inserts the new tab at that index, which pushes '+' one place to the right.
            Appelle(_f, "EventTabNouveauClic", t_tab, new TabControlEventArgs(t_tab.TabPages[t_dernier], t_dernier, TabControlAction.Selected));
            // At the start there are two pages (acquisition at 0, '+' at 1), so t_dernier is 1.
            // After the handler, page 1 holds the new display graph and '+' sits at 2.
            return t_tab.TabPages[t_dernier].Controls.OfType<POGrapheAffiche>().Single();
        }

        [Fact]
        public void Modelisation_LesSeptModelesSurLeGrapheAcquisitionSuiventLAbscisse()
        {
            // Each of the seven model types is dropped in turn on the same acquisition graph.
            POFenetrePrincipale t_f = Fenetre();
            try
            {
                PODocument t_doc = Document(t_f);
                POGrapheAcquisition t_vue = VueAcquisition(t_f);
                POSerie t_x = SerieClavier(CibleAbscisse(t_vue), "x", 1, 2, 3, 4);
                SerieClavier(CibleOrdonnee(t_vue), "y", 2, 4, 6, 8);
                // Expected tool class suffixes, in the dialog's model order: index i in the combo
                // gives POFensanixation + t_classes[i].
                string[] t_classes = { "Lineaire", "Affine", "Carre", "ExpoCroissante", "ExpoDecroissante", "Sinus", "Inverse" };
                for (int i = 0; i < 7; i++)
                {
                    // Looked up again on each pass rather than kept from before the loop.
                    POBtnAffectationOrdonnee t_cible = CibleOrdonnee(t_vue);
                    // The dialog is given the ordinate target's own series list, as the drop would
                    // give it.
                    POFensanixationParametres t_param = DialogueModele((List<POSerie>)Champ(t_cible, "m_Series"), i, "M" + i);
                    POSerieFensanixation t_modele = CreeModele(t_cible, t_param);
                    Assert.Contains(t_modele, t_doc.Series);
                    // Every model is computed against the abscissa that was on the graph, the same
                    // object and not a copy.
                    Assert.Same(t_x, t_modele.SerieAbscisse);
                    // The tool the graph is currently working on: the one just drawn for this
                    // model.
                    object t_outil = Champ(t_vue.Graphe, "m_DessinEnCours");
                    Assert.Equal("POFensanixation" + t_classes[i], t_outil.GetType().Name);
                    // One model value per abscissa value: four, for x = 1..4.
                    Assert.Equal(t_x.Valeurs.Count, t_modele.Valeurs.Count);
                }
            }
            finally { Ferme(t_f); }
        }

        [Fact]
        public void Onglets_LePlusAjouteUnOngletAffichage()
        {
            // Covers adding, renaming and deleting tabs, and the limit on how many tabs there can
            // be.
            POFenetrePrincipale t_f = Fenetre();
            try
            {
                TabControl t_tab = (TabControl)Champ(t_f, "m_TabGraphes");
                PODocument t_doc = Document(t_f);
                POGrapheAffiche t_graphe = NouvelOnglet(t_f);
                Assert.Equal(3, t_tab.TabCount);
                // The new tab becomes the selected one.
                Assert.Equal(1, t_tab.SelectedIndex);
                Assert.Contains(t_graphe, t_doc.Vues);
                Assert.Equal(1, t_graphe.IndexOnglet);
                Assert.Equal(t_graphe.Nom, t_tab.TabPages[1].Text);
                // The document's tab settings are indexed like the tab pages, so entry 1 belongs
                // to the new tab.
                Assert.Equal(t_graphe.Nom, t_doc.ParametresOnglets[1].Nom);
                // The tab's name dialog, as a double click opens it.
                using (PODlgChangeNomOnglet t_dlg = new PODlgChangeNomOnglet())
                {
                    // The dialog is given the page's Name, not its caption (Text).
                    t_dlg.NomOnglet = t_tab.TabPages[1].Name;
                    t_dlg.Show();
                    ((TextBox)Champ(t_dlg, "m_NomOngletTextBox")).Text = "Vitesse";
                    ((Button)Champ(t_dlg, "m_BtnOk")).PerformClick();
                    // Only the dialog's result is checked here; the window's handler that would
                    // rename the tab is not called.
                    Assert.Equal("Vitesse", t_dlg.NomOnglet);
                }
                // Five tabs at most: the message shows only when '+' is chosen, then the last tab
                // shows again, from another tab as from itself, and takes a layout.
                for (int i = 0; i < 3; i++)
                    NouvelOnglet(t_f);
                // After three more tabs there are six pages: acquisition at 0, display tabs at 1–4
                // and '+' at 5. The limit is checked once from tab 1 and once from tab 4, the tab
                // that ends up selected.
                foreach (int t_avant in new[] { 1, 4 })
                {
                    // The answerer from DataJobsTests collects the message boxes shown while it is
                    // alive, in Messages.
                    using (DataJobsTests.Repondeur t_reponses = new DataJobsTests.Repondeur())
                    {
                        t_tab.SelectedIndex = t_avant;
                        // Choosing a real tab shows no message.
                        Assert.Empty(t_reponses.Messages);
                        // Index 5 is '+', which asks for a sixth page.
                        t_tab.SelectedIndex = 5;
                        // Lets the window's reaction to the selection run before its message and
                        // the new selection are checked.
                        Application.DoEvents();
                        Assert.Equal(new[] { "Nombre maximum d'onglets atteint." }, t_reponses.Messages);
                    }
                    // No page was added: still five real tabs and '+'.
                    Assert.Equal(6, t_tab.TabCount);
                    // The window selects the last real tab again.
                    Assert.Equal(4, t_tab.SelectedIndex);
                    // The message names the start tab, so a failure shows which of the two cases
                    // broke.
                    Assert.True(t_tab.TabPages[4].Visible && !t_tab.TabPages[5].Visible, "depuis " + t_avant);
                }
                // Gives tab 4 a two-view layout, so the tab about to be deleted holds more than
                // one view.
                Appelle(t_f, "DisposeVuesOnglet", t_tab.SelectedTab, t_tab.SelectedIndex, (int)POEnumDispositionGraphes.E_2VDroite, false);
                // Deleting the last real tab: the document counts the real tabs, not '+'.
                using (DataJobsTests.Repondeur t_reponses = new DataJobsTests.Repondeur())
                {
                    // Answers Yes to the deletion question.
                    t_reponses.ReponseMessage = DialogResult.Yes;
                    // The window's deletion request for tab 4.
                    Appelle(t_f, "EventTabDemandeSuppression", t_tab, new TabControlEventArgs(t_tab.TabPages[4], 4, TabControlAction.Selected));
                }
                // Six pages become five: four real tabs and '+'.
                Assert.Equal(5, t_tab.TabCount);
                // NbOnglets counts 4, the real tabs, not the five pages.
                Assert.Equal(4, t_doc.NbOnglets);
            }
            finally { Ferme(t_f); }
        }

        [Fact]
        public void VuesDansOnglet_LesDixDispositionsPlacentUnAQuatreGraphes()
        {
            // One display tab is added, and each of the ten layouts is applied to it in turn.
            POFenetrePrincipale t_f = Fenetre();
            try
            {
                TabControl t_tab = (TabControl)Champ(t_f, "m_TabGraphes");
                PODocument t_doc = Document(t_f);
                NouvelOnglet(t_f);
                // Each graph's share of the tab (1/n), in GraphesAffiche order, as the splitters' fractions give it.
                int[][] t_parts = { new[] { 1 }, new[] { 2, 2 }, new[] { 2, 2 }, new[] { 3, 3, 3 }, new[] { 3, 3, 3 },
                    new[] { 4, 4, 4, 4 }, new[] { 2, 4, 4 }, new[] { 4, 4, 2 }, new[] { 4, 4, 4, 4 }, new[] { 6, 6, 6, 2 } };
                // The same tab is laid out again for each d, so the graphs left over from the
                // previous layout must be replaced each time.
                for (int d = 0; d < 10; d++)
                {
                    // The layout dialog with button m_BtnDisposition_d clicked. The value it
                    // returns is given to the same DisposeVuesOnglet the window calls.
                    using (PODlgAjouteVueDansOnglet t_dlg = new PODlgAjouteVueDansOnglet())
                    {
                        t_dlg.Show();
                        ((Button)Champ(t_dlg, "m_BtnDisposition_" + d)).PerformClick();
                        Assert.Equal(DialogResult.OK, t_dlg.DialogResult);
                        // The result goes to the selected tab, index 1.
                        Appelle(t_f, "DisposeVuesOnglet", t_tab.SelectedTab, t_tab.SelectedIndex, t_dlg.Disposition, false);
                    }
                    // With a single display tab, the document's display graphs are exactly that
                    // tab's. Leftovers from an earlier layout would make this count too high.
                    List<POGrapheAffiche> t_graphes = t_doc.Vues.OfType<POGrapheAffiche>().ToList();
                    Assert.Equal(t_parts[d].Length, t_graphes.Count);
                    // The tab settings record the layout's index, which is the number on its
                    // button.
                    Assert.Equal(d, t_doc.ParametresOnglets[1].DispositionVuesOnglet);
                    TabPage t_page = t_tab.SelectedTab;
                    // As laid out, then the window enlarged and shrunk in one step (maximized, restored).
                    foreach (int t_pas in new[] { 0, 400, -400 })
                    {
                        // The size steps are 0, +400 and −400, so the last step restores the first
                        // size and every layout is checked at three sizes.
                        t_f.Size = new System.Drawing.Size(t_f.Width + t_pas, t_f.Height + t_pas);
                        Application.DoEvents();
                        for (int g = 0; g < t_graphes.Count; g++)
                        {
                            // Where the graph shows on screen, within the tab's page.
                            POGrapheAffiche t_g = t_doc.ParametresOnglets[1].GraphesAffiche[g];
                            // The graph's client rectangle goes through screen coordinates and
                            // back into the page's, because a graph may sit inside a panel rather
                            // than directly on the page.
                            System.Drawing.Rectangle r = t_page.RectangleToClient(t_g.RectangleToScreen(t_g.ClientRectangle));
                            // The graph must belong to this page and lie fully inside its client
                            // area.
                            Assert.True(t_page.Contains(t_g) && t_page.ClientRectangle.Contains(r), d + ": " + r);
                            // Area times the share's divisor must come close to the page area. For
                            // example, a half graph of 400×560 on an 800×600 page gives 224,000 ×
                            // 2 = 448,000, inside [408,000; 528,000]. The lower bound leaves room
                            // for the splitters.
                            Assert.InRange(r.Width * r.Height * t_parts[d][g], 0.85 * t_page.Width * t_page.Height, 1.1 * t_page.Width * t_page.Height);
                        }
                    }
                }
            }
            finally { Ferme(t_f); }
        }

        /// <summary>
        /// A tab's graphs keep their fractions, a dragged splitter's included, when the window
        /// changes size and once the file is opened again as the program's argument.
        /// </summary>
        [Fact]
        public void VuesDansOnglet_LesProportionsSuiventLaFenetreEtLeFichier()
        {
            // Covers a three-view layout whose first splitter is moved by code, then a resize,
            // then saving and reopening.
            POFenetrePrincipale t_f = Fenetre();
            string t_fichier = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Proportions" + Guid.NewGuid().ToString("N") + ".mdd");
            // Checks graph 1 at a fifth and graph 2 at a third of the page width. For example, on
            // a 900-pixel page, graph 1 must be 177–183 and graph 2 must be 295–303 pixels wide.
            Action<POFenetrePrincipale> t_verifie = f =>
            {
                // The page width is read afresh on each check, so it follows the window's current
                // size.
                int t_largeur = ((TabControl)Champ(f, "m_TabGraphes")).TabPages[1].Width;
                POOngletParametres t_param = Document(f).ParametresOnglets[1];
                Assert.InRange(t_param.GraphesAffiche[1].Width, t_largeur / 5 - 3, t_largeur / 5 + 3);
                Assert.InRange(t_param.GraphesAffiche[2].Width, t_largeur / 3 - 5, t_largeur / 3 + 3);
            };
            try
            {
                TabControl t_tab = (TabControl)Champ(t_f, "m_TabGraphes");
                NouvelOnglet(t_f);
                // The tab's index is passed as 1 directly; it is the tab NouvelOnglet has just
                // selected.
                Appelle(t_f, "DisposeVuesOnglet", t_tab.SelectedTab, 1, (int)POEnumDispositionGraphes.E_3VDroite, false);
                // The first splitter dragged: its graph takes a fifth of the tab.
                Splitter t_splitter = Document(t_f).ParametresOnglets[1].Splitters[0];
                // Puts the first splitter a fifth of the way across the page.
                t_splitter.SplitPosition = t_tab.SelectedTab.Width / 5;
                // Called with the splitter as sender, as it reports a move, so the window records
                // the new fraction. The zero coordinates in the event arguments are not what the
                // checks rely on.
                Appelle(t_f, "EventSplitterOngletMoved", t_splitter, new SplitterEventArgs(0, 0, 0, 0));
                // A larger window must keep the graphs in the same fractions, not the same pixel
                // widths.
                t_f.Size = new System.Drawing.Size(t_f.Width + 300, t_f.Height + 100);
                Application.DoEvents();
                t_verifie(t_f);
                // Naming the file before EnregistreDonnees(false) makes it save under that path,
                // as Enregistrer would.
                Document(t_f).NomFichier = t_fichier;
                Assert.True((bool)Appelle(t_f, "EnregistreDonnees", false));
                // The first window is closed before the file is opened in a new one.
                Ferme(t_f);
                // The saved file as the program's only argument, as Program would pass it at
                // start.
                t_f = new POFenetrePrincipale(new[] { t_fichier });
                t_f.Show();
                Application.DoEvents();
                // The fractions must come back from the file without any user action.
                t_verifie(t_f);
            }
            finally
            {
                Ferme(t_f);
                System.IO.File.Delete(t_fichier);
            }
        }

        [Fact]
        public void ChoixSerie_LeGrapheAffichageMontreLaSerieChoisie()
        {
            POSerie t_x, t_y;
            // The display graph below is given y against x through its series choice dialog.
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            try
            {
                // The new tab's graph starts with no curve.
                POGrapheAffiche t_graphe = NouvelOnglet(t_f);
                POBoutonChoixSerie t_choix = (POBoutonChoixSerie)Champ(t_graphe, "m_BtnChoixOrdonnee");
                using (PODlgChoixSerie t_dlg = new PODlgChoixSerie())
                {
                    // The dialog lists the series known to the choice button.
                    t_dlg.Series = t_choix.Series;
                    t_dlg.Show();
                    ((ComboBox)Champ(t_dlg, "m_CmbAbscisse")).SelectedItem = "x";
                    ((ComboBox)Champ(t_dlg, "m_CmbOrdonnee")).SelectedItem = "y";
                    ((Button)Champ(t_dlg, "m_BtnOK")).PerformClick();
                    Assert.Equal(DialogResult.OK, t_dlg.DialogResult);
                    // The choice button's handler receives the two names the dialog returns, as
                    // the window would pass them after OK.
                    Appelle(t_choix, "OnSerieChoisie", t_dlg.NomAbscisse, t_dlg.NomOrdonnee);
                }
                // Exactly one curve, built from the two chosen series objects.
                var t_courbe = Courbes(t_graphe.Graphe).Single();
                Assert.Same(t_x, t_courbe.SerieAbscisse);
                Assert.Same(t_y, t_courbe.SerieOrdonnee);
                Assert.Equal(2, ((List<POBoutonSerie>)Champ(t_graphe, "m_BtnOrdonnees")).Count);
            }
            finally { Ferme(t_f); }
        }

        [Fact]
        public void Modelisation_DeposeeSurLeChoixDUnGrapheAffichageSAfficheSurCeGraphe()
        {
            POSerie t_x, t_y;
            // This time the model is dropped on a display graph's choice button instead of the
            // acquisition graph.
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            try
            {
                PODocument t_doc = Document(t_f);
                POGrapheAffiche t_graphe = NouvelOnglet(t_f);
                POBoutonChoixSerie t_choix = (POBoutonChoixSerie)Champ(t_graphe, "m_BtnChoixOrdonnee");
                // The graph shows no series yet: the whole graph is drawn again once the model is
                // there (not only what its dialog uncovers).
                POFensanixationParametres t_param = DialogueModele(t_choix.Series, 1, "m");
                // Handles the paints caused by the dialog closing before the Paint handler is
                // attached, so only later paints are counted.
                Application.DoEvents();
                // Set once any paint covers the whole graph while a drawing is present, and never
                // cleared afterwards (|=).
                bool t_dessine = false;
                t_graphe.Graphe.Paint += (s, e) => t_dessine |= ((System.Collections.IList)Champ(t_graphe.Graphe, "m_Dessins")).Count > 0
                    && e.ClipRectangle.Contains(t_graphe.Graphe.ClientRectangle);
                // The choice button's OnSerieCreer, as the drop on it would call it.
                POSerieFensanixation t_modele = CreeModele(t_choix, t_param);
                // Lets the graph's invalidation be painted before t_dessine is read.
                Application.DoEvents();
                Assert.True(t_dessine);
                Assert.Contains(t_modele, t_doc.Series);
                Assert.Same(t_x, t_modele.SerieAbscisse);
                // Four values, one per value of x = 1..4.
                Assert.Equal(4, t_modele.Valeurs.Count);
                // On the display graph: its button, and the model with its handles and equation.
                Assert.Contains(((List<POBoutonSerie>)Champ(t_graphe, "m_BtnOrdonnees")), b => b.Serie == t_modele);
                // The affine model's tool, holding the model series.
                object t_outil = Champ(t_graphe.Graphe, "m_DessinEnCours");
                Assert.Equal("POFensanixationAffine", t_outil.GetType().Name);
                Assert.Same(t_modele, Champ(t_outil, "m_Serie"));
                // The series' values follow this graph's handles.
                Assert.Same(t_outil, t_modele.FonctionCalcul.Target);
            }
            finally { Ferme(t_f); }
        }

        /// <summary>
        /// Saved and opened again, a display graph shows each series once, and its model with its
        /// handles where they were dragged, still driving the series' values as saved.
        /// </summary>
        [Fact]
        public void GrapheAffichage_RouvertMontreChaqueSerieUneFoisEtSonModeleOuIlEtait()
        {
            // Two display tabs are set up, saved and reopened in the same window, then compared
            // with what they held before.
            POSerie t_x, t_y;
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            string t_fichier = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Affiche" + Guid.NewGuid().ToString("N") + ".mdd");
            try
            {
                POGrapheAffiche t_graphe = NouvelOnglet(t_f);
                // The same event the choice dialog's OK raises: y plotted against x on this graph.
                Appelle(t_graphe, "EventSerieChoisieOrdonnee", t_graphe, new POEventCreerBtnOrdonneeArgs(t_x, t_y));
                POBoutonChoixSerie t_choix = (POBoutonChoixSerie)Champ(t_graphe, "m_BtnChoixOrdonnee");
                // An affine model (index 1) named m on the first display graph.
                POSerieFensanixation t_modele = CreeModele(t_choix, DialogueModele(t_choix.Series, 1, "m"));
                POAfficheGraphe t_g = t_graphe.Graphe;
                // Screen point of the tool's handle 1, the one dragged below.
                System.Drawing.Point t_poignee = ((System.Drawing.Point[])Champ(Champ(t_g, "m_DessinEnCours"), "m_PointsEcran"))[1];
                // Pressing on the handle then moving 40 pixels up drags it, changing the model
                // line and its values.
                Appelle(t_g, "EventMouseDown", t_g, Souris(t_poignee.X, t_poignee.Y));
                Appelle(t_g, "EventMouseMove", t_g, Souris(t_poignee.X, t_poignee.Y - 40));
                Appelle(t_g, "EventMouseUp", t_g, Souris(t_poignee.X, t_poignee.Y - 40));
                // Each handle's Y in data units after the drag, compared with what the reopened
                // tool holds.
                double[] t_points = Points(Champ(t_g, "m_DessinEnCours")).Select(p => p.Y).ToArray();
                // The values are copied now, because the series may be recalculated later.
                List<double> t_valeurs = new List<double>(t_modele.Valeurs);
                // Another tab's graph with y and a model in the same places.
                POGrapheAffiche t_autre = NouvelOnglet(t_f);
                // A second tab with y, and a model of index 2 named n, so the reopened file must
                // keep each graph's series apart.
                Appelle(t_autre, "EventSerieChoisieOrdonnee", t_autre, new POEventCreerBtnOrdonneeArgs(t_x, t_y));
                CreeModele((POBoutonChoixSerie)Champ(t_autre, "m_BtnChoixOrdonnee"), DialogueModele(t_choix.Series, 2, "n"));
                Document(t_f).NomFichier = t_fichier;
                Assert.True((bool)Appelle(t_f, "EnregistreDonnees", false));
                // OuvreFichier(false, path) reloads the saved file into the same window, replacing
                // its document.
                Assert.True((bool)Appelle(t_f, "OuvreFichier", false, t_fichier));
                // Lets the reopened views lay out before they are read.
                Application.DoEvents();

                PODocument t_doc = Document(t_f);
                // The first display graph is the first tab's, where m was placed.
                POGrapheAffiche t_relu = t_doc.Vues.OfType<POGrapheAffiche>().First();
                // y and m each appear once among the display buttons, in that order; a series
                // restored twice would show twice here.
                Assert.Equal(new[] { "y", "m" }, ((List<POBoutonSerie>)Champ(t_relu, "m_BtnOrdonnees")).OfType<POBtnOrdonneeAffiche>().Select(b => b.Serie.Nom));
                Assert.Equal(new[] { "y", "n" }, ((List<POBoutonSerie>)Champ(t_doc.Vues.OfType<POGrapheAffiche>().Last(), "m_BtnOrdonnees")).OfType<POBtnOrdonneeAffiche>().Select(b => b.Serie.Nom));
                // Two curves: y and the model m.
                Assert.Equal(2, Courbes(t_relu.Graphe).Count);
                // The affine tool is the graph's only drawing.
                object t_outil = ((System.Collections.IList)Champ(t_relu.Graphe, "m_Dessins")).Cast<object>().Single();
                Assert.Equal("POFensanixationAffine", t_outil.GetType().Name);
                // The handles come back where they were dragged, compared as data values.
                Assert.Equal(t_points, Points(t_outil).Select(p => p.Y).ToArray());
                POSerieFensanixation t_relue = (POSerieFensanixation)t_doc.Series.Single(s => s.Nom == "m");
                // The reloaded model is driven by the reloaded tool, so moving its handles still
                // recalculates m.
                Assert.Same(t_outil, t_relue.FonctionCalcul.Target);
                // The values match those recorded before saving, element by element.
                Assert.Equal(t_valeurs, t_relue.Valeurs);
            }
            finally
            {
                Ferme(t_f);
                System.IO.File.Delete(t_fichier);
            }
        }

        [Fact]
        public void CibleOrdonnee_DonneLesSeriesDuDocumentAvantLaPremiereOrdonnee()
        {
            // Only an abscissa exists here; no ordinate has been placed yet.
            POFenetrePrincipale t_f = Fenetre();
            try
            {
                POGrapheAcquisition t_vue = VueAcquisition(t_f);
                SerieClavier(CibleAbscisse(t_vue), "x", 1, 2, 3);
                // The calculated channel dialog as the ordinate target opens it: the abscissa is
                // on its first key.
                using (PODlgParametresCapteurCalcule t_dlg = new PODlgParametresCapteurCalcule())
                {
                    // The ordinate target's series list, which already holds the document's series
                    // before any ordinate exists.
                    t_dlg.Series = (List<POSerie>)Champ(CibleOrdonnee(t_vue), "m_Series");
                    t_dlg.Show();
                    // The dialog's first key is labelled with the first series, x.
                    Assert.Equal("x", ((Button)Champ(t_dlg, "m_BtnEA0")).Text);
                }
            }
            finally { Ferme(t_f); }
        }

        [Fact]
        public void Modelisation_DeplacerUnePoigneeRecalculeLaSerieModele()
        {
            POSerie t_x, t_y;
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            try
            {
                POGrapheAcquisition t_vue = VueAcquisition(t_f);
                // An affine model (index 1) over all the document's series, on the acquisition
                // graph.
                POSerieFensanixation t_modele = CreeModele(CibleOrdonnee(t_vue), DialogueModele(Document(t_f).Series, 1, "m"));
                POAfficheGraphe t_g = t_vue.Graphe;
                var t_outil = (Fensanix.AfficheGraphe.OutilsGraphe.POBaseOutils)Champ(t_g, "m_DessinEnCours");
                // Screen point of handle 1, dragged 40 pixels up below.
                System.Drawing.Point t_poignee = ((System.Drawing.Point[])Champ(t_outil, "m_PointsEcran"))[1];
                // Copied before the drag, so the comparison uses the earlier values.
                List<double> t_avant = new List<double>(t_modele.Valeurs);
                Appelle(t_g, "EventMouseDown", t_g, Souris(t_poignee.X, t_poignee.Y));
                Appelle(t_g, "EventMouseMove", t_g, Souris(t_poignee.X, t_poignee.Y - 40));
                Appelle(t_g, "EventMouseUp", t_g, Souris(t_poignee.X, t_poignee.Y - 40));
                // Still one value per abscissa value after the recalculation.
                Assert.Equal(4, t_modele.Valeurs.Count);
                // Dragging the handle changed the series' values.
                Assert.NotEqual(t_avant, t_modele.Valeurs);
                // The affine model now rises: its value grows with the abscissa.
                Assert.True(t_modele.FonctionCalcul(3) > t_modele.FonctionCalcul(2));
                // One model value per abscissa value, from the model's function.
                for (int i = 0; i < 4; i++)
                    Assert.Equal(t_modele.FonctionCalcul(t_x.Valeurs[i]), t_modele.Valeurs[i], 9);
            }
            finally { Ferme(t_f); }
        }

        [Fact]
        public void Axes_LeDialogueDesEchellesRendLesBornesLeLogEtLOrthonorme()
        {
            POSerie t_x, t_y;
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            try
            {
                // The test reads only the dialog's returned settings, and then checks that the
                // graph's own settings are unchanged.
                POAfficheGraphe t_g = VueAcquisition(t_f).Graphe;
                POAfficheEchelle t_axes = (POAfficheEchelle)Champ(t_g, "m_AfficheEchelle");
                // The dialog is given the graph's three axis settings: abscissa, left and right.
                using (PODlgChoixEchelle t_dlg = new PODlgChoixEchelle(t_axes.ParametresAbscisse, t_axes.ParametresGauche, t_axes.ParametresDroite))
                {
                    // In the dialog's arrays, index 0 holds the abscissa's controls and index 1
                    // the left ordinate's, as the checks below confirm.
                    t_dlg.Show();
                    ((CheckBox[])Champ(t_dlg, "m_ChkAutomatique"))[0].Checked = false;
                    ((TextBox[])Champ(t_dlg, "m_TxtMinimum"))[0].Text = "0,5";
                    ((TextBox[])Champ(t_dlg, "m_TxtMaximum"))[0].Text = "8";
                    ((TextBox[])Champ(t_dlg, "m_TxtGraduation"))[0].Text = "1";
                    ((CheckBox[])Champ(t_dlg, "m_ChkLogarithme"))[1].Checked = true;
                    ((CheckBox)Champ(t_dlg, "m_ChkOrthonorme")).Checked = true;
                    ((Button)Champ(t_dlg, "m_BtnOK")).PerformClick();
                    // OK is accepted with a manual abscissa from 0.5 to 8 in steps of 1.
                    Assert.Equal(DialogResult.OK, t_dlg.DialogResult);
                    // TypeModifie is true because the log setting changed.
                    Assert.True(t_dlg.TypeModifie);
                    // "0,5" is read back as 0.5, so the comma is taken as the decimal separator
                    // here.
                    Assert.Equal(0.5, t_dlg.ParametresAbscisse.ValeurMinimale);
                    Assert.Equal(8, t_dlg.ParametresAbscisse.ValeurMaximale);
                    Assert.True(t_dlg.ParametresGauche.Logarithme);
                    // The Orthonorme checkbox is reported through the left ordinate's settings.
                    Assert.True(t_dlg.ParametresGauche.Orthonorme);
                    // The graph's own settings are only replaced by the caller after OK.
                    Assert.False(t_axes.ParametresGauche.Logarithme);
                }
            }
            finally { Ferme(t_f); }
        }

        [Fact]
        public void Axes_AdapterEchelleCapteursOrthonormeEnvoyerADroiteLisser()
        {
            POSerie t_x, t_y;
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            try
            {
                // The handlers below are menu items of the acquisition graph, called as the
                // graph's menu would call them.
                POAfficheGraphe t_g = VueAcquisition(t_f).Graphe;
                // The left scale, the one the y = 2x curve uses at first.
                POEchelle t_gauche = Echelle(t_g);
                var t_courbe = Courbes(t_g).Single();
                // Fit the scale to the selected curve.
                t_gauche.GrandeurMin = new POPointDouble(-50, -50);
                // The scale is widened to ±50 on both axes before fitting.
                t_gauche.GrandeurMax = new POPointDouble(50, 50);
                // Fitting goes back to the data bounds: x from 1 to 4 and y = 2x from 2 to 8,
                // checked to 6 decimal places.
                Appelle(t_g, "EventMenuOutilsAdapteEchelle", t_g, EventArgs.Empty);
                Assert.Equal(1, t_gauche.GrandeurMin.X, 6);
                Assert.Equal(4, t_gauche.GrandeurMax.X, 6);
                Assert.Equal(2, t_gauche.GrandeurMin.Y, 6);
                Assert.Equal(8, t_gauche.GrandeurMax.Y, 6);
                // Full sensor scale: back to the bounds computed from the series.
                t_gauche.GrandeurMax = new POPointDouble(50, 50);
                // Full sensor scale puts back bounds taken from the series, which are well below
                // 50.
                Appelle(t_g, "EventMenuEchelleCapteurs", t_g, EventArgs.Empty);
                Assert.True(t_gauche.GrandeurMax.X < 50 && t_gauche.GrandeurMax.Y < 50);
                // Orthonormal on and off.
                POAfficheEchelle t_axes = (POAfficheEchelle)Champ(t_g, "m_AfficheEchelle");
                // A public handler, so it is called directly. The first call turns orthonormal on.
                t_g.EventMenuEchelleOrthonorme(t_g, EventArgs.Empty);
                Assert.True(t_axes.ParametresGauche.Orthonorme && t_gauche.Orthonorme);
                // Equal units on both axes: the two data-to-window factors differ by at most 1% in
                // size. Abs allows for the Y factor being negative.
                Assert.InRange(Math.Abs(t_gauche.CoeffGrandeurVersFenetreY / t_gauche.CoeffGrandeurVersFenetreX), 0.99, 1.01);
                // A second call turns it off again, both in the settings and on the scale.
                t_g.EventMenuEchelleOrthonorme(t_g, EventArgs.Empty);
                Assert.False(t_axes.ParametresGauche.Orthonorme || t_gauche.Orthonorme);
                // Send the curve to the right scale: the right axis is shown, the left one hidden.
                Appelle(t_g, "EventMenuOutilsEchelle", t_g, EventArgs.Empty);
                // The curve now uses the right scale object.
                Assert.Same(Echelle(t_g, "m_EchelleDroite"), t_courbe.Echelle);
                // The right axis is shown and the left one hidden, as the test's comment before
                // this block says.
                Assert.True(t_axes.ParametresDroite.Afficher);
                Assert.False(t_axes.ParametresGauche.Afficher);
                // Smooth the curve (menu opened on it).
                SetChamp(t_g, "m_MCObjet", Enum.Parse(Champ(t_g, "m_MCObjet").GetType(), "Courbe"));
                // The smoothing item acts on the curve the menu was opened on.
                Appelle(t_g, "EventMenuOutilsLisserCourbe", t_g, EventArgs.Empty);
                Assert.True(t_courbe.ParametresGraphiques.CourbeLissee);
            }
            finally { Ferme(t_f); }
        }

        [Fact]
        public void Axes_LoupeZoomeEtRetourAvantZoom_GlisserUnAxeALaSouris()
        {
            POSerie t_x, t_y;
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            try
            {
                // Zooms into a rectangle with the magnifier, goes back, then drags the abscissa
                // axis.
                POGrapheAcquisition t_vue = VueAcquisition(t_f);
                POAfficheGraphe t_g = t_vue.Graphe;
                POEchelle t_e = Echelle(t_g);
                // New points are built from the coordinates, so the saved bounds do not depend on
                // whether the scale later edits or replaces its own points.
                POPointDouble t_min = new POPointDouble(t_e.GrandeurMin.X, t_e.GrandeurMin.Y), t_max = new POPointDouble(t_e.GrandeurMax.X, t_e.GrandeurMax.Y);
                // Data points (2; 3) and (3; 6) converted to pixels, as the corners of the zoom
                // rectangle.
                System.Drawing.Point t_a = t_e.ConvertToFenetre(2, 3), t_b = t_e.ConvertToFenetre(3, 6);
                // The magnifier's button, as the view's toolbar calls it.
                Appelle(t_vue, "EventOutilLoupe", t_vue, EventArgs.Empty);
                Appelle(t_g, "EventMouseDown", t_g, Souris(t_a.X, t_a.Y));
                Appelle(t_g, "EventMouseMove", t_g, Souris(t_b.X, t_b.Y));
                Appelle(t_g, "EventMouseUp", t_g, Souris(t_b.X, t_b.Y));
                // Compared to 0 decimal places, because converting to pixels and back loses some
                // precision.
                Assert.Equal(2, t_e.GrandeurMin.X, 0);
                Assert.Equal(3, t_e.GrandeurMax.X, 0);
                Assert.Equal(3, t_e.GrandeurMin.Y, 0);
                Assert.Equal(6, t_e.GrandeurMax.Y, 0);
                // Going back restores the bounds from before the zoom.
                Appelle(t_g, "EventMenuRetourZoom", t_g, EventArgs.Empty);
                Assert.Equal(t_min.X, t_e.GrandeurMin.X);
                Assert.Equal(t_max.Y, t_e.GrandeurMax.Y);
                // Drag the abscissa axis with the left button: the abscissa range changes.
                POAfficheEchelle t_axes = (POAfficheEchelle)Champ(t_g, "m_AfficheEchelle");
                // The middle of the abscissa axis's area, where a drag grabs the axis.
                System.Drawing.Point t_p = Centre((System.Drawing.Rectangle)Champ(t_axes, "m_RectAxeX"));
                // The span before the drag.
                double t_etendue = t_e.GrandeurMax.X - t_e.GrandeurMin.X;
                Appelle(t_g, "EventMouseDown", t_g, Souris(t_p.X, t_p.Y));
                // Moving 40 pixels to the right with the left button down drags the axis.
                Appelle(t_g, "EventMouseMove", t_g, Souris(t_p.X + 40, t_p.Y));
                Appelle(t_g, "EventMouseUp", t_g, Souris(t_p.X + 40, t_p.Y));
                // The range's width changes, not only its position.
                Assert.NotEqual(t_etendue, t_e.GrandeurMax.X - t_e.GrandeurMin.X, 6);
            }
            finally { Ferme(t_f); }
        }

        [Fact]
        public void Courbes_GrilleStyleDeCourbeEtTitreParLeursDialogues()
        {
            POSerie t_x, t_y;
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            try
            {
                POGrapheAcquisition t_vue = VueAcquisition(t_f);
                // Each dialog is shown non-modally and OK'd, and the settings object it was given
                // is checked afterwards.
                POAfficheGraphe t_g = t_vue.Graphe;
                // Grid: the dialog edits the graph's grid settings on OK.
                POGrilleParametres t_grille = ((POAfficheGrille)Champ(t_g, "m_Grille")).Parametres;
                // The same object is passed in and checked afterwards, so OK must have written
                // into it.
                using (PODlgChoixGrille t_dlg = new PODlgChoixGrille(t_grille))
                {
                    t_dlg.Show();
                    ((ComboBox)Champ(t_dlg, "m_CbStyle")).SelectedIndex = 2;
                    ((CheckBox)Champ(t_dlg, "m_ChkRepereAbscisse")).Checked = false;
                    ((Button)Champ(t_dlg, "m_BtnOK")).PerformClick();
                }
                // Combo index 2 is the dotted grid.
                Assert.Equal(System.Drawing.Drawing2D.DashStyle.Dot, t_grille.StyleGrille);
                // The unchecked box hides the abscissa's reference line.
                Assert.False(t_grille.AfficheAbscisse);
                // Curve style: the dialog works on the curve's settings, the caller keeps them on OK.
                var t_courbe = Courbes(t_g).Single();
                using (PODlgParametresCourbe t_dlg = new PODlgParametresCourbe())
                {
                    // The dialog works on the curve's settings; the caller takes Parametres back
                    // after OK.
                    t_dlg.Parametres = t_courbe.ParametresGraphiques;
                    t_dlg.Show();
                    ((ListBox)Champ(t_dlg, "m_ListBoxPoints")).SelectedIndex = 4;
                    ((Button)Champ(t_dlg, "m_ButtonOK")).PerformClick();
                    Assert.Equal(DialogResult.OK, t_dlg.DialogResult);
                    // Written back as the caller does. The dialog may hand back another object
                    // than the one it was given.
                    t_courbe.ParametresGraphiques = t_dlg.Parametres;
                }
                // List index 4 is the disc point.
                Assert.Equal(E_TypePointCourbe.Disque, t_courbe.ParametresGraphiques.TypePoint);
                // Title: the dialog edits the title's settings.
                POTitreGraphique t_titre = (POTitreGraphique)Champ(t_vue, "m_Titre");
                // The title's settings object, edited in place on OK like the grid's.
                using (PODlgTitreProprietes t_dlg = new PODlgTitreProprietes(t_titre.Parametres))
                {
                    t_dlg.Show();
                    ((TextBox)Champ(t_dlg, "m_TexteBox")).Text = "Chute";
                    ((CheckBox)Champ(t_dlg, "m_ChkContourLabelTitre")).Checked = true;
                    ((Button)Champ(t_dlg, "m_BtnOK")).PerformClick();
                }
                // The typed text and the border setting are both found in the title's settings.
                Assert.Equal("Chute", t_titre.Parametres.Texte);
                Assert.True(t_titre.Parametres.Bordure);
            }
            finally { Ferme(t_f); }
        }

        /// <summary>
        /// What the axis handler does after its dialog's OK with a log ordinate: the left or right
        /// scale is replaced by a semi-log one and every curve and the axes follow it.
        /// </summary>
        private static void EchelleLogOrdonnee(POAfficheGraphe _g, bool _gauche)
        {
            // The field name of the side being replaced.
            string t_nom = _gauche ? "m_EchelleGauche" : "m_EchelleDroite";
            // The old scale is kept only to find which curves and drawings used it.
            POEchelle t_ancienne = Echelle(_g, t_nom), t_nouvelle = new POEchelleSemiLogOrdonnee();
            // The new scale is told which side it stands on before it is put in place.
            t_nouvelle.EstAGauche = _gauche;
            // Replaces the graph's scale field directly, as the axis handler does.
            SetChamp(_g, t_nom, t_nouvelle);
            // Only the curves that used the old scale move to the new one; a curve on the other
            // side keeps its own.
            foreach (var c in Courbes(_g)) if (c.Echelle == t_ancienne) c.Echelle = t_nouvelle;
            // Drawings on the old scale follow as well, or they would keep converting with it.
            foreach (var d in (List<Fensanix.AfficheGraphe.OutilsGraphe.POBaseOutils>)Champ(_g, "m_Dessins")) if (d.Echelle == t_ancienne) d.Echelle = t_nouvelle;
            POAfficheEchelle t_axes = (POAfficheEchelle)Champ(_g, "m_AfficheEchelle");
            POAfficheGrille t_grille = (POAfficheGrille)Champ(_g, "m_Grille");
            // On the left: the axes and the grid are moved to the new scale and the left axis is
            // marked logarithmic.
            if (_gauche) { t_axes.EchelleGauche = t_nouvelle; t_grille.EchelleGauche = t_nouvelle; t_axes.ParametresGauche.Logarithme = true; }
            else { t_axes.EchelleDroite = t_nouvelle; t_grille.EchelleDroite = t_nouvelle; t_axes.ParametresDroite.Logarithme = true; t_axes.ParametresDroite.Afficher = true; }
            // Recomputes the bounds from the graph's series against the new scale.
            _g.SetMinMaxEchelle((List<POSerie>)Champ(_g, "m_Series"), false);
            // The resize handler is run as after a size change, with null arguments, so the graph
            // lays out again against the new scale.
            Appelle(_g, "EventResize", _g, null);
        }

        /// <summary>
        /// Run once with the log ordinate on the left and once on the right.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Axes_UneOrdonneeLogSurAbscisseClavierAvecModeleSeDessine(bool _gauche)
        {
            POSerie t_x, t_y;
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            try
            {
                // The model below puts its range bounds on the scale as well, so the log scale has
                // to handle them too.
                POAfficheGraphe t_g = VueAcquisition(t_f).Graphe;
                // With a model on the graph (its range bounds are placed on the scale too).
                CreeModele(CibleOrdonnee(VueAcquisition(t_f)), DialogueModele(Document(t_f).Series, 1, "m"));
                // A keyboard abscissa puts the abscissa axis "in divisions", at no value of its own.
                Assert.Equal(POEchelleParametres.E_Emplacement.Divisions, ((POAfficheEchelle)Champ(t_g, "m_AfficheEchelle")).ParametresAbscisse.Emplacement);
                // The ordinate side switches to log while the abscissa stays in divisions.
                EchelleLogOrdonnee(t_g, _gauche);
                // There is no assertion: the test fails only if painting the whole graph into a
                // bitmap throws.
                using (var t_image = new System.Drawing.Bitmap(t_g.Width, t_g.Height))
                using (var t_dessin = System.Drawing.Graphics.FromImage(t_image))
                    t_g.EventPaint(t_g, new PaintEventArgs(t_dessin, new System.Drawing.Rectangle(0, 0, t_g.Width, t_g.Height)));
            }
            finally { Ferme(t_f); }
        }

        [Fact]
        public void Outils_ChaqueOutilSePoseSurLeGraphe_ProprietesEtSuppression()
        {
            POSerie t_x, t_y;
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            try
            {
                // Every tool is tried on the y = 2x graph; most are placed by a drag from (2; 4)
                // to (3; 6), two points on the line.
                POGrapheAcquisition t_vue = VueAcquisition(t_f);
                POAfficheGraphe t_g = t_vue.Graphe;
                var t_dessins = (List<Fensanix.AfficheGraphe.OutilsGraphe.POBaseOutils>)Champ(t_g, "m_Dessins");
                // Data (2; 4) and (3; 6) converted to pixels.
                System.Drawing.Point t_p = Echelle(t_g).ConvertToFenetre(2, 4), t_q = Echelle(t_g).ConvertToFenetre(3, 6);
                // Reticle, follower and tangent follow the mouse without being kept.
                foreach (string t_outil in new[] { "ReticuleLibre", "Suiveur", "Tangente" })
                {
                    // Each tool's button handler. All three names end up as EventOutil followed by
                    // the tool's name.
                    Appelle(t_vue, t_outil == "Suiveur" ? "EventOutilSuiveur" : "EventOutil" + t_outil, t_vue, EventArgs.Empty);
                    // A move with no button pressed is a hover: the tool follows the pointer
                    // without being placed.
                    Appelle(t_g, "EventMouseMove", t_g, Souris(t_p.X, t_p.Y, MouseButtons.None));
                    // The following tool is current on the graph.
                    Assert.Equal("POOutil" + t_outil, Champ(t_g, "m_DessinEnCours").GetType().Name);
                    // Nothing has been added to the graph's kept drawings.
                    Assert.Empty(t_dessins);
                }
                // The double tangent is kept at once; the others on a click on the graph.
                Appelle(t_vue, "EventOutilDoubleTangente", t_vue, EventArgs.Empty);
                // The double tangent is kept as soon as its button is pressed, without any mouse
                // action.
                Assert.IsType<Fensanix.AfficheGraphe.OutilsGraphe.POOutilDoubleTangente>(t_dessins.Last());
                // Button handler and the class it places, in order. The straight line uses the
                // same POOutilDistance class as the distance tool.
                string[,] t_poses = { { "EventOutilEtiquette", "POOutilEtiquette" }, { "EventOutilBulle", "POOutilBulle" }, { "EventOutilRepere", "POOutilRepere" }, { "EventOutilDroite", "POOutilDistance" }, { "EventOutilDistance", "POOutilDistance" } };
                for (int i = 0; i < t_poses.GetLength(0); i++)
                {
                    // Exactly one drawing is added by each drag.
                    int t_avant = t_dessins.Count;
                    PoseOutil(t_vue, t_poses[i, 0], t_p, t_q);
                    Assert.Equal(t_avant + 1, t_dessins.Count);
                    // The class name is compared as a string.
                    Assert.Equal(t_poses[i, 1], t_dessins.Last().GetType().Name);
                }
                // The distance was dragged from (2;4) to (3;6): its ends are that far apart.
                Assert.Equal(1, Math.Abs(Points(t_dessins.Last())[1].X - Points(t_dessins.Last())[0].X), 1);
                Assert.Equal(2, Math.Abs(Points(t_dessins.Last())[1].Y - Points(t_dessins.Last())[0].Y), 1);
                // Copy: the graph goes to the clipboard as a picture, then a message box tells so.
                Clipboard.Clear();
                // The answerer collects the confirmation message box that copying shows.
                using (var t_repondeur = new DataJobsTests.Repondeur())
                {
                    Appelle(t_vue, "EventOutilCopier", t_vue, EventArgs.Empty);
                    Assert.Equal(new[] { "Graphe copié dans le presse-papiers." }, t_repondeur.Messages);
                }
                // The clipboard holds an image once the copy has run.
                Assert.True(Clipboard.ContainsImage());
                // Properties dialog of a label, as its double click opens it.
                using (var t_dlg = new Fensanix.AfficheGraphe.OutilsGraphe.PODlgProprietes())
                {
                    // The label's properties dialog with line changes turned off, given the text
                    // "Point A".
                    t_dlg.PeutChangerLigne = false;
                    t_dlg.Texte = "Point A";
                    t_dlg.Show();
                    ((TextBox)Champ(t_dlg, "m_TexteBox")).Text = "Point B";
                    ((Button)Champ(t_dlg, "m_BtnOK")).PerformClick();
                    // Texte returns the edited text after OK.
                    Assert.Equal("Point B", t_dlg.Texte);
                }
                // Delete from the context menu opened on a tool.
                var t_etiquette = t_dessins.OfType<Fensanix.AfficheGraphe.OutilsGraphe.POOutilEtiquette>().First();
                // Makes the label the graph's current drawing and marks the menu as opened on a
                // drawing; Enum.Parse is needed because the enum type is private.
                SetChamp(t_g, "m_DessinEnCours", t_etiquette);
                SetChamp(t_g, "m_MCObjet", Enum.Parse(Champ(t_g, "m_MCObjet").GetType(), "Dessin"));
                // Delete acts on the current drawing.
                Appelle(t_g, "EventMenuOutilsSupprimer", t_g, EventArgs.Empty);
                Assert.DoesNotContain(t_etiquette, t_dessins);
            }
            finally { Ferme(t_f); }
        }

        /// <summary>A curve whose abscissa falls: the pointer just left of its first point finds it.</summary>
        [Fact]
        public void Courbes_AbscisseDecroissanteLaSourisPresDuPremierPointTrouveLaCourbe()
        {
            // The curve runs from x = 4 down to x = 1.
            POFenetrePrincipale t_f = Fenetre();
            try
            {
                POGrapheAcquisition t_vue = VueAcquisition(t_f);
                // Decreasing abscissa values: the first point has the largest x.
                SerieClavier(CibleAbscisse(t_vue), "x", 4, 3, 2, 1);
                SerieClavier(CibleOrdonnee(t_vue), "y", 8, 6, 4, 2);
                // Pixel position of the first point, (4; 8).
                System.Drawing.Point t_p = Echelle(t_vue.Graphe).ConvertToFenetre(4, 8);
                // One pixel to the left is still on the curve, although the first point here is
                // its right end.
                Assert.True(Courbes(t_vue.Graphe).Single().SiSourisDessus(new System.Drawing.Point(t_p.X - 1, t_p.Y)));
            }
            finally { Ferme(t_f); }
        }

        /// <summary>Two curves on one abscissa: its change of unit converts a tool on it once.</summary>
        [Fact]
        public void Axes_UneAbscissePartageeChangeDUniteUneSeuleFois()
        {
            // Two curves share the abscissa x: y = 2x and z with values 1..4.
            POSerie t_x, t_y;
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            try
            {
                POGrapheAcquisition t_vue = VueAcquisition(t_f);
                POAfficheGraphe t_g = t_vue.Graphe;
                // A second ordinate on the same abscissa.
                SerieClavier(CibleOrdonnee(t_vue), "z", 1, 2, 3, 4);
                System.Drawing.Point t_p = Echelle(t_g).ConvertToFenetre(2, 4), t_q = Echelle(t_g).ConvertToFenetre(3, 6);
                // A distance tool placed against that abscissa.
                object t_distance = PoseOutil(t_vue, "EventOutilDistance", t_p, t_q);
                // The tool's first point in x before the unit changes.
                double t_x0 = Points(t_distance)[0].X;
                // A new quantity with the same name and unit as x, but with the milli prefix.
                BraveRen.BraveRenGrandeur t_milli = BraveRen.WOGrandeurs.NouvelleReferenceGrandeur(t_x.Grandeur.NomGrandeur);
                t_milli.NomUnite = t_x.Grandeur.NomUnite;
                t_milli.Prefixe = "m";
                using (DataJobsTests.Repondeur t_reponses = new DataJobsTests.Repondeur())
                {
                    // No is the answer to any question the change asks.
                    t_reponses.ReponseMessage = DialogResult.No;
                    // Setting the quantity converts the series and the tools that depend on it.
                    t_x.Grandeur = t_milli;
                }
                // Converted exactly once: x0 = 2 becomes 2000. Converting once per curve on the
                // shared abscissa would give 2,000,000.
                Assert.Equal(1000 * t_x0, Points(t_distance)[0].X, 6);
            }
            finally { Ferme(t_f); }
        }

        /// <summary>A bubble's pen comes back with the file that holds it.</summary>
        [Fact]
        public void Outils_LaBulleRouverteGardeSonTrait()
        {
            // A bubble's pen colour, dash style and width are set directly, then saved and
            // reopened.
            POSerie t_x, t_y;
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            string t_fichier = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Bulle" + Guid.NewGuid().ToString("N") + ".mdd");
            try
            {
                POGrapheAcquisition t_vue = VueAcquisition(t_f);
                POAfficheGraphe t_g = t_vue.Graphe;
                System.Drawing.Point t_p = Echelle(t_g).ConvertToFenetre(2, 4), t_q = Echelle(t_g).ConvertToFenetre(3, 6);
                // A bubble placed by a drag from (2; 4) to (3; 6).
                object t_bulle = PoseOutil(t_vue, "EventOutilBulle", t_p, t_q);
                Assert.Equal("POOutilBulle", t_bulle.GetType().Name);
                // The pen fields are set directly, where the properties dialog would set them.
                SetChamp(t_bulle, "m_CouleurStylo", System.Drawing.Color.Red);
                SetChamp(t_bulle, "m_StyleStylo", System.Drawing.Drawing2D.DashStyle.DashDot);
                SetChamp(t_bulle, "m_EpaisseurStylo", 3);
                Document(t_f).NomFichier = t_fichier;
                Assert.True((bool)Appelle(t_f, "EnregistreDonnees", false));
                // Reopening the same file in the same window replaces the graph's drawings.
                Assert.True((bool)Appelle(t_f, "OuvreFichier", false, t_fichier));
                Application.DoEvents();
                // The acquisition view is looked up again after the reopen, and its single bubble
                // is found by class name.
                object t_relue = ((List<Fensanix.AfficheGraphe.OutilsGraphe.POBaseOutils>)Champ(VueAcquisition(t_f).Graphe, "m_Dessins")).Single(d => d.GetType().Name == "POOutilBulle");
                // Colours are compared as ARGB values, because Color equality also compares
                // whether a colour is named, and a colour read back may lose its name.
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), ((System.Drawing.Color)Champ(t_relue, "m_CouleurStylo")).ToArgb());
                Assert.Equal(System.Drawing.Drawing2D.DashStyle.DashDot, Champ(t_relue, "m_StyleStylo"));
                // Width 3, boxed as an int like the value that was set.
                Assert.Equal(3, Champ(t_relue, "m_EpaisseurStylo"));
            }
            finally
            {
                Ferme(t_f);
                System.IO.File.Delete(t_fichier);
            }
        }

        [Fact]
        public void ImageDeFond_OuvrirReglerMesurerSupprimer()
        {
            POSerie t_x, t_y;
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            // A blank 120×80 PNG written to a temporary file, used as the background picture.
            string t_fichier = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "GraphJobs" + Guid.NewGuid().ToString("N") + ".png");
            try
            {
                // Saved, then the Bitmap is disposed, so the graph opens the file itself.
                using (var t_bmp = new System.Drawing.Bitmap(120, 80)) t_bmp.Save(t_fichier, System.Drawing.Imaging.ImageFormat.Png);
                POAfficheGraphe t_g = VueAcquisition(t_f).Graphe;
                // The image button after its file dialog's OK: the window hands the file to the graph.
                ((Delegate)Champ(t_f, "ImageChargee")).DynamicInvoke(t_f, new BraveRen.WOEventStringArgs(t_fichier));
                // The window hands the file to the graph, which then has a background image and
                // opens the adjustment window.
                Assert.NotNull(t_g.ImageFond);
                // The adjustment window is found among the open forms; exactly one must be open.
                PODlgRegleImageFond t_dlg = Application.OpenForms.OfType<PODlgRegleImageFond>().Single();
                // Each button handler sets the image's current command: crop, none (back), then
                // size.
                Appelle(t_dlg, "EventImgRognage", t_dlg, EventArgs.Empty);
                Assert.Equal(Fensanix.AfficheGraphe.OutilsGraphe.POImageFond.E_Commande.Rognage, t_g.ImageFond.Commande);
                Appelle(t_dlg, "EventImgRetour", t_dlg, EventArgs.Empty);
                Assert.Equal(Fensanix.AfficheGraphe.OutilsGraphe.POImageFond.E_Commande.Aucune, t_g.ImageFond.Commande);
                Appelle(t_dlg, "EventImgDimension", t_dlg, EventArgs.Empty);
                Assert.Equal(Fensanix.AfficheGraphe.OutilsGraphe.POImageFond.E_Commande.Dimension, t_g.ImageFond.Commande);
                ((TrackBar)Champ(t_dlg, "m_TrckTransparence")).Value = 40;
                // Moving the trackbar changes the image's transparency straight away, without OK.
                Assert.Equal(40, t_g.ImageFond.Transparence);
                // The two scale buttons switch between an image fixed on screen and one that
                // follows the scale.
                Appelle(t_dlg, "EventImgIndependanteEchelle", t_dlg, EventArgs.Empty);
                Assert.Equal(Fensanix.AfficheGraphe.OutilsGraphe.POImageFond.E_TypeEchelle.ImageFixe, t_g.ImageFond.TypeEchelle);
                Appelle(t_dlg, "EventImgFixeeEchelle", t_dlg, EventArgs.Empty);
                Assert.Equal(Fensanix.AfficheGraphe.OutilsGraphe.POImageFond.E_TypeEchelle.DependEchelle, t_g.ImageFond.TypeEchelle);
                Appelle(t_dlg, "EventImgValide", t_dlg, EventArgs.Empty);
                // Validating ends the adjustment, and the image is no longer selected.
                Assert.False(t_g.ImageFond.Selectionne);
                // Measure on it: a distance placed over the picture reads the graph's values.
                System.Drawing.Point t_p = Echelle(t_g).ConvertToFenetre(1, 3), t_q = Echelle(t_g).ConvertToFenetre(4, 7);
                var t_distance = PoseOutil(VueAcquisition(t_f), "EventOutilDistance", t_p, t_q);
                Assert.Equal(3, Math.Abs(Points(t_distance)[1].X - Points(t_distance)[0].X), 1);
                Assert.Equal(4, Math.Abs(Points(t_distance)[1].Y - Points(t_distance)[0].Y), 1);
                // Delete it from the adjustment window the image button reopens.
                t_g.EventMenuOutilsReglageImage(t_f, EventArgs.Empty);
                // Single() fails if more than one adjustment window is open at this point.
                t_dlg = Application.OpenForms.OfType<PODlgRegleImageFond>().Single();
                Appelle(t_dlg, "EventImgSupprimer", t_dlg, EventArgs.Empty);
                // Deleting from the window removes the image from the graph.
                Assert.Null(t_g.ImageFond);
                // The window is closed by hand, since deleting does not end the test's use of it.
                t_dlg.Close();
            }
            finally
            {
                Ferme(t_f);
                System.IO.File.Delete(t_fichier);
            }
        }

        /// <summary>
        /// Prints through the window's own page handler into a preview, as Aperçu does; returns the
        /// pages. Mono takes the page settings from CUPS, so a print queue must exist.
        /// </summary>
        private static System.Drawing.Printing.PreviewPageInfo[] Imprime(POFenetrePrincipale _f)
        {
            // Builds the window's print setup into m_ConfImpression, which the steps below use.
            Appelle(_f, "ConfigureImpression");
            System.Drawing.Printing.PrintDocument t_doc = (System.Drawing.Printing.PrintDocument)Champ(_f, "m_ConfImpression");
            System.Drawing.Printing.PreviewPrintController t_apercu = new System.Drawing.Printing.PreviewPrintController();
            // The preview controller keeps the pages as images instead of sending them to a
            // printer. It stays on the PrintDocument until another controller replaces it.
            t_doc.PrintController = t_apercu;
            t_doc.Print();
            // One PreviewPageInfo per printed page.
            return t_apercu.GetPreviewPageInfo();
        }

        /// <summary>Answers the preview dialog: the number of landscape pages it shows, then it is closed.</summary>
        private static Action<Form> Apercu(Action<int> _pages)
        {
            // Given to the answerer for each preview dialog it meets: the dialog is read, then
            // closed.
            return f =>
            {
                PrintPreviewControl t_controle = ((PrintPreviewDialog)f).PrintPreviewControl;
                // Refresh makes the control build its pages before they are counted.
                t_controle.Refresh();
                // page_infos is a private field of the platform's PrintPreviewControl. A page
                // counts as landscape when its image is wider than it is tall.
                _pages(((System.Drawing.Printing.PreviewPageInfo[])Champ(t_controle, "page_infos")).Count(p => p.Image.Width > p.Image.Height));
                f.Close();
            };
        }

        /// <summary>
        /// Looks for one exact colour on a page image.
        /// </summary>
        private static bool ACouleur(System.Drawing.Image _page, System.Drawing.Color _couleur)
        {
            System.Drawing.Bitmap t_bmp = (System.Drawing.Bitmap)_page;
            // Checks only every fourth pixel in each direction, one pixel in 16, so a patch of the
            // colour narrower than 4 pixels can be missed.
            for (int x = 0; x < t_bmp.Width; x += 4)
                for (int y = 0; y < t_bmp.Height; y += 4)
                    if (t_bmp.GetPixel(x, y).ToArgb() == _couleur.ToArgb()) return true;
            // No sampled pixel had the colour.
            return false;
        }

        [Fact]
        public void Impression_OngletGraphiquesOuDonnees()
        {
            // The document's print settings are changed between prints; each Imprime call uses the
            // current ones.
            POSerie t_x, t_y;
            POFenetrePrincipale t_f = FenetreXY(out t_x, out t_y);
            try
            {
                // A display tab, selected, so the current-tab print shows it.
                POGrapheAffiche t_graphe = NouvelOnglet(t_f);
                // The same settings object the window prints from, so changes to it take effect on
                // the next print.
                POImpressionParametres t_param = Document(t_f).ParametresImpression;
                // The current tab's page holds its graph (its plot's fill), not only the tab's background.
                System.Drawing.Printing.PreviewPageInfo[] t_pages = Imprime(t_f);
                // Printing the current tab gives one page.
                Assert.Single(t_pages);
                // The display graph's background colour is found on the page.
                Assert.True(ACouleur(t_pages[0].Image, t_graphe.Graphe.Parametres.GrilleParametres.CouleurFond));
                // The page is landscape.
                Assert.True(t_pages[0].Image.Width > t_pages[0].Image.Height);
                t_param.ImpressionOngletCourant = false;
                t_param.ImpressionGraphique = true;
                // One page per graph: the acquisition graph and the display graph; numbered in
                // the lower margin only with "Numéroter les pages".
                System.Drawing.Printing.PreviewPageInfo[] t_sans = Imprime(t_f);
                // Printing all graphs gives one page per graph: the acquisition graph and the
                // display graph.
                Assert.Equal(2, t_sans.Length);
                t_param.NumerotationPage = true;
                System.Drawing.Printing.PreviewPageInfo[] t_numerotees = Imprime(t_f);
                // Switched off again straight away, so later prints are not numbered.
                t_param.NumerotationPage = false;
                // Counts dark pixels (brightness below 0.5) in the bottom 6% of a page. For
                // example, for a height of 1100, rows 1034 to 1099 are scanned.
                Func<System.Drawing.Image, int> t_marqueBas = i => Enumerable.Range(0, i.Width).Sum(x =>
                    Enumerable.Range(i.Height * 94 / 100, i.Height * 6 / 100).Count(y => ((System.Drawing.Bitmap)i).GetPixel(x, y).GetBrightness() < 0.5));
                // Without numbering, that band is empty on every page.
                Assert.All(t_sans, p => Assert.Equal(0, t_marqueBas(p.Image)));
                Assert.All(t_numerotees, p => Assert.NotEqual(0, t_marqueBas(p.Image)));
                // On paper too (Mono prints PostScript, here to a file): the first graph's title
                // text prints inside its box, which is filled with the title's background colour and
                // centred on the landscape page.
                string t_ps = System.IO.Path.GetTempFileName();
                // The same PrintDocument, now set to write to a file instead of a printer.
                System.Drawing.Printing.PrintDocument t_doc = (System.Drawing.Printing.PrintDocument)Champ(t_f, "m_ConfImpression");
                t_doc.PrinterSettings.PrintToFile = true;
                t_doc.PrinterSettings.PrintFileName = t_ps;
                // Run again after the printer settings change, so the page setup is rebuilt for
                // them.
                Appelle(t_f, "ConfigureImpression");
                // Mono would hand a landscape print to CUPS with the option "landscape", which turns
                // every page after the first: the sheet itself is turned.
                Assert.False(t_doc.DefaultPageSettings.Landscape);
                // Landscape is given by the paper size, not by the Landscape flag.
                Assert.True(t_doc.DefaultPageSettings.PaperSize.Width > t_doc.DefaultPageSettings.PaperSize.Height);
                // The standard controller prints straight to the printer settings' output, here
                // the file.
                t_doc.PrintController = new System.Drawing.Printing.StandardPrintController();
                t_doc.Print();
                // Put back so later prints go to the printer.
                t_doc.PrinterSettings.PrintToFile = false;
                // Ghostscript turns the first page of the file into a PNG at 50 dpi, so gs must be
                // on the PATH. WaitForExit makes sure the file is written before it is read.
                using (System.Diagnostics.Process t_gs = System.Diagnostics.Process.Start("gs", "-q -dLastPage=1 -sDEVICE=png16m -r50 -o " + t_ps + ".png " + t_ps))
                    t_gs.WaitForExit();
                using (System.Drawing.Bitmap t_papier = new System.Drawing.Bitmap(t_ps + ".png"))
                {
                    // Bisque pixels in the top quarter of the sheet; the title's box is filled
                    // with that colour.
                    List<System.Drawing.Point> t_fond = new List<System.Drawing.Point>();
                    for (int x = 0; x < t_papier.Width; x++)
                        for (int y = 0; y < t_papier.Height / 4; y++)
                            if (t_papier.GetPixel(x, y).ToArgb() == System.Drawing.Color.Bisque.ToArgb()) t_fond.Add(new System.Drawing.Point(x, y));
                    // The smallest rectangle holding every Bisque pixel. Min and Max throw if none
                    // was found.
                    System.Drawing.Rectangle t_boite = System.Drawing.Rectangle.FromLTRB(t_fond.Min(p => p.X), t_fond.Min(p => p.Y), t_fond.Max(p => p.X), t_fond.Max(p => p.Y));
                    // Centred: left plus right is within 20 pixels of the width. For example, on a
                    // 550-pixel-wide sheet, a box from 100 to 450 gives 550.
                    Assert.InRange(t_boite.Left + t_boite.Right, t_papier.Width - 20, t_papier.Width + 20);
                    // A dark pixel inside the box, at least 2 pixels in from its edges, shows the
                    // title text.
                    Assert.Contains(Enumerable.Range(t_boite.Left + 2, t_boite.Width - 4), x =>
                        Enumerable.Range(t_boite.Top + 2, t_boite.Height - 4).Any(y => t_papier.GetPixel(x, y).GetBrightness() < 0.5));
                }
                // Both temporary files are deleted here rather than in finally.
                System.IO.File.Delete(t_ps);
                System.IO.File.Delete(t_ps + ".png");
                // Fichier > Aperçu avant impression, in both modes: each preview shows its pages, in
                // landscape, and the print after it goes to the printer, not to the preview.
                int t_apercu = 0;
                // As Mono's print dialog leaves it after a print: its status controller around the
                // printer (here a stand-in), which the preview must not print to.
                System.Drawing.Printing.PreviewPrintController t_imprimante = new System.Drawing.Printing.PreviewPrintController();
                ((System.Drawing.Printing.PrintDocument)Champ(t_f, "m_ConfImpression")).PrintController = (System.Drawing.Printing.PrintController)Activator.CreateInstance(
                    typeof(PrintDialog).Assembly.GetType("System.Windows.Forms.PrintControllerWithStatusDialog"), Tous, null, new object[] { t_imprimante }, null);
                // One answer for each of the two preview dialogs expected, each adding its
                // landscape pages to t_apercu.
                using (new DataJobsTests.Repondeur().Sur("PrintPreviewDialog", Apercu(p => t_apercu += p)).Sur("PrintPreviewDialog", Apercu(p => t_apercu += p)))
                {
                    // The first preview prints all graphs: two pages.
                    Appelle(t_f, "EventPrevisualisationClic", t_f, EventArgs.Empty);
                    t_param.ImpressionOngletCourant = true;
                    // The second prints only the current tab: one page.
                    Appelle(t_f, "EventPrevisualisationClic", t_f, EventArgs.Empty);
                }
                // 2 + 1 = 3 landscape pages across both previews.
                Assert.Equal(3, t_apercu);
                // Nothing was printed through the controller placed around t_imprimante.
                Assert.Empty(t_imprimante.GetPreviewPageInfo());
                // After the previews, the document's controller is no longer a preview one, so the
                // next print goes to the printer.
                Assert.False(((System.Drawing.Printing.PrintDocument)Champ(t_f, "m_ConfImpression")).PrintController.IsPreview);
                t_param.ImpressionOngletCourant = false;
                t_param.ImpressionGraphique = false;
                // Printing the data alone gives a single page.
                t_param.ImpressionDonnees = true;
                Assert.Single(Imprime(t_f));
            }
            finally { Ferme(t_f); }
        }

        [Fact]
        public void MiseEnPage_MontreEtRendLesParametresDuDocument()
        {
            // Checks that the page setup dialog shows the settings it is given and returns the
            // changes.
            POFenetrePrincipale t_f = Fenetre();
            try
            {
                // A clone, so the document's own settings are left untouched.
                POImpressionParametres t_param = (POImpressionParametres)Document(t_f).ParametresImpression.Clone();
                t_param.Paysage = false;
                t_param.ImpressionOngletCourant = false;
                t_param.ImpressionGraphique = true;
                t_param.NumerotationPage = true;
                using (PODlgMiseEnPage t_dlg = new PODlgMiseEnPage((System.Drawing.Printing.PrintDocument)Champ(t_f, "m_ConfImpression"), t_param))
                {
                    t_dlg.Show();
                    // Each control reflects the clone: portrait, graphics and page numbering.
                    Assert.True(((RadioButton)Champ(t_dlg, "m_radioPortrait")).Checked);
                    Assert.True(((RadioButton)Champ(t_dlg, "m_radioImpressionGraphiques")).Checked);
                    Assert.True(((CheckBox)Champ(t_dlg, "m_checkNumeroPage")).Checked);
                    ((RadioButton)Champ(t_dlg, "m_radioImpressionDonnees")).Checked = true;
                    ((Button)Champ(t_dlg, "m_btnOK")).PerformClick();
                    // The data choice made before OK comes back in Parametres.
                    Assert.True(t_dlg.Parametres.ImpressionDonnees);
                    // The orientation, which was not touched, stays portrait.
                    Assert.False(t_dlg.Parametres.Paysage);
                }
            }
            finally { Ferme(t_f); }
        }

        /// <summary>The program's settings (Properties.Settings.Default, internal).</summary>
        private static object Reglages()
        {
            // The settings class is internal, so its Default instance is reached through
            // reflection.
            return typeof(POFenetrePrincipale).Assembly.GetType("Fensanix.Properties.Settings").GetProperty("Default").GetValue(null);
        }

        /// <summary>
        /// Each call fetches Default again; these helpers read and write one property by name.
        /// </summary>
        private static object Reglage(string _nom) { return Reglages().GetType().GetProperty(_nom).GetValue(Reglages()); }
        private static void Regle(string _nom, object _valeur) { Reglages().GetType().GetProperty(_nom).SetValue(Reglages(), _valeur); }

        [Fact]
        public void Preferences_CheminsEtAppareilsADetecterDansLesReglages()
        {
            // The settings this test changes. Their values are read now and written back in
            // finally.
            string[] t_noms = { "EXPORT_Regressi", "EXPORT_OpenOffice", "EXPORT_Excel", "Detection_Materiel" };
            object[] t_avant = t_noms.Select(Reglage).ToArray();
            // A device plug-in beside the program (the dialog lists WODynamiqueCOM*.dll there).
            string t_nom = "Essai" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The plug-in is written beside the program, under the WODynamiqueCOM prefix the
            // dialog looks for.
            string t_dll = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WODynamiqueCOM" + t_nom + ".dll");
            // The test compiles a minimal plug-in: a WOAppareil subclass whose constructor passes
            // the name, "Atelier" and false to the base class.
            System.CodeDom.Compiler.CompilerParameters t_options = new System.CodeDom.Compiler.CompilerParameters();
            t_options.OutputAssembly = t_dll;
            t_options.ReferencedAssemblies.Add(typeof(BraveRen.WOAppareil).Assembly.Location);
            t_options.ReferencedAssemblies.Add("System.dll");
            // HasErrors is false only if the source compiled and the DLL was written.
            using (Microsoft.CSharp.CSharpCodeProvider t_compilateur = new Microsoft.CSharp.CSharpCodeProvider())
                Assert.False(t_compilateur.CompileAssemblyFromSource(t_options, "namespace WODynamiqueCOM" + t_nom + " { public class WOCOM" + t_nom +
                    " : BraveRen.WOAppareil { public WOCOM" + t_nom + "() : base(\"" + t_nom + "\", \"Atelier\", false) {} } }").Errors.HasErrors);
            // Listing a plug-in makes it the device factory's current one: put the factory back after.
            Type t_fabrique = typeof(POIHMBaseAppareil.POFabricationAppareilControl);
            // The factory's two static fields are saved because listing the plug-in changes them;
            // finally puts them back.
            object t_connecte = t_fabrique.GetField("m_AppareilConnecte", Tous).GetValue(null), t_controle = t_fabrique.GetField("m_AppareilControl", Tous).GetValue(null);
            try
            {
                using (PODlgPreference t_dlg = new PODlgPreference())
                {
                    t_dlg.Show();
                    DataGridView t_grille = (DataGridView)Champ(t_dlg, "m_DataGrid");
                    // Column 2 holds the device name; exactly one row must hold the new one.
                    DataGridViewRow t_ligne = t_grille.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[2].Value == t_nom);
                    // Column 3 shows "Atelier", the second argument of the plug-in's constructor.
                    Assert.Equal("Atelier", t_ligne.Cells[3].Value);
                    // Column 0, detection, is checked for a new device.
                    Assert.Equal(true, t_ligne.Cells[0].Value);
                    // Unchecked, so this device will not be detected.
                    t_ligne.Cells[0].Value = false;
                    ((TextBox)Champ(t_dlg, "m_EditRegressi")).Text = "/opt/regressi";
                    ((Button)Champ(t_dlg, "m_BtnOK")).PerformClick();
                    // OK writes the typed path into the settings.
                    Assert.Equal("/opt/regressi", Reglage("EXPORT_Regressi"));
                    // Saved: read back from the settings file.
                    Appelle(Reglages(), "Reload");
                    // Still the same after Reload, so OK had saved it to the settings file.
                    Assert.Equal("/opt/regressi", Reglage("EXPORT_Regressi"));
                    // Detection_Materiel holds name=True/False pairs separated by ';'.
                    Assert.Contains(t_nom + "=False", ((string)Reglage("Detection_Materiel")).Split(';'));
                }
            }
            finally
            {
                // The plug-in DLL is removed first, then the factory and the settings are put
                // back.
                System.IO.File.Delete(t_dll);
                t_fabrique.GetField("m_AppareilConnecte", Tous).SetValue(null, t_connecte);
                t_fabrique.GetField("m_AppareilControl", Tous).SetValue(null, t_controle);
                for (int i = 0; i < t_noms.Length; i++)
                    Regle(t_noms[i], t_avant[i]);
                // Saving writes the original values back to the settings file.
                Appelle(Reglages(), "Save");
            }
        }

        [Fact]
        public void APropos_ModeLight_LaCleSaisieNEstPasAcceptee()
        {
            POFenetrePrincipale t_f = Fenetre();
            try
            {
                // No licence key is present, so the window is in light mode.
                Assert.False((bool)Champ(t_f, "m_LicencePresente"));
                // The About dialog is given the same licence flag and the window's version number.
                using (PODlgAPropos t_dlg = new PODlgAPropos((bool)Champ(t_f, "m_LicencePresente"), t_f.numeroVersion()))
                {
                    t_dlg.Show();
                    // In light mode, the About dialog shows "Fensanix Light".
                    Assert.Equal("Fensanix Light", ((Label)Champ(t_dlg, "m_LblNom")).Text);
                }
                using (PODlgEntreCleLicence t_dlg = new PODlgEntreCleLicence())
                {
                    t_dlg.Show();
                    // Four groups, "ABCD1" to "ABCD4", of 5 characters each.
                    for (int i = 1; i <= 4; i++)
                        ((TextBox)Champ(t_dlg, "TextBoxGrp" + i)).Text = "ABCD" + i;
                    ((Button)Champ(t_dlg, "m_BtnOK")).PerformClick();
                    Assert.Equal(DialogResult.OK, t_dlg.DialogResult);
                    // 4 groups × 5 characters = 20: the key joins the groups with nothing between
                    // them.
                    Assert.Equal(20, t_dlg.Cle.Length);
                    // What the licence handler then checks: the key typed is not valid.
                    object t_cle = Activator.CreateInstance(typeof(POFenetrePrincipale).Assembly.GetType("Fensanix.POLicenceCode"), true);
                    Appelle(t_cle, "SetUserKey", t_dlg.Cle);
                    // The typed key does not pass the licence check.
                    Assert.False((bool)Appelle(t_cle, "IsUserKeyValid", "<licence-passphrase>"));
                }
            }
            finally { Ferme(t_f); }
        }

        /// <summary>
        /// Draws a bordered title in a plain form and checks that its text shows as dark pixels.
        /// </summary>
        [Fact]
        public void Titre_LeTexteEncadreSeDessineCommeAuDemarrageDuProgramme()
        {
            // Program.Main turns compatible text rendering off before any window is made.
            Application.SetCompatibleTextRenderingDefault(false);
            // The finally block turns compatible text rendering back on for the tests that run
            // after this one.
            try
            {
                using (Form t_form = new Form())
                {
                    // Black text on a white background, with a border.
                    POTitreGraphique t_titre = new POTitreGraphique();
                    t_titre.Parametres.Texte = "Chute libre";
                    t_titre.Parametres.Bordure = true;
                    t_titre.Parametres.CouleurTexte = System.Drawing.Color.Black;
                    t_titre.Parametres.CouleurFond = System.Drawing.Color.White;
                    // MetAJour applies the settings to the title's controls before the form is
                    // shown.
                    t_titre.MetAJour();
                    t_form.Controls.Add(t_titre);
                    t_form.Show();
                    // Lets the title lay out and paint before it is captured.
                    Application.DoEvents();
                    // Dark pixels inside the border, away from its one-pixel frame: the text.
                    int t_sombres = 0;
                    // The title's inner label, which draws the text and its frame.
                    Label t_texte = (Label)Champ(t_titre, "m_Label");
                    using (var t_image = new System.Drawing.Bitmap(t_texte.Width, t_texte.Height))
                    {
                        // The label is drawn into a bitmap of its own size.
                        t_texte.DrawToBitmap(t_image, new System.Drawing.Rectangle(0, 0, t_texte.Width, t_texte.Height));
                        // A 3-pixel margin on each side skips the one-pixel frame, so only text
                        // can be dark.
                        for (int x = 3; x < t_image.Width - 3; x++)
                            for (int y = 3; y < t_image.Height - 3; y++)
                                if (t_image.GetPixel(x, y).GetBrightness() < 0.5f) t_sombres++;
                    }
                    // More than 20 dark pixels are required; a frame with no text inside would
                    // give none.
                    Assert.True(t_sombres > 20, "texte du titre absent");
                }
            }
            finally { Application.SetCompatibleTextRenderingDefault(true); }
        }
    }
}
