using System;
using System.Windows;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;

using BraveRen;
using WOCapsules;
using WOCommandeMultimex;
using WORS232Station;

namespace WODynamiqueCOMMultimex
{
	/// <summary>
	/// Description résumée de WOStationMultimex.
	/// </summary>
	public class WOStationMultimex : WORS232WinStationClass
	{
		//le numero de la station multimex sur la carte
		byte m_IndexStation = 0;
		public byte IndexStation
		{
			get{return m_IndexStation;}
			set{m_IndexStation = value;}
		}

		//la commande d'acquisition
		WOCmdMultimexAcquisition m_CommandeAcquisition = null;
		public WOCmdMultimexAcquisition CommandeAcquisition
		{
			get{return m_CommandeAcquisition;}
			set{m_CommandeAcquisition = value;}
		}

		//entrées prises en compte pour l'acquisition
		//on a une liste car si l'on prend en compte la synchro
		//on peut prendre en compte 2 entrées (synchro + acquisition)
		//c'est le cas notamment pour le cisaillement
		List<BraveRen.WOEntreeCapteur> m_EntreesAcquisition;

		//données d'acquisition
		bool m_DonneesDisponibles = false;
		public bool DonneesDisponiblesMultimex
		{
			get{return m_DonneesDisponibles;}
		}
		List<BraveRen.WODonneesImport> m_Donnees = null;
		public List<BraveRen.WODonneesImport> Donnees
		{
			get{return m_Donnees;}
		}

		//objet parent
		WOCOMMultimex m_COMMultimex = null;


		//---------------------------------------------------------
		//constructeur
		//---------------------------------------------------------
		public WOStationMultimex(byte _index, WOCOMMultimex _multimex ) : base("Multimex","Quarovan",true)
		{
			m_IndexStation = _index;
			m_COMMultimex = _multimex;

			//on change les paramètres de la configuration de l'appareil
			this.m_ConfigurationAppareil.SetValeur("SPort_vitesse",9600);//par défaut the_win est à 2400
			this.m_ConfigurationAppareil.AjouteParametre(
					"Station_intervalle_mini_info",
					"10µs * nombre de voies");
			this.m_ConfigurationAppareil.AjouteParametre(
					"Station_intervalle_mini",
					10);
			// 10 * 1000 ns, that is 10 µs, matching the minimum of one input.
			this.m_IntervalleMesureMini = 10 * 1000;//par défaut intervalle = 10µs donc une entrée   !!!!!!!!!
			this.m_CodageByte = 10;//ne sert pas car il y a plusieurs codage possibles
		}

		//*********************************************************
		//fonction virtuelle de création d'appareil
		//*********************************************************
		public override void InitialiseAppareil()
		{
			base.InitialiseAppareil();

			m_DonneesDisponibles = false;
			this.EtatAppareil = E_EtatAppareil.OK;

			//on passe en format binaire
			if(m_renvoieBIN)
			{
				this.ExecuteCommandeSimple(new WOCmdMultimexFormatBin());
			}
			else
			{
				this.ExecuteCommandeSimple(new WOCmdMultimexFormatASCII());
			}
			
			//on configure le format des affichages
			this.ExecuteCommandeSimple(new WOCmdMultimexFormat(true));

			//on mémorise l'indexe ???
			this.ExecuteCommandeSimple(new WOCmdMultimexBloc(0));

			//on conserve les donnés memorisée sur le multimex
			//et on regarde si elles sont corrompues
			WOCmdMultimexMemo cmdMemo = new WOCmdMultimexMemo(this,m_IndexStation);
			this.ExecuteCommandeAvecRetour(cmdMemo);  
			m_DonneesDisponibles = cmdMemo.DonneesDisponibles;
			// On corrupted memory the order is: erase the RAM, then reset, then disconnect, then
			// notify the parent. The device ends in EN_DEFAUT, and the sensors dictionary is still
			// rebuilt afterwards.
			if(cmdMemo.DonneesCorrompues)
			{
				//les données sont corrompues 
				//donc le multimex est en défaut
				//--> il faut réinitialiser le multimex
				//pour supprimer le défaut
				base.ExecuteCommandeSimple(new WOCommande("ZRAZRAM"));
				base.ExecuteCommandeSimple(new WOCommande("ZRESET"));

				//on déconnecte l'appareil
				//le multimex va redemarrer
				//l'utilisateur n'aura plus qu'à se connecter
				//à l'appareil pour refaire le init
				this.QuitteAppareil();

				//on prévient l'objet parent que les données ont étés
				//corrompues
				if(m_COMMultimex != null)
				{
					this.m_COMMultimex.OnDonneesCorrompues();
				}

				//on passe en défaut
				this.EtatAppareil = E_EtatAppareil.Deconnecte;
			}
			
			else if(m_DonneesDisponibles)
			{
				//on prend les donnnées en mémoire
				m_Donnees = cmdMemo.Donnees;
			}

			//on crée les "capteurs" utilisés par cette station
			//le multimex n'a pas de rapport avec les capteurs
			//mais cette gestion pour l'utilisateur sera plus 
			//simple
			m_Capteurs = new Dictionary<byte,BraveRenCapteurStation>();
			// Key 0 always exists after initialisation, holding null when no sensor is attached.
			// DetecteCapteurs indexes it without checking.
			this.m_Capteurs.Add(0,null);
			
		}//** InitialiseAppareil de la classe WOStationMultimex **************


		//*********************************************************
		//fonction réimplémentée de redemarrage d'appareil
		//*********************************************************
		protected override bool CommandeRedemarrage()
		{
			//on ferme le port
			string newPortName;
			try
			{
				newPortName = m_SerialPort.PortName;
				// The 2 s pause comes before the port is disposed and reopened on the same name.
				System.Threading.Thread.Sleep(2000);
				m_SerialPort.Dispose();

				//ouverture du port multimex
				m_SerialPort.PortName = newPortName;
				m_SerialPort.BaudRate = 9600;
				m_SerialPort.ReadTimeout = 3000;
				m_SerialPort.NewLine = "\r";
				m_SerialPort.Open();

				//l'appui sur ENTER doit redémarrer le multimex
				//s'il était en défaut
				this.m_SerialPort.Write(new byte[1]{222 }, 0, 1);
				string identifiant = m_SerialPort.ReadLine();
				if(identifiant.Contains("ECAPTOO") || identifiant.Contains("MULTIMEX"))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception)
			{
				return false;
			}
		}//*** CommandeRedemarrage de la classe WOStationMultimex **************



		//*********************************************************
		//fonction virtuelle de découverte des capteurs connectés
		//*********************************************************
		public override void DetecteCapteurs()
		{
			// Sensor detection is refused while an acquisition is running or the device is in
			// fault.
			if(this.EtatAppareil != E_EtatAppareil.OK)
			{
				return;
			}

			//on lance la requete
			WOCmdMultimexReco cmdReco = new WOCmdMultimexReco(this,m_IndexStation);
			this.ExecuteCommandeAvecRetour(cmdReco);
			
			//il n'y a rien de connecté
			if((cmdReco.m_CapsuleReconnue == null) && (m_Capteurs[0] == null))
			{
				//rien a faire
				//la station se connectera à aucun capteur
				return;
			}
			if((cmdReco.m_CapsuleReconnue != null) && (m_Capteurs[0] != null) 
				&& (cmdReco.m_CapsuleReconnue.NomCapteur == m_Capteurs[0].NomCapteur))
			{
				//même capteur
				//rien a faire
				return;
			}

			//il y avait un capteur, on n'en détecte plus
			if((cmdReco.m_CapsuleReconnue == null) && (m_Capteurs[0] != null))
			{
				// Remove then Add keeps key 0 present with the new occupant.
				m_Capteurs.Remove(0);
				m_Capteurs.Add(0,null);
				return;
			}

			//il n'y avait pas de capteurs
			if((cmdReco.m_CapsuleReconnue != null) && (m_Capteurs[0] == null))
			{
				m_Capteurs.Remove(0);
				m_Capteurs.Add(0,cmdReco.m_CapsuleReconnue);
				return;
			}

			//il était différent
			if(cmdReco.m_CapsuleReconnue.NomCapteur != m_Capteurs[0].NomCapteur)
			{
				m_Capteurs.Remove(0);
				m_Capteurs.Add(0,cmdReco.m_CapsuleReconnue);
				return;
			}
		}//*** DetecteCapteurs de la classe WOStationMultimex **************



