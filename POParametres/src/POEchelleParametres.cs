/*
 * Describes one graph scale: whether it is shown and computed automatically, its minimum, maximum
 * and graduation step, logarithmic display, colour, placement and an orthonormal flag. It is saved
 * through GetObjectData and rebuilt by the serialization constructor, which reads Orthonorme only
 * from data at a file version above 1. A copy constructor duplicates every setting, while
 * RecopieParametresPourRepereOrthonorme takes only the range and graduation from another scale.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace POParametres
{
    // Paramètres d'une echelle

    [Serializable]
    public class POEchelleParametres : DaltaTec.POVersionClasse
    {
        // Structure renfermant les paramètres d'une echelle
        public POEchelleParametres()
        {
            // Sets the inherited current version to 2; Orthonorme, always written by
            // GetObjectData, is read back only when the file version is above 1.
            m_VersionEnCours = 2;
        }

        /// <summary>
        /// Copies every setting of _param, which must not be null. Color is a struct and the other
        /// fields are numbers, flags or enums, so the copy shares no mutable state with the source.
        /// </summary>
        public POEchelleParametres(POEchelleParametres _param)
        {
            m_VersionEnCours = 2;
            m_Afficher = _param.m_Afficher;
            m_Automatique = _param.m_Automatique;
            m_Couleur = _param.m_Couleur;
            m_Emplacement = _param.m_Emplacement;
            m_Graduation = _param.m_Graduation;
            m_Logarithme = _param.m_Logarithme;
            m_ValeurMaximale = _param.m_ValeurMaximale;
            m_ValeurMinimale = _param.m_ValeurMinimale;
            m_Orthonorme = _param.Orthonorme;
        }

        public POEchelleParametres(SerializationInfo _info, StreamingContext _context) : base(_info, _context)
        {
            m_Afficher = _info.GetBoolean("Afficher");
            m_Automatique = _info.GetBoolean("Automatique");
            m_Couleur = (Color)_info.GetValue("Couleur", typeof(Color));
            m_Emplacement = (E_Emplacement)_info.GetValue("Emplacement", typeof(E_Emplacement));
            m_Graduation = _info.GetDouble("Graduation");
            m_Logarithme = _info.GetBoolean("Logarithme");
            m_ValeurMaximale = _info.GetDouble("ValeurMaximale");
            m_ValeurMinimale = _info.GetDouble("ValeurMinimale");                      
            // Data at file version 1 has no Orthonorme entry; skipping the read leaves the field
            // at false instead of throwing.
            if (m_VersionFichier > 1)
            {
                m_Orthonorme = _info.GetBoolean("Orthonorme");
            }

        }

        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);

            _info.AddValue("Afficher", m_Afficher);
            _info.AddValue("Automatique", m_Automatique);
            _info.AddValue("Couleur", m_Couleur, typeof(Color));
            _info.AddValue("Emplacement", m_Emplacement, typeof(E_Emplacement));
            _info.AddValue("Graduation", m_Graduation);
            _info.AddValue("Logarithme", m_Logarithme);
            _info.AddValue("ValeurMaximale", m_ValeurMaximale);
            _info.AddValue("ValeurMinimale", m_ValeurMinimale);            
            // Written unconditionally, whatever the version of the data the object was read from.
            _info.AddValue("Orthonorme", m_Orthonorme);
        }

        #region Membres

        /// <summary>
        /// Defaults give an automatic scale from 0 to 10 with a step of 1, linear, shown, at Zero
        /// placement and not orthonormal; FromArgb with three components yields an opaque grey with
        /// red, green and blue all at 100.
        /// </summary>
        private bool m_Automatique = true;
        private double m_ValeurMinimale;
        private double m_ValeurMaximale = 10;
        private double m_Graduation = 1;
        private bool m_Logarithme;
        private bool m_Afficher = true;
        private Color m_Couleur = Color.FromArgb(100,100,100);
        private E_Emplacement m_Emplacement = E_Emplacement.Zero;
        private bool m_Orthonorme;
        #endregion

        #region Enumérations
        /// <summary>
        /// Members take the values 0 to 3 in this order and saved placements are stored as these
        /// values, so reordering the members changes how existing data is read.
        /// </summary>
        public enum E_Emplacement
        {
            Haut,
            Bas,
            Zero,
            Divisions
        }

        #endregion

        #region propriétés
        // Si l'échelle est automatique
        public bool Automatique
        {
            get { return m_Automatique; }
            set { m_Automatique = value; }
        }

        // Valeur minimale de l'échelle
        public double ValeurMinimale
        {
            get { return m_ValeurMinimale; }
            set { m_ValeurMinimale = value; }
        }

        // Valeur maximale de l'échelle
        public double ValeurMaximale
        {
            get { return m_ValeurMaximale; }
            set { m_ValeurMaximale = value; }
        }

        // Graduation de l'échelle
        public double Graduation
        {
            get { return m_Graduation; }
            set { m_Graduation = value; }
        }

        // affichage de l'éventuelle échelle en logarithme
        public bool Logarithme
        {
            get { return m_Logarithme; }
            set { m_Logarithme = value; }
        }

        // Affiche l'échelle
        public bool Afficher
        {
            get { return m_Afficher; }
            set { m_Afficher = value; }
        }

        // la couleur de l'échelle
        public Color Couleur
        {
            get { return m_Couleur; }
            set { m_Couleur = value; }
        }
        public E_Emplacement Emplacement
        {
            get { return m_Emplacement; }
            set { m_Emplacement = value; }
        }

        public bool Orthonorme
        {
            get { return m_Orthonorme; }
            set { m_Orthonorme = value; }
        }
        #endregion

        /// <summary>
        /// Recopie des informations relatives à l'échelle pour le repère Orthonormé
        /// </summary>
        /// <param name="_paramOrigine"></param>
        public void RecopieParametresPourRepereOrthonorme(POEchelleParametres _paramOrigine)
        {
            // Only range and step are taken: from an origin scale of 0 to 10 stepped by 1, this
            // scale becomes 0 to 10 stepped by 1 but keeps its own Automatique, Logarithme,
            // display, colour, placement and Orthonorme. _paramOrigine must not be null.
            m_Graduation = _paramOrigine.m_Graduation;
            m_ValeurMaximale = _paramOrigine.m_ValeurMaximale;
            m_ValeurMinimale = _paramOrigine.m_ValeurMinimale;
        }

    }
}
