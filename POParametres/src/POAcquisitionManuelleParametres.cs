/*
 * Holds the settings of the manual-acquisition button: whether acquisition runs automatically, the
 * automatic mode, a step value and the settings of one sensor input, on top of the button name,
 * quantity and range inherited from POBoutonParametres. The values sit in plain fields behind
 * get/set properties and are saved through GetObjectData; the special constructor reads them back
 * under the same entry names.
 */
using System;
using BraveRen;
using System.Runtime.Serialization;
namespace POParametres
{
    [Serializable]
    /// <summary>
    /// Paramètres du bouton d'acquisition manuelle 
    /// </summary>
    public class POAcquisitionManuelleParametres : POBoutonParametres
    {
        #region constructeurs
        public POAcquisitionManuelleParametres() { }
        /// <summary>
        /// Called when reading back; the base entries are read first. Each of the four names must
        /// exist in the data, or SerializationInfo throws a SerializationException.
        /// </summary>
        public POAcquisitionManuelleParametres(SerializationInfo _info, StreamingContext _context) : base(_info,_context)
        {
            m_AcquisitionAutomatique = _info.GetBoolean("AcquisitionAutomatique");     
            m_ModeAutomatique = (E_ModeAutomatique)_info.GetValue("ModeAutomatique", typeof(E_ModeAutomatique));
            m_ValeurPas = _info.GetDouble("ValeurPas");
            // The input settings come back as a nested POEntreeParametres through that class's own
            // deserialization constructor; a null that was written comes back as null.
            m_ParametresEntree = (POEntreeParametres)_info.GetValue("ParametresEntree", typeof(POEntreeParametres));
           

        }
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("AcquisitionAutomatique", m_AcquisitionAutomatique);
            _info.AddValue("ModeAutomatique", m_ModeAutomatique, typeof(E_ModeAutomatique));
            _info.AddValue("ValeurPas", m_ValeurPas);
            _info.AddValue("ParametresEntree", m_ParametresEntree, typeof(POEntreeParametres));
            
        }

        #endregion

        #region propritétés
        
        private bool m_AcquisitionAutomatique;
        /// <summary>
        /// Defaults for a newly built object; a deserialized one replaces them with the stored
        /// entries.
        /// </summary>
        private E_ModeAutomatique m_ModeAutomatique = E_ModeAutomatique.AbsoluPlus;
        private double m_ValeurPas = 1;
        POEntreeParametres m_ParametresEntree;

        public bool AcquisitionAutomatique
        {
            get { return m_AcquisitionAutomatique; }
            set { m_AcquisitionAutomatique = value; }
        }

        public E_ModeAutomatique ModeAutomatique
        {
            get { return m_ModeAutomatique; }
            set { m_ModeAutomatique = value; }
        }

        public double ValeurPas
        {
            get { return m_ValeurPas; }
            set { m_ValeurPas = value; }
        }

        public POEntreeParametres ParametresEntree
        {
            get { return m_ParametresEntree; }
            set { m_ParametresEntree = value; }
        }
        
        #endregion


    }
}
