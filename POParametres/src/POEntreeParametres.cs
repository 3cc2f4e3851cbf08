/*
 * Captures the settings of one sensor input so they can be saved and restored: its number and
 * type, the name and range inherited from the button settings, the quantity, the settings of its
 * sensor, two images and, for inputs whose range was modified, low and high voltages. It is built
 * either from a live WOEntreeCapteur, whose reference is kept but never written out, or by the
 * serialization constructor, which reads the modified-input entries only at a file version above
 * 1. GetObjectData takes the modified flag from the live input when it is modifiable and from the
 * stored field otherwise.
 */
using System;
using BraveRen;
using System.Runtime.Serialization;
using System.Drawing;

namespace POParametres
{
    [Serializable]
    /// <summary>
    /// Structure renfermant les paramètres d'une entrée d'un capteur
    /// </summary>
	public class POEntreeParametres : POBoutonParametres
    {
        #region constructeurs
        /// <summary>
        /// _entree must not be null, since its NomEntree is read for the base name before this body
        /// runs. Voltages are captured only for a modifiable input already marked modified;
        /// otherwise the flag stays false and both voltages stay 0.
        /// </summary>
        public POEntreeParametres(WOEntreeCapteur _entree) : base(_entree.NomEntree)        
        {       
            m_VersionEnCours = 2; // passage en V2
            m_NumeroEntree = _entree.NumeroEntree;            
            m_TypeEntree = _entree.TypeEntree;
            ValeurBasse = _entree.ValeurBasse;
            ValeurHaute = _entree.ValeurHaute;
            m_Entree = _entree;
            if (m_Entree is BraveRen.WOEntreeCapteurModifiable)
            {
                BraveRen.WOEntreeCapteurModifiable entreeModifiablette = m_Entree as BraveRen.WOEntreeCapteurModifiable;
                
                if (entreeModifiablette.EntreeModifie)
                {
                    m_EntreeModifiee = true;
                    m_ValeurBasseTension = entreeModifiablette.ValeurBasseModifie;
                    m_ValeurHauteTension = entreeModifiablette.ValeurHauteModifie;
                }
            }
            Grandeur = _entree.Grandeur;
            // Builds a separate POCapteurParametres from the sensor that owns the input, so the
            // settings carry their own sensor description rather than the live sensor.
            m_CapteurParametres = new POCapteurParametres(_entree.Capteur);
        }

        public POEntreeParametres(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
                m_VersionEnCours = 2; // saved again as V2, with its modified flag
                m_NumeroEntree = _info.GetInt32("NumeroEntree");
                m_TypeEntree = (WOEntreeCapteur.E_TypeEntree)_info.GetValue("TypeEntree", typeof(WOEntreeCapteur.E_TypeEntree));                            
                // The sensor settings and both images are nested in the same data and are restored
                // together with this object.
                m_CapteurParametres = (POCapteurParametres)_info.GetValue("CapteurEntree", typeof(POCapteurParametres));
                m_ImageCapteurControl = (Image)_info.GetValue("ImageCapteurControl", typeof(Image));
                m_ImageCible = (Image)_info.GetValue("ImageCible", typeof(Image));
                // Data at file version 1 has no modified-input entries, so the flag stays false
                // and the voltages 0. The voltages are read only when the stored flag is true,
                // matching GetObjectData, which writes them only in that case.
                if (m_VersionFichier > 1)
                {
                    if (_info.GetBoolean("EntreeModifiee"))
                    {
                        m_EntreeModifiee = true;
                        m_ValeurBasseTension = _info.GetDouble("ValeurBasseTension");
                        m_ValeurHauteTension = _info.GetDouble("ValeurHauteTension");
                    }
                }
        }
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("NumeroEntree", m_NumeroEntree);
            _info.AddValue("TypeEntree", m_TypeEntree, typeof(WOEntreeCapteur.E_TypeEntree));
            _info.AddValue("CapteurEntree", m_CapteurParametres, typeof(POCapteurParametres));
            _info.AddValue("ImageCapteurControl", m_ImageCapteurControl, typeof(Image));
            _info.AddValue("ImageCible", m_ImageCible, typeof(Image));
            // Saving checks the live input when it is modifiable; otherwise, as after a reload,
            // the stored flag and voltages are written.
            if (m_Entree is BraveRen.WOEntreeCapteurModifiable)
            {
                BraveRen.WOEntreeCapteurModifiable entreeModifiablette = m_Entree as BraveRen.WOEntreeCapteurModifiable;
                
                if (!entreeModifiablette.EntreeModifie)
                {
                    _info.AddValue("EntreeModifiee", false);
                }
                else
                {
                    _info.AddValue("EntreeModifiee", true);
                    // The voltages written are the ones held in the fields, taken when this object
                    // was built or read, not fetched again from the input.
                    _info.AddValue("ValeurBasseTension", m_ValeurBasseTension);
                    _info.AddValue("ValeurHauteTension", m_ValeurHauteTension);
                }
            }
            else
            {
                _info.AddValue("EntreeModifiee", m_EntreeModifiee);
                if (m_EntreeModifiee)
                {
                    _info.AddValue("ValeurBasseTension", m_ValeurBasseTension);
                    _info.AddValue("ValeurHauteTension", m_ValeurHauteTension);
                }
            }
        }

