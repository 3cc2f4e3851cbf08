using System;
using System.Collections.Generic;
using System.Timers;

namespace BraveRen
{
    #region appareil
    /// <summary>
    /// Classe de base des appareils utilises par le logiciel
    /// </summary>
    public class WOAppareil
    {
        /// <summary>
        /// Interface pour la methode TraiteDonnees. 0 pour Station d'acquisition, et 1 pour PH-metre.
        /// </summary>
        public enum E_Synchronisation { Logicielle, Materielle };
        /// <summary>
        /// Vaut true si l'appareil peut etre detecte par le logiciel et false sinon
        /// </summary>
        protected bool m_AutoDetectable;
        /// <summary>
        /// Vaut true si la detection de l'appareil doit etre arretee
        /// </summary>
        protected bool m_ArreteDetection;
        /// <summary>
        /// Acceesseur
        /// </summary>
        public bool ArreteDetection
        {
            // Write-only: nothing in this class reads m_ArreteDetection, so it only has an effect
            // in a DetecteAppareil override that polls it.
            set { m_ArreteDetection = value; }
        }
        /// <summary>
        /// Vaut true si l'appareil peut enregistrer directement des points.
        /// </summary>
        private bool m_AcquisitionTemporellePossible;
        /// <summary>
        /// Acceesseur
        /// </summary>
        public bool AcquisitionTemporellePossible
        {
            // Read-write, unlike AutoDetectable: callers may switch temporal acquisition on or off
            // after construction.
            get { return m_AcquisitionTemporellePossible; }
            set { m_AcquisitionTemporellePossible = value; }
        }
        /// <summary>
        /// Acceesseur
        /// </summary>
        public bool AutoDetectable
        {
            // Fixed by the constructor and never changed in this class.
            get { return m_AutoDetectable; }
        }
        /// <summary>
        /// Temps mini entre deux mesures
        /// </summary>
        protected long m_IntervalleMesureMini;
        /// <summary>
        /// Active si l'utilisateur est en train d'utiliser l'appareil pour mesurer une grandeur
        /// </summary>
        protected WOAcquisition m_AcquisitionEnCours; 

        /// <summary>
        /// Constructeur de l'appareil
        /// </summary>
        public string ConstructeurAppareil
        {
            get { return m_ConstructeurAppareil; }
        }
        /// <summary>
        /// Nom de l'appareil
        /// </summary>
        public string NomAppareil
        {
            get { return m_NomAppareil; }
        }
        /// <summary>
        /// Etat de l'appareil
        /// </summary>
        public E_EtatAppareil EtatAppareil
        {
            get { return m_EtatAppareil; }
            // Goes through ChangeAppareilEtat, so assigning the state the device already has
            // raises no event. Writing m_EtatAppareil directly skips the event altogether.
            set { ChangeAppareilEtat(value); }
        }
        /// <summary>
        /// Temps mini entre deux mesures en millisecondes
        /// </summary>
        public long IntervalleMesureMinimal
        {
            // Only read here. Derived devices set m_IntervalleMesureMini; it stays 0 until they
            // do.
            get { return m_IntervalleMesureMini; }
        }
        /// <summary>
        /// Configuration de l'appareil (on peut le voir comme un Set du C++)
        /// </summary>
        public WOConfigurationAppareil ConfigurationAppareil
        {
            get { return m_ConfigurationAppareil; }
        }
        /// <summary>
        /// Accesseur
        /// </summary>
        public WOAcquisition AcquisitionEnCours
        {
            get { return m_AcquisitionEnCours; }
            // Plain reference swap with no state change and no event; setting null is allowed.
            set { m_AcquisitionEnCours = value; }
        }
        /// <summary>
        /// Type de codage de l'appareil.
        /// </summary>
        protected byte m_CodageByte;
        /// <summary>
        /// Accesseur
        /// </summary>
        public byte CodageByte
        {
            // Only read here; the value 0 stays unless a derived device assigns m_CodageByte.
            get { return m_CodageByte; }
        }

        /// <summary>
        /// Accesseur
        /// </summary>
        public E_Synchronisation TypeSynchronisation
        {
            // Only read here; defaults to the first member, Logicielle, unless a derived device
            // assigns it.
            get { return m_TypeSynchronisation; }
        }
        
        /// <summary>
        /// Vaut true si l'appareil doit attendre la fin d'une acquisition pour arreter l'acquisition. Vaut false sinon.
        /// </summary>
        protected bool m_WaitFinAcquisition;
        /// <summary>
        /// Accesseur
        /// </summary>
        public bool WaitFinAcquisition
        {
            get { return m_WaitFinAcquisition; }
            // Stored only; the acquisition-stop logic that reads it lives outside this class.
            set { m_WaitFinAcquisition = value; }
        }
        
