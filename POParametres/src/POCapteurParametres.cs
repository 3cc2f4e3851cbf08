namespace POParametres
{
    using System;
    using System.Text;
    using System.Runtime.Serialization;
    using BraveRen;

    /// <summary>
    /// Summary description for POCapteurParametres.
    /// </summary>
    [Serializable]
    public class POCapteurParametres : POBaseParametres
    {
        #region Constructeurs
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public POCapteurParametres()
            : base()
        {
        }

        /// <summary>
        /// Constructeur à partir d'un capteur
        /// </summary>
        /// <param name="_capteur">Capteur utilisé pour la création des paramètres</param>
        public POCapteurParametres(BraveRenCapteur _capteur)
            : base(_capteur.NomCapteur)
        {
            // The name goes to the base class and is also kept in m_NomCapteur, which is saved
            // under its own key.
            m_Constructeur = _capteur.ConstructeurCapteur;
            // These values are copied once at creation. Later changes to the sensor are not
            // reflected here.
            m_TypeCapteur = _capteur.TypeCapteur;
            m_TypeMesure = _capteur.TypeMesure;
            m_NomCapteur = _capteur.NomCapteur;
            
            // Cas des capteurs station
            if (_capteur is BraveRenCapteurStation) 
            {
                // Only station sensors carry a connection number. Other sensors keep the initial
                // value -1.
                m_NumeroConnexion = ((BraveRenCapteurStation)_capteur).NumeroConnexion;
            }
        }

        /// <summary>
        /// Constructeur par désérialisation
        /// </summary>
        /// <param name="_info">Variable de désérialisation</param>
        /// <param name="_context">Variable de contexte de désérialisation</param>
        public POCapteurParametres(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            m_Constructeur = _info.GetString("Constructeur");
            // The sensor type is an enum nested in BraveRenCapteur and is stored by value.
            // Reordering that enum changes how saved files load.
            m_TypeCapteur = (BraveRenCapteur.E_TypeCapteur)_info.GetValue("TypeCapteur", typeof(BraveRenCapteur.E_TypeCapteur));
            m_TypeMesure = _info.GetString("TypeMesure");
            // NumeroConnexion is always present in the stream, saved as -1 for sensors that are
            // not station sensors.
            m_NumeroConnexion = _info.GetInt32("NumeroConnexion");
            m_NomCapteur = _info.GetString("NomCapteur");
            // NombreEntree is saved from version 2 on; older files keep 0.
            if (m_VersionFichier > 1)
                m_NombreEntree = _info.GetInt32("NombreEntree");
        }

        #endregion
        
        #region Gestion de la sérialisation
        /// <summary>
        /// Implémentation de la Méthode ISerializable pour la sérialisation
        /// </summary>
        /// <param name="_info">Variable de sérialisation</param>
        /// <param name="_context">Variable de contexte de sérialisation</param>
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            // Every save is marked version 2, the first with NombreEntree.
            m_VersionEnCours = 2;
            // Appel de la sauvegarde de la classe parent
            base.GetObjectData(_info, _context);
         
            // Sauvegarde des paramètres spécifiques
            _info.AddValue("Constructeur", m_Constructeur);
            // Keys must match the deserialisation constructor exactly.
            _info.AddValue("TypeCapteur", m_TypeCapteur);
            _info.AddValue("TypeMesure", m_TypeMesure);
            _info.AddValue("NomCapteur", m_NomCapteur);
            _info.AddValue("NumeroConnexion", m_NumeroConnexion);
            _info.AddValue("NombreEntree", m_NombreEntree);
        }
        #endregion

        #region Propriétés publiques

        /// <summary>
        /// Constructeur des capteurs
        /// </summary>
        public string Constructeur
        {
            get
            {
                return m_Constructeur;
            }

            set
            {
                m_Constructeur = value;
            }
        }
        /// <summary>
        /// Type du capteur
        /// </summary>
        public BraveRenCapteur.E_TypeCapteur TypeCapteur
        {
            get
            {
                return m_TypeCapteur;
            }

            set
            {
                m_TypeCapteur = value;
            }
        }

        /// <summary>
        /// Type de mesure du capteur
        /// </summary>
        public string TypeMesure
        {
            get
            {
                return m_TypeMesure;
            }

            set
            {
                m_TypeMesure = value;
            }
        }
        /// <summary>
        /// Nombre d'entrée du capteur
        /// </summary>
        public int NombreEntree
        {
            get
            {
                return m_NombreEntree;
            }

            set
            {
                m_NombreEntree = value;
            }
        }

        /// <summary>
        /// Numéro de connexion du capteur de station
        /// </summary>
        public int NumeroConnexion
        {
            get
            {
                return m_NumeroConnexion;
            }
            set
            {
                m_NumeroConnexion = value;
            }
        }

        /// <summary>
        /// Nom du capteur
        /// </summary>
        public string NomCapteur
        {
            get
            {
                return m_NomCapteur;
            }

            set
            {
                m_NomCapteur = value;
            }
        }
        #endregion

        #region Variables privées
        /// <summary>
        /// Constructeur 
        /// </summary>
        private string m_Constructeur="";

        /// <summary>
        /// Type du capteur
        /// </summary>
        private BraveRenCapteur.E_TypeCapteur m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Autre;

        /// <summary>
        /// Type de mesure du capteur
        /// </summary>
        private string m_TypeMesure="";

        /// <summary>
        /// Nombre d'entrée du capteur
        /// </summary>
        private int m_NombreEntree;

        /// <summary>
        /// Numéro de connexion du capteur de station
        /// </summary>
        private int m_NumeroConnexion = -1;

        /// <summary>
        /// Nom du capteur
        /// </summary>
        private string m_NomCapteur = "";
        
        #endregion
    }
}
