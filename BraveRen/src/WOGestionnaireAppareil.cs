using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace BraveRen
{
    /// <summary>
    /// Gestionnaire des appareils (singleton). Charge les appareils WODynamiqueCOM*.dll du
    /// répertoire de base, les détecte dans un thread, tient le registre des ports COM utilisés,
    /// fait l'acquisition de fond et les vu-mètres de l'appareil connecté, lance et arrête les
    /// acquisitions. Tant que Initialise n'a pas été appelé, il ne lance aucun thread.
    /// </summary>
    public class WOGestionnaireAppareil
    {
        /// <summary>
        /// Affichage d'une valeur sur un vu-mètre.
        /// </summary>
        public delegate void DelegueVueMetreAffichage(double _valeur);

        #region Singleton
        private static WOGestionnaireAppareil s_Instance = null;
        private static object s_LockInstance = new object();

        public static WOGestionnaireAppareil Instance
        {
            get
            {
                lock (s_LockInstance)
                {
                    if (s_Instance == null)
                        s_Instance = new WOGestionnaireAppareil();
                    return s_Instance;
                }
            }
        }

        private WOGestionnaireAppareil()
        {
        }
        #endregion

        #region Variables membres
        /// <summary>
        /// Appareils manuels (choisis dans la liste de l'appareil) : texte affiché -> type de WOLutron.dll
        /// </summary>
        private static readonly Dictionary<string, string> s_AppareilsManuels = new Dictionary<string, string>
        {
            { "LUTRON PH-207", "WOLutron.WOLutronPH207" },
            { "LUTRON YK-2001PH", "WOLutron.WOLutronYK2001" },
            { "LUTRON DO-5519", "WOLutron.WOLutronDO5519" }
        };
        private const int c_PeriodeDetection = 1000;
        private const int c_PeriodeFond = 100;

        private string m_RepertoireBase = null;
        private string m_DetectionMateriel = "";
        private List<WOAppareil> m_AppareilsADetecter = new List<WOAppareil>();
        private bool m_ListeARecharger = false;
        private volatile WOAppareil m_AppareilConnecte = null;
        private volatile WOAppareil m_AppareilManuel = null;
        private Thread m_ThreadDetection = null;
        private Thread m_ThreadVueMetre = null;
        private volatile bool m_Ferme = false;
        private ManualResetEvent m_EvenementFerme = new ManualResetEvent(false);
        private object m_Lock = new object();
        private object m_LockFond = new object();

        private List<string> m_PortsCom = new List<string>();

        private Dictionary<WOEntreeCapteur, DelegueVueMetreAffichage> m_VueMetres = new Dictionary<WOEntreeCapteur, DelegueVueMetreAffichage>();
        private int m_VuMetreRafraichissement = 40;

        private volatile WOAcquisition m_Acquisition = null;
        private volatile bool m_AcquisitionEnCours = false;
        private volatile bool m_ReconnexionAppareilDemande = false;
        #endregion

        #region Evènements
        /// <summary>
        /// Un appareil a été détecté et initialisé.
        /// </summary>
        public event EventHandler<WOEventGestionnaireDetectionArgs> AppareilDetecte;
        /// <summary>
        /// L'appareil connecté a été perdu.
        /// </summary>
        public event EventHandler<WOEventGestionnaireDetectionArgs> AppareilDeconnecte;
        /// <summary>
        /// L'utilisateur a demandé la reconnexion de l'appareil perdu (ReconnexionAppareilDemande).
        /// </summary>
        public event EventHandler DemandeReconnexionAppareil;
        /// <summary>
        /// Fin d'un passage d'acquisition de fond.
        /// </summary>
        public event EventHandler FinAcquisitionFond;

        private void OnAppareilDetecte(WOAppareil _appareil)
        {
            if (AppareilDetecte != null)
                AppareilDetecte(this, new WOEventGestionnaireDetectionArgs(_appareil));
        }

        private void OnAppareilDeconnecte(WOAppareil _appareil)
        {
            if (AppareilDeconnecte != null)
                AppareilDeconnecte(this, new WOEventGestionnaireDetectionArgs(_appareil));
        }

        private void OnDemandeReconnexionAppareil()
        {
            if (DemandeReconnexionAppareil != null)
                DemandeReconnexionAppareil(this, new EventArgs());
        }

        private void OnFinAcquisitionFond()
        {
            if (FinAcquisitionFond != null)
                FinAcquisitionFond(this, new EventArgs());
        }
        #endregion

        #region Propriétés
        /// <summary>
        /// Vrai entre ExecuteAcquisition et la fin de cette acquisition.
        /// </summary>
        public bool AcquisitionEnCours
        {
            get { return m_AcquisitionEnCours; }
        }

        /// <summary>
        /// Mis à vrai pendant AppareilDeconnecte : DemandeReconnexionAppareil est alors déclenché.
        /// </summary>
        public bool ReconnexionAppareilDemande
        {
            set { m_ReconnexionAppareilDemande = value; }
        }

        /// <summary>
        /// Période de rafraîchissement des vu-mètres en millisecondes.
        /// </summary>
        public int VuMetreRafraichissement
        {
            get { return m_VuMetreRafraichissement; }
            set { m_VuMetreRafraichissement = value; }
        }
        #endregion

        #region Détection des appareils
        /// <summary>
        /// Charge les appareils à détecter et lance le thread de détection.
        /// </summary>
        /// <param name="_repertoireBase">Répertoire des WODynamiqueCOM*.dll</param>
        /// <param name="_detectionMateriel">"Nom=True;Nom=False;..." ; un appareil absent est détecté</param>
        public void Initialise(string _repertoireBase, string _detectionMateriel)
        {
            m_Ferme = false;
            m_EvenementFerme.Reset();
            InitialiseListeAppareilADetecter(_repertoireBase, _detectionMateriel);
            lock (m_Lock)
            {
                if (m_ThreadDetection != null && m_ThreadDetection.IsAlive)
                    return;
                m_ThreadDetection = new Thread(new ThreadStart(ThreadDetection));
                m_ThreadDetection.Name = "Détection des appareils";
                m_ThreadDetection.IsBackground = true;
                m_ThreadDetection.Start();
            }
        }

        /// <summary>
        /// Refait la liste des appareils à détecter d'après le réglage de détection du matériel.
        /// </summary>
        public void InitialiseListeAppareilADetecter(string _repertoireBase, string _materiel)
        {
            Dictionary<string, bool> materielDetection = new Dictionary<string, bool>();
            if (_materiel != null)
            {
                foreach (string m in _materiel.Split(';'))
                {
                    string[] tab = m.Split('=');
                    if (tab.Length == 2)
                        materielDetection[tab[0]] = Convert.ToBoolean(tab[1]);
                }
            }

            List<WOAppareil> appareils = new List<WOAppareil>();
            foreach (string file in Directory.GetFiles(_repertoireBase, "WODynamiqueCOM*.dll"))
            {
                // Même construction du type que PODlgPreference :
                // "WODynamiqueCOMAbc.dll" -> "WODynamiqueCOMAbc.WOCOMAbc"
                FileInfo fileInfo = new FileInfo(file);
                string nameNamespace = fileInfo.Name.Substring(0, fileInfo.Name.Length - 4);
                string nameObject = "WO" + nameNamespace.Substring(11);
                WOAppareil appareil = (WOAppareil)Thread.GetDomain().CreateInstanceFromAndUnwrap(file, nameNamespace + "." + nameObject);
                if (materielDetection.ContainsKey(appareil.NomAppareil) && !materielDetection[appareil.NomAppareil])
                    continue;
                appareils.Add(appareil);
            }

            lock (m_Lock)
            {
                // Les appareils de l'ancienne liste encore en recherche l'arrêtent
                foreach (WOAppareil appareil in m_AppareilsADetecter)
                    if (appareil != m_AppareilConnecte)
                        appareil.ArreteDetection = true;
                m_RepertoireBase = _repertoireBase;
                m_DetectionMateriel = _materiel;
                m_AppareilsADetecter = appareils;
                m_ListeARecharger = false;
            }
        }

        /// <summary>
        /// Tant qu'aucun appareil n'est connecté, essaie chaque appareil de la liste.
        /// </summary>
        private void ThreadDetection()
        {
            while (!m_Ferme)
            {
                bool recharger;
                lock (m_Lock)
                    recharger = m_ListeARecharger && m_AppareilConnecte == null;
                // Un appareil perdu ou raté est remplacé par une nouvelle instance
                if (recharger)
                    InitialiseListeAppareilADetecter(m_RepertoireBase, m_DetectionMateriel);

                List<WOAppareil> appareils;
                lock (m_Lock)
                    appareils = new List<WOAppareil>(m_AppareilsADetecter);
                foreach (WOAppareil appareil in appareils)
                {
                    if (m_Ferme || m_AppareilConnecte != null)
                        break;
                    if (!appareil.AutoDetectable)
                        continue;
                    try
                    {
                        appareil.DetecteAppareil();
                        if (appareil.EtatAppareil != E_EtatAppareil.Detecte)
                            continue;
                        appareil.InitialiseAppareil();
                    }
                    catch (Exception)
                    {
                    }
                    if (appareil.EtatAppareil == E_EtatAppareil.Detecte || !ConnecteAppareil(appareil))
                    {
                        QuitteAppareil(appareil);
                        lock (m_Lock)
                            m_ListeARecharger = true;
                    }
                }
                m_EvenementFerme.WaitOne(c_PeriodeDetection);
            }
        }

        /// <summary>
        /// Charge l'appareil choisi à la main (texte de la liste des appareils) depuis WOLutron.dll et
        /// le cherche dans un thread ; le précédent appareil manuel en recherche s'arrête.
        /// </summary>
        public void ChargeDLLAppareilManuel(string _nomAppareil)
        {
            string nomType;
            if (_nomAppareil == null || !s_AppareilsManuels.TryGetValue(_nomAppareil, out nomType))
                return;
            string repertoire = m_RepertoireBase != null ? m_RepertoireBase : AppDomain.CurrentDomain.BaseDirectory;
            WOAppareil appareil = (WOAppareil)Thread.GetDomain().CreateInstanceFromAndUnwrap(Path.Combine(repertoire, "WOLutron.dll"), nomType);
            lock (m_Lock)
            {
                if (m_AppareilManuel != null && m_AppareilManuel != m_AppareilConnecte)
                    m_AppareilManuel.ArreteDetection = true;
                m_AppareilManuel = appareil;
            }
            Thread thread = new Thread(delegate()
            {
                try
                {
                    // InitialiseAppareil cherche l'appareil (DetecteAppareil) jusqu'à le trouver
                    // ou jusqu'à ArreteDetection
                    appareil.InitialiseAppareil();
                }
                catch (Exception)
                {
                }
                if (m_AppareilManuel != appareil || !ConnecteAppareil(appareil))
                    QuitteAppareil(appareil);
            });
            thread.Name = "Détection " + _nomAppareil;
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Retient l'appareil initialisé comme appareil connecté, prévient et lance l'acquisition de fond.
        /// </summary>
        /// <returns>faux si l'appareil n'est pas prêt ou si un autre appareil est déjà connecté</returns>
        private bool ConnecteAppareil(WOAppareil _appareil)
        {
            lock (m_Lock)
            {
                if (m_Ferme || m_AppareilConnecte != null || _appareil.EtatAppareil != E_EtatAppareil.OK)
                    return false;
                m_AppareilConnecte = _appareil;
            }
            OnAppareilDetecte(_appareil);

            Thread thread = new Thread(new ParameterizedThreadStart(ThreadFond));
            thread.Name = "Acquisition de fond";
            thread.IsBackground = true;
            thread.Start(_appareil);
            return true;
        }

        private static void QuitteAppareil(WOAppareil _appareil)
        {
            try
            {
                _appareil.QuitteAppareil();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Acquisition de fond et déconnexion
        /// <summary>
        /// Tant que l'appareil est connecté et qu'aucune acquisition n'est en cours : détection des
        /// capteurs, acquisition de fond, FinAcquisitionFond. Un appareil passé à Deconnecte est perdu.
        /// </summary>
        private void ThreadFond(object _appareil)
        {
            WOAppareil appareil = (WOAppareil)_appareil;
            while (!m_Ferme && m_AppareilConnecte == appareil)
            {
                if (!m_AcquisitionEnCours && appareil.EtatAppareil == E_EtatAppareil.OK)
                {
                    bool passage = false;
                    try
                    {
                        lock (m_LockFond)
                        {
                            if (!m_AcquisitionEnCours)
                            {
                                appareil.DetecteCapteurs();
                                appareil.AcquisitionFond();
                                passage = true;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Un appareil perdu passe à Deconnecte (WOAppareilInterruptException) ;
                        // toute autre erreur ne fait que sauter ce passage
                    }
                    if (passage)
                        OnFinAcquisitionFond();
                }
                if (appareil.EtatAppareil == E_EtatAppareil.Deconnecte)
                {
                    DeconnecteAppareil(appareil);
                    return;
                }
                m_EvenementFerme.WaitOne(c_PeriodeFond);
            }
        }

        /// <summary>
        /// L'appareil connecté est perdu : il est quitté (ports libérés), AppareilDeconnecte est
        /// déclenché, puis DemandeReconnexionAppareil si la reconnexion a été demandée. La détection reprend.
        /// </summary>
        private void DeconnecteAppareil(WOAppareil _appareil)
        {
            lock (m_Lock)
            {
                if (m_AppareilConnecte != _appareil)
                    return;
                m_AppareilConnecte = null;
                m_ListeARecharger = true;
            }
            QuitteAppareil(_appareil);
            m_ReconnexionAppareilDemande = false;
            OnAppareilDeconnecte(_appareil);
            if (m_ReconnexionAppareilDemande)
            {
                m_ReconnexionAppareilDemande = false;
                OnDemandeReconnexionAppareil();
            }
        }
        #endregion

        #region Acquisitions
        /// <summary>
        /// Suspend l'acquisition de fond, valide l'acquisition et, si elle est validée, lance son
        /// ThreadAcquisition dans un thread. AcquisitionEnCours retombe à la fin de l'acquisition.
        /// </summary>
        public void ExecuteAcquisition(WOAcquisition _acquisition)
        {
            m_AcquisitionEnCours = true;
            m_Acquisition = _acquisition;
            _acquisition.ValideAcquisition();
            if (_acquisition.EtatAcquisition != E_EtatAcquisition.Validee)
            {
                FinAcquisition(_acquisition);
                return;
            }
            _acquisition.EtatModifie += EventEtatAcquisition;
            Thread thread = new Thread(delegate()
            {
                // Attend la fin d'un passage de fond en cours
                lock (m_LockFond)
                {
                }
                _acquisition.ThreadAcquisition();
            });
            thread.Name = "Acquisition";
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Arrête l'acquisition en cours (hors du thread appelant pour une acquisition temporelle,
        /// dont l'arrêt attend la fin des threads des appareils).
        /// </summary>
        public void ArreteAcquisition()
        {
            WOAcquisition acquisition = m_Acquisition;
            if (acquisition == null)
                return;
            if (acquisition is WOAcquisitionTemporelle)
            {
                Thread thread = new Thread(new ThreadStart(acquisition.ArreteAcquisition));
                thread.Name = "Arrêt de l'acquisition";
                thread.IsBackground = true;
                thread.Start();
            }
            else
                acquisition.ArreteAcquisition();
        }

        private void EventEtatAcquisition(object _sender, WOEventEtatAcquisition _args)
        {
            if (_args.NouvelEtat == E_EtatAcquisition.Finie || _args.NouvelEtat == E_EtatAcquisition.Interrompue)
            {
                WOAcquisition acquisition = (WOAcquisition)_sender;
                acquisition.EtatModifie -= EventEtatAcquisition;
                FinAcquisition(acquisition);
            }
        }

        private void FinAcquisition(WOAcquisition _acquisition)
        {
            if (m_Acquisition != _acquisition)
                return;
            m_Acquisition = null;
            m_AcquisitionEnCours = false;
        }
        #endregion

        #region Ports COM
        /// <summary>
        /// Retient un port ouvert par un appareil : les détections ne le sondent plus.
        /// </summary>
        public void AjoutePortCom(string _port)
        {
            lock (m_PortsCom)
            {
                if (!m_PortsCom.Contains(_port))
                    m_PortsCom.Add(_port);
            }
        }

        public void RetirePortCom(string _port)
        {
            lock (m_PortsCom)
                m_PortsCom.Remove(_port);
        }

        public bool IsPortComUtilise(string _port)
        {
            lock (m_PortsCom)
                return m_PortsCom.Contains(_port);
        }
        #endregion

        #region Vu-mètres
        /// <summary>
        /// Inscrit un vu-mètre : toutes les VuMetreRafraichissement ms, le délégué reçoit la lecture
        /// de l'entrée dans l'unité de sa grandeur.
        /// </summary>
        public bool AjouteVueMetre(WOEntreeCapteur _entree, DelegueVueMetreAffichage _affichage)
        {
            if (_entree == null || _affichage == null || !_entree.VuMetrePossible)
                return false;
            if (_entree.Capteur != null && _entree.Capteur.Appareil != null && !_entree.Capteur.Appareil.PossibleAjoutEntreeAcquisitionFond(_entree))
                return false;
            lock (m_VueMetres)
            {
                if (m_VueMetres.ContainsKey(_entree))
                    return false;
                m_VueMetres.Add(_entree, _affichage);
                if (m_ThreadVueMetre == null)
                {
                    m_ThreadVueMetre = new Thread(new ThreadStart(ThreadVueMetre));
                    m_ThreadVueMetre.Name = "Vu-mètres";
                    m_ThreadVueMetre.IsBackground = true;
                    m_ThreadVueMetre.Start();
                }
            }
            return true;
        }

        public void RetireVueMetre(WOEntreeCapteur _entree)
        {
            if (_entree == null)
                return;
            lock (m_VueMetres)
                m_VueMetres.Remove(_entree);
        }

        private void ThreadVueMetre()
        {
            while (!m_Ferme)
            {
                List<KeyValuePair<WOEntreeCapteur, DelegueVueMetreAffichage>> vueMetres;
                lock (m_VueMetres)
                {
                    if (m_VueMetres.Count == 0)
                    {
                        m_ThreadVueMetre = null;
                        return;
                    }
                    vueMetres = new List<KeyValuePair<WOEntreeCapteur, DelegueVueMetreAffichage>>(m_VueMetres);
                }
                foreach (KeyValuePair<WOEntreeCapteur, DelegueVueMetreAffichage> vueMetre in vueMetres)
                {
                    BraveRenGrandeur grandeur = vueMetre.Key.Grandeur;
                    double valeur = grandeur.RetourneValeur(vueMetre.Key.Lecture);
                    double basse = grandeur.RetourneValeur(vueMetre.Key.ValeurBasse);
                    double haute = grandeur.RetourneValeur(vueMetre.Key.ValeurHaute);
                    if (double.IsNaN(valeur))
                        continue;
                    // Le vu-mètre refuse une valeur hors de ses bornes
                    valeur = Math.Max(Math.Min(basse, haute), Math.Min(Math.Max(basse, haute), valeur));
                    try
                    {
                        vueMetre.Value(valeur);
                    }
                    catch (Exception)
                    {
                        // vu-mètre fermé, pas encore affiché ou bornes changées
                    }
                }
                m_EvenementFerme.WaitOne(m_VuMetreRafraichissement);
            }
            lock (m_VueMetres)
                m_ThreadVueMetre = null;
        }
        #endregion

        /// <summary>
        /// Arrête les threads, les recherches d'appareil en cours, et quitte l'appareil connecté.
        /// Sans Initialise préalable, il n'y a rien à arrêter.
        /// </summary>
        public void FermeGestionnaire()
        {
            Thread threadDetection;
            WOAppareil appareilConnecte;
            lock (m_Lock)
            {
                m_Ferme = true;
                m_EvenementFerme.Set();
                foreach (WOAppareil appareil in m_AppareilsADetecter)
                    appareil.ArreteDetection = true;
                if (m_AppareilManuel != null)
                    m_AppareilManuel.ArreteDetection = true;
                threadDetection = m_ThreadDetection;
                m_ThreadDetection = null;
                appareilConnecte = m_AppareilConnecte;
                m_AppareilConnecte = null;
            }
            if (threadDetection != null)
                threadDetection.Join(5000);
            if (appareilConnecte != null)
                QuitteAppareil(appareilConnecte);
        }
    }
}
