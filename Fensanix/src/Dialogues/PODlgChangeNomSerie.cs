using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AlvaTec;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Rename dialog of a series. A series name is also a variable of the formulas, so the new
    /// name follows the rules of the channel dialogs: 1 to 5 letters or digits, not the name of
    /// another series nor a word of the parser. NomSerie is set before showing the dialog and read
    /// after OK.
    /// </summary>
    public partial class PODlgChangeNomSerie : Form
    {
        // Attributs
        private string m_NomSerie = "";

        // Propriétés
        public string NomSerie
        {
            get { return m_NomSerie; }
            set
            {
                m_NomSerie = value;
                m_LblNomSerie.Text = value;
                m_TxtNomSerie.Text = value;
            }
        }

        // Constructeur
        public PODlgChangeNomSerie()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The OK button has no DialogResult of its own: a refused name keeps the dialog open.
        /// </summary>
        private void EventBtnOKClick(object _sender, EventArgs _args)
        {
            string nom = m_TxtNomSerie.Text;
            // The series already holds its own name and POSerie.Nom refuses a name in use, so an
            // unchanged name closes the dialog as a cancel.
            if (nom == m_NomSerie)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            if (!Regex.IsMatch(nom, @"^[0-9a-zA-Z]{1,5}$"))
            {
                MessageBox.Show("Le nom doit comprendre que des caractères alphanumériques sans accents \net sa longueur doit être comprise entre 1 et 5 caractères", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (PODonnees.POSerie.NomsSeries.Contains(nom) || WOLexemes.MotDansLexemes(nom))
            {
                MessageBox.Show("Ce nom est déjà utilisé.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            m_NomSerie = nom;
            DialogResult = DialogResult.OK;
        }
    }
}
