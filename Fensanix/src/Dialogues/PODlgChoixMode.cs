/*
 * Lets the user choose between manual and automatic acquisition and, in automatic mode, pick a
 * trigger rule and a step value. EventLoad copies the parameter object into the controls. The
 * check box and radio handlers then show the group and move the value box and unit label beside
 * the chosen rule. EventBtnOK validates the typed value and writes the flag, step and mode back
 * into that parameter object. The object must be set before the form loads, through the
 * constructor or Parametres, since Load and the handlers read it.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using POParametres;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Classe de création d'une boite de dialogue de sélection du mode d'acquisition.
    /// </summary>
    public partial class PODlgChoixMode : Form
    {
        /// <summary>
        /// Paramètres de l'acquisition automatique.
        /// </summary>
        public POAcquisitionManuelleParametres Parametres
        {
            get
            {
                return m_Parametres;
            }
            set
            {
                m_Parametres = value;
            }
        }
        /// <summary>
        /// Default instance for the designer constructor; the standard constructor or the
        /// Parametres setter replaces it, and EventBtnOK writes its results into it.
        /// </summary>
        private POAcquisitionManuelleParametres m_Parametres = new POAcquisitionManuelleParametres();

        #region Constructeurs
        /// <summary>
        /// Constructeur de base. Utilisé pour le concepteur uniquement.
        /// </summary>
        public PODlgChoixMode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructeur standard.
        /// </summary>
        /// <param name="_param">Paramètres d'acquisition manuelle</param>
        public PODlgChoixMode(POAcquisitionManuelleParametres _param)
        {
            InitializeComponent();
            m_Parametres = _param;
        }
        #endregion

        #region Méthodes "Event"
        private void EventLoad(Object _sender, EventArgs _args)
        {           
            // Without input parameters the half-span limit in EventBtnOK cannot be computed, so
            // the inputs are disabled and OK is hidden, leaving Annuler as the way to close the
            // dialog.
            if (m_Parametres.ParametresEntree == null)
            {
                m_CheckAcquisitionAuto.Enabled = false;
                m_RadioAutoMoinsAbs.Enabled = false;
                m_RadioAutoMoinsPourcent.Enabled = false;
                m_RadioAutoPlusAbs.Enabled = false;
                m_RadioAutoPlusPourcent.Enabled = false;
                m_TextValeur.Enabled = false;
                m_LabelUnite.Enabled = false;
                m_BtnOK.Visible = false;
            }
            else
            {
                // Percent modes store the number as typed (see EventBtnOK), so it is shown as is.
                if (m_Parametres.ModeAutomatique == E_ModeAutomatique.PourcentMoins || m_Parametres.ModeAutomatique == E_ModeAutomatique.PourcentPlus)
                    m_TextValeur.Text = m_Parametres.ValeurPas.ToString();
                else
                    m_TextValeur.Text = m_Parametres.Grandeur.RetourneDifferentiel(m_Parametres.ValeurPas).ToString();
            }

            // Setting Checked to true raises CheckedChanged and so EventAcquisitionAutoCheck,
            // which enables the group; setting false on a box that is already unchecked raises no
            // event, so the group keeps its designer-disabled state.
            if (m_Parametres.AcquisitionAutomatique == true)
            {
                m_CheckAcquisitionAuto.Checked = true;
            }
            else
            {
                m_CheckAcquisitionAuto.Checked = false;
            }

            // Checking a radio raises EventBtnRadioChecked, which moves the value box and unit
            // label onto that row; for a mode not listed here no radio is checked and they stay
            // where the designer placed them.
            switch (m_Parametres.ModeAutomatique)
            {
                case E_ModeAutomatique.AbsoluMoins:
                    m_RadioAutoMoinsAbs.Checked = true;
                    break;
                case E_ModeAutomatique.AbsoluPlus:
                    m_RadioAutoPlusAbs.Checked = true;
                    break;
                case E_ModeAutomatique.AbsoluVariation:
                    m_RadioAutoVarieAbs.Checked = true;
                    break;
                case E_ModeAutomatique.PourcentMoins:
                    m_RadioAutoMoinsPourcent.Checked = true;
                    break;
                case E_ModeAutomatique.PourcentPlus:
                    m_RadioAutoPlusPourcent.Checked = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the value box and unit label only when automatic acquisition is on; BringToFront
        /// keeps them above the radio buttons, whose right ends they overlap.
        /// </summary>
        private void EventAcquisitionAutoCheck(Object _sender, EventArgs _args)
        {
            if (m_CheckAcquisitionAuto.Checked == true)
            {
                m_GrpAuto.Enabled = true;
                m_LabelUnite.Visible = true;
                m_TextValeur.Visible = true;
                m_TextValeur.BringToFront();
                m_LabelUnite.BringToFront();
            }
            else
            {
                m_GrpAuto.Enabled = false;
                m_LabelUnite.Visible = false;
                m_TextValeur.Visible = false;
            }
        }

        /// <summary>
        /// CheckedChanged fires both for the radio losing its check and for the one gaining it;
        /// because this reads all five states rather than the sender, both calls settle on the
        /// newly checked row, e.g. the second percent rule moves box and label to Top 100 and shows
        /// %.
        /// </summary>
        private void EventBtnRadioChecked(Object _sender, EventArgs _args)
        {
            if (m_RadioAutoMoinsAbs.Checked == true)
            {
                m_TextValeur.Top = m_RadioAutoMoinsAbs.Top;
                m_LabelUnite.Top = m_RadioAutoMoinsAbs.Top;
                // Absolute rules are expressed in the quantity's unit symbol, percent rules in %.
                m_LabelUnite.Text = m_Parametres.Grandeur.SymboleUnite;
            }
            else if (m_RadioAutoPlusAbs.Checked == true)
            {
                m_TextValeur.Top = m_RadioAutoPlusAbs.Top;
                m_LabelUnite.Top = m_RadioAutoPlusAbs.Top;
                m_LabelUnite.Text = m_Parametres.Grandeur.SymboleUnite;
            }
            else if (m_RadioAutoVarieAbs.Checked == true)
            {
                m_TextValeur.Top = m_RadioAutoVarieAbs.Top;
                m_LabelUnite.Top = m_RadioAutoVarieAbs.Top;
                m_LabelUnite.Text = m_Parametres.Grandeur.SymboleUnite;
            }
            else if (m_RadioAutoMoinsPourcent.Checked == true)
            {
                m_TextValeur.Top = m_RadioAutoMoinsPourcent.Top;
                m_LabelUnite.Top = m_RadioAutoMoinsPourcent.Top;
                m_LabelUnite.Text = "%";
            }
            else if (m_RadioAutoPlusPourcent.Checked == true)
            {
                m_TextValeur.Top = m_RadioAutoPlusPourcent.Top;
                m_LabelUnite.Top = m_RadioAutoPlusPourcent.Top;
                m_LabelUnite.Text = "%";
            }
        }

        private void EventTextBoxKeyPress(Object _sender, KeyPressEventArgs _e)
        {
            // First character of the current culture's decimal separator, the one Double.Parse in
            // EventBtnOK expects.
            char virgulePays = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];

            // Either '.' or ',' is rewritten to that separator, so in a culture using ',' typing
            // 1.5 gives 1,5, which parses as 1.5.
            if(_e.KeyChar == '.' || _e.KeyChar == ',')
            {
                _e.KeyChar = virgulePays;
            }
        }

        private void EventBtnOK(Object _sender, EventArgs _args)
        {
            // The OK button's DialogResult is already applied when this handler runs, so each
            // failure path sets DialogResult to None to keep the dialog open, and selects the text
            // for correction.
            if (m_CheckAcquisitionAuto.Checked == true)
            {
                double valeur = 0;
                try
                {
                    // Parses in the current culture, matching the separator enforced by
                    // EventTextBoxKeyPress; an empty box ends in the FormatException branch.
                    valeur = Double.Parse(m_TextValeur.Text);
                }
                catch (ArgumentNullException)
                {
                    System.Windows.Forms.MessageBox.Show("La case ne peut être vide !", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    m_TextValeur.SelectAll();
                    DialogResult = DialogResult.None;
                    return;
                }
                catch (OverflowException)
                {
                    System.Windows.Forms.MessageBox.Show("Le nombre est trop grand !", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    m_TextValeur.SelectAll();
                    DialogResult = DialogResult.None;
                    return;
                }
                catch (FormatException)
                {
                    System.Windows.Forms.MessageBox.Show("Le format n'est pas correct", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    m_TextValeur.SelectAll();
                    DialogResult = DialogResult.None;
                    return;
                }
                // Zero is refused for every rule; negative numbers pass this check.
                if (valeur == 0)
                {
                    System.Windows.Forms.MessageBox.Show("La valeur doit être différente de 0", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    m_TextValeur.SelectAll();
                    DialogResult = DialogResult.None;
                }
                else
                {
                    // Absolute rules use the magnitude, converted by
                    // RetourneDifferentielFondamental, and it may not exceed half the input span:
                    // ValeurBasse 0 and ValeurHaute 10 give l_Max 5, so a converted step of 6 is
                    // refused.
                    if (m_RadioAutoMoinsAbs.Checked == true || m_RadioAutoPlusAbs.Checked == true || m_RadioAutoVarieAbs.Checked == true)
                    {
                        double l_Max = (m_Parametres.ParametresEntree.ValeurHaute - m_Parametres.ParametresEntree.ValeurBasse) / 2;
                        valeur = m_Parametres.Grandeur.RetourneDifferentielFondamental(Math.Abs(valeur));
                        if (valeur > l_Max)
                        {
                            // The limit is shown converted back with RetourneDifferentiel, using
                            // Precision decimals; Precision 2 formats with F2, giving 5.00 for a
                            // limit of 5.
                            System.Windows.Forms.MessageBox.Show("La valeur ne peut être supérieure à " + m_Parametres.Grandeur.RetourneDifferentiel(l_Max).ToString("F" + m_Parametres.Grandeur.Precision) + m_Parametres.Grandeur.SymboleUnite, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            m_TextValeur.SelectAll();
                            DialogResult = DialogResult.None;
                            return;
                        }
                    }
                    
                    // Percent rules skip the limit and Math.Abs, so their number is stored as
                    // typed, sign included.
                    m_Parametres.ValeurPas = valeur;
                    
                    m_Parametres.AcquisitionAutomatique = true;
                    
                    // ModeAutomatique follows the checked radio; if none is checked, the previous
                    // mode is kept.
                    if (m_RadioAutoMoinsAbs.Checked == true)
                        m_Parametres.ModeAutomatique = E_ModeAutomatique.AbsoluMoins;
                    else if (m_RadioAutoPlusAbs.Checked == true)
                        m_Parametres.ModeAutomatique = E_ModeAutomatique.AbsoluPlus;
                    else if (m_RadioAutoVarieAbs.Checked == true)
                        m_Parametres.ModeAutomatique = E_ModeAutomatique.AbsoluVariation;
                    else if (m_RadioAutoMoinsPourcent.Checked == true)
                        m_Parametres.ModeAutomatique = E_ModeAutomatique.PourcentMoins;
                    else if (m_RadioAutoPlusPourcent.Checked == true)
                        m_Parametres.ModeAutomatique = E_ModeAutomatique.PourcentPlus;
                    DialogResult = DialogResult.OK;


                }
            }
            else
            {
                // Turning automatic acquisition off leaves the stored step and mode untouched, so
                // EventLoad shows them again next time.
                m_Parametres.AcquisitionAutomatique = false;
                DialogResult = DialogResult.OK;
            }
        }

        #endregion
    }
}
