/*
 * Keeps a process-wide registry of names usable in parsed expressions: constants with values,
 * function names, input names and named numeric lists. Names are lowercased on every lookup and
 * insert, and inputs are stored with an "entree__" prefix. Additions refuse names already used by
 * a list, constant or function. A list may have a companion stored under its name plus "_____c",
 * which removal and renaming carry along.
 */
using System;
using System.Collections.Generic;

namespace AlvaTec
{
    /// <summary>
    /// Classe recensant les lexemes utilisables dans la fonction analysée
    /// Cette classe contient aussi les méthodes qui permettent la manipulation des lexemes (ajout / suppression ..);
    /// </summary>
    public static class WOLexemes
    {
        /// <summary>
        /// Static field initializers run before this body, so the collections already exist when
        /// the built-in constants and function names are added.
        /// </summary>
        static WOLexemes()
        {
            m_Constantes.Add("pi", Math.PI);
            m_Constantes.Add("e", Math.E);
            m_Fonctions.Add("abs");
            m_Fonctions.Add("cos");
            m_Fonctions.Add("sin");
            m_Fonctions.Add("ln");
            m_Fonctions.Add("log");
            m_Fonctions.Add("exp");
            m_Fonctions.Add("racine");
            m_Fonctions.Add("tan");
            m_Fonctions.Add("derive");
            m_Fonctions.Add("rac");
            m_Fonctions.Add("pos");
            m_Fonctions.Add("cumul");
            m_Fonctions.Add("rm");
            m_Fonctions.Add("hist");
            m_Fonctions.Add("deriv");
            m_Fonctions.Add("neg");
            m_Fonctions.Add("moyenne");
        }
        private static Dictionary<string, double> m_Constantes = new Dictionary<string, double>();
        private static List<string> m_Fonctions = new List<string>();
        private static List<string> m_Entrees = new List<string>();
        private static Dictionary<string, List<double>> m_Listes = new Dictionary<string, List<double>>();

        /// <summary>
        /// These three lists are only exposed here; nothing in this class adds to them or clears
        /// them.
        /// </summary>
        private static List<string> m_ListesTrouvees = new List<string>();
        public static List<string> ListesTrouvees { get { return m_ListesTrouvees; } }

        private static List<string> m_ConstantesTrouvees = new List<string>();
        public static List<string> ConstantesTrouvees { get { return m_ConstantesTrouvees; } }
        private static List<string> m_EntreesTrouvees = new List<string>();
        public static List<string> EntreesTrouvees { get { return m_EntreesTrouvees; } }

        public static bool EstUneConstante(string _mot)
        {
            return m_Constantes.ContainsKey(_mot.ToLower());
        }
        public static bool EstUneFonction(string _mot)
        {
            return m_Fonctions.Contains(_mot.ToLower());
        }
        public static bool EstUneListe(string _mot)
        {
            return m_Listes.ContainsKey(_mot.ToLower());
        }
        public static bool EstUneEntree(string _mot)
        {
            return m_Entrees.Contains("entree__" + _mot.ToLower());
        }
        /// <summary>
        /// Inputs are not consulted, so an input name does not block a list, constant or function
        /// of the same name.
        /// </summary>
        public static bool MotDansLexemes(string _mot)
        {
            return m_Listes.ContainsKey(_mot.ToLower()) || m_Constantes.ContainsKey(_mot.ToLower()) || m_Fonctions.Contains(_mot.ToLower());
        }
        public static double GetValeurConstante(string _constante)
        {
            // An unknown name also returns 0, so callers cannot tell it apart from a constant
            // whose value is 0.
            double lConstante = 0;
            if (m_Constantes.TryGetValue(_constante.ToLower(),out lConstante))
            {
                return lConstante;
            }
            return 0;
        }

        public static double GetValeurListeIndex(string _liste, int _index)
        {
            if (!m_Listes.ContainsKey(_liste.ToLower()))
            {
                return 0;
            }
            // Index −1 and an unknown list both yield 0; any other index outside the list makes
            // the List indexer throw ArgumentOutOfRangeException.
            if(_index == -1)
            {
                return 0;
            }
            return m_Listes[_liste.ToLower()][_index];
        }
        public static List<double> GetValeursListe(string _liste)
        {
            if (!m_Listes.ContainsKey(_liste.ToLower()))
            {
                return null;
            }
            // Returns the stored List itself, so changes the caller makes show up in the registry.
            return m_Listes[_liste.ToLower()];
        }
        #region Fonctions publiques
        /// <summary>
        /// Because MotDansLexemes ignores inputs, adding the same input twice stores it twice, and
        /// SupprimeEntree then removes one copy per call.
        /// </summary>
        public static bool AjouteEntree(string _nomEntree)
        {
            if (MotDansLexemes(_nomEntree))
            {
                return false;
            }
            m_Entrees.Add("entree__" + _nomEntree.ToLower());
            return true;
        }
        public static bool AjouteListe(string _nomListe, List<double> _liste)
        {
            if (MotDansLexemes(_nomListe))
            {
                return false;
            }
            // The caller's List is stored by reference, not copied.
            m_Listes.Add(_nomListe.ToLower(), _liste);
            return true;
        }
        public static bool AjouteConstante(string _nomConstante, double _valeur)
        {
            if (MotDansLexemes(_nomConstante))
            {
                return false;
            }
            m_Constantes.Add(_nomConstante.ToLower(), _valeur);
            return true;
        }

