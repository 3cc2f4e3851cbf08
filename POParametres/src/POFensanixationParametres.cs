/*
 * Holds the settings of one program-computed channel: its function type, the name of the
 * associated series and an associated view, on top of the inherited button settings. A static
 * counter shared by every instance gives each newly created object a default name, and
 * deserialized objects also advance it.
 */
using System;
using System.Text;
using BraveRen;
using System.Runtime.Serialization;

namespace POParametres
{
    [Serializable]
    /// <summary>
    /// Structure renfermant les informations sur une des voies calculées par le programme
    /// </summary>
    public class POFensanixationParametres : POBoutonParametres
    {
        #region enumérations
        /// <summary>
        /// Saved as this enum, so reordering the members changes how stored function types are
        /// read.
        /// </summary>
        public enum E_TypeFensanixation { Lineaire, Affine, ExpoCroissante, ExpoDecroissante, Sinus, Polynomiale, Carree, Inverse }
        #endregion

        #region constructeurs
        public POFensanixationParametres() : base("")
        {
            // The name is taken before the increment: with the counter at 0 the first object is M0
            // and the next M1. Since reading also counts, after loading two objects in a fresh
            // process a new one is named M2.
            Nom = "M" + m_NbSimulation.ToString();
            Grandeur = new WOGArbitraire();
            m_NbSimulation++;
        }

        public POFensanixationParametres(SerializationInfo _info, StreamingContext _context) : base(_info, _context)
        {
            m_NbSimulation++;
            m_TypeFensanixation = (E_TypeFensanixation)_info.GetValue("TypeFensanixation", typeof(E_TypeFensanixation));
            m_NomSerieAssocciee = _info.GetString("NomSerieAssociee");
            m_VueAssociee = _info.GetString("VueAssociee");
        }
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("TypeFensanixation", m_TypeFensanixation, typeof(E_TypeFensanixation));
            _info.AddValue("NomSerieAssociee", m_NomSerieAssocciee);
            _info.AddValue("VueAssociee", m_VueAssociee);
        }
        #endregion

        #region membres
        private static int m_NbSimulation;
        private E_TypeFensanixation m_TypeFensanixation;
        private String m_NomSerieAssocciee = "";        
        private string m_VueAssociee = "";
        #endregion


        #region Propriété
        public E_TypeFensanixation TypeFensanixation { get { return m_TypeFensanixation; } set { m_TypeFensanixation = value; } }
        public string NomSerieAssocciee { get { return m_NomSerieAssocciee; } set { m_NomSerieAssocciee = value; } }        
        public string VueAssociee { get { return m_VueAssociee; } set { m_VueAssociee = value; } }        
        #endregion        
    }
}
