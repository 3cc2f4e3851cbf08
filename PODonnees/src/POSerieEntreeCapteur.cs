using System;
using DaltaTec;
using System.Runtime.Serialization;
using BraveRen;
using POParametres;

namespace PODonnees
{
    /// <summary>
    /// Classe spéficiant que l'acquisition doit s'effectuer depuis une entrée capteur
    /// </summary>
    [Serializable()]
    public class POSerieEntreeCapteur:POSerie
    {
        /// <summary>
        /// Entrée capteur sur laquelle s'effectue la lecture
        /// </summary>
       [NonSerialized] WOEntreeCapteur m_Entree;

       public WOEntreeCapteur Entree
       { 
           get { return m_Entree; }
           set { m_Entree = value; }
       }

       POEntreeParametres m_ParametresEntree;

       public POEntreeParametres ParametresEntree
       {
           get { return m_ParametresEntree; }
       }           

        /// <summary>
        /// Constructeur de la serie d'entrée capteur
        /// </summary>
        /// <param name="_parametres"></param>
        public POSerieEntreeCapteur(POEntreeParametres _parametres)
            : base(DetermineNom(_parametres.Entree),_parametres.Grandeur)
        {
            if (_parametres == null) throw new ArgumentNullException();
            m_ParametresEntree = _parametres;
            m_Entree = _parametres.Entree;

            // Going through the setter replaces the quantity passed to the base with a fresh copy
            // and raises GrandeurChange.
            Grandeur = _parametres.Grandeur;
            ValeurBasse = _parametres.ValeurBasse;
            ValeurHaute = _parametres.ValeurHaute;

            ImageCible = _parametres.ImageCible;
        }

        /// <summary>
        /// Constructeur qui s'appuie sur le constructeur de la classe de base (POSerie) pour remplir les champs liés 
        /// à la classe de base. Remplit ensuite les champs propres à POSerieEntreeCapteur.
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="_context"></param>
        public POSerieEntreeCapteur(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Entree is not serialized, so after loading it stays null until it is assigned again.
            m_ParametresEntree = (POEntreeParametres)_info.GetValue("Parametres", typeof(POEntreeParametres));
        }

        /// <summary>
        /// Sauvegarde les champs de POSerieEntreeCapteur via l'appel à la méthode de sauvegarde
        /// de la classe POSerie. Puis sauvegarde ensuite les champs propres aux entrées capteur.
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="_context"></param>
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);

            _info.AddValue("Parametres", m_ParametresEntree, m_ParametresEntree.GetType());
        }

        /// <summary>
        /// Détermine le nom de la série à partir de l'entrée capteur
        /// </summary>
        /// <param name="_entree"></param>
        /// <returns></returns>
        public static string DetermineNom(WOEntreeCapteur _entree)
        {
            string nomRetour = "";
            string NomReduit = "";
            bool BrareniaLabPresente = false;

            if (_entree.Capteur.Appareil.NomAppareil == "BrareniaLab") BrareniaLabPresente = true;

            switch (_entree.Capteur.TypeCapteur)
            {
                case BraveRenCapteur.E_TypeCapteur.Thermometre:
                    NomReduit = "T";
                    int indexU = POSerie.DetermineNumeroMiniGrandeur(NomReduit, BrareniaLabPresente);
                    nomRetour = NomReduit + indexU;
                    break;
                case BraveRenCapteur.E_TypeCapteur.Voltmetre:
                    if (BrareniaLabPresente && _entree.Capteur.NomConnexion.Substring(0, 1) == "U")
                    {
                        // Inputs 10 and 11 give the suffixes 1 and 2, and inputs 14 and 15 below
                        // give the same; any other input number uses the connection name
                        // unchanged.
                        if (_entree.NumeroEntree == 10 || _entree.NumeroEntree == 11)
                        {
                            int numeroU = _entree.NumeroEntree - 9;
                            nomRetour = _entree.Capteur.NomConnexion + numeroU;
                        }
                        else
                            nomRetour = _entree.Capteur.NomConnexion;
                    }
                    else
                    {
                        NomReduit = "U";
                        int indexU2 = POSerie.DetermineNumeroMiniGrandeur(NomReduit, BrareniaLabPresente);
                        nomRetour = NomReduit + indexU2;
                    }
                    break;
                case BraveRenCapteur.E_TypeCapteur.Manometre:
                    NomReduit = "P";
                    int indexP = POSerie.DetermineNumeroMiniGrandeur(NomReduit, BrareniaLabPresente);
                    nomRetour = NomReduit + indexP;
                    break;
                case BraveRenCapteur.E_TypeCapteur.Amperemetre:
                    if (BrareniaLabPresente && _entree.Capteur.NomConnexion.Substring(0, 1) == "I")
                    {
                        if (_entree.NumeroEntree == 14 || _entree.NumeroEntree == 15)
                        {
                            int numeroI = _entree.NumeroEntree - 13;
                            nomRetour = _entree.Capteur.NomConnexion + numeroI;
                        }
                        else
                            nomRetour = _entree.Capteur.NomConnexion;
                    }
                    else
                    {
                        NomReduit = "I";
                        int indexI = POSerie.DetermineNumeroMiniGrandeur(NomReduit, BrareniaLabPresente);
                        nomRetour = NomReduit + indexI;
                    }
                    break;
                case BraveRenCapteur.E_TypeCapteur.Tachymetre:
                    NomReduit = "L";
                    int indexL = POSerie.DetermineNumeroMiniGrandeur(NomReduit, BrareniaLabPresente);
                    nomRetour = NomReduit + indexL;
                    break;
                default:
                    {
                        // Needs a sensor name of at least two characters, or Substring throws.
                        NomReduit = _entree.Capteur.NomCapteur.Substring(0, 2);
                        int indexX = POSerie.DetermineNumeroMiniGrandeur(NomReduit, BrareniaLabPresente);
                        nomRetour = NomReduit + indexX;
                    }
                    break;
            }

            return nomRetour;
        }
    }
}
