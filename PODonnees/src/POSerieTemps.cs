using System;
using DaltaTec;
using System.Runtime.Serialization;
using BraveRen;
using POParametres;

namespace PODonnees
{
    /// <summary>
    /// Classe spécifiant que l'acquisition est déterminée par le temps
    /// </summary>
    [Serializable()]
    public class POSerieTemps : POSerie
    {
        bool m_AcquisitionBoucle;

        long m_IntervalleAcquisition;

        long m_NombreMesures;

        long m_DureeTotaleMesures;

        double m_Seuil;

        E_TypeSynchro m_TypeSynchro = E_TypeSynchro.Aucune;

        WOSynchronisation.E_TypeSynchronisation m_TypeSeuil;

        WOEntreeCapteur m_EntreeSynchro;

        POEntreeParametres m_ParametresEntree;

        public bool AcquisitionBoucle
        {
            get { return m_AcquisitionBoucle; }
            set { m_AcquisitionBoucle = value; }
        }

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

        public POParametres.E_TypeSynchro TypeSynchro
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

        public POEntreeParametres ParametresEntree
        {
            get { return m_ParametresEntree; }
            set { m_ParametresEntree = value; }
        }

        /// <summary>
        /// Constructeur de la classe POSerieTemps visant à remplir les champs mis en place
        /// Utilise pour cela le constructeur de POSerie et detremine un nom à la série à partir des paramètres de temps
        /// </summary>
        /// <param name="_parametres"></param>
        public POSerieTemps(POTempsParametres _parametres)
            : base(_parametres.Nom + DetermineNumeroMiniGrandeur(_parametres.Nom, true), _parametres.Grandeur)
        {
            ValeurBasse = _parametres.ValeurBasse;
            ValeurHaute = _parametres.ValeurHaute;
            AffecteParametres(_parametres);
        }

        /// <summary>
        /// Constructeur qui s'appuie sur le constructeur de la classe de base (POSerie) pour remplir les champs liés 
        /// à la classe de base. Remplit ensuite les champs propres à POSerieTemps.
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="_context"></param>
        public POSerieTemps(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            POTempsParametres param = (POTempsParametres)_info.GetValue("Parametres", typeof(POTempsParametres));
            // The bounds restored by the base constructor overwrite the ones in the saved
            // parameters before they are applied.
            param.ValeurBasse = ValeurBasse;
            param.ValeurHaute = ValeurHaute;
            AffecteParametres(param);
        }

        /// <summary>
        /// Sauvegarde les champs de POSerieTemps via l'appel à la méthode de sauvegarde
        /// de la classe POSerie. Puis sauvegarde ensuite les paramètres de temps.
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="_context"></param>
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            // Parametres calls RetourneParametres, which also fills ParametresEntree; it is saved
            // and restored for edge or threshold synchronisation (see POTempsParametres).
            _info.AddValue("Parametres", Parametres, typeof(POTempsParametres));
        }

        public override void AffecteParametres(POBoutonParametres _param)
        {
            POTempsParametres param = _param as POTempsParametres;
            // Any parameter type other than POTempsParametres throws.
            if (param == null) throw new ArgumentNullException();

            m_IntervalleAcquisition = param.IntervalleAcquisition;
            m_NombreMesures = param.NombreMesures;
            m_DureeTotaleMesures = param.DureeTotaleMesures;
            m_EntreeSynchro = param.EntreeSynchro;
            m_Seuil = param.Seuil;
            m_TypeSeuil = param.TypeSeuil;
            m_TypeSynchro = param.TypeSynchro;
            // Going through the setter copies the quantity and raises GrandeurChange.
            Grandeur = param.Grandeur;
            ValeurHaute = param.ValeurHaute;
            ValeurBasse = param.ValeurBasse;
            m_AcquisitionBoucle = param.AcquisitionEnBoucle;
            m_ParametresEntree = param.ParametresEntree;
        }

        public override POBoutonParametres RetourneParametres()
        {
            POTempsParametres param = new POTempsParametres();
            param.IntervalleAcquisition = m_IntervalleAcquisition;
            param.NombreMesures = m_NombreMesures;
            param.DureeTotaleMesures = m_DureeTotaleMesures;
            param.EntreeSynchro = m_EntreeSynchro;
            param.Seuil = m_Seuil;
            param.TypeSeuil = m_TypeSeuil;
            param.TypeSynchro = m_TypeSynchro;
            param.Grandeur = m_Grandeur;
            param.ValeurBasse = ValeurBasse;
            param.ValeurHaute = ValeurHaute;
            param.AcquisitionEnBoucle = m_AcquisitionBoucle;
            param.ParametresEntree = m_ParametresEntree;
            return param;
        }
    }
}
