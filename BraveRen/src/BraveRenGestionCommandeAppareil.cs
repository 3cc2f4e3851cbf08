using System;
using System.IO.Ports;

namespace BraveRen
{
    /// <summary>
    /// Classe de base de toutes les commandes envoyees a un appareil
    /// </summary>
    public class WOCommande
    {
        /// <summary>
        /// Tableau d'octets contenant la commande destinee a l'appareil pour un envoi direct
        /// par le port serie, sans etre convertie en chaine de caracteres
        /// </summary>
        protected byte[] m_CommandeByte;

        /// <summary>
        /// Set and read only by code outside this class; nothing here sets it.
        /// </summary>
        private bool m_CommandeTermineePrematurement;

        /// <summary>
        /// Accesseur (lecture seule) pour le champ m_Commande
        /// </summary>
        public string Commande
        {
            get { return m_Commande; }
        }
        /// <summary>
        /// Accesseur (lecture seule) pour le champ m_CommandeByte
        /// </summary>
        public byte[] CommandeByte
        {
            // Returns the stored array itself, so changes made by the caller alter the command.
            get { return m_CommandeByte; }
        }
        
        /// <summary>
        /// Accesseur (lecture/ecriture) pour la valeur m_CommandeTermineePrematurement 
        /// </summary>
        public bool CommandeTermineePrematurement
        {
            set { m_CommandeTermineePrematurement = value; }
            get { return m_CommandeTermineePrematurement; }
        }
        
        /// <summary>
        /// Chaine de caracteres destinee a l'envoi a l'appareil, sous reserve
        /// que l'appareil soit autodetectable
        /// </summary>
        protected string m_Commande = "";

        /// <summary>
        /// Constructeur de base de la classe
        /// </summary>
        public WOCommande()
        {
        }

        /// <summary>
        /// Constructeur de la classe utilisant les chaines de caracteres
        /// </summary>
        /// <param name="_commande"> Chaine de caracteres destinee a l'appareil</param>
        public WOCommande(string _commande)
        {
            // Rejects only the empty string. A null string passes the test and is stored, which
            // leaves m_Commande null.
            if (_commande != "")
            {
                m_Commande = _commande;
            }
            else
            {
                // Throws ArgumentException for "".
                throw new System.ArgumentException("Chaîne de commande invalide car égale à \"\"");
            }
        }

        /// <summary>
        /// Constructeur de la classe utilisant les tableaux d'octets
        /// </summary>
        /// <param name="_commande"> Tableau d'octets destine a l'appareil, a utiliser
        /// lorsqu'il n'y a pas besoin de formatter sa commande en une chaine de
        /// caracteres</param>
        public WOCommande(byte[] _commande)
        {
            // A null array is rejected; an empty array is accepted.
            if (_commande == null)
            {
                throw new System.ArgumentNullException();
            }
            // Keeps the caller's array without copying. m_Commande stays "", so EnvoieCommande
            // takes the byte path.
            m_CommandeByte = _commande;
        }
        
        /// <summary>
        /// Affichage de la commande sous une forme conviviale pour
        /// l'utilisateur
        /// </summary>
        public override string ToString()
        {
            // The string form comes first; the byte form is shown only when m_Commande is "".
            if (m_Commande != "") return m_Commande;

            string _str = "";
            // The default constructor leaves both forms unset, so that command displays as an
            // empty string.
            if (m_CommandeByte == null) return "";

            for (int i = 0; i < m_CommandeByte.Length; i++)
            {
                // Each byte is shown in decimal followed by a space, for example {2, 65} gives
                // "<2> <65> ".
                _str = _str + String.Format("<{0}> ", m_CommandeByte[i]);
            }

            return _str;
        }
    }

    // Classe destinée à être surchargée pour les appareils complexes
    public class WOCommandeEtRetour : WOCommande
    {
        #region Gestion du traitement de la commande
        /// <summary>
        /// Declaration du delegue pour le traitement de la commande
        /// </summary>
        /// <param name="_commande">La commande qui vient d'etre traitee</param>
        /// <param name="_strRetour">Le resultat de la commande sous la forme d'une chaine de caractere</param>
        /// <param name="_byteRetour">Le resultat de la commande sous la forme d'un tableau d'octets</param>
        public delegate void DelegueTraitementHandler(WOCommande _commande, string _strRetour, byte[] _byteRetour);

