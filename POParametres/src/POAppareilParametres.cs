namespace POParametres
{
    using System;
    using System.Text;
    using System.Drawing;
    using System.Runtime.Serialization;
    using DaltaTec;
    using BraveRen;

    /// <summary>
    /// Summary description for POAppareilParametres.
    /// </summary>
    [Serializable]
    public class POAppareilParametres : POBaseParametres
    {
        #region Méthodes publiques

        /// <summary>
        /// Constructeur 
        /// </summary>
        /// <param name="_appareil">Appareil utilisé pour la création des paramètres</param>
        public POAppareilParametres(WOAppareil _appareil)
        {
            // With no device, the name and maker are set to empty strings and no images are set.
            // The empty name is what lets GetObjectData skip its image check.
            if (_appareil == null)
            {
                m_NomAppareil = "";
                m_Constructeur = "";
                return;
            }
            // Only the name and maker are taken from the device. The two images stay null until
            // set through their properties.
            m_NomAppareil = _appareil.NomAppareil;
            m_Constructeur = _appareil.ConstructeurAppareil;
        }

        /// <summary>
        /// Constructeur par désérialisation
        /// </summary>
        /// <param name="_info">Variable de désérialisation</param>
        /// <param name="_context">Variable de contexte de désérialisation</param>
        public POAppareilParametres(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            m_NomAppareil = _info.GetString("Appareil");
            m_Constructeur = _info.GetString("Constructeur");
            // Images are read back only when a device name was saved. An empty name means none
            // were expected, and the image fields stay null.
            if (m_NomAppareil != "")
            {
                m_AppareilConnecte = (Image)_info.GetValue("ImageConnecte", typeof(Image));
                m_AppareilDeconnecte = (Image)_info.GetValue("ImageDeconnecte", typeof(Image));
            }
        }

        #region Gestion de la sérialisation
        /// <summary>
        /// Implémentation de la Méthode ISerializable pour la sérialisation
        /// </summary>
        /// <param name="_info">Variable de sérialisation</param>
        /// <param name="_context">Variable de contexte de sérialisation</param>
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            // A named device needs both images before saving. The exception is thrown before
            // anything is written to _info, including the base data.
            if (m_NomAppareil != "")
            {
                if (m_AppareilConnecte == null ||
                    m_AppareilDeconnecte == null)
                {
                    throw new InvalidOperationException();
                }
            }
            // Appel de la sauvegarde de la classe parent
            base.GetObjectData(_info, _context);

            // Sauvegarde des paramètres spécifiques
            _info.AddValue("Appareil", m_NomAppareil);
            // The key "Constructeur" is shared with the capteur class, but each type reads its own
            // stream, so the two do not clash.
            _info.AddValue("Constructeur", m_Constructeur);
            // Both images are always written, so the reader finds them whatever the name.
            _info.AddValue("ImageConnecte", m_AppareilConnecte);
            _info.AddValue("ImageDeconnecte", m_AppareilDeconnecte);

        }
        #endregion

        #endregion

        #region Propriétés publiques

        /// <summary>
        /// Nom de l'appareil
        /// </summary>
        public string NomAppareil
        {
            get
            {
                return m_NomAppareil;
            }
            set
            {
                m_NomAppareil = value;
            }
        }

        /// <summary>
        /// Constructeur de l'appareil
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
        /// Image de l'appareil connecté
        /// </summary>
        public Image AppareilConnecte
        {
            get
            {
                return m_AppareilConnecte;
            }
            set
            {
                m_AppareilConnecte = value;
            }
        }
        /// <summary>
        /// Image de l'appareil déconnecté
        /// </summary>
        public Image AppareilDeconnecte
        {
            get
            {
                return m_AppareilDeconnecte;
            }
            set
            {
                m_AppareilDeconnecte = value;
            }
        }
        #endregion

        #region Variables privées

        /// <summary>
        /// Nom de l'appareil
        /// </summary>
        private string m_NomAppareil;

        /// <summary>
        /// Constructeur de l'appareil
        /// </summary>
        private string m_Constructeur;

        /// <summary>
        /// Image de l'appareil connecté
        /// </summary>
        private Image m_AppareilConnecte;

        /// <summary>
        /// Image de l'appareil déconnecté
        /// </summary>
        private Image m_AppareilDeconnecte;
        #endregion

    }
}
