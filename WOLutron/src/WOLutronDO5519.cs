using System;
using System.IO.Ports;

using BraveRen;
using WORS232Station;
using WOSerialPort;

namespace WOLutron
{
	/// <summary>
	/// Cette classe représente l'Oxymètre Lutron DO5519.
	/// </summary>
	public class WOLutronDO5519: WORS232WinStationClass
	{
		/// <summary>
		/// Le nombre de millisecondes écoulées quand on a recu un caractère.
		/// </summary>
		private int m_ItSansDonnees = 0;
		/// <summary>
		/// Les données recues avant la fin de la lecture du buffer.
		/// </summary>
		private string m_DonneesRecues = "";
		
		/// <summary>
		///  En entrée nous aurons deux capteurs (oxymètre et thermomètre), en sortie rien.
		/// </summary>
		public WOLutronDO5519():base("LUTRONDO5519","LUTRON", false)	{
			// Two channels: slot 0 holds the oxygen probe and slot 1 the thermometer. Both stay
			// null until a frame for that channel arrives.
			AcquisitionTemporellePossible = true;
			m_ConfigurationAppareil.SetValeur("Station_nombrecapteur", 2);
			
			EtatAppareil = E_EtatAppareil.AttenteConnexion;

			// The slot keys must exist up front, because the frame handler and the acquisition
			// loops index m_Capteurs[0] and m_Capteurs[1] directly.
			m_Capteurs = new System.Collections.Generic.Dictionary<byte, BraveRen.BraveRenCapteurStation>();
			m_Capteurs.Add(0, null);
			m_Capteurs.Add(1, null);
			m_ArreteDetection = false;
		}

		/// <summary>
		/// On surdéfinit juste le process d'initialisation. On appelle le mécanisme général avant de faire quoi que ce soit d'autre.
		/// Ensuite, on peut toujours modifier les paramètres du port Com comme on veut (sauf le protocol de synchro)
		/// </summary>
		public override void InitialiseAppareil() {
			// On appelle le point d'entrée de base de l'initialisation
			DetecteAppareil();
			// Detection ends in DECONNECTE only when it was stopped or the port list could not be
			// read. In that case the base initialisation is skipped and the state stays
			// disconnected.
			if (EtatAppareil == E_EtatAppareil.Deconnecte) return;
			
           	base.InitialiseAppareil();
			// Le délai sans donnée part de l'ouverture du port
			m_ItSansDonnees = Environment.TickCount;
          
			EtatAppareil = E_EtatAppareil.OK;
		}

		/// <summary>
		/// On surcharge juste DetecteAppareil. 
		/// Cette détection ne peut fonctionner que si il est connecté sur un port COM, pas sur un port sériel JlabWin.
		/// </summary>
		public override void DetecteAppareil() {	
			// Free ports are rescanned until one yields a valid frame or m_ArreteDetection is set.
			// This can block for a long time when no meter is plugged in.
			while (!m_ArreteDetection) {
				// On commence par récupérer les ports séries du système
				string[] listePorts;
				try {
					listePorts = System.IO.Ports.SerialPort.GetPortNames();
				}
				catch (Exception) {
					return;
				}
				
				// Pour chaque port série en parcourant tous les appareils déjà créés
				foreach (string port in listePorts) {
					// Ports already owned by another device are never opened, so detection cannot
					// steal a port in use.
					if (WOGestionnaireAppareil.Instance.IsPortComUtilise(port) == false) {
						using (SerialPort serie = new SerialPort()) {
							// On ouvre le port en question et on regarde si on peut recevoir quelque chose
							string recu = "";
							try {
								// On met les paramètres de configuration par défaut sur le port COM.
								serie.PortName = port;
								serie.BaudRate = 9600;
								serie.ReadTimeout = 4000;	// Le délai de détection d'un appareil est le timeout de lecture
								serie.DataBits = 8;
								serie.NewLine = Convert.ToString('\r');
								
								// On essaie d'ouvrir le port COM
								try {
									serie.Open();
								}
								catch (Exception) {
									continue; // Passe au port suivant
								}
								if (serie.IsOpen == false) continue;
								
								// Si on peut ouvrir le port COM, on regarde si on reçoit quelque chose
								try {
									// The port is opened at an arbitrary point in the stream, so
									// the first line may be a partial frame and is discarded.
									recu = serie.ReadLine();	// Premiere ligne poubelle
									recu = serie.ReadLine();	// Deuxieme qu'on peut vérifier
									
									// Le message doit faire exactement 15 caractères pour etre valide
									if (recu.Length != 15) continue;
									// Only lines whose second character is '4' are accepted.
									if (recu[1] != '4') continue;
									
									// Characters 3 and 4 hold the probe id. Any other id moves on
									// to the next port.
									string id_sonde = recu.Substring(3,2);	// Les seuls ids sont 01, 02, 06, 07
									if (id_sonde != "01" && id_sonde != "02" && id_sonde != "06" && id_sonde != "07") continue;
									
									SetNomPort(port);	// On détecté la station
									serie.Close();
									return;				// Sortie de la boucle de détection
								}
								catch (Exception) {
									serie.Close(); // On ferme le port en cas d'erreur lors de la réception
								}
								serie.Close();
							}
							catch (Exception) {};	// Rien à faire. Le port n'existe pas.
						} // Fin du using
					}
				}
			}
			// Reached only when m_ArreteDetection is set, since every successful match returns
			// earlier.
			EtatAppareil = E_EtatAppareil.Deconnecte;	// On ne doit jamais sortir de cette boucle
		}
		
