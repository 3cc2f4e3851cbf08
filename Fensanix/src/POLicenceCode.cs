using System;
using System.IO;
using System.Windows.Forms;
namespace Fensanix
{
	/// <summary>
	/// Cette classe permet de gérer les codes de protection du logiciel.
	/// Un fichier appelé lim.dlk est stocké dans le système.
	/// </summary>
	internal class POLicenceCode
	{
		/// <summary>
		/// Licence key entered by the user, held as 20 base-36 characters: the first 10 are the
		/// source and the last 10 are the expected check value.
		/// </summary>
		private string m_strUserKey;

		/// <summary>
		/// Slots 1 to 10 hold the source characters and slots 11 to 20 the computed ones. Slot 0 is
		/// never filled by the key.
		/// </summary>
		private string[] m_s;
		/// <summary>
		/// Numeric codes for slots 1 to 10. Each code is 1 to 36, or 0 for an unknown character.
		/// </summary>
		private int[] m_n;
		private string m_strUserKeyLeft;
		private string m_strUserKeyRight;
		private string m_strCalculatedKey;



		/// <summary>
		/// Constructeur de la classe
		/// </summary>
		public POLicenceCode()
		{
			//Dimension des deux tableaux
			m_s = new string[21];
			m_n = new int[21];

			//Chaine de caractère correspondant au code v à taper manuellement avant la mise en route du lanceur
			m_strUserKey = "0";

			for(int i=0;i<21;i++)
				m_s[i] = "";
			for(int i=0;i<21;i++)
				m_n[i] = 0;

			m_strUserKeyLeft = "";
			m_strUserKeyRight = "";
			m_strCalculatedKey = "";
		}


		/// <summary>
		/// Définit la clé du logiciel
		/// </summary>
		/// <param name="s">Clé en cours</param>
		public void SetUserKey(string s)
		{
			// These calls must run in this order: split the key, convert it to codes, then keep
			// the right half. The key must be at least 10 characters long, or Substring throws.
			m_strUserKey = s;
			CutUserKeyInCaracters();
			SetCodesFromCaracters();
			SetUserPropositionForCalculatedString();
		}


