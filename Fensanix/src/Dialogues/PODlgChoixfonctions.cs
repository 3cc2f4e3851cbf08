/*
 * Lists the function names usable in a calculated-quantity formula, each with a description, and
 * inserts the selected name into the formula box of the owning PODlgParametresCapteurCalcule. Load
 * fills a name-to-description dictionary, lists its keys and selects the first, which raises the
 * selection handler that shows the text. Ajouter passes the selected name to the owner's
 * InsereCaractereAuCurseur. The owner comes from the standard constructor; the designer
 * constructor leaves it null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Classe de création d'une boite de dialogue de choix des fonctions dans une grandeur calculée.
    /// </summary>
    public partial class PODlgChoixFonctions : Form
    {
        #region Champs privés
        /// <summary>
        /// Keys are the listed names with placeholder arguments and are looked up again from the
        /// selected item's text, so each must be unique; Add throws on a duplicate.
        /// </summary>
        private Dictionary<string, string> m_DicoInfos = new Dictionary<string, string>();
        private PODlgParametresCapteurCalcule m_Dialog;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur de base. Utilisé pour le concepteur uniquement.
        /// </summary>
        public PODlgChoixFonctions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructeur standard.
        /// </summary>
        public PODlgChoixFonctions(PODlgParametresCapteurCalcule _boiteCalculee)
        {
            m_Dialog = _boiteCalculee;
            InitializeComponent();
        }
        #endregion

        #region Méthodes "Event"
        private void EventLoad(Object _sender, EventArgs _e)
        {
            m_DicoInfos.Add("POS(x)", "POS( nombre ) ou POS( série ) retourne le nombre si il est positif sinon il retourne 0. \nUtilisation possible avec une série de valeurs.");
            m_DicoInfos.Add("NEG(x)", "NEG( nombre ) ou NEG( série ) retourne le nombre si il est négatif sinon il retourne 0. \nUtilisation possible avec une série de valeurs.");
            m_DicoInfos.Add("CUMUL(x,y)", "CUMUL( série_abscisse, série_ordonnée ) retourne dans une série le cumul du signal décrit par série_abscisse et série ordonnée.");
            m_DicoInfos.Add("DERIV(x,y,init)", "DERIV( série_abscisse, série_ordonnée, valeur initiale ) retourne dans une série la dérivée du signal décrit par série_abscisse et série ordonnée.");
            m_DicoInfos.Add("RAC(x)", "RAC( nombre ) ou RAC( série ) retourne : \n * racine( nombre ) si nombre > 0 \n * ( - racine( -nombre ) ) si nombre < 0");
            m_DicoInfos.Add("RM(x,y,période)", "RM( série_abscisse, série_ordonnée, nombre ) retourne dans une série, le nombre de maximums du signal décrit par série_abscisse et série ordonnée pendant la période donnée. La période est exprimée en secondes.");
            m_DicoInfos.Add("HIST(x,y,période)", "HIST( série_abscisse, série_ordonnée, nombre ) retourne sous forme d'histogramme, la moyenne des valeurs de la série_ordonnée sur la période nombre. La période est exprimée en secondes.");
            m_DicoInfos.Add("MOYENNE(x, nombre de points)", "MOYENNE(x, nombre de points) retourne une série avec la moyenne des valeurs tous les 'nombres de points' ");
            string[] stockListeFonction = new string[m_DicoInfos.Keys.Count];
            m_DicoInfos.Keys.CopyTo(stockListeFonction, 0);
            m_ListBox.Items.AddRange(stockListeFonction);
            // Selecting index 0 raises EventListSelectedIndexChanged, so a description appears at
            // once.
            m_ListBox.SelectedIndex = 0;
        }

        private void EventListSelectedIndexChanged(Object _sender, EventArgs _e)
        {
            m_Infos.Text = m_DicoInfos[m_ListBox.SelectedItem.ToString()];
        }

        private void EventBtnAjouterClick(Object _sender, EventArgs _e)
        {
            // Inserts the name with its placeholders, e.g. POS(x), at the cursor of the owner's
            // formula text box.
            m_Dialog.InsereCaractereAuCurseur(m_Dialog.m_TxtFormule,m_ListBox.SelectedItem.ToString());
        }

        private void EventBtnFermerClick(Object _sender, EventArgs _e)
        {
            // Sets Cancel before closing, so the caller's ShowDialog returns Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}
