/*
 * Lets the user give a voltmeter input another quantity and map two voltages onto two values of
 * that quantity. The constructor copies the input's quantity into a working reference, then fills
 * the list and the four number boxes from the input. Afterwards the list and the unit dialog
 * replace that reference, and AfficheUnite keeps the value label in step with it. The caller reads
 * Grandeur, the voltages and the values once the dialog is closed by OK or Cancel through their
 * DialogResult.
 */
using System;
using System.Windows.Forms;
using BraveRen;
using RALBEREN;

namespace POIHMBaseAppareil.Dialog
{
    /// <summary>
    /// Choix d'une autre grandeur pour une entrée de voltmètre : la grandeur (son unité par
    /// WOGrandeurProprietes) et la correspondance entre deux tensions et deux valeurs de la grandeur.
    /// Les valeurs se lisent dans l'unité choisie ; ValeurBasse/ValeurHaute les rendent dans l'unité
    /// fondamentale, comme les bornes des entrées.
    /// </summary>
    public class PODlgChangeGrandeur : Form
    {
        /// <summary>
        /// Working quantity, never the input's own object; its unit decides how the value boxes are
        /// read and shown.
        /// </summary>
        private BraveRenGrandeur m_Grandeur;

        private Label m_LblGrandeur;
        private ComboBox m_CmbGrandeur;
        private Button m_BtnUnite;
        private Label m_LblTension;
        private NumericUpDown m_NumTensionBasse;
        private NumericUpDown m_NumTensionHaute;
        private Label m_LblValeur;
        private NumericUpDown m_NumValeurBasse;
        private NumericUpDown m_NumValeurHaute;
        private Button m_BtnOK;
        private Button m_BtnAnnuler;

        /// <summary>
        /// Dialogue initialisé sur la grandeur et la plage actuelles de l'entrée
        /// </summary>
        /// <param name="_entree">Entrée du voltmètre</param>
        public PODlgChangeGrandeur(WOEntreeCapteurModifiable _entree)
        {
            InitializeComponent();
            foreach (string t_nom in WOGrandeurs.Grandeurs.Keys)
                m_CmbGrandeur.Items.Add(t_nom);
            // A fresh reference with the input's unit, prefix and precision copied in, so edits
            // here leave the input's quantity untouched until the caller applies them.
            m_Grandeur = WOGrandeurs.NouvelleReferenceGrandeur(_entree.Grandeur.NomGrandeur);
            m_Grandeur.NomUnite = _entree.Grandeur.NomUnite;
            m_Grandeur.Prefixe = _entree.Grandeur.Prefixe;
            m_Grandeur.Precision = _entree.Grandeur.Precision;
            // This fires EventCmbGrandeurSelectedIndexChanged, which returns at once because the
            // name matches, so the copied unit survives.
            m_CmbGrandeur.SelectedItem = m_Grandeur.NomGrandeur;
            // La plage en tension d'une entrée déjà modifiée est celle choisie alors.
            m_NumTensionBasse.Value = (decimal)(_entree.EntreeModifie ? _entree.ValeurBasseModifie : _entree.ValeurBasse);
            m_NumTensionHaute.Value = (decimal)(_entree.EntreeModifie ? _entree.ValeurHauteModifie : _entree.ValeurHaute);
            // Bounds are kept in the fundamental unit and shown here in the chosen unit. Assigning
            // Value outside the box's Minimum..Maximum throws ArgumentOutOfRangeException.
            m_NumValeurBasse.Value = (decimal)m_Grandeur.RetourneValeur(_entree.ValeurBasse);
            m_NumValeurHaute.Value = (decimal)m_Grandeur.RetourneValeur(_entree.ValeurHaute);
            AfficheUnite();
        }

        #region Accesseurs

        /// <summary>
        /// Grandeur choisie
        /// </summary>
        public BraveRenGrandeur Grandeur
        {
            get { return m_Grandeur; }
        }

        /// <summary>
        /// Tension (V) correspondant à ValeurBasse
        /// </summary>
        public double TensionBasse
        {
            get { return (double)m_NumTensionBasse.Value; }
        }

        /// <summary>
        /// Tension (V) correspondant à ValeurHaute
        /// </summary>
        public double TensionHaute
        {
            get { return (double)m_NumTensionHaute.Value; }
        }

        /// <summary>
        /// Valeur basse de la grandeur, dans son unité fondamentale
        /// </summary>
        public double ValeurBasse
        {
            // Converted at each read with the current m_Grandeur, so the result depends on the
            // unit in force when the caller reads it.
            get { return m_Grandeur.RetourneValeurFondamentale((double)m_NumValeurBasse.Value); }
        }