        /// <summary>
        /// Variable membre liee au delegue. POur accroître les performances, seulement un delegue local.
        /// </summary>
        public DelegueTraitementHandler m_Traitement;
        #endregion

        #region Variables et accesseurs
        /// <summary>
        /// Variable membre contenant la reference de l'appareil auquel est destine la commande
        /// </summary>
        protected WOAppareil m_Appareil;

        /// <summary>
        /// Variable membre contenant le nombre d'octets que l'on sait retourner par l'appareil pour
        /// cette commande, si l'appareil a la bonne reconnaissance
        /// </summary>
        protected long m_NbByteRetourPrevu;

        /// <summary>
        /// Variable membre contenant le nombre d'octets reellement retournes par l'appareil lors de l'execution
        /// de cette commande
        /// </summary>
        protected long m_NbByteRetourEffectif;

        /// <summary>
        /// Variable membre contenant le resultat en octets de l'execution de la commande
        /// </summary>
        protected byte[] m_ByteRetour;

        /// <summary>
        /// Variable membre contenant le resultat en chaine de caracteres de l'execution de la commande
        /// </summary>
        protected string m_StrRetour = "";

        /// <summary>
        /// Variable membre contenant le nombre d'octets sur lequel le traitement de la commande porte
        /// </summary>
        protected Int64 m_NombreByteTraitement = 0;

        /// <summary>
        /// Variable membre contenant le nombre de caractere sur lequel le traitement de la commande porte
        /// </summary>
        protected Int64 m_NombreCaractereTraitement = 0;

        /// <summary>
        /// Accesseur (lecture ecriture) pour le resultat de la commande sous forme de chaine de caracteres
        /// </summary>
        public string StrRetour
        {
            get { return m_StrRetour; }
            set { m_StrRetour = value; }
        }

        /// <summary>
        /// Accesseur (lecture ecriture) pour le resultat de la commande sous forme de tableau d'octets
        /// </summary>
        public byte[] ByteRetour
        {
            get { return m_ByteRetour; }
            set { m_ByteRetour = value; }
        }

        /// <summary>
        /// Accesseur (lecture seule) pour le nombre d'octets precedemment determines a partie de la reconnaissance de l'appareil
        /// </summary>
        public Int64 NbByteRetourPrevu
        {
            get { return m_NbByteRetourPrevu; }
        }

        /// <summary>
        /// Accesseur (lecture ecriture) pour le nombre d'octets obtenus suite a l'execution de la commande
        /// </summary>
        public Int64 NbByteRetourEffectif
        {
            get { return m_NbByteRetourEffectif; }
            set { m_NbByteRetourEffectif = value; }
        }

        /// <summary>
        /// Accesseur (lecture seule) pour le nombre d'octets sur lequel le traitement de la commande porte quand il est a faire
        /// </summary>
        public Int64 NbByteTraitement
        {
            get { return m_NombreByteTraitement; }
        }

        /// <summary>
        /// Accesseur (lecture seule) pour le nombre de caractere sur lequel le traitement de la commande porte quand il est a faire
        /// </summary>
        public Int64 NbCaractereTraitement
        {
            get { return m_NombreCaractereTraitement; }
        }
        #endregion

        #region Method

