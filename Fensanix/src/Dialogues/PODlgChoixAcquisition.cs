using System;
using System.Windows.Forms;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Asked when the channels of a new acquisition already hold measurements: acquire into new
    /// series, keeping the old ones, or over the existing series. Cancel abandons the start.
    /// </summary>
    public partial class PODlgChoixAcquisition : Form
    {
        public enum E_ChoixAcquisition
        {
            AcquisitionDansNouvelleFenetre,
            AcquisitionDansFenetreCourante
        }

        // Propriétés
        public E_ChoixAcquisition Choix
        {
            get
            {
                return m_RadioNouvelleFenetre.Checked ? E_ChoixAcquisition.AcquisitionDansNouvelleFenetre : E_ChoixAcquisition.AcquisitionDansFenetreCourante;
            }
        }

        // Constructeur
        public PODlgChoixAcquisition()
        {
            InitializeComponent();
        }
    }
}
