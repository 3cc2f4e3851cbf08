/*
 * Drives a serial measuring station: it configures the device, tracks its four sensor slots, takes
 * single readings and runs timed acquisitions, once or in a loop.
 * CalculeCommandeAcquisitionTemporelle must run first. It picks m_CommandeAcquisition from the
 * count, kind and numbers of the inputs. AcquisitionTemporelle or AcquisitionTemporelleBoucle then
 * sends that command, starts it and reads the stored points back in blocks.
 * LectureResultatCommande reads each reply byte by byte and passes chunks to the
 * TraiteRecuperationDonnees* handler chosen for the command. FinAcquisition restores the reply
 * format and timeout and clears the command, and ArreteAcquisition aborts a running acquisition.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Threading;
using BraveRen;
using WOCapsules;
using WORS232Station;
using WOSerialPort;
using WOCommandeBrarenia;

namespace WORS232StationBrarenia
{
	/// <summary>
	/// Station subclass whose acquisition methods share m_CommandeAcquisition and the inherited
	/// m_AcquisitionEnCours: one method sets them up, the acquisition methods and handlers read
	/// them, and FinAcquisition clears the command.
	/// </summary>
	public class WORS232StationBrareniaClass: WORS232StationClass
	{
		/// <summary>
		/// Signalled while m_Capteurs is stable. DetecteCapteurs resets it during a rescan, and
		/// AcquisitionFond waits on it before walking the sensors. It is created only in
		/// InitialiseAppareil, so both methods need that call first.
		/// </summary>
		private ManualResetEvent               m_EventDetecteCapteurs;
		/// <summary>
		/// Its type decides the start trigger, the read-back handler and the stop command. Its
		/// ListeEntree gives the order in which handlers assign the values of each binary point to
		/// inputs.
		/// </summary>
		protected WOCmdBrareniaAcquisition m_CommandeAcquisition;
		/// <summary>
		/// Set by TraiteRecuperationDonnees once a threshold synchronisation has its requested
		/// count. While set, later chunks are ignored, read-back replies end early, the remaining
		/// blocks are skipped and the port is rebuilt. It is cleared at the start of each
		/// acquisition and of each loop cycle.
		/// </summary>
		private bool m_FinRecuperationSynchro;
		/// <summary>
		/// Sets the default serial settings and station parameters and enables timed acquisition.
		/// m_CodageByte records a 10-bit sample width, matching the 16-to-10-bit shift in
		/// TraiteDonnees.
		/// </summary>
		public WORS232StationBrareniaClass(string _nomAppareil) : base(_nomAppareil, "Quarovan", true)
		{
			// Only the first character of this string is used: as the ASCII terminator in
			// LectureResultatCommande, and as NewLine when the port is rebuilt after a threshold
			// stop.
			m_ConfigurationAppareil.SetValeur("SPort_newline", Convert.ToString('\r'));
			m_ConfigurationAppareil.SetValeur("SPort_tempslimite", 3000);
			m_ConfigurationAppareil.SetValeur("Station_version", "");
			m_ConfigurationAppareil.SetValeur("Station_nombrecapteur", 4);
			m_ConfigurationAppareil.AjouteParametre("Station_intervalle_mini_info","10µs * nombre de voies");
			m_ConfigurationAppareil.AjouteParametre("Station_intervalle_mini", 10);
			base.AcquisitionTemporellePossible  = true; 
			m_IntervalleMesureMini = 10000;
			m_CodageByte = 10;
		}
		/// <summary>
		/// Resets the device and waits 400 ms before sending the format commands. It then selects
		/// binary or ASCII replies from m_renvoieBIN, applies the common format and block settings,
		/// and asks for sensor recognition. FinAcquisition sends the same format steps, so an
		/// acquisition that reaches it leaves the device in this state.
		/// </summary>
		public override void InitialiseAppareil()
		{
			base.InitialiseAppareil();
			this.ExecuteCommandeSimple(new WOCmdBrareniaReset());
			System.Threading.Thread.Sleep(400);
			if (m_renvoieBIN)
			{
			this.ExecuteCommandeSimple(new WOCmdBrareniaFormatBin());
			}
			else
			{
			this.ExecuteCommandeSimple(new WOCmdBrareniaFormatASCII());
			}
			this.ExecuteCommandeSimple(new WOCmdBrareniaFormat(true));
			this.ExecuteCommandeSimple(new WOCmdBrareniaBloc(0));
			WOCmdBrareniaReco t_Commande = new WOCmdBrareniaReco(this);
			this.ExecuteCommandeAvecRetour(t_Commande);
			// The recognised sensors replace m_Capteurs as a whole, with no OnNouveauCapteur
			// events. Later changes go through DetecteCapteurs.
			m_Capteurs = t_Commande.m_CapsulesReconnues;
			// Created signalled, so AcquisitionFond does not block before the first
			// DetecteCapteurs call.
			m_EventDetecteCapteurs = new ManualResetEvent(true);
		}
		/// <summary>
		/// Joins the first two bytes little-endian into 16 bits and drops the low 6, leaving 0 to
		/// 1023. Example: {0xC0, 0xFF} gives 0xFFC0 = 65472, and 65472 &gt;&gt; 6 = 1023. At least
		/// two bytes are required.
		/// </summary>
		public override Double TraiteDonnees(byte[] _bytes)
		{
			return ((_bytes[1] << 8 ) | _bytes[0]) >> 6;
		}
		/// <summary>
		/// Rescans the slots and reconciles m_Capteurs slot by slot, raising OnRetireCapteur and
		/// OnNouveauCapteur only for slots that changed. The event stays reset during the scan.
		/// </summary>
		public override void DetecteCapteurs()
		{
			m_EventDetecteCapteurs.Reset();
			WOCmdBrareniaReco Commande = new WOCmdBrareniaReco(this);
			this.ExecuteCommandeAvecRetour(Commande);
			// A reply that does not have exactly four slots is ignored. m_Capteurs keeps its old
			// content, and the event is set again so that waiters go on.
			if (Commande.m_CapsulesReconnues.Count != 4)
			{
				m_EventDetecteCapteurs.Set();
				return;
			}
			for (byte i = 0; i < Commande.m_CapsulesReconnues.Count; i++)
			{
				// Slots that are empty in both lists are skipped. A slot filled in both with the
				// same NomCapteur keeps its existing object, with no event.
				if (Commande.m_CapsulesReconnues[i] != null || this.m_Capteurs[i] != null)
				{
					if (Commande.m_CapsulesReconnues[i] == null || this.m_Capteurs[i] == null || Commande.m_CapsulesReconnues[i].NomCapteur != m_Capteurs[i].NomCapteur)
					{
						// Removal: the old sensor is announced first. The slot is then set to null
						// rather than dropped, so keys 0 to 3 stay present.
						if (Commande.m_CapsulesReconnues[i] == null && this.m_Capteurs[i] != null)
						{
							this.OnRetireCapteur (m_Capteurs[i]);
							m_Capteurs.Remove(i);
							m_Capteurs.Add(i, null);
						}
						else if (Commande.m_CapsulesReconnues[i] != null && this.m_Capteurs[i] == null)
						{
							// New sensor in an empty slot: it is stored before being announced, so
							// handlers already find it in m_Capteurs.
							m_Capteurs.Remove(i);
							m_Capteurs.Add(i, Commande.m_CapsulesReconnues[i]);
							this.OnNouveauCapteur(m_Capteurs[i]);
						}
						else if (Commande.m_CapsulesReconnues[i].NomCapteur != m_Capteurs[i].NomCapteur)
						{
							// Different sensor in the same slot: the old one is announced as
							// removed, the slot is replaced, and the new one is announced.
							// Example: old [A, null, B, C] and new [A, D, null, E] give no event
							// for slot 0, a new D at 1, B removed at 2, and C removed then E added
							// at 3.
							this.OnRetireCapteur (m_Capteurs[i]);
							m_Capteurs.Remove(i);
							m_Capteurs.Add(i, Commande.m_CapsulesReconnues[i]);
							this.OnNouveauCapteur(m_Capteurs[i]);
						}
					}
				}
			}
			m_EventDetecteCapteurs.Set();
		}
		/// <summary>
		/// Reads one reply into _commande. In ASCII mode it appends characters to StrRetour up to
		/// the terminator. In binary mode it collects bytes until NbByteRetourPrevu is reached or
		/// an acquisition end condition holds. Every NbCaractereTraitement characters or
		/// NbByteTraitement bytes it calls TraitementCommande, so long replies are processed in
		/// chunks as they arrive.
		/// </summary>
		protected override void LectureResultatCommande(WOCommandeEtRetour _commande)
		{
			char buffer = ' ';
            int byteLu = -1;
			if (!m_renvoieBIN)
			{
				string str = "";
				m_ConfigurationAppareil.GetValeur("SPort_newline", ref str);
				Int32 i = 0;
				// The terminator is read and appended to StrRetour like any other character before
				// the loop ends.
				char c = Convert.ToChar(str[0]);
				do
				{
					buffer = m_SerialPort.ReadChar();
					_commande.StrRetour += buffer;
					i++;
					// The counter is already 1 after the first read, so a NbCaractereTraitement of
					// zero or less never triggers processing. Processed text is not removed from
					// StrRetour.
					if (i == _commande.NbCaractereTraitement)
					{
						_commande.TraitementCommande();
						i = 0;
					}
				}
				while (buffer != c) ;
				return;
			}
            
			
			// l_bytesRetour keeps every byte of the reply, while ByteRetour holds only the current
			// chunk until the end of the method.
			List<byte> l_bytesRetour = new List<byte>();
			int i2 = 0;
			_commande.NbByteRetourEffectif = 0;
			string str2 = "";
			m_ConfigurationAppareil.GetValeur("SPort_newline", ref str2);
			if (_commande.NbByteTraitement > 0)
			{
				// With NbByteTraitement zero or less, no chunk buffer is made and
				// TraitementCommande is never called from this method.
				_commande.ByteRetour = new byte[_commande.NbByteTraitement];
			}
			bool departWhile = true;
			do
			{
                byteLu = -1;
                // During an acquisition a read timeout is not an error, and the read is retried.
                // Retrying ends when a byte comes, when a stop is requested through
                // m_WaitFinAcquisition, or when a CODINC run that already has its first measure
                // times out. Outside an acquisition, ReadByte is called directly and its
                // exceptions propagate.
                if (m_AcquisitionEnCours != null)
                {
                    while (byteLu == -1)
                    {
                        try
                        {
                            byteLu = m_SerialPort.ReadByte();
                            // The stop flag is checked after each byte. The exception thrown here
                            // falls into the general catch below, which throws a new
                            // WOAcquisitionInterruptException for the acquisition methods to
                            // catch.
                            if (this.m_WaitFinAcquisition)
                            {
                                throw new WOAcquisitionInterruptException();
                            }
                        }
                        catch (TimeoutException )
                        {
                            // Once TraiteRecuperationDonneesCODINC has set Debut, a timeout clears
                            // departWhile and leaves the retry loop, so the reply ends.
                            if (m_CommandeAcquisition != null && m_CommandeAcquisition is WOCmdBrareniaCODINC && ((WOCmdBrareniaCODINC)m_CommandeAcquisition).Debut != -1)
                            {
                                departWhile = false;
                                break;
                            }

                            if (this.m_WaitFinAcquisition)
                            {
                                throw new WOAcquisitionInterruptException();
                            }
                        }
                        catch (Exception t_tmpExc)                        
                        {
                            // Any other failure becomes WOAppareilInterruptException. The
                            // acquisition methods catch it and leave the acquisition in
                            // RecuperationDonnees.
                            if (t_tmpExc is WOAcquisitionInterruptException)
                            {
                                throw new WOAcquisitionInterruptException();
                            }
                            throw new WOAppareilInterruptException(this);
                        }
                    }
                }
                else
                {
                    byteLu = m_SerialPort.ReadByte();
                }
				l_bytesRetour.Add((byte)byteLu);
				i2++;
				_commande.NbByteRetourEffectif += 1;
				if (_commande.NbByteTraitement > 0)
				{
					_commande.ByteRetour[i2 - 1] = (byte)byteLu;
				}
				// Chunk boundary example: with NbByteTraitement 40 and a 100-byte reply,
				// TraitementCommande runs after bytes 40 and 80, each time with ByteRetour holding
				// the latest 40 bytes.
				if (i2 == _commande.NbByteTraitement)
				{
					_commande.TraitementCommande();
					i2 = 0;
				}
				// If NbByteRetourPrevu is never matched, the loop ends only through the other
				// exits: the acquisition end flags, the CODINC timeout, or an exception.
				if (_commande.NbByteRetourPrevu == _commande.NbByteRetourEffectif)
				{
					departWhile = false;
				}
				if (_commande is WOCmdBrareniaRecupereAcquisition )
				{
					// m_AcquisitionEnCours must be set whenever a WOCmdBrareniaRecupereAcquisition is
					// read. The read also stops as soon as the threshold count has been reached in
					// TraiteRecuperationDonnees.
					if (m_AcquisitionEnCours.FinAcquisition || this.m_FinRecuperationSynchro)
					{	
						departWhile = false;
					}
				}
			} 
            while (departWhile); //tant que nombre d'octet total récupéré < au total attendu
			// The leftover partial chunk is copied into an array of exactly i2 bytes before
			// processing, because the handlers size their loops from ByteRetour.Length. In the
			// 100-byte example, the last 20 bytes are handled here.
			if (_commande.NbByteTraitement > 0 && i2 > 0)
			{
				byte[] t_copieByteRetour = new byte[i2];
				Array.ConstrainedCopy(_commande.ByteRetour, 0, t_copieByteRetour, 0, i2);
				_commande.ByteRetour = t_copieByteRetour;
				_commande.TraitementCommande();
			}                        
			// Once processing is done, ByteRetour becomes the whole reply, not just the last
			// chunk.
			_commande.ByteRetour = l_bytesRetour.ToArray();
		}
		/// <summary>
		/// Keeps the text from the last '-' onward, dash included: "A-12" gives "-12". With no '-',
		/// LastIndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
		/// </summary>
		protected virtual void NumeroVersion(string _str)
		{
			string str = _str.Substring(_str.LastIndexOf('-'));
			m_ConfigurationAppareil.AjouteParametre("Station_version", str);
		}
		/// <summary>
		/// Takes one immediate reading, choosing the command from the input's class and type and
		/// passing the input to it. Fork inputs, and types other than analog and edge, send
		/// nothing.
		/// </summary>
		public override void ReleveMesureEntree(WOEntreeCapteur _entree)
		{
			// Inputs whose sensor belongs to another device are refused before any command is
			// sent.
			if (_entree.Capteur.Appareil != this)
			{
				throw new ArgumentException("L'entrée n'appartient pas à cet appareil");
			}
			if (_entree is WOEntreeFourchette)
			{				
				return;				
			}
			if (_entree is WOEntreeRadar )
			{
				WOCmdBrareniaRadarRADAR t_Commande = new WOCmdBrareniaRadarRADAR(this, _entree);
				this.ExecuteCommandeAvecRetour(t_Commande);
				return;
			}
			if (_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
			{
				WOCmdBrareniaEntreeAnalogiqueImmediat t_Commande2 = new WOCmdBrareniaEntreeAnalogiqueImmediat(this, _entree);
				this.ExecuteCommandeAvecRetour(t_Commande2);
				return;
			}
			else if (_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
			{
				// The frequency command on an edge input runs with a 2000 read timeout, and the
				// previous timeout is put back after it.
				Int32 tmpTimeOut = m_SerialPort.ReadTimeout;
				m_SerialPort.ReadTimeout = 2000;
				WOCmdBrareniaEF_FREQ t_Commande3 = new WOCmdBrareniaEF_FREQ(_entree, this);
				this.ExecuteCommandeAvecRetour(t_Commande3);
				m_SerialPort.ReadTimeout = tmpTimeOut;
			}
		}
		/// <summary>
		/// Refreshes background values. For each present sensor and each of its analog inputs with
		/// an AfficheFond callback, it reads the input and then hands it to the callback. It first
		/// waits for a running DetecteCapteurs to finish.
		/// </summary>
		public override void AcquisitionFond()
		{
			m_EventDetecteCapteurs.WaitOne();
			for (int i = 0; i < this.Capteurs .Count ; i++)
			{
				if (this.Capteurs[i] != null) //pour vecteur max avec 4 cap reconnus dans l'ordre
				{	
					for (int j = 0; j < this.Capteurs[i].Entrees.Length; j++)
					{
						// The device state is checked for each input, so a state other than OK
						// stops further readings partway through the loop.
						if (this.Capteurs[i].Entrees[j].TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique 
							&& this.Capteurs[i].Entrees[j].AfficheFond != null && m_EtatAppareil == E_EtatAppareil.OK )
						{
							this.ReleveMesureEntree(this.Capteurs[i].Entrees[j]);
							this.Capteurs[i].Entrees[j].AfficheFond(this.Capteurs[i].Entrees[j]);
						}
					}
				}
			}
		}
		/// <summary>
		/// Accepts the input only if the acquisition, with it added, has at most one edge input,
		/// and only one analog input when an edge is present. Otherwise it returns false with the
		/// reason in _msg. Example: {analog, edge} plus an analog gives two analog inputs with an
		/// edge, which is refused. {analog} plus an edge passes on to the base check.
		/// </summary>
		public override bool PossibleAjoutEntreeAcquisition(WOEntreeCapteur _entree, WOAcquisition _acquisition, out string _msg)
		{			
			_msg = "";
			int i = 0;
			bool b_hasFront = false ;
			
			//on teste le nombre de front numérique et le nombre de front analogique présent : on ne peut pas
			//avoir 2 front numérique ou un front numérique et plusieurs entrées analogiques			
			foreach (WOEntreeCapteur l_entree in _acquisition.Entrees)
			{
				if(l_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
				{
					i++ ;
				}
				if(l_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
				{
					if( b_hasFront )
					{
						_msg = "Une acquisition temporelle ne peut pas comporter plusieurs entrées front pour cet appareil" ;
						return false ;
					}					
					b_hasFront = true;
				}				
			}

			if(_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
			{
				if( b_hasFront )
				{
					_msg = "Une acquisition temporelle ne peut pas comporter plusieurs entrées front pour cet appareil" ;
					return false ;
				}
				
				b_hasFront = true;
			}
			if(_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
			{
				i++ ;
			}
			
			if(b_hasFront && i > 1 )
			{
					_msg = "Une acquisition temporelle ne peut pas comporter une entrée front et plusieurs entrées analogiques pour cet appareil";
					return false ;				
			}
			
			// The base check has the last word and overwrites _msg.
			return base.PossibleAjoutEntreeAcquisition(_entree, _acquisition, out _msg);


		}
		/// <summary>
		/// Chooses the device command for a timed acquisition and stores it with
		/// m_AcquisitionEnCours. The choice follows the sensor class of the first input, the input
		/// count, the input types in the one- and two-input cases, and the sorted input numbers.
		/// Where there is both an APL and an APR variant, APR is used when the APL constructor
		/// throws.
		/// </summary>
		public override void CalculeCommandeAcquisitionTemporelle(WOAcquisitionTemporelle _acquisition)
		{
			int i_entreeEmpl = _acquisition.Entrees.Count;

			// Example: an IntervalleMesure of 1,000,000 gives 1000, the interval given to the
			// commands below that take one.
			long l_intervalleMesure = _acquisition.IntervalleMesure / 1000; //en µs			
			List<byte> t_NumeroEntree = new List<byte>();

			// Only a threshold synchronisation changes the point counts below. For any other kind,
			// NombreMesures is used as is.
			WOSynchronisationSeuil t_tmpSync = (_acquisition.Synchronisation is WOSynchronisationSeuil ? _acquisition.Synchronisation as WOSynchronisationSeuil : null) ;
			
			if(i_entreeEmpl>0)
			{
				for (int j = 0; j < i_entreeEmpl ; j++)
				{
					t_NumeroEntree.Add(Convert.ToByte(_acquisition.Entrees[j].NumeroEntree));
				}
				// Sorting ascending lets the range tests read the first and last numbers. It also
				// fills ListeEntree in input-number order, the order the handlers use for each
				// point.
				t_NumeroEntree.Sort ();
			}	
			
			
			//cas ou on a une synchro mais que l'entrée synchro n'est pas parmi les entrées
			//(c'est le cas pour les capteurs ultrason PUSB'eco et PUSB'Lab)
			//on ajoute alors automatiquement l'entrée, on l'ajoute à la commande numéro d'entrée
			//et dans les entrées de l'acquisition (coté C#) 
			if(t_tmpSync != null && ! t_NumeroEntree.Contains(Convert.ToByte(t_tmpSync.EntreeSynchronisation.NumeroEntree)) )
			{
				// The synchronisation input is added to the numbers. It is also added to
				// _acquisition.Entrees by searching the present sensors for an input with that
				// number, taking the first match in each sensor.
				t_NumeroEntree.Add(Convert.ToByte(t_tmpSync.EntreeSynchronisation.NumeroEntree));
				t_NumeroEntree.Sort ();
				for (byte i = 0 ; i < m_Capteurs .Count; i++ )
				{
					if( this.m_Capteurs [i] != null && this.m_Capteurs[i].Entrees != null)
					{
						for (int j = 0; j < this.m_Capteurs[i].Entrees.Length; j++)
						{								
							if( this.m_Capteurs[i].Entrees[j].NumeroEntree == t_tmpSync.EntreeSynchronisation.NumeroEntree )
							{								
								_acquisition.Entrees.Add(this.m_Capteurs[i].Entrees[j]) ;
								break;
							}						
						}
					}
					
				}				
				// The count now includes the added input, which can move the acquisition to the
				// next case, for example from one input to two.
				i_entreeEmpl = _acquisition.Entrees.Count;
			}
            
            // A double fork as first input always uses CODINC and refuses loop mode. ListeEntree
            // is not filled, and the method returns before the count cases.
            if (_acquisition.Entrees[0].Capteur is WOCapsuleFourchetteDouble)
            {
                if (_acquisition.AcquisitionEnBoucle)
                {
                    throw new WOExceptionValidationAcquisition("Acquisition en boucle impossible avec ce capteur");
                }
                this.m_CommandeAcquisition = new WOCmdBrareniaCODINC();
                this.m_AcquisitionEnCours = _acquisition;
                return;
            }
			// Any radar input among two or more inputs throws.
			for (int  j = 0; j < _acquisition.Entrees.Count; j++)
			{
			if (_acquisition.Entrees[j].Capteur is WOCapsuleRadar && _acquisition.Entrees.Count >1)
			{
				//on veut un balayage multiple, le radar doit être la seule entrée de l'acquisition.				
					throw new WOExceptionValidationAcquisition("Le radar doit être la seule entrée de l'acquisition");								
			}
			}
			if (i_entreeEmpl == 1)//cas d'une seule entrée
			{
				if (_acquisition.Entrees[0].Capteur is WOCapsuleRadar)
				{
					this.m_CommandeAcquisition = new WOCmdBrareniaRadarAuto(_acquisition.NombreMesures);
					this.m_CommandeAcquisition.ListeEntree = _acquisition.Entrees;
					this.m_AcquisitionEnCours = _acquisition;
					// The radar keeps the acquisition's own Entrees as ListeEntree and overwrites
					// the acquisition interval with 32770000; "= +" is a plain assignment.
					this.m_AcquisitionEnCours.IntervalleMesure = +32770000;
					return;
				}
				else if (_acquisition.Entrees[0].TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
				{
					this.m_CommandeAcquisition = new WOCmdBrareniaEF_PEF(Convert.ToByte(_acquisition.Entrees[0].NumeroEntree), l_intervalleMesure,_acquisition.NombreMesures);
				}
				else
				{
					// A single analog input tries APL1 and falls back to APR1 on
					// WOExceptionValidationAcquisition. With a threshold synchronisation the point
					// counts are 60000 here, then 30000, 20000 and 15000 for two to four inputs,
					// 60000 divided by the count for APLS, and 7500 for the eight-channel APL8.
					// Each of these gives 60000 samples in total.
					try
					{
						this.m_CommandeAcquisition = new WOCmdBrareniaAcquisitionAPL1(Convert.ToByte(_acquisition.Entrees[0].NumeroEntree), l_intervalleMesure , ((t_tmpSync != null ) ?60000:_acquisition.NombreMesures));						
					}
					catch (WOExceptionValidationAcquisition )
					{
						//sinon c'est APR1
						this.m_CommandeAcquisition = new WOCmdBrareniaAcquisitionAPR1(Convert.ToByte(_acquisition.Entrees[0].NumeroEntree), l_intervalleMesure , ((t_tmpSync != null ) ?60000:_acquisition.NombreMesures));
					}
				}
			}
			else if (i_entreeEmpl == 2)
			{
				// An analog input and an edge input, in either order, go to APLEF with the analog
				// number first. TraiteRecuperationDonneesAnalogiqueFront reads the analog bytes
				// first in each point.
				if (_acquisition.Entrees[0].TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique && _acquisition.Entrees[1].TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
				{
					this.m_CommandeAcquisition = new WOCmdBrareniaAcquisitionAPLEF((byte)_acquisition.Entrees[0].NumeroEntree, (byte)_acquisition.Entrees[1].NumeroEntree, l_intervalleMesure , _acquisition.NombreMesures);
				}
				else if (_acquisition.Entrees[0].TypeEntree == WOEntreeCapteur.E_TypeEntree.Front && _acquisition.Entrees[1].TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
				{
					this.m_CommandeAcquisition = new WOCmdBrareniaAcquisitionAPLEF((byte)_acquisition.Entrees[1].NumeroEntree, (byte)_acquisition.Entrees[0].NumeroEntree, l_intervalleMesure , _acquisition.NombreMesures);
				}
				else
				{
					// 255 means no match. Only inputs 0 and 1 (code 0) or 4 and 5 (code 1) give
					// APL2 or APR2; any other pair leaves the command null for the fallback.
					byte b_entree = 255;
					if (t_NumeroEntree[0] == 0 && t_NumeroEntree[1] == 1)
					{
						b_entree = 0; //0 1
					}
					else if (t_NumeroEntree[0] == 4 && t_NumeroEntree[1] == 5)
					{
						b_entree = 1; //4 5
					}

					if (b_entree != 255)
					{
						try
						{
                            this.m_CommandeAcquisition = new WOCmdBrareniaAcquisitionAPL2(b_entree, l_intervalleMesure , ((t_tmpSync != null ) ?30000:_acquisition.NombreMesures));
						}
						catch (WOExceptionValidationAcquisition )
						{
							this.m_CommandeAcquisition = new WOCmdBrareniaAcquisitionAPR2(b_entree, l_intervalleMesure , ((t_tmpSync != null)? 30000:_acquisition.NombreMesures));
						}	
					}
				}
			}
			else if (i_entreeEmpl == 3)
			{
				byte b_entree = 255;
				// Three inputs match when the sorted list starts at 0 and ends at 2 (code 0), or
				// starts at 4 and ends at 6 (code 1).
				if (t_NumeroEntree[0] == 0 && t_NumeroEntree[2] == 2)
				{
					b_entree = 0; //0 1;2/A AP/AP/AP
				}
				else if (t_NumeroEntree[0] == 4 && t_NumeroEntree[2] == 6)
				{
					b_entree = 1; //4 5;6/A AP/AP/AP
				}				
				if (b_entree != 255)
				{
					try
					{
						this.m_CommandeAcquisition = new WOCmdBrareniaAcquisitionAPL3(b_entree, l_intervalleMesure , ((t_tmpSync == null )? _acquisition.NombreMesures : 20000));
					}
					catch (WOExceptionValidationAcquisition )
					{
						this.m_CommandeAcquisition = new WOCmdBrareniaAcquisitionAPR3(b_entree, l_intervalleMesure , ((t_tmpSync == null )? _acquisition.NombreMesures : 20000));
					}
				}
			}
			else if (i_entreeEmpl == 4)
			{
				byte b_entree = 255;
				// Same test for four inputs: 0 to 3, or 4 to 7. This catch takes any exception,
				// not only WOExceptionValidationAcquisition.
				if (t_NumeroEntree[0] == 0 && t_NumeroEntree[3] == 3)
				{
					b_entree = 0; //0 1;2;3/A AP/AP/AP/AP
				}
				else if (t_NumeroEntree[0] == 4 && t_NumeroEntree[3] == 7)
				{
					b_entree = 1; //4 5;6;7/A AP/AP/AP/AP
				}
				if (b_entree != 255)
				{
					try
					{
						this.m_CommandeAcquisition = new WOCmdBrareniaAcquisitionAPL4(b_entree, l_intervalleMesure , ((t_tmpSync == null)?_acquisition.NombreMesures : 15000));
						//sinon c'est APR4
					}
					catch
					{
						this.m_CommandeAcquisition = new WOCmdBrareniaAcquisitionAPR4(b_entree, l_intervalleMesure , ((t_tmpSync == null)? _acquisition.NombreMesures : 15000));
					}
				}
			}

			// Fallback when no case set a command. It relies on m_CommandeAcquisition being null
			// on entry, as FinAcquisition leaves it. Two to four inputs get APLS, which receives
			// the input list directly; other counts get APL8.
			if (this.m_CommandeAcquisition == null)
			{
				//cas ou on est obligé d'avoir APLS
				if (_acquisition.Entrees.Count > 1 && _acquisition.Entrees.Count < 5)
				{
					this.m_CommandeAcquisition = new WOCmdBrareniaAcquisitionAPLS(_acquisition.Entrees,l_intervalleMesure , (t_tmpSync != null ? (60000/_acquisition.Entrees.Count) : _acquisition.NombreMesures)); 
				}
				else
				{
					//APL8				
					this.m_CommandeAcquisition = new WOCmdBrareniaAcquisitionAPL8(l_intervalleMesure , (t_tmpSync != null ? 7500 : _acquisition.NombreMesures)); 				
				}
			}	
			if (this.m_CommandeAcquisition == null)
			{
				throw new WOExceptionValidationAcquisition("Aucun type d'acquisition n'a été trouvé");
			}			
			// For every command except APLS, ListeEntree is filled from the sorted numbers, so its
			// order is ascending NumeroEntree.
			if (!(this.m_CommandeAcquisition is WOCmdBrareniaAcquisitionAPLS ))
			{
			foreach (byte b in t_NumeroEntree )
				{
					foreach (WOEntreeCapteur entree in _acquisition.Entrees )
					{
						if (entree.NumeroEntree == b)
						{
								this.m_CommandeAcquisition.ListeEntree.Add (entree);
						}
          			}
      			}
  			}
			m_AcquisitionEnCours = _acquisition;
		}
		/// <summary>
		/// Handler for analog read-back chunks and radar scans. It splits a binary chunk into
		/// points of two bytes per ListeEntree input and converts each pair with the sensor's
		/// TraiteByte. It queues value and time for inputs whose synchronisation allows it. ASCII
		/// replies are not handled.
		/// </summary>
		public void TraiteRecuperationDonnees(WOCommande _cmd, string _strResultat, byte[] _ByteRetour)
		{			
			// After the threshold stop, any further chunk of the current read is ignored.
			if (m_FinRecuperationSynchro)
			{
				return ;
			}
			double calcul = 0;
			double t_DernierTemps = 0;
			bool t_HasNewValue = false ;
			
			bool departWhile = true;
			if (m_renvoieBIN)
			{				
                 Int32 t_listEntreeSize = m_CommandeAcquisition.ListeEntree.Count;
				 // Incomplete points at the end of a chunk are dropped by integer division: 25
				 // bytes with 3 inputs give 25 / 6 = 4 points.
				 for (Int32 t_pointacq = 0 ; t_pointacq < _ByteRetour.Length / ( t_listEntreeSize * 2)  ; t_pointacq ++)
				 {
				 	int entreeIndex ;
				 	int byteIdx ;
				 	WOEntreeCapteur tempInput ;
				 	WOSynchronisationSeuil t_tmpSync;
				 	for (entreeIndex = 0; entreeIndex < t_listEntreeSize ; entreeIndex++)
						{
			 				// Offset of the pair is (point × inputs + input) × 2. Example: 3
			 				// inputs, point 2, input 1 give (6 + 1) × 2 = 14, so bytes 14 and 15.
			 				byteIdx = t_pointacq * t_listEntreeSize;
			 				byteIdx <<= 1;
			 				byteIdx += entreeIndex <<1;
			 				tempInput = this.m_CommandeAcquisition .ListeEntree [entreeIndex];
		                    calcul = tempInput.Capteur.TraiteByte(tempInput, new byte[2] { _ByteRetour[byteIdx], _ByteRetour[byteIdx + 1] });
		                    
						     // Values for which AttendSynchronisation is false are converted but
						     // dropped, not queued.
						     if (m_AcquisitionEnCours.Synchronisation.AttendSynchronisation(tempInput) )
		                     {		                     	                        
						         if(departWhile)
		                         {
									tempInput.Mesures.Valeurs.Enqueue(calcul);
									// Time is the points already counted times the command
									// interval, divided by 1e6. With an interval of 1000, point
									// 250 gets 0.25.
									t_DernierTemps = m_AcquisitionEnCours.GetMesuresEffectuees(this) * this.m_CommandeAcquisition.IntervalleMesure;
									tempInput.Mesures.Temps.Enqueue(t_DernierTemps/1e6);
									t_HasNewValue  = true;
						         }
		                     }					
						}
                     
				 // Once any value has been kept, the point counter moves by one per point. The
				 // display is refreshed after every point.
				 if (t_HasNewValue )
				 {
				 	m_AcquisitionEnCours.SetMesureEffectuees(this, 1);
				 }
				 	m_AcquisitionEnCours.AfficheMesure(false);
				 	//affichage de la dernière
                     t_tmpSync = m_AcquisitionEnCours.Synchronisation as WOSynchronisationSeuil ;
				     // Reaching exactly NbMesuresSouhaitees sets m_FinRecuperationSynchro and
				     // returns. This also ends the read in LectureResultatCommande and skips the
				     // remaining blocks.
				     if (t_tmpSync != null  )
					{
						if (t_tmpSync.NbMesuresSouhaitees == m_AcquisitionEnCours.GetMesuresEffectuees(this) )
						{
							m_FinRecuperationSynchro = true;
							departWhile = false;
							return;
						}

					}				
				 }
				
			}
        
			
		}
		
		/// <summary>
		/// Handler for EF_PEF. It uses the same point layout as TraiteRecuperationDonnees, with no
		/// synchronisation check, and divides each converted value by the acquisition's
		/// IntervalleMesure / 1e9.
		/// </summary>
		public void TraiteRecuperationDonneesFront(WOCommande _cmd, string _strResultat, byte[] _ByteRetour) //aquisition temporelle avec un front
		{			
			double calcul = 0;
			double t_DernierTemps = 0;
			bool t_HasNewValue = false;
			if (m_renvoieBIN)
			{
				Int32 t_listEntreeSize = m_CommandeAcquisition.ListeEntree.Count;
				for (Int32 t_pointacq = 0 ; t_pointacq < _ByteRetour.Length / ( t_listEntreeSize  * 2) ; t_pointacq ++)
				{
					for (int entreeIndex = 0; entreeIndex < t_listEntreeSize ; entreeIndex++)
					{
			 				int byteIdx = t_pointacq * t_listEntreeSize;
			 				byteIdx <<= 1;
			 				byteIdx += entreeIndex <<1;
			 				WOEntreeCapteur tempInput = this.m_CommandeAcquisition .ListeEntree [entreeIndex];
		                    calcul = tempInput.Capteur.TraiteByte(tempInput, new byte[2] { _ByteRetour[byteIdx], _ByteRetour[byteIdx + 1] });
		                         // Example: a converted 5 with an IntervalleMesure of 1,000,000
		                         // gives 5 / 0.001 = 5000.
		                         tempInput.Mesures.Valeurs.Enqueue(calcul/Convert.ToDouble((m_AcquisitionEnCours.IntervalleMesure/1000000000.0) ) );						         
								t_DernierTemps = m_AcquisitionEnCours.GetMesuresEffectuees(this) * this.m_CommandeAcquisition.IntervalleMesure;
								tempInput.Mesures.Temps.Enqueue(t_DernierTemps/1e6);
								t_HasNewValue  = true;						    			    
					}
                     
					if (t_HasNewValue )
					{
			 				m_AcquisitionEnCours.SetMesureEffectuees(this, 1);
					}
			 			m_AcquisitionEnCours.AfficheMesure(false);
				}
                     
			       
			}
			
		}
		
		/// <summary>
		/// Handler for APLEF. Each point is four bytes: the analog pair, then the edge pair. The
		/// edge value is divided by IntervalleMesure / 1e9, and both values of a point get the same
		/// time.
		/// </summary>
		public void TraiteRecuperationDonneesAnalogiqueFront(WOCommande _cmd, string _strResultat, byte[] _ByteRetour) //aquisition temporelle avec un front
		{
			double calcul = 0;
			double t_DernierTemps = 0;
			bool t_HasNewValue = false;
			WOEntreeCapteur t_entreeAna = null;
			WOEntreeCapteur t_entreeNum = null;
			// ListeEntree is in input-number order, so the analog input can be at either index;
			// the type test finds it.
			if (this.m_CommandeAcquisition.ListeEntree[0].TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
			{
				t_entreeAna = this.m_CommandeAcquisition.ListeEntree[0];
				t_entreeNum = this.m_CommandeAcquisition.ListeEntree[1];
			}
			else
			{
				t_entreeAna = this.m_CommandeAcquisition.ListeEntree[1];
				t_entreeNum = this.m_CommandeAcquisition.ListeEntree[0];
			}
			if (m_renvoieBIN)
			{
				// Example: a 10-byte chunk holds 10 / 4 = 2 points, at bytes 0–3 and 4–7, and the
				// last two bytes are dropped.
				for (Int32 t_pointacq = 0 ; t_pointacq < _ByteRetour.Length / 4  ; t_pointacq ++)
				{
 					int byteIdx = t_pointacq * 4;
 					calcul = t_entreeAna.Capteur.TraiteByte(t_entreeAna, new byte[2] { _ByteRetour[byteIdx], _ByteRetour[byteIdx + 1] });
                     t_entreeAna.Mesures.Valeurs.Enqueue(calcul);
					t_DernierTemps = m_AcquisitionEnCours.GetMesuresEffectuees(this) * this.m_CommandeAcquisition.IntervalleMesure;
					t_entreeAna.Mesures.Temps.Enqueue(t_DernierTemps/1e6);
					t_HasNewValue  = true;                   
					
					calcul = t_entreeNum.Capteur.TraiteByte(t_entreeNum , new byte[2] { _ByteRetour[byteIdx + 2], _ByteRetour[byteIdx + 3] });		                    
				         t_entreeNum.Mesures.Valeurs.Enqueue(calcul/Convert.ToDouble(( m_AcquisitionEnCours.IntervalleMesure/1000000000.0) ) );						         
						t_DernierTemps = m_AcquisitionEnCours.GetMesuresEffectuees(this) * this.m_CommandeAcquisition.IntervalleMesure;
						t_entreeNum.Mesures.Temps.Enqueue(t_DernierTemps/1e6);
						t_HasNewValue  = true;						    			    
					
					if (t_HasNewValue )
					{
			 				m_AcquisitionEnCours.SetMesureEffectuees(this, 1);
					}
			 			m_AcquisitionEnCours.AfficheMesure(false);
				}
                     
			       
			}
			
		}
		
		/// <summary>
		/// Handler for CODINC. Each 6-byte record holds a 32-bit clock and a delta, and only every
		/// other record is kept. The first kept record sets CommandeAcq.Debut and queues 0 at time
		/// 0. Each later one queues the converted half delta at its clock minus Debut.
		/// </summary>
		public void TraiteRecuperationDonneesCODINC(WOCommande _cmd, string _strResultat, byte[] _ByteRetour)
		{
			double t_tmpDelta = 0;
			double t_hir = 0;			
			double t_lor = 0;
			double t_Horloge = 0;
			WOEntreeFourchette capteur = m_AcquisitionEnCours.Entrees[0] as WOEntreeFourchette;
			WOCmdBrareniaCODINC CommandeAcq = this.m_CommandeAcquisition as WOCmdBrareniaCODINC;
			if (m_renvoieBIN)
			{
				for (Int32 t_pointacq = 0 ; t_pointacq < _ByteRetour.Length / 6 ; t_pointacq ++)
				{
					// m_MesurePrise is stored on the command, so the alternation carries across
					// chunks: after a kept record, the next one is skipped.
					if (CommandeAcq.m_MesurePrise)
					{
						CommandeAcq.m_MesurePrise = false;
						continue ;						
					}
						
					int byteIdx = t_pointacq * 6;
 					// Bytes 4–5 form a little-endian word offset by 30000: 30000 gives a delta of
 					// 0, and 30100 gives 100, of which TraiteLecture gets 50.
 					t_tmpDelta = _ByteRetour[byteIdx + 4] + (_ByteRetour[byteIdx+5] * 256) - 30000;
 					t_lor = _ByteRetour[byteIdx]  + _ByteRetour[byteIdx + 1] * 256;
 					t_hir = _ByteRetour[byteIdx+ 2] + _ByteRetour[byteIdx + 3] * 256;
					// The clock joins the low word (bytes 0–1) and the high word (bytes 2–3) and
					// scales by 125 / 1e9. Example: low 8000, high 0 give 8000 × 125 / 1e9 =
					// 0.001.
					t_Horloge = (t_lor + 65536.0 * t_hir) * 125.0/1E9;
					// A Debut of -1 means no measure yet. Once Debut is set, a read timeout ends
					// the reply in LectureResultatCommande.
					if (CommandeAcq.Debut == -1)
						{
						CommandeAcq.Debut = t_Horloge;
						capteur.Mesures.Valeurs.Enqueue(0);
						capteur.Mesures.Temps.Enqueue(0/1e6);
						}
					else
						{
						capteur.Mesures.Valeurs.Enqueue(capteur.TraiteLecture( t_tmpDelta/2));
						capteur.Mesures.Temps.Enqueue(t_Horloge - CommandeAcq.Debut);
						}
					m_AcquisitionEnCours.SetMesureEffectuees(this, 1);
			 		m_AcquisitionEnCours.AfficheMesure(false);
					CommandeAcq.m_MesurePrise= true;
				}
                     
			       
			}
			
		}		

		/// <summary>
		/// Handler for APL8. Each point holds 8 channels of 2 bytes, converted as in TraiteDonnees
		/// and then by the input's TraiteLecture. Channels with no input in ListeEntree are
		/// skipped.
		/// </summary>
		public void TraiteRecuperationDonneesAPL8(WOCommande _cmd, string _strResultat, byte[] _ByteRetour)
		{
			int octet = 0;
			double calcul =0;
			double t_DernierTemps = 0;
			if (m_renvoieBIN)
			{
				int nbVoie = 8;
				int nbEntree = 0;
				for (int l_indiceData = 0; l_indiceData < _ByteRetour.Length/ ( nbVoie * 2); l_indiceData++)
				{					
					for (int i = 0; i < nbVoie ; i++)
					{
						// An APL8 frame holds a sample for each of the 8 inputs, 2 bytes each.
						// Only channels whose number matches the next expected input are
						// stored.
						int byteIdx = l_indiceData * nbVoie * 2 + (int)i * 2;
						octet = (( _ByteRetour[byteIdx + 1] << 8 ) | _ByteRetour[byteIdx]) >> 6;

						// Matching walks ListeEntree with nbEntree as the channel index rises, so
						// the list must be sorted by NumeroEntree. Inputs 2 and 5 take channels 2
						// and 5, but an unsorted [5, 2] would match only 5.
						if (nbEntree < this.m_CommandeAcquisition.ListeEntree.Count && this.m_CommandeAcquisition.ListeEntree[nbEntree].NumeroEntree == i)
						{
							WOEntreeCapteur entree = this.m_CommandeAcquisition.ListeEntree[nbEntree];
							calcul = entree.TraiteLecture(octet);
							entree.Mesures.Valeurs.Enqueue(calcul);
							// Time comes from the input's own queue length, not the shared
							// counter. The fourth value with an interval of 1000 gets 3 × 1000 /
							// 1e6 = 0.003.
							t_DernierTemps = entree.Mesures.Temps.Count * this.m_CommandeAcquisition.IntervalleMesure;
							entree.Mesures.Temps.Enqueue(t_DernierTemps/1e6);
							nbEntree++;
						}
					}
						
                    nbEntree = 0;
					m_AcquisitionEnCours.SetMesureEffectuees(this, 1);
					m_AcquisitionEnCours.AfficheMesure(true);
                    
				}              
			       
			}
			
		}
		
		
		/// <summary>
		/// Runs one timed acquisition prepared by CalculeCommandeAcquisitionTemporelle. CODINC and
		/// radar commands have their own sequences. Other commands are sent, started by a trigger
		/// and read back in blocks. Stop requests and device failures arrive as exceptions from
		/// LectureResultatCommande and are handled at the end.
		/// </summary>
		public override void AcquisitionTemporelle()
		{
			int attenteinter = 0;
			// For this device name, 250 ms pauses follow the sent command and the start trigger.
			if (this.m_NomAppareil == "BrareniaPortable")
			{
				attenteinter = 250;				
			}
			try
			{
				m_FinRecuperationSynchro = false;
				WOAcquisitionTemporelle t_acquisition = m_AcquisitionEnCours as WOAcquisitionTemporelle;
				if (t_acquisition == null)
				{
					throw new InvalidOperationException("t_acquisition ne peut être null");
				}						
				ChangeAppareilEtat(E_EtatAppareil.Acquisition);			
							
				if (this.m_CommandeAcquisition is WOCmdBrareniaCODINC)
					{
							// With a 2000 timeout, the timeout that ends a CODINC reply comes two
							// seconds after the last record once Debut is set.
							m_SerialPort.ReadTimeout = 2000;
							
							this.ExecuteCommandeSimple(new WOCmdBrareniaBloc(0));
							this.ExecuteCommandeSimple(new WOCommande ("ZRPOSITION"));
							this.ExecuteCommandeSimple(this.m_CommandeAcquisition);
							
							m_AcquisitionEnCours.Synchronisation = new WOSynchronisationNulle(); //pour la récup des données dans t_return
							t_acquisition.MesuresAvantAffichage = 10 ;
							
							string cmdFinAcq = "ZLCODINC";
							WOCommandeEtRetour t_Return = new WOCommandeEtRetour(cmdFinAcq, this, -1, 6, 0);																	
							t_Return.m_Traitement = TraiteRecuperationDonneesCODINC;
							this.ExecuteCommandeAvecRetour(t_Return);
							t_acquisition.AfficheMesure(true);
							
							FinAcquisition();
							this.EtatAppareil = E_EtatAppareil.OK;
							return;
					
					}
				else{					
							
					if (m_CommandeAcquisition is WOCmdBrareniaRadarAuto)
					{							
						// The radar scan returns 2 bytes per point. After the stop, the reset byte
						// is sent, and the loop waits for a line containing BRARENIA before going
						// back to idle.
						WOCommandeEtRetour t_Return = new WOCommandeEtRetour("ZRADARAUTO", this, m_CommandeAcquisition.NombrePointsMesure * 2, 2, 0);
						// The acquisition's synchronisation is replaced for good by a
						// WOSynchronisationNulle. TraiteRecuperationDonnees asks it about every
						// radar value.
						m_AcquisitionEnCours.Synchronisation = new WOSynchronisationNulle(); //pour la récup des données dans t_return
						m_AcquisitionEnCours.MesuresAvantAffichage = 10;
						t_Return.m_Traitement = TraiteRecuperationDonnees;
						this.ExecuteCommandeAvecRetour(t_Return);
						this.ExecuteCommandeSimple(new WOCommande("ZRADARS"));
						//on attend que le balayage soit terminé					
						Thread.Sleep(400);
						FinAcquisition();
						this.ExecuteCommandeSimple(new WOCommande(new byte[1] { 222 }));
						do
						{
							
						} while (!this.m_SerialPort.ReadLine().Contains("BRARENIA"));
						
						this.EtatAppareil = E_EtatAppareil.OK;
						return;
						}
					else { 
					// Standard path: the acquisition command is sent first, and a separate trigger
					// starts it.
					this.ExecuteCommandeSimple(this.m_CommandeAcquisition);
					if (attenteinter != 0)
					{
						System.Threading.Thread.Sleep(attenteinter);
					}
					// A hardware-edge synchronisation sets the edge on the sync input, rising when
					// TypeFront is Montant, then starts with ZGOF and that input's number. EF_PEF
					// starts with ZGOEF, and anything else with ZGOI.
					if (t_acquisition.Synchronisation is WOSynchronisationFrontMateriel)
					{
						
						WOSynchronisationFrontMateriel Synchro = t_acquisition.Synchronisation as WOSynchronisationFrontMateriel;
						bool positif = (Synchro.TypeFront == WOSynchronisation.E_TypeSynchronisation.Montant);
						this.ExecuteCommandeSimple(new WOCmdBrareniaEFConfigure(Convert.ToByte(Synchro.EntreeSynchronisation.NumeroEntree), positif));
						this.ExecuteCommandeSimple(new WOCommande("ZGOF " + Convert.ToString(Synchro.EntreeSynchronisation.NumeroEntree)));
						
					}
					else if (this.m_CommandeAcquisition is WOCmdBrareniaEF_PEF )
					{
						WOCommande cmd = new WOCommande("ZGOEF " + Convert.ToString(m_CommandeAcquisition.ListeEntree[0].NumeroEntree));
						this.ExecuteCommandeSimple(cmd);
					}
					else 					
					{ 
							//cas standarde 
						this.ExecuteCommandeSimple(new WOCommande("ZGOI"));
					}
					if (attenteinter != 0)
					{
						System.Threading.Thread.Sleep(attenteinter);
					}
					// The timeout is raised when points × command interval / 1000 exceeds it.
					// Example: 5000 points at 1000 give 5000, above a timeout of 3000, so the
					// timeout becomes 7000.
					if ((m_CommandeAcquisition.NombrePointsMesure * m_CommandeAcquisition.IntervalleMesure) / 1000 > m_SerialPort.ReadTimeout)
					{						
						m_SerialPort.ReadTimeout = Convert.ToInt32((m_CommandeAcquisition.NombrePointsMesure * m_CommandeAcquisition.IntervalleMesure) / 1000 + 2000);
					}
					// For these two cases, -1 replaces the raised value; FinAcquisition later
					// restores the configured timeout.
					if (t_acquisition.Synchronisation is WOSynchronisationFrontMateriel || this.m_CommandeAcquisition is WOCmdBrareniaEF_PEF)
					{
						//On attend l'acquisition, pour un temps indéterminé
						//si on a une fourchette sur l'entrée 1 et synchro externe ne fonctionne pas avec ZGOI 
						m_SerialPort.ReadTimeout = -1;						
					}
                    
					// Data is fetched in blocks of 1000 points, with offsets and lengths in
					// samples (points × inputs). For 2500 points and 2 inputs, the blocks start at
					// 0 and 2000 with 2000 samples each. The rest, 500 points, starts at 4000 with
					// 1000 samples.
					// An APL8 point holds the 8 inputs, whichever of them the acquisition uses.
					int nbVoie = (m_CommandeAcquisition is WOCmdBrareniaAcquisitionAPL8) ? 8 : m_CommandeAcquisition.ListeEntree.Count;
					for (int i = 0; i < Convert.ToInt32(m_CommandeAcquisition.NombrePointsMesure / 1000) && !m_FinRecuperationSynchro ; i++)
					{						
						// The last two arguments equal the byte size of MesuresAvantAffichage
						// points at two bytes per channel: 10 points with 3 channels give 60.
						WOCmdBrareniaRecupereAcquisition t_Return = new WOCmdBrareniaRecupereAcquisition(this, 
							i * 1000 * nbVoie, 
							1000 * nbVoie , 
							t_acquisition.MesuresAvantAffichage * nbVoie * 2, 
							t_acquisition.MesuresAvantAffichage * nbVoie * 2);
						
						// TraiteRecuperationDonnees covers the remaining commands, such as APL,
						// APR and APLS.
						if (m_CommandeAcquisition is WOCmdBrareniaAcquisitionAPL8)
						{
							t_Return.m_Traitement = TraiteRecuperationDonneesAPL8;
						}
						else if (m_CommandeAcquisition is WOCmdBrareniaEF_PEF)
						{
							t_Return.m_Traitement = TraiteRecuperationDonneesFront;
						}
						else if (this.m_CommandeAcquisition is WOCmdBrareniaAcquisitionAPLEF)
						{
							t_Return.m_Traitement = TraiteRecuperationDonneesAnalogiqueFront;
						}
						else 
						{
							t_Return.m_Traitement = TraiteRecuperationDonnees;
						}
							
						this.ExecuteCommandeAvecRetour(t_Return);
								
					}
                                     
					
					// The remainder block is skipped when NombrePointsMesure is a multiple of 1000
					// or after a threshold stop.
					int restent = Convert.ToInt32(m_CommandeAcquisition.NombrePointsMesure % 1000);
					if (restent != 0  && !m_FinRecuperationSynchro)
					{
						WOCmdBrareniaRecupereAcquisition t_Return = new WOCmdBrareniaRecupereAcquisition(this,
							1000 * Convert.ToInt32(m_CommandeAcquisition.NombrePointsMesure / 1000 )* nbVoie, 
							restent * nbVoie,
							t_acquisition.MesuresAvantAffichage * nbVoie * 2, 
							t_acquisition.MesuresAvantAffichage * nbVoie * 2);
						
						if (m_CommandeAcquisition is WOCmdBrareniaAcquisitionAPL8)
						{
							t_Return.m_Traitement = TraiteRecuperationDonneesAPL8;
						}
						else if (m_CommandeAcquisition is WOCmdBrareniaEF_PEF)
						{
							t_Return.m_Traitement = TraiteRecuperationDonneesFront;
						}
						else if (this.m_CommandeAcquisition is WOCmdBrareniaAcquisitionAPLEF)
						{
							t_Return.m_Traitement = TraiteRecuperationDonneesAnalogiqueFront;
						}
						else
						{
							t_Return.m_Traitement = TraiteRecuperationDonnees;
						}							
						this.ExecuteCommandeAvecRetour(t_Return);                                        
					}
					int l_numeroEntree=0;
										
					// After a threshold stop, the first word of the command text is sent alone as
					// a line. The port is then closed, left for 500 ms (portable name) or 300 ms,
					// and rebuilt from the configured name, speed, timeout and newline. Failures
					// go to TraiteExceptionCommandeLecture.
					if( this.m_AcquisitionEnCours.Synchronisation is WOSynchronisationSeuil && m_FinRecuperationSynchro)
					{						
						try
						{
							string[] tabCmd = (this.m_CommandeAcquisition as WOCmdBrareniaAcquisition).Commande.Split(new char[1] {' '});
							this.m_SerialPort.WriteLine(tabCmd[0]);                            
							m_SerialPort.Close();
							if (m_NomAppareil == "BrareniaPortable")
							{
								System.Threading.Thread.Sleep(500);
							}
							else
							{
								System.Threading.Thread.Sleep(300);
							}
							string str = "";
							m_ConfigurationAppareil.GetValeur("SPort_nom", ref str);
							m_SerialPort.PortName = str;
							m_ConfigurationAppareil.GetValeur("SPort_vitesse", ref l_numeroEntree);
							m_SerialPort.BaudRate= l_numeroEntree;

							// A new port object replaces m_SerialPort here. It is the one that
							// gets the timeout and newline and is opened.
							m_SerialPort = new WOSerialPortClass(str, l_numeroEntree);
							m_ConfigurationAppareil.GetValeur("SPort_tempslimite", ref l_numeroEntree);
							m_SerialPort.ReadTimeout = l_numeroEntree;
							m_ConfigurationAppareil.GetValeur("SPort_newline", ref str);
							m_SerialPort.NewLine = (str)[0];			
							m_SerialPort.Open();
						}
						catch (Exception e)
						{
							this.TraiteExceptionCommandeLecture(e);
						}
					}
					// Final display, then FinAcquisition restores format and timeout and clears
					// the command.
					t_acquisition.AfficheMesure(true);                     
					FinAcquisition();
					
				}
				}
				
			}
			catch (WOAppareilInterruptException)
			{
				// A device failure leaves the acquisition in RecuperationDonnees and the device
				// OK, without running FinAcquisition.
				m_AcquisitionEnCours.EtatAcquisition = E_EtatAcquisition.RecuperationDonnees;
				EtatAppareil = E_EtatAppareil.OK;
				return;
			}
			catch (WOAcquisitionInterruptException)
			{
				// The wait flag is cleared first so that reading the stop reply does not raise
				// another interrupt. ArreteAcquisition then stops, resets and reopens the port.
				this.m_WaitFinAcquisition = false;
				this.ArreteAcquisition();
				return;
			}
			catch (ThreadInterruptedException )
			{
				this.m_WaitFinAcquisition = false;
				this.ArreteAcquisition();
				return;
			}
			this.EtatAppareil = E_EtatAppareil.OK;
		}
		/// <summary>
		/// Loop variant. The command is sent once. Each cycle then clears the inputs' measures,
		/// starts the device with the same trigger rules and reads back every block, until
		/// FinAcquisitionBoucle is set. FinAcquisition runs once, after the last cycle.
		/// </summary>
		public override void AcquisitionTemporelleBoucle()
		{
			int attenteinter = 0;
			if (this.m_NomAppareil =="BrareniaPortable")
			{
				attenteinter = 250;				
			}
			try
			{
				WOAcquisitionTemporelle t_acquisition = m_AcquisitionEnCours as WOAcquisitionTemporelle;
				if (t_acquisition == null)
				{
					throw new InvalidOperationException("t_acquisition ne peut être null");
				}
				ChangeAppareilEtat(E_EtatAppareil.Acquisition);
				this.ExecuteCommandeSimple(m_CommandeAcquisition);
				if (attenteinter !=0)
				{
					System.Threading.Thread.Sleep(attenteinter);
				}
				while (!t_acquisition.FinAcquisitionBoucle )
				{
					m_FinRecuperationSynchro = false;
					// A non-null synchronisation is marked absent at the start of each cycle, so
					// presence is judged anew every cycle.
					if (!(m_AcquisitionEnCours.Synchronisation is WOSynchronisationNulle))
					{
						m_AcquisitionEnCours.Synchronisation.SynchronisationPresente = false;
					}
					// Each cycle starts with empty queues, so its data replaces the previous
					// cycle's. APL8 times also restart at 0 because they come from queue length.
					for (int i = 0; i < m_AcquisitionEnCours.Entrees.Count; i++)
					{
						m_AcquisitionEnCours.Entrees[i].Mesures.Temps.Clear();
						m_AcquisitionEnCours.Entrees[i].Mesures.Valeurs.Clear();
					}

					// A radar cycle repeats the full scan, stop and reset sequence, then continues
					// to the next cycle instead of finishing.
					if (m_CommandeAcquisition is WOCmdBrareniaRadarAuto)
					{
						t_acquisition.OnNouvelleAcquisition(this);
						WOCommandeEtRetour t_Return = new WOCommandeEtRetour("ZRADARAUTO", this, m_CommandeAcquisition.NombrePointsMesure * 2, 2, 0);
						m_AcquisitionEnCours.Synchronisation = new WOSynchronisationNulle();
						m_AcquisitionEnCours.MesuresAvantAffichage = 10;
						t_Return.m_Traitement = TraiteRecuperationDonnees;
						this.ExecuteCommandeAvecRetour(t_Return);
						this.ExecuteCommandeSimple(new WOCommande("ZRADARS"));
						Thread.Sleep(400);
						t_acquisition.AfficheMesure(true);
						this.ExecuteCommandeSimple(new WOCommande(new byte[1] { 222 }));
						do
						{
						} while (!this.m_SerialPort.ReadLine().Contains("BRARENIA"));
					}
					else
					{
					
					if (m_AcquisitionEnCours.Synchronisation is WOSynchronisationFrontMateriel)
					{
						WOSynchronisationFrontMateriel l_synchro = this.m_AcquisitionEnCours.Synchronisation as WOSynchronisationFrontMateriel;
						bool positif = (l_synchro.TypeFront == WOSynchronisation.E_TypeSynchronisation.Montant);
						this.ExecuteCommandeSimple(new WOCmdBrareniaEFConfigure(Convert.ToByte(l_synchro.EntreeSynchronisation.NumeroEntree), positif));
						this.ExecuteCommandeSimple(new WOCommande("ZGOF " + Convert.ToString(l_synchro.EntreeSynchronisation.NumeroEntree)));
					}
					else if(m_CommandeAcquisition is WOCmdBrareniaEF_PEF)
					{
						WOCommande cmd = new WOCommande("ZGOEF " + Convert.ToString(this.m_CommandeAcquisition.ListeEntree[0].NumeroEntree));						
						this.ExecuteCommandeSimple(cmd);
					
					}else
					{
						this.ExecuteCommandeSimple(new WOCommande("ZGOI")); //envoyé tant qu'on le fait pas explicitement on reçoit les données

					}
					if (attenteinter != 0)
					{
						System.Threading.Thread.Sleep(attenteinter);
					}
					if ((m_CommandeAcquisition.NombrePointsMesure * m_CommandeAcquisition.IntervalleMesure) / 1000 > m_SerialPort.ReadTimeout)
					{
						m_SerialPort.ReadTimeout = Convert.ToInt32((m_CommandeAcquisition.NombrePointsMesure * m_CommandeAcquisition.IntervalleMesure) / 1000) + 2000;
					}
					if (t_acquisition.Synchronisation is WOSynchronisationFrontMateriel || this.m_CommandeAcquisition is WOCmdBrareniaEF_PEF)
					{
						//On attend l'acquisition, pour un temps indéterminé
						//si on a une fourchette sur l'entrée 1 et synchro externe ne fonctionne pas avec ZGOI 
						m_SerialPort.ReadTimeout = -1;

					}
					// Raised after the start trigger and before the first block is read.
					t_acquisition.OnNouvelleAcquisition(this);
					// An APL8 point holds the 8 inputs, whichever of them the acquisition uses.
					int nbVoie = (m_CommandeAcquisition is WOCmdBrareniaAcquisitionAPL8) ? 8 : m_CommandeAcquisition.ListeEntree.Count;
					for (int i = 0; i < Convert.ToInt32(m_CommandeAcquisition.NombrePointsMesure / 1000) && !m_FinRecuperationSynchro; i++)
					{						
						WOCmdBrareniaRecupereAcquisition t_Return = new WOCmdBrareniaRecupereAcquisition(this, 
							i * 1000 * nbVoie,
							1000 * nbVoie, 
						        t_acquisition.MesuresAvantAffichage * nbVoie * 2,
							t_acquisition.MesuresAvantAffichage * nbVoie * 2);

						if (m_CommandeAcquisition is WOCmdBrareniaAcquisitionAPL8)
						{
							t_Return.m_Traitement = TraiteRecuperationDonneesAPL8;
						}
                        else if (m_CommandeAcquisition is WOCmdBrareniaEF_PEF)
						{
							t_Return.m_Traitement = TraiteRecuperationDonneesFront;
						}
						else if (this.m_CommandeAcquisition is WOCmdBrareniaAcquisitionAPLEF)
						{
							t_Return.m_Traitement = TraiteRecuperationDonneesAnalogiqueFront;
						}
						else 
						{
							t_Return.m_Traitement = TraiteRecuperationDonnees;
						}
                                                
						this.ExecuteCommandeAvecRetour(t_Return);
						
					}
                    
					
					int restent = Convert.ToInt32(m_CommandeAcquisition.NombrePointsMesure % 1000);
					if (restent != 0 && !m_FinRecuperationSynchro)
					{
						WOCmdBrareniaRecupereAcquisition t_Return = new WOCmdBrareniaRecupereAcquisition(this,
							1000 * Convert.ToInt32(m_CommandeAcquisition.NombrePointsMesure / 1000 ) * nbVoie, restent * nbVoie,
							t_acquisition.MesuresAvantAffichage * nbVoie * 2, t_acquisition.MesuresAvantAffichage * nbVoie*2);
						
						if (m_CommandeAcquisition is WOCmdBrareniaAcquisitionAPL8)
						{
							t_Return.m_Traitement = TraiteRecuperationDonneesAPL8;
						}
						else if (this.m_CommandeAcquisition is WOCmdBrareniaEF_PEF)
						{
							t_Return.m_Traitement = TraiteRecuperationDonneesFront;
						}
						else if (this.m_CommandeAcquisition is WOCmdBrareniaAcquisitionAPLEF)
						{
							t_Return.m_Traitement = TraiteRecuperationDonneesAnalogiqueFront;
						}
						else
						{
							t_Return.m_Traitement = TraiteRecuperationDonnees;
						}
						this.ExecuteCommandeAvecRetour(t_Return);
                                        
					}
				
					int l_NumeroEntree=0;
				
					// Same threshold stop and port rebuild as AcquisitionTemporelle, done in every
					// cycle that reaches the threshold.
					if( this.m_AcquisitionEnCours.Synchronisation is WOSynchronisationSeuil && m_FinRecuperationSynchro)
					{						
						try
						{
							
							string[] tabCmd = (this.m_CommandeAcquisition as WOCmdBrareniaAcquisition).Commande.Split(new char[1] {' '});
							this.m_SerialPort.WriteLine(tabCmd[0]);
							m_SerialPort.Close();
							if (m_NomAppareil == "BrareniaPortable")
							{
								System.Threading.Thread.Sleep(500);
							}
							else
							{
								System.Threading.Thread.Sleep(300);
							}
							string str = "";
							m_ConfigurationAppareil.GetValeur("SPort_nom", ref str);
							m_SerialPort.PortName = str;
							m_ConfigurationAppareil.GetValeur("SPort_vitesse", ref l_NumeroEntree);
							m_SerialPort.BaudRate= l_NumeroEntree ;
							
							m_SerialPort = new WOSerialPortClass(str, l_NumeroEntree);
							m_ConfigurationAppareil.GetValeur("SPort_tempslimite", ref l_NumeroEntree);
							m_SerialPort.ReadTimeout = l_NumeroEntree;
							m_ConfigurationAppareil.GetValeur("SPort_newline", ref str);
							m_SerialPort.NewLine = (str)[0];
						
							m_SerialPort.Open();
						}
						catch (Exception e)
						{
							this.TraiteExceptionCommandeLecture(e);
						}
					}
					t_acquisition.AfficheMesure(true);
					}
				}
				this.FinAcquisition(); //pour arrêter la carte
				
			}
			catch (WOAppareilInterruptException)
			{
				// Here too a device failure skips FinAcquisition and leaves the acquisition in
				// RecuperationDonnees.
				EtatAppareil = E_EtatAppareil.OK;
				m_AcquisitionEnCours.EtatAcquisition = E_EtatAcquisition.RecuperationDonnees;
				return;
			}
			catch (WOAcquisitionInterruptException)
			{
				this.m_WaitFinAcquisition = false;
				this.ArreteAcquisition();
				return;
			}
			catch (ThreadInterruptedException )
			{
				this.m_WaitFinAcquisition = false;
				this.ArreteAcquisition();
				return;
			}
			this.EtatAppareil = E_EtatAppareil.OK;
		}
		/// <summary>
		/// Returns the device to its idle reply settings. The format, common format and block
		/// commands go through EnvoieCommande while m_EtatAppareil is set directly to Acquisition,
		/// and then ChangeAppareilEtat moves it to OK. It restores the configured read timeout,
		/// undoing raised or -1 values, and nulls m_CommandeAcquisition for the next selection.
		/// </summary>
		private void FinAcquisition()
		{
			this.m_EtatAppareil = E_EtatAppareil.Acquisition;
			if (m_renvoieBIN)
			{
				this.EnvoieCommande(new WOCmdBrareniaFormatBin());
			}
			else
			{
				this.EnvoieCommande(new WOCmdBrareniaFormatASCII());
			}
			this.EnvoieCommande(new WOCmdBrareniaFormat(true));
			this.EnvoieCommande(new WOCmdBrareniaBloc(0));
			this.ChangeAppareilEtat(E_EtatAppareil.OK);
			int i = 0;
			this.m_ConfigurationAppareil.GetValeur("SPort_tempslimite", ref i);
			try
			{
                m_SerialPort.ReadTimeout = i;
			}
			catch (Exception e)
			{
				this.TraiteExceptionCommandeLecture(e);
			}		
			m_CommandeAcquisition = null;

		}
		/// <summary>
		/// Aborts the current acquisition. CODINC has its own stop command with a reply. Any other
		/// command is cast to WOCmdBrareniaAcquisition: ZAPR or ZAPL is sent according to its text,
		/// the device is reset between one-second pauses, and the port is reopened before
		/// FinAcquisition. With no command set, reading Commande throws NullReferenceException.
		/// </summary>
		public override void ArreteAcquisition()
		{		
			if (this.m_CommandeAcquisition is WOCmdBrareniaCODINC )
			{	
				// Cleared before the stop command so that LectureResultatCommande does not turn
				// the stop reply into another interrupt.
				this.m_WaitFinAcquisition  = false;
				WOCmdBrareniaCODINCStop InterruptCommand = new WOCmdBrareniaCODINCStop(this);			
				this.ExecuteCommandeAvecRetour(InterruptCommand);
			
				this.FinAcquisition();
				return;
			}
			else if (((WOCmdBrareniaAcquisition)this.m_CommandeAcquisition).Commande.Contains("ZAPR"))
			{
				this.ExecuteCommandeSimple(new WOCommande("ZAPR"));
			}
			else if (((WOCmdBrareniaAcquisition)this.m_CommandeAcquisition).Commande.Contains("ZAPL"))
			{
				this.ExecuteCommandeSimple(new WOCommande("ZAPL"));
			}
            
			//Reset carte
			Thread.Sleep(1000);
			this.EnvoieCommande(new WOCmdBrareniaReset());
			Thread.Sleep(1000);
            
			try
			{
				
				int l_numeroEntree = 0;
				string str = m_SerialPort.PortName;
				m_SerialPort.Close();
				System.Threading.Thread.Sleep(700);
				// The port name is read from the object being replaced, before the assignment. The
				// speed is 9600 rather than SPort_vitesse, and only the timeout is then applied
				// before Open.
				m_SerialPort = new WOSerialPortClass(m_SerialPort.PortName, 9600);
				this.m_ConfigurationAppareil.GetValeur("SPort_tempslimite", ref l_numeroEntree);
				m_SerialPort.ReadTimeout = l_numeroEntree;
				m_SerialPort.Open();			
				System.Threading.Thread.Sleep(400);
			}
			catch (Exception e)
			{
				this.TraiteExceptionCommandeLecture(e);
			}

			FinAcquisition();
		}
	}
}
