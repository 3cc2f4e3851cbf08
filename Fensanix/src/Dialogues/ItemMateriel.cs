using System.Windows.Forms;
using POIHMBaseAppareil;
using System.Drawing;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Structure stockant les informations d'un appareil
    /// </summary>
    internal struct ItemMateriel
    {
        /// <summary>
        /// Entry for one device in the hardware choice list.
        /// </summary>
        public Image Image;
        public bool Detection;
        public string NomMateriel;
        /// <summary>
        /// Name of the device maker, under this field name.
        /// </summary>
        public string Construteur;
    };
}