		//*********************************************************
		//fonction virtuelle de releve de mesure
		//*********************************************************
		public override void ReleveMesureEntree( BraveRen.WOEntreeCapteur _entree )
		{
			//on vérifie sur l'entree appartient bien à cet appareil
			if( _entree.Capteur.Appareil != this)
			{
				throw new ArgumentException("L'entrée n'appartient pas à cet appareil");
			}

			//si l'entrée est une fourchette, la station ne gère pas
			//le releve de mesure_chrono
			if(_entree is WOCapsules.WOEntreeFourchette)
			{
				return;
			}

			else if(_entree is WOCapsules.WOEntreeRadar)
			{
				WOCmdMultimexRadarRADAR cmd = new WOCmdMultimexRadarRADAR(this,_entree);
				this.ExecuteCommandeAvecRetour(cmd);
			}

			//si l'entrée est analogique
			else if(_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
			{
				//on construit et envoie al commande
				WOCmdMultimexEntreeAnalogiqueImmediat cmd = 
					new WOCmdMultimexEntreeAnalogiqueImmediat(this,_entree);
				this.ExecuteCommandeAvecRetour(cmd);
			}
			
			//si l'entrée est une Entrée fréquence
			else if(_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Front) 
			{
				// The frequency reading is given a 2 s read timeout, and the previous timeout is
				// put back afterwards.
				int timeoutInit = m_SerialPort.ReadTimeout;
				m_SerialPort.ReadTimeout =2000;
				WOCmdMultimexEF_FREQ cmd = new WOCmdMultimexEF_FREQ(_entree, this);
				this.ExecuteCommandeAvecRetour(cmd);
				m_SerialPort.ReadTimeout = timeoutInit;
			}
		}//*** ReleveMesure de la classe WOStationMultimex **************



		//*********************************************************
		//fonction virtuelle d'effacage mémoire station
		//*********************************************************
		public override void EffacerDonnees()
		{
			//on construit et envoie la commande
			this.ExecuteCommandeSimple(new WOCommande("ZRAZRAM"));
		}//*** EffacerDonneesMemoire de la classe WOStationMultimex **************



		//*********************************************************
		//fonction virtuelle de traitement de données
		//*********************************************************
		public override double TraiteDonnees(byte[] _bytes)
		{
			double resultat;

			//pour le multimex tout est codé sur 16 bits
			//les 10 MSB sont significatifs les 6 LSB sont nuls
			//il faut décaler vers la droite de 6 bits pour 
			//avoir une valeur codée uniquement sur les 10 bits significatifs
			resultat = ((_bytes[1] << 8) | (_bytes[0])) >> 6;
			return resultat;
		}//*** TraiteDonnees de la classe WOStationMultimex **************



		//*********************************************************
		//fonction pour recuperer le resultat de la commande
		//*********************************************************
		protected override void LectureResultatCommande(WOCommandeEtRetour _commande)
		{
			//le caractère retourné par la station après la réception d'une commande
			char charRetour = ' ';
			int byteRead = -1;

			//on lit jusqu'a ce que le caractère de fin soit reçu
			if(m_renvoieBIN == false)
			{
				//on récupère le caractère de fin
				string strEOF = "";
				m_ConfigurationAppareil.GetValeur("SPort_newline", ref strEOF);

				//on remplit
				int indiceCmd = 0;
				// In ASCII mode reading stops at the first character of the configured end-of-line
				// string.
				char car = Convert.ToChar(strEOF[0]);
				do
				{
					charRetour = Convert.ToChar(m_SerialPort.ReadChar());
					_commande.StrRetour += charRetour;
					indiceCmd++;

					//on test si l'on arrive à la fin du nombre d'octets
					//à lire pour le traitement
					if(indiceCmd == _commande.NbCaractereTraitement)
					{
						_commande.TraitementCommande();
						indiceCmd = 0;
					}
				}
				while(charRetour != car);
			
			}
			else
			{
				//on lit les données
				List<byte> dataBytes = new List<byte>();
				int indiceCmd = 0;
				_commande.NbByteRetourEffectif = 0;
				string strEOF = "";
				m_ConfigurationAppareil.GetValeur("SPort_newline", ref strEOF);
				byte ByteEOF = Convert.ToByte(strEOF[0]);
				if(_commande.NbByteTraitement>0)
				{
					_commande.ByteRetour = new byte[_commande.NbByteTraitement];
				}

				bool continuer = true;
				do
				{
					byteRead = -1;

					//si l'acquisition est en cours
					//on effectue la lecture ici car une InterruptedException
					//pourra arriver dans cette methode !
					if(m_AcquisitionEnCours != null)
					{
						// During an acquisition, read timeouts are retried until a byte arrives.
						// Once a stop has been requested, either a received byte or a timeout
						// raises WOAcquisitionInterruptException.
						while(byteRead == -1)
						{
							try
							{
								byteRead = m_SerialPort.ReadByte();
							
								if(m_WaitFinAcquisition)
								{
									throw new WOAcquisitionInterruptException();
								}
							}
							catch(TimeoutException )
							{
								if(m_WaitFinAcquisition)
								{
									throw new WOAcquisitionInterruptException();
								}
							}

						}
					}
					else
					{
						byteRead = m_SerialPort.ReadByte();
					}
					
					dataBytes.Add((byte)byteRead);
					indiceCmd++;
					_commande.NbByteRetourEffectif++;
					
					if(_commande.NbByteTraitement>0)
					{
						_commande.ByteRetour[indiceCmd-1] = (byte)byteRead;
					}

					//on test si l'on arrive à la fin du nombre d'octets
					//à lire pour le traitement
					if(indiceCmd == _commande.NbByteTraitement)
					{
						//s'il y a du traitement à faire on le fait
						System.Diagnostics.Trace.WriteLine(
							m_SerialPort.PortName
							+" lecture : "
							+_commande.ByteRetour.ToString());
						_commande.TraitementCommande();
						
						//on relance
						indiceCmd = 0;
					}

					//on test si l'on a lu le nombre d'octets prévu
					if(_commande.NbByteRetourPrevu == _commande.NbByteRetourEffectif)
					{
						continuer = false;
					}
				}
				while(continuer);

				//on test si l'on arrive à la fin du nombre d'octets
				//à lire pour le traitement
				//il se peut qu'il reste du traitement à faire car dans la boucle précédente
				//on ne l'a pas effectué !
				if((_commande.NbByteTraitement>0) && (indiceCmd > 0))
				{
					// A last group shorter than NbByteTraitement is trimmed to the bytes actually
					// received before processing.
					byte[] buf = new byte[indiceCmd];
					Array.ConstrainedCopy(_commande.ByteRetour,0,buf,0,indiceCmd);
					_commande.ByteRetour = buf;
					//s'il y a du traitement à faire on le fait
					_commande.TraitementCommande();
				}

				//gestion du retour byte
				_commande.ByteRetour = dataBytes.ToArray();
			}
		}//** LectureResultatCommande **



		//*********************************
		//acquisition en mode "live"
		//*********************************
		public override void AcquisitionFond()
		{
			foreach(BraveRen.BraveRenCapteurStation capteur in this.Capteurs)
			{
				if(capteur == null)
				{
					continue;
				}
				foreach(BraveRen.WOEntreeCapteur entree in capteur.Entrees)
				{
					if(entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique && entree.AfficheFond!=null)
					{
						if(m_EtatAppareil == E_EtatAppareil.OK)
						{
							this.ReleveMesureEntree(entree);
							// Live readings are taken only while no acquisition is running, and
							// only for analog inputs with a display callback.
							entree.AfficheFond(entree);
						}
					}
				}
			}
		}//*** AcquisitionFond **************



		//*********************************
		//méthode appellée avant d'acquisitionner
		//*********************************
		public override void CalculeCommandeAcquisitionTemporelle(WOAcquisitionTemporelle _acquisition)
		{
			//on réinitialise, il faudra recalculer
			m_EntreesAcquisition = new List<BraveRen.WOEntreeCapteur>();
			m_AcquisitionEnCours = null;
			m_CommandeAcquisition = null;

			//on ajoute les entrées que l'on connait à la liste
			//d'entrée utilisées en acquisition
			for(int i=0; i<_acquisition.Entrees.Count; i++)
			{
				//on prend en compte une entrée si elle existe bien
				//sur la carte multimex (i.e. capteur multimex)
				if(m_Capteurs[0] == _acquisition.Entrees[i].Capteur)
				{
					m_EntreesAcquisition.Add(_acquisition.Entrees[i]);
				}
			}

			//s'il y a aucune entrée disponible pour l'acquisition
			//on sort
			if(m_EntreesAcquisition.Count == 0)
			{
				return;
			}

			//calcul de l'intervalle
			//intervalle en µs
			long intervalle = (_acquisition.IntervalleMesure / 1000); 


			//ANTI-MATIERE
			//GESTION DE LA SYNCHRO SEUIL

			BraveRen.WOSynchronisationSeuil synchro = 
				(_acquisition.Synchronisation is BraveRen.WOSynchronisationSeuil)
				?(BraveRen.WOSynchronisationSeuil)_acquisition.Synchronisation:null;


			//acquisition codeur incrémental
			if(m_EntreesAcquisition[0].Capteur is WOCapsules.WOCapsuleFourchetteDouble)
			{
				m_CommandeAcquisition = new WOCmdMultimexCODINC();
				m_AcquisitionEnCours = _acquisition;
				return;
			}

			//on teste s'il n'y a qu'une entrée pour l'acquisition
			if(m_EntreesAcquisition.Count == 1)
			{
				//RADAR
				//si la capsule est de type radar
				if(m_EntreesAcquisition[0].Capteur is WOCapsules.WOCapsuleRadar)
				{
					m_CommandeAcquisition = new WOCmdMultimexRadarAuto(_acquisition.NombreMesures);
					m_CommandeAcquisition.ListeEntree = m_EntreesAcquisition;
					m_AcquisitionEnCours = _acquisition;
					// Radar acquisitions override the requested interval with a fixed 32770 *
					// 1000.
					m_AcquisitionEnCours.IntervalleMesure = 32770 * 1000;
					return;
				}

				//FREQUENCE
				//on teste si l'entrée est de type fréquence
				if(m_EntreesAcquisition[0].TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
				{
					m_CommandeAcquisition = new WOCmdMultimexEF_PEF(
						Convert.ToByte(m_EntreesAcquisition[0].NumeroEntree), //le numéro de l'entrée à utiliser
						intervalle, //l'interval en µs
						_acquisition.NombreMesures); //le nombre de points 
				}

				//ANALOGIQUE
				else
				{
					//on teste si la commande APL_1 est valide
					//c'est à dire d'intervale d'échantillonage pas trop lent
					//sinon c'est APR_1

					try
					{
						m_CommandeAcquisition = new WOCmdMultimexAcquisitionAPL1(
							Convert.ToByte(m_EntreesAcquisition[0].NumeroEntree), //le numéro de l'entrée à utiliser
							intervalle,	//l'interval en µs
							synchro==null?_acquisition.NombreMesures:60000);//le nombre de points 
					}
					catch(WOExceptionValidationAcquisition)
					{
						m_CommandeAcquisition = new WOCmdMultimexAcquisitionAPR1(
							Convert.ToByte(m_EntreesAcquisition[0].NumeroEntree), //le numéro de l'entrée à utiliser
							intervalle,	//l'interval en µs
							synchro==null?_acquisition.NombreMesures:60000);//le nombre de points 
					}
				}
			}

			//on teste s'il y a deux entrées pour l'acquisition
			else if(m_EntreesAcquisition.Count == 2)
			{
				//FREQUENCE
				if(m_EntreesAcquisition[0].TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique
					&& m_EntreesAcquisition[1].TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
				{
					//si la première entrée est Analogique
					m_CommandeAcquisition = new WOCmdMultimexAcquisitionAPLEF(
						(byte)m_EntreesAcquisition[0].NumeroEntree,//le numéro de l'entrée analogique
						(byte)m_EntreesAcquisition[1].NumeroEntree,//le numéro de l'entrée fréq à utiliser
						intervalle,//l'interval en µs
						_acquisition.NombreMesures);//le nombre de points 
				}
				else if(m_EntreesAcquisition[0].TypeEntree 
					== WOEntreeCapteur.E_TypeEntree.Front
					&& m_EntreesAcquisition[1].TypeEntree 
					== WOEntreeCapteur.E_TypeEntree.Analogique)
				{
					//si la seconde entrée est Analogique
					m_CommandeAcquisition = new WOCmdMultimexAcquisitionAPLEF(
						(byte)m_EntreesAcquisition[1].NumeroEntree,//le numéro de l'entrée analogique
						(byte)m_EntreesAcquisition[0].NumeroEntree,//le numéro de l'entrée fréq à utiliser
						intervalle,//l'interval en µs
						_acquisition.NombreMesures);//le nombre de points 
				}

				//ANALOGIQUE
				else
				{
					//APR2 ou APL2
					//en fonction de l'intervale
					try
					{
						m_CommandeAcquisition = new WOCmdMultimexAcquisitionAPL2(
							intervalle,//l'interval en µs
							synchro==null?_acquisition.NombreMesures:30000);//le nombre de points 
					}
					catch(WOExceptionValidationAcquisition)
					{
						m_CommandeAcquisition = new WOCmdMultimexAcquisitionAPR2(
							intervalle,//l'interval en µs
							synchro==null?_acquisition.NombreMesures:30000);//le nombre de points 
					}
				}
			}

			// Reached with no command when more than two inputs are selected, or when the
			// two-input types match none of the branches.
			if(m_CommandeAcquisition == null)
			{
				//s'il y a plus de 2 entrées il y a un soucis
				throw new WOExceptionValidationAcquisition(
					"Aucun type d'acquisition n'a été trouvé");
			}

			//on indique la liste des entrées
			m_CommandeAcquisition.ListeEntree = m_EntreesAcquisition;

			//on enregistre juste l'acquisition
			m_AcquisitionEnCours = _acquisition;
		}//*** CalculeCommandeAcquisitionTemporelle **************

		
		
		#region récupération des données en boucle
		//*********************************
		//traitement réception des données en boucle
		//*********************************
		public void TraiteRecuperationDonnees(WOCommande _cmd, string _strResultat, byte[] _ByteRetour)
		{
			double valeurCalcul = 0;
			double temps = 0;
			bool dataExiste = false;
			bool mesureSupp = true;

			if(m_renvoieBIN == true)
			{
				int nbEntrees = m_EntreesAcquisition.Count;
				// Any trailing bytes that do not make up a whole point for every input are dropped
				// by the integer division.
				int nbPointsRetour = _ByteRetour.Length / (nbEntrees * 2);
				int indexOctet;
				BraveRen.WOEntreeCapteur capteur;
				WOSynchronisationSeuil syncSeuil;

				for(int j = 0; j<nbPointsRetour; j++)
				{
					for(int i = 0; i<nbEntrees; i++)
					{
						//entree et index de l'octet des data pour l'entree
						indexOctet = j * nbEntrees;
						// Points are interleaved, 2 bytes per input, so the offset is (j *
						// nbEntrees + i) * 2. For example, with 2 inputs, point 3 of input 1
						// starts at byte (3*2+1)*2 = 14.
						indexOctet = indexOctet << 1;
						indexOctet += i << 1;
						capteur = (BraveRen.WOEntreeCapteur)m_EntreesAcquisition[i];
						
						//les retours sont en codes infos 16 bits (bits de poids faibles en premier)
						//en fonction de la carte on a les entrees
						valeurCalcul = capteur.Capteur.TraiteByte(
							capteur,
							new byte[2]{_ByteRetour[indexOctet],_ByteRetour[indexOctet +1]});

						// A value is queued only once the synchronisation reports the input as
						// synchronised, so measurements before the trigger are discarded.
						if(m_AcquisitionEnCours.Synchronisation.AttendSynchronisation(capteur)==true)
						{
							//ajout à mesures
							if(mesureSupp)
							{
								capteur.Mesures.Valeurs.Enqueue(valeurCalcul);

								//anti-matière
								//attention TimeBase mesurée en micro secondes !!!!
								//s'il y a des gros nombres il peut y avoir des erreurs !!!!!!!
								temps =  m_AcquisitionEnCours.GetMesuresEffectuees(this) 
									* m_CommandeAcquisition.IntervalleMesure;
								capteur.Mesures.Temps.Enqueue(temps/1000000.0d);

								dataExiste = true;
							}
						}				//sync
					}//for(int i = 0; i<nbEntrees; i++)

					//on incrémente les mesures
					if(dataExiste)
					{
						m_AcquisitionEnCours.SetMesureEffectuees(this,1);
					}

					//on affiche
					m_AcquisitionEnCours.AfficheMesure(false);

					//gestion syncSeuil
					//note les données de l'acquisition sont reçues
					//sur la carte par bloc de <<1000>> points
					//on teste donc si l'on a un obtenu 1000 mesures valides
					//et non pas 1000 MESURES
					if(m_AcquisitionEnCours.Synchronisation is BraveRen.WOSynchronisationSeuil)
					{
						syncSeuil = (WOSynchronisationSeuil)m_AcquisitionEnCours.Synchronisation;
						// Under threshold synchronisation the run stops as soon as the number of
						// kept measurements reaches the wanted count. The rest of the block is not
						// processed.
						if(syncSeuil.NbMesuresSouhaitees == m_AcquisitionEnCours.GetMesuresEffectuees(this))
						{
							//on a bien effectué 1000 mesures
							//on arrête le cycle
							this.ArreteAcquisition();
							mesureSupp = false;
							return;
						}
					}
				}//for(int j = 0; j<nbPointsRetour; j++)
			}//if(m_renvoieBIN == true)
		}//*** TraiteRecuperationDonnees **************


					//*********************************
					//traitement réception des données en boucle synchro matérielle par front
					//*********************************
					public void TraiteRecuperationDonneesFront(WOCommande _cmd, string _strResultat, byte[] _ByteRetour)
					{
						double valeurCalcul = 0;
						double temps = 0;
						bool dataExiste = false;

						//cas brut
						if(m_renvoieBIN == true)
						{
							int nbEntrees = m_EntreesAcquisition.Count;
							int nbPointsRetour = _ByteRetour.Length / (nbEntrees*2);
							int indexOctet;

							for(int j = 0; j<nbPointsRetour; j++)
							{
								for(int i = 0; i<nbEntrees; i++)
								{
									//entree et index de l'octet des data pour l'entree
									indexOctet = j * nbEntrees;
									indexOctet = indexOctet << 1;
									indexOctet += i << 1;
									BraveRen.WOEntreeCapteur capteur = 
										(BraveRen.WOEntreeCapteur)m_EntreesAcquisition[i];
						
									//les retours sont en codes infos 16 bits (bits de poids faibles en premier)
									//en fonction de la carte on a les entrees
									valeurCalcul = capteur.Capteur.TraiteByte(
										capteur,
										new byte[2]{_ByteRetour[indexOctet],_ByteRetour[indexOctet +1]});
									
									//pour prevenir bug giti 
									capteur.Mesures.Valeurs.Enqueue(valeurCalcul/(m_AcquisitionEnCours.IntervalleMesure/1000000000.0d));
									temps =  m_AcquisitionEnCours.GetMesuresEffectuees(this) 
										* m_CommandeAcquisition.IntervalleMesure;
										
									capteur.Mesures.Temps.Enqueue(temps/1000000.0d);



									dataExiste = true;
								}

								//on incrémente les mesures
								if(dataExiste)
								{
									m_AcquisitionEnCours.SetMesureEffectuees(this,1);
								}
							
								m_AcquisitionEnCours.AfficheMesure(false);
							}	
						}//if(m_renvoieBIN == true)
					}//*** TraiteRecuperationDonneesFront **************

					//*********************************
					//traitement réception des données en boucle APR/APL + EF
					//*********************************
					public void TraiteRecuperationDonneesAnalogiqueFront(WOCommande _cmd, string _strResultat, byte[] _ByteRetour)
					{
						double valeurCalcul = 0;
						double temps = 0;
						bool dataExiste = false;
						// on  detecte quelle voie est analogique et laquelle est frequence
						BraveRen.WOEntreeCapteur capteurAna = null;
						BraveRen.WOEntreeCapteur capteurFreq = null;

						if(m_EntreesAcquisition[0].TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
						{
							capteurAna = m_EntreesAcquisition[0];
							capteurFreq = m_EntreesAcquisition[1];
						}
						else
						{
							capteurAna = m_EntreesAcquisition[1];
							capteurFreq = m_EntreesAcquisition[0];
						}
					
						//cas brut
						if(m_renvoieBIN == true)
						{
							// In analog plus frequency mode each point is 4 bytes: the analog
							// word, then the frequency word.
							int nbPointsRetour = _ByteRetour.Length / 4;
							int indexOctet;
					
							for(int i = 0; i<nbPointsRetour; i++)
							{
								indexOctet = i * 4;

								//analogique
								valeurCalcul = capteurAna.Capteur.TraiteByte(
									capteurAna,
									new byte[2]{_ByteRetour[indexOctet],_ByteRetour[indexOctet +1]});
									
								//ajout à mesures
								capteurAna.Mesures.Valeurs.Enqueue(valeurCalcul);
								temps =  m_AcquisitionEnCours.GetMesuresEffectuees(this) 
									* m_CommandeAcquisition.IntervalleMesure;
										
								capteurAna.Mesures.Temps.Enqueue(temps/1000000.0d);

								dataExiste = true;

								//frequence
								valeurCalcul = capteurFreq.Capteur.TraiteByte(
									capteurFreq,
									new byte[2]{_ByteRetour[indexOctet +2],_ByteRetour[indexOctet +3]});
									
								//ajout à mesures
								//pour prevenir bug giti 
								capteurFreq.Mesures.Valeurs.Enqueue(valeurCalcul/(m_AcquisitionEnCours.IntervalleMesure/1000000000.0d));
								temps =  m_AcquisitionEnCours.GetMesuresEffectuees(this) 
									* m_CommandeAcquisition.IntervalleMesure;
										
								capteurFreq.Mesures.Temps.Enqueue(temps/1000000.0d);

								dataExiste = true;

								//on incrémente les mesures
								if(dataExiste)
								{
									m_AcquisitionEnCours.SetMesureEffectuees(this,1);
								}
								//on affiche
								m_AcquisitionEnCours.AfficheMesure(false);
							}//for(int i = 0; i<nbPointsRetour; i++)
						}//if(m_renvoieBIN == true)
					}//*** TraiteRecuperationDonneesAnalogiqueFront **************

		#endregion



		//*********************************
		//traitement réception des données CODINC
		//*********************************
		public void TraiteRecuperationDonneesCODINC(WOCommande _cmd, string _strResultat, byte[] _ByteRetour)
		{
			double nbImpulsion = 0d;
			double compteur = 0d;
			double bonus = 0d;
			double temps = 0d;

			//pour l'acquisition c'est forcément la première entrée qui fonctionne :)
			WOCapsules.WOEntreeFourchette entreeFourchette = m_EntreesAcquisition[0] as WOCapsules.WOEntreeFourchette;
			// The encoder display refreshes after every single measurement.
			m_AcquisitionEnCours.MesuresAvantAffichage = 1;

			//on récupère la commande
			WOCmdMultimexCODINC commande = m_CommandeAcquisition as WOCmdMultimexCODINC;

			//cas brut
			if(m_renvoieBIN == true)
			{
				int nbEntrees = m_EntreesAcquisition.Count;
				// Each encoder record is 6 bytes: counter low word, counter high word, then the
				// pulse count, each little-endian.
				int nbPointsRetour = _ByteRetour.Length / 6;
				double tempsFin;
				int indexOctet;

				for(int j = 0; j<nbPointsRetour; j++)
				{
					// Records are handled one in two. After a record is processed the flag skips
					// the next one, and that skip clears the flag again.
					if(commande.m_MesurePrise)
					{
						//ce retour n'est pas traité, le précédent l'a été
						//on retourne l'instruction après,
						//on aura bien notre retour prochainement
						//on reprend la commande
						commande.m_MesurePrise = false;
					}
					else
					{
						//index octet
						indexOctet = j * 6;

						//les retours sont en codes infos 16 bits (bits de poids faibles en premier)
						//codage sur 48 bits
						nbImpulsion = _ByteRetour[indexOctet+4] + _ByteRetour[indexOctet+5] * 256 - 30000;
						compteur = _ByteRetour[indexOctet + 0] + _ByteRetour[indexOctet + 1] * 256;
						bonus = _ByteRetour[indexOctet + 2] + _ByteRetour[indexOctet + 3] * 256;
						

						//calcul temps absolu du relevé par rapport au début
						tempsFin = (compteur + 65536.0d * bonus) * 125.0d / 1000000000.0d;
						// The first record handled becomes the time origin. Its value and time are
						// both queued as 0, and later times are relative to it.
						if(commande.Debut == -1)
						{
							//new release
							//la méthode d'affonction est différente :
							//1) on met à zéro et on affiche directement
							//2) si l'on attend une synchro on ne fais pas TENIR
							//   mais DIVISER_PAR dont le calcul est fait
							//   lors qu'on a bien la réponse
							commande.Debut = tempsFin;
							entreeFourchette.Mesures.Valeurs.Enqueue(0);
							entreeFourchette.Mesures.Temps.Enqueue(0);
						}
						else
						{
							///anciennement on calculait la valeur AVANT la sync via TraiteLecture
							///maintenant on calcule après car
							///A) TENIR n'existe plus
							///B) Sinon, calcul sera plus rapide
							entreeFourchette.Mesures.Valeurs.Enqueue(entreeFourchette.TraiteLecture(nbImpulsion/2.0));
							entreeFourchette.Mesures.Temps.Enqueue(tempsFin - commande.Debut);
						}

						//on incrémente les mesures
						m_AcquisitionEnCours.SetMesureEffectuees(this,1);
						
						//on affiche
						m_AcquisitionEnCours.AfficheMesure(false);

						//on reprend la commande
						commande.m_MesurePrise = true;
					}

				}//for(int j = 0; j<nbPointsRetour; j++)
			}
		}//*** TraiteRecuperationDonneesCODINC **************


		#region Acquisition
		//*********************************
		//effectue une acquisition temporelle
		//*********************************
		public override void AcquisitionTemporelle()
		{
			try
			{
				//on récupère l'acquisition_temporelle
				WOAcquisitionTemporelle acquisition = m_AcquisitionEnCours as WOAcquisitionTemporelle;
				if(acquisition == null)
				{
					throw new InvalidOperationException("_acquisition ne peut être null");
				}

				//ne pas mettre <= car les artithmétiques ne sont pas précises au nano secondes
				//donc on aurai même cela pour les fréquences très lentes
				if((acquisition.IntervalleMesure * acquisition.NombreMesures) < 1000000000)
				{
					acquisition.MesuresAvantAffichage = 0;
				}

				//changement de l'état du capteurs
				//on lock tous les capteurs pour ne pas pouvoir acquisitionner en même temps
				this.ChangeAppareilEtat(E_EtatAppareil.Acquisition);


				//commande multimex unique : conversion intervale double codé float en (1,3) -> 1.3 s
				if(m_CommandeAcquisition is WOCmdMultimexCODINC)
				{
					//on force le bloc_memo à 0
					this.ExecuteCommandeSimple(new WOCmdMultimexBloc(0));
					
					//on met les compteurs à zéro afin de préparer l'acquisistion
					this.ExecuteCommandeSimple(new WOCommande("ZRPOSITION"));

					//on lance l'acquisition COD_INC
					this.ExecuteCommandeSimple(m_CommandeAcquisition);

					//si bien mise en route, on récupère
					string strCommande = "ZLCODINC";
					// Encoder runs ignore any synchronisation the user chose.
					acquisition.Synchronisation = new BraveRen.WOSynchronisationNulle();//car on ne veut pas de surprise


					WOCommandeEtRetour cmdLecture = new WOCommandeEtRetour(
						strCommande,//la commande de lecture
						this,	//l'appareil, cas standard <this>
						-1, //recupere tout les caracteres jusqu'a _strReception
						6, //_nbByteTraitement nombre d'octet à faire passer dans traitement
						0); //nbByteRetourMax
					cmdLecture.m_Traitement =
						new WOCommandeEtRetour.DelegueTraitementHandler(
						this.TraiteRecuperationDonneesCODINC);
					this.ExecuteCommandeAvecRetour(cmdLecture);
					
				}//if(m_CommandeAcquisition is WOCmdMultimexCODINC)


				//############################
				//gestion du radar en auto
				else if(m_CommandeAcquisition is WOCmdMultimexRadarAuto)
				{
					//on construit une commande de lecture
					WOCommandeEtRetour cmdLecture = new WOCommandeEtRetour(
						"ZRADARAUTO",	//la commande de lecture, mode auto
						this,	//l'appareil, cas standard <this>
						m_CommandeAcquisition.NombrePointsMesure * (long)2,//_nbByteRetour
						2,//_nbByteTraitement taille du packet d'un radar
						0) ; //nbByteRetourMax écrasée par _nbByteRetour
					acquisition.Synchronisation = new BraveRen.WOSynchronisationNulle();
					// Radar data is displayed every 10 measurements, and synchronisation is
					// disabled for this mode.
					acquisition.MesuresAvantAffichage = 10;
					cmdLecture.m_Traitement =
						new WOCommandeEtRetour.DelegueTraitementHandler(
						this.TraiteRecuperationDonnees);
					this.ExecuteCommandeAvecRetour(cmdLecture);

					//on envoie la commande d'acquisition
					this.ExecuteCommandeSimple(new WOCommande("ZRADARS"));

					//on attend 400ms
					Thread.Sleep(400);

					//on envoie le caractère d'arrêt par USART
					FinAcquisition();
    
					//on envoie un retour pour renvoyer l'écho multimex
					this.m_SerialPort.Write(new byte[]{222},0,1);

					//on attend de recevoir le la réponse
					string reponse;
					do
					{
						// Lines are read until the device banner comes back, which confirms that
						// the radar mode has ended.
						reponse = this.m_SerialPort.ReadLine();
					}
					while(!reponse.Contains("ECAPTOO")
						&& !reponse.Contains("MULTIM"));

					base.AcquisitionTemporelle();
					return;
				}

				//##############################
				//gestion acquisition standard
				//on envoie la commande
				this.ExecuteCommandeSimple(this.m_CommandeAcquisition);

				//on commande le multimex en entree synchro materiel
				if(acquisition.Synchronisation is BraveRen.WOSynchronisationFrontMateriel)
				{
					BraveRen.WOSynchronisationFrontMateriel syncMat 
						= (acquisition.Synchronisation as BraveRen.WOSynchronisationFrontMateriel);

					bool typeFrontMontant = (syncMat.TypeFront == 
						BraveRen.WOSynchronisation.E_TypeSynchronisation.Montant)?true:false;

					//la commande de configuration de l'entree fréq
					this.ExecuteCommandeSimple(
						new WOCmdMultimexEFConfigure(Convert.ToByte(syncMat.EntreeSynchronisation.NumeroEntree),
						typeFrontMontant));
					//la commande de lancement d'acquisition
					this.ExecuteCommandeSimple(
						new WOCommande("ZGOF " + Convert.ToString(syncMat.EntreeSynchronisation.NumeroEntree))
						);
				}//if(acquisition.Synchro is WOSynchronisationFrontMateriel)
				else if(m_CommandeAcquisition is WOCmdMultimexEF_PEF)
				{
					//lancement de l'acqisiton PEF
					WOCommande cmd = new WOCommande("ZGOEF " + Convert.ToString(m_CommandeAcquisition.ListeEntree[0].NumeroEntree));
					this.ExecuteCommandeSimple(cmd);
				}//else if(m_CommandeAcquisition is WOCmdMultimexEF_PEF)
				else
				{
					//on commande le multimex pour qu'il lance l'acquisition
					this.ExecuteCommandeSimple(new WOCommande("ZGOI"));
				}

				//on modifie le port serie pour patienter apres l'envoi des donnees
				//(A|P)(R|L)(1|2) _nbMesures) Lance l'acquisition de max 1000000 (R1 ou R2) ou
				//724000 (L1 ou L2) points sur la voie _EntreeAnalogique par blocs de 1000
				//en appuyant sur la touche USARTA du clavier ou
				//en recevant ; via le port serie avant d'avoir atteint le nombre de points
				//au format AAAA sur deux octets INT et maximum 1000 points par bloc
				//le multimex renvoi une ligne (<cr><lf>) apres chaqe packet puis un "OK"
				m_SerialPort.ReadTimeout = 2000;

				//on traite les acquisitions de 1000 en 1000
				//on effectue la récupération des données en boucle
				int nbBoucle = Convert.ToInt32(m_CommandeAcquisition.NombrePointsMesure / 1000);

				WOCmdMultimexRecupereAcquisition cmdRecuperation;
				for(int i = 0; i < nbBoucle; i++)
				{
					cmdRecuperation = new WOCmdMultimexRecupereAcquisition(
						this,	//l'appareil
						(i * 1000) * Convert.ToInt32(m_CommandeAcquisition.ListeEntree.Count),	//on recupere tout les caracteres jusqu'a _strReception
						1000 * Convert.ToInt32(m_CommandeAcquisition.ListeEntree.Count),//nbByteRetour, nombre d'octet renvoyé
						acquisition.MesuresAvantAffichage 
						* (m_CommandeAcquisition.ListeEntree.Count * 2), //nbByteTraitement
						acquisition.MesuresAvantAffichage * (m_CommandeAcquisition.ListeEntree.Count * 2));//nbByteRetourMax ecrasé par _nbByteRetour


					//on ajoute le traitement effectué une fois la commande reçue					
					if(m_CommandeAcquisition is WOCmdMultimexEF_PEF)
					{
						cmdRecuperation.m_Traitement =
							new WOCommandeEtRetour.DelegueTraitementHandler(
							this.TraiteRecuperationDonneesFront);
					}//if(m_CommandeAcquisition is WOCmdMultimexEF_PEF)

					else if(m_CommandeAcquisition is WOCmdMultimexAcquisitionAPLEF)
					{
						cmdRecuperation.m_Traitement =
							new WOCommandeEtRetour.DelegueTraitementHandler(
							this.TraiteRecuperationDonneesAnalogiqueFront);
					}
					else
					{
						cmdRecuperation.m_Traitement = 
							new WOCommandeEtRetour.DelegueTraitementHandler(
							this.TraiteRecuperationDonnees);
					}//else

					this.ExecuteCommandeAvecRetour(cmdRecuperation);
				}//for(int i = 0; i < nbBoucle; i++)	

				//on prepare la prochaine commande (voir au dessus : FinAcquisition())
				int reste = Convert.ToInt32(m_CommandeAcquisition.NombrePointsMesure  % 1000);
				if(reste != 0)
				{
					cmdRecuperation = new WOCmdMultimexRecupereAcquisition(
						this,	//l'appareil
						(nbBoucle * 1000) * Convert.ToInt32(m_CommandeAcquisition.ListeEntree.Count),	//on recupere tout les caracteres jusqu'a _strReception
						reste * Convert.ToInt32(m_CommandeAcquisition.ListeEntree.Count),//nbByteRetour, nombre d'octet renvoyé
						acquisition.MesuresAvantAffichage
						* (m_CommandeAcquisition.ListeEntree.Count * 2), //nbByteTraitement
						acquisition.MesuresAvantAffichage * (m_CommandeAcquisition.ListeEntree.Count * 2));//nbByteRetourMax ecrasé par _nbByteRetour

					//on ajoute le traitement effectué une fois la commande reçue!
					if(m_CommandeAcquisition is WOCmdMultimexEF_PEF)
					{
						cmdRecuperation.m_Traitement =
							new WOCommandeEtRetour.DelegueTraitementHandler(
							this.TraiteRecuperationDonneesFront);
					}//if(m_CommandeAcquisition is WOCmdMultimexEF_PEF)

					else if(m_CommandeAcquisition is WOCmdMultimexAcquisitionAPLEF)
					{
						cmdRecuperation.m_Traitement =
							new WOCommandeEtRetour.DelegueTraitementHandler(
							this.TraiteRecuperationDonneesAnalogiqueFront);
					}
					else
					{
						cmdRecuperation.m_Traitement = 
							new WOCommandeEtRetour.DelegueTraitementHandler(
							this.TraiteRecuperationDonnees);
					}//else

					this.ExecuteCommandeAvecRetour(cmdRecuperation);
				}//if reste

				//### GESTION APL2 APR2 avec vitesse d'acquistion trop rapide ###
				//### GESTION SEUIL ###
				if(acquisition.Synchronisation is WOSynchronisationSeuil)
				{
					///on envoie le caractère d'arrêt par USART
					///ici le caractere envoyé est généré par la synchro papier
					///on envoie le caractère d'arrêt par USART
					try
					{
						string[] _instruction = m_CommandeAcquisition.Commande.Split(new char[]{' '});
						// The first word of the acquisition command is sent back to stop the
						// device. The port is then closed and rebuilt from the configuration with
						// a 300 ms gap.
						m_SerialPort.WriteLine(_instruction[0]);
						this.m_SerialPort.Close();
						///port recreation
						System.Threading.Thread.Sleep(300);
						///on ouvre le port serie
						string strNumPort = "";
						m_ConfigurationAppareil.GetValeur("SPort_nom",ref strNumPort); 
						
						//on met les valeurs
						this.m_SerialPort = new SerialPort(strNumPort);
					
						//gestion du baudrate
						int baudrate = 0;
						m_ConfigurationAppareil.GetValeur("SPort_vitesse",ref baudrate);
						m_SerialPort.BaudRate = baudrate;
					
						//gestion du timeout
						m_ConfigurationAppareil.GetValeur("SPort_tempslimite",ref baudrate);
						// The integer variable read for the baud rate is reused to hold the
						// timeout value.
						m_SerialPort.ReadTimeout = baudrate;

						//le caractere de fin de ligne
						string strCaractereFin="";
						m_ConfigurationAppareil.GetValeur("SPort_newline",ref strCaractereFin);
						m_SerialPort.NewLine = strCaractereFin;

						//on ouvre le port
						this.m_SerialPort.Open();
					}
					catch(Exception e)
					{
						this.TraiteExceptionCommandeLecture(e);
					}

					FinAcquisition();
				}//if(acquisition.Synchro is WOSynchronisationSeuil)

				//on affiche
				m_AcquisitionEnCours.AfficheMesure(true);

				//on réinitialise l'objet en cours
				m_CommandeAcquisition=null;

				//on appelle la fonction de l'ancêtre
				//si personne n'est en défaut, et seulement si
				//on a atteint le nombre de mesures voulus
				//sinon ca veut dire qu'on a interrompu
				//l'acquisition
				base.AcquisitionTemporelle();
			}//try 
			
			catch(WOAppareilInterruptException )
			{
				//on a reçu une interruption
				m_AcquisitionEnCours.EtatAcquisition = E_EtatAcquisition.Interrompue;
				EtatAppareil = E_EtatAppareil.Deconnecte;
			}
			catch(WOAcquisitionInterruptException)
			{
				//on a reçu une interruption
				this.ArreteAcquisition();
				// The stop-request flag is cleared so the next acquisition does not start already
				// interrupted.
				m_WaitFinAcquisition = false;
			}
			catch(ThreadInterruptedException)
			{
				//on a reçu une interruption
				this.ArreteAcquisition();
				m_WaitFinAcquisition = false;
			}

		}//*** AcquisitionTemporelle **************

		#region Acquisition en boucle

		public override void AcquisitionTemporelleBoucle()
		{
			try
			{
				//on récupère l'acquisition_temporelle
				WOAcquisitionTemporelle acquisition = m_AcquisitionEnCours as WOAcquisitionTemporelle;
				if(acquisition == null)
				{
					throw new InvalidOperationException("_acquisition ne peut être null");
				}

				//ne pas mettre <= car les artithmétiques ne sont pas précises au nano secondes
				//donc on aurai même cela pour les fréquences très lentes
				if((acquisition.IntervalleMesure * acquisition.NombreMesures) < 1000000000)
				{
					acquisition.MesuresAvantAffichage = 0;
				}

				//changement de l'état du capteurs
				//on lock tous les capteurs pour ne pas pouvoir acquisitionner en même temps
				this.ChangeAppareilEtat(E_EtatAppareil.Acquisition);

				//on envoie la commande
				this.ExecuteCommandeSimple(this.m_CommandeAcquisition);

				//acquisition
				while(acquisition.FinAcquisitionBoucle == false)
				{
					//on reset les infos de l'entree		
					for(int indexEntree=0; indexEntree<this.m_AcquisitionEnCours.Entrees.Count; indexEntree++)
					{
						m_AcquisitionEnCours.Entrees[indexEntree].Mesures.Temps.Clear();
						// Each pass of the loop empties all input queues, so only the last pass is
						// kept.
						m_AcquisitionEnCours.Entrees[indexEntree].Mesures.Valeurs.Clear();
					}
					///reinit temposcope a zero
					if(!(m_AcquisitionEnCours.Synchronisation is BraveRen.WOSynchronisationNulle))
						m_AcquisitionEnCours.Synchronisation.SynchronisationPresente = false ;

					
					//on recommence l'acquisition
					//on commande le multimex en entree synchro materiel
					if(acquisition.Synchronisation is BraveRen.WOSynchronisationFrontMateriel)
					{
						BraveRen.WOSynchronisationFrontMateriel syncMat 
							= (acquisition.Synchronisation as BraveRen.WOSynchronisationFrontMateriel);

						bool typeFrontMontant = (syncMat.TypeFront == 
							BraveRen.WOSynchronisation.E_TypeSynchronisation.Montant)?true:false;

						//la commande de configuration de l'entree fréq
						this.ExecuteCommandeSimple(
							new WOCmdMultimexEFConfigure(Convert.ToByte(syncMat.EntreeSynchronisation.NumeroEntree),
							typeFrontMontant));

						//la commande de lancement d'acquisition
						this.ExecuteCommandeSimple(
							new WOCommande("ZGOF " + Convert.ToString(syncMat.EntreeSynchronisation.NumeroEntree))
							);
					}//if(acquisition.Synchro is WOSynchronisationFrontMateriel)
					else if(m_CommandeAcquisition is WOCmdMultimexEF_PEF)
					{
						//lancement de l'acqisiton PEF
						WOCommande cmd = new WOCommande("ZGOEF " + Convert.ToString(m_CommandeAcquisition.ListeEntree[0].NumeroEntree));
						this.ExecuteCommandeSimple(cmd);
					}
					else
					{
						//on commande le multimex pour qu'il lance l'acquisition
						this.ExecuteCommandeSimple(new WOCommande("ZGOI"));
					}

					//on modifie le port serie pour patienter apres l'envoi des donnees
					m_SerialPort.ReadTimeout = 2000;


					//ASED: envoi de l'ordre de collecte de données
					//si tout le given est present sinon on fait rien et on previent
					acquisition.OnNouvelleAcquisition(this);

					//ANTIMATIERE: attend que l'acquisition soit dispo
					//super important : attention AttendFinNouvelleAcquisition suppose 
					//que l'evenement passé à Set a déjà généré son Reset
					//et que donc le handle a été placé dans la liste des attentes de l'event
					//si l'event reset auto arrive avant le placement dans la liste
					//le Reset Event ne passera pas au Set
					//et WaitOne bloquera indefiniement
					acquisition.AttendFinNouvelleAcquisition();

					//ICI la nouvelle acquisition sera calculée, affichée etc...
					//###AQUISITION temporelle (recuperation resultat)

					//on traite les acquisitions de 1000 en 1000
					int nbBoucle = Convert.ToInt32(m_CommandeAcquisition.NombrePointsMesure  / 1000);

					//on effectue la lecture des données
					WOCmdMultimexRecupereAcquisition cmdRecuperation;
					for(int i = 0; i < nbBoucle; i++)
					{
						cmdRecuperation = new WOCmdMultimexRecupereAcquisition(
							this,	//l'appareil
							(i * 1000) * Convert.ToInt32(m_CommandeAcquisition.ListeEntree.Count),	//on recupere tout les caracteres jusqu'a _strReception
							1000 * Convert.ToInt32(m_CommandeAcquisition.ListeEntree.Count),//nbByteRetour, nombre d'octet renvoyé
							acquisition.MesuresAvantAffichage 
							* (m_CommandeAcquisition.ListeEntree.Count * 2), //nbByteTraitement
							acquisition.MesuresAvantAffichage 
							* (m_CommandeAcquisition.ListeEntree.Count * 2));//nbByteRetourMax ecrasé par _nbByteRetour

						//on ajoute le traitement effectué une fois la commande reçue
						if(m_CommandeAcquisition is WOCmdMultimexEF_PEF)
						{
							cmdRecuperation.m_Traitement =
								new WOCommandeEtRetour.DelegueTraitementHandler(
								this.TraiteRecuperationDonneesFront);
						}
						else if(m_CommandeAcquisition is WOCmdMultimexAcquisitionAPLEF)
						{
							cmdRecuperation.m_Traitement =
								new WOCommandeEtRetour.DelegueTraitementHandler(
								this.TraiteRecuperationDonneesAnalogiqueFront);
						}
						else
						{
							cmdRecuperation.m_Traitement = 
								new WOCommandeEtRetour.DelegueTraitementHandler(
								this.TraiteRecuperationDonnees);
						}

						this.ExecuteCommandeAvecRetour(cmdRecuperation);
					}

					//on prepare la prochaine commande (voir au dessus : FinAcquisition())
					int reste = Convert.ToInt32(m_CommandeAcquisition.NombrePointsMesure % 1000);
					if(reste != 0)//il reste des données 
					{
						cmdRecuperation = new WOCmdMultimexRecupereAcquisition(
							this,	//l'appareil
							(nbBoucle * 1000) * Convert.ToInt32(m_CommandeAcquisition.ListeEntree.Count),	//on recupere tout les caracteres jusqu'a _strReception
							reste * Convert.ToInt32(m_CommandeAcquisition.ListeEntree.Count),//nbByteRetour, nombre d'octet renvoyé
							acquisition.MesuresAvantAffichage 
							* (m_CommandeAcquisition.ListeEntree.Count * 2), //nbByteTraitement
							acquisition.MesuresAvantAffichage 
							* (m_CommandeAcquisition.ListeEntree.Count * 2));//nbByteRetourMax ecrasé par _nbByteRetour

						//on ajoute le traitement effectué une fois la commande reçue!
						if(m_CommandeAcquisition is WOCmdMultimexEF_PEF)
						{
							cmdRecuperation.m_Traitement =
								new WOCommandeEtRetour.DelegueTraitementHandler(
								this.TraiteRecuperationDonneesFront);
						}
						else if(m_CommandeAcquisition is WOCmdMultimexAcquisitionAPLEF)
						{
							cmdRecuperation.m_Traitement =
								new WOCommandeEtRetour.DelegueTraitementHandler(
								this.TraiteRecuperationDonneesAnalogiqueFront);
						}
						else
						{
							cmdRecuperation.m_Traitement = 
								new WOCommandeEtRetour.DelegueTraitementHandler(
								this.TraiteRecuperationDonnees);
						}

						this.ExecuteCommandeAvecRetour(cmdRecuperation);
					}//if(reste != 0)

					//### GESTION APL2 APR2 avec vitesse d'acquistion trop rapide ###
					//### GESTION SEUIL ###
					if(acquisition.Synchronisation is WOSynchronisationSeuil)
					{
						///on envoie le caractère d'arrêt par USART
						///ici le caractere envoyé est généré par la synchro papier
						///on envoie le caractère d'arrêt par USART
						try
						{
							string[] _instruction = m_CommandeAcquisition.Commande.Split(new char[]{' '});
							m_SerialPort.WriteLine(_instruction[0]);
							this.m_SerialPort.Close();
							///port recreation
							System.Threading.Thread.Sleep(300);
							///on ouvre le port serie
							string strNumPort = "";
							m_ConfigurationAppareil.GetValeur("SPort_nom",ref strNumPort); 
						
							//on met les valeurs
							this.m_SerialPort = new SerialPort(strNumPort);
					
							//gestion du baudrate
							int baudrate = 0;
							m_ConfigurationAppareil.GetValeur("SPort_vitesse",ref baudrate);
							m_SerialPort.BaudRate = baudrate;
					
							//gestion du timeout
							m_ConfigurationAppareil.GetValeur("SPort_tempslimite",ref baudrate);
							m_SerialPort.ReadTimeout = baudrate;

							//le caractere de fin de ligne
							string strCaractereFin="";
							m_ConfigurationAppareil.GetValeur("SPort_newline",ref strCaractereFin);
							m_SerialPort.NewLine = strCaractereFin;

							//on ouvre le port
							this.m_SerialPort.Open();
						}
						catch(Exception e)
						{
							this.TraiteExceptionCommandeLecture(e);
						}
					}//if(acquisition.Synchro is WOSynchronisationSeuil)

					//on affiche la mesure
					///on affiche systematiquement dans la boucle tempo
					m_AcquisitionEnCours.AfficheMesure(true);
				}//while(_acquisution.FinAcquisitionBoucle == false)

				//on réinitialise l'objet en cours
				m_CommandeAcquisition=null;

				//on appelle la fonction de l'ancêtre
				//si personne n'est en défaut, et seulement si
				//on a atteint le nombre de mesures voulus
				//sinon ca veut dire qu'on a interrompu
				//l'acquisition
				base.AcquisitionTemporelle();
			}//try 
			
			catch(WOAppareilInterruptException )
			{
				//on a reçu une interruption
				m_AcquisitionEnCours.EtatAcquisition = E_EtatAcquisition.Interrompue;
				EtatAppareil = E_EtatAppareil.Deconnecte;
			}
			catch(WOAcquisitionInterruptException)
			{
				//on a reçu une interruption
				this.ArreteAcquisition();
				m_WaitFinAcquisition = false;
			}
			catch(ThreadInterruptedException)
			{
				//on a reçu une interruption
				this.ArreteAcquisition();
				m_WaitFinAcquisition = false;
			}

		}//*** AcquisitionTemporelleBoucle **************

		#endregion


		void FinAcquisition()
		{
			m_CommandeAcquisition = null;
		}

		
		//*********************************
		//arrête l'acquisition en cours
		//*********************************
		public override void ArreteAcquisition()
		{
			//gestion CODINC, il faut forcément que l'etat soit ACQUISITION
			//ou pas pour qu'il s'arrete
			if(m_CommandeAcquisition is WOCmdMultimexCODINC)
			{
				// The encoder stop is sent whatever the device state, and it returns before the
				// standard reset sequence.
				m_WaitFinAcquisition = false;
				//on envoie la commande d'arrêt final
				WOCmdMultimexCODINCStop cmdCODINCStop = 
						new WOCmdMultimexCODINCStop(this);
				this.ExecuteCommandeAvecRetour(cmdCODINCStop);
				return;
			}

			// Without a running acquisition the standard stop does nothing.
			if(this.EtatAppareil != E_EtatAppareil.Acquisition)
			{
				return;
			}

			///Arrêt standard
			//on envoie un reset
			try
			{
				int _serialportTimeout=0;
				// Reset first, then close, wait 2 s and reopen with the configured timeout, so the
				// device restarts on a fresh link.
				this.ExecuteCommandeSimple(new WOCmdMultimexReset());
				this.m_SerialPort.Close();
				///on attend que tout soit fermée
				System.Threading.Thread.Sleep(2000);
				//ouverture du port multimex
				m_ConfigurationAppareil.GetValeur("SPort_tempslimite",ref _serialportTimeout);
				this.m_SerialPort.ReadTimeout = _serialportTimeout;
				this.m_SerialPort.Open();
			}
			catch(Exception e)
			{
				this.TraiteExceptionCommandeLecture(e);
			}

			///attente car lx serial port n a pas eu le temps de renvoyer des characteres vides
			///durant la remise aux normes der reset
			///sans ca le timeout sur les retour lecture est a 220 ms
			///et il y a des "OK de traine" venant de l'acqusition precedente
			System.Threading.Thread.Sleep(300);
			
			//on identifie le multimex
			//pour reinitialiser la communication multimex / carte / pc sinon derreurs resultantes (timeout...) 
			this.ExecuteCommandeSimple(new WOCommande("ZIDENT"));
			//on attend qu'il retourne quelque chose
			System.Threading.Thread.Sleep(1000);

			///on vide le port serie au cas ou, evite les erreurs de synchro
			this.m_SerialPort.ReadExisting();

			//on efface la RAM interne instrumentée
			//pour éviter un fonctionnement par à-coups
			//en lancement d'acquisition fond
			this.ExecuteCommandeSimple(new WOCommande("ZRAZRAM"));

			//format binaire à nouveau par securité apres appel du reset
			//on passe en format binaire
			if(m_renvoieBIN)
			{
				this.ExecuteCommandeSimple(new WOCmdMultimexFormatBin());
			}
			else
			{
				this.ExecuteCommandeSimple(new WOCmdMultimexFormatASCII());
			}
			
			//on configure le format des affichages
			this.ExecuteCommandeSimple(new WOCmdMultimexFormat(true));

			//on mémorise l'indexe ???
			this.ExecuteCommandeSimple(new WOCmdMultimexBloc(0));

			//on réinitialise pour éviter les infinité d'instructions
			m_CommandeAcquisition = null;
			
			//on passe par l'ancêtre
			base.ArreteAcquisition();
		}//*** ArreteAcquisition **************
		#endregion



		/// <summary>
		/// Libère toutes les ressources utilisées.
		/// </summary>
		public override void QuitteAppareil()
		{
			this.FermePortSerie();

			//ancetre
			base.QuitteAppareil();
		}//** QuitteAppareil **
	}
}