		/// <summary>
		/// Méthode appelée sur l'événement d'arrivée de données, afin de traiter les trames pour
		/// rafraichir les capteurs.
		/// </summary>
		protected void EventDonneesRecues(object _sender, SerialDataReceivedEventArgs _args) {
			string resultat;
			
			// On lit les données du buffer et on les traite
			try {
				resultat = m_SerialPort.ReadExisting();
			}
			catch(Exception) {
				EtatAppareil = E_EtatAppareil.Deconnecte;
				return;
			}
			
			// Si on a pas de donnee, on compte le nombre de millisecondes d'attente
			if (resultat == "") {
				// TickCount is in milliseconds, so this is more than 3 s since the last non-empty
				// read. Example: last data at 10000, now 13500 gives 3.5 s, so the meter is marked
				// disconnected.
				if ((Environment.TickCount - m_ItSansDonnees) / 1000.0 > 3)	// Event toujours appelé, même après expiration du timeout
					EtatAppareil = E_EtatAppareil.Deconnecte;	// time-out
				return;
			}
			
			// reset du compteur
			m_ItSansDonnees = Environment.TickCount;
			
			// Lecture caractere par caractere
			for(int i = 0; i < resultat.Length; i++) {
				// The '\x02' byte closes a frame. Everything between two of these bytes is
				// accumulated, and a frame may span several reads.
				if (resultat[i] != '\x02')
					m_DonneesRecues += resultat[i];
				else { // On traie les messages au caractère de fin
					// Only 15-character frames are decoded. Shorter or longer ones are dropped by
					// the reset below.
					if (m_DonneesRecues.Length == 15) {
						// Le message doit faire exactement 15 caractères pour etre valide
						// Le deuxième caractère correspond au numéro de voie : 1 ou 2 pour l'oxymetre
						if (m_DonneesRecues[1] == '1') {
							// Characters 2 and 3 hold the probe id. Id 06 selects air mode and id
							// 07 selects dissolved mode.
							byte id_sonde = Convert.ToByte(m_DonneesRecues.Substring(2,2));
							// Si le capteur n'existe pas on le crée
							if (m_Capteurs[0] == null) {
								// La conformité est acquise lors de la phase de détection. La première sonde est un oxymètre
								WOLutronOxymetre oxy = new WOLutronOxymetre(this);
								m_Capteurs[0] = oxy; 
								if (id_sonde == 06) oxy.ChangeTypeOxymetre(WOLutronOxymetre.E_TypeOxymetre.AIR);
								m_Capteurs[0] = oxy; 
								OnNouveauCapteur(m_Capteurs[0]);
							}
							// Sion change le type de capteur
							else {
								// The unit is rebuilt only when the current Grandeur does not
								// match the id, so repeated frames leave the input untouched.
								if (id_sonde == 07 && m_Capteurs[0].Entrees[0].Grandeur is WOGArbitraire)
									((WOLutronOxymetre)m_Capteurs[0]).ChangeTypeOxymetre(WOLutronOxymetre.E_TypeOxymetre.DISSOUS);
								else if (id_sonde == 06 && m_Capteurs[0].Entrees[0].Grandeur is WOGConcentration)
									((WOLutronOxymetre)m_Capteurs[0]).ChangeTypeOxymetre(WOLutronOxymetre.E_TypeOxymetre.AIR);
							}
							
							// On decode la valeur
							id_sonde = Convert.ToByte(m_DonneesRecues.Substring(5,1));
							// Character 5 gives the number of decimals and characters 6 to 13 the
							// digits. Example: "00001234" with 2 gives 12.34. Unparsable digits
							// give 0.
							double valeur_brute = 0;
							try {
								valeur_brute = Convert.ToDouble(m_DonneesRecues.Substring(6,8));
							} catch (Exception)	{
								valeur_brute = 0;
							}
							// Any decimal count other than 1, 2 or 3 leaves the value unscaled.
							switch (id_sonde)
							{
								case 1:			// dizieme
									valeur_brute /= 1e1;
									break;
								case 2:			// centieme
									valeur_brute /= 1e2;
									break;
								case 3: 		// milieme
									valeur_brute /= 1e3;
									break;
							}

							// On met la conversion à l'unit
							(m_Capteurs[0]).Entrees[0].TraiteLecture(
								(m_Capteurs[0]).Entrees[0].Grandeur.RetourneValeurFondamentale(valeur_brute));
						}
						// Donnee thermometre
						else 	if (m_DonneesRecues[1] == '2') {
							// Channel 2 carries the temperature. The probe id is parsed but does
							// not change the sensor type.
							byte id_sonde = Convert.ToByte(m_DonneesRecues.Substring(2,2));
							// Si le capteur n'existe pas on le crée
							if (m_Capteurs[1] == null) {
								// La conformité est acquise lors de la phase de détection. 
								WOLutronThermometre therm = new WOLutronThermometre(this);
								m_Capteurs[1] = therm; 
								OnNouveauCapteur(m_Capteurs[1]);
							}

							
							// On decode la valeur
							id_sonde = Convert.ToByte(m_DonneesRecues.Substring(5,1));
							double valeur_brute = 0;
							try {
								valeur_brute = Convert.ToDouble(m_DonneesRecues.Substring(6,8));
							} catch (Exception)	{
								valeur_brute = 0;
							}
							switch (id_sonde)
							{
								case 1:			// dizieme
									valeur_brute /= 1e1;
									break;
								case 2:			// centieme
									valeur_brute /= 1e2;
									break;
								case 3: 		// milieme
									valeur_brute /= 1e3;
									break;
							}

							// On met la conversion à l'unit
							(m_Capteurs[1]).Entrees[0].TraiteLecture(
								(m_Capteurs[1]).Entrees[0].Grandeur.RetourneValeurFondamentale(valeur_brute));
						}
					}
					// The buffer is reset at every delimiter, whatever the frame length, so a bad
					// frame never pollutes the next one.
					m_DonneesRecues = "";	// Pour attendre la suite des données
				} // Fin du traîtement régulier
			} // fin du for
		}	// fin de la méthode
		