        /// <summary>
        /// Constructeur de la classe. Cette commande sert à vérifier que l'appareil est correctement branché et qu'il
        /// répond à la némotechnie attendue.
        /// </summary>
        /// <param name="_commande">Chaine de caractere correspondant à la commande à envoyer à l'appareil.</param>
        /// <param name="_appareil">Référence sur l'appareil auquel est destinee la commande</param>
        /// <param name="_nbByteRetourPrevu">Nombre d'octets devant etre retournes par la commande si l'appareil a ete
        /// correctement reconnu</param>
        /// <param name="_nbByteTraitement">Nombre d'octets sur lequel le traitement de la réponse doit porter pour
        /// verifier qu'il s'aagitt bien de l'appareil.</param>
        /// <param name="_nbCaractereTraitement">Nombre de caractères sur lequel le traiter de la réponse doit porter pour
        /// vérifier qu'il s'aagitt bien de l'appareil.</param>
        public WOCommandeEtRetour(string _commande, WOAppareil _appareil, Int64 _nbByteRetourPrevu, Int64 _nbByteTraitement, Int64 _nbCaractereTraitement)
            : base(_commande)
        {
            // Kept even when it is 0 or negative; in that case no reply buffer is allocated and
            // ByteRetour stays null.
            m_NbByteRetourPrevu = _nbByteRetourPrevu;
            if (_nbByteRetourPrevu > 0)
            {
                m_ByteRetour = new byte[_nbByteRetourPrevu];
            }
            // Checked after the buffer is allocated, so a null device still throws
            // ArgumentException, not ArgumentNullException.
            if (_appareil == null)
            {
                throw new System.ArgumentException("Référence appareil nulle impossible");
            }
            // If both counts are 0, ExecuteCommandeAvecRetour processes the reply right after
            // reading it.
            m_NombreByteTraitement = _nbByteTraitement;
            m_NombreCaractereTraitement = _nbCaractereTraitement;
            m_Appareil = _appareil;
        }

        /// <summary>
        /// Constructeur de la classe. Cette commande sert à vérifier que l'appareil est correctement branché et qu'il
        /// répond à la némotechnie attendue.
        /// </summary>
        /// <param name="_commande">Tableau d'octets correspondant à la commande à envoyer à l'appareil.</param>
        /// <param name="_appareil">Référence sur l'appareil auquel est destinee la commande</param>
        /// <param name="_nbByteRetourPrevu">Nombre d'octets devant etre retournes par la commande si l'appareil a ete
        /// correctement reconnu</param>
        /// <param name="_nbByteTraitement">Nombre d'octets sur lequel le traitement de la réponse doit porter pour
        /// vérifier qu'il s'aagitt bien de l'appareil.</param>
        /// <param name="_nbCaractereTraitement">Nombre de caractères sur lequel le traiter de la réponse doit porter pour
        /// vérifier qu'il s'aagitt bien de l'appareil.</param>
        public WOCommandeEtRetour(byte[] _commande, WOAppareil _appareil, Int64 _nbByteRetourPrevu, Int64 _nbByteTraitement, Int64 _nbCaractereTraitement)
            : base(_commande)
        {
            // Same rules as the string constructor: no buffer is allocated when the count is 0 or
            // less.
            m_NbByteRetourPrevu = _nbByteRetourPrevu;
            if (_nbByteRetourPrevu > 0)
            {
                m_ByteRetour = new byte[_nbByteRetourPrevu];
            }
            // The null byte array has already been rejected by the base constructor before this
            // check.
            if (_appareil == null)
            {
                throw new System.ArgumentException("Référence appareil nulle impossible");
            }
            m_NombreByteTraitement = _nbByteTraitement;
            m_NombreCaractereTraitement = _nbCaractereTraitement;
            m_Appareil = _appareil;
        }
        
        /// <summary>
        /// Méthode protégée virtuelle pour traiter le résultat renvoyé par une commande.
        /// </summary>
        protected virtual void Traitement()
        {

        }

        /// <summary>
        /// Methode publique pour verifier le resultat de retour d'une commande.
        /// </summary>
        /// <remarks>
        /// Cette méthode appelle soit une méthode virtuelle traitant tout ce qui relève de la commande considérée, 
        /// soit directement le delegue m_Traitement surchargé suivant les besoins.
        /// </remarks>
        public void TraitementCommande()
        {
            // Traitement directement par un delegue, si la classe dervie de WOCommande
            // n'a pas utilise le traitement virtuel par la methode Traitement()
            if (m_Traitement != null)
            {
                // When the delegate is set, the virtual Traitement is not called at all.
                m_Traitement(this, m_StrRetour, m_ByteRetour);
            }
            else
            {
                // The base Traitement does nothing, so a command with neither an override nor a
                // delegate ignores its reply.
                Traitement();
            }
        }

        #endregion
    }
}
