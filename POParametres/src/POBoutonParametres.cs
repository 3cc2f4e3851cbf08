using System;
using System.Runtime.Serialization;
using BraveRen;

namespace POParametres
{
    [Serializable]
    /// <summary>
    /// Structure renfermant les paramètres d'un bouton 
    /// </summary>
    public class POBoutonParametres : POBaseParametres
    {
        #region constructeurs
        public POBoutonParametres() { }
        public POBoutonParametres(string _nom) : base(_nom)
        { }
        /// <summary>
        /// Entry names contain spaces ("Valeur Basse", "Valeur Haute"); they must match
        /// GetObjectData exactly or loading throws.
        /// </summary>
        public POBoutonParametres(SerializationInfo _info, StreamingContext _context) : base(_info,_context)
        {
            // The quantity is stored whole, so its type must itself be serializable.
            m_Grandeur = (BraveRenGrandeur)_info.GetValue("Grandeur",typeof(BraveRenGrandeur));
            m_ValeurBasse = _info.GetDouble("Valeur Basse");
            m_ValeurHaute = _info.GetDouble("Valeur Haute");
        }
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("Grandeur", m_Grandeur);
            _info.AddValue("Valeur Basse", m_ValeurBasse);
            _info.AddValue("Valeur Haute", m_ValeurHaute);
        }
        #endregion

        #region membres
        private BraveRenGrandeur m_Grandeur;
        private double m_ValeurBasse;
        private double m_ValeurHaute;
        #endregion        

        #region Propriété
        /// <summary>
        /// Grandeur associée au bouton et en fait à la série qui lui est associée
        /// </summary>
        public BraveRenGrandeur Grandeur
        {
            get { return m_Grandeur; }
            set { m_Grandeur = value; }
        }

        public double ValeurBasse
        {
            get { return m_ValeurBasse; }
            set { m_ValeurBasse = value; }
        }

        public double ValeurHaute
        {
            get { return m_ValeurHaute; }
            set { m_ValeurHaute = value; }
        }
        #endregion

        #region méthode


        /// <summary>
        /// Copies the quantity by reference: both settings objects then share the same
        /// BraveRenGrandeur and its unit changes.
        /// </summary>
        public void InitialiseDepuis(POBoutonParametres _paramsSource)
        {
            m_Grandeur = _paramsSource.Grandeur;
            m_ValeurBasse = _paramsSource.ValeurBasse;
            m_ValeurHaute = _paramsSource.ValeurHaute;
        }
        #endregion
    }
}