        /// <summary>
        /// Nom de l'appareil
        /// </summary>
        protected string m_NomAppareil = "";
        /// <summary>
        /// Constructeur de l'appareil
        /// </summary>
        protected string m_ConstructeurAppareil = "";
        /// <summary>
        /// Etat de l'appareil
        /// </summary>
        protected E_EtatAppareil m_EtatAppareil = E_EtatAppareil.AttenteConnexion;
        /// <summary>
        /// Configuration de l'appareil
        /// </summary>
        protected WOConfigurationAppareil m_ConfigurationAppareil = new WOConfigurationAppareil();
        /// <summary>
        /// Interface pour la methode TraiteDonnees. 0 pour Station d'acquisition, et 1 pour PH-metre.
        /// </summary>
        protected E_Synchronisation m_TypeSynchronisation;
        /// <summary>
        /// Objet permettant de proteger les commandes envoyées à l'appareil
        /// </summary>
        private object m_lockCommande = new object();

        /// <summary>
        /// Constructeur de base de la classe WOAppareil. Ajoute le port de communication à la configuration.
        /// </summary>
        /// <param name="_nomAppareil">Nom de l'appareil</param>
        /// <param name="_constructeurAppareil">Constructeur de l'appareil</param>
        /// <param name="_autodetectable">Vaut true si l'appareil peut etre detecte, false sinon</param>
        public WOAppareil(string _nomAppareil, string _constructeurAppareil, bool _autodetectable)
        {
            // The name and maker are fixed here; no setter exists, so they cannot change later.
            m_NomAppareil = _nomAppareil;
            m_ConstructeurAppareil = _constructeurAppareil;
            m_AutoDetectable = _autodetectable;
            // Every device gets the "SPort_nom" parameter, empty until SetNomPort is called.
            // Derived constructors can rely on it already existing.
            m_ConfigurationAppareil.AjouteParametre("SPort_nom", "");
        }

        /// <summary>
        /// Affecte le nom du port à utiliser pour la communication.
        /// </summary>
        /// <param name="_NomPort"> Le nom du port à utiliser. </param>
        public virtual void SetNomPort(string _NomPort)
        {
            // Only updates the stored configuration value; any open port is not reopened by this
            // base method.
            m_ConfigurationAppareil.SetValeur("SPort_nom", _NomPort);
        }

        /// <summary>
        /// A implementer obligatoirement par le developpeur d'un appareil.
        /// Methode permettant de detecter l'appareil par l'intermediaire du port serie.
        /// Cette methode doit etablir la tentative de connexion, lire les reponses du materiel 
        /// pour les comparer a ses attentes, puis lorsque la detection est terminee quitter la
        /// methode en fixant l'etat de l'appareil a E_EtatAppareil.AttenteConnexion
        /// ou E_EtatAppareil.OK suivant l'etat de reussite de la detection.
        /// Cette methode doit determiner le type de capteurs connectes, avec leur nom et code
        /// si c'est possible, puis instancier les bon nombres de capteurs en les stockant directement
        /// dans une liste de capteur membre, necessaire pour initialiser un appareil de type station d'acquisition
        /// </summary>
        public virtual void DetecteAppareil()
        {
        }

        /// <summary>
        /// Methode permettant de detecter les capteurs connectes a un appareil. Cette methode
        /// fixe directement la liste des capteurs de l'appareil, par opposition a la methode 
        /// InitialiseAppareil qui doit faire dialoguer l'appareil et le logiciel pour initialiser
        /// en lecture et/ou ecriture les grandeurs dans lesquels doit stocker les mesures correspondant
        /// a chaque capteur.
        /// Placer ici par exemple le code qui permet aux stations d'acquisition de detecter les capteurs
        /// qui sont connectes.
        /// </summary>
        public virtual void DetecteCapteurs()
        {

        }