		/// <summary>
		/// On calcule la commande à envoyer à l'acquisition temporelle. 
		/// On vérifie la durée demandée et on mémorise l'acquisition en cours.
		/// </summary>
		public override void CalculeCommandeAcquisitionTemporelle(WOAcquisitionTemporelle _acquisition) {
			// On calcule la durée de la méthode temporelle
			// Si on a pas assez de temps on remonte une exception
			long duree_min = _acquisition.NombreMesures * _acquisition.IntervalleMesure / 1000000000; // en secondes
			// IntervalleMesure is in nanoseconds, so this is the total duration in seconds.
			// Example: 120 measures of 1e9 ns give 120 s. Durations of 30 to 90000 s are accepted.
			if (duree_min < 30 || duree_min > 90000) throw new WOExceptionValidationAcquisition(
				"Le durée de l'acquisition doit supérieure ou égale à 1 minute et ne dois pas excéder 24 heures");
			
			m_AcquisitionEnCours = _acquisition;
			// Every sample is displayed at once rather than batched.
			m_AcquisitionEnCours.MesuresAvantAffichage = 1;
		}
		  
		/// <summary>
		/// Acquisition temporelle réalisé en tme réel pour eviter l'inondation de données reçues.
		/// En effet on reçoit les données toutes les 1 à 2 secondes à cause du changement toutes les 83.3 ms sur l'écran.
		/// </summary>
		public override void AcquisitionTemporelle() {
			// The same duration in milliseconds, compared against TickCount.
			long duree = m_AcquisitionEnCours.NombreMesures * m_AcquisitionEnCours.IntervalleMesure / 1000000;	// en millisecondes
			long tempsDebut = Environment.TickCount;
			long tempsActuel = 0;
			bool mesureInclus = false;
			
			 // On remet à zéro le compteur de mesures effectuées
			m_AcquisitionEnCours.SetMesureEffectuees(this, 0);
			EtatAppareil = E_EtatAppareil.Acquisition;
			
			// On boucle jusqu'à la fin de l'acquisition
			try {
				// Ends when the duration has elapsed or when a stop is requested through
				// WaitFinAcquisition.
				while (Environment.TickCount - tempsDebut < duree && WaitFinAcquisition == false)
				{
					// On demande la mesure et on la met sur les différentes entrées où c'est demandé
					this.ReleveMesureEntree(null);
					mesureInclus = false;
					for (int k = 0; k < m_AcquisitionEnCours.Entrees.Count; k++)
					{
						// Elapsed time is truncated to whole seconds. Example: 2990 ms is stored
						// as 2.
						tempsActuel = Convert.ToInt64(Convert.ToDouble(Environment.TickCount - tempsDebut) / 1000);
						// On ajoute la mesure sur les entrées qui en ont fait la demande
						// On est obligé ici de regarde capteur par capteur car, une voie peut avoir plusieurs capteurs d'enregistrés
						if (m_Capteurs[0] != null && m_AcquisitionEnCours.Entrees[k] == m_Capteurs[0].Entrees[0]) {
							m_AcquisitionEnCours.Entrees[k].Mesures.Temps.Enqueue(tempsActuel);
							m_AcquisitionEnCours.Entrees[k].Mesures.Valeurs.Enqueue(
								m_Capteurs[0].Entrees[0].Lecture);
							mesureInclus = true;
						}
						if (m_Capteurs[1] != null && m_AcquisitionEnCours.Entrees[k] == m_Capteurs[1].Entrees[0]) {
							m_AcquisitionEnCours.Entrees[k].Mesures.Temps.Enqueue(tempsActuel);
							m_AcquisitionEnCours.Entrees[k].Mesures.Valeurs.Enqueue(
								m_Capteurs[1].Entrees[0].Lecture);
							mesureInclus = true;
						}
					}
					
					// On met le compteur de mesures à jour si au moins une mesure a été inclue
					if (mesureInclus)
						m_AcquisitionEnCours.SetMesureEffectuees(this, 1);
					// Shown even when no requested input matched the sensors.
					m_AcquisitionEnCours.AfficheMesure(true);				
					
					// On attend 980 ms pour avoir la mesure au début d'une seconde
					System.Threading.Thread.Sleep(980);
				}
			}
			catch(WOAcquisitionInterruptException) {}
			catch(WOAppareilInterruptException) {}
			// Called after normal completion and after either interruption alike.
			base.AcquisitionTemporelle();
		}
		
