using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

namespace BraveRen
{
    //Un conteneur de parametres attaches a un appareil (generique)
    [Serializable()]
    public class WOConfigurationAppareil : ISerializable
    {
        #region Constructeurs
        public WOConfigurationAppareil() 
        {
            m_Parametres = new Dictionary<string, object>();
        }
        #endregion

        #region Serialisation

        /// <summary>
        /// Constructeur pour deserialisation
        /// </summary>
        public WOConfigurationAppareil(SerializationInfo _info, StreamingContext _context)
        {
            // Reads the keys by index, then each key's type and value, under the names
            // GetObjectData writes.
            int Nombre = _info.GetInt32("Nombre");
            m_Parametres = new Dictionary<string, object>();
            for (int i = 0; i < Nombre; i++)
            {
                string key = _info.GetString("valeur" + i.ToString());
                E_TypeData type = (E_TypeData)_info.GetValue(key + "type", typeof(E_TypeData));
                // Only the four listed types are restored. Any other type written in the stream
                // is skipped.
                switch (type)
                {
                    case E_TypeData.Boolean:
                        this.AjouteParametre(key, _info.GetBoolean(key + "valeur"));
                        break;
                    case E_TypeData.String:
                        this.AjouteParametre(key, _info.GetString(key + "valeur"));
                        break;
                    case E_TypeData.Integer:
                        this.AjouteParametre(key, _info.GetInt32(key + "valeur"));
                        break;
                    case E_TypeData.Float:
                        this.AjouteParametre(key, _info.GetSingle(key + "valeur"));
                        break;
                }
            }
        }

        /// <summary>
        /// Enregistrement avant serialisation
        /// </summary>
        public virtual void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            // The count includes every parameter, although only bool, string, int and float
            // entries are written below.
            _info.AddValue("Nombre", m_Parametres.Count);
            // The keys are copied to a list so that index i maps to a key, matching the "valeur"+i
            // names read back on load.
            List<string> CleList = new List<string>(m_Parametres.Keys);
            for (int i = 0; i < m_Parametres.Count; i++)
            {
                _info.AddValue("valeur" + i.ToString(), CleList[i]);
                // Values of any other type write no type or value entry, so reading them back on
                // load fails for lack of a type entry.
                if (m_Parametres[CleList[i]] is bool)//l'objet est un bool
                {
                    _info.AddValue(CleList[i] + "type", E_TypeData.Boolean);
                    _info.AddValue(CleList[i] + "valeur", (bool)m_Parametres[CleList[i]]);
                }
                else if (m_Parametres[CleList[i]] is string)//l'objet est un string
                {
                    _info.AddValue(CleList[i] + "type", E_TypeData.String);
                    _info.AddValue(CleList[i] + "valeur", (string)m_Parametres[CleList[i]]);
                }
                else if (m_Parametres[CleList[i]] is int)//l'objet est un int
                {
                    _info.AddValue(CleList[i] + "type", E_TypeData.Integer);
                    _info.AddValue(CleList[i] + "valeur", (int)m_Parametres[CleList[i]]);
                }
                else if (m_Parametres[CleList[i]] is float)//l'objet est un float
                {
                    _info.AddValue(CleList[i] + "type", E_TypeData.Float);
                    _info.AddValue(CleList[i] + "valeur", (float)m_Parametres[CleList[i]]);
                }
            }
        }
        #endregion

        #region Types deramilitation generique
        private enum E_TypeData { Boolean, Integer, String, Float };
        #endregion

        #region Methodes
        /// <summary>
        /// Refuses a duplicate name and returns false, leaving the existing value unchanged.
        /// </summary>
        private bool AjouteParametre(string _nomParametre, object _valeur)
        {
            if (!m_Parametres.ContainsKey(_nomParametre))
            {
                m_Parametres.Add(_nomParametre, _valeur);
                return true;
            }
            else return false;
            
        }

        public bool AjouteParametre(string _nomParametre, int _valeur)
        {
            return AjouteParametre(_nomParametre, (object)_valeur);
        }

        public bool AjouteParametre(string _nomParametre, float _valeur)
        {
            return AjouteParametre(_nomParametre, (object)_valeur);
        }

        public bool AjouteParametre(string _nomParametre, bool _valeur)
        {
            return AjouteParametre(_nomParametre, (object)_valeur);
        }