        /// Methode permettant d'initialiser un appareil detecte\n
        /// Si l'appareil etait de type ordinateur, il s'agirait d'une methode
        /// permettant de decrire ses caracteristiques.\n
        /// Si l'appareil est de type station d'acquisition alors la methode permet seulement de detecter
        /// le type de capteur (pH, conductivite, conductimetre types de base) et d'instancier le bon nombre\n
        /// de capteurs. La methode DetecteCapteurs a pour charge de detecter le type exact du capteur, et ne 
        /// doit donc etre appelee qu'apres la methode InitialiseAppareil
        public virtual void InitialiseAppareil()
        {
        }
        /// <summary>
        /// Execute la commande contenu dans l'objet _commande passe en parametre.\n
        /// Selon le type de _commande passe en parametre,\n
        /// la commande sera envoyee directement par le port serie avec un\n
        /// write direct, ou par l'intermediaire d'un dialogue au travers du\n
        /// port serie avec un write suivi d'un read
        /// </summary>
        /// <param name="_commande">La commande destinee a l'appareil</param>
        protected virtual void EnvoieCommande(WOCommande _commande)
        {
            try
            {
                // The byte form wins when both are set. A WOCommande built from a string has a
                // null CommandeByte, so the string overload is used.
                if (_commande.CommandeByte != null)
                    EcritCommande(_commande.CommandeByte);
                else
                    EcritCommande(_commande.Commande);

            }
            catch (Exception e)
            {
                // Any exception from the write goes here. The default marks the device Deconnecte
                // and throws WOAppareilInterruptException instead of the original exception.
                TraiteExceptionCommandeEcriture(e);
            }
        }

        /// <summary>
        /// Method to be used when the appareil is a station.
        /// This method import the data computed by a station in the memory.
        /// </summary>
        public virtual List<WODonneesImport> ImporterDonnees()
        {
            // Default for devices with no memory to import; callers must handle null.
            return null;
        }

        /// <summary>
        /// Method to be used when the appareil is a station. This method deletes the data stored in the station
        /// memory
        /// </summary>
        public virtual void EffacerDonnees()
        {
        }

        /// <summary>
        /// Methode ecrivant une commande sur le port serie ouvert de l'appareil
        /// </summary>
        /// <param name="_commande">Commande a envoyer</param>
        protected virtual void EcritCommande(string _commande)
        {
        }

        /// <summary>
        /// Methode ecrivant une commande sur le port serie ouvert de l'appareil
        /// </summary>
        /// <param name="_commande">Commande a envoyer</param>
        protected virtual void EcritCommande(byte[] _commande)
        {
        }

        /// <summary>
        /// Methode callback appelee dans le cas d'une exception a l'ecriture sur le port serie
        /// </summary>
        /// <param name="e">Exception du port serie</param>
        protected virtual void TraiteExceptionCommandeEcriture(Exception e)
        {
            // Writes the field directly, so no EventAppareilChangeEtat is raised for this
            // disconnection.
            m_EtatAppareil = E_EtatAppareil.Deconnecte;
            // Replaces the original exception; that exception is not passed on. Callers inside the
            // command lock see this exception leave the lock.
            throw new WOAppareilInterruptException(this);
        }

        /// <summary>
        /// Methode recuperant le resultat d'une commande (ByteRetour ou StrRetour suivant
        /// le type de communication).
        /// </summary>
        /// <param name="_commande">Commande avec retour</param>
        protected virtual void RecupereRetourCommande(WOCommandeEtRetour _commande)
        {
            // Reading is split from sending so that an override of LectureResultatCommande gets
            // the same error handling as writes.
            try
            {
                LectureResultatCommande(_commande);
            }
            catch (Exception e)
            {
                // Same default policy as for writes: the device becomes Deconnecte without an
                // event, and an interrupt exception is thrown.
                TraiteExceptionCommandeLecture(e);
            }
        }

        /// <summary>
        /// Methode lisant le resultat d'une commande (ByteRetour ou StrRetour suivant
        /// le type de communication). Cette methode est appelee par la methode RecupereRetourCommande.
        /// </summary>
        /// <param name="_commande">Commande avec retour</param>
        protected virtual void LectureResultatCommande(WOCommandeEtRetour _commande)
        {
        }

        /// <summary>
        /// Methode callback appelee dans le cas d'une exception a la lecture sur le port serie
        /// </summary>
        /// <param name="e">Exception du port serie</param>
        protected virtual void TraiteExceptionCommandeLecture(Exception e)
        {
            // Bypasses ChangeAppareilEtat, so listeners are not told about the disconnection.
            m_EtatAppareil = E_EtatAppareil.Deconnecte;
            // Thrown from within the lock held by ExecuteCommandeAvecRetour; the lock is released
            // as the exception unwinds.
            throw new WOAppareilInterruptException(this);
        }