        #endregion

        #region membres
        private int m_NumeroEntree;
        private WOEntreeCapteur.E_TypeEntree m_TypeEntree;
        /// <summary>
        /// GetObjectData does not write it, so after the deserialization constructor it is null
        /// until assigned through Entree, and saving then uses the stored-flag branch.
        /// </summary>
        [NonSerialized]
        private WOEntreeCapteur m_Entree;
        private POCapteurParametres m_CapteurParametres;
        private Image m_ImageCapteurControl;
        private Image m_ImageCible;
        /// <summary>
        /// Set together with the two voltages at construction or when reading; the voltages only
        /// matter while this flag is true.
        /// </summary>
        private bool m_EntreeModifiee;
        private double m_ValeurBasseTension;
        private double m_ValeurHauteTension;
        #endregion
                
        #region Propriété

        /// <summary>
        /// Numéro de l'entrée du capteurSérial sur le quel l'entré est branchée
        /// </summary>
        public int NumeroEntree
        {
            get { return m_NumeroEntree; }
            set { m_NumeroEntree = value; }
        }

        /// <summary>
        /// Type de l'entrée du capteur(vraie ou fausse entrée)
        /// </summary>
        public WOEntreeCapteur.E_TypeEntree TypeEntree
        {
            get { return m_TypeEntree; }
            set { m_TypeEntree = value; }
        }

        /// <summary>
        /// L'entrée en tant que telle
        /// </summary>
        public WOEntreeCapteur Entree
        {
            get { return m_Entree; }
            set { m_Entree = value; }
        }

        /// <summary>
        /// Paramètres du capteur branché sur l'entrée
        /// </summary>
        public POCapteurParametres CapteurParametres
        {
            get { return m_CapteurParametres; }
            set { m_CapteurParametres = value; }
        }

        public Image ImageCapteurControl
        {
            get { return m_ImageCapteurControl; }
            set { m_ImageCapteurControl = value; }
        }

        public Image ImageCible
        {
            get { return m_ImageCible; }
            set { m_ImageCible = value; }
        }

        public bool EntreeModifiee
        {
            get { return m_EntreeModifiee; }
            set { m_EntreeModifiee = value; }
        }

        public double ValeurBasseTension
        {
            get { return m_ValeurBasseTension; }
            set { m_ValeurBasseTension = value; }
        }

        public double ValeurHauteTension
        {
            get { return m_ValeurHauteTension; }
            set { m_ValeurHauteTension = value; }
        }
        #endregion        
        
    }
}
