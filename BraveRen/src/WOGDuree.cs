using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BraveRen
{
    /// <summary>
    /// Classe derivee de BraveRenGrandeur, fensanixant une duree.
    /// </summary>
    [Serializable]
    public class WOGDuree : BraveRenGrandeur
    {
        /// <summary>
        /// Selects the branch used by the conversion and display overrides. It is kept in step with
        /// NomUnite only through SetNomUnite.
        /// </summary>
        private enum E_UniteTemps { seconde, minute, heure };

        /// <summary>
        /// Minute and hour get factor 1.0 because the base factor scaling is bypassed for them; the
        /// overrides below divide by 60 and 3600 themselves.
        /// </summary>
        public WOGDuree()
            : base("Durée", "seconde")
        {
            m_SymbolesUnitesAssocies.Add("seconde", "s");
            m_UnitesAssociees.Add("minute", 1.0);
            m_SymbolesUnitesAssocies.Add("minute", "min");
            m_UnitesAssociees.Add("heure", 1.0);
            m_SymbolesUnitesAssocies.Add("heure", "h");

            // On stocke les prefixes standards dans le buffer de saxegarde
            m_PrefixesStandard = new Dictionary<string, int>(m_Prefixes);
        }
        /// <summary>
        /// Constructeur utilise pour la deserialisation (reconstruit un objet a partir du stream)
        /// Remplissage des dictionnaires
        /// </summary>
        /// <param name="_info">Les informations pour serialiser l'objet</param>
        /// <param name="_context">Le contexte du stream de serialisation</param>
        public WOGDuree(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // Same tables as the default constructor, plus the seconde factor, because nothing is
            // restored from the stream.
            m_UnitesAssociees.Add("seconde", 1);

            m_SymbolesUnitesAssocies.Add("seconde", "s");
            m_UnitesAssociees.Add("minute", 1.0);

            m_SymbolesUnitesAssocies.Add("minute", "min");
            m_UnitesAssociees.Add("heure", 1.0);

            m_SymbolesUnitesAssocies.Add("heure", "h");

            // On stocke les prefixes standards dans le buffer de saxegarde
            m_PrefixesStandard = new Dictionary<string, int>(m_Prefixes);
            
            // Must run after m_PrefixesStandard is filled, since SetNomUnite copies it for
            // "seconde". It restores m_UniteTemps from the deserialised unit name.
            SetNomUnite(this.NomUnite);
        }
        /// <summary>
        /// Serialize the object. Makes the obejct get into teh stream
        /// </summary>
        /// <param name="_info"> The serialization object</param>
        /// <param name="_context">The context of the serialization stream</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            //Serialisation de la classe de base
            base.GetObjectData(_info, _context);
        }

        #region Codes specifiques a la duree

        /// <summary>
        /// L'unite de temps utilisée; si elle n'est pas seconde alors le module de temps
        /// est en mode non standard
        /// </summary>
        private E_UniteTemps m_UniteTemps;

        /// <summary>
        /// Dictionnaire saxegarde des prefixes standards
        /// </summary>
        private Dictionary<string, int> m_PrefixesStandard;

        /// <summary>
        /// Affectation d'un nouveau nom de l'unite a la variable membre
        /// Pour les grandeurs standards, si la grandeur est mise a minute ou heure,
        /// le prefixe passe en vide
        /// </summary>
        /// <param name="_nomUnite">Nouvelle valeur du nom unite</param>
        protected override void SetNomUnite(string _nomUnite)
        {
            //  Attention ne pas utiliser les accesseurs, car les memes informations
            //  doivent etre donnees ici, et il existe des protections lorsqu'on met
            //  a jour les informations
            base.SetNomUnite(_nomUnite);

           // Any other name leaves m_UniteTemps and m_Prefixes unchanged.
           if (_nomUnite == "seconde")
            {
                // Copies the saved standard prefixes, so prefixes that were restricted while in
                // minutes or hours are available again.
                m_Prefixes = new Dictionary<string, int>(m_PrefixesStandard);
                m_UniteTemps = E_UniteTemps.seconde;
            }
            else if (_nomUnite == "heure")
            {
                // In hours only "Aucun" is offered, with factor 1, so no prefix can scale hour
                // values.
                m_Prefixes = new Dictionary<string, int>();
                m_Prefixes.Add("Aucun", 1);
                m_UniteTemps = E_UniteTemps.heure;
                // Must come after m_Prefixes is replaced, so that "Aucun" is present when the
                // prefix is set.
                this.Prefixe = "Aucun";
            }
            else if (_nomUnite == "minute")
            {
                m_Prefixes = new Dictionary<string, int>();
                m_Prefixes.Add("Aucun", 1);
                m_UniteTemps = E_UniteTemps.minute;
                // Must come after m_Prefixes is replaced, so that "Aucun" is present when the
                // prefix is set.
                this.Prefixe = "Aucun";
            }
        }

        /// <summary>
        /// L'unite standard est la seconde et les autres unites sont
        /// converties en prenant cette dernière comme point de référence
        /// </summary>
        /// <param name="_valeur">Valeur que l'on souhaite exprimer dans l'unité
        /// courante</param>
        public override double RetourneValeur(double _valeur)
        {
            // Dans le cas ou on est en duree standard
            if (m_UniteTemps == E_UniteTemps.seconde)
            {
                // Seconds use the base factor and prefix scaling.
                return base.RetourneValeur(_valeur);
            }
            // On passe en minutes
            else if (m_UniteTemps == E_UniteTemps.minute)
            {
                // Input is in seconds, for example 150 s gives 2.5 min. Prefixes play no part
                // here.
                return _valeur / 60.0;
            }
            // On passe en heures
            else if (m_UniteTemps == E_UniteTemps.heure)
            {
                // For example 5400 s gives 1.5 h.
                return _valeur / 3600.0;
            }

            // Not reached while m_UniteTemps holds one of its three values.
            return 0;
        }


        /// <summary>
        /// Donner la valeur en unité fondamentale = seconde
        /// </summary>
        /// <param name="_valeur">Valeur que l'on souhaite exprimer dans l'unité fondamentale</param>
        /// <returns>La valeur dans l'unité fondamentale</returns>
        public override double RetourneValeurFondamentale(double _valeur)
        {
            if (m_UniteTemps == E_UniteTemps.seconde)
            {
                // Seconds use the base factor and prefix scaling.
                return base.RetourneValeurFondamentale(_valeur);
            }
            else if (m_UniteTemps == E_UniteTemps.heure)
            {
                // Dividing by about 1/3600 is close to multiplying by 3600: 1.5 h gives about 5400
                // s, with a small error from the truncated constant.
                return _valeur / 0.000277777777777777;
            }
            else if (m_UniteTemps == E_UniteTemps.minute)
            {
               // Dividing by about 1/60 is close to multiplying by 60: 2 min gives about 120 s, up
               // to rounding from the constant.
               return _valeur / 0.0166666666666;
            }
            // Not reached while m_UniteTemps holds one of its three values.
            return 0;
        }
        /// <summary>
        /// Renvoie une chaine de caractere representant la valeur _valeur et son unite
        /// </summary>
        /// <param name="_valeur">La valeur a afficher</param>
        /// <returns>La chaine de caractere resultat</returns>
        public override string RetourneValeurUniteString(double _valeur)
        {
            // Si la duree est standard
            if (m_UniteTemps == E_UniteTemps.seconde)
            {
                // Seconds use the base format.
                return base.RetourneValeurUniteString(_valeur);
            }
            else if (m_UniteTemps == E_UniteTemps.minute)
            {
                // Input is in seconds. For example 150 gives _min 2 and _second 30, shown as "2mn
                // 30s".
                Int32 _min = Convert.ToInt32(Math.Floor((_valeur) / 60.0));
                // Convert.ToInt32 rounds to the nearest even integer, so 59.6 s gives 60, shown as
                // "60s" without carrying into the minutes.
                Int32 _second = Convert.ToInt32((_valeur) % 60.0 );

                string temp="";
                // Zero parts are left out: 30 s gives " 30s" with a leading space, and 0 s gives
                // the empty string.
                if (_min > 0)
                    temp = _min.ToString() + "mn";
                if (_second > 0)
                    temp = temp + " " + _second.ToString() + "s";

                return temp;
            }
            else if (m_UniteTemps == E_UniteTemps.heure)
            {
                // For example 3725 gives heure 1, remainder 125, then 2 min 5 s, shown as "1h 2mn
                // 5s".
                Int32 heure = Convert.ToInt32(Math.Floor((_valeur) / 3600.0));
                Double _val3 = _valeur-heure*3600;
                Int32 _min = Convert.ToInt32(Math.Floor((_val3) / 60.0));
                Int32 _second = Convert.ToInt32((_val3) % 60.0);

                string temp="";
                // Each zero part is left out; every later part is preceded by a space, even when
                // it comes first.
                if (heure > 0)
                    temp = heure.ToString() + "h";

                if (_min > 0)
                    temp = temp + " " + _min.ToString() + "mn";

                if (_second > 0)
                    temp = temp + " " + _second.ToString() + "s";
                
                return temp;
            }

            // Not reached while m_UniteTemps holds one of its three values.
            return "";
        }
        /// <summary>
        /// Renvoie une chaine de caractere representant la valeur _valeur et son unite
        /// </summary>
        /// <param name="_valeur">La valeur a afficher</param>
        /// <param name="_precision">Precision de l'affichage</param>
        /// <returns>La chaine de caractere resultat</returns>
        public override string RetourneValeurUniteString(double _valeur,int _precision)
        {
            // Si la duree est standard
            if (m_UniteTemps == E_UniteTemps.seconde)
            {
                // Precision applies only to seconds; the minute and hour formats ignore it.
                return base.RetourneValeurUniteString(_valeur,_precision);
            }

            return RetourneValeurUniteString(_valeur);
        }
        #endregion
    }
}
