using System;
using System.Collections.Generic;
using System.IO;
using BraveRen;
using POParametres;

namespace POIHMBaseAppareil
{
    /// <summary>
    /// Fabrique des contrôles d'appareil, et registre de l'appareil connecté et de son contrôle
    /// </summary>
    public static class POFabricationAppareilControl
    {
        /// <summary>
        /// Bibliothèque et type du contrôle des stations à capsules, chargés par leur nom comme les
        /// modules d'appareils (POIHMZenlavex référence cette bibliothèque)
        /// </summary>
        private const string c_FichierZenlavex = "POIHMZenlavex.dll";
        private const string c_TypeZenlavex = "POIHMZenlavex.POAppareilZenlavex";

        private static WOAppareil m_AppareilConnecte;
        private static POAppareilControl m_AppareilControl;

        /// <summary>
        /// Appareil connecté (null si aucun)
        /// </summary>
        public static WOAppareil AppareilConnecte
        {
            get { return m_AppareilConnecte; }
        }

        /// <summary>
        /// Contrôle de l'appareil connecté ; sans appareil, un contrôle de base (jamais null)
        /// </summary>
        public static POAppareilControl AppareilControl
        {
            get
            {
                if (m_AppareilControl == null)
                    m_AppareilControl = new POAppareilControl();
                return m_AppareilControl;
            }
        }

        /// <summary>
        /// Toutes les entrées des capteurs présents sur l'appareil connecté, relues à chaque appel
        /// </summary>
        public static List<WOEntreeCapteur> Entrees
        {
            get
            {
                List<WOEntreeCapteur> t_entrees = new List<WOEntreeCapteur>();
                BraveRenStation t_station = m_AppareilConnecte as BraveRenStation;
                if (t_station != null)
                {
                    foreach (BraveRenCapteur t_capteur in t_station.Capteurs)
                    {
                        if (t_capteur != null && t_capteur.Entrees != null)
                            t_entrees.AddRange(t_capteur.Entrees);
                    }
                }
                return t_entrees;
            }
        }

        /// <summary>
        /// Crée le contrôle d'un appareil : celui des stations à capsules pour les appareils
        /// détectables, le contrôle de base sinon. Un appareil sorti de l'attente de connexion
        /// (détecté et initialisé) devient l'appareil connecté ; un appareil encore en attente
        /// (instancié seulement pour son image) ne remplace pas l'appareil connecté.
        /// </summary>
        /// <param name="_appareil">Appareil dont il faut le contrôle</param>
        /// <returns>Contrôle de l'appareil</returns>
        public static POAppareilControl CreeAppareilControl(WOAppareil _appareil)
        {
            POAppareilControl t_control = null;
            string t_fichier = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, c_FichierZenlavex);
            if (_appareil.AutoDetectable && File.Exists(t_fichier))
                t_control = (POAppareilControl)AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(t_fichier, c_TypeZenlavex);
            else
                t_control = new POAppareilControl();

            if (_appareil.EtatAppareil != E_EtatAppareil.AttenteConnexion)
            {
                t_control.Appareil = _appareil;
                m_AppareilConnecte = _appareil;
                m_AppareilControl = t_control;
            }
            return t_control;
        }

        /// <summary>
        /// Paramètres d'une entrée affichée par le contrôle de l'appareil connecté
        /// </summary>
        /// <param name="_nomEntree">Nom de l'entrée</param>
        /// <returns>Paramètres de l'entrée, ou null</returns>
        public static POEntreeParametres GetParamatresEntree(string _nomEntree)
        {
            return AppareilControl.GetParametresEntree(_nomEntree);
        }

        /// <summary>
        /// Eléments de menu d'une entrée affichée par le contrôle de l'appareil connecté
        /// </summary>
        /// <param name="_nomEntree">Nom de l'entrée</param>
        /// <returns>Eléments du menu, ou null</returns>
        public static List<POTSMenuItemEntreeCapteur> GetMenuItemEntree(string _nomEntree)
        {
            return AppareilControl.GetMenuItemEntree(_nomEntree);
        }
    }
}