        /// <summary>
        /// Valeur haute de la grandeur, dans son unité fondamentale
        /// </summary>
        public double ValeurHaute
        {
            get { return m_Grandeur.RetourneValeurFondamentale((double)m_NumValeurHaute.Value); }
        }

        #endregion

        #region Evènements

        private void EventCmbGrandeurSelectedIndexChanged(object _sender, EventArgs _e)
        {
            string t_nom = (string)m_CmbGrandeur.SelectedItem;
            // A null selection or the quantity already held changes nothing, which keeps a unit
            // set by the constructor or the unit dialog.
            if (t_nom == null || t_nom == m_Grandeur.NomGrandeur)
                return;
            // The new quantity starts with its default unit; the numbers in the value boxes are
            // not converted and are then read in that unit.
            m_Grandeur = WOGrandeurs.NouvelleReferenceGrandeur(t_nom);
            AfficheUnite();
        }

        private void EventBtnUniteClick(object _sender, EventArgs _e)
        {
            WOGrandeurProprietes t_dlg = new WOGrandeurProprietes();
            t_dlg.Grandeur = m_Grandeur;
            if (t_dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The dialog's quantity, with its unit and prefix, replaces the working one.
                m_Grandeur = t_dlg.Grandeur;
                AfficheUnite();
            }
        }

        private void AfficheUnite()
        {
            m_LblValeur.Text = "Valeurs (" + m_Grandeur.Prefixe + m_Grandeur.SymboleUnite + ") :";
        }

        #endregion

        private static NumericUpDown NouveauNombre(int _x, int _y)
        {
            NumericUpDown t_num = new NumericUpDown();
            t_num.DecimalPlaces = 3;
            // Every number box accepts values between -1000000 and 1000000 with three decimals.
            t_num.Minimum = -1000000;
            t_num.Maximum = 1000000;
            t_num.Location = new System.Drawing.Point(_x, _y);
            t_num.Size = new System.Drawing.Size(90, 20);
            t_num.TextAlign = HorizontalAlignment.Right;
            return t_num;
        }

        private void InitializeComponent()
        {
            this.m_LblGrandeur = new Label();
            this.m_CmbGrandeur = new ComboBox();
            this.m_BtnUnite = new Button();
            this.m_LblTension = new Label();
            this.m_NumTensionBasse = NouveauNombre(110, 50);
            this.m_NumTensionHaute = NouveauNombre(210, 50);
            this.m_LblValeur = new Label();
            this.m_NumValeurBasse = NouveauNombre(110, 80);
            this.m_NumValeurHaute = NouveauNombre(210, 80);
            this.m_BtnOK = new Button();
            this.m_BtnAnnuler = new Button();
            this.SuspendLayout();
            this.m_LblGrandeur.AutoSize = true;
            this.m_LblGrandeur.Location = new System.Drawing.Point(12, 18);
            this.m_LblGrandeur.Text = "Grandeur :";
            this.m_CmbGrandeur.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_CmbGrandeur.Location = new System.Drawing.Point(110, 15);
            this.m_CmbGrandeur.Size = new System.Drawing.Size(150, 21);
            this.m_CmbGrandeur.SelectedIndexChanged += new EventHandler(this.EventCmbGrandeurSelectedIndexChanged);
            this.m_BtnUnite.Location = new System.Drawing.Point(270, 14);
            this.m_BtnUnite.Size = new System.Drawing.Size(75, 23);
            this.m_BtnUnite.Text = "&Unité...";
            this.m_BtnUnite.Click += new EventHandler(this.EventBtnUniteClick);
            this.m_LblTension.AutoSize = true;
            this.m_LblTension.Location = new System.Drawing.Point(12, 52);
            this.m_LblTension.Text = "Tensions (V) :";
            this.m_LblValeur.AutoSize = true;
            this.m_LblValeur.Location = new System.Drawing.Point(12, 82);
            this.m_BtnOK.DialogResult = DialogResult.OK;
            this.m_BtnOK.Location = new System.Drawing.Point(189, 115);
            this.m_BtnOK.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOK.Text = "&Ok";
            this.m_BtnAnnuler.DialogResult = DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(270, 115);
            this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.m_BtnAnnuler.Text = "&Annuler";
            this.AcceptButton = this.m_BtnOK;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(360, 150);
            this.Controls.AddRange(new Control[] { m_LblGrandeur, m_CmbGrandeur, m_BtnUnite, m_LblTension, m_NumTensionBasse, m_NumTensionHaute, m_LblValeur, m_NumValeurBasse, m_NumValeurHaute, m_BtnOK, m_BtnAnnuler });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "PODlgChangeGrandeur";
            this.Text = "Changer de grandeur";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
