using System;
using System.Windows.Forms;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// About box: the program's name, its version and whether a licence is present. Without a
    /// licence the program runs in its Light mode. The box only shows this state.
    /// </summary>
    public partial class PODlgAPropos : Form
    {
        // Constructeur
        public PODlgAPropos(bool _licencePresente, string _numeroVersion)
        {
            InitializeComponent();
            m_LblNom.Text = _licencePresente ? "Fensanix" : "Fensanix Light";
            m_LblVersion.Text = "Version " + _numeroVersion;
            m_LblLicence.Text = _licencePresente ? "Licence présente : version complète." : "Aucune licence : fonctionnement en mode Light.";
        }
    }
}