        public bool AjouteParametre(string _nomParametre, string _valeur)
        {
            return AjouteParametre(_nomParametre, (object)_valeur);
        }

        /// <summary>
        /// Méthodes qui renvoie la valeur du paramètre dans un int
        /// </summary>
        /// <param name="_nomParametre">le nom du paramètre</param>
        /// <param name="_valeur">la valeur récupérée</param>
        /// <returns></returns>
        public bool GetValeur(string _nomParametre, ref int _valeur)
        {
            object valeur;
            bool temp = m_Parametres.TryGetValue(_nomParametre, out valeur);
            if (temp)
            {
                // The unboxing cast requires the stored value to be exactly an int; any other type
                // throws InvalidCastException.
                _valeur = (int)valeur;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        ///  Méthodes qui renvoie la valeur du paramètre dans un bool
        /// </summary>
        /// <param name="_nomParametre">le nom du paramètre</param>
        /// <param name="_valeur">la valeur récupérée</param>
        /// <returns></returns>
        public bool GetValeur(string _nomParametre, ref bool _valeur)
        {
            object valeur;
            bool temp = m_Parametres.TryGetValue(_nomParametre, out valeur);
            if (temp)
            {
                _valeur = (bool)valeur;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        ///  Méthodes qui renvoie la valeur du paramètre dans un float
        /// </summary>
        /// <param name="_nomParametre">le nom du paramètre</param>
        /// <param name="_valeur">la valeur récupérée</param>
        /// <returns></returns>
        public bool GetValeur(string _nomParametre, ref float _valeur)
        {
            object valeur;
            bool temp = m_Parametres.TryGetValue(_nomParametre, out valeur);
            if (temp)
            {
                // It must be a boxed float; an int stored under this name throws here.
                _valeur = (float)valeur;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        ///  Méthodes qui renvoie la valeur du paramètre dans un string
        /// </summary>
        /// <param name="_nomParametre">le nom du paramètre</param>
        /// <param name="_valeur">la valeur récupérée</param>
        /// <returns></returns>
        public bool GetValeur(string _nomParametre, ref string _valeur)
        {
            object valeur;
            bool temp = m_Parametres.TryGetValue(_nomParametre, out valeur);
            if (temp)
            {
                _valeur = (string)valeur;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Méthode qui change la valeur d'un paramètre
        /// </summary>
        /// <param name="_nomParametre">le nom du paramètre</param>
        /// <param name="_valeur">la nouvelle valeur</param>
        /// <returns></returns>
        public bool SetValeur(string _nomParametre, object _valeur)
        {
            // Only replaces an existing parameter. An unknown name returns false and adds nothing,
            // and the new value may be of any type.
            if (m_Parametres.Remove(_nomParametre))
            {
                m_Parametres.Add(_nomParametre, _valeur);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Méthodes qui change la valeur du paramètre dans un int
        /// </summary>
        /// <param name="_nomParametre">le nom du paramètre</param>
        /// <param name="_valeur">la nouvelle valeur</param>
        /// <returns></returns>
        public bool SetValeur(string _nomParametre, int _valeur)
        {
            return SetValeur(_nomParametre, (object)_valeur);
        }

        /// <summary>
        /// Méthodes qui change la valeur du paramètre dans un bool
        /// </summary>
        /// <param name="_nomParametre">le nom du paramètre</param>
        /// <param name="_valeur">la nouvelle valeur</param>
        /// <returns></returns>
        public bool SetValeur(string _nomParametre, bool _valeur)
        {
            return SetValeur(_nomParametre, (object)_valeur);
        }

        /// <summary>
        /// Méthodes qui change la valeur du paramètre dans un float
        /// </summary>
        /// <param name="_nomParametre">le nom du paramètre</param>
        /// <param name="_valeur">la nouvelle valeur</param>
        /// <returns></returns>
        public bool SetValeur(string _nomParametre, float _valeur)
        {
            return SetValeur(_nomParametre, (object)_valeur);
        }

        /// <summary>
        /// Méthodes qui change la valeur du paramètre dans un string
        /// </summary>
        /// <param name="_nomParametre">le nom du paramètre</param>
        /// <param name="_valeur">la nouvelle valeur</param>
        /// <returns></returns>
        public bool SetValeur(string _nomParametre, string _valeur)
        {
            return SetValeur(_nomParametre, (object)_valeur);
        }

        #endregion

        private Dictionary<string, object> m_Parametres;
    }
}
