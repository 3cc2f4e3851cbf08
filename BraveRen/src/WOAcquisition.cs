using System;
using System.Collections.Generic;

namespace BraveRen
{
    /// <summary>
    /// Classe representant une exception arrivant lors de la validation d'une acquisition.
    /// </summary>
    public class WOExceptionValidationAcquisition : Exception
    {
        /// <summary>
        /// Intervalle minimal auquel on souhaite mesurer.
        /// </summary>
        protected long m_IntervalleMini;

        /// <summary>
        /// Intervalle minimum auquel on souhaite mesurer.
        /// </summary>
        public long IntervalleMinimal
        {
            // Settable after construction, unlike NombrePointsMaximal.
            get { return m_IntervalleMini; }
            set { m_IntervalleMini = value; }
        }

        /// <summary>
        /// Nombre de points maximal auquel on souhaite mesurer
        /// </summary>
        protected long m_NombrePointsMaxi;

        /// <summary>
        /// Nombre de points maximal pour lequel on souhaite commencer l'acquisition.
        /// </summary>
        public long NombrePointsMaximal
        {
            // No setter and no constructor argument assign it here, so it stays 0 unless a derived
            // class sets m_NombrePointsMaxi.
            get { return m_NombrePointsMaxi; }
        }
        
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        /// <param name="_message">Message renvoyé</param>
        public WOExceptionValidationAcquisition(string _message)
            : base(_message)
        { }
    }

    /// <summary>
    /// Classe a lancer lorsque l'utilisateur quitte en plein acquisition.
    /// </summary>
    public class WOAcquisitionInterruptException : Exception
    {
        /// <summary>
        /// Construceur de la classe
        /// </summary>
        public WOAcquisitionInterruptException()
        {

        }
    }

    /// <summary>
    /// Evenement déclenché lorsque l'état d'acquisition a changé
    /// </summary>
    public class WOEventEtatAcquisition : EventArgs
    {
        /// <summary>
        /// Nouvel état
        /// </summary>
        public readonly E_EtatAcquisition NouvelEtat;
        /// <summary>
        /// Ancien état
        /// </summary>
        public readonly E_EtatAcquisition AncienEtat;

        /// <summary>
        /// Constructeur de la classe WOEventEtatAcquisition.
        /// </summary>
        /// <param name="_nouvelEtat">Le nouvel etat de l'acquisition</param>
        /// <param name="_ancienEtat">L'ancien etat de l'acquisition.</param>
        public WOEventEtatAcquisition(E_EtatAcquisition _nouvelEtat, E_EtatAcquisition _ancienEtat, string _messageNonValidee)
        {
            // The third argument, _messageNonValidee, is not stored; only the two states are kept.
            NouvelEtat = _nouvelEtat;
            AncienEtat = _ancienEtat;
        }
    }

    /// <summary>
    /// Evenement déclenché lors l'une acquisition temporelle.
    /// </summary>
    public class WOEventAcquisitionAfficheMesures : EventArgs
    {
        /// <summary>
        /// Liste des mesures lues par l'appareil.
        /// </summary>
        public readonly List<WOEntreeCapteur> Entrees;

        /// <summary>
        /// Constructeur de la classe WOEventAcquisitionAfficheMesures.
        /// </summary>
        /// <param name="_entrees">Nouvelle mesures.</param>
        public WOEventAcquisitionAfficheMesures(List<WOEntreeCapteur> _entrees)
        {
            // Keeps the caller's list itself, so later changes to that list show through this
            // event.
            Entrees = _entrees;
        }
    }
}
