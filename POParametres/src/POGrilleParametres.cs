namespace POParametres
{
    using System;
    using DaltaTec;
    using System.Runtime.Serialization;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Summary description for POGrilleParametres.
    /// </summary>
    [Serializable]
    public class POGrilleParametres : POVersionClasse
    {
        #region Constructeurs

        /// <summary>
        /// Relies on the field initialisers: LightSteelBlue background, SteelBlue grid, grid shown
        /// on the left axis and the abscissa, not on the right. The grid background is shown, and
        /// the style is DashStyle.Solid because that is the enum's zero value.
        /// </summary>
        public POGrilleParametres()
        {
        }

        /// <summary>
        /// Constructeur par désérialisation
        /// </summary>
        /// <param name="_info">Variable de désérialisation</param>
        /// <param name="_context">Variable de contexte de désérialisation</param>
        public POGrilleParametres(SerializationInfo _info, StreamingContext _context) : base(_info, _context)
        {
            // Reads back the seven keys written by GetObjectData. Every key must be present in the
            // stream, or loading throws.
            m_CouleurFond = (Color)_info.GetValue("CouleurFond", typeof(Color));
            m_CouleurGrille = (Color)_info.GetValue("CouleurGrille", typeof(Color));
            m_AfficheAbscisse = _info.GetBoolean("AfficheAbscisse");
            m_AfficheDroite= _info.GetBoolean("AfficheDroite");
            m_AfficheFondGrille = _info.GetBoolean("AfficheFondGrille");
            m_AfficheGauche= _info.GetBoolean("AfficheGauche");
            // DashStyle is a System.Drawing enum and is stored by its value, so the stored style
            // depends on that enum's numbering.
            m_StyleGrille = (DashStyle)_info.GetValue("StyleGrille", typeof(DashStyle));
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
            _info.AddValue("CouleurFond", m_CouleurFond);
            // Key names must match the deserialisation constructor. The order of AddValue calls
            // does not matter, because values are looked up by name.
            _info.AddValue("CouleurGrille", m_CouleurGrille);
            _info.AddValue("AfficheAbscisse", m_AfficheAbscisse);
            _info.AddValue("AfficheDroite", m_AfficheDroite);
            _info.AddValue("AfficheFondGrille", m_AfficheFondGrille);
            _info.AddValue("AfficheGauche", m_AfficheGauche);
            _info.AddValue("StyleGrille", m_StyleGrille);

        }
        #endregion


        #region Propriétés publiques

        /// <summary>
        /// Couleur de fond
        /// </summary>
        public Color CouleurFond
        {
            get
            {
                return m_CouleurFond;
            }
            set
            {
                m_CouleurFond = value;
            }
        }
        /// <summary>
        /// Couleur de la grille
        /// </summary>
        public Color CouleurGrille
        {
            get
            {
                return m_CouleurGrille;
            }

            set
            {
                m_CouleurGrille = value;
            }
        }
        /// <summary>
        /// Style graphique de la grille
        /// </summary>
        public DashStyle StyleGrille
        {
            get
            {
                return m_StyleGrille;
            }

            set
            {
                m_StyleGrille = value;
            }
        }
        /// <summary>
        /// Affichage de la grille sur l'axe de gauche ?
        /// </summary>
        public bool AfficheGauche
        {
            get
            {
                return m_AfficheGauche;
            }

            set
            {
                m_AfficheGauche = value;
            }
        }
        /// <summary>
        /// Affichage de la grille sur l'axe des abscisse ?
        /// </summary>
        public bool AfficheAbscisse
        {
            get
            {
                return m_AfficheAbscisse;
            }

            set
            {
                m_AfficheAbscisse = value;
            }
        }
        /// <summary>
        /// Affichage de la grille sur l'axe de droite ?
        /// </summary>
        public bool AfficheDroite
        {
            get
            {
                return m_AfficheDroite;
            }

            set
            {
                m_AfficheDroite = value;
            }
        }
        /// <summary>
        /// Affichage du fond de la grille
        /// </summary>
        public bool AfficheFondGrille
        {
            get
            {
                return m_AfficheFondGrille;
            }
            set
            {
                m_AfficheFondGrille = value;
            }
        }
        #endregion


        #region Variables privées
        /// <summary>
        /// Couleur de fond du graphique
        /// </summary>
        private Color m_CouleurFond = System.Drawing.Color.LightSteelBlue;

        /// <summary>
        /// Couleur de la grille des axes
        /// </summary>
        private Color m_CouleurGrille = System.Drawing.Color.SteelBlue;

        /// <summary>
        /// afficher des graduations sur l'axe de gauche 
        /// </summary>
        private bool m_AfficheGauche = true;

        /// <summary>
        /// afficher des graduations sur l'axe des abscisses
        /// </summary>
        private bool m_AfficheAbscisse = true;

        /// <summary>
        /// afficher des graduations sur l'axe de droite
        /// </summary>
        private bool m_AfficheDroite;

        /// <summary>
        /// Affichage du fond de la grille
        /// </summary>
        private bool m_AfficheFondGrille = true;

        /// <summary>
        /// Style graphique de la grille
        /// </summary>
        private DashStyle m_StyleGrille;


        #endregion
    }
}
