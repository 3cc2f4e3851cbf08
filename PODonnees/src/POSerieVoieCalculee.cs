using System;
using BraveRen;
using DaltaTec;
using System.Runtime.Serialization;
using POParametres;

namespace PODonnees
{
    /// <summary>
    /// Classe servant à spécifier que l'acquisition doit provenir d'une VC et donc d'un calcul mathématique
    /// </summary>
    [Serializable()]
    public class POSerieVoieCalculee:POSerie
    {
        /// <summary>
        /// Variable contenant la formule mathématique destinée au parser (pour le tracé sur l'ordinateur)
        /// </summary>
        private string m_FormuleParser = "";

        /// <summary>
        /// Variable contenant la formule mathématique destinée à l'acquisition USB (pour l'BrareniaLab)
        /// </summary>
        private string m_FormuleAcquisition = "";

        bool m_PrendreValeursBrute;

        /// <summary>
        /// Nom de la formule telle qu'elle sera destinée ù être envoyée au parser
        /// </summary>
        public string FormuleParser
        {
            get { return m_FormuleParser; }
            // Setting the parser formula also overwrites the acquisition formula, so
            // FormuleAcquisition must be set after FormuleParser to keep a separate value.
            set { m_FormuleParser = value; m_FormuleAcquisition = value; }
        }

        /// <summary>
        /// Nom de la formule telle qu'elle sera destinée à être envoyée à l'BrareniaLab
        /// </summary>
        public string FormuleAcquisition
        {
            get { return m_FormuleAcquisition; }
            set { m_FormuleAcquisition = value; }
        }

        public bool PrendreValeursBrute
        {
            get { return m_PrendreValeursBrute; }
            set { m_PrendreValeursBrute = value; }
        }

        /// <summary>
        /// Chaine de caractère contenant la référence de la vue associée à la voie calculée (Ex: "Tableau de valeurs")
        /// </summary>
        private string m_VueAssociee = "";

        /// <summary>
        /// Accesseur de la variable m_VueAssociee (voir commentaire ci-dessus)
        /// </summary>
        public string VueAssociee
        {
            get { return m_VueAssociee; }
            set { m_VueAssociee = value; }
        }

        /// <summary>
        /// Constructeur spécifique à la voie calculée. Permet notamment de remplir les champs formules spécifiants la formule
        /// </summary>
        /// <param name="_parametres"></param>
        public POSerieVoieCalculee(POVoieCalculeeParametres _parametres)
            : base(_parametres.Nom, _parametres.Grandeur)
        {
            ValeurBasse = _parametres.ValeurBasse;
            ValeurHaute = _parametres.ValeurHaute;

            m_PrendreValeursBrute = _parametres.PrendreValeursBrute;

            m_FormuleParser = _parametres.FormuleParser;

            m_FormuleAcquisition = _parametres.FormuleParser;

            // Copies the quantity the same way AffecteGrandeur does, but without raising
            // GrandeurChange.
            m_Grandeur = WOGrandeurs.NouvelleReferenceGrandeur(_parametres.Grandeur.NomGrandeur);
            m_Grandeur.NomUnite = _parametres.Grandeur.NomUnite;
            m_Grandeur.Precision = _parametres.Grandeur.Precision;
            m_Grandeur.Prefixe = _parametres.Grandeur.Prefixe;

            m_VueAssociee=_parametres.VueAssociee;
        }

        /// <summary>
        /// Constructeur qui s'appuie sur le constructeur de la classe de base (POSerie) pour remplir les champs liés 
        /// à la classe de base. Remplit ensuite les champs propres à POSerieVoieCalculee.
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="_context"></param>
        public POSerieVoieCalculee(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            POVoieCalculeeParametres param = (POVoieCalculeeParametres)_info.GetValue("Parametres", typeof(POVoieCalculeeParametres));
            // The setter calls AffecteParametres, which does not restore the saved ValeurBasse or
            // ValeurHaute and does not rename the series.
            Parametres = param;
        }

        /// <summary>
        /// Sauvegarde les champs de POSerieVoieCalculee via l'appel à la méthode de sauvegarde
        /// de la classe POSerie. Puis sauvegarde ensuite les paramètres de la voie calculée.
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="_context"></param>
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);

            _info.AddValue("Parametres", Parametres, typeof(POVoieCalculeeParametres));
        }

        public override void AffecteParametres(POBoutonParametres _param)
        {
            // The base applies the quantity first, so a parameter of the wrong type has already
            // changed the quantity by the time the exception is thrown.
            base.AffecteParametres(_param);
            POVoieCalculeeParametres param = _param as POVoieCalculeeParametres;
            if (param == null)
                throw new ArgumentException();

            // Because of the FormuleParser setter, a reloaded series has its acquisition formula
            // equal to its parser formula.
            FormuleParser = param.FormuleParser;
            PrendreValeursBrute = param.PrendreValeursBrute;
            VueAssociee = param.VueAssociee;
        }

        public override POParametres.POBoutonParametres RetourneParametres()
        {
            POVoieCalculeeParametres param = new POVoieCalculeeParametres();
            param.FormuleParser = m_FormuleParser;
            param.PrendreValeursBrute = m_PrendreValeursBrute;
            param.ValeurBasse = ValeurBasse;
            param.ValeurHaute = ValeurHaute;
            param.Grandeur = m_Grandeur;
            param.Nom = Nom;
            param.VueAssociee = VueAssociee;
            return param;
        }
    }
}
