/*
 * Holds the settings of the time channel t: number of measurements, interval between acquisitions,
 * total duration, trigger type, threshold and its kind, looping, and, for edge or threshold
 * triggering, the settings of the input used as trigger. Objects come from the defaults
 * constructor, from a copy constructor that gives the copy its own WOGDuree quantity, or from the
 * serialization constructor, whose conditional read of ParametresEntree mirrors the conditional
 * write in GetObjectData.
 */
using System;
using BraveRen;
using System.Runtime.Serialization;

namespace POParametres
{
    [Serializable]
    /// <summary>
    /// Structure renfermant les paramètres de la voie t
    /// </summary>
    public class POTempsParametres : POBoutonParametres
    {
        #region constructeurs
        public POTempsParametres() : base("t")
        {
            // The defaults agree with each other: 200 measurements at an interval of 100000 give a
            // total of 200 × 100000 = 20000000. These are plain fields, so changing one later does
            // not recompute the others.
            NombreMesures = 200;
            IntervalleAcquisition = 100000;
            DureeTotaleMesures = 20000000;
            Grandeur = new WOGDuree();
        }
        /// <summary>
        /// A new WOGDuree receives the source's unit name, precision and prefix, so copy and source
        /// hold separate quantity objects, unlike InitialiseDepuis, which shares one. Nom,
        /// ParametresEntree and EntreeSynchro are not copied; Nom stays the empty string set by the
        /// parameterless base constructors. _param and its Grandeur must not be null.
        /// </summary>
        public POTempsParametres(POTempsParametres _param)
        {
            NombreMesures = _param.NombreMesures;
            IntervalleAcquisition = _param.IntervalleAcquisition;
            DureeTotaleMesures = _param.DureeTotaleMesures;
            Grandeur = new WOGDuree();
            Grandeur.NomUnite =_param.Grandeur.NomUnite;
            Grandeur.Precision = _param.Grandeur.Precision;
            Grandeur.Prefixe = _param.Grandeur.Prefixe;                        
            Seuil = _param.Seuil;
            TypeSeuil = _param.TypeSeuil;
            TypeSynchro = _param.TypeSynchro;
            ValeurBasse = _param.ValeurBasse;
            ValeurHaute = _param.ValeurHaute;
            m_AcquisitionEnBoucle = _param.AcquisitionEnBoucle;
        }
        public POTempsParametres(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            m_IntervalleAcquisition = _info.GetInt64("IntervalleAcquisition");
            m_NombreMesures = _info.GetInt64("NombreMesures");
            m_DureeTotaleMesures = _info.GetInt64("DureeTotaleMesures");
            m_TypeSynchro = (E_TypeSynchro)_info.GetValue("TypeSynchro", typeof(E_TypeSynchro));
            m_TypeSeuil = (WOSynchronisation.E_TypeSynchronisation)_info.GetValue("TypeSeuil", typeof(WOSynchronisation.E_TypeSynchronisation));
            m_Seuil = _info.GetDouble("Seuil");
            m_AcquisitionEnBoucle = _info.GetBoolean("Boucle");
            // The input settings are read only for Front or Seuil triggering, the same condition
            // under which GetObjectData writes them; for any other type the field stays null. If
            // the two conditions differ, reading a missing entry throws a SerializationException.
            if (m_TypeSynchro == E_TypeSynchro.Front || m_TypeSynchro == E_TypeSynchro.Seuil)
            {
                m_ParametresEntree = (POEntreeParametres)_info.GetValue("ParametresEntree", typeof(POEntreeParametres));
            }

        }
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("IntervalleAcquisition", m_IntervalleAcquisition);
            _info.AddValue("NombreMesures", m_NombreMesures);
            _info.AddValue("DureeTotaleMesures", m_DureeTotaleMesures);            
            _info.AddValue("TypeSynchro", m_TypeSynchro, typeof(E_TypeSynchro));
            _info.AddValue("TypeSeuil", m_TypeSeuil, typeof(WOSynchronisation.E_TypeSynchronisation));
            _info.AddValue("Seuil", m_Seuil);
            _info.AddValue("Boucle", m_AcquisitionEnBoucle);
            if (m_TypeSynchro == E_TypeSynchro.Front || m_TypeSynchro == E_TypeSynchro.Seuil)
            {
                _info.AddValue("ParametresEntree", m_ParametresEntree, typeof(POEntreeParametres));
            }
        }
        #endregion

        #region membres
        private long m_IntervalleAcquisition;
        private long m_NombreMesures;
        private long m_DureeTotaleMesures;
        private double m_Seuil;
        private WOSynchronisation.E_TypeSynchronisation m_TypeSeuil;
        /// <summary>
        /// GetObjectData does not write it, so it is null after deserialization until set through
        /// EntreeSynchro.
        /// </summary>
        private WOEntreeCapteur m_EntreeSynchro;
        /// <summary>
        /// Defaults to no trigger, so a new object writes no ParametresEntree entry.
        /// </summary>
        private E_TypeSynchro m_TypeSynchro = E_TypeSynchro.Aucune;
        private bool m_AcquisitionEnBoucle;
        private POEntreeParametres m_ParametresEntree;

        #endregion

        #region propriété
        public long IntervalleAcquisition
        {
            get { return m_IntervalleAcquisition; }
            set { m_IntervalleAcquisition = value; }
        }

        public long NombreMesures
        {
            get { return m_NombreMesures; }
            set { m_NombreMesures = value; }
        }

        public long DureeTotaleMesures
        {
            get { return m_DureeTotaleMesures; }
            set { m_DureeTotaleMesures = value; }
        }

        public double Seuil
        {
            get { return m_Seuil; }
            set { m_Seuil = value; }
        }

        public E_TypeSynchro TypeSynchro
        {
            get { return m_TypeSynchro; }
            set { m_TypeSynchro = value; }
        }

        public WOSynchronisation.E_TypeSynchronisation TypeSeuil
        {
            get { return m_TypeSeuil; }
            set { m_TypeSeuil = value; }
        }

        public WOEntreeCapteur EntreeSynchro
        {
            get { return m_EntreeSynchro; }
            set { m_EntreeSynchro = value; }
        }

        public bool AcquisitionEnBoucle
        {
            get { return m_AcquisitionEnBoucle; }
            set { m_AcquisitionEnBoucle = value; }
        }

        public POEntreeParametres ParametresEntree
        {
            get { return m_ParametresEntree; }
            set { m_ParametresEntree = value; }
        }


        #endregion

    }
}
