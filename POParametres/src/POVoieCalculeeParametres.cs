/*
 * Holds the settings of one program-computed channel defined by a formula: the formula text, a
 * flag for taking raw values and an associated view, on top of the inherited button settings. The
 * serialization constructor accepts data without a VueAssociee entry, while GetObjectData always
 * writes one.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using BraveRen;

namespace POParametres
{
    [Serializable]
    /// <summary>
    /// Structure renfermant les paramètres d'une des voies calculées par le programme
    /// </summary>
    public class POVoieCalculeeParametres : POBoutonParametres
    {
        #region constructeurs
        public POVoieCalculeeParametres() : base("")        
        {
            Grandeur = new WOGArbitraire();
            // Uses the second entry of the arbitrary quantity's unit list, which therefore needs
            // at least two entries; ValeurHaute starts at 10 while ValeurBasse keeps 0.
            Grandeur.NomUnite = Grandeur.UnitesAssociees[1];
            ValeurHaute = 10;
        }
        public POVoieCalculeeParametres(SerializationInfo _info, StreamingContext _context) : base(_info, _context)
        {
            m_FormuleParser = _info.GetString("Formule");
            m_PrendreValeursBrute = _info.GetBoolean("ValeursBrute");
            
                // VueAssociee is read only when the entry is present, so a file lacking that entry
                // keeps the default value.
                foreach (SerializationEntry entree in _info)
                    if (entree.Name == "VueAssociee")
                        m_VueAssociee = _info.GetString("VueAssociee");
        }
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            // Set before the base call, so the value is in place when the base's GetObjectData
            // runs.
            m_VersionEnCours = 2;
            base.GetObjectData(_info, _context);
            _info.AddValue("Formule", m_FormuleParser);
            _info.AddValue("ValeursBrute", m_PrendreValeursBrute);
            _info.AddValue("VueAssociee", m_VueAssociee);
        }
        #endregion

        #region membres         
        private string m_FormuleParser = "";
        private string m_VueAssociee = "";
        private bool m_PrendreValeursBrute;
        #endregion          
        #region Propriété
        public string FormuleParser
        {
            get { return m_FormuleParser; }
            set { m_FormuleParser = value; }
        }
        public bool PrendreValeursBrute
        {
            get { return m_PrendreValeursBrute; }
            set { m_PrendreValeursBrute = value; }
        }
       
        public string VueAssociee
        {
            get { return m_VueAssociee; }
            set { m_VueAssociee = value; }
        }
        
        #endregion
    }
}