		/// <summary>
		/// On arrete l'acquisition en cours. 
		/// Si l'instrument n'est pas binaire on a rien à faire.
		/// </summary>
		public override void ArreteAcquisition() {
		}
		
		/// <summary>
		/// On surdéfinit juste l'acquisition de fond,
		/// dans le cas où on ne fait pas tourner l'appareil en permanence.
		/// </summary>
		public override void AcquisitionFond() {
			// Reads the pending serial data first, so the displayed values are the freshest
			// decoded ones.
			this.ReleveMesureEntree(null);
			// On met les valeurs brutes d'abord sur l'oxymètre puis sur la température.
			if (m_Capteurs[0] != null)
				m_Capteurs[0].Entrees[0].AfficheFond(m_Capteurs[0].Entrees[0]);
			if (m_Capteurs[1] != null)
				m_Capteurs[1].Entrees[0].AfficheFond(m_Capteurs[1].Entrees[0]);
			
		}

		/// <summary>
		/// On lit les mesures reçues de l'appareil.
		/// 
		/// Attention !!!!!
		/// Cette méthode remplace le delegate appelé et met à jour directement les sorties
		/// car il est impossible de passer plusieurs arguments. De plus, on est obligé
		/// de passer l'intervalle de mesure à la station dans le cas d'acquisition temporelle,
		/// alors qu'on peut déjà le calculer à ce moment grâce au delta t entre les deux appels.
		/// </summary>
		public override void ReleveMesureEntree(WOEntreeCapteur _entree) {
			// Polling path: the serial buffer is drained synchronously, with null event arguments.
			EventDonneesRecues(null,null);
		}
	}
}