        //
        // I) Methodes generales de l'appareil
        //
        /// <summary>
        /// Proxy permettant d'executer un objet commande en gerant la prise des
        /// verrous sur le port serie utilisé afin d'eviter les collisions avec le
        /// thread d'acquisition.
        /// </summary>
        /// <param name="_commande">Objet commande à envoyer à l'appareil</param>
        public void ExecuteCommandeSimple(WOCommande _commande)
        {
            // Commands are dropped silently before connection and after disconnection. States
            // other than these two (OK, Acquisition and others) are let through.
            if ((EtatAppareil == E_EtatAppareil.Deconnecte) || (EtatAppareil == E_EtatAppareil.AttenteConnexion)
                )
            {
                // No error is raised, so the caller cannot tell a skipped command from a sent one.
                return;
            }
            // One lock per device serialises every write, so command bytes from different threads
            // are not interleaved on the port.
            lock (m_lockCommande)
            {
                // May throw WOAppareilInterruptException through the default write error handling.
                EnvoieCommande(_commande);
            }
        }
        /// <summary>
        /// Proxy permettant d'executer un objet commande de type demande de données et attente
        /// de reponse en verrouillant le port serie.
        /// </summary>
        /// <param name="_commande">Objet commande à envoyer à l'appareil</param>
        public void ExecuteCommandeAvecRetour(WOCommandeEtRetour _commande)
        {

            // Stricter than ExecuteCommandeSimple: only OK and Acquisition let a request through.
            // In any other state nothing is sent and the reply fields keep their previous
            // contents.
            if ((EtatAppareil == E_EtatAppareil.OK) || (EtatAppareil == E_EtatAppareil.Acquisition))
            {
                // The send and the read are both inside one lock, so another thread's command
                // cannot take this reply.
                lock (m_lockCommande)
                {
                    EnvoieCommande(_commande);
                    // Reads only after the send; a write failure has already thrown and skipped
                    // the read.
                    RecupereRetourCommande(_commande);

                    // Only commands with no byte or character count for checking are processed
                    // here. Commands with a count are left to the caller to process.
                    if ((_commande.NbByteTraitement == 0)&&(_commande.NbCaractereTraitement==0))
                        _commande.TraitementCommande();
                }

            }
        }

        /// <summary>
        /// Methode appelee lors d'un releve unitaire de l'entree. Valide pour les appareils
        /// du type points isoles.
        /// </summary>
        /// <param name="_entree">Entree dont on souhaite connaitre la valeur</param>
        public virtual void ReleveMesureEntree(WOEntreeCapteur _entree)
        {
        }

        /// <summary>
        /// Methode appelee lors du debut d'une acquisition de fond. Valide pour les estations d'acquisition.
        /// </summary>
        public virtual void AcquisitionFond()
        {
        }

        /// <summary>
        /// Methode appelee pour affecter l'intervalle de mesure et le temps de l'acquisition. Valide pour les appareils
        /// du type acquisitio temporelle.
        /// </summary>
        /// <param name="_acquisition">Acquisition en tant que base temporelle</param>
        public virtual void CalculeCommandeAcquisitionTemporelle(WOAcquisitionTemporelle _acquisition)
        {
        }

        /// <summary>
        /// Methode renvoyant true ou false s'il est ou pas possible de rajouter l'entree dans l'acquisition. Valide pour les appareils
        /// du type points isoles.
        /// </summary>
        /// <param name="_entree">Entree dont on souhaite verifier la possibilite d'etre ajoutee</param>
        /// <param name="_acquisition">Acquisition temporelle</param>
        /// <param name="_msg">En retour, message decrivant le probleme si l'entree ne peut pas etre ajoutee</param>
        /// <returns>True si l'entree peut etre ajoutee dans l'acquisition</returns>
        /// <remarks>Pour une station d'acquisition, verifier que le capteur associe n'est pas deja utilise dans l'acquisition</remarks>
        public virtual bool PossibleAjoutEntreeAcquisition(WOEntreeCapteur _entree, WOAcquisition _acquisition, out string _msg)
        {
            // By default every input is accepted, with an empty message.
            _msg = "";
            return true;
        }

        /// <summary>
        /// Methode renvoyant true ou false s'il est ou pas possible de rajouter l'entree dans l'acquisition de fond. Valide pour les appareils
        /// du type points isoles.
        /// </summary>
        /// <param name="_entree">Entree dont on souhaite verifier la possibilite d'etre ajoutee</param>
        /// <returns>True si l'entree peut etre ajoutee dans l'acquisition</returns>
        /// <remarks>Pour une station d'acquisition, verifier que le capteur associe n'est pas deja utilise dans l'acquisition de fond</remarks>
        public virtual bool PossibleAjoutEntreeAcquisitionFond(WOEntreeCapteur _entree)
        {
            // By default every input is accepted for background acquisition.
            return true;
        }

