/*
 * Drives a serial measurement station with four sensor connectors: it detects the plugged-in
 * capsules, reads single inputs on demand and runs timed acquisitions, either once or in a loop.
 * CalculeCommandeAcquisitionTemporelle must run before AcquisitionTemporelle or
 * AcquisitionTemporelleBoucle, because it stores the chosen acquisition command and the
 * acquisition in fields that every later step reads. An acquisition sends its start commands, then
 * a retrieval command; LectureResultatCommande reads that command's reply byte by byte and passes
 * fixed-size chunks to the TraiteRecuperationDonnees* handler attached to it, which decodes 2-byte
 * values into the entries' value and time queues. FinAcquisition and ArreteAcquisition put the
 * device back in command mode, drain the trailing output up to the identification line and restore
 * the read timeout.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using BraveRen;
using WORS232Station;
using WOSerialPort;
using WOCommandeBrarenia2;
using WOCapsules;



namespace WORS232StationBrarenia2
{
    /// <summary>
    /// Overrides the generic RS232 station hooks (initialisation, byte reading, single readings,
    /// acquisition checks and runs) with this device's command set and binary reply formats.
    /// </summary>
    public class WORS232StationBrarenia2Class : WORS232StationClass
    {
        /// <summary>
        /// Command chosen by CalculeCommandeAcquisitionTemporelle for the current timed
        /// acquisition. Its runtime type selects the branch taken in both acquisition methods and
        /// in ArreteAcquisition. The handlers read its ListeEntree and IntervalleMesure, and
        /// LectureResultatCommande reads its Debut when it is a CODINC command.
        /// </summary>
        protected WOCmdBrarenia2Acquisition m_CommandeAcquisition;
        private bool m_FinRecuperationSynchro;


        /// <summary>
        /// Fills the device configuration with the serial settings and limits of this station:
        /// 115200 baud, carriage-return line end and four sensors. It enables timed acquisition
        /// with hardware synchronisation.
        /// </summary>
        public WORS232StationBrarenia2Class(string _nomAppareil): base(_nomAppareil, "Quarovan", true)
        {
            // The line terminator is a single carriage return, stored as a one-character string.
            m_ConfigurationAppareil.SetValeur("SPort_newline", Convert.ToString('\r'));
            m_ConfigurationAppareil.SetValeur("Station_version", "");
            m_ConfigurationAppareil.SetValeur("SPort_vitesse", 115200);
            m_ConfigurationAppareil.SetValeur("Station_nombrecapteur", 4);
            m_ConfigurationAppareil.AjouteParametre("Station_intervalle_mini_info", "1µs reliée au secteur sinon 5 µs");
            m_ConfigurationAppareil.AjouteParametre("Station_intervalle_mini", 1);
            AcquisitionTemporellePossible = true;
            m_TypeSynchronisation = WOAppareil.E_Synchronisation.Materielle;
            // Smallest allowed measurement interval for this device; the informational parameter
            // above gives the mains and battery minimums in µs.
            m_IntervalleMesureMini = 5000;

            m_CodageByte = 12;
            // Every TraiteRecuperationDonnees* handler decodes only when this flag is true. It is
            // set here and never changed in this class, so replies are always treated as binary.
            m_renvoieBIN = true;

        }

        public override void InitialiseAppareil()
        {
            // The base initialisation runs first so that the port is ready before the stop and
            // recognition commands are sent.
            base.InitialiseAppareil();

            // arrêt de l'acquisition
            this.ExecuteCommandeSimple(new WOCmdBrarenia2Bloc(0));

            // detect capsules
            WOCmdBrarenia2Reco commandeReco = new WOCmdBrarenia2Reco(this);
            // Recognition sends its request and fills m_CapsulesReconnues from the reply. That
            // list then replaces the known sensors wholesale, with no add or remove events.
            // DetecteCapteurs later compares against it.
            ExecuteCommandeAvecRetour(commandeReco);
            m_Capteurs = commandeReco.m_CapsulesReconnues;
        }


        public override double TraiteDonnees(byte[] _bytes)
        {
            // Combines two bytes low-first into an unsigned 16-bit value. For example, {0x34,
            // 0x12} gives 0x1234 = 4660. Only the first two bytes are used.
            return (_bytes[1] << 8 | _bytes[0]);
        }

        public override void DetecteCapteurs()
        {
            // The recognition command is built even when the state check below returns early, but
            // it is only sent when the device is OK.
            WOCmdBrarenia2Reco commandeReco = new WOCmdBrarenia2Reco(this);

            if (m_EtatAppareil != E_EtatAppareil.OK)
                return;

            ExecuteCommandeAvecRetour(commandeReco);

            // An answer that does not hold exactly four connectors is ignored, and the known
            // sensors are left unchanged.
            if (commandeReco.m_CapsulesReconnues.Count != 4)
                return;

            // Compares each connector with its last known capsule. Empty-to-empty and same-name
            // pairs are skipped. Removing a capsule raises OnRetireCapteur, adding one raises
            // OnNouveauCapteur, and a different name raises both in that order. Capsules are
            // matched by NomCapteur, not by reference.
            for (byte b = 0; b < commandeReco.m_CapsulesReconnues.Count; b++)
            {
                if (commandeReco.m_CapsulesReconnues[b] == null && m_Capteurs[b] == null)
                    continue;  // Aucun capteur sur ce connecteur
                if(commandeReco.m_CapsulesReconnues[b] != null && m_Capteurs[b] != null)
                    if (commandeReco.m_CapsulesReconnues[b].NomCapteur == m_Capteurs[b].NomCapteur)
                        continue; // Capteur identique sur ce connecteur

                if (commandeReco.m_CapsulesReconnues[b] == null && m_Capteurs[b] != null)
                {
                    // The removal event is raised before the slot is cleared, so handlers still
                    // see the old capsule. Key b is then put back with null so the connector stays
                    // listed.
                    OnRetireCapteur(m_Capteurs[b]);
                    m_Capteurs.Remove(b);
                    m_Capteurs.Add(b, null);
                }
                else if (commandeReco.m_CapsulesReconnues[b] != null && m_Capteurs[b] == null)
                {
                    m_Capteurs.Remove(b);
                    m_Capteurs.Add(b, commandeReco.m_CapsulesReconnues[b]);
                    // The slot is filled before the event, so handlers that look up m_Capteurs[b]
                    // find the new capsule.
                    OnNouveauCapteur(m_Capteurs[b]);
                }
                else if(commandeReco.m_CapsulesReconnues[b].NomCapteur != m_Capteurs[b].NomCapteur)
                {
                    OnRetireCapteur(m_Capteurs[b]);
                    m_Capteurs.Remove(b);
                    m_Capteurs.Add(b, commandeReco.m_CapsulesReconnues[b]);
                    OnNouveauCapteur(m_Capteurs[b]);
                }
            }
        }

        /// <summary>
        /// Reads a command's reply one byte at a time into a full copy and, when NbByteTraitement
        /// is set, into chunks of that size. Each full chunk goes to TraitementCommande, which runs
        /// the handlers attached by the acquisition methods. Reading stops when NbByteRetourPrevu
        /// bytes have arrived, when the command reports a premature end, or through the timeout and
        /// interrupt paths below.
        /// </summary>
        protected override void LectureResultatCommande(WOCommandeEtRetour _commande)
        {
            int i_car = 0;
            List<byte> bytes = new List<byte>();
            int i_nbBytes = 0;

           // The count restarts at zero because the stop test compares it with NbByteRetourPrevu.
           _commande.NbByteRetourEffectif = 0;

            string newline = "";
            m_ConfigurationAppareil.GetValeur("SPort_newline", ref newline);
            // The chunk buffer exists only when chunked processing is requested; with
            // NbByteTraitement at zero or below, nothing is processed during the read.
            if(_commande.NbByteTraitement > 0)
                _commande.ByteRetour = new byte[_commande.NbByteTraitement];

            //Acquisition pouvant être interrompue par un CODINC
            bool boucle = true;
            do
            {
                i_car = -1;
                // During an acquisition, a read timeout is not an error. It is the moment to check
                // whether a stop was requested, so the read is retried until a byte arrives.
                if (m_AcquisitionEnCours != null)
                {
                    while (i_car == -1)
                    {
                        //Timeout normal pour sortir de la boucle et vérifier si toute acquisition n'a pas été interrompue
                        try
                        {
                            i_car = this.m_SerialPort.ReadByte();
                            // The stop flag is also checked after a successful read, so a device
                            // that keeps sending cannot delay an interruption.
                            if (m_WaitFinAcquisition)
                                throw new WOAcquisitionInterruptException();
                        }
                        catch (TimeoutException)
                        {
                            // For the CODINC stream, a timeout after the first record has set
                            // Debut means the stream has ended. Clearing boucle makes the do-while
                            // stop after the current pass. Before that first record, timeouts
                            // simply retry.
                            if ((m_CommandeAcquisition != null) && (m_CommandeAcquisition is WOCmdBrarenia2CODINC))
                                if (((WOCmdBrarenia2CODINC)m_CommandeAcquisition).Debut != -1)
                                {

                                    boucle = false;
                                    break;
                                }
                            if (m_WaitFinAcquisition)
                                throw new WOAcquisitionInterruptException();
                        }
                        catch (Exception exception)
                        {
                            // An acquisition interrupt is passed on as such to the acquisition
                            // method's handler. Any other read failure becomes a device interrupt,
                            // which the acquisition methods treat as a disconnection.
                            if (exception is WOAcquisitionInterruptException)
                                throw new WOAcquisitionInterruptException();

                            else
                                throw new WOAppareilInterruptException(this);
                        }
                    }
                }
                else
                {
                    // Outside an acquisition there is no retry, so a timeout or port error here
                    // leaves this method to the caller.
                    i_car = this.m_SerialPort.ReadByte();
                }
                bytes.Add((byte)i_car);
                i_nbBytes++;
                _commande.NbByteRetourEffectif++;

                // The chunk index is the position within the current chunk. For example, with
                // NbByteTraitement = 2 and a 6-byte reply, TraitementCommande runs after bytes 2,
                // 4 and 6, and the index resets to zero each time.
                if (_commande.NbByteTraitement > 0)
                    _commande.ByteRetour[i_nbBytes - 1] = (byte)i_car;

                if (i_nbBytes == _commande.NbByteTraitement)
                {
                    _commande.TraitementCommande();
                    i_nbBytes = 0;
                }


                // Equality is tested, not greater-or-equal, so a NbByteRetourPrevu that the count
                // never reaches leaves only the premature-end and timeout exits.
                if (_commande.NbByteRetourPrevu == _commande.NbByteRetourEffectif)
                    boucle = false;
            }
            while (boucle && !_commande.CommandeTermineePrematurement);
            // A partial last chunk is still processed. It is copied into an array of exactly its
            // length so the handler sees no stale bytes. For example, 5 bytes with chunk size 2
            // give a final 1-byte array.
            if (_commande.NbByteTraitement > 0 && i_nbBytes > 0)
            {
                byte[] bytesTraitement = new byte[i_nbBytes];
                Array.ConstrainedCopy(_commande.ByteRetour, 0, bytesTraitement, 0, i_nbBytes);
                _commande.ByteRetour = bytesTraitement;
                _commande.TraitementCommande();
            }

            // After the read, ByteRetour holds every byte received, whatever chunks were
            // processed.
            _commande.ByteRetour = bytes.ToArray();
        }

        protected virtual void NumeroVersion(string _str)
        {
            // Keeps the text from the last '-' inclusive, so "X-12" gives "-12". A line with no
            // '-' makes LastIndexOf return -1, and Substring then throws
            // ArgumentOutOfRangeException. FinAcquisition's catch receives that exception.
            string chaine = _str.Substring(_str.LastIndexOf('-'));
            m_ConfigurationAppareil.AjouteParametre("Station_version", chaine);
        }

        public override void ReleveMesureEntree(WOEntreeCapteur _entree)
        {
            // Only inputs whose capsule belongs to this station can be read here.
            if (_entree.Capteur.Appareil != this)
                throw new ArgumentException("L'entrée n'appartient pas à cet appareil");

            //Réimplémentation pour les entrées particulières
            if (_entree is WOEntreeFourchette)
                return;
            // Radar inputs are checked before the input type, so a radar input never takes the
            // analog or front path.
            if (_entree is WOEntreeRadar)
            {
                //Type calcul absolu
                WOCmdBrarenia2RadarRADAR commande = new WOCmdBrarenia2RadarRADAR(this, _entree);
                ExecuteCommandeAvecRetour(commande);
            }
            else
            {
                if (_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)//entrée analogique
                {
                     WOCmdBrarenia2EntreeAnalogiqueImmediat commande = new  WOCmdBrarenia2EntreeAnalogiqueImmediat(this, _entree);
                     ExecuteCommandeAvecRetour(commande);
                }
                else if (_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)//Entrée front
                {
                    // Front readings can take longer than the usual timeout, so it is raised to
                    // 2000 ms for this one command and then set back to the saved value.
                    int timeoutActuel = this.m_SerialPort.ReadTimeout;
                    this.m_SerialPort.ReadTimeout = 2000;
                    WOCmdBrarenia2EF_FREQ commande = new WOCmdBrarenia2EF_FREQ(_entree, this);
                    ExecuteCommandeAvecRetour(commande);
                    this.m_SerialPort.ReadTimeout = timeoutActuel;
                }
            }
        }

        public override void AcquisitionFond()
        {
            // Takes a reading of every analog input that has an AfficheFond callback and passes it
            // to that callback. The device state is checked for each input, so a disconnection
            // during the loop stops further readings.
            for (int i = 0; i < Capteurs.Count; i++)
                if (Capteurs[i] != null)
                    for (int j = 0; j < Capteurs[i].Entrees.Length; j++)
                        if (Capteurs[i].Entrees[j].TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique && Capteurs[i].Entrees[j].AfficheFond != null && EtatAppareil == E_EtatAppareil.OK)
                        {
                            this.ReleveMesureEntree(Capteurs[i].Entrees[j]);
                            Capteurs[i].Entrees[j].AfficheFond(Capteurs[i].Entrees[j]);
                        }
        }


        /* spécifique à l'brarenia 
         * vérifie les restrictions liées à l'appareil
         * */

        public override bool PossibleAjoutEntreeAcquisition(WOEntreeCapteur _entree, WOAcquisition _acquisition, out string _msg)
        {
            // Counts the inputs already in the acquisition, then adds the candidate. An
            // acquisition may hold at most one front input, and a front input may be combined with
            // at most one analog input. A second front input already present or being added is
            // refused with a message. Only when these checks pass does the base class decide.
            _msg = "";
            int _nbEntreeAnalogique = 0;
            bool _entreeFront = false;

            foreach (WOEntreeCapteur entree in _acquisition.Entrees)
            {
                {
                    if (entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
                        _nbEntreeAnalogique++;
                    else if (entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
                        if (!_entreeFront)
                            _entreeFront = true;
                        else
                        {
                            _msg = "Une acquisition temporelle ne peut pas comporter plusieurs entrées front pour cet appareil";
                            return false;
                        }
                }
            }
            // Example: existing {analog A1, front F} plus analog A2 gives a front and 2 analog
            // inputs, so A2 is refused. Existing {A1} plus front F gives a front and 1 analog
            // input, which passes on to the base check.
            if (_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
            {
                if (_entreeFront)
                {
                    _msg = "Une acquisition temporelle ne peut pas comporter plusieurs entrées front pour cet appareil";
                    return false;
                }
                 _entreeFront = true;
            }
            else if (_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
                _nbEntreeAnalogique++;

            // entrée analogique et entrée front en même temps impossible
            if (_entreeFront && _nbEntreeAnalogique > 1)
            {
                _msg = "Une acquisition temporelle ne peut pas comporter une entrée front et plusieurs entrées analogiques pour cet appareil";
                return false;
            }


            // The base check overwrites _msg, so the message returned is always the base class's
            // when this line is reached.
            return base.PossibleAjoutEntreeAcquisition(_entree, _acquisition, out _msg);
        }

        public override void CalculeCommandeAcquisitionTemporelle(WOAcquisitionTemporelle _acquisition)
        {
            // Chooses the device command for the acquisition, in order: CODINC for a double-fork
            // capsule on the first input, radar auto for a single radar input, analog-plus-front
            // for two inputs where either is a front, front-period for a front first input, and
            // otherwise analog for up to 4 inputs or 8-analog for up to 16. The result is stored
            // in m_CommandeAcquisition and m_AcquisitionEnCours for the acquisition methods.
            int _nbEntree = _acquisition.Entrees.Count;  // nombre d'entrées
            // The acquisition interval is divided by 1000 before it reaches the command
            // constructors. For example, 5000 becomes 5.0.
            double _intervalle = _acquisition.IntervalleMesure / 1000d;
            List<byte> _entrees = new List<byte>();

            // This test comes first, so a double-fork capsule always gets CODINC whatever the
            // other inputs are. Loop mode is refused here, which is why
            // AcquisitionTemporelleBoucle has no CODINC branch.
            if (_acquisition.Entrees[0].Capteur is WOCapsules.WOCapsuleFourchetteDouble)
            {
                // commande particulière
                if (_acquisition.AcquisitionEnBoucle)
                    throw new WOExceptionValidationAcquisition("Acquisition en boucle impossible avec ce capteur");
                // CODINC uses no interval or measure count, and the acquisition is stored without
                // changing its interval.
                m_CommandeAcquisition = new WOCmdBrarenia2CODINC();
                m_AcquisitionEnCours = _acquisition; 
                return;
            }
            // entrée au format byte
            if (_nbEntree > 0)
            {
                for (int _cpt = 0; _cpt < _nbEntree; _cpt++)
                    _entrees.Add(Convert.ToByte(_acquisition.Entrees[_cpt].NumeroEntree));

                _entrees.Sort();
            }

            // différentes commandes d'acquisition...
            if (_nbEntree == 1 && _acquisition.Entrees[0].Capteur is WOCapsules.WOCapsuleRadar)
            {
                // acquisition radar
                m_CommandeAcquisition = new WOCmdBrarenia2RadarAuto(_acquisition.Entrees, Convert.ToInt32(_acquisition.NombreMesures));
                m_CommandeAcquisition.ListeEntree = _acquisition.Entrees;
                m_AcquisitionEnCours = _acquisition;
                // The radar acquisition's interval is overwritten with this fixed value, whatever
                // the user set.
                m_AcquisitionEnCours.IntervalleMesure = 32770000;
                return;
            }
            // combinaison analogique et front
            else if (_nbEntree == 2 && (_acquisition.Entrees[0].TypeEntree == WOEntreeCapteur.E_TypeEntree.Front || _acquisition.Entrees[1].TypeEntree == WOEntreeCapteur.E_TypeEntree.Front))
            {
                // acquisition entrée front/analogique
                m_CommandeAcquisition = new WOCmdBrarenia2AcquisitionAnalogiqueETFront(this, _acquisition.Entrees, Convert.ToInt32(_acquisition.NombreMesures), _intervalle);
            }
            // acquisition entrée front
            else if (_acquisition.Entrees[0].TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
            {
                // Reached with a front first input only when the acquisition does not have exactly
                // two inputs, since two inputs with a front are caught by the branch above.
                m_CommandeAcquisition = new WOCmdBrarenia2EF_PEF(_acquisition.Entrees, _intervalle, _acquisition.NombreMesures);
            }
            // acquisition analogique simple
            else
            {
                // The command type depends on the input count: 1 to 4 inputs give the 4-channel
                // command, 5 to 16 the 8-analog command.
                if (_acquisition.Entrees.Count <= 4)
                {
                     m_CommandeAcquisition = new WOCmdBrarenia2AcquisitionAnalogique(this, _acquisition.Entrees, Convert.ToInt32(_acquisition.NombreMesures), _intervalle);
                }
                else if (_acquisition.Entrees.Count <= 16)
                {
                    m_CommandeAcquisition = new WOCmdBrarenia2Acquisition8Analogique(this, _acquisition.Entrees, Convert.ToInt32(_acquisition.NombreMesures), _intervalle);
                }
                // The interval the command actually uses is written back, times 1000, so the
                // acquisition and later time calculations use the device's interval rather than
                // the requested one.
                _acquisition.IntervalleMesure = Convert.ToInt64((m_CommandeAcquisition.IntervalleMesure) * 1000);
            }

            m_AcquisitionEnCours = _acquisition;
        }


        /* traitement de la récupération des données en acquisition
         * */

        public void TraiteRecuperationDonnees(WOCommande _cmd, string _strResultat, byte[] _ByteRetour)
        {
            if (m_FinRecuperationSynchro)
                return;

            double _resultat = 0;
            double _temps = 0;
            bool _mesure = false;

            // Each reply is a series of frames, each holding one 2-byte value per input of
            // ListeEntree, in list order.
            if (this.m_renvoieBIN)
            {
                int _nbMesures = m_CommandeAcquisition.ListeEntree.Count;

                // Integer division drops a trailing partial frame. For example, 2 inputs and 10
                // bytes give 2 frames, and the last 2 bytes are not decoded in this call.
                int _nbJeu = _ByteRetour.Length / (_nbMesures * 2);
                for (int _cpt = 0; _cpt < _nbJeu; _cpt++)
                {

                    //récupération des entrées analogiques
                    for (int _j = 0; _j < _nbMesures; _j++)
                    {
                        // Byte offset of input _j in frame _cpt, which is (frame × input count +
                        // _j) × 2. For example, 3 inputs, frame 2 and input 1 give (6 + 1) × 2 =
                        // 14.
                        int _pos = _cpt * _nbMesures;
                        _pos = _pos << 1;
                        _pos += _j << 1;
                        WOEntreeCapteur _entree = m_CommandeAcquisition.ListeEntree[_j];
                        _resultat = _entree.Capteur.TraiteByte(_entree, new byte[] { _ByteRetour[_pos], _ByteRetour[_pos + 1] });
                        // A value is queued only once the acquisition's synchronisation accepts
                        // it, so samples before a threshold trigger are dropped.
                        if (m_AcquisitionEnCours.Synchronisation.AttendSynchronisation(_entree))
                        {
                            _entree.Mesures.Valeurs.Enqueue(_resultat);

                            // The time is the count of frames already recorded times the command
                            // interval, divided by 10^6. Every input in the same frame gets the
                            // same time.
                            _temps = m_AcquisitionEnCours.GetMesuresEffectuees(this) * m_CommandeAcquisition.IntervalleMesure;
                            _entree.Mesures.Temps.Enqueue(_temps / 1000000);

                            _mesure = true;
                        }
                    }

                    // _mesure is not reset between frames, so once one value has been queued in
                    // this call, every later frame of the call also advances the recorded-measure
                    // count.
                    if (_mesure)
                    {

                        m_AcquisitionEnCours.SetMesureEffectuees(this, 1);
                    }
                    m_AcquisitionEnCours.AfficheMesure(false);
                }
            }
        }
        public void TraiteRecuperationDonneesCODINC(WOCommande _cmd, string _strResultat, byte[] _ByteRetour)
        {

            double _resultat = 0;
            double _impulsions = 0;
            double _periodes = 0;
            double _temps = 0;
            // Reads the first input of the acquisition as a fork input and the current command as
            // CODINC; both conversions use 'as'.
            WOEntreeFourchette m_entree = m_AcquisitionEnCours.Entrees[0] as WOEntreeFourchette;
            WOCmdBrarenia2CODINC m_cmd = m_CommandeAcquisition as WOCmdBrarenia2CODINC;

            if (this.m_renvoieBIN)
            {

                // Each record is 6 bytes: low-first 16-bit words for the impulse count, the period
                // count and the value.
                int _nbMesures = _ByteRetour.Length / 6;

                for (int _cpt = 0; _cpt < _nbMesures; _cpt++)
                {
                    // Records are taken one in two. After a processed record the flag is set and
                    // the next record is skipped, which clears it. The flag belongs to the
                    // command, so the alternation carries over between calls.
                    if (m_cmd.m_MesurePrise)
                    {
                        m_cmd.m_MesurePrise = false;
                        continue;
                    }

                    int _pos = _cpt * 6;
                    // The raw value is offset by 30000. For example, bytes 0x30, 0x75 give 30000,
                    // which becomes 0, and 30200 becomes 200.
                    _resultat = _ByteRetour[_pos + 4] + _ByteRetour[_pos + 5] * 256 - 30000;
                    _impulsions = _ByteRetour[_pos] + _ByteRetour[_pos + 1] * 256;
                    _periodes = _ByteRetour[_pos + 2] + _ByteRetour[_pos + 3] * 256;
                    // The period count is the high word above the impulse count, and the combined
                    // count is multiplied by 125 and divided by 10^9. For example, impulses 8000
                    // with periods 0 give 0.001, and periods 1 with impulses 0 give 65536 × 125 /
                    // 10^9 = 0.008192.
                    _temps = (_impulsions + 65536 * _periodes) * 125 / 1000000000;

                    // The first processed record sets the time origin and is stored as value 0 at
                    // time 0. Setting Debut also lets LectureResultatCommande end the stream on
                    // its next timeout.
                    if (m_cmd.Debut == -1)
                    {
                        //première mesure = temps = 0
                        m_cmd.Debut = _temps;
                        m_entree.Mesures.Valeurs.Enqueue(0);
                        m_entree.Mesures.Temps.Enqueue(0);
                    }
                    else
                    {
                        // Later values are halved before the input converts them, and their times
                        // are relative to the first record. For example, a raw 200 is passed as
                        // 100.
                        m_entree.Mesures.Valeurs.Enqueue(m_entree.TraiteLecture(_resultat / 2));
                        m_entree.Mesures.Temps.Enqueue(_temps - m_cmd.Debut);
                    }
                    m_AcquisitionEnCours.SetMesureEffectuees(this, 1);
                    m_AcquisitionEnCours.AfficheMesure(false);
                    m_cmd.m_MesurePrise = true;

                }
            }
        }

        public void TraiteRecuperationDonneesAnalogiqueFront(WOCommande _cmd, string _strResultat, byte[] _ByteRetour)
        {
            double _resultat = 0;  // représente  la valeur de l'analogique
            double _temps = 0;     // représente le pas d'échantillonnage
            WOEntreeCapteur m_entreeAnalog = null;
            WOEntreeCapteur m_entreeFront = null;

            // The command's input list may hold the front input first or second. The analog and
            // front roles are taken from their types, so the frame layout below does not depend on
            // that order.
            if (m_CommandeAcquisition.ListeEntree[0].TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
            {
                m_entreeAnalog = m_CommandeAcquisition.ListeEntree[0];
                m_entreeFront = m_CommandeAcquisition.ListeEntree[1];
            }
            else
            {
                m_entreeAnalog = m_CommandeAcquisition.ListeEntree[1];
                m_entreeFront = m_CommandeAcquisition.ListeEntree[0];
            }
            if (this.m_renvoieBIN)
            {
                // Each frame is 4 bytes: the analog value first, then the front count.
                int _nbJeu = _ByteRetour.Length / (2 * 2);

                for (int _cpt = 0; _cpt < _nbJeu; _cpt++)
                {
                    //valeur analogique
                    int _pos = _cpt * 2 * 2;
                    _resultat = m_entreeAnalog.Capteur.TraiteByte(m_entreeAnalog,  new byte[] { _ByteRetour[_pos], _ByteRetour[_pos + 1] });

                    m_entreeAnalog.Mesures.Valeurs.Enqueue(_resultat);

                    //pas d'échantillonnage
                    _temps = m_AcquisitionEnCours.GetMesuresEffectuees(this) * m_CommandeAcquisition.IntervalleMesure;
                    m_entreeAnalog.Mesures.Temps.Enqueue(_temps / 1000000);

                    //valeur de l'entrée front
                    _resultat = m_entreeFront.Capteur.TraiteByte(m_entreeFront, new byte[] { _ByteRetour[_pos + 2], _ByteRetour[_pos + 3] });
                    // The front value is divided by the acquisition interval converted with /10^9,
                    // turning a count per interval into a rate. For example, a count of 10 with an
                    // interval of 500000000 gives 10 / 0.5 = 20.
                    m_entreeFront.Mesures.Valeurs.Enqueue(_resultat / (m_AcquisitionEnCours.IntervalleMesure / 1000000000d));//pour convertir le temps en secondes

                    //pas d'échantillonnage de l'entrée front
                    _temps = m_AcquisitionEnCours.GetMesuresEffectuees(this) * m_CommandeAcquisition.IntervalleMesure;
                    m_entreeFront.Mesures.Temps.Enqueue(_temps / 1000000);



                    // Both values of the frame use the same measure count, so they get the same
                    // time, and the count then advances by one for the frame.
                    m_AcquisitionEnCours.SetMesureEffectuees(this, 1);
                    m_AcquisitionEnCours.AfficheMesure(false);
                }
            }
        }


        public void TraiteRecuperationDonneesAPL8(WOCommande _cmd, string _strResultat, byte[] _ByteRetour)
        {
            if (this.m_renvoieBIN)
            {
                double _resultat;
                double _temps;

                // Index of the next ListeEntree item to fill within the current frame; it is reset
                // after each frame.
                int j = 0;

                int _nbMesures = m_CommandeAcquisition.ListeEntree.Count;

                int _nbJeu = _ByteRetour.Length / (_nbMesures * 2);
                for (int _cpt = 0; _cpt < _nbJeu; _cpt++)
                {

                    //récupération des entrées analogiques
                    for (int _cptMesure = 0; _cptMesure < _nbMesures; _cptMesure++)
                    {
                        // Frames hold one 2-byte slot per listed input. The offset is frame ×
                        // input count × 2 + slot × 2. For example, 3 inputs, frame 1 and slot 2
                        // give 6 + 4 = 10.
                        int _pos = _cpt * _nbMesures * 2 + _cptMesure * 2;

                        // Slot k is decoded only when the next list item has input number k. The
                        // list must therefore be in ascending input number for its items to match
                        // the slots. With numbers {0, 1, 2}, each slot matches in turn.
                        if (m_CommandeAcquisition.ListeEntree[j].NumeroEntree == _cptMesure)
                        {
                            WOEntreeCapteur _entree = m_CommandeAcquisition.ListeEntree[j];
                            _resultat = _entree.Capteur.TraiteByte(_entree, new byte[] { _ByteRetour[_pos], _ByteRetour[_pos + 1] });

                            _entree.Mesures.Valeurs.Enqueue(_resultat);

                            // Here the time comes from the input's own queue length, not from the
                            // acquisition's measure count. The queues are cleared per cycle in
                            // loop mode, so times restart at 0 each cycle.
                            _temps = _entree.Mesures.Temps.Count * m_CommandeAcquisition.IntervalleMesure;
                            _entree.Mesures.Temps.Enqueue(_temps / 1000000);

                            j++;
                            
                        }
                    }
                    j = 0;
                    m_AcquisitionEnCours.SetMesureEffectuees(this, 1);
                    m_AcquisitionEnCours.AfficheMesure(false);

                }
            }
        }


        public override void AcquisitionTemporelle()
        {

            // CalculeCommandeAcquisitionTemporelle must have stored a timed acquisition; otherwise
            // this throws before the device state changes.
            WOAcquisitionTemporelle _acquisition = m_AcquisitionEnCours as WOAcquisitionTemporelle;
            if (_acquisition == null)
                throw new InvalidOperationException("t_acquisition ne peut être null");

            int tempsAttente = 300;
            // The Acquisition state is what lets ArreteAcquisition act while this method runs.
            this.ChangeAppareilEtat(E_EtatAppareil.Acquisition);

            try
            {
                /* Modification temporaire du time out pour surveiller l'interruption
                 * prématurée de l'acquisition */

                m_SerialPort.ReadTimeout = 2000;

                // The CODINC path is self-contained: setup commands, a stream retrieval, the stop
                // command, FinAcquisition and the base end, then it returns without reaching the
                // analog steps.
                if (m_CommandeAcquisition is WOCmdBrarenia2CODINC)
                {
                    m_SerialPort.ReadTimeout = 2000;
                    this.ExecuteCommandeSimple(new WOCommande(new byte[] { 0x36, 0x00 }));
                    this.ExecuteCommandeSimple(new WOCommande(new byte[] { 0x0F }));

                    // Besides the byte-count test, retrieval of this stream ends through
                    // LectureResultatCommande's timeout branch once the first record has set
                    // Debut, or through an interrupt.
                    WOCommandeEtRetour commande = new WOCommandeEtRetour(m_CommandeAcquisition.CommandeByte, this, -1, 6, 0);

                    commande.m_Traitement += TraiteRecuperationDonneesCODINC;
                    // Each record calls AfficheMesure(false), and this count is set before
                    // retrieval so it applies from the first record.
                    _acquisition.MesuresAvantAffichage = 10;

                    this.ExecuteCommandeAvecRetour(commande);

                    // Called with true once retrieval has ended, after the per-record calls with
                    // false.
                    _acquisition.AfficheMesure(true);

                    this.ExecuteCommandeSimple(new WOCmdBrarenia2CODINCStop(this));

                    //Efface données buffer
                    FinAcquisition();
                    // The base acquisition end runs only after FinAcquisition has returned the
                    // device to command mode.
                    base.AcquisitionTemporelle();
                    return;
                }
                else if (m_CommandeAcquisition is WOCmdBrarenia2RadarAuto)
                {
                    // The reply holds two bytes per radar point, which TraiteRecuperationDonnees
                    // decodes as frames of the command's ListeEntree.
                    WOCommandeEtRetour commande = new WOCommandeEtRetour(new byte[] { 0x0C }, this, m_CommandeAcquisition.NombrePointsMesure * 2, 2, 0);

                    // The synchronisation is replaced so the gate in TraiteRecuperationDonnees
                    // uses a no-synchronisation object for radar data.
                    m_AcquisitionEnCours.Synchronisation = new WOSynchronisationNulle();

                    commande.m_Traitement += TraiteRecuperationDonnees;
                    m_AcquisitionEnCours.MesuresAvantAffichage = 10;

                    this.ExecuteCommandeAvecRetour(commande);
                    m_AcquisitionEnCours.AfficheMesure(true);

                    // arrêt de l'acquisition
                    this.ExecuteCommandeSimple(new WOCommande(new byte[] { 0x0D }));


                    // The wait lets the device finish sending after the stop, and then any
                    // leftover input is discarded before FinAcquisition reads the identification
                    // line.
                    Thread.Sleep(tempsAttente);
                    m_SerialPort.DiscardInBuffer();
                    //Efface données buffer
                    FinAcquisition();
                    base.AcquisitionTemporelle();
                    return;
                }
                else//acquisition analogique
                {
                    // This byte is sent before any analog start. ArreteAcquisition sends the same
                    // byte before FinAcquisition.
                    this.ExecuteCommandeSimple(new WOCommande(new byte[] { 0X6D }));

                    if (m_CommandeAcquisition is WOCmdBrarenia2AcquisitionAnalogique || m_CommandeAcquisition is WOCmdBrarenia2Acquisition8Analogique)
                    {
                        // Only no-synchronisation and threshold synchronisation start the
                        // acquisition here. With hardware front synchronisation, the device is
                        // started further down by the EF configure and hardware-sync commands
                        // instead.
                        if (_acquisition.Synchronisation is WOSynchronisationNulle || _acquisition.Synchronisation is WOSynchronisationSeuil)
                        {
                            WOCmdBrarenia2SynchronisationAcquisition _commandeSynchro = new WOCmdBrarenia2SynchronisationAcquisition(_acquisition.Synchronisation, m_CommandeAcquisition);

                            if (m_AcquisitionEnCours.Synchronisation is WOSynchronisationSeuil)
                            {
                                WOSynchronisationSeuil _synchronisationSeuil = m_AcquisitionEnCours.Synchronisation as WOSynchronisationSeuil;
                                // Threshold synchronisation is marked as present on the device,
                                // alongside the synchronisation command sent next.
                                _synchronisationSeuil.SynchronisationPresente = true;
                            }

                            this.ExecuteCommandeSimple(((_commandeSynchro != null) ? _commandeSynchro : new WOCommande(new byte[] { 0x6C, 0, 0, 0, 0, 0, 0 })));
                            this.ExecuteCommandeSimple(m_CommandeAcquisition);
                        }
                    }
                    else if (m_CommandeAcquisition is WOCmdBrarenia2AcquisitionAnalogiqueETFront)
                    {
                        // The analog-plus-front command is always preceded by this 7-byte command,
                        // whatever the synchronisation.
                        this.ExecuteCommandeSimple(new WOCommande(new byte[] { 0x6C, 0, 0, 0, 0, 0, 0 }));
                        this.ExecuteCommandeSimple(m_CommandeAcquisition);

                    }
                
            
                // Fixed pause between starting the device and requesting the data.
                Thread.Sleep(tempsAttente);

                //Configuration de la synchro est différente de l'initiation de l'acquisition
                if (m_AcquisitionEnCours.Synchronisation is WOSynchronisationFrontMateriel)
                {
                    WOSynchronisationFrontMateriel _synchro = m_AcquisitionEnCours.Synchronisation as WOSynchronisationFrontMateriel;
                    // The front edge is sent as a flag: true for falling (Descendant), false
                    // otherwise.
                    bool _front = _synchro.TypeFront == WOSynchronisation.E_TypeSynchronisation.Descendant;
                    this.ExecuteCommandeSimple(new WOCmdBrarenia2EFConfigure(Convert.ToByte(_synchro.EntreeSynchronisation.NumeroEntree), _front));
                    this.ExecuteCommandeSimple(new WOCmdBrarenia2AcquisitionSynchroMaterielle(Convert.ToByte(_synchro.EntreeSynchronisation.NumeroEntree)));
                    //Pour permettre le calcul du temps correctement
                    WOCmdBrarenia2RecupereAcquisitionSynchroFront _commande = new WOCmdBrarenia2RecupereAcquisitionSynchroFront(this, Convert.ToByte(_synchro.EntreeSynchronisation.NumeroEntree), m_AcquisitionEnCours.NombreMesures * m_AcquisitionEnCours.Entrees.Count, m_AcquisitionEnCours.Entrees.Count * 2);
                    // Hardware-synchronised data is decoded by the general handler, so it uses the
                    // frame layout of ListeEntree whatever the command type.
                    _commande.m_Traitement += TraiteRecuperationDonnees;
                    this.ExecuteCommandeAvecRetour(_commande);
                }
                else
                {
                    // Cas Particulier 2004-08-11 EF/PEF en acquisition (technique)
                    if (m_CommandeAcquisition is WOCmdBrarenia2EF_PEF)
                    {
                        // The front-period command's bytes are sent again as the retrieval
                        // request, and the reply holds two bytes per measure.
                        WOCommandeEtRetour commande = new WOCommandeEtRetour(m_CommandeAcquisition.CommandeByte, this, m_AcquisitionEnCours.NombreMesures * 2, 2, 2);

                        commande.m_Traitement += TraiteRecuperationDonnees;

                        this.ExecuteCommandeAvecRetour(commande);
                        
                    }
                    else
                    {
                        // The reply holds measure count × input count values of two bytes each.
                        // The handler is chosen by command type: analog-plus-front, 8-analog, or
                        // the general one.
                        WOCmdBrarenia2RecupereAcquisition _commande = new WOCmdBrarenia2RecupereAcquisition(this, m_AcquisitionEnCours.NombreMesures * m_AcquisitionEnCours.Entrees.Count, m_AcquisitionEnCours.Entrees.Count * 2);
                        if (m_CommandeAcquisition is WOCmdBrarenia2AcquisitionAnalogiqueETFront)
                            _commande.m_Traitement += TraiteRecuperationDonneesAnalogiqueFront;
                        else if (m_CommandeAcquisition is WOCmdBrarenia2Acquisition8Analogique)
                            _commande.m_Traitement += TraiteRecuperationDonneesAPL8;
                        else
                            _commande.m_Traitement += TraiteRecuperationDonnees;
                        this.ExecuteCommandeAvecRetour(_commande);
                    }
                }

                _acquisition.AfficheMesure(true);

                //Efface données buffer
                FinAcquisition();
                }
                // Only the analog branch reaches this call, since the CODINC and radar branches
                // return after their own base call.
                base.AcquisitionTemporelle();
            }
            catch (WOAppareilInterruptException)
            {
                // A port failure during retrieval marks the acquisition interrupted and the device
                // disconnected, and skips FinAcquisition because the device may not answer.
                m_AcquisitionEnCours.EtatAcquisition = E_EtatAcquisition.Interrompue;
                this.EtatAppareil = E_EtatAppareil.Deconnecte;
                return;
            }
            catch (WOAcquisitionInterruptException)
            {
                // A requested stop clears the flag first, so the next acquisition does not stop at
                // once, then runs the normal stop sequence.
                m_WaitFinAcquisition = false;
                ArreteAcquisition();
                return;
            }
            catch (ThreadInterruptedException)
            {
                // Interrupting the acquisition thread is handled like a requested stop.
                m_WaitFinAcquisition = false;
                ArreteAcquisition();
                return;
            }
            // Reached only after a normal end; the interrupt paths return earlier.
            this.m_EtatAppareil = E_EtatAppareil.OK;
        }

        public override void AcquisitionTemporelleBoucle()
        {

            // Loop variant of AcquisitionTemporelle for radar and analog commands. Each cycle
            // clears the measures, restarts the device and reads one full acquisition, until
            // FinAcquisitionBoucle is set.
            WOAcquisitionTemporelle _acquisition = m_AcquisitionEnCours as WOAcquisitionTemporelle;
            if (_acquisition == null)
                throw new InvalidOperationException("t_acquisition ne peut être null");

            int tempsAttente = 300;
            this.ChangeAppareilEtat(E_EtatAppareil.Acquisition);

            try
            {
                /* Modification temporaire du time out pour surveiller l'interruption
                 * prématurée de l'acquisition */

                m_SerialPort.ReadTimeout = 2000;

                // FinAcquisitionBoucle is checked only between cycles, so a running cycle always
                // completes unless an interrupt exception ends it.
                while (!_acquisition.FinAcquisitionBoucle)
                {
                    // vider avant nouveau cycle d'acquisition l'ensemble des valeurs
                    for (int _cpt=0; _cpt<m_AcquisitionEnCours.Entrees.Count; _cpt++)
                    {
                        // Each cycle starts with empty queues, so the displayed data and the
                        // per-input times of the 8-analog handler cover only the current cycle.
                        m_AcquisitionEnCours.Entrees[_cpt].Mesures.Temps.Clear();
                        m_AcquisitionEnCours.Entrees[_cpt].Mesures.Valeurs.Clear();
                    }

                    this.ExecuteCommandeSimple(new WOCommande(new byte[] { 0X6D }));

                    // There is no CODINC branch because CalculeCommandeAcquisitionTemporelle
                    // refuses loop mode for that command.
                    if (m_CommandeAcquisition is WOCmdBrarenia2RadarAuto)
                    {
                        // For radar, the new-cycle notification comes before the data is read. For
                        // analog commands, it comes after the start command and the pause.
                        _acquisition.OnNouvelleAcquisition(this);

                        WOCommandeEtRetour commande = new WOCommandeEtRetour(new byte[] { 0x0C }, this, m_CommandeAcquisition.NombrePointsMesure * 2, 2, 0);

                        m_AcquisitionEnCours.Synchronisation = new WOSynchronisationNulle();

                        commande.m_Traitement += TraiteRecuperationDonnees;
                        m_AcquisitionEnCours.MesuresAvantAffichage = 10;

                        this.ExecuteCommandeAvecRetour(commande);
                        m_AcquisitionEnCours.AfficheMesure(true);

                        // arrêt de l'acquisition
                        this.ExecuteCommandeSimple(new WOCommande(new byte[] { 0x0D }));


                        // Unlike the single-run radar path, the input buffer is not discarded here
                        // between cycles.
                        Thread.Sleep(tempsAttente);
                    }
                    else//acquisition analogique
                    {
                        if (m_CommandeAcquisition is WOCmdBrarenia2AcquisitionAnalogique || m_CommandeAcquisition is WOCmdBrarenia2Acquisition8Analogique)
                        {
                            if (_acquisition.Synchronisation is WOSynchronisationNulle || _acquisition.Synchronisation is WOSynchronisationSeuil)
                            {
                                WOCmdBrarenia2SynchronisationAcquisition _commandeSynchro = new WOCmdBrarenia2SynchronisationAcquisition(_acquisition.Synchronisation, m_CommandeAcquisition);

                                if (m_AcquisitionEnCours.Synchronisation is WOSynchronisationSeuil)
                                {
                                    WOSynchronisationSeuil _synchronisationSeuil = m_AcquisitionEnCours.Synchronisation as WOSynchronisationSeuil;
                                    _synchronisationSeuil.SynchronisationPresente = true;
                                }

                                this.ExecuteCommandeSimple(((_commandeSynchro != null) ? _commandeSynchro : new WOCommande(new byte[] { 0x6C, 0, 0, 0, 0, 0, 0 })));
                                this.ExecuteCommandeSimple(m_CommandeAcquisition);
                            }
                        }

                        else if (m_CommandeAcquisition is WOCmdBrarenia2AcquisitionAnalogiqueETFront)
                        {
                            this.ExecuteCommandeSimple(new WOCommande(new byte[] { 0x6C, 0, 0, 0, 0, 0, 0 }));
                            this.ExecuteCommandeSimple(m_CommandeAcquisition);

                        }


                        Thread.Sleep(tempsAttente);

                        // Each cycle raises this notification before the retrieval below.
                        _acquisition.OnNouvelleAcquisition(this);


                        //Configuration de la synchro est différente de l'initiation de l'acquisition
                        if (m_AcquisitionEnCours.Synchronisation is WOSynchronisationFrontMateriel)
                        {
                            WOSynchronisationFrontMateriel _synchro = m_AcquisitionEnCours.Synchronisation as WOSynchronisationFrontMateriel;
                            bool _front = _synchro.TypeFront == WOSynchronisation.E_TypeSynchronisation.Descendant;
                            this.ExecuteCommandeSimple(new WOCmdBrarenia2EFConfigure(Convert.ToByte(_synchro.EntreeSynchronisation.NumeroEntree), _front));
                            this.ExecuteCommandeSimple(new WOCmdBrarenia2AcquisitionSynchroMaterielle(Convert.ToByte(_synchro.EntreeSynchronisation.NumeroEntree)));
                            //Pour permettre le calcul du temps correctement
                            WOCmdBrarenia2RecupereAcquisitionSynchroFront _commande = new WOCmdBrarenia2RecupereAcquisitionSynchroFront(this, Convert.ToByte(_synchro.EntreeSynchronisation.NumeroEntree), m_AcquisitionEnCours.NombreMesures * m_AcquisitionEnCours.Entrees.Count, m_AcquisitionEnCours.Entrees.Count * 2);
                            _commande.m_Traitement += TraiteRecuperationDonnees;
                            this.ExecuteCommandeAvecRetour(_commande);
                        }
                        else
                        {
                            // Cas Particulier 2004-08-11 EF/PEF en acquisition (technique)
                            if (m_CommandeAcquisition is WOCmdBrarenia2EF_PEF)
                            {
                                WOCommandeEtRetour commande = new WOCommandeEtRetour(m_CommandeAcquisition.CommandeByte, this, m_AcquisitionEnCours.NombreMesures * 2, 2, 2);

                                commande.m_Traitement += TraiteRecuperationDonnees;

                                this.ExecuteCommandeAvecRetour(commande);
                                
                            }
                            else
                            {
                                WOCmdBrarenia2RecupereAcquisition _commande = new WOCmdBrarenia2RecupereAcquisition(this, m_AcquisitionEnCours.NombreMesures * m_AcquisitionEnCours.Entrees.Count, m_AcquisitionEnCours.Entrees.Count * 2);
                                if (m_CommandeAcquisition is WOCmdBrarenia2AcquisitionAnalogiqueETFront)
                                    _commande.m_Traitement += TraiteRecuperationDonneesAnalogiqueFront;
                                else if (m_CommandeAcquisition is WOCmdBrarenia2Acquisition8Analogique)
                                    _commande.m_Traitement += TraiteRecuperationDonneesAPL8;
                                else
                                    _commande.m_Traitement += TraiteRecuperationDonnees;
                                this.ExecuteCommandeAvecRetour(_commande);
                            }
                        }

                        _acquisition.AfficheMesure(true);

                    }
                    


                }
            // The device is returned to command mode only after the last cycle, not between
            // cycles.
            FinAcquisition();
            // The loop ends through the same base method as a single timed acquisition.
            base.AcquisitionTemporelle();
            }
            catch (WOAppareilInterruptException)
            {
                m_AcquisitionEnCours.EtatAcquisition = E_EtatAcquisition.Interrompue;
                this.EtatAppareil = E_EtatAppareil.Deconnecte;
                return;
            }
            catch (WOAcquisitionInterruptException)
            {
                m_WaitFinAcquisition = false;
                ArreteAcquisition();
                return;
            }
            catch (ThreadInterruptedException)
            {
                m_WaitFinAcquisition = false;
                ArreteAcquisition();
                return;
            }
            this.m_EtatAppareil = E_EtatAppareil.OK;
        }


        /* fin acquisition 
         * Code spécifique à la RS232 Brarenia2
         * */

        public void FinAcquisition()
        {
            //Restauration du temps limite par défaut

            this.m_SerialPort.ReadTimeout = 2000;

            string _str = "";

            // arrêt de l'acquisition => passage en mode commande
            EnvoieCommande(new WOCommande(new byte[] { 0xDE }));
            // Gives the device time to answer the stop before the confirmation byte is read.
            Thread.Sleep(400);
            // This read is outside the try below, so a timeout or port error on it reaches the
            // caller. In the acquisition methods it is not among the exceptions they catch.
            int _reste = m_SerialPort.ReadByte();   // lecture du '>' de validation


            //lecture vidange du buffer de réception
            // car il arrive que le buffer continue à se vider après 
            // l'interruption de l'acquisition

            try
            {
                // Lines keep arriving after the stop. Everything is read and dropped until the
                // identification line containing "BRARENIA", which also supplies the version.
                do
                {
                    // ReadLine returns on the port's line terminator, and a timeout here goes to
                    // the catch below, which stops the drain.
                    _str = m_SerialPort.ReadLine();
                    
                    if (_str.Length > 0)
                    {
                        if (_str.Contains("BRARENIA"))
                        {
                            // The device's identification line both ends the drain and supplies
                            // the stored version number.
                            NumeroVersion(_str);
                            break; // interrompt la boucle car puisque la chaine BRARENIA a bien été entrée ...
                        }
                    }
                }
                while (!_str.Contains("BRARENIA"));
            }
            catch (Exception exception)
            {
                //permet d'exclure les actions faites lors de la fin de l'acquisition de l'arrêt du thread
                if (exception.Message != "Thread was being aborted.")
                    TraiteExceptionCommandeLecture(exception);
                // Every caught exception is written to the debug output, including the
                // thread-abort case excluded from the error handling above.
                Debug.WriteLine("<CR> FRS BRARENIA : " + exception.Message);
            }
            
            int pause = 0;
            // The configured timeout replaces the 2000 ms used during acquisition and draining.
            this.m_ConfigurationAppareil.GetValeur("SPort_tempslimite", ref pause);
            try
            {
                m_SerialPort.ReadTimeout = pause;
                Thread.Sleep(1000);
            }
            catch (Exception exception)
            {
                this.TraiteExceptionCommandeLecture(exception);
            }
        }
            

        public override void ArreteAcquisition()
        {

            // Does nothing unless an acquisition is running, so calling it twice or after the end
            // has no effect.
            if (m_EtatAppareil != E_EtatAppareil.Acquisition)
                return;

            // CODINC is stopped with its own command. The acquisition method's retrieval then ends
            // through the stop flag or the timeout branch.
            if (m_CommandeAcquisition is WOCmdBrarenia2CODINC)
            {
                this.ExecuteCommandeSimple(new WOCmdBrarenia2CODINCStop(this));
                FinAcquisition();
                this.m_EtatAppareil = E_EtatAppareil.OK;
                return;
            }

            // attendre la fin d'une mesure/sendByte dans Brarenia2Station....
            EnvoieCommande(new WOCommande(new byte[] { 0x6D }));
            // The pause lets the device finish its current measurement before FinAcquisition sends
            // its stop byte and reads the confirmation.
            Thread.Sleep(500);

            FinAcquisition();
            // A stop leaves the device idle without a state event (the acquisition reports its
            // own interruption); a normal end announces it through base.AcquisitionTemporelle.
            this.m_EtatAppareil = E_EtatAppareil.OK;
        }

    }
}
