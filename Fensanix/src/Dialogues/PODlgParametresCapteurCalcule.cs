/*
 * Edits one calculated channel: its name, a formula typed or built from keypad buttons, a physical
 * quantity with its unit, and a min/max range. EventLoad fills the keypad from the series and the
 * static input list, rebuilds the parser's input lexemes, and shows the stored values converted
 * from fundamental units into the channel's unit. Every keypad button and the overflow combo box
 * go through InsereCaractereAuCurseur, which edits m_TxtFormule at the caret. m_GrandeurTemp is
 * the working quantity that the load, quantity-type, unit-settings and OK handlers all read or
 * replace. EventBtnOKClick validates the inputs, and only then copies the results into
 * m_Parametres and sets DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using POParametres;
using BraveRen;
using AlvaTec;
using POIHMBaseAppareil;
using System.Text.RegularExpressions;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Dialog that edits one calculated channel. m_Parametres is written only when OK passes every
    /// check. The OK button has no DialogResult of its own, so any early return keeps the dialog
    /// open.
    /// </summary>
    public class PODlgParametresCapteurCalcule : Form
    {
        // Attributs
        private POVoieCalculeeParametres m_Parametres = new POVoieCalculeeParametres();
        /// <summary>
        /// Series offered on the keypad. They may be left null, in which case only inputs are
        /// listed.
        /// </summary>
        private List<PODonnees.POSerie> m_Series;
        /// <summary>
        /// Maps each name offered on the keypad to its help text. It is rebuilt on every load and
        /// read only there, to set tooltips and to build the combo items.
        /// </summary>
        private Dictionary<string, string> m_AideEntrees;
        /// <summary>
        /// Working quantity for this dialog. The quantity-type handler replaces it, the unit dialog
        /// adjusts it, and the OK handler copies its fields into a new object instead of storing
        /// it.
        /// </summary>
        private BraveRenGrandeur m_GrandeurTemp;
        /// <summary>
        /// True when an existing channel is being edited. This relaxes the name-clash check in the
        /// OK handler.
        /// </summary>
        private bool m_Modification;
        private ToolTip toolTipEA = new ToolTip();

        // Contrôles
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent gives this button DialogResult.Cancel and makes it the form's
        /// CancelButton. Esc or a click therefore closes the dialog without running any check and
        /// without writing to m_Parametres.
        /// </summary>
        private System.Windows.Forms.Button m_BtnCancel;
        /// <summary>
        /// This is the form's AcceptButton, so pressing Enter runs EventBtnOKClick and its checks.
        /// It does not simply close the form.
        /// </summary>
        private System.Windows.Forms.Button m_BtnOK;
        private System.Windows.Forms.GroupBox m_GrpValeursMinMax;
        private System.Windows.Forms.Label m_LblValeurMax;
        private System.Windows.Forms.TextBox m_TxtValeurMaximum;
        private System.Windows.Forms.Label m_BtnValMin;
        private System.Windows.Forms.TextBox m_TxtValeurMinimum;
        private System.Windows.Forms.GroupBox m_GrpCfgVoie;
        private System.Windows.Forms.Label m_LblEgal;
        private System.Windows.Forms.Label m_LblFormule;
        private System.Windows.Forms.Label m_LblNomVoie;
        private System.Windows.Forms.TextBox m_TxtNomVoie;
        private System.Windows.Forms.GroupBox m_GrpCalculatrice;
        private System.Windows.Forms.Button m_BtnEA3;
        private System.Windows.Forms.Button m_BtnEA2;
        private System.Windows.Forms.Button m_BtnEA1;
        private System.Windows.Forms.Button m_BtnEA0;
        private System.Windows.Forms.Button m_BtnRacine;
        private System.Windows.Forms.Button m_BtnExp;
        private System.Windows.Forms.Button m_BtnLog;
        private System.Windows.Forms.Button m_BtnLn;
        private System.Windows.Forms.Button m_BtnAbs;
        private System.Windows.Forms.Button m_BtnTan;
        private System.Windows.Forms.Button m_BtnCos;
        private System.Windows.Forms.Button m_BtnSin;
        private System.Windows.Forms.Button m_BtnDivise;
        private System.Windows.Forms.Button m_BtnMultiplie;
        private System.Windows.Forms.Button m_BtnMoins;
        private System.Windows.Forms.Button m_BtnPlus;
        private System.Windows.Forms.Button m_BtnPuissance;
        private System.Windows.Forms.Button m_Btn3;
        private System.Windows.Forms.Button m_Btn6;
        private System.Windows.Forms.Button m_Btn9;
        private System.Windows.Forms.Button m_BtnPoint;
        private System.Windows.Forms.Button m_Btn2;
        private System.Windows.Forms.Button m_Btn5;
        private System.Windows.Forms.Button m_Btn8;
        private System.Windows.Forms.Button m_Btn7;
        private System.Windows.Forms.Button m_Btn4;
        private System.Windows.Forms.Button m_Btn1;
        private System.Windows.Forms.Button m_Btn0;
        private System.Windows.Forms.Button m_BtnParentheseDroite;
        private System.Windows.Forms.Button m_BtnParentheseGauche;
        private System.Windows.Forms.Label m_LblInfoGrandeur;
        private System.Windows.Forms.Button m_BtnConfigureGrandeur;
        private System.Windows.Forms.ComboBox m_cmbTypeGrandeur;
        private System.Windows.Forms.Label m_LblTypeGrandeur;
        private System.Windows.Forms.Label m_LblValMaxUnite;
        private System.Windows.Forms.Label m_LblValMinUnite;
        private System.Windows.Forms.Label m_LblAutreGrandeur;
        private System.Windows.Forms.ComboBox m_cmbAutresEA;
        private System.Windows.Forms.Button m_BtnAutresFonctions;
        /// <summary>
        /// Internal rather than private. Together with the public InsereCaractereAuCurseur, this
        /// lets code that holds this form, such as the dialog opened by EventBtnAutreClick, reach
        /// the formula.
        /// </summary>
        internal System.Windows.Forms.TextBox m_TxtFormule;
        /// <summary>
        /// Checked means PrendreValeursBrute is false. Load and OK both invert between the two, so
        /// a change to one side must be made on the other as well.
        /// </summary>
        private System.Windows.Forms.CheckBox m_chkValeursfondamentales;
        /// <summary>
        /// Balloon tooltip created with the components container, so Dispose releases it along with
        /// that container.
        /// </summary>
        private System.Windows.Forms.ToolTip m_TTEntrees;

        // Propriétés
        public POVoieCalculeeParametres Parametres { get { return m_Parametres; } set { m_Parametres = value; } }
        /// <summary>
        /// Read only in EventLoad, so it must be assigned before the form is shown to have any
        /// effect.
        /// </summary>
        public List<PODonnees.POSerie> Series { get { return m_Series; } set { m_Series = value; } }
        /// <summary>
        /// Read only by the OK handler. It must be true when an existing channel is reopened, or
        /// keeping that channel's own name is rejected as a clash.
        /// </summary>
        public bool Modification { get { return m_Modification; } set { m_Modification = value; } }

        // Constructeurs
        public PODlgParametresCapteurCalcule()
            : base()
        {
            // Keeps the parameters built by the field initializer. EventLoad dereferences
            // m_Parametres.Grandeur, so the parameters must carry a quantity before the form
            // loads.
            this.InitializeComponent();
        }
        public PODlgParametresCapteurCalcule(POVoieCalculeeParametres _param)
            : base()
        {
            // The caller's object is kept by reference and its fields are overwritten on OK, not
            // replaced.
            this.m_Parametres = _param;
            // The caller's parameters are assigned before the controls exist. Nothing reads them
            // until the Load event fires, after construction.
            this.InitializeComponent();
        }

        // Evènements de la boite de dialogue
        private void EventLoad(object _sender, EventArgs _e)
        {
            // Renseigne le nom de la voie
            this.m_TxtNomVoie.Text = m_Parametres.Nom;

            // Ajout des entrées, séries et constantes
            List<WOEntreeCapteur> lCapteur = POFabricationAppareilControl.Entrees;
            // Names in keypad order: series first, then inputs. Index 0 to 3 go to the buttons and
            // index 4 onward go to the combo box.
            List<string> lstCapteurEtSeries = new List<string>();
            // Initialisation du dictionnaire des entrées de la calculatrice (pour l'affichage des explications)
            m_AideEntrees = new Dictionary<string, string>();

            // Ajout des séries
            if (m_Series != null)
            {
                // Series are listed before inputs, so they take the four keypad buttons first and
                // the rest go to the combo box.
                for (int i = 0; i < m_Series.Count; i++)
                {
                    // A series name also becomes insertable formula text, but it is not added to
                    // WOLexemes below.
                    lstCapteurEtSeries.Add(m_Series[i].Nom);
                    // Series and inputs share one dictionary, and Dictionary.Add throws on a
                    // duplicate key. A series and an input may therefore never have the same name.
                    // Series get an empty help text, so they get no tooltip.
                    m_AideEntrees.Add(m_Series[i].Nom, "");
                }
            }

            // Ajout des entrées
            WOLexemes.SupprimeToutesLesEntrees();
            // The lexeme list is rebuilt from the inputs only, so the parser and the name check in
            // the OK handler see the current inputs and not the series.
            for (int i = 0; i < lCapteur.Count; i++)
            {
                // Two inputs with the same NomEntree also throw on the dictionary Add on the next
                // line, before the lexeme is added.
                lstCapteurEtSeries.Add(lCapteur[i].NomEntree);
                // Help text is built from the input's sensor and range, so an input with an empty
                // help string would lose its tooltip the way a series does.
                m_AideEntrees.Add(lCapteur[i].NomEntree, GetMessageToolTipCapteur(lCapteur[i]));
                // Registers the name with the static lexeme list. The parser in the OK handler can
                // then recognise it as an input.
                WOLexemes.AjouteEntree(lCapteur[i].NomEntree);
            }

            // S'il y a des entrées dans la liste...
            if (lstCapteurEtSeries.Count > 0)
            {
                // Ajout du premier bouton
                this.m_BtnEA0.Text = lstCapteurEtSeries[0];
                // A tooltip is set only for non-empty help, which means only for inputs.
                if (m_AideEntrees[lstCapteurEtSeries[0]] != "")
                    this.m_TTEntrees.SetToolTip((Control)m_BtnEA0, m_AideEntrees[lstCapteurEtSeries[0]]);

                // Ajout du deuxième bouton
                if (lstCapteurEtSeries.Count > 1)
                {
                    // Buttons past the number of names keep an empty Text, so clicking them
                    // inserts nothing.
                    this.m_BtnEA1.Text = lstCapteurEtSeries[1];
                    if (m_AideEntrees[lstCapteurEtSeries[1]] != "")
                        this.m_TTEntrees.SetToolTip((Control)m_BtnEA1, m_AideEntrees[lstCapteurEtSeries[1]]);
                }
                // Ajout du troisième bouton
                if (lstCapteurEtSeries.Count > 2)
                {
                    this.m_BtnEA2.Text = lstCapteurEtSeries[2];
                    if (m_AideEntrees[lstCapteurEtSeries[2]] != "")
                        this.m_TTEntrees.SetToolTip((Control)m_BtnEA2, m_AideEntrees[lstCapteurEtSeries[2]]);
                }
                // Ajout du quatrième bouton
                if (lstCapteurEtSeries.Count > 3)
                {
                    this.m_BtnEA3.Text = lstCapteurEtSeries[3];
                    if (m_AideEntrees[lstCapteurEtSeries[3]] != "")
                        this.m_TTEntrees.SetToolTip((Control)m_BtnEA3, m_AideEntrees[lstCapteurEtSeries[3]]);
                }

                // Ajout des autres entrées dans la combobox
                if (lstCapteurEtSeries.Count > 4)
                {
                    // Items from the fifth onward go to the combo box as "name : help", for
                    // example "EA5 : <help>". For a series the help is empty, so the item is "name
                    // : ".
                    for (int i = 4; i < lstCapteurEtSeries.Count; i++)
                    {
                        // The input handler takes the text up to the first space as the name, so
                        // names must not contain spaces. Selecting the first item just below fires
                        // that handler and inserts a name into the formula. The formula text is
                        // set afterward, which discards that insertion.
                        m_cmbAutresEA.Items.Add(lstCapteurEtSeries[i] + " : " + m_AideEntrees[lstCapteurEtSeries[i]]);
                    }
                }

                // La première entrée en cours
                if (m_cmbAutresEA.Items.Count > 0)
                    m_cmbAutresEA.SelectedIndex = 0;
            }

            // Ajout des grandeurs dans la liste déroulante
            List<string> lstGrandeur = new List<string>(WOGrandeurs.Grandeurs.Keys);
            // Every known quantity name is offered. The choice is validated again against the same
            // dictionary in the selection handler.
            for (int i = 0; i < lstGrandeur.Count; i++)
            {
                // The combo box is sorted, so the displayed order does not depend on the
                // dictionary's key order.
                this.m_cmbTypeGrandeur.Items.Add(lstGrandeur[i]);
            }
            // Renseignement des informations concernant la grandeur de la voie
            this.m_GrandeurTemp = WOGrandeurs.NouvelleReferenceGrandeur(m_Parametres.Grandeur.NomGrandeur);
            // Setting SelectedItem fires the quantity handler, which replaces m_GrandeurTemp with
            // a fresh reference. The unit, precision and prefix must therefore be copied after
            // this line, or they would be lost.
            this.m_cmbTypeGrandeur.SelectedItem = this.m_GrandeurTemp.NomGrandeur;
            // From here on the saved unit, precision and prefix are reapplied to the reference
            // that the selection handler just created.
            this.m_GrandeurTemp.NomUnite = m_Parametres.Grandeur.NomUnite;
            this.m_GrandeurTemp.Precision = m_Parametres.Grandeur.Precision;
            this.m_GrandeurTemp.Prefixe = m_Parametres.Grandeur.Prefixe;
            // Rebuilt from m_GrandeurTemp after the copy, so it shows the saved unit and precision
            // rather than the quantity's defaults. The same text is built in the unit and type
            // handlers.
            this.m_LblInfoGrandeur.Text = "Grandeur : " + this.m_GrandeurTemp.NomGrandeur + " ; Unité : " + this.m_GrandeurTemp.NomUnite + " ; Précision : " + this.m_GrandeurTemp.Precision.ToString();

            // Renseignement de la formule de la voie
            this.m_TxtFormule.Text = m_Parametres.FormuleParser;
            // Renseignement du nom
            this.m_TxtNomVoie.Text = m_Parametres.Nom;
            // Renseignement des valeurs minimum et maximum
            this.m_TxtValeurMinimum.Text = this.m_GrandeurTemp.RetourneValeur(m_Parametres.ValeurBasse).ToString();
            // ValeurBasse and ValeurHaute are stored in fundamental units. They are shown
            // converted to the chosen unit, and the OK handler converts them back with
            // RetourneValeurFondamentale.
            this.m_TxtValeurMaximum.Text = this.m_GrandeurTemp.RetourneValeur(m_Parametres.ValeurHaute).ToString();
            // Renseigne les unités des valeurs max et min
            this.m_LblValMinUnite.Text = this.m_GrandeurTemp.SymboleUnite;
            // SymboleUnite is read after the prefix is copied, so both labels match the unit used
            // by RetourneValeur above.
            this.m_LblValMaxUnite.Text = this.m_GrandeurTemp.SymboleUnite;
            // Valeurs dans les unités
            this.m_chkValeursfondamentales.Checked = !m_Parametres.PrendreValeursBrute;
        }
        /// <summary>
        /// Checks run in this order: formula not empty, formula parses, name format, name clash,
        /// min and max parse, then min &lt; max; the rename follows them. The first failure shows a message and
        /// returns. DialogResult is set only at the end, which is what closes the dialog.
        /// </summary>
        private void EventBtnOKClick(object sender, EventArgs e)
        {
            // Test si la formule est vide
            string strFormule = this.m_TxtFormule.Text;
            // Only a truly empty string is caught here. Text with only spaces goes on to the
            // parser check.
            if (this.m_TxtFormule.Text == "")
            {
                // MessageBox.Show blocks until dismissed. The return then keeps the form open with
                // the user's entries intact.
                MessageBox.Show("La formule ne peut pas être vide", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Test si la formule est correcte
            WOParser Converter = new WOParser();
            // A new parser is built for each click, but any error text is read from the static
            // WOParser.Erreur, not from this instance.
            try
            {
                // TrouveListe throws on a formula it cannot parse. Its result is not kept here;
                // the call serves only as a check.
                Converter.TrouveListe(strFormule);
            }
            catch (Exception)
            {
                // The parser's reason is read from the static WOParser.Erreur after the exception.
                MessageBox.Show("La formule n'est pas correcte : " + WOParser.Erreur, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Leaving here keeps every field as typed. Nothing has been written to
                // m_Parametres or WOLexemes yet.
                return;
            }
            // Test si le nom ne contient que des caractères alphanumériques
            string pattern = @"^[0-9a-zA-Z]{1,5}$";
            // 1 to 5 ASCII letters or digits, anchored at both ends. "V1" and "ab123" pass;
            // "abc123" (6 characters), "é" and "" fail.
            string name = this.m_TxtNomVoie.Text;
            // Regex.IsMatch with the anchored pattern rejects spaces, which also keeps the name
            // safe for the combo-box parsing that splits on the first space.
            if (!Regex.IsMatch(name, pattern))
            {
                MessageBox.Show("Le nom doit comprendre que des caractères alphanumériques sans accents \net sa longueur doit être comprise entre 1 et 5 caractères", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Lookups below use the name exactly as typed. The pattern admits both cases, so
                // "v1" and "V1" are distinct strings here.
                return;
            }
            // Test si le nom est unique
            if (PODonnees.POSerie.NomsSeries.Contains(name) || WOLexemes.MotDansLexemes(name))
            {
                // When editing, a clash is tolerated so the channel can keep its own name. A
                // changed name is checked again below.
                if(!m_Modification)
                {
                    // New channel case. A name found among series names or lexemes is refused
                    // outright.
                    MessageBox.Show("Ce nom est déjà utilisé.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

            }
            // Test si la modification du nom de la voie est ok s'il est utilisé dans une autre calculatrice
            if(m_Modification && name != m_Parametres.Nom)
            {
                // Reached only when an existing channel's name actually changes.
                if (WOLexemes.MotDansLexemes(name) || PODonnees.POSerie.NomsSeries.Contains(name))
                {
                    // Example: editing "V1" and keeping "V1" skips this block. Renaming it to a
                    // name already in the lexemes or series stops here, so a changed name gets the
                    // same check as a new channel.
                    MessageBox.Show("Ce nom ne peut être utilisé car il correspond soit à un nom de fonction ou de constante.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // Récupère les valeurs minimum et maximum
            double dblValeurMin = 0;
            // Both start at 0, but TryParse overwrites them and any failure returns before they
            // are used.
            double dblValeurMax = 0;
            // Parsed with the current culture. The TextChanged handlers turn '.' into ',' as the
            // user types, so a comma decimal separator is what reaches this parse.
            bool isValeurMinOk = double.TryParse(this.m_TxtValeurMinimum.Text, out dblValeurMin);
            // Empty text fails TryParse too, so an empty minimum is refused here rather than read
            // as 0.
            if (!isValeurMinOk)
            {
                MessageBox.Show("La valeur minimale est incorrecte.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Same current-culture parse as the minimum.
            bool isValeurMaxOk = double.TryParse(this.m_TxtValeurMaximum.Text, out dblValeurMax);
            if (!isValeurMaxOk)
            {
                MessageBox.Show("La valeur maximale est incorrecte.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Converted to fundamental units before comparing, so the test matches the stored
            // values. Min must be strictly below max; equal values are rejected.
            dblValeurMin = m_GrandeurTemp.RetourneValeurFondamentale(dblValeurMin);
            // Both values now use the same fundamental unit. A unit change made through the unit
            // dialog is therefore applied to both alike.
            dblValeurMax = m_GrandeurTemp.RetourneValeurFondamentale(dblValeurMax);
            // Test l'égalité des valeurs min et max
            if (dblValeurMin >= dblValeurMax)
            {
                // Example: 5 and 5 are refused, and so are 10 and 2. 2 and 10 pass.
                MessageBox.Show("La valeur minimale doit être inférieure à la valeur maximale", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // References to the old name are renamed in the lexemes once the min and max
            // values have been checked.
            if (m_Modification && name != m_Parametres.Nom)
                WOLexemes.RenommeListe(m_Parametres.Nom, name);
            // Renseignement des paramètres
            m_Parametres.FormuleParser = strFormule;
            // Stored in fundamental units, the same form that EventLoad converts back for display.
            m_Parametres.ValeurBasse = dblValeurMin;
            m_Parametres.ValeurHaute = dblValeurMax;
            // The name is written after RenommeListe has used the old m_Parametres.Nom. Swapping
            // the two would pass the new name as the old one.
            m_Parametres.Nom = name;
            // A new reference is built instead of assigning m_GrandeurTemp, so the saved
            // parameters do not share the object this dialog keeps editing.
            m_Parametres.Grandeur = WOGrandeurs.NouvelleReferenceGrandeur(m_GrandeurTemp.NomGrandeur);
            // Fields are copied one by one onto the fresh reference, in the same order EventLoad
            // uses to restore them.
            m_Parametres.Grandeur.NomUnite = m_GrandeurTemp.NomUnite;
            m_Parametres.Grandeur.Precision = m_GrandeurTemp.Precision;
            m_Parametres.Grandeur.Prefixe = m_GrandeurTemp.Prefixe;
            // Written last with the other fields, so a Cancel after a failed check leaves the
            // stored flag unchanged.
            m_Parametres.PrendreValeursBrute = !m_chkValeursfondamentales.Checked;
            // Fermeture de la boite de dialogue
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Lets the user adjust unit, prefix and precision of the current quantity; the quantity
        /// type itself does not change.
        /// </summary>
        private void EventBtnConfigureGrandeurClick(object _sender, EventArgs _e)
        {
            // Paramétrage de la grandeur
            RALBEREN.WOGrandeurProprietes dlgPropGrandeur = new RALBEREN.WOGrandeurProprietes();
            // The properties dialog receives m_GrandeurTemp itself; the fields are copied back
            // only when it returns OK.
            dlgPropGrandeur.Grandeur = m_GrandeurTemp;
            // On Cancel nothing is copied back, and the labels keep the previous unit.
            if (dlgPropGrandeur.ShowDialog() == DialogResult.OK)
            {
                // The min and max text boxes are not reconverted here. Their numbers are read in
                // the new unit when OK is pressed.
                m_GrandeurTemp.NomUnite = dlgPropGrandeur.Grandeur.NomUnite;
                m_GrandeurTemp.Prefixe = dlgPropGrandeur.Grandeur.Prefixe;
                m_GrandeurTemp.Precision = dlgPropGrandeur.Grandeur.Precision;
                // The label and the symbols are refreshed only after the copy, so they show the
                // new unit, prefix and precision.
                this.m_LblInfoGrandeur.Text = "Grandeur : " + this.m_GrandeurTemp.NomGrandeur + " ; Unité : " + this.m_GrandeurTemp.NomUnite + " ; Précision : " + this.m_GrandeurTemp.Precision.ToString();
                this.m_LblValMinUnite.Text = m_GrandeurTemp.SymboleUnite;
                this.m_LblValMaxUnite.Text = m_GrandeurTemp.SymboleUnite;
            }
        }
        /// <summary>
        /// Also fired from EventLoad when the initial selection is made.
        /// </summary>
        private void EventCmbTypeGrandeurSelectedIndexChanged(object _sender, EventArgs _e)
        {
            // An unknown text leaves the previous m_GrandeurTemp in place.
            if (!(WOGrandeurs.Grandeurs.ContainsKey(this.m_cmbTypeGrandeur.Text)))
            {
                // Reached when the combo text does not match a key in WOGrandeurs.Grandeurs.
                MessageBox.Show("Grandeur inconnue", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Renseignement de la grandeur
            m_GrandeurTemp = WOGrandeurs.NouvelleReferenceGrandeur(this.m_cmbTypeGrandeur.Text);
            // The new object replaces the old one and nothing is copied over, so a unit chosen
            // earlier through the unit dialog is not kept across a type change.
            this.m_LblInfoGrandeur.Text = "Grandeur : " + this.m_GrandeurTemp.NomGrandeur + " ; Unité : " + this.m_GrandeurTemp.NomUnite + " ; Précision : " + this.m_GrandeurTemp.Precision.ToString();

            // Renseigne les unités des valeurs max et min
            this.m_LblValMinUnite.Text = this.m_GrandeurTemp.SymboleUnite;
            this.m_LblValMaxUnite.Text = this.m_GrandeurTemp.SymboleUnite;
        }

        // Evènements des boutons contenus dans le groupbox de la calculatrice
        private void EventBtnEA0Click(object _sender, EventArgs _e)
        {
            // Inserts the name shown on the button, which EventLoad set to the first series or
            // input.
            this.InsereCaractereAuCurseur(m_TxtFormule, m_BtnEA0.Text);
        }
        private void EventBtnEA1Click(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, m_BtnEA1.Text);
        }
        private void EventBtnEA2Click(object sender, EventArgs e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, m_BtnEA2.Text);
        }
        private void EventBtnEA3Click(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, m_BtnEA3.Text);
        }
        /// <summary>
        /// Picking the item that is already selected does not raise SelectedIndexChanged, so
        /// inserting the same name again needs another item picked first.
        /// </summary>
        private void EventCmbAutresEntreesSelectedIndexChanged(object sender, EventArgs e)
        {
            // Insertion du nom de l'entrée
            string msg = m_cmbAutresEA.Items[m_cmbAutresEA.SelectedIndex].ToString();
            // Strips the " : help" part of the item to insert only the name.
            InsereCaractereAuCurseur(m_TxtFormule, msg.Substring(0, msg.IndexOf(" ")));// On enlève la fin de la phrase
        }
        /// <summary>
        /// Inserts "." into the formula. Only the min and max boxes turn "." into ",".
        /// </summary>
        private void EventBtnPointClick(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, ".");
        }
        private void EventBtn0Click(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "0");
        }
        private void EventBtn1Click(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "1");
        }
        private void EventBtn2Click(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "2");
        }
        private void EventBtn3Click(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "3");
        }
        private void EventBtn4Click(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "4");
        }
        private void EventBtn5Click(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "5");
        }
        private void EventBtn6Click(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "6");
        }
        private void EventBtn7Click(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "7");
        }
        private void EventBtn8Click(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "8");
        }
        private void EventBtn9Click(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "9");
        }
        private void EventBtnPlusClick(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "+");
        }
        private void EventBtnMoinsClick(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "-");
        }
        private void EventBtnMultiplieClick(object _sender, EventArgs _e)
        {
            // The button shows "×" but inserts "*", the operator text the formula holds.
            this.InsereCaractereAuCurseur(m_TxtFormule, "*");
        }
        private void EventBtnDiviseClick(object _sender, EventArgs _e)
        {
            // The button shows "÷" but inserts "/".
            this.InsereCaractereAuCurseur(m_TxtFormule, "/");
        }
        private void EventBtnSinClick(object _sender, EventArgs _e)
        {
            // Function keys insert the name and an opening parenthesis. The user closes it with
            // the ")" key.
            this.InsereCaractereAuCurseur(m_TxtFormule, "sin(");
        }
        private void EventBtnCosClick(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "cos(");
        }
        private void EventBtnTanClick(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "tan(");
        }
        private void EventBtnLNClick(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "ln(");
        }
        private void EventBtnLOGClick(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "log(");
        }
        private void EventBtnEXPClick(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "exp(");
        }
        private void EventBtnABSClick(object _sender, EventArgs _e)
        {
            // The button shows "|   |" but inserts the function text "abs(".
            this.InsereCaractereAuCurseur(m_TxtFormule, "abs(");
        }
        private void EventBtnRacineClick(object _sender, EventArgs _e)
        {
            // The button shows "√" but inserts "racine(".
            this.InsereCaractereAuCurseur(m_TxtFormule, "racine(");
        }
        private void EventBtnPuissanceClick(object _sender, EventArgs _e)
        {
            // The button shows "^" but inserts "puissance(".
            this.InsereCaractereAuCurseur(m_TxtFormule, "puissance(");
        }
        private void EventBtnAutreClick(object _sender, EventArgs _e)
        {
            // This form is passed to the function-choice dialog. The result of ShowDialog is not
            // read here, so any change to the formula has to happen through this form while that
            // dialog is open.
            PODlgChoixFonctions dlgFonctions = new PODlgChoixFonctions(this);
            dlgFonctions.ShowDialog();
        }
        private void EventBtnParantheseGaucheClick(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, "(");
        }
        private void EventBtnParantheseDroiteClick(object _sender, EventArgs _e)
        {
            this.InsereCaractereAuCurseur(m_TxtFormule, ")");
        }

        // Méthode
        public void InsereCaractereAuCurseur(TextBox t_tb, string _sToAdd)
        {
            // Inserts at the caret without removing any selected text, then puts the caret after
            // the insertion. Example: "a+b" with the caret at 2, inserting "sin(", gives "a+sin(b"
            // with the caret at 6.
            int saveSelectionIndex = t_tb.SelectionStart;
            // SelectionStart equal to Length means the caret is at the end, so a plain append is
            // enough.
            if (t_tb.SelectionStart >= t_tb.Text.Length)//Si on est a la fin du string
                t_tb.Text += _sToAdd;
            else
                t_tb.Text = t_tb.Text.Substring(0, t_tb.SelectionStart) + _sToAdd + t_tb.Text.Substring(t_tb.SelectionStart, t_tb.Text.Length - t_tb.SelectionStart);
            // Setting Text can move the caret, which is why its position was saved before the
            // edit.
            t_tb.SelectionStart = saveSelectionIndex + _sToAdd.Length;
            t_tb.SelectionLength = 0;
            // Clicking a keypad button takes focus away from the formula box. This gives it back,
            // so typing can continue.
            t_tb.Focus();
        }
        /// <summary>
        /// Replaces every occurrence of a one-character string and returns the index of the last
        /// one replaced, or -1 if none. Example: "1.2.3" with "." → "," gives "1,2,3" and returns
        /// 3. The string is rescanned as it changes, so a replacement longer than one character
        /// shifts later indexes.
        /// </summary>
        private int RemplaceCaractere(ref string _str, string _strARemplacer, string _srtRemplacement)
        {
            string before = "";
            string caractere = "";
            string after = "";
            int retourne = -1;

            // The condition rereads _str.Length on every pass, so the loop follows the string as
            // it grows or shrinks.
            for (int i = 0; i < _str.Length; i++)
            {
                // Compares one character at a time, so a _strARemplacer longer than one character
                // never matches.
                caractere = _str.Substring(i, 1);
                if (caractere == _strARemplacer)
                {
                    // The last character is replaced without building an "after" part, which would
                    // be empty anyway.
                    if (i == _str.Length - 1)
                    {
                        _str = _str.Substring(0, _str.Length - 1) + _srtRemplacement;
                    }
                    else
                    {
                        before = _str.Substring(0, i);
                        after = _str.Substring(i + 1, _str.Length - i - 1);
                        _str = before + _srtRemplacement + after;
                    }
                    // Overwritten at each match, so the result is the index of the last
                    // replacement.
                    retourne = i;
                }
            }

            return retourne;
        }
        /// <summary>
        /// Setting Text below fires TextChanged again. The second pass finds no '.', returns -1 and
        /// stops the recursion.
        /// </summary>
        private void EventTxtValeurMinimumTextChanged(object _sender, EventArgs _e)
        {
            // The `as` cast yields null for a sender that is not a TextBox, and then nothing is
            // done.
            TextBox t_tb = _sender as TextBox;
            if (t_tb != null)
            {
                string strToDisplay = t_tb.Text;
                int indexCar = RemplaceCaractere(ref strToDisplay, ".", ",");
                // Si on a effectué une modification
                if (indexCar > -1)
                {
                    // The caret goes just after the last replaced character, so a '.' typed at the
                    // end leaves it at the end.
                    t_tb.Text = strToDisplay;
                    // Example: typing "1." gives "1,", index 1, and the caret goes to 2, after the
                    // comma.
                    t_tb.SelectionStart = indexCar + 1;
                }
            }
        }
        /// <summary>
        /// Same as the minimum handler: rewriting Text fires it once more, and that pass finds no
        /// '.' and stops.
        /// </summary>
        private void EventTxtValeurMaximumTextChanged(object _sender, EventArgs _e)
        {
            TextBox t_tb = _sender as TextBox;
            if (t_tb != null)
            {
                string strToDisplay = t_tb.Text;
                // Only '.' is replaced. A ',' typed directly is left as is and reaches the OK
                // parse unchanged.
                int indexCar = RemplaceCaractere(ref strToDisplay, ".", ",");
                // Si on a effectué une modification
                if (indexCar > -1)
                {
                    t_tb.Text = strToDisplay;
                    t_tb.SelectionStart = indexCar + 1;
                }
            }
        }
        /// <summary>
        /// A bare "0" is selected on click so the first key typed replaces it.
        /// </summary>
        private void EventTxtValeurMinimumClick(object _sender, EventArgs _e)
        {
            // Any value other than exactly "0", such as "0,0", is left unselected.
            TextBox t_tbValeur = _sender as TextBox;
            if (t_tbValeur != null)
            {
                if (t_tbValeur.Text == "0")
                {
                    t_tbValeur.SelectAll();
                }
            }
        }
        /// <summary>
        /// Same rule as the minimum box, for the maximum.
        /// </summary>
        private void EventTxtValeurMaximumClick(object _sender, EventArgs _e)
        {
            TextBox t_tbValeur = _sender as TextBox;
            if (t_tbValeur != null)
            {
                if (t_tbValeur.Text == "0")
                {
                    t_tbValeur.SelectAll();
                }
            }
        }
        /// <summary>
        /// Builds "TypeMesure range unit sur NomConnexion". A symmetric range such as -10 to 10
        /// gives "+/- 10 "; any other range, such as 0 to 2,5, gives "0/2,5 ". A 0 to 0 range takes
        /// the second form, "0/0 ".
        /// </summary>
        private string GetMessageToolTipCapteur(BraveRen.WOEntreeCapteur _Entree)
        {
            string strMessageToolTip = "";

            // The message starts with the sensor's measurement type followed by a space.
            strMessageToolTip = strMessageToolTip + _Entree.Capteur.TypeMesure + " ";

            // Both bounds are converted from fundamental units into the input's own unit before
            // they are formatted, as EventLoad does for this channel's values.
            double rangeMinValue = _Entree.Grandeur.RetourneValeur(_Entree.ValeurBasse);
            double rangeMaxValue = _Entree.Grandeur.RetourneValeur(_Entree.ValeurHaute);
            string strInfoRange = "";
            // Symmetric means equal magnitudes with a negative minimum.
            if ((Math.Abs(rangeMinValue) == Math.Abs(rangeMaxValue)) && rangeMinValue < 0)
            {
                // Example: -10 and 10 have equal magnitudes and a negative minimum, so this branch
                // gives "+/- 10 ".
                strInfoRange = "+/- ";
                // Whole values are printed through an int cast, so 10.0 shows as "10".
                if (rangeMaxValue == Math.Floor(rangeMaxValue))
                {
                    strInfoRange += ((int)(rangeMaxValue)).ToString() + " ";
                }
                else
                {
                    // Non-whole values use double.ToString with the current culture, so 2.5 may
                    // print as "2,5".
                    strInfoRange += rangeMaxValue.ToString() + " ";
                }
            }
            else
            {
                // Math.Floor of a negative fraction is lower, so -2.5 is not equal to -3 and
                // prints through ToString as "-2,5/".
                if (rangeMinValue == Math.Floor(rangeMinValue))
                {
                    strInfoRange += ((int)(rangeMinValue)).ToString() + "/";
                }
                else
                {
                    strInfoRange += rangeMinValue.ToString() + "/";
                }
                if (rangeMaxValue == Math.Floor(rangeMaxValue))
                {
                    strInfoRange += ((int)(rangeMaxValue)).ToString() + " ";
                }
                else
                {
                    strInfoRange += rangeMaxValue.ToString() + " ";
                }
            }
            // Example: 0 to 2.5 in volts on connection C1 gives "<type> 0/2,5 V sur C1", with the
            // symbol that SymboleUnite returns.
            strMessageToolTip += strInfoRange;

            strMessageToolTip += _Entree.Grandeur.SymboleUnite;
            strMessageToolTip += " sur ";
            strMessageToolTip += _Entree.Capteur.NomConnexion;

            return strMessageToolTip;
        }

        // Libération des ressources
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran. When disposing, it
            // releases the tooltip it owns.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called in every case so the base Form releases its own resources.
            base.Dispose(disposing);
        }

        // Initialisation des contrôles
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_BtnCancel = new System.Windows.Forms.Button();
            this.m_BtnOK = new System.Windows.Forms.Button();
            this.m_GrpValeursMinMax = new System.Windows.Forms.GroupBox();
            this.m_LblValMaxUnite = new System.Windows.Forms.Label();
            this.m_LblValMinUnite = new System.Windows.Forms.Label();
            this.m_LblValeurMax = new System.Windows.Forms.Label();
            this.m_TxtValeurMaximum = new System.Windows.Forms.TextBox();
            this.m_BtnValMin = new System.Windows.Forms.Label();
            this.m_TxtValeurMinimum = new System.Windows.Forms.TextBox();
            this.m_GrpCfgVoie = new System.Windows.Forms.GroupBox();
            this.m_chkValeursfondamentales = new System.Windows.Forms.CheckBox();
            this.m_LblInfoGrandeur = new System.Windows.Forms.Label();
            this.m_BtnConfigureGrandeur = new System.Windows.Forms.Button();
            this.m_cmbTypeGrandeur = new System.Windows.Forms.ComboBox();
            this.m_LblTypeGrandeur = new System.Windows.Forms.Label();
            this.m_LblEgal = new System.Windows.Forms.Label();
            this.m_LblFormule = new System.Windows.Forms.Label();
            this.m_LblNomVoie = new System.Windows.Forms.Label();
            this.m_TxtFormule = new System.Windows.Forms.TextBox();
            this.m_TxtNomVoie = new System.Windows.Forms.TextBox();
            this.m_GrpCalculatrice = new System.Windows.Forms.GroupBox();
            this.m_BtnAutresFonctions = new System.Windows.Forms.Button();
            this.m_LblAutreGrandeur = new System.Windows.Forms.Label();
            this.m_cmbAutresEA = new System.Windows.Forms.ComboBox();
            this.m_BtnParentheseDroite = new System.Windows.Forms.Button();
            this.m_BtnParentheseGauche = new System.Windows.Forms.Button();
            this.m_BtnEA3 = new System.Windows.Forms.Button();
            this.m_BtnEA2 = new System.Windows.Forms.Button();
            this.m_BtnEA1 = new System.Windows.Forms.Button();
            this.m_BtnEA0 = new System.Windows.Forms.Button();
            this.m_BtnRacine = new System.Windows.Forms.Button();
            this.m_BtnExp = new System.Windows.Forms.Button();
            this.m_BtnLog = new System.Windows.Forms.Button();
            this.m_BtnLn = new System.Windows.Forms.Button();
            this.m_BtnAbs = new System.Windows.Forms.Button();
            this.m_BtnTan = new System.Windows.Forms.Button();
            this.m_BtnCos = new System.Windows.Forms.Button();
            this.m_BtnSin = new System.Windows.Forms.Button();
            this.m_BtnDivise = new System.Windows.Forms.Button();
            this.m_BtnMultiplie = new System.Windows.Forms.Button();
            this.m_BtnMoins = new System.Windows.Forms.Button();
            this.m_BtnPlus = new System.Windows.Forms.Button();
            this.m_BtnPuissance = new System.Windows.Forms.Button();
            this.m_Btn3 = new System.Windows.Forms.Button();
            this.m_Btn6 = new System.Windows.Forms.Button();
            this.m_Btn9 = new System.Windows.Forms.Button();
            this.m_BtnPoint = new System.Windows.Forms.Button();
            this.m_Btn2 = new System.Windows.Forms.Button();
            this.m_Btn5 = new System.Windows.Forms.Button();
            this.m_Btn8 = new System.Windows.Forms.Button();
            this.m_Btn7 = new System.Windows.Forms.Button();
            this.m_Btn4 = new System.Windows.Forms.Button();
            this.m_Btn1 = new System.Windows.Forms.Button();
            this.m_Btn0 = new System.Windows.Forms.Button();
            this.m_TTEntrees = new System.Windows.Forms.ToolTip(this.components);
            this.m_GrpValeursMinMax.SuspendLayout();
            this.m_GrpCfgVoie.SuspendLayout();
            this.m_GrpCalculatrice.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnCancel.Location = new System.Drawing.Point(197, 493);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_BtnCancel.TabIndex = 3;
            this.m_BtnCancel.Text = "Annuler";
            this.m_BtnCancel.UseVisualStyleBackColor = true;
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.Location = new System.Drawing.Point(294, 493);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOK.TabIndex = 4;
            this.m_BtnOK.Text = "OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            this.m_BtnOK.Click += new System.EventHandler(this.EventBtnOKClick);
            // 
            // m_GrpValeursMinMax
            // 
            this.m_GrpValeursMinMax.Controls.Add(this.m_LblValMaxUnite);
            this.m_GrpValeursMinMax.Controls.Add(this.m_LblValMinUnite);
            this.m_GrpValeursMinMax.Controls.Add(this.m_LblValeurMax);
            this.m_GrpValeursMinMax.Controls.Add(this.m_TxtValeurMaximum);
            this.m_GrpValeursMinMax.Controls.Add(this.m_BtnValMin);
            this.m_GrpValeursMinMax.Controls.Add(this.m_TxtValeurMinimum);
            this.m_GrpValeursMinMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_GrpValeursMinMax.Location = new System.Drawing.Point(15, 422);
            this.m_GrpValeursMinMax.Name = "m_GrpValeursMinMax";
            this.m_GrpValeursMinMax.Size = new System.Drawing.Size(559, 59);
            this.m_GrpValeursMinMax.TabIndex = 2;
            this.m_GrpValeursMinMax.TabStop = false;
            this.m_GrpValeursMinMax.Text = "Valeurs";
            // 
            // m_LblValMaxUnite
            // 
            this.m_LblValMaxUnite.AutoSize = true;
            this.m_LblValMaxUnite.Location = new System.Drawing.Point(494, 25);
            this.m_LblValMaxUnite.Name = "m_LblValMaxUnite";
            this.m_LblValMaxUnite.Size = new System.Drawing.Size(52, 17);
            this.m_LblValMaxUnite.TabIndex = 15;
            this.m_LblValMaxUnite.Text = "label2";
            // 
            // m_LblValMinUnite
            // 
            this.m_LblValMinUnite.AutoSize = true;
            this.m_LblValMinUnite.Location = new System.Drawing.Point(217, 25);
            this.m_LblValMinUnite.Name = "m_LblValMinUnite";
            this.m_LblValMinUnite.Size = new System.Drawing.Size(52, 17);
            this.m_LblValMinUnite.TabIndex = 14;
            this.m_LblValMinUnite.Text = "label1";
            // 
            // m_LblValeurMax
            // 
            this.m_LblValeurMax.AutoSize = true;
            this.m_LblValeurMax.Location = new System.Drawing.Point(292, 25);
            this.m_LblValeurMax.Name = "m_LblValeurMax";
            this.m_LblValeurMax.Size = new System.Drawing.Size(125, 17);
            this.m_LblValeurMax.TabIndex = 13;
            this.m_LblValeurMax.Text = "Valeur maximum";
            // 
            // m_TxtValeurMaximum
            // 
            this.m_TxtValeurMaximum.Location = new System.Drawing.Point(423, 23);
            this.m_TxtValeurMaximum.Name = "m_TxtValeurMaximum";
            this.m_TxtValeurMaximum.Size = new System.Drawing.Size(65, 23);
            this.m_TxtValeurMaximum.TabIndex = 1;
            this.m_TxtValeurMaximum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_TxtValeurMaximum.TextChanged += new System.EventHandler(this.EventTxtValeurMaximumTextChanged);
            this.m_TxtValeurMaximum.Click += new System.EventHandler(this.EventTxtValeurMaximumClick);
            // 
            // m_BtnValMin
            // 
            this.m_BtnValMin.AutoSize = true;
            this.m_BtnValMin.Location = new System.Drawing.Point(23, 25);
            this.m_BtnValMin.Name = "m_BtnValMin";
            this.m_BtnValMin.Size = new System.Drawing.Size(122, 17);
            this.m_BtnValMin.TabIndex = 11;
            this.m_BtnValMin.Text = "Valeur minimum";
            // 
            // m_TxtValeurMinimum
            // 
            this.m_TxtValeurMinimum.Location = new System.Drawing.Point(149, 23);
            this.m_TxtValeurMinimum.Name = "m_TxtValeurMinimum";
            this.m_TxtValeurMinimum.Size = new System.Drawing.Size(62, 23);
            this.m_TxtValeurMinimum.TabIndex = 0;
            this.m_TxtValeurMinimum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_TxtValeurMinimum.TextChanged += new System.EventHandler(this.EventTxtValeurMinimumTextChanged);
            this.m_TxtValeurMinimum.Click += new System.EventHandler(this.EventTxtValeurMinimumClick);
            // 
            // m_GrpCfgVoie
            // 
            this.m_GrpCfgVoie.Controls.Add(this.m_chkValeursfondamentales);
            this.m_GrpCfgVoie.Controls.Add(this.m_LblInfoGrandeur);
            this.m_GrpCfgVoie.Controls.Add(this.m_BtnConfigureGrandeur);
            this.m_GrpCfgVoie.Controls.Add(this.m_cmbTypeGrandeur);
            this.m_GrpCfgVoie.Controls.Add(this.m_LblTypeGrandeur);
            this.m_GrpCfgVoie.Controls.Add(this.m_LblEgal);
            this.m_GrpCfgVoie.Controls.Add(this.m_LblFormule);
            this.m_GrpCfgVoie.Controls.Add(this.m_LblNomVoie);
            this.m_GrpCfgVoie.Controls.Add(this.m_TxtFormule);
            this.m_GrpCfgVoie.Controls.Add(this.m_TxtNomVoie);
            this.m_GrpCfgVoie.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_GrpCfgVoie.Location = new System.Drawing.Point(13, 12);
            this.m_GrpCfgVoie.Name = "m_GrpCfgVoie";
            this.m_GrpCfgVoie.Size = new System.Drawing.Size(562, 170);
            this.m_GrpCfgVoie.TabIndex = 0;
            this.m_GrpCfgVoie.TabStop = false;
            this.m_GrpCfgVoie.Text = "Grandeur calculée à partir de grandeurs mesurées";
            // 
            // m_chkValeursfondamentales
            // 
            this.m_chkValeursfondamentales.AutoSize = true;
            this.m_chkValeursfondamentales.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_chkValeursfondamentales.Location = new System.Drawing.Point(21, 138);
            this.m_chkValeursfondamentales.Name = "m_chkValeursfondamentales";
            this.m_chkValeursfondamentales.Size = new System.Drawing.Size(376, 17);
            this.m_chkValeursfondamentales.TabIndex = 17;
            this.m_chkValeursfondamentales.Text = "Utiliser les valeurs acquises dans les unités fondamentales pour les calculs";
            this.m_chkValeursfondamentales.UseVisualStyleBackColor = true;
            // 
            // m_LblInfoGrandeur
            // 
            this.m_LblInfoGrandeur.AutoSize = true;
            this.m_LblInfoGrandeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblInfoGrandeur.Location = new System.Drawing.Point(58, 114);
            this.m_LblInfoGrandeur.Name = "m_LblInfoGrandeur";
            this.m_LblInfoGrandeur.Size = new System.Drawing.Size(86, 15);
            this.m_LblInfoGrandeur.TabIndex = 16;
            this.m_LblInfoGrandeur.Text = "Infos grandeur";
            // 
            // m_BtnConfigureGrandeur
            // 
            this.m_BtnConfigureGrandeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnConfigureGrandeur.Location = new System.Drawing.Point(397, 79);
            this.m_BtnConfigureGrandeur.Name = "m_BtnConfigureGrandeur";
            this.m_BtnConfigureGrandeur.Size = new System.Drawing.Size(118, 23);
            this.m_BtnConfigureGrandeur.TabIndex = 3;
            this.m_BtnConfigureGrandeur.Text = "&Réglage de l'unité";
            this.m_BtnConfigureGrandeur.UseVisualStyleBackColor = true;
            this.m_BtnConfigureGrandeur.Click += new System.EventHandler(this.EventBtnConfigureGrandeurClick);
            // 
            // m_cmbTypeGrandeur
            // 
            this.m_cmbTypeGrandeur.FormattingEnabled = true;
            this.m_cmbTypeGrandeur.Location = new System.Drawing.Point(118, 79);
            this.m_cmbTypeGrandeur.Name = "m_cmbTypeGrandeur";
            this.m_cmbTypeGrandeur.Size = new System.Drawing.Size(210, 24);
            this.m_cmbTypeGrandeur.Sorted = true;
            this.m_cmbTypeGrandeur.TabIndex = 2;
            this.m_cmbTypeGrandeur.SelectedIndexChanged += new System.EventHandler(this.EventCmbTypeGrandeurSelectedIndexChanged);
            // 
            // m_LblTypeGrandeur
            // 
            this.m_LblTypeGrandeur.AutoSize = true;
            this.m_LblTypeGrandeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblTypeGrandeur.Location = new System.Drawing.Point(16, 84);
            this.m_LblTypeGrandeur.Name = "m_LblTypeGrandeur";
            this.m_LblTypeGrandeur.Size = new System.Drawing.Size(97, 13);
            this.m_LblTypeGrandeur.TabIndex = 13;
            this.m_LblTypeGrandeur.Text = "Type de grandeur :";
            // 
            // m_LblEgal
            // 
            this.m_LblEgal.AutoSize = true;
            this.m_LblEgal.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblEgal.Location = new System.Drawing.Point(106, 44);
            this.m_LblEgal.Name = "m_LblEgal";
            this.m_LblEgal.Size = new System.Drawing.Size(28, 29);
            this.m_LblEgal.TabIndex = 12;
            this.m_LblEgal.Text = "=";
            // 
            // m_LblFormule
            // 
            this.m_LblFormule.AutoSize = true;
            this.m_LblFormule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblFormule.Location = new System.Drawing.Point(297, 32);
            this.m_LblFormule.Name = "m_LblFormule";
            this.m_LblFormule.Size = new System.Drawing.Size(44, 13);
            this.m_LblFormule.TabIndex = 11;
            this.m_LblFormule.Text = "Formule";
            // 
            // m_LblNomVoie
            // 
            this.m_LblNomVoie.AutoSize = true;
            this.m_LblNomVoie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblNomVoie.Location = new System.Drawing.Point(16, 31);
            this.m_LblNomVoie.Name = "m_LblNomVoie";
            this.m_LblNomVoie.Size = new System.Drawing.Size(78, 13);
            this.m_LblNomVoie.TabIndex = 10;
            this.m_LblNomVoie.Text = "Nom de la voie";
            // 
            // m_TxtFormule
            // 
            this.m_TxtFormule.Location = new System.Drawing.Point(146, 48);
            this.m_TxtFormule.Name = "m_TxtFormule";
            this.m_TxtFormule.Size = new System.Drawing.Size(381, 23);
            this.m_TxtFormule.TabIndex = 1;
            // 
            // m_TxtNomVoie
            // 
            this.m_TxtNomVoie.Location = new System.Drawing.Point(48, 47);
            this.m_TxtNomVoie.Name = "m_TxtNomVoie";
            this.m_TxtNomVoie.Size = new System.Drawing.Size(41, 23);
            this.m_TxtNomVoie.TabIndex = 0;
            this.m_TxtNomVoie.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_GrpCalculatrice
            // 
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnAutresFonctions);
            this.m_GrpCalculatrice.Controls.Add(this.m_LblAutreGrandeur);
            this.m_GrpCalculatrice.Controls.Add(this.m_cmbAutresEA);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnParentheseDroite);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnParentheseGauche);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnEA3);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnEA2);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnEA1);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnEA0);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnRacine);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnExp);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnLog);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnLn);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnAbs);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnTan);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnCos);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnSin);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnDivise);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnMultiplie);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnMoins);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnPlus);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnPuissance);
            this.m_GrpCalculatrice.Controls.Add(this.m_Btn3);
            this.m_GrpCalculatrice.Controls.Add(this.m_Btn6);
            this.m_GrpCalculatrice.Controls.Add(this.m_Btn9);
            this.m_GrpCalculatrice.Controls.Add(this.m_BtnPoint);
            this.m_GrpCalculatrice.Controls.Add(this.m_Btn2);
            this.m_GrpCalculatrice.Controls.Add(this.m_Btn5);
            this.m_GrpCalculatrice.Controls.Add(this.m_Btn8);
            this.m_GrpCalculatrice.Controls.Add(this.m_Btn7);
            this.m_GrpCalculatrice.Controls.Add(this.m_Btn4);
            this.m_GrpCalculatrice.Controls.Add(this.m_Btn1);
            this.m_GrpCalculatrice.Controls.Add(this.m_Btn0);
            this.m_GrpCalculatrice.Location = new System.Drawing.Point(12, 188);
            this.m_GrpCalculatrice.Name = "m_GrpCalculatrice";
            this.m_GrpCalculatrice.Size = new System.Drawing.Size(562, 230);
            this.m_GrpCalculatrice.TabIndex = 1;
            this.m_GrpCalculatrice.TabStop = false;
            // 
            // m_BtnAutresFonctions
            // 
            this.m_BtnAutresFonctions.BackColor = System.Drawing.Color.SandyBrown;
            this.m_BtnAutresFonctions.Font = new System.Drawing.Font("Times New Roman", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnAutresFonctions.Location = new System.Drawing.Point(431, 177);
            this.m_BtnAutresFonctions.Name = "m_BtnAutresFonctions";
            this.m_BtnAutresFonctions.Size = new System.Drawing.Size(60, 32);
            this.m_BtnAutresFonctions.TabIndex = 29;
            this.m_BtnAutresFonctions.Text = "Autres";
            this.m_BtnAutresFonctions.UseVisualStyleBackColor = false;
            this.m_BtnAutresFonctions.Click += new System.EventHandler(this.EventBtnAutreClick);
            // 
            // m_LblAutreGrandeur
            // 
            this.m_LblAutreGrandeur.AutoSize = true;
            this.m_LblAutreGrandeur.Location = new System.Drawing.Point(338, 33);
            this.m_LblAutreGrandeur.Name = "m_LblAutreGrandeur";
            this.m_LblAutreGrandeur.Size = new System.Drawing.Size(87, 13);
            this.m_LblAutreGrandeur.TabIndex = 33;
            this.m_LblAutreGrandeur.Text = "Autres grandeurs";
            // 
            // m_cmbAutresEA
            // 
            this.m_cmbAutresEA.DropDownHeight = 150;
            this.m_cmbAutresEA.DropDownWidth = 200;
            this.m_cmbAutresEA.FormattingEnabled = true;
            this.m_cmbAutresEA.IntegralHeight = false;
            this.m_cmbAutresEA.Location = new System.Drawing.Point(431, 30);
            this.m_cmbAutresEA.Name = "m_cmbAutresEA";
            this.m_cmbAutresEA.Size = new System.Drawing.Size(59, 21);
            this.m_cmbAutresEA.TabIndex = 4;
            this.m_cmbAutresEA.SelectedIndexChanged += new System.EventHandler(this.EventCmbAutresEntreesSelectedIndexChanged);
            // 
            // m_BtnParentheseDroite
            // 
            this.m_BtnParentheseDroite.BackColor = System.Drawing.Color.PaleGreen;
            this.m_BtnParentheseDroite.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnParentheseDroite.Location = new System.Drawing.Point(365, 177);
            this.m_BtnParentheseDroite.Name = "m_BtnParentheseDroite";
            this.m_BtnParentheseDroite.Size = new System.Drawing.Size(60, 32);
            this.m_BtnParentheseDroite.TabIndex = 31;
            this.m_BtnParentheseDroite.Text = ")";
            this.m_BtnParentheseDroite.UseVisualStyleBackColor = false;
            this.m_BtnParentheseDroite.Click += new System.EventHandler(this.EventBtnParantheseDroiteClick);
            // 
            // m_BtnParentheseGauche
            // 
            this.m_BtnParentheseGauche.BackColor = System.Drawing.Color.PaleGreen;
            this.m_BtnParentheseGauche.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnParentheseGauche.Location = new System.Drawing.Point(298, 177);
            this.m_BtnParentheseGauche.Name = "m_BtnParentheseGauche";
            this.m_BtnParentheseGauche.Size = new System.Drawing.Size(61, 32);
            this.m_BtnParentheseGauche.TabIndex = 30;
            this.m_BtnParentheseGauche.Text = "(";
            this.m_BtnParentheseGauche.UseVisualStyleBackColor = false;
            this.m_BtnParentheseGauche.Click += new System.EventHandler(this.EventBtnParantheseGaucheClick);
            // 
            // m_BtnEA3
            // 
            this.m_BtnEA3.BackColor = System.Drawing.Color.PowderBlue;
            this.m_BtnEA3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnEA3.Location = new System.Drawing.Point(263, 25);
            this.m_BtnEA3.Name = "m_BtnEA3";
            this.m_BtnEA3.Size = new System.Drawing.Size(60, 32);
            this.m_BtnEA3.TabIndex = 3;
            this.m_BtnEA3.UseVisualStyleBackColor = false;
            this.m_BtnEA3.Click += new System.EventHandler(this.EventBtnEA3Click);
            // 
            // m_BtnEA2
            // 
            this.m_BtnEA2.BackColor = System.Drawing.Color.PowderBlue;
            this.m_BtnEA2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnEA2.Location = new System.Drawing.Point(199, 25);
            this.m_BtnEA2.Name = "m_BtnEA2";
            this.m_BtnEA2.Size = new System.Drawing.Size(60, 32);
            this.m_BtnEA2.TabIndex = 2;
            this.m_BtnEA2.UseVisualStyleBackColor = false;
            this.m_BtnEA2.Click += new System.EventHandler(this.EventBtnEA2Click);
            // 
            // m_BtnEA1
            // 
            this.m_BtnEA1.BackColor = System.Drawing.Color.PowderBlue;
            this.m_BtnEA1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnEA1.Location = new System.Drawing.Point(135, 25);
            this.m_BtnEA1.Name = "m_BtnEA1";
            this.m_BtnEA1.Size = new System.Drawing.Size(60, 32);
            this.m_BtnEA1.TabIndex = 1;
            this.m_BtnEA1.UseVisualStyleBackColor = false;
            this.m_BtnEA1.Click += new System.EventHandler(this.EventBtnEA1Click);
            // 
            // m_BtnEA0
            // 
            this.m_BtnEA0.BackColor = System.Drawing.Color.PowderBlue;
            this.m_BtnEA0.FlatAppearance.BorderColor = System.Drawing.Color.MediumTurquoise;
            this.m_BtnEA0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnEA0.Location = new System.Drawing.Point(71, 25);
            this.m_BtnEA0.Name = "m_BtnEA0";
            this.m_BtnEA0.Size = new System.Drawing.Size(60, 32);
            this.m_BtnEA0.TabIndex = 0;
            this.m_BtnEA0.UseVisualStyleBackColor = false;
            this.m_BtnEA0.Click += new System.EventHandler(this.EventBtnEA0Click);
            // 
            // m_BtnRacine
            // 
            this.m_BtnRacine.BackColor = System.Drawing.Color.SandyBrown;
            this.m_BtnRacine.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnRacine.Location = new System.Drawing.Point(301, 139);
            this.m_BtnRacine.Name = "m_BtnRacine";
            this.m_BtnRacine.Size = new System.Drawing.Size(60, 32);
            this.m_BtnRacine.TabIndex = 27;
            this.m_BtnRacine.Text = "√";
            this.m_BtnRacine.UseVisualStyleBackColor = false;
            this.m_BtnRacine.Click += new System.EventHandler(this.EventBtnRacineClick);
            // 
            // m_BtnExp
            // 
            this.m_BtnExp.BackColor = System.Drawing.Color.SandyBrown;
            this.m_BtnExp.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnExp.Location = new System.Drawing.Point(431, 101);
            this.m_BtnExp.Name = "m_BtnExp";
            this.m_BtnExp.Size = new System.Drawing.Size(60, 32);
            this.m_BtnExp.TabIndex = 25;
            this.m_BtnExp.Text = "exp";
            this.m_BtnExp.UseVisualStyleBackColor = false;
            this.m_BtnExp.Click += new System.EventHandler(this.EventBtnEXPClick);
            // 
            // m_BtnLog
            // 
            this.m_BtnLog.BackColor = System.Drawing.Color.SandyBrown;
            this.m_BtnLog.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnLog.Location = new System.Drawing.Point(365, 101);
            this.m_BtnLog.Name = "m_BtnLog";
            this.m_BtnLog.Size = new System.Drawing.Size(60, 32);
            this.m_BtnLog.TabIndex = 24;
            this.m_BtnLog.Text = "log";
            this.m_BtnLog.UseVisualStyleBackColor = false;
            this.m_BtnLog.Click += new System.EventHandler(this.EventBtnLOGClick);
            // 
            // m_BtnLn
            // 
            this.m_BtnLn.BackColor = System.Drawing.Color.SandyBrown;
            this.m_BtnLn.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnLn.Location = new System.Drawing.Point(301, 101);
            this.m_BtnLn.Name = "m_BtnLn";
            this.m_BtnLn.Size = new System.Drawing.Size(60, 32);
            this.m_BtnLn.TabIndex = 23;
            this.m_BtnLn.Text = "ln";
            this.m_BtnLn.UseVisualStyleBackColor = false;
            this.m_BtnLn.Click += new System.EventHandler(this.EventBtnLNClick);
            // 
            // m_BtnAbs
            // 
            this.m_BtnAbs.BackColor = System.Drawing.Color.SandyBrown;
            this.m_BtnAbs.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnAbs.Location = new System.Drawing.Point(431, 139);
            this.m_BtnAbs.Name = "m_BtnAbs";
            this.m_BtnAbs.Size = new System.Drawing.Size(60, 32);
            this.m_BtnAbs.TabIndex = 28;
            this.m_BtnAbs.Text = "|   |";
            this.m_BtnAbs.UseVisualStyleBackColor = false;
            this.m_BtnAbs.Click += new System.EventHandler(this.EventBtnABSClick);
            // 
            // m_BtnTan
            // 
            this.m_BtnTan.BackColor = System.Drawing.Color.SandyBrown;
            this.m_BtnTan.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnTan.Location = new System.Drawing.Point(431, 63);
            this.m_BtnTan.Name = "m_BtnTan";
            this.m_BtnTan.Size = new System.Drawing.Size(60, 32);
            this.m_BtnTan.TabIndex = 22;
            this.m_BtnTan.Text = "tan";
            this.m_BtnTan.UseVisualStyleBackColor = false;
            this.m_BtnTan.Click += new System.EventHandler(this.EventBtnTanClick);
            // 
            // m_BtnCos
            // 
            this.m_BtnCos.BackColor = System.Drawing.Color.SandyBrown;
            this.m_BtnCos.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnCos.Location = new System.Drawing.Point(301, 63);
            this.m_BtnCos.Name = "m_BtnCos";
            this.m_BtnCos.Size = new System.Drawing.Size(60, 32);
            this.m_BtnCos.TabIndex = 21;
            this.m_BtnCos.Text = "cos";
            this.m_BtnCos.UseVisualStyleBackColor = false;
            this.m_BtnCos.Click += new System.EventHandler(this.EventBtnCosClick);
            // 
            // m_BtnSin
            // 
            this.m_BtnSin.BackColor = System.Drawing.Color.SandyBrown;
            this.m_BtnSin.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnSin.Location = new System.Drawing.Point(365, 63);
            this.m_BtnSin.Name = "m_BtnSin";
            this.m_BtnSin.Size = new System.Drawing.Size(60, 32);
            this.m_BtnSin.TabIndex = 20;
            this.m_BtnSin.Text = "sin";
            this.m_BtnSin.UseVisualStyleBackColor = false;
            this.m_BtnSin.Click += new System.EventHandler(this.EventBtnSinClick);
            // 
            // m_BtnDivise
            // 
            this.m_BtnDivise.BackColor = System.Drawing.Color.Khaki;
            this.m_BtnDivise.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnDivise.Location = new System.Drawing.Point(213, 177);
            this.m_BtnDivise.Name = "m_BtnDivise";
            this.m_BtnDivise.Size = new System.Drawing.Size(80, 32);
            this.m_BtnDivise.TabIndex = 19;
            this.m_BtnDivise.Text = "÷";
            this.m_BtnDivise.UseVisualStyleBackColor = false;
            this.m_BtnDivise.Click += new System.EventHandler(this.EventBtnDiviseClick);
            // 
            // m_BtnMultiplie
            // 
            this.m_BtnMultiplie.BackColor = System.Drawing.Color.Khaki;
            this.m_BtnMultiplie.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnMultiplie.Location = new System.Drawing.Point(213, 139);
            this.m_BtnMultiplie.Name = "m_BtnMultiplie";
            this.m_BtnMultiplie.Size = new System.Drawing.Size(80, 32);
            this.m_BtnMultiplie.TabIndex = 18;
            this.m_BtnMultiplie.Text = "×";
            this.m_BtnMultiplie.UseVisualStyleBackColor = false;
            this.m_BtnMultiplie.Click += new System.EventHandler(this.EventBtnMultiplieClick);
            // 
            // m_BtnMoins
            // 
            this.m_BtnMoins.BackColor = System.Drawing.Color.Khaki;
            this.m_BtnMoins.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnMoins.Location = new System.Drawing.Point(213, 101);
            this.m_BtnMoins.Name = "m_BtnMoins";
            this.m_BtnMoins.Size = new System.Drawing.Size(80, 32);
            this.m_BtnMoins.TabIndex = 17;
            this.m_BtnMoins.Text = "-";
            this.m_BtnMoins.UseVisualStyleBackColor = false;
            this.m_BtnMoins.Click += new System.EventHandler(this.EventBtnMoinsClick);
            // 
            // m_BtnPlus
            // 
            this.m_BtnPlus.BackColor = System.Drawing.Color.Khaki;
            this.m_BtnPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnPlus.Location = new System.Drawing.Point(213, 63);
            this.m_BtnPlus.Name = "m_BtnPlus";
            this.m_BtnPlus.Size = new System.Drawing.Size(80, 32);
            this.m_BtnPlus.TabIndex = 16;
            this.m_BtnPlus.Text = "+";
            this.m_BtnPlus.UseVisualStyleBackColor = false;
            this.m_BtnPlus.Click += new System.EventHandler(this.EventBtnPlusClick);
            // 
            // m_BtnPuissance
            // 
            this.m_BtnPuissance.BackColor = System.Drawing.Color.SandyBrown;
            this.m_BtnPuissance.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnPuissance.Location = new System.Drawing.Point(365, 139);
            this.m_BtnPuissance.Name = "m_BtnPuissance";
            this.m_BtnPuissance.Size = new System.Drawing.Size(60, 32);
            this.m_BtnPuissance.TabIndex = 26;
            this.m_BtnPuissance.Text = "^";
            this.m_BtnPuissance.UseVisualStyleBackColor = false;
            this.m_BtnPuissance.Click += new System.EventHandler(this.EventBtnPuissanceClick);
            // 
            // m_Btn3
            // 
            this.m_Btn3.BackColor = System.Drawing.Color.DimGray;
            this.m_Btn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Btn3.ForeColor = System.Drawing.Color.White;
            this.m_Btn3.Location = new System.Drawing.Point(163, 139);
            this.m_Btn3.Name = "m_Btn3";
            this.m_Btn3.Size = new System.Drawing.Size(40, 32);
            this.m_Btn3.TabIndex = 8;
            this.m_Btn3.Text = "3";
            this.m_Btn3.UseVisualStyleBackColor = false;
            this.m_Btn3.Click += new System.EventHandler(this.EventBtn3Click);
            // 
            // m_Btn6
            // 
            this.m_Btn6.BackColor = System.Drawing.Color.DimGray;
            this.m_Btn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Btn6.ForeColor = System.Drawing.Color.White;
            this.m_Btn6.Location = new System.Drawing.Point(163, 101);
            this.m_Btn6.Name = "m_Btn6";
            this.m_Btn6.Size = new System.Drawing.Size(40, 32);
            this.m_Btn6.TabIndex = 11;
            this.m_Btn6.Text = "6";
            this.m_Btn6.UseVisualStyleBackColor = false;
            this.m_Btn6.Click += new System.EventHandler(this.EventBtn6Click);
            // 
            // m_Btn9
            // 
            this.m_Btn9.BackColor = System.Drawing.Color.DimGray;
            this.m_Btn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Btn9.ForeColor = System.Drawing.Color.White;
            this.m_Btn9.Location = new System.Drawing.Point(163, 63);
            this.m_Btn9.Name = "m_Btn9";
            this.m_Btn9.Size = new System.Drawing.Size(40, 32);
            this.m_Btn9.TabIndex = 14;
            this.m_Btn9.Text = "9";
            this.m_Btn9.UseVisualStyleBackColor = false;
            this.m_Btn9.Click += new System.EventHandler(this.EventBtn9Click);
            // 
            // m_BtnPoint
            // 
            this.m_BtnPoint.BackColor = System.Drawing.Color.DimGray;
            this.m_BtnPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnPoint.ForeColor = System.Drawing.Color.White;
            this.m_BtnPoint.Location = new System.Drawing.Point(163, 177);
            this.m_BtnPoint.Name = "m_BtnPoint";
            this.m_BtnPoint.Size = new System.Drawing.Size(40, 32);
            this.m_BtnPoint.TabIndex = 15;
            this.m_BtnPoint.Text = ".";
            this.m_BtnPoint.UseVisualStyleBackColor = false;
            this.m_BtnPoint.Click += new System.EventHandler(this.EventBtnPointClick);
            // 
            // m_Btn2
            // 
            this.m_Btn2.BackColor = System.Drawing.Color.DimGray;
            this.m_Btn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Btn2.ForeColor = System.Drawing.Color.White;
            this.m_Btn2.Location = new System.Drawing.Point(117, 139);
            this.m_Btn2.Name = "m_Btn2";
            this.m_Btn2.Size = new System.Drawing.Size(40, 32);
            this.m_Btn2.TabIndex = 7;
            this.m_Btn2.Text = "2";
            this.m_Btn2.UseVisualStyleBackColor = false;
            this.m_Btn2.Click += new System.EventHandler(this.EventBtn2Click);
            // 
            // m_Btn5
            // 
            this.m_Btn5.BackColor = System.Drawing.Color.DimGray;
            this.m_Btn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Btn5.ForeColor = System.Drawing.Color.White;
            this.m_Btn5.Location = new System.Drawing.Point(117, 101);
            this.m_Btn5.Name = "m_Btn5";
            this.m_Btn5.Size = new System.Drawing.Size(40, 32);
            this.m_Btn5.TabIndex = 10;
            this.m_Btn5.Text = "5";
            this.m_Btn5.UseVisualStyleBackColor = false;
            this.m_Btn5.Click += new System.EventHandler(this.EventBtn5Click);
            // 
            // m_Btn8
            // 
            this.m_Btn8.BackColor = System.Drawing.Color.DimGray;
            this.m_Btn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Btn8.ForeColor = System.Drawing.Color.White;
            this.m_Btn8.Location = new System.Drawing.Point(117, 63);
            this.m_Btn8.Name = "m_Btn8";
            this.m_Btn8.Size = new System.Drawing.Size(40, 32);
            this.m_Btn8.TabIndex = 13;
            this.m_Btn8.Text = "8";
            this.m_Btn8.UseVisualStyleBackColor = false;
            this.m_Btn8.Click += new System.EventHandler(this.EventBtn8Click);
            // 
            // m_Btn7
            // 
            this.m_Btn7.BackColor = System.Drawing.Color.DimGray;
            this.m_Btn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Btn7.ForeColor = System.Drawing.Color.White;
            this.m_Btn7.Location = new System.Drawing.Point(71, 63);
            this.m_Btn7.Name = "m_Btn7";
            this.m_Btn7.Size = new System.Drawing.Size(40, 32);
            this.m_Btn7.TabIndex = 12;
            this.m_Btn7.Text = "7";
            this.m_Btn7.UseVisualStyleBackColor = false;
            this.m_Btn7.Click += new System.EventHandler(this.EventBtn7Click);
            // 
            // m_Btn4
            // 
            this.m_Btn4.BackColor = System.Drawing.Color.DimGray;
            this.m_Btn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Btn4.ForeColor = System.Drawing.Color.White;
            this.m_Btn4.Location = new System.Drawing.Point(71, 101);
            this.m_Btn4.Name = "m_Btn4";
            this.m_Btn4.Size = new System.Drawing.Size(40, 32);
            this.m_Btn4.TabIndex = 9;
            this.m_Btn4.Text = "4";
            this.m_Btn4.UseVisualStyleBackColor = false;
            this.m_Btn4.Click += new System.EventHandler(this.EventBtn4Click);
            // 
            // m_Btn1
            // 
            this.m_Btn1.BackColor = System.Drawing.Color.DimGray;
            this.m_Btn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Btn1.ForeColor = System.Drawing.Color.White;
            this.m_Btn1.Location = new System.Drawing.Point(71, 139);
            this.m_Btn1.Name = "m_Btn1";
            this.m_Btn1.Size = new System.Drawing.Size(40, 32);
            this.m_Btn1.TabIndex = 6;
            this.m_Btn1.Text = "1";
            this.m_Btn1.UseVisualStyleBackColor = false;
            this.m_Btn1.Click += new System.EventHandler(this.EventBtn1Click);
            // 
            // m_Btn0
            // 
            this.m_Btn0.BackColor = System.Drawing.Color.DimGray;
            this.m_Btn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Btn0.ForeColor = System.Drawing.Color.White;
            this.m_Btn0.Location = new System.Drawing.Point(71, 177);
            this.m_Btn0.Name = "m_Btn0";
            this.m_Btn0.Size = new System.Drawing.Size(86, 32);
            this.m_Btn0.TabIndex = 5;
            this.m_Btn0.Text = "0";
            this.m_Btn0.UseVisualStyleBackColor = false;
            this.m_Btn0.Click += new System.EventHandler(this.EventBtn0Click);
            // 
            // m_TTEntrees
            // 
            this.m_TTEntrees.AutoPopDelay = 5000;
            this.m_TTEntrees.BackColor = System.Drawing.Color.LightBlue;
            this.m_TTEntrees.InitialDelay = 200;
            this.m_TTEntrees.IsBalloon = true;
            this.m_TTEntrees.ReshowDelay = 100;
            // 
            // PODlgParametresCapteurCalcule
            // 
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnCancel;
            this.ClientSize = new System.Drawing.Size(586, 532);
            this.ControlBox = false;
            this.Controls.Add(this.m_GrpCalculatrice);
            this.Controls.Add(this.m_GrpValeursMinMax);
            this.Controls.Add(this.m_GrpCfgVoie);
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PODlgParametresCapteurCalcule";
            this.Text = "Paramétrage d'une voie calculée";
            this.Load += new System.EventHandler(this.EventLoad);
            this.m_GrpValeursMinMax.ResumeLayout(false);
            this.m_GrpValeursMinMax.PerformLayout();
            this.m_GrpCfgVoie.ResumeLayout(false);
            this.m_GrpCfgVoie.PerformLayout();
            this.m_GrpCalculatrice.ResumeLayout(false);
            this.m_GrpCalculatrice.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
