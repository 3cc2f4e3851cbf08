using System;

namespace BraveRen
{
    /// <summary>
    /// Summary description for BraveRenCapteur.
    /// </summary>
    public class BraveRenCapteur
    {
		/// <summary>
		/// Kinds of sensor; Autre is the default until a derived class sets its own.
		/// </summary>
		public enum E_TypeCapteur {Voltmetre, Amperemetre, Wattmetre, Tachymetre, Manometre, Micro, Sonometre, Luxmetre, Thermometre, Hygrometre, Front, PHmetre, Radar, Signal, Autre, Chimique, Cardio};

		/// <summary>
		/// Each sensor belongs to one device, which is required at construction.
		/// </summary>
		protected WOAppareil m_Appareil; 
		protected string m_NomCapteur="";
		protected string m_ConstructeurCapteur="";
		protected string m_TypeMesure="";
		protected BraveRenCapteur.E_TypeCapteur m_TypeCapteur = BraveRenCapteur.E_TypeCapteur.Autre;
		protected int m_NombreEntree;
		protected WOEntreeCapteur[] m_Entrees;
		protected string m_NomConnexion="";

		public WOAppareil Appareil
		{
			get
			{
				return m_Appareil;
			}
		}

		public string ConstructeurCapteur
		{
			get
			{
				return m_ConstructeurCapteur;
			}
		}

		public string NomCapteur
		{
			get
			{
				return m_NomCapteur;
			}
		}

		public string TypeMesure
		{
			get
			{
				return m_TypeMesure;
			}
		}

		public BraveRenCapteur.E_TypeCapteur TypeCapteur
		{
			get
			{
				return m_TypeCapteur;
			}
		}

		public int NombreEntree
		{
			get
			{
				return m_NombreEntree;
			}
		}

		public WOEntreeCapteur[] Entrees
		{
			get
			{
				return m_Entrees;
			}
		}

		public string NomConnexion
		{
			set
			{
				m_NomConnexion=value;
			}
			get
			{
				return m_NomConnexion;
			}
		}

		/// <summary>
		/// Constructeur de BraveRenCapteur.
		/// </summary>
		public BraveRenCapteur(WOAppareil _appareil, string _nomCapteur, string _constructeurCapteur, int _nombreEntree)
		{
		    if (_appareil == null) 
			    throw new ArgumentException("_appareil == null lors de la création du capteur");
		    // Only zero is rejected; a negative count fails when the array is allocated.
		    if (_nombreEntree == 0)
			    throw new ArgumentException("Nombre d'entrées invalide");
		    m_ConstructeurCapteur = _constructeurCapteur;
		    m_NomCapteur = _nomCapteur;
		    m_NombreEntree = _nombreEntree;
		    // The slots start out null; InitialiseEntrees in a derived class is expected to fill
		    // them.
		    m_Entrees = new WOEntreeCapteur[_nombreEntree];
		    m_Appareil = _appareil;
		}

		/// <summary>
		/// Initialise les entrées du capteurs. Méthode à redéfinir par les classes filles.
		/// </summary>
		protected virtual void InitialiseEntrees()
		{
		}

		/// <summary>
		/// Traitement des données reçues par le capteur à partir d'un byte. Méthode a redéfinir par les classes filles.
		/// </summary>
		/// <param name="_entree">L'entrée correspondant à cette valeur</param>
		/// <param name="_bytes">La valeur transmisse par l'appareil</param>
		/// <returns>Valeur traitée par le capteur</returns>
		public virtual double TraiteByte(WOEntreeCapteur _entree, byte[] _bytes)
		{
			return 0.0;
		}

		/// <summary>
		/// Traitement des données reçues par le capteur à partir d'une chaine.
		/// </summary>
		/// <param name="_entree">L'entrée correspondant à cette valeur</param>
		/// <param name="_chaine">La valeur transmisse par l'appareil</param>
		/// <returns>Valeur traitée par le capteur</returns>
		public virtual double TraiteCaractere(WOEntreeCapteur _entree, String _chaine)
		{
			// Convert.ToInt32 accepts only an integer string; "3.5" throws FormatException, and a
			// null string gives 0.
			double valeur = Convert.ToInt32(_chaine);
			// The raw integer goes through the input so the offset and the clamping apply.
			return _entree.TraiteLecture(valeur);
		}
    }
}