        /// <summary>
        /// Methode callback appelee lorsque l'utilisateur clique sur le bouton stop\n
        /// et que l'acquisition a ete stopee
        /// </summary>
        public virtual void ArreteAcquisition()
        {
            // Goes through the property, so listeners see the return to OK unless the device was
            // already OK.
            EtatAppareil = E_EtatAppareil.OK;
        }
        
        /// <summary>
        /// Methode that sends the command required to start a temporal acquisition mode. Commonly used for 
        /// acquisition stations.
        /// </summary>
        public virtual void AcquisitionTemporelle()
        {
            // The base version only sets the state back to OK and raises an event when the state
            // changes.
            EtatAppareil = E_EtatAppareil.OK;
        }

        /// <summary>
        /// Methode that sends the command required to start a temporal acquisition loop. Commonly used for 
        /// acquisition stations that need to go through an acquisition mode several times.
        /// </summary>
        public virtual void AcquisitionTemporelleBoucle()
        {
            // Unlike AcquisitionTemporelle, writes the field directly, so no state-change event is
            // raised.
            m_EtatAppareil = E_EtatAppareil.OK;
        }

        /// <summary>
        /// Methode appelee lorsque l'utilisateur quitte le logiciel
        /// </summary>
        public virtual void QuitteAppareil()
        {

        }


        /// <summary>
        /// Methode appeles afin de changer l'etat d'un appareil. Provoque l'emission d'un message EventArgWOEtatAppareil
        /// </summary>
        /// <param name="_etatAppareil">Nouvel etat de l'appareil</param>
        protected virtual void ChangeAppareilEtat(E_EtatAppareil _etatAppareil)
        {
            // Setting the current state again is a no-op and does not raise an event.
            if (_etatAppareil == m_EtatAppareil)
                return;
            // The field is updated before the handlers run, so a handler reading EtatAppareil sees
            // the new state.
            m_EtatAppareil = _etatAppareil;
            // Null check and call read the event field twice; this is not guarded against a
            // handler being removed from another thread in between.
            if (this.EventAppareilChangeEtat != null)
            {
                // The event carries only the new state; the old one is not passed on.
                this.EventAppareilChangeEtat(this, new WOEventAppareilEtatArgs(_etatAppareil));
            }
        }

        /// <summary>
        /// Empty virtual function that converts bytes to a double assuming that the bytes use the right
        /// format.
        /// </summary>
        /// <param name="_bytes"> Bytes to be converted into double.</param>
        /// <returns>The value..</returns>
        public virtual double TraiteDonnees(byte[] _bytes)
        {
            // Default decoding gives 0.0 for any input, null included.
            return 0.0;
        }

        #region Event
        /// <summary>
        /// Evenement declenche lorsque des donnees importees sont disponibles.
        /// </summary>
        public event EventHandler<WOEventDonneesImportArgs> DonneesDisponibles;

        /// <summary>
        /// Methode henclenchant l'event DonneesDisponibles
        /// </summary>
        protected void OnDonneesDisponibles(List<WODonneesImport> _data)
        {
            // Raised only when there are subscribers; the list is passed on as given, null
            // included.
            if (DonneesDisponibles != null)
                DonneesDisponibles(this, new WOEventDonneesImportArgs(_data));
        }

       
        /// <summary>
        /// Evenement declenche lors du changement d'etat de l'appareil.
        /// </summary>
        public event EventHandler<WOEventAppareilEtatArgs> EventAppareilChangeEtat;
        
        /// <summary>
        /// Evenement declenche lorsque les donnees de l'appareil ont ete effacees.
        /// </summary>
        public event EventHandler DonneesEffacees;

        /// <summary>
        /// Methode henclenchant l'event DonneesEffacees
        /// </summary>
        protected void OnDonneesEffacees()
        {
            // Raised only when there are subscribers, with empty EventArgs.
            if (DonneesEffacees != null)
                DonneesEffacees(this, new System.EventArgs());
        }

        /// <summary>
        /// Evenement associe a l'event handler DonneesCorrompues
        /// </summary>
        public event EventHandler DonneesCorrompues;

        /// <summary>
        /// Methode henclenchant l'event WODonneesCorrompues
        /// </summary>
        public void OnDonneesCorrompues()
        {
            // Public, unlike the other raisers, so code outside the device can signal corrupted
            // data.
            if (DonneesCorrompues != null)
                DonneesCorrompues(this, new System.EventArgs());
        }
        #endregion
    }
    #endregion
}
