using System;
using System.IO.Ports;

using WOSerialPort;
using BraveRen;
using WORS232Station;

namespace WOLutron
{
	/// <summary>
	/// Cette classe représente l'instrument Lutron YK2001.
	/// En mesure pH, conductivité, et tous les paramètres suivants.
	/// </summary>
	public class WOLutronYK2001 : WORS232StationClass
	{
		/// <summary>
		/// Le nombre de lectures successives sans donnée reçue.
		/// </summary>
		private int  m_ItSansDonnees = 0;
		/// <summary>
		/// Les données recues avant la fin de la lecture du buffer.
		/// </summary>
		private string m_DonneesRecues = "";
		
		/// <summary>
		///  En entrée nous aurons seulement un capteur, en sortie rien.
		/// </summary>
		public WOLutronYK2001(): base("LUTRONYK2001","LUTRON",false) {
			// Single slot 0. pH, voltmeter or conductivity is chosen from the frames.
			AcquisitionTemporellePossible = false;
			m_ConfigurationAppareil.SetValeur("Station_nombrecapteur", 1);
			
			EtatAppareil = E_EtatAppareil.AttenteConnexion;

			m_Capteurs = new System.Collections.Generic.Dictionary<byte, BraveRen.BraveRenCapteurStation>();
			m_Capteurs.Add(0, null);
			m_ArreteDetection = false;
		}

		/// <summary>
		/// On surdéfinit juste le process d'initialisation. On appelle le mécanisme général avant de faire quoi que ce soit d'autre.
		/// Ensuite, on peut toujours modifier les paramètres du port Com comme on veut (sauf le protocol de synchro)
		/// </summary>
		public override void InitialiseAppareil() {
			// On appelle le point d'entrée de base de l'initialisation
			DetecteAppareil();
			// Base initialisation runs only when a port was found.
			if (EtatAppareil == E_EtatAppareil.Deconnecte) return;
			
            base.InitialiseAppareil();
			EtatAppareil = E_EtatAppareil.OK;
		}