        public static bool SupprimeEntree(string _nomEntree)
        {
            if (m_Entrees.Contains("entree__" + _nomEntree.ToLower()))
            {
                m_Entrees.Remove("entree__" + _nomEntree.ToLower());
                return true;
            }
            return false;
        }

        public static bool SupprimeListe(string _nomListe)
        {
            if (m_Listes.ContainsKey(_nomListe.ToLower()))
            {
                m_Listes.Remove(_nomListe.ToLower());
                // The companion stored under the name plus "_____c" is dropped with the list, so
                // removing "mesure" also removes "mesure_____c".
                string lMarcheur = _nomListe + "_____c";
                if (m_Listes.ContainsKey(lMarcheur.ToLower()))
                {
                    m_Listes.Remove(lMarcheur.ToLower());
                }
                return true;
            }
            return false;
        }
        public static bool SupprimeConstante(string _nomConstante)
        {
            if (m_Constantes.ContainsKey(_nomConstante.ToLower()))
            {
                m_Constantes.Remove(_nomConstante.ToLower());
                return true;
            }
            return false;
        }
        public static bool RenommeListe(string _ancienNom, string _nouveauNom)
        {
            // A name already taken is refused before anything is moved, so no list is lost.
            if (_ancienNom.ToLower() != _nouveauNom.ToLower() && MotDansLexemes(_nouveauNom))
            {
                return false;
            }
            string lMarcheur = _ancienNom + "_____c";
            List<double> lListe;
            string lNouveauNomListe;
            // The companion list is moved first, through SupprimeListe and AjouteListe.
            if (m_Listes.ContainsKey(lMarcheur.ToLower()))
            {
                lListe = m_Listes[lMarcheur.ToLower()];
                SupprimeListe(lMarcheur.ToLower());
                lNouveauNomListe = _nouveauNom + "_____c";
                AjouteListe(lNouveauNomListe.ToLower(), lListe);
            }
            

            if (!m_Listes.ContainsKey(_ancienNom.ToLower()))
            {
                return false;
            }
            List<double> lAncienneValeur = m_Listes[_ancienNom.ToLower()];
            // Removing before adding frees the old name, so a rename to the same name also
            // succeeds.
            SupprimeListe(_ancienNom.ToLower());
            return (AjouteListe(_nouveauNom.ToLower(), lAncienneValeur));
        }
        /// <summary>
        /// If the new name clashes, the constant is kept under its old name and false is returned.
        /// </summary>
        public static bool RenommeConstante(string _ancienNom, string _nouveauNom)
        {
            if (!m_Constantes.ContainsKey(_ancienNom.ToLower()))
            {
                return false;
            }
            double lAncienneValeur = m_Constantes[_ancienNom.ToLower()];
            // The old entry is removed first, so a rename that only changes case passes the clash
            // test in AjouteConstante.
            SupprimeConstante(_ancienNom.ToLower());
            if (AjouteConstante(_nouveauNom, lAncienneValeur))
            {
                return true;
            }
            m_Constantes.Add(_ancienNom.ToLower(), lAncienneValeur);
            return false;
        }
        public static void SupprimeToutesLesListes()
        {
            // Companion lists go too; constants, functions and inputs are kept.
            m_Listes.Clear();
        }
        public static void SupprimeToutesLesEntrees()
        {
            m_Entrees.Clear();
        }

        public static bool EchangeEntreeListe(string _entree, string _liste, List<double> _valeurs)
        {
            // The input is removed only after the list name is accepted, so a refusal leaves the
            // input in place; a missing input is ignored by Remove.
            if (MotDansLexemes(_liste))
            {
                return false;
            }
            m_Entrees.Remove("entree__" + _entree.ToLower());
            m_Listes.Add(_liste.ToLower(), _valeurs);
            return true;
        }

        #endregion    
    }
}
