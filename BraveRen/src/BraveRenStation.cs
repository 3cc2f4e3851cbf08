using System;
using System.Collections.Generic;
using System.Timers;

namespace BraveRen
{
    /// <summary>
    /// Classe de base des appareils de type station d'acquisition
    /// </summary>
    public class BraveRenStation : WOAppareil
    {
        // Liste contenant les capteurs de la station

        /// <summary>
        /// Liste des capteurs du laboratoire.
        /// </summary>
        protected Dictionary<byte, BraveRenCapteurStation> m_Capteurs = null;

        /// <summary>
        /// Dictionnaire des sorties.
        /// </summary>
        protected Dictionary<byte, WOSortieAnalogique> m_Sorties = null;

        /// <summary>
        /// Accesseur à la liste des sorties
        /// </summary>
        public List<WOSortieAnalogique> Sorties
        {
            // Returns a new list each call, so callers cannot add or remove outputs, but the
            // output objects themselves are shared.
            get { return new List<WOSortieAnalogique>(m_Sorties.Values); }
        }

        /// <summary>
        /// Accesseur eux capteurs.
        /// </summary>
        public List<BraveRenCapteurStation> Capteurs
        {
            // A fresh copy each call, so the station's dictionary keyed by byte cannot be changed
            // through this list.
            get { return new List<BraveRenCapteurStation>(m_Capteurs.Values); }
        }

        /// <summary>
        /// Vaut vrai si l'instrument renvoie l'information de type.
        /// </summary>
        protected bool m_renvoieBIN = true;

        /// <summary>
        /// Accesseur permettant de savoir si la station produit un code binaire.
        /// </summary>
        public bool RenvoieBIN
        {
            // Defaults to true; derived stations clear it.
            get { return m_renvoieBIN; }
        }

        /// <summary>
        /// Constructeur de la base de la station
        /// </summary>
        /// <param name="_nomAppareil">Chaine de caractere avec le nom de la station</param>
        /// <param name="_constructeurAppareil">Chaine de caracteres avec le constructeur</param>
        /// <param name="_autodetectable">Vaut true si la station peut etre detectee, false sinon</param>
        public BraveRenStation(string _nomAppareil, string _constructeurAppareil, bool _autodetectable)
            : base(_nomAppareil, _constructeurAppareil, _autodetectable)
        {
            // Both dictionaries are created before anything else runs, so Capteurs and Sorties
            // never see null after construction.
            m_Capteurs = new Dictionary<byte, BraveRenCapteurStation>();
            m_Sorties= new Dictionary<byte, WOSortieAnalogique>();
            // Default configuration is 4 sensors and 0 outputs; these values are not checked
            // against the dictionaries.
            m_ConfigurationAppareil.AjouteParametre("Station_nombrecapteur", 4);
            m_ConfigurationAppareil.AjouteParametre("Station_nombresortie", 0);
        }

        #region Event

        /// <summary>
        /// Evenement associe aux stations d'acquisition
        /// </summary>
        public event EventHandler<WOEventCapteurArgs> EventNouveauCapteur;

        /// <summary>
        /// Methode henclenchant l'event EventNouveauCapteur de la station d'acquisition.
        /// </summary>
        /// <param name="_capteur">Le capteur a l'origine de l'evenement, de type WOCapteurPH</param>
        protected void OnNouveauCapteur(BraveRenCapteurStation _capteur)
        {
            // Raised only when there are subscribers.
            if (EventNouveauCapteur != null)
                EventNouveauCapteur(this, new WOEventCapteurArgs(_capteur));
        }

        /// <summary>
        /// Event handler associee pour le retrait d'un capteur.
        /// </summary>
        public event EventHandler<WOEventCapteurArgs> EventCapteurRetire;

        /// <summary>
        /// Methode henclenchant l'event WOCapteurRetire
        /// </summary>
        /// <param name="_capteur">Le capteur a l'origine de l'evenement, de type WOCapteurPH</param>
        protected void OnRetireCapteur(BraveRenCapteurStation _capteur)
        {
            // Raised only when there are subscribers.
            if (EventCapteurRetire != null)
                EventCapteurRetire(this, new WOEventCapteurArgs(_capteur));
        }

        /// <summary>
        /// Evenement associe a l'event handler EventCapteurMalBranche.
        /// </summary>
        public event EventHandler<WOEventStringArgs> EventCapteurMalBranche;

        /// <summary>
        /// Methode henclenchant l'event EventCapteurMalBranche
        /// </summary>
        /// <param name="_message">Message associe au capteur qui est mal branche.</param>
        public void OnCapteurMalBranche(string _message)
        {
            // Public, so code outside the station can report a sensor that is badly connected.
            if (EventCapteurMalBranche != null)
                EventCapteurMalBranche(this, new WOEventStringArgs(_message));
        }

        #endregion
    }
}