		/// <summary>
		/// On surcharge juste DetecteAppareil. 
		/// Cette détection ne peut fonctionner que si il est connecté sur un port COM, pas sur un port sériel JlabWin.
		/// </summary>
		public override void DetecteAppareil() {	
			Console.WriteLine("Entre dans détection");
			while (!m_ArreteDetection) {
				// On commence par récupérer les ports séries du système
				string[] listePorts;
				try {
					// Ports are listed through WOSerialPortClass rather than SerialPort.
					listePorts = WOSerialPortClass.GetPortNames();
				}
				catch (Exception) {
					return;
				}
				
				// Pour chaque port série en parcourant tous les appareils déjà créés
				foreach (string port in listePorts) {
					if (WOGestionnaireAppareil.Instance.IsPortComUtilise(port) == false) {
						using (WOSerialPortClass serie = new WOSerialPortClass(port, 9600)) {
							// On ouvre le port en question et on regarde si on peut recevoir quelque chose
							string recu = "";
							try {
								// On met les paramètres de configuration par défaut sur le port COM.
								serie.ReadTimeout = 4000;	// Le délai de détection d'un appareil est le timeout de lecture
								serie.DataBits = 8;			// on met des données sur 8 bits pour le prendre en compte
								serie.NewLine = '\r';

								// On essaie d'ouvrir le port COM
								try {
									serie.Open();
								}
								catch (Exception) {
									continue; // Passe au port suivant
								}
								// A port that opened but reports offline is skipped.
								if (serie.Online == false) continue;
								
								// Si on peut ouvrir le port COM, on regarde si on reçoit quelque chose
								try {
									// The first line may be a partial frame and is discarded.
									recu = serie.ReadLine();	// Premiere ligne poubelle
									Console.WriteLine(recu);
									recu = serie.ReadLine();	// Deuxieme qu'on peut vérifier
									Console.WriteLine(recu);

									// Le message doit faire exactement 15 caractères pour etre valide
									if (recu.Length != 15) continue;
									// Ids 05, 18, 01, 02 and 14 are accepted at detection, but
									// only 5, 18 and 14 map to a sensor below.
									string id_sonde = recu.Substring(3,2);	// Les seuls ids sont 05, 18, 01, 02, 14
									if (id_sonde != "05" && id_sonde != "18"  && 						// PH et conductivité pour l'instant
									    id_sonde != "01" && id_sonde != "02"  && id_sonde != "14")         // salinité, total dissoit 
										continue;
									
									SetNomPort(port);	// On détecté la station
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
			// Reached only after detection was stopped.
			EtatAppareil = E_EtatAppareil.Deconnecte;	// On ne doit jamais sortir de cette boucle
		}
		
		/// <summary>
		/// Méthode appelée sur l'événement d'arrivée de données, afin de traiter les trames pour
		/// rafraichir les capteurs.
		/// </summary>
		protected void DonneesRecues() {
			string resultat;
			
			// On lit les données du buffer et on les traite
			try {
				resultat = m_SerialPort.ReadExisting();
			}
			catch(Exception) {
				EtatAppareil = E_EtatAppareil.Deconnecte;
				return;
			}
			
			// Si on a pas de donnee, on compte le nombre de lectures sans donnée
			if (resultat == "") {
				// Consecutive empty reads. The fourth marks the meter disconnected.
				m_ItSansDonnees++;
				if (m_ItSansDonnees > 3)
					EtatAppareil = E_EtatAppareil.Deconnecte;	// time-out
				return;
			}
			
			// reset du compteur
			m_ItSansDonnees = 0;
			
			// Lecture caractere par caractere
			for(int i = 0; i < resultat.Length; i++) {
				if (resultat[i] != '\x02')
					m_DonneesRecues += resultat[i];
				else { // On traie les messages au caractère de fin
					if (m_DonneesRecues.Length == 15) {	
						// Le message doit faire exactement 15 caractères pour etre valide
						// On récupère le numéro de voie : 1 ou 2 pour le YK2001
						// On ne prend que la ligne 1 pour l'instant
						if (m_DonneesRecues[1] != '1') {
							m_DonneesRecues = "";
							continue;
						}
						
						byte id_sonde = Convert.ToByte(m_DonneesRecues.Substring(2,2));
						// Ids with no sensor class leave the slot null and raise no event.
						if (m_Capteurs[0] == null) {
							switch (id_sonde) {
								case 5: m_Capteurs[0] = new WOLutronElectrodePH(this); break;
								case 18: m_Capteurs[0] = new WOLutronVoltmetre(this); break;
								case 14: m_Capteurs[0] = new WOLutronConductimetre(this); break;
							}
							if (m_Capteurs[0] != null)
								OnNouveauCapteur(m_Capteurs[0]);
						}
						// Sion change le type de capteur
						else {
							// Swaps remove the old sensor before announcing the new one.
							if (id_sonde == 05 && m_Capteurs[0] is WOLutronElectrodePH == false) {
								OnRetireCapteur(m_Capteurs[0]);
								m_Capteurs[0] = new WOLutronElectrodePH(this);
								OnNouveauCapteur(m_Capteurs[0]);
							}
							else if (id_sonde == 18 && m_Capteurs[0] is WOLutronVoltmetre == false) {
								OnRetireCapteur(m_Capteurs[0]);
								m_Capteurs[0] = new WOLutronVoltmetre(this);
								OnNouveauCapteur(m_Capteurs[0]);
							}
							else if (id_sonde == 14 && m_Capteurs[0] is WOLutronConductimetre == false) {
								OnRetireCapteur(m_Capteurs[0]);
								m_Capteurs[0] = new WOLutronConductimetre(this);
								OnNouveauCapteur(m_Capteurs[0]);
							}
						}
						
						// Aucun capteur connu pour cette sonde : on ignore le message
						if (m_Capteurs[0] == null) {
							m_DonneesRecues = "";
							continue;
						}
						
						// On decode la valeur
						id_sonde = Convert.ToByte(m_DonneesRecues.Substring(5,1));
						double valeur_brute = 0;
						try {
							// Characters 6 to 13 hold the digits and character 5 the decimal
							// count. Example: "00000725" with 2 gives 7.25.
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
						// Le caractère 4 donne la polarité : '1' pour une valeur négative
						if (m_DonneesRecues[4] == '1')
							valeur_brute = -valeur_brute;
						// Si on est en volt, on convertit les mV en V
						if (m_Capteurs[0].TypeCapteur == BraveRenCapteur.E_TypeCapteur.Autre) {
							// Voltmeter readings arrive in millivolts and are converted to volts.
							valeur_brute /= 1e3;
						}
						// La conductivité arrive en mS : on la met en S
						if (m_Capteurs[0] is WOLutronConductimetre)
							valeur_brute /= 1e3;
						// On met la conversion à l'unité
						m_Capteurs[0].Entrees[0].TraiteLecture(valeur_brute);
					}
					// Reset after every delimiter so that the next frame starts empty.
					m_DonneesRecues = "";	// Pour attendre la suite des données
				} // Fin du traîtement régulier
			} // fin du for
		}	// fin de la méthode
			
		/// <summary>
		/// On surdéfinit juste l'acquisition de fond,
		/// dans le cas où on ne fait pas tourner l'appareil en permanence.
		/// </summary>
		public override void AcquisitionFond() {
			this.ReleveMesureEntree(null);
			
			if (m_Capteurs[0] != null)
				m_Capteurs[0].Entrees[0].AfficheFond(m_Capteurs[0].Entrees[0]);			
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
			// Polling path: the buffer is drained synchronously.
			DonneesRecues();
		}	// fin de la méthode	
	}	// Fin de la classe
}
