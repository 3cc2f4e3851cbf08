using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using POParametres;
using DaltaTec;
using Fensanix.AfficheGraphe.OutilsGraphe;


namespace Fensanix.AfficheGraphe
{
    /// <summary>
    /// Classe représentant les paramètres d'une affichage de graphe.
    /// </summary>
    [Serializable()]
    public class POAfficheGrapheParametres : POVersionClasse
    {
        /// <summary>
        /// Echelle de gauche.
        /// </summary>
        private POEchelle m_EchelleGauche = null;
        /// <summary>
        /// Echelle de gauche.
        /// </summary>
        public POEchelle EchelleGauche
        {
            get { return m_EchelleGauche; }
            set { m_EchelleGauche = value; }
        }

        /// <summary>
        /// Echelle de droite.
        /// </summary>
        private POEchelle m_EchelleDroite = null;
        /// <summary>
        /// Echelle de droite.
        /// </summary>
        public POEchelle EchelleDroite
        {
            get { return m_EchelleDroite; }
            set { m_EchelleDroite = value; }
        }

        /// <summary>
        /// Liste des courbes.
        /// </summary>
        private List<POParametresGraphiquesCourbe> m_ParametresCourbes = new List<POParametresGraphiquesCourbe>();


        /// <summary>
        /// Liste des dessins.
        /// </summary>
        private List<POBaseOutils> m_Dessins = null;
        /// <summary>
        /// Liste des dessins.
        /// </summary>
        public List<POBaseOutils> Dessins
        {
            get { return m_Dessins; }
            set { m_Dessins = value; }
        }

        /// <summary>
        /// Image de fond dans le toolbar.
        /// </summary>
        private POImageFond m_ImageFond = null;
        /// <summary>
        /// Image de fond dans le toolbar.
        /// </summary>
        public POImageFond ImageFond
        {
            get { return m_ImageFond; }
            set { m_ImageFond = value; }
        }

        /// <summary>
        /// Liste des courbes.
        /// </summary>
        public List<POParametresGraphiquesCourbe> ParametresCourbes
        {
            get { return m_ParametresCourbes; }
            set { m_ParametresCourbes = value; }
        }

        /// <summary>
        /// Paramètres de la grille.
        /// </summary>
        private POGrilleParametres m_GrilleParametres = null;
        /// <summary>
        /// Paramètres de la grille.
        /// </summary>
        public POGrilleParametres GrilleParametres
        {
            get { return m_GrilleParametres; }
            set { m_GrilleParametres = value; }
        }

        /// <summary>
        /// Paramètres de l'échelle des ordonnées de droite.
        /// </summary>
        private POEchelleParametres m_EchelleDroiteParametres;
        /// <summary>
        /// Paramètres de l'échelle des ordonnées de droite.
        /// </summary>
        public POEchelleParametres EchelleDroiteParametres
        {
            get { return m_EchelleDroiteParametres; }
            set { m_EchelleDroiteParametres = value; }
        }

        /// <summary>
        /// Paramètres de l'échelle des abscisses.
        /// </summary>
        private POEchelleParametres m_EchelleAbscisseParametres;
        /// <summary>
        /// Paramètres de l'échelle des abscisses.
        /// </summary>
        public POEchelleParametres EchelleAbscisseParametres
        {
            get { return m_EchelleAbscisseParametres; }
            set { m_EchelleAbscisseParametres = value; }
        }

        /// <summary>
        /// Paramètres de l'échelle des ordonnées de gauche.
        /// </summary>
        private POEchelleParametres m_EchelleGaucheParametres;



