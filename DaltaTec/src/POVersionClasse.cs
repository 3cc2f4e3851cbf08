using System;
using System.Runtime.Serialization;


namespace DaltaTec
{
    // Classe de base pour les classes évolutives

    [Serializable]
    public class POVersionClasse : ISerializable
    {
        // Numéro de version de la structure après lecture
        protected int m_VersionFichier = 1;

        // Numéro de version de la strucutre en cours
        protected int m_VersionEnCours = 1;

        public POVersionClasse()
        {
        }

        // Constructeur de désérialisation; stock la version de la structure en lecture
        public POVersionClasse(SerializationInfo _info, StreamingContext _context)
        {
            try
            {
                // A saved file with no "Version" entry throws SerializationException and is read
                // as version 1.
                m_VersionFichier = _info.GetInt32("Version");
            }
            catch (SerializationException)
            {
                m_VersionFichier = 1; // La version n'est pas définie
            }
        }

        // Méthode de sérialisation appelée par le serializer
        public virtual void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            // Writes the current structure version, so that after a later read
            // MetAJourApresLecture can compare m_VersionFichier with m_VersionEnCours and upgrade.
            _info.AddValue("Version", m_VersionEnCours);
        }

        // Méthode appelée après la désérialisation
        public virtual void MetAJourApresLecture()
        {
        }

    }
}
