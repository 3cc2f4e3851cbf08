using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using POParametres;
using BraveRen;
using AlvaTec;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Dialog of a keyboard channel: its name, its quantity and its bounds. m_Parametres is
    /// written only when OK passes every check; the OK button has no DialogResult of its own, so a
    /// refused entry keeps the dialog open.
    /// </summary>
    public partial class PODlgParametresCapteurClavier : Form
    {
        // Attributs
        private POVoieClavierParametres m_Parametres = new POVoieClavierParametres();
        private BraveRenGrandeur m_GrandeurTemp;
        /// <summary>
        /// True when an existing channel is edited. A keyboard series keeps its name when its
        /// parameters are assigned (it is renamed from its label), so the name is then read-only.
        /// </summary>
        private bool m_Modification;

        // Propriétés
        public POVoieClavierParametres Parametres { get { return m_Parametres; } }
        public bool Modification { get { return m_Modification; } set { m_Modification = value; } }

        // Constructeurs
        public PODlgParametresCapteurClavier()
        {
            InitializeComponent();
        }
        public PODlgParametresCapteurClavier(POVoieClavierParametres _param)
        {
            // The caller's object is kept and its fields are overwritten on OK.
            m_Parametres = _param;
            InitializeComponent();
        }

        private void EventLoad(object _sender, EventArgs _e)
        {
            m_TxtNomVoie.Text = m_Parametres.Nom;
            m_TxtNomVoie.ReadOnly = m_Modification;

            m_cmbTypeGrandeur.Items.AddRange(new List<string>(WOGrandeurs.Grandeurs.Keys).ToArray());
            // Selecting the quantity fires EventCmbTypeGrandeurSelectedIndexChanged, which makes a
            // fresh m_GrandeurTemp; the channel's own is made after it, with its unit, precision
            // and prefix.
            m_cmbTypeGrandeur.SelectedItem = m_Parametres.Grandeur.NomGrandeur;
            m_GrandeurTemp = WOGrandeurs.NouvelleReferenceGrandeur(m_Parametres.Grandeur.NomGrandeur);
            m_GrandeurTemp.NomUnite = m_Parametres.Grandeur.NomUnite;
            m_GrandeurTemp.Precision = m_Parametres.Grandeur.Precision;
            m_GrandeurTemp.Prefixe = m_Parametres.Grandeur.Prefixe;
            AfficheGrandeur();

            // The bounds are stored in fundamental units and shown in the chosen unit.
            m_TxtValeurMinimum.Text = m_GrandeurTemp.RetourneValeur(m_Parametres.ValeurBasse).ToString();
            m_TxtValeurMaximum.Text = m_GrandeurTemp.RetourneValeur(m_Parametres.ValeurHaute).ToString();
        }

        private void AfficheGrandeur()
        {
            m_LblInfoGrandeur.Text = "Unité : " + m_GrandeurTemp.NomUnite + " ; Précision : " + m_GrandeurTemp.Precision.ToString();
            m_LblValMinUnite.Text = m_GrandeurTemp.SymboleUnite;
            m_LblValMaxUnite.Text = m_GrandeurTemp.SymboleUnite;
        }

        private void EventCmbTypeGrandeurSelectedIndexChanged(object _sender, EventArgs _e)
        {
            m_GrandeurTemp = WOGrandeurs.NouvelleReferenceGrandeur(m_cmbTypeGrandeur.Text);
            AfficheGrandeur();
        }

        /// <summary>
        /// Unit, prefix and precision of the chosen quantity.
        /// </summary>
        private void EventBtnConfigureGrandeurClick(object _sender, EventArgs _e)
        {
            RALBEREN.WOGrandeurProprietes dlgPropGrandeur = new RALBEREN.WOGrandeurProprietes();
            dlgPropGrandeur.Grandeur = m_GrandeurTemp;
            if (dlgPropGrandeur.ShowDialog() == DialogResult.OK)
            {
                m_GrandeurTemp.NomUnite = dlgPropGrandeur.Grandeur.NomUnite;
                m_GrandeurTemp.Prefixe = dlgPropGrandeur.Grandeur.Prefixe;
                m_GrandeurTemp.Precision = dlgPropGrandeur.Grandeur.Precision;
                AfficheGrandeur();
            }
        }

        /// <summary>
        /// Checks the name (1 to 5 letters or digits, not taken by a series or a parser word
        /// unless it is the channel's own) and the bounds (numbers, minimum below maximum).
        /// </summary>
        private void EventBtnOKClick(object _sender, EventArgs _e)
        {
            string nom = m_TxtNomVoie.Text;
            if (!Regex.IsMatch(nom, @"^[0-9a-zA-Z]{1,5}$"))
            {
                MessageBox.Show("Le nom doit comprendre que des caractères alphanumériques sans accents \net sa longueur doit être comprise entre 1 et 5 caractères", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (nom != m_Parametres.Nom && (PODonnees.POSerie.NomsSeries.Contains(nom) || WOLexemes.MotDansLexemes(nom)))
            {
                MessageBox.Show("Ce nom est déjà utilisé.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            double dblValeurMin, dblValeurMax;
            if (!double.TryParse(m_TxtValeurMinimum.Text, out dblValeurMin))
            {
                MessageBox.Show("La valeur minimale est incorrecte.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (!double.TryParse(m_TxtValeurMaximum.Text, out dblValeurMax))
            {
                MessageBox.Show("La valeur maximale est incorrecte.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            dblValeurMin = m_GrandeurTemp.RetourneValeurFondamentale(dblValeurMin);
            dblValeurMax = m_GrandeurTemp.RetourneValeurFondamentale(dblValeurMax);
            if (dblValeurMin >= dblValeurMax)
            {
                MessageBox.Show("La valeur minimale doit être inférieure à la valeur maximale", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            m_Parametres.Nom = nom;
            m_Parametres.ValeurBasse = dblValeurMin;
            m_Parametres.ValeurHaute = dblValeurMax;
            // A new reference, so the parameters do not share the object edited here.
            m_Parametres.Grandeur = WOGrandeurs.NouvelleReferenceGrandeur(m_GrandeurTemp.NomGrandeur);
            m_Parametres.Grandeur.NomUnite = m_GrandeurTemp.NomUnite;
            m_Parametres.Grandeur.Precision = m_GrandeurTemp.Precision;
            m_Parametres.Grandeur.Prefixe = m_GrandeurTemp.Prefixe;
            DialogResult = DialogResult.OK;
        }
    }
}