		/// <summary>
		///	Lecture de la clé du logiciel dans le fichier lim.dlk
		/// </summary>
		public void LoadUserKey()
		{
			StreamReader f = null;
			string s = "";
			// The key file lives in the Windows system folder, so writing it usually needs
			// administrator rights.
			string sRep = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
			string fichier = System.IO.Path.Combine(sRep, ("lim.dlk"));
			try
			{		
				//récupère la clef utilisateur
				if(System.IO.File.Exists(fichier))
				{
					f = new StreamReader(fichier);
					s = f.ReadLine();

					// A line shorter than 2 characters counts as no key. The key becomes "0",
					// which IsUserKeyValid always rejects.
					if(s.Length < 2)
					{
						m_strUserKey = "0";
						SetUserPropositionForCalculatedString();
					}
					else
					{
						if(s.Length < 8)
							m_strUserKey = "0";
						else
						{
							m_strUserKey = s;
							CutUserKeyInCaracters();
							SetCodesFromCaracters();
						}
						// The right half is only taken when the key is exactly 20 characters long.
						// Otherwise the value from earlier is kept.
						SetUserPropositionForCalculatedString();
					}
				}
				else
				{
					m_strUserKey = "0";
					SetUserPropositionForCalculatedString();
				}

				if(f != null)
				{
					f.Close();
					f = null;
				}
			}
			catch(System.Exception)
			{
				// Any failure here, including a missing line in the file, only shows a message and
				// leaves the key in its previous state.
				MessageBox.Show("Erreur lors de la vérification de la licence.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(f != null)
				{
					f.Close();
					f = null;
				}
			}
		}


		/// <summary>
		/// Enregistrement de la clé du logiciel dans le fichier lim.dlk
		/// </summary>
		public bool SaveUserKey()
		{
			bool bRet = true;

			StreamWriter f = null;
			string sRep = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
			string fichier = System.IO.Path.Combine(sRep, ("lim.dlk"));
			try
			{		
				// This overwrites the file with a single line holding the whole key.
				f = new StreamWriter(fichier);
				f.WriteLine(m_strUserKey);
				f.Close();
				f = null;
			}
			catch(System.Exception)
			{
				bRet = false;
				MessageBox.Show("Erreur lors de l'enregistrement de la licence. Merci de refaire une tentative en éxécutant le logiciel en mode administrateur.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(f != null)
				{
					f.Close();
					f = null;
				}
			}


			return bRet;
		}


		/// <summary>
		/// Cette méthode analyse le code de vérification sKey
		/// Et définit la validité de la licence par rapport à la clé théorique du logiciel
		/// </summary>
		/// <param name="sKey">Chaine correspondant au code de vérification v de la licence vendue au client</param>
		/// <returns>retourne si la licence est valable ou non (true ou false)</returns>
		public bool IsUserKeyValid(string sKey)
		{
			bool bRet = false;

			//Si il y a moins de 2 caractères
			if(sKey.Length < 2)
				return false;
			if(m_strUserKey.Length < 2)
				return false;

			string s;
			int i, l;
			l = sKey.Length-1;


			//Pour chacun des caractères avec gestion du nombre d'itération i
			i = 0;
			while(i <= l)
			{
				s = "";
				s = sKey.Substring(i, 1);

				//Pour chacun des codes :
				//Selon le type de code utilisé, il y a donc une incrémentation du nombre d'itération i plus grande

				//I pour inverse -> Codes de les 5 premiers NIP inversés avec ceux des 5 seconds
				if(s == "I")
				{
					Inverse();
					i++;
				}
					//P pour Permutation -> Code des NIP i et j permutés
				else if(s == "P")
				{
					string uno = "";
					string dos = "";
					int a=0; 
					int b=0;

					//Cette partie correspond au 1er chiffre à modifier
					i++;
					//Si l'itération dépasse le nombre maximum de caractères, alors erreur
					if (i > l)
						return false;

					//Récupère le chiffre en question
					uno = sKey.Substring(i,1);
					//puis le converti en num au cas où il y ait une erreur
					try
					{
						// If the character after the letter is not a digit, the slot index stays
						// 0.
						a = System.Int32.Parse(uno);
					}
					catch(System.Exception)
					{
                        
					}
					//Cette partie correspond au 2nd chiffre à modifier
					i++;
					//Si l'itération dépasse le nombre maximum de caractères, alors erreur
					if (i > l)
						return false;
					//Récupère le chiffre en question
					dos = sKey.Substring(i,1);
					//puis le converti en num au cas où il y ait une erreur
					try
					{
						b = System.Int32.Parse(dos);
					}
					catch(System.Exception)
					{
                        
					}
					i++;

					Permute(a,b);

				}
					//D pour Décalage -> Code de n où n+nbDecal
				else if(s == "D")
				{
					string uno = "";
					string dos = "";
					int k = 0; 
					int nbDecal=0;

					//Cette partie correspond au chiffre à modifier
					i++;
					//Si l'itération dépasse le nombre maximum de caractères, alors erreur
					if (i > l)
						return false;
					//Récupère le chiffre en question
					uno = sKey.Substring(i,1);
					//puis le converti en num au cas où il y ait une erreur
					try
					{
						k = System.Int32.Parse(uno);
					}
					catch(System.Exception)
					{
                        
					}
					//Cette partie correspond au double chiffre à utilisé comme décalement

					//Si l'itération dépasse le nombre maximum de caractères, alors erreur
					if (i+2 > l)
						return false;
					//On passe au caractère suivant
					i++;

					//Récupère le chiffre en question
					dos = sKey.Substring(i,2);
					//puis le converti en num au cas où il y ait une erreur
					try
					{
						nbDecal = System.Int32.Parse(dos);
					}
					catch(System.Exception)
					{
                        
					}

					i+=2;

					Decale(k,nbDecal);

				}
				else
				{
					return false;
				}

			}

			//Analyse des caractères trouvés pour définir le code de vérification
			SetSecondPartCaractersFromFirstPartCodes();
			// The mutated codes from slots 1 to 10 become characters in slots 11 to 20. These are
			// joined and compared with the right half of the user key.
			SetCalculatedString();
			
			//Test pour définir si la licence est valable ou non
			if(m_strCalculatedKey == m_strUserKeyRight)
				bRet = true;

			return bRet;
		}

		

		private void CutUserKeyInCaracters()
		{
			for(int i=1;i<=10;i++)
				m_s[i] = m_strUserKey.Substring(i-1, 1);
		}


		private void SetCodesFromCaracters()
		{
			for(int i=1;i<=10;i++)
				m_n[i] = GetCodeFromCaracter(m_s[i]);
		}

		/// <summary>
		/// Cette méthode permet de faire correspondre les codes numériques n
		/// Avec les caractères hexadécimaux s
		/// </summary>
		private void SetSecondPartCaractersFromFirstPartCodes()
		{
			for(int i=1;i<=10;i++)
				m_s[10+i] = GetCaracterFromCode(m_n[i]);
		}

		/// <summary>
		/// Méthode permettant simplement de récupérer un caractère hexadécimal à partir d'un nombre n
		/// </summary>
		/// <param name="nCode">nombre n à convertir en hexadécimal</param>
		/// <returns>retourne le nombre hexa</returns>
		private string GetCaracterFromCode(int nCode)
		{
			string sReturn = "";

			// Codes 1 to 10 map back to the digits 0 to 9. A code of 0 or less gives a negative
			// number as text, and a code above 36 gives "".
			if (nCode <= 10)
				sReturn = System.String.Format("{0}", (nCode - 1));
			else
			{
				if (nCode == 11) 
					sReturn="A";
				else if (nCode == 12) 
					sReturn="B";
				else if (nCode == 13) 
					sReturn="C";
				else if (nCode == 14) 
					sReturn="D";
				else if (nCode == 15) 
					sReturn="E";
				else if (nCode == 16) 
					sReturn="F";
				else if (nCode == 17) 
					sReturn="G";
				else if (nCode == 18) 
					sReturn="H";
				else if (nCode == 19) 
					sReturn="I";
				else if (nCode == 20) 
					sReturn="J";
				else if (nCode == 21) 
					sReturn="K";
				else if (nCode == 22) 
					sReturn="L";
				else if (nCode == 23) 
					sReturn="M";
				else if (nCode == 24) 
					sReturn="N";
				else if (nCode == 25) 
					sReturn="O";
				else if (nCode == 26) 
					sReturn="P";
				else if (nCode == 27) 
					sReturn="Q";
				else if (nCode == 28) 
					sReturn="R";
				else if (nCode == 29) 
					sReturn="S";
				else if (nCode == 30) 
					sReturn="T";
				else if (nCode == 31) 
					sReturn="U";
				else if (nCode == 32) 
					sReturn="V";
				else if (nCode == 33) 
					sReturn="W";
				else if (nCode == 34) 
					sReturn="X";
				else if (nCode == 35) 
					sReturn="Y";
				else if (nCode == 36) 
					sReturn="Z";

			}
                
			return sReturn;
		}


		/// <summary>
		/// Méthode permettant simplement de récupérer le nombre n correspondant au caractère hexadécimal sCaracter
		/// </summary>
		/// <param name="sCaracter">Caractère hexa à convertir en numérique</param>
		/// <returns>Retourne le nombre n associé</returns>
		private int GetCodeFromCaracter(string sCaracter)
		{
			// This maps the base-36 digit value plus one: "0" gives 1, "9" gives 10, "A" gives 11,
			// "Z" gives 36. Any other text gives 0.
			int nRet = 0;

			if(sCaracter == "0")
				nRet = 1;
			else if (sCaracter =="1") 
				nRet = 2;
			else if (sCaracter =="2") 
				nRet = 3;
			else if (sCaracter =="3") 
				nRet = 4;
			else if (sCaracter =="4") 
				nRet = 5;
			else if (sCaracter =="5") 
				nRet = 6;
			else if (sCaracter =="6") 
				nRet = 7;
			else if (sCaracter =="7") 
				nRet = 8;
			else if (sCaracter =="8") 
				nRet = 9;
			else if (sCaracter =="9") 
				nRet = 10;
			else if (sCaracter =="A") 
				nRet = 11;
			else if (sCaracter =="B") 
				nRet = 12;
			else if (sCaracter =="C") 
				nRet = 13;
			else if (sCaracter =="D") 
				nRet = 14;
			else if (sCaracter =="E") 
				nRet = 15;
			else if (sCaracter =="F") 
				nRet = 16;
			else if (sCaracter =="G") 
				nRet = 17;
			else if (sCaracter =="H") 
				nRet = 18;
			else if (sCaracter =="I") 
				nRet = 19;
			else if (sCaracter =="J") 
				nRet = 20;
			else if (sCaracter =="K") 
				nRet = 21;
			else if (sCaracter =="L") 
				nRet = 22;
			else if (sCaracter =="M") 
				nRet = 23;
			else if (sCaracter =="N") 
				nRet = 24;
			else if (sCaracter =="O") 
				nRet = 25;
			else if (sCaracter =="P") 
				nRet = 26;
			else if (sCaracter =="Q") 
				nRet = 27;
			else if (sCaracter =="R") 
				nRet = 28;
			else if (sCaracter =="S") 
				nRet = 29;
			else if (sCaracter =="T") 
				nRet = 30;
			else if (sCaracter =="U") 
				nRet = 31;
			else if (sCaracter =="V") 
				nRet = 32;
			else if (sCaracter =="W") 
				nRet = 33;
			else if (sCaracter =="X") 
				nRet = 34;
			else if (sCaracter =="Y") 
				nRet = 35;
			else if (sCaracter =="Z") 
				nRet = 36;

			return nRet;
		}


		/// <summary>
		/// Méthode permettant de modifier l'indice numCar d'un tableau N
		/// </summary>
		/// <param name="numCar">indice de la case de tableau N d'indice [numCar]
		/// </param>
		/// <param name="nbDecal">Nombre à ajouter à cette case [numCar]</param>
		private void Decale(int numCar,int nbDecal)
		{
			// The wrap happens only once. For example, code 36 ("Z") plus 05 gives 41, which wraps
			// to 5, which maps back to "4". A shift of 36 or more can leave the code above 36.
			m_n[numCar] += nbDecal;
			if(m_n[numCar]>36)
				m_n[numCar] -= 36;
		}


		/// <summary>
		/// Méthode permettant de permuter deux cases d'indices numCar1 et numCar2 d'un tableau[]
		/// </summary>
		/// <param name="numCar1">Indice du premier élément</param>
		/// <param name="numCar2">Indice du second élément</param>
		private void Permute(int numCar1,int numCar2)
		{
			int UnN;

			UnN = m_n[numCar1];
			m_n[numCar1] = m_n[numCar2];
			m_n[numCar2] = UnN;
		}

		/// <summary>
		/// Méthode permettant d'inverser les indices des cases du tableau N
		/// 1 avec 10, 2 avec 9, etc...
		/// </summary>
		private void Inverse()
		{
			int UnN=0;

			UnN =m_n[1];m_n[1] = m_n[10];m_n[10]=UnN;
			UnN =m_n[2];m_n[2] = m_n[9]; m_n[9]=UnN;
			UnN =m_n[3];m_n[3] = m_n[8]; m_n[8]=UnN;
			UnN =m_n[4];m_n[4] = m_n[7]; m_n[7]=UnN;
			UnN =m_n[5];m_n[5] = m_n[6]; m_n[6]=UnN;

		}
        

		/// <summary>
		/// Méthode permettant de récupérer le code de vérification v
		/// </summary>
		private void SetUserPropositionForCalculatedString()
		{
			if(m_strUserKey.Length == 20)
				m_strUserKeyRight = m_strUserKey.Substring(10,m_strUserKey.Length - 10);
		}


		/// <summary>
		/// Méthode calculant la clé de vérification associé aux caractères s
		/// </summary>
		private void SetCalculatedString()
		{
			m_strCalculatedKey = "";
			for(int i=11; i<=20; i++)
				m_strCalculatedKey += m_s[i];
		}
	}
}
