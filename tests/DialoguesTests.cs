/*
 * Drives the program's dialogs on a separate STA thread. Each test builds a dialog with its inputs
 * and gives Piloter a delegate that fills the dialog's controls by their designer names. It then
 * checks the DialogResult, the number of message boxes closed and the parameters the dialog
 * exposes afterwards. Series made through SerieClavier are recorded so Dispose can take their
 * names back out of the static name set and the parser's word lists. Piloter judges nothing
 * itself: a dialog still open after OK is marked in its Tag and cancelled, which the tests read as
 * a refusal.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using AlvaTec;
using Fensanix.Dialogues;
using PODonnees;
using POParametres;
using Xunit;

namespace Fensanix.Tests
{
    /// <summary>
    /// Message boxes are found among Application.OpenForms, which every thread shares, and the
    /// names are checked against the parser's words (statics): these tests run alone.
    /// </summary>
    [CollectionDefinition("Dialogues", DisableParallelization = true)]
    public class DialoguesCollection
    {
    }

    /// <summary>
    /// The dialogs of 001 driven as a user would: shown modally, texts typed and boxes ticked in
    /// their controls, then OK pressed. A refused entry shows a message box (closed here and
    /// counted) and leaves the dialog open; it is then cancelled.
    /// </summary>
    [Collection("Dialogues")]
    public class DialoguesTests : IDisposable
    {
        /// <summary>
        /// Every series this test created. xUnit builds a new instance, and so a new list, for each
        /// test, and calls Dispose after it.
        /// </summary>
        private readonly List<POSerie> m_Series = new List<POSerie>();

        /// <summary>
        /// POSerie.NomsSeries and the WOLexemes lists are static, so a name left there would still
        /// be in use in the next test. The ChangeNomSerie and ParametresCapteurClavier theories
        /// expect "Ta1" to be refused only because they create it themselves.
        /// </summary>
        public void Dispose()
        {
            foreach (POSerie t_serie in m_Series)
            {
                POSerie.NomsSeries.Remove(t_serie.Nom);
                WOLexemes.SupprimeListe(t_serie.Nom);
            }
        }

        /// <summary>
        /// Creates a keyboard-channel series named _nom and records it for Dispose. The tests use
        /// it either to put a name in use or to have a series to rename or edit.
        /// </summary>
        private POSerie SerieClavier(string _nom)
        {
            POVoieClavierParametres t_param = new POVoieClavierParametres();
            t_param.Nom = _nom;
            POSerie t_serie = new POSerieVoieClavier(t_param);
            m_Series.Add(t_serie);
            return t_serie;
        }

        /// <summary>
        /// Searches the whole control tree of _dlg, nested containers included, and casts the first
        /// match to T. No match throws an index error and a control of another type throws an
        /// InvalidCastException, so a renamed control fails the test at once.
        /// </summary>
        private static T Ctrl<T>(Form _dlg, string _nom) where T : Control
        {
            return (T)_dlg.Controls.Find(_nom, true)[0];
        }

        /// <summary>
        /// Shows _dlg modally on its own thread, runs _saisie once it is shown, presses OK, and
        /// presses Annuler if the dialog is still open. Returns the dialog's result; _messages
        /// counts the message boxes shown.
        /// </summary>
        /// <summary>Editing a model keeps the unit, precision and prefix of its quantity.</summary>
        [Fact]
        public void ParametresFensanixation_EditKeepsPrecisionAndPrefixOfTheQuantity()
        {
            // A model named "Mo" whose quantity has prefix "k" and precision 5, opened in edit
            // mode and accepted with nothing touched. It must raise no message box and read both
            // values back as given.
            POFensanixationParametres t_param = new POFensanixationParametres();
            t_param.Nom = "Mo";
            t_param.Grandeur.Prefixe = "k";
            t_param.Grandeur.Precision = 5;
            PODlgParametresFensanixation t_dlg = new PODlgParametresFensanixation();
            t_dlg.Parametres = t_param;
            t_dlg.Modification = true;
            int t_messages;
            // The empty delegate presses OK with nothing typed, so only what the dialog loads and
            // writes back is checked.
            Assert.Equal(DialogResult.OK, Piloter(t_dlg, delegate(Form _f) { }, out t_messages));
            Assert.Equal(0, t_messages);
            Assert.Equal("k", t_dlg.Parametres.Grandeur.Prefixe);
            Assert.Equal(5, t_dlg.Parametres.Grandeur.Precision);
        }

        /// <summary>
        /// Returns once the dialog's thread has ended, within 60 s. If _saisie or the OK click
        /// throws, DialogResult is still None, so Annuler is pressed, the dialog closes, and the
        /// exception is rethrown here.
        /// </summary>
        private static DialogResult Piloter(Form _dlg, Action<Form> _saisie, out int _messages)
        {
            DialogResult t_resultat = DialogResult.None;
            int t_messages = 0;
            Exception t_erreur = null;
            Thread t_ui = new Thread(delegate()
            {
                // A Windows Forms timer made on the dialog's thread is ticked by whatever message
                // loop runs there, including the modal loop of a message box the dialog opens.
                // Every 50 ms it can close such a box and let the dialog go on.
                System.Windows.Forms.Timer t_timer = new System.Windows.Forms.Timer();
                t_timer.Interval = 50;
                t_timer.Tick += delegate
                {
                    // Walks a snapshot, because Close takes the box out of Application.OpenForms
                    // while the loop runs. The dialog itself is skipped even if its type name
                    // matched.
                    foreach (Form t_form in ToArray(Application.OpenForms))
                    {
                        if (t_form != _dlg && t_form.GetType().Name.Contains("MessageBox"))
                        {
                            t_messages++;
                            t_form.Close();
                        }
                    }
                };
                // Runs once the dialog is visible, so the controls exist and show their loaded
                // values before they are filled as a user would.
                _dlg.Shown += delegate
                {
                    try
                    {
                        _saisie(_dlg);
                        Ctrl<Button>(_dlg, "m_BtnOK").PerformClick();
                    }
                    catch (Exception e)
                    {
                        t_erreur = e;
                    }
                    // OK left the dialog open, which means it refused the entry. The Tag records
                    // this for the tests and Annuler closes the dialog. A dialog that closed
                    // itself on OK, even with Cancel, keeps a null Tag.
                    if (_dlg.DialogResult == DialogResult.None)
                    {
                        _dlg.Tag = "refusé";
                        Ctrl<Button>(_dlg, "m_BtnAnnuler").PerformClick();
                    }
                };
                t_timer.Start();
                try
                {
                    // Blocks in the modal loop until OK or Annuler closes the dialog; the finally
                    // stops the timer however the dialog ends.
                    t_resultat = _dlg.ShowDialog();
                }
                finally
                {
                    t_timer.Stop();
                }
            });
            // Forms and their message loops need a single-threaded apartment.
            t_ui.SetApartmentState(ApartmentState.STA);
            // The dialog, made on this thread, is shown on its own: a vu-meter of an earlier test
            // leaves Mono's cross-thread check on, which would refuse it.
            Control.CheckForIllegalCrossThreadCalls = false;
            t_ui.Start();
            // Fails the test instead of hanging it when the dialog is still open after 60 s.
            Assert.True(t_ui.Join(60000));
            // Rethrown on the test thread, so xUnit reports a failing _saisie or a control that is
            // not found.
            if (t_erreur != null) throw t_erreur;
            _messages = t_messages;
            return t_resultat;
        }

        /// <summary>
        /// Copies the collection so it can change while the copy is walked.
        /// </summary>
        private static Form[] ToArray(FormCollection _forms)
        {
            List<Form> t_forms = new List<Form>();
            foreach (Form t_form in _forms) t_forms.Add(t_form);
            return t_forms.ToArray();
        }

        /// <summary>
        /// "Ta1" is the name of a series made just below, and "sin" is a word of the parser. Both
        /// must be refused with one message box and the dialog cancelled, with NomSerie keeping its
        /// initial "Tb1".
        /// </summary>
        [Theory]
        [InlineData("Ta1")]
        [InlineData("sin")]
        public void ChangeNomSerie_RefusesTheNameOfAnotherSeriesOrAParserWord(string _nom)
        {
            SerieClavier("Ta1");
            PODlgChangeNomSerie t_dlg = new PODlgChangeNomSerie();
            t_dlg.NomSerie = "Tb1";
            int t_messages;
            DialogResult t_resultat = Piloter(t_dlg, delegate(Form _f) { Ctrl<TextBox>(_f, "m_TxtNomSerie").Text = _nom; }, out t_messages);
            Assert.Equal(DialogResult.Cancel, t_resultat);
            Assert.Equal("refusé", t_dlg.Tag);
            Assert.Equal(1, t_messages);
            Assert.Equal("Tb1", t_dlg.NomSerie);
        }

        /// <summary>
        /// The dialog only gives the new name back. Assigning it to the series' Nom is what makes
        /// "Td1" a parser list and drops "Tc1" from the set of names, as the last two asserts show.
        /// </summary>
        [Fact]
        public void ChangeNomSerie_GivesAFreeNameWhichTheSeriesTakes()
        {
            POSerie t_serie = SerieClavier("Tc1");
            PODlgChangeNomSerie t_dlg = new PODlgChangeNomSerie();
            t_dlg.NomSerie = t_serie.Nom;
            int t_messages;
            Assert.Equal(DialogResult.OK, Piloter(t_dlg, delegate(Form _f) { Ctrl<TextBox>(_f, "m_TxtNomSerie").Text = "Td1"; }, out t_messages));
            t_serie.Nom = t_dlg.NomSerie;
            Assert.Equal(0, t_messages);
            Assert.Equal("Td1", t_serie.Nom);
            Assert.True(WOLexemes.EstUneListe("Td1"));
            Assert.False(POSerie.NomsSeries.Contains("Tc1"));
        }

        /// <summary>
        /// Giving the current name back unchanged closes the dialog as Cancel with no message box.
        /// The null Tag shows that OK closed it, not Piloter's Annuler.
        /// </summary>
        [Fact]
        public void ChangeNomSerie_UnchangedNameClosesAsCancelSoTheSeriesIsNotRenamedOntoItself()
        {
            PODlgChangeNomSerie t_dlg = new PODlgChangeNomSerie();
            t_dlg.NomSerie = SerieClavier("Te1").Nom;
            int t_messages;
            Assert.Equal(DialogResult.Cancel, Piloter(t_dlg, delegate(Form _f) { }, out t_messages));
            Assert.Null(t_dlg.Tag);
            Assert.Equal(0, t_messages);
        }

        /// <summary>
        /// The bounds are typed with a comma as decimal separator and must read back as -1.5 and 2.
        /// They are stored in the quantity's fundamental unit, so they are compared through
        /// RetourneValeurFondamentale to 9 decimals.
        /// </summary>
        [Fact]
        public void ParametresCapteurClavier_GivesNameQuantityAndBoundsOfANewChannel()
        {
            PODlgParametresCapteurClavier t_dlg = new PODlgParametresCapteurClavier();
            int t_messages;
            DialogResult t_resultat = Piloter(t_dlg, delegate(Form _f)
            {
                Ctrl<TextBox>(_f, "m_TxtNomVoie").Text = "Vk1";
                Ctrl<ComboBox>(_f, "m_cmbTypeGrandeur").SelectedItem = "Longueur";
                Ctrl<TextBox>(_f, "m_TxtValeurMinimum").Text = "-1,5";
                Ctrl<TextBox>(_f, "m_TxtValeurMaximum").Text = "2";
            }, out t_messages);
            Assert.Equal(DialogResult.OK, t_resultat);
            POVoieClavierParametres t_param = t_dlg.Parametres;
            Assert.Equal("Vk1", t_param.Nom);
            Assert.Equal("Longueur", t_param.Grandeur.NomGrandeur);
            Assert.Equal(t_param.Grandeur.RetourneValeurFondamentale(-1.5), t_param.ValeurBasse, 9);
            Assert.Equal(t_param.Grandeur.RetourneValeurFondamentale(2), t_param.ValeurHaute, 9);
        }

        /// <summary>
        /// Each row must be refused with one message box: minimum 5 above maximum 2, a minimum "a"
        /// that is not a number, the name "Ta1" already in use, and the name "Vk2abc". After the
        /// cancel the parameters still hold an empty name and an upper bound of 10, so nothing
        /// typed reached them.
        /// </summary>
        [Theory]
        [InlineData("Vk2", "5", "2")]
        [InlineData("Vk2", "a", "2")]
        [InlineData("Ta1", "0", "2")]
        [InlineData("Vk2abc", "0", "2")]
        public void ParametresCapteurClavier_RefusesBadBoundsOrNameAndLeavesTheParametersUnchanged(string _nom, string _min, string _max)
        {
            SerieClavier("Ta1");
            PODlgParametresCapteurClavier t_dlg = new PODlgParametresCapteurClavier();
            int t_messages;
            DialogResult t_resultat = Piloter(t_dlg, delegate(Form _f)
            {
                Ctrl<TextBox>(_f, "m_TxtNomVoie").Text = _nom;
                Ctrl<TextBox>(_f, "m_TxtValeurMinimum").Text = _min;
                Ctrl<TextBox>(_f, "m_TxtValeurMaximum").Text = _max;
            }, out t_messages);
            Assert.Equal(DialogResult.Cancel, t_resultat);
            Assert.Equal(1, t_messages);
            Assert.Equal("", t_dlg.Parametres.Nom);
            Assert.Equal(10d, t_dlg.Parametres.ValeurHaute);
        }

        /// <summary>
        /// In edit mode the name box must be read-only, and the channel's own name "Tf1" must be
        /// accepted although this very series already uses it. The new maximum 20 reaches the
        /// series once the caller assigns the dialog's parameters.
        /// </summary>
        [Fact]
        public void ParametresCapteurClavier_EditKeepsTheChannelsOwnNameReadOnlyAndAcceptsIt()
        {
            POSerieVoieClavier t_serie = (POSerieVoieClavier)SerieClavier("Tf1");
            PODlgParametresCapteurClavier t_dlg = new PODlgParametresCapteurClavier(t_serie.Parametres);
            t_dlg.Modification = true;
            bool t_lectureSeule = false;
            int t_messages;
            DialogResult t_resultat = Piloter(t_dlg, delegate(Form _f)
            {
                t_lectureSeule = Ctrl<TextBox>(_f, "m_TxtNomVoie").ReadOnly;
                Ctrl<TextBox>(_f, "m_TxtValeurMaximum").Text = "20";
            }, out t_messages);
            Assert.Equal(DialogResult.OK, t_resultat);
            Assert.True(t_lectureSeule);
            t_serie.Parametres = t_dlg.Parametres;
            Assert.Equal("Tf1", t_serie.Nom);
            Assert.Equal(t_serie.Grandeur.RetourneValeurFondamentale(20), t_serie.ValeurHaute, 9);
        }

        /// <summary>
        /// Scale parameters that differ only in Automatique. Every other field keeps the value the
        /// tests below compare with: minimum 0, maximum 10, shown, not logarithmic, not
        /// orthonormal.
        /// </summary>
        private static POEchelleParametres Echelle(bool _automatique)
        {
            POEchelleParametres t_param = new POEchelleParametres();
            t_param.Automatique = _automatique;
            return t_param;
        }

        /// <summary>
        /// Controls suffixed 1 belong to the left scale. After the refusal and the cancel, every
        /// field of t_gauche still holds its value from Echelle(true), so no edit reached the
        /// object that was passed in.
        /// </summary>
        [Fact]
        public void ChoixEchelle_CancelLeavesTheGivenParametersUnchanged()
        {
            POEchelleParametres t_abscisse = Echelle(true), t_gauche = Echelle(true), t_droite = Echelle(true);
            PODlgChoixEchelle t_dlg = new PODlgChoixEchelle(t_abscisse, t_gauche, t_droite);
            int t_messages;
            // The bounds are refused (min > max), so OK leaves the dialog open and it is cancelled
            // with every other edit made.
            DialogResult t_resultat = Piloter(t_dlg, delegate(Form _f)
            {
                Ctrl<CheckBox>(_f, "m_ChkAutomatique1").Checked = false;
                Ctrl<TextBox>(_f, "m_TxtMinimum1").Text = "8";
                Ctrl<TextBox>(_f, "m_TxtMaximum1").Text = "4";
                Ctrl<CheckBox>(_f, "m_ChkLogarithme1").Checked = true;
                Ctrl<CheckBox>(_f, "m_ChkAfficherGauche").Checked = false;
                Ctrl<CheckBox>(_f, "m_ChkOrthonorme").Checked = true;
            }, out t_messages);
            Assert.Equal(DialogResult.Cancel, t_resultat);
            Assert.Equal(1, t_messages);
            Assert.True(t_gauche.Automatique);
            Assert.False(t_gauche.Logarithme);
            Assert.True(t_gauche.Afficher);
            Assert.False(t_gauche.Orthonorme);
            Assert.Equal(0d, t_gauche.ValeurMinimale);
            Assert.Equal(10d, t_gauche.ValeurMaximale);
        }

        /// <summary>
        /// Suffixes 0, 1 and 2 are the abscissa, left and right scales. TabEchelle is static and is
        /// set to Droite before the dialog is built, so the dialog must open on tab 2.
        /// </summary>
        [Fact]
        public void ChoixEchelle_OkGivesEditedCopiesAndReportsTypeAndAutomaticChanges()
        {
            POEchelleParametres t_abscisse = Echelle(false), t_gauche = Echelle(true), t_droite = Echelle(true);
            PODlgChoixEchelle.TabEchelle = PODlgChoixEchelle.E_Echelle.Droite;
            PODlgChoixEchelle t_dlg = new PODlgChoixEchelle(t_abscisse, t_gauche, t_droite);
            int t_onglet = -1;
            int t_messages;
            DialogResult t_resultat = Piloter(t_dlg, delegate(Form _f)
            {
                t_onglet = Ctrl<TabControl>(_f, "m_TabEchelles").SelectedIndex;
                Ctrl<CheckBox>(_f, "m_ChkAutomatique0").Checked = true;
                Ctrl<CheckBox>(_f, "m_ChkLogarithme1").Checked = true;
                Ctrl<CheckBox>(_f, "m_ChkOrthonorme").Checked = true;
                Ctrl<CheckBox>(_f, "m_ChkAutomatique2").Checked = false;
                Ctrl<TextBox>(_f, "m_TxtMinimum2").Text = "-2,5";
                Ctrl<TextBox>(_f, "m_TxtMaximum2").Text = "7";
                Ctrl<TextBox>(_f, "m_TxtGraduation2").Text = "0,5";
                // The placement combo's index is the enum value itself; the choice lands in the
                // abscissa's copy.
                Ctrl<ComboBox>(_f, "m_CmbEmplacement").SelectedIndex = (int)POEchelleParametres.E_Emplacement.Haut;
            }, out t_messages);
            Assert.Equal(DialogResult.OK, t_resultat);
            Assert.Equal(2, t_onglet);
            // Both flags must be raised here, where the abscissa turns automatic and the left
            // scale turns logarithmic and orthonormal. In the next test, where only a bound
            // changes, neither flag is raised.
            Assert.True(t_dlg.TypeModifie);
            Assert.True(t_dlg.AutomatiqueActive);
            Assert.NotSame(t_gauche, t_dlg.ParametresGauche);
            Assert.True(t_dlg.ParametresAbscisse.Automatique);
            Assert.Equal(POEchelleParametres.E_Emplacement.Haut, t_dlg.ParametresAbscisse.Emplacement);
            Assert.True(t_dlg.ParametresGauche.Logarithme);
            Assert.True(t_dlg.ParametresGauche.Orthonorme);
            Assert.False(t_dlg.ParametresDroite.Automatique);
            Assert.Equal(-2.5, t_dlg.ParametresDroite.ValeurMinimale);
            Assert.Equal(7d, t_dlg.ParametresDroite.ValeurMaximale);
            Assert.Equal(0.5, t_dlg.ParametresDroite.Graduation);
            // The given parameters are untouched until the caller assigns the copies.
            Assert.False(t_abscisse.Automatique);
            Assert.False(t_gauche.Logarithme);
            Assert.True(t_droite.Automatique);
        }

        /// <summary>
        /// An abscissa that is not automatic, with only its maximum changed to 50: OK is accepted
        /// and neither TypeModifie nor AutomatiqueActive is set.
        /// </summary>
        [Fact]
        public void ChoixEchelle_BoundsAloneChangeNeitherTypeNorAutomatic()
        {
            PODlgChoixEchelle t_dlg = new PODlgChoixEchelle(Echelle(false), Echelle(true), Echelle(true));
            int t_messages;
            Assert.Equal(DialogResult.OK, Piloter(t_dlg, delegate(Form _f) { Ctrl<TextBox>(_f, "m_TxtMaximum0").Text = "50"; }, out t_messages));
            Assert.False(t_dlg.TypeModifie);
            Assert.False(t_dlg.AutomatiqueActive);
            Assert.Equal(50d, t_dlg.ParametresAbscisse.ValeurMaximale);
        }

        /// <summary>A percent step, reopened with the quantity in millivolts, stays the percentage typed.</summary>
        [Fact]
        public void ChoixMode_APercentStepIsShownAndKeptAsTyped()
        {
            // The quantity comes from the first input of a 2 V voltmeter capsule, and prefix "m"
            // puts its values in millivolts while the step stays a percentage.
            BraveRen.WOEntreeCapteur t_entree = new WOCapsules.WOCapsuleVoltmetre2V(new BraveRen.BraveRenStation("Multimex", "Zenlavex", true), 1).Entrees[0];
            POAcquisitionManuelleParametres t_param = new POAcquisitionManuelleParametres();
            t_param.ParametresEntree = new POEntreeParametres(t_entree);
            t_param.Grandeur = BraveRen.WOGrandeurs.NouvelleReferenceGrandeur(t_entree.Grandeur.NomGrandeur);
            t_param.Grandeur.Prefixe = "m";
            t_param.AcquisitionAutomatique = true;
            t_param.ModeAutomatique = E_ModeAutomatique.PourcentPlus;
            t_param.ValeurPas = 10;
            string t_affiche = null;
            int t_messages;
            // t_affiche reads the step box while the dialog is open, so "10" checks what is shown.
            // ValeurPas, read after OK, checks what is left in t_param.
            Assert.Equal(DialogResult.OK, Piloter(new PODlgChoixMode(t_param), delegate(Form _f) { t_affiche = Ctrl<TextBox>(_f, "m_TextValeur").Text; }, out t_messages));
            Assert.Equal("10", t_affiche);
            Assert.Equal(10d, t_param.ValeurPas);
        }
    }
}