        /// <summary>
        /// Paramètres de l'échelle des ordonnées de gauche.
        /// </summary>
        public POEchelleParametres EchelleGaucheParametres
        {
            get { return m_EchelleGaucheParametres; }
            set { m_EchelleGaucheParametres = value; }
        }



        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public POAfficheGrapheParametres()
        {
        }
        /// <summary>
        /// Constructeur spécifique de désérialisation.
        /// </summary>
        /// <param name="_info">S'il y a encodage, données à encoder.</param>
        /// <param name="_context">Contexte de sérialisation.</param>
        public POAfficheGrapheParametres(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Keys and types must match those written in GetObjectData, or reading throws when a
            // key is missing.
            m_EchelleGauche = (POEchelle)_info.GetValue("EchelleGauche", typeof(POEchelle));
            m_EchelleGaucheParametres = (POEchelleParametres)_info.GetValue(
                "EchelleGaucheParametres", typeof(POEchelleParametres));
            m_EchelleDroite = (POEchelle)_info.GetValue("EchelleDroite", typeof(POEchelle));
            m_EchelleDroiteParametres = (POEchelleParametres)_info.GetValue(
                "EchelleDroiteParametres", typeof(POEchelleParametres));
            m_EchelleAbscisseParametres = (POEchelleParametres)_info.GetValue(
                "EchelleAbscisseParametres", typeof(POEchelleParametres));

            // Drawings are stored as a count followed by "Dessin0", "Dessin1", ..., so the count
            // must be read before the items.
            m_Dessins = new List<POBaseOutils>();
            int nbDessin = _info.GetInt32("NbDessins");
            for (int i = 0; i < nbDessin; i++)
                m_Dessins.Add(
                    (POBaseOutils)_info.GetValue(
                    "Dessin" + i.ToString(), typeof(POBaseOutils)));

            m_ImageFond = null;
            // The background image is written only when present, so the flag is read first to know
            // whether "ImageFond" exists.
            bool bImagePresente = _info.GetBoolean("ImagePresente");
            if (bImagePresente)
            {
                m_ImageFond = (POImageFond)_info.GetValue(
                    "ImageFond", typeof(POImageFond));
            }

            // Curves are appended to the list built by the field initialiser, which is empty at
            // this point.
            int nbCourbe = _info.GetInt32("NbCourbes");
            for (int i = 0; i < nbCourbe; i++)
                m_ParametresCourbes.Add(
                    (POParametresGraphiquesCourbe)_info.GetValue(
                    "Courbe" + i.ToString(), typeof(POParametresGraphiquesCourbe)));

            // The grid is read last, in the same order it is written.
            m_GrilleParametres = (POGrilleParametres)_info.GetValue(
                "Grille", typeof(POGrilleParametres));
        }
        /// <summary>
        /// Sérialisation.
        /// </summary>
        /// <param name="_info">S'il y a encodage, données à encoder.</param>
        /// <param name="_context">Contexte de sérialisation.</param>
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);

            _info.AddValue("EchelleGauche", m_EchelleGauche, typeof(POEchelle));
            _info.AddValue("EchelleGaucheParametres", m_EchelleGaucheParametres, typeof(POEchelleParametres));
            _info.AddValue("EchelleDroite", m_EchelleDroite, typeof(POEchelle));
            _info.AddValue("EchelleDroiteParametres", m_EchelleDroiteParametres, typeof(POEchelleParametres));
            _info.AddValue("EchelleAbscisseParametres", m_EchelleAbscisseParametres, typeof(POEchelleParametres));

            // Dessins starts out null and is only filled here or by the setter, so a null list is
            // saved as zero drawings.
            _info.AddValue("NbDessins", m_Dessins == null ? 0 : m_Dessins.Count);
            for (int i = 0; m_Dessins != null && i < m_Dessins.Count; i++)
                _info.AddValue("Dessin" + i.ToString(), m_Dessins[i], typeof(POBaseOutils));

            // The flag tells the reader whether "ImageFond" follows, since a missing key cannot be
            // read back.
            _info.AddValue("ImagePresente", m_ImageFond == null ? false : true);
            if (m_ImageFond != null)
                _info.AddValue("ImageFond", m_ImageFond, typeof(POImageFond));

            // One entry per curve, "Courbe0" to "Courbe" + (count - 1), matching the reading loop.
            _info.AddValue("NbCourbes", m_ParametresCourbes.Count);
            for (int i = 0; i < m_ParametresCourbes.Count; i++)
                _info.AddValue("Courbe" + i.ToString(), m_ParametresCourbes[i],
                    typeof(POParametresGraphiquesCourbe));

            _info.AddValue("Grille", m_GrilleParametres, typeof(POGrilleParametres));
        }



    }
}
