/*
 * Holds the settings of one view: its name, its type and a tab index. It writes them to
 * serialization data and reads them back, alongside what the base class stores.
 */
using System;
using System.Text;
using DaltaTec;
using System.Runtime.Serialization;

namespace Fensanix.Interfaces
{
    /// <summary>
    /// Classe décrivant les paramètres d'une vue
    /// </summary>
    [Serializable]
    public class POInterfaceVueParametres : POVersionClasse
    {
        // Attributs
        private string m_NomVue = "";
        private E_TypeVue m_TypeVue;
        /// <summary>
        /// Both shown constructors set this field, so the -1 initializer is always replaced.
        /// </summary>
        private int m_IndexOnglet = -1;

        // Accesseurs
        public string NomVue
        {
            get { return m_NomVue; }
            set { m_NomVue = value; }
        }

        public E_TypeVue TypeVue
        {
            get { return m_TypeVue; }
            set { m_TypeVue = value; }
        }

        public int IndexOnglet
        {
            get { return m_IndexOnglet; }
            set { m_IndexOnglet = value; }
        }

        // Constructeurs
        public POInterfaceVueParametres(string _nom, E_TypeVue _typeVue, int _indexOnglet)
        {
            m_NomVue = _nom;
            m_TypeVue = _typeVue;
            m_IndexOnglet = _indexOnglet;
        }

        public POInterfaceVueParametres(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            m_NomVue = _info.GetString("NomVue");
            // The enum is stored with its type and cast back on reading.
            m_TypeVue = (E_TypeVue)_info.GetValue("TypeVue", typeof(E_TypeVue));
            m_IndexOnglet = _info.GetInt32("IndexOnglet");
        }

        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);

            _info.AddValue("NomVue", m_NomVue);
            _info.AddValue("TypeVue", m_TypeVue, typeof(E_TypeVue));
            // Written through the property, which returns the same field; the keys here must match
            // those read in the deserialization constructor.
            _info.AddValue("IndexOnglet", IndexOnglet);
        }
    }
}
