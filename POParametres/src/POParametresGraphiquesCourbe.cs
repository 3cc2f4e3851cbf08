namespace POParametres
{
	using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Runtime.Serialization;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using DaltaTec;

	/// <summary>
	/// Summary description for POParametresGraphiquesCourbe.
	/// </summary>
    [Serializable]
    public class POParametresGraphiquesCourbe : POVersionClasse, ISerializable
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur par défault
        /// </summary>
        public POParametresGraphiquesCourbe()
        {
            // Defaults for a new instance: circle markers, solid lines, thickness 1, no smoothing.
            // Both colours stay Color.Empty until set; the palette in ObtientParametresDefaut sets
            // them for each slot.
            m_TypePoint = E_TypePointCourbe.Cercle;
            m_EpaisseurPoint = 1;
            m_TypeLiaison = E_TypeLiaisonCourbe.Solide;
            m_EpaisseurTrait = 1;

            m_CourbeLissee = false;
            m_TypeLissage = E_TypeLissageCourbe.Defaut;
        }

        /// <summary>
        /// Contructeur de recopie
        /// </summary>
        /// <param name="_parametres">object à recopier</param>
        public POParametresGraphiquesCourbe(POParametresGraphiquesCourbe _parametres)
        {
            // Copies field by field. Color and the enums are value types and strings are
            // immutable, so later edits to either object do not reach the other.
            m_TypePoint = _parametres.m_TypePoint;
            m_EpaisseurPoint = _parametres.m_EpaisseurPoint;
            m_TypeLiaison = _parametres.m_TypeLiaison;
            m_EpaisseurTrait = _parametres.m_EpaisseurTrait;
            m_CourbeLissee = _parametres.m_CourbeLissee;
            m_TypeLissage = _parametres.m_TypeLissage;
            m_ColorPoint = _parametres.m_ColorPoint;
            m_ColorLiaison = _parametres.m_ColorLiaison;
            m_NomAbscisse = _parametres.m_NomAbscisse;
            m_NomOrdonnee = _parametres.m_NomOrdonnee;
            m_EchelleGauche = _parametres.m_EchelleGauche;
            // Affiche is read through its property, which returns the same field as the others.
            m_Affiche = _parametres.Affiche;
        }

        /// <summary>
        /// Constructeur par désérialisation
        /// </summary>
        /// <param name="_info">Variable de désérialisation</param>
        /// <param name="_context">Variable de contexte de désérialisation</param>
        public POParametresGraphiquesCourbe(SerializationInfo _info, StreamingContext _context) : base(_info, _context)
        {
            // Every key read here must match one written in GetObjectData. A missing or renamed
            // key makes loading throw, so stored files depend on these exact names.
            m_TypePoint = (E_TypePointCourbe)_info.GetValue("TypePoint", typeof(E_TypePointCourbe));
            m_EpaisseurPoint = _info.GetInt32("EpaisseurPoint");
            // The key is "CouleurPoint" while the field is m_ColorPoint. Rename the field freely,
            // but keep the key.
            m_ColorPoint = (Color)_info.GetValue("CouleurPoint", typeof(Color));

            m_TypeLiaison = (E_TypeLiaisonCourbe)_info.GetValue("TypeLiaison", typeof(E_TypeLiaisonCourbe));
            m_EpaisseurTrait = _info.GetInt32("EpaisseurTrait");
            // The key "CouleurTrait" feeds m_ColorLiaison. Renaming it breaks files already saved.
            m_ColorLiaison = (Color)_info.GetValue("CouleurTrait", typeof(Color));

            m_CourbeLissee = _info.GetBoolean("CourbeLissee");
            m_TypeLissage = (E_TypeLissageCourbe)_info.GetValue("TypeLissage", typeof(E_TypeLissageCourbe));

            // These keys are always written, even when the value is the default empty string or
            // true.
            m_NomAbscisse = _info.GetString("NomAbscisse");
            m_NomOrdonnee = _info.GetString("NomOrdonnee");
            m_EchelleGauche = _info.GetBoolean("EchelleGauche");
            m_Affiche = _info.GetBoolean("Affiche");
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
            // Appel de la sauvegarde de la classe parent
            base.GetObjectData(_info, _context);

            // Sauvegarde des paramètres spécifiques
            _info.AddValue("TypePoint", m_TypePoint, typeof(E_TypePointCourbe));
            // Keys written here must match those read by the deserialisation constructor. Any key
            // added must be read there too, or the value is lost on reload.
            _info.AddValue("EpaisseurPoint", m_EpaisseurPoint);
            _info.AddValue("CouleurPoint", m_ColorPoint, typeof(Color));

            _info.AddValue("TypeLiaison", m_TypeLiaison, typeof(E_TypeLiaisonCourbe));
            _info.AddValue("EpaisseurTrait", m_EpaisseurTrait);
            // The line colour is stored under "CouleurTrait" to match the read side.
            _info.AddValue("CouleurTrait", m_ColorLiaison, typeof(Color));

            _info.AddValue("CourbeLissee", m_CourbeLissee);
            _info.AddValue("TypeLissage", m_TypeLissage, typeof(E_TypeLissageCourbe));

            // Names used on export. They are saved so a reloaded curve keeps its axis labels.
            _info.AddValue("NomAbscisse", m_NomAbscisse);
            _info.AddValue("NomOrdonnee", m_NomOrdonnee);
            _info.AddValue("EchelleGauche", m_EchelleGauche);
            _info.AddValue("Affiche", m_Affiche);
        }
        #endregion


        #region Propriétés publiques
        /// <summary>
        /// Type de point
        /// </summary>
        public E_TypePointCourbe TypePoint
        {
            get
            {
                return m_TypePoint;
            }
            set
            {
                m_TypePoint = value;
            }
        }

        /// <summary>
        /// Type de liaison entre les points
        /// </summary>
        public E_TypeLiaisonCourbe TypeLiaison
        {
            get
            {
                return m_TypeLiaison;
            }
            set
            {
                m_TypeLiaison = value;
            }
        }

        /// <summary>
        /// Epaisseur des points
        /// </summary>
        public int EpaisseurPoint
        {
            get
            {
                return m_EpaisseurPoint;
            }
            set
            {
                m_EpaisseurPoint = value;
            }
        }

        /// <summary>
        /// Epaisseur des lignes reliant les points
        /// </summary>
        public int EpaisseurTrait
        {
            get
            {
                return m_EpaisseurTrait;
            }
            set
            {
                m_EpaisseurTrait = value;
            }
        }

        /// <summary>
        /// Couleur des points
        /// </summary>
        public Color ColorPoint
        {
            get
            {
                return m_ColorPoint;
            }
            set
            {
                m_ColorPoint = value;
            }
        }

        /// <summary>
        /// Couleur des lignes reliant les points
        /// </summary>
        public Color ColorLiaison
        {
            get
            {
                return m_ColorLiaison;
            }
            set
            {
                m_ColorLiaison = value;
            }
        }

        /// <summary>
        /// Lissage de la courbe ?
        /// </summary>
        public bool CourbeLissee
        {
            get
            {
                return m_CourbeLissee;
            }
            set
            {
                m_CourbeLissee = value;
            }
        }

        /// <summary>
        /// Type de lissage des courbes
        /// </summary>
        public E_TypeLissageCourbe TypeLissage
        {
            get
            {
                return m_TypeLissage;
            }
            set
            {
                m_TypeLissage = value;
            }
        }


        /// <summary>
        /// Nom de l'abscisse (Pour export)
        /// </summary>
        public string NomAbscisse
        {
            get
            {
                return m_NomAbscisse;
            }
            set
            {
                m_NomAbscisse = value;
            }
        }

        /// <summary>
        /// Nom de l'ordonnée (Pour export)
        /// </summary>
        public string NomOrdonnee
        {
            get
            {
                return m_NomOrdonnee;
            }
            set
            {
                m_NomOrdonnee = value;
            }
        }

        /// <summary>
        /// Est-on sur l'échelle de gauche ou celle de droite ?
        /// </summary>
        public bool EchelleGauche
        {
            get
            {
                return m_EchelleGauche;
            }

            set
            {
                m_EchelleGauche = value;
            }
        }

        /// <summary>
        /// Affichage de la courbe 
        /// </summary>
        public bool Affiche
        {
            get
            {
                return m_Affiche;
            }

            set
            {
                m_Affiche = value;
            }
        }
        #endregion


        #region Variables privées
        /// <summary>
        /// Type de point
        /// </summary>
        private E_TypePointCourbe m_TypePoint;
        /// <summary>
        /// Type de liaison entre les points
        /// </summary>
        private E_TypeLiaisonCourbe m_TypeLiaison;
        /// <summary>
        /// Epaisseur des points
        /// </summary>
        private int m_EpaisseurPoint;
        /// <summary>
        /// Epaisseur des traits reliant les points
        /// </summary>
        private int m_EpaisseurTrait;
        /// <summary>
        /// Couleur des points
        /// </summary>
        private Color m_ColorPoint;
        /// <summary>
        /// Couleur des lignes reliant les points
        /// </summary>
        private Color m_ColorLiaison;

        /// <summary>
        /// Lissage de la courbe ?
        /// </summary>
        private bool m_CourbeLissee;

        /// <summary>
        /// Type de lissage des courbes
        /// </summary>
        private E_TypeLissageCourbe m_TypeLissage;

        /// <summary>
        /// Nom de l'abscisse sur la courbe (Pour export)
        /// </summary>
        private string m_NomAbscisse="";

        /// <summary>
        /// Nom de l'ordonnée sur la courbe (Pour export)
        /// </summary>
        private string m_NomOrdonnee = "";

        /// <summary>
        /// Est-on sur l'échelle de gauche ou celle de droite ?
        /// </summary>
        private bool m_EchelleGauche = true;

        /// <summary>
        /// Affichage de la courbe 
        /// </summary>
        private bool m_Affiche = true;

        #endregion



        #region Méthodes statiques et variables statiques
        /// <summary>
        /// Tableau des choix de graphiques
        /// </summary>
        private static List<POChoixGraphique> m_ChoixGraphiques = new List<POChoixGraphique>();

        /// <summary>
        /// Tableau des paramètres par défaut 
        /// </summary>
        private static POParametresGraphiquesCourbe[] m_ParametresParDefaut = null;

        /// <summary>
        /// Obtenir la liste des paramètres associés à la courbe
        /// </summary>
        /// <param name="_nom1">Nom complètement qualifié de la source de la courbe</param>
        /// <param name="_nom2">Nom complètement qualifié de la source de la courbe</param>
        /// <param name="_index">Index de la courbe</param>
        /// <returns>Les paramètres associés</returns>
        public static POParametresGraphiquesCourbe ObtientParametres(string _nom1, string _nom2, int _index)
        {

            // Recherche dans la liste des paramètres de graphiques sauvagardés

            foreach (POChoixGraphique _choix in m_ChoixGraphiques)
            {
                // The pair is matched by position: (abscissa, ordinate). Swapped names count as a
                // different curve. The first matching entry wins.
                if ((_choix.NomUniqueAbscisse == _nom1) && (_choix.NomUniqueOrdonnee == _nom2))
                {
                    // Once a pair is recorded, its stored slot is used and _index is ignored.
                    // Example: a first call ("A", "B", 2) records slot 2, and a later call ("A",
                    // "B", 5) still returns slot 2. The object returned is the shared palette
                    // instance, so a change made through it is seen by every curve mapped to that
                    // slot.
                    return ObtientParametresDefaut(_choix.NumeroChoixGraphique);
                }
            }
            // Paramètres non trouvés 
            POParametresGraphiquesCourbe _parametresCourbe = ObtientParametresDefaut(_index);

            // Sauvegarde des paramètres

            POChoixGraphique _Choix = new POChoixGraphique();
            // The stored number is the raw _index, not the clamped one. Clamping is redone on each
            // lookup, so index 9 is stored as 9 and shows slot 6.
            _Choix.NomUniqueAbscisse = _nom1;
            _Choix.NomUniqueOrdonnee = _nom2;
            _Choix.NumeroChoixGraphique = _index;
            // The list is static and only grows. A pair keeps its first assignment for the life of
            // the process.
            m_ChoixGraphiques.Add(_Choix);

            return _parametresCourbe;
        }
        /// <summary>
        /// Obtenir la liste des paramètres associés à la courbe
        /// </summary>
        /// <param name="_index">Index de la courbe</param>
        /// <returns>Les paramètres associés</returns>
        public static POParametresGraphiquesCourbe ObtientParametresDefaut(int _index)
        {
            // Création des paramètres par défaut si nécessaire
            if (m_ParametresParDefaut == null)
            {
                // The palette is built lazily on the first call and kept afterwards. Its size of 7
                // must match the clamp bounds 0 and 6 used below.
                m_ParametresParDefaut = new POParametresGraphiquesCourbe[7];
                // Initialisation par défaut
                for (int i = 0; i < 7; i++)
                {
                    // Each slot starts from the default constructor, so thickness, smoothing and
                    // axis settings come from there. Only marker and colours differ per slot.
                    m_ParametresParDefaut[i] = new POParametresGraphiquesCourbe();
                }
                // Slot 0 repeats the constructor's marker and line type explicitly, so every slot
                // states its full style.
                m_ParametresParDefaut[0].m_TypePoint = E_TypePointCourbe.Cercle;
                m_ParametresParDefaut[0].m_TypeLiaison = E_TypeLiaisonCourbe.Solide;
                m_ParametresParDefaut[0].m_ColorPoint = Color.Blue;
                m_ParametresParDefaut[0].m_ColorLiaison = Color.Blue;

                m_ParametresParDefaut[1].m_TypePoint = E_TypePointCourbe.Carre;
                m_ParametresParDefaut[1].m_TypeLiaison = E_TypeLiaisonCourbe.Solide;
                m_ParametresParDefaut[1].m_ColorPoint = Color.DarkRed;
                m_ParametresParDefaut[1].m_ColorLiaison = Color.DarkRed;

                m_ParametresParDefaut[2].m_TypePoint = E_TypePointCourbe.CarrePlein;
                m_ParametresParDefaut[2].m_TypeLiaison = E_TypeLiaisonCourbe.Solide;
                m_ParametresParDefaut[2].m_ColorPoint = Color.Green;
                m_ParametresParDefaut[2].m_ColorLiaison = Color.Green;

                m_ParametresParDefaut[3].m_TypePoint = E_TypePointCourbe.CroixOblique;
                m_ParametresParDefaut[3].m_TypeLiaison = E_TypeLiaisonCourbe.Solide;
                m_ParametresParDefaut[3].m_ColorPoint = Color.DarkCyan;
                m_ParametresParDefaut[3].m_ColorLiaison = Color.DarkCyan;

                m_ParametresParDefaut[4].m_TypePoint = E_TypePointCourbe.CroixDroite;
                m_ParametresParDefaut[4].m_TypeLiaison = E_TypeLiaisonCourbe.Solide;
                m_ParametresParDefaut[4].m_ColorPoint = Color.Red;
                m_ParametresParDefaut[4].m_ColorLiaison = Color.Red;

                m_ParametresParDefaut[5].m_TypePoint = E_TypePointCourbe.Disque;
                m_ParametresParDefaut[5].m_TypeLiaison = E_TypeLiaisonCourbe.Solide;
                m_ParametresParDefaut[5].m_ColorPoint = Color.DarkMagenta;
                m_ParametresParDefaut[5].m_ColorLiaison = Color.DarkMagenta;

                // Slots 5 and 6 both use the Disque marker. They differ only in colour.
                m_ParametresParDefaut[6].m_TypePoint = E_TypePointCourbe.Disque;
                m_ParametresParDefaut[6].m_TypeLiaison = E_TypeLiaisonCourbe.Solide;
                m_ParametresParDefaut[6].m_ColorPoint = Color.Black;
                m_ParametresParDefaut[6].m_ColorLiaison = Color.Black;
            }
            // Out-of-range indexes are clamped rather than rejected. Example: -3 gives slot 0
            // (blue), and 9 gives slot 6 (black), so every curve past the seventh is drawn the
            // same way.
            if (_index < 0)
            {
                return m_ParametresParDefaut[0];
            }
            if (_index > 6)
            {
                return m_ParametresParDefaut[6];
            }
            return m_ParametresParDefaut[_index];
        }
        #endregion

    }
}
