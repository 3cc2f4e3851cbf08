/*
 * Holds a named measurement for a sensor as two queues of doubles, Valeurs and Temps, plus the
 * quantity it measures, which only subclasses can read.
 */
using System.Collections.Generic;

namespace BraveRen
{
    public class WOMesureCapteur
    {
        #region Constructeurs
        protected BraveRenGrandeur Grandeur
        {
            get { return m_Grandeur; }
        }

        public Queue<double> Valeurs
        {
            get { return m_Valeurs; }
        }

        public Queue<double> Temps
        {
            get { return m_Temps; }
        }

        public string NomMesure
        {
            get { return m_NomMesure; }
        }

        public WOMesureCapteur(string _nomMesure, BraveRenGrandeur _grandeur)
        {
            m_Grandeur = _grandeur;
            m_NomMesure = _nomMesure;
            m_Valeurs = new Queue<double>();
            m_Temps = new Queue<double>();
        }
        #endregion
        
        #region Methodes
        /// <summary>
        /// Empties both queues in place rather than replacing them, so references already taken
        /// from Valeurs or Temps see the cleared state; overriding types can reset more.
        /// </summary>
        public virtual void InitialiseMesure()
        {
            m_Valeurs.Clear();
            m_Temps.Clear();
        }
        #endregion
        
        #region Attributs
        protected Queue<double> m_Valeurs;
        protected Queue<double> m_Temps;
        protected string m_NomMesure;
        private BraveRenGrandeur m_Grandeur;
        #endregion
    }
}
