using System;
using System.Windows.Forms;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Asked at the end of a manual acquisition when the document already holds measurements: add
    /// the new ones as new series, or replace the values of the existing series. Cancel inserts
    /// nothing.
    /// </summary>
    public partial class PODlgChoixInsertionDonnees : Form
    {
        public enum E_TypeChoixDonnees
        {
            Ajouter,
            Remplacer
        }

        // Propriétés
        public E_TypeChoixDonnees Choix
        {
            get { return m_RadioAjouter.Checked ? E_TypeChoixDonnees.Ajouter : E_TypeChoixDonnees.Remplacer; }
        }

        // Constructeur
        public PODlgChoixInsertionDonnees()
        {
            InitializeComponent();
        }
    }
}
