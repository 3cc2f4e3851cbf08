using System;
using System.Text;
using System.Runtime.Serialization;

namespace POParametres
{
    /// <summary>
    /// Root of the settings chain; each subclass calls base first in both serialization directions
    /// so the version and name are handled before its own entries.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Classe renfermant un minimum de paramètres pour tout élément configurable dans le programme. Les autres classes de paramètres devront hériter de celle ci.
    /// </summary>
    public class POBaseParametres : DaltaTec.POVersionClasse , ISerializable 
    {
        #region Constructeur 
        public POBaseParametres() { }
        public POBaseParametres(string _nom)
        {
            m_Nom = _nom;
        }
        /// <summary>
        /// Reads the name after the base has restored the version information.
        /// </summary>
        public POBaseParametres(SerializationInfo _info, StreamingContext _context) : base(_info,_context)
        {
            m_Nom = _info.GetString("Nom");
        }

        #endregion

        #region propriétes
        /// <summary>
        /// Starts empty rather than null, so a default instance serializes a string.
        /// </summary>
        private string m_Nom = "";
        public string Nom
        {
            get { return m_Nom; }
            set { m_Nom = value; }
        }
        #endregion        

        #region ISerializable Members
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("Nom", m_Nom);
        }

        #endregion
       
    }
}
