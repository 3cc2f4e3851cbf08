/*
 * Performs the list arithmetic and list functions the parser uses: each method looks up its
 * operand lists by name in WOParserFonctionnement.ListesParser, builds a new List<double>,
 * registers it there under a name from WOParserFonctionnement.NouveauNom and returns that name, so
 * a caller can feed one result into the next operation by name. WOParserFonctionnement.IndexFin
 * steers every method: at -1 an empty result is registered without reading any input, at 0 it is
 * set to the first list's length before computing, and otherwise its value is used as it stands.
 * The static fields m_Retour and m_Nom hold only the latest result and are replaced on every call.
 */
using System;
using System.Collections.Generic;

namespace AlvaTec
{
    /// <summary>
    /// Fonctions de calcul sur les listes utilisées par le parser
    /// </summary>
    internal static class WOFonctionsCalcul
    {

        #region champs privés
        // Liste résultat du dernier calcul
        private static List<double> m_Retour;
        // Nom de la liste résultat enregistrée dans le parser
        private static string m_Nom = "";
        #endregion

        #region opérations entre deux listes
        /// <summary>
        /// Additionne deux listes terme à terme
        /// </summary>
        internal static string AjouteDeuxListe(string _l1, string _l2)
        {
            // A fresh list is created on each call, so the list registered by a previous call
            // keeps its contents when m_Retour is reassigned.
            m_Retour = new List<double>();
            // With IndexFin at -1 the operand names are not even looked up; the caller still gets
            // a valid name, bound to an empty list.
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste1 = WOParserFonctionnement.ListesParser[_l1];
            List<double> liste2 = WOParserFonctionnement.ListesParser[_l2];
            // Lengths are compared on the whole lists, before IndexFin is set, so lists of 5 and 6
            // values are rejected even when the range to compute would fit in both.
            if (liste1.Count != liste2.Count)
            {
                throw new ArgumentException();
            }
            // A zero IndexFin is written back to the shared WOParserFonctionnement state, so later
            // calls see this length instead of 0.
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste1.Count;
            }
            // The loop counts IndexFin - IndexDepart terms but indexes from 0: with IndexDepart 2
            // and IndexFin 10 it adds liste1[0..7] to liste2[0..7], giving 8 values.
            for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
            {
                m_Retour.Add(liste1[i] + liste2[i]);
            }
            // The name is taken only once the result is complete, so when an exception is thrown
            // above nothing is registered for this call.
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }

        /// <summary>
        /// Soustrait deux listes terme à terme
        /// </summary>
        internal static string RetireDeuxListe(string _l1, string _l2)
        {
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste1 = WOParserFonctionnement.ListesParser[_l1];
            List<double> liste2 = WOParserFonctionnement.ListesParser[_l2];
            // Same flow as the addition above; only the combining operation differs.
            if (liste1.Count != liste2.Count)
            {
                throw new ArgumentException();
            }
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste1.Count;
            }
            for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
            {
                // The first named list is the minuend: lists 5,7 and 2,3 give 3,4.
                m_Retour.Add(liste1[i] - liste2[i]);
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }

        /// <summary>
        /// Multiplie deux listes terme à terme
        /// </summary>
        internal static string MultiplieDeuxListe(string _l1, string _l2)
        {
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste1 = WOParserFonctionnement.ListesParser[_l1];
            List<double> liste2 = WOParserFonctionnement.ListesParser[_l2];
            if (liste1.Count != liste2.Count)
            {
                throw new ArgumentException();
            }
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste1.Count;
            }
            for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
            {
                m_Retour.Add(liste1[i] * liste2[i]);
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }

        /// <summary>
        /// Divise deux listes terme à terme
        /// </summary>
        internal static string DiviseDeuxListe(string _l1, string _l2)
        {
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste1 = WOParserFonctionnement.ListesParser[_l1];
            List<double> liste2 = WOParserFonctionnement.ListesParser[_l2];
            if (liste1.Count != liste2.Count)
            {
                throw new ArgumentException();
            }
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste1.Count;
            }
            for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
            {
                // Doubles divide without throwing: a zero in liste2 gives positive or negative
                // infinity, or NaN when the numerator is also zero.
                m_Retour.Add(liste1[i] / liste2[i]);
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }
        #endregion

        #region opérations entre une liste et un nombre
        /// <summary>
        /// Ajoute un nombre à chaque terme d'une liste
        /// </summary>
        internal static string AjouteAListe(string _l, string _nombre)
        {
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            // Unlike the two-list methods there is no length check here; the list must hold at
            // least IndexFin - IndexDepart values, else List indexing throws
            // ArgumentOutOfRangeException.
            List<double> liste = WOParserFonctionnement.ListesParser[_l];
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste.Count;
            }
            // double.Parse reads the text with the current culture's number format and throws
            // FormatException on text it can't read; this happens after IndexFin is updated, so a
            // bad number still leaves that change in place.
            double nombre = double.Parse(_nombre);
            for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
            {
                m_Retour.Add(liste[i] + nombre);
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }

        /// <summary>
        /// Soustrait un nombre et une liste (liste à gauche ou à droite de l'opérateur)
        /// </summary>
        internal static string RetireAListe(string _l, string _nombre, bool _lgauche)
        {
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste = WOParserFonctionnement.ListesParser[_l];
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste.Count;
            }
            double nombre = double.Parse(_nombre);
            // _lgauche says the list stood left of the operator: for a value 5 and number 2 the
            // result is 3 when true and -3 when false.
            if (_lgauche)
            {
                for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                {
                    m_Retour.Add(liste[i] - nombre);
                }
            }
            else
            {
                for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                {
                    m_Retour.Add(nombre - liste[i]);
                }
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }

        /// <summary>
        /// Multiplie chaque terme d'une liste par un nombre
        /// </summary>
        internal static string MultiplieAListe(string _l, string _nombre)
        {
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            // Multiplying by 0 gives 0 for finite values but NaN for infinite ones, following
            // double arithmetic.
            List<double> liste = WOParserFonctionnement.ListesParser[_l];
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste.Count;
            }
            double nombre = double.Parse(_nombre);
            for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
            {
                m_Retour.Add(liste[i] * nombre);
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }

        /// <summary>
        /// Divise un nombre et une liste (liste à gauche ou à droite de l'opérateur)
        /// </summary>
        internal static string DiviseAListe(string _l, string _nombre, bool _lgauche)
        {
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste = WOParserFonctionnement.ListesParser[_l];
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste.Count;
            }
            double nombre = double.Parse(_nombre);
            // With the list on the left each value is divided by the number (6 and 2 give 3);
            // otherwise the number is divided by each value (2 over 6 gives about 0.333). A zero
            // divisor gives infinity or NaN instead of an exception.
            if (_lgauche)
            {
                for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                {
                    m_Retour.Add(liste[i] / nombre);
                }
            }
            else
            {
                for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                {
                    m_Retour.Add(nombre / liste[i]);
                }
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }

        /// <summary>
        /// Élève chaque terme d'une liste à une puissance
        /// </summary>
        internal static string Puissance(string _l, string _nombre)
        {
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste = WOParserFonctionnement.ListesParser[_l];
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste.Count;
            }
            // Math.Pow follows IEEE rules: a negative base with a non-integer exponent, such as
            // (-8)^0.5, gives NaN.
            double nombre = double.Parse(_nombre);
            for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
            {
                m_Retour.Add(Math.Pow(liste[i], nombre));
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }
        #endregion

        #region fonctions sur une liste
        /// <summary>
        /// Applique une fonction mathématique à chaque terme d'une liste
        /// </summary>
        internal static string FonctionListe(string _l, string _function)
        {
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste = WOParserFonctionnement.ListesParser[_l];
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste.Count;
            }
            // The function name is matched exactly and case-sensitively; every branch fills
            // m_Retour over the same IndexFin - IndexDepart range, and registration is shared
            // after the switch.
            switch (_function)
            {
                case "abs":
                    for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                    {
                        m_Retour.Add(Math.Abs(liste[i]));
                    }
                    break;
                case "cos":
                    for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                    {
                        m_Retour.Add(Math.Cos(liste[i]));
                    }
                    break;
                case "sin":
                    for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                    {
                        m_Retour.Add(Math.Sin(liste[i]));
                    }
                    break;
                case "tan":
                    for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                    {
                        m_Retour.Add(Math.Tan(liste[i]));
                    }
                    break;
                // ln is the natural logarithm and log the base-10 one; for zero Math.Log and
                // Math.Log10 give negative infinity and for negative values NaN.
                case "ln":
                    for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                    {
                        m_Retour.Add(Math.Log(liste[i]));
                    }
                    break;
                case "log":
                    for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                    {
                        m_Retour.Add(Math.Log10(liste[i]));
                    }
                    break;
                case "exp":
                    for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                    {
                        m_Retour.Add(Math.Exp(liste[i]));
                    }
                    break;
                // racine gives NaN for negative values, while rac below keeps their sign instead.
                case "racine":
                    for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                    {
                        m_Retour.Add(Math.Sqrt(liste[i]));
                    }
                    break;
                case "rac":
                    // Racine signée : conserve le signe de la valeur
                    for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                    {
                        // For -9 the negated value 9 is rooted and the sign restored, giving -3; 9
                        // gives 3.
                        if (liste[i] >= 0)
                        {
                            m_Retour.Add(Math.Sqrt(liste[i]));
                        }
                        else
                        {
                            m_Retour.Add(-Math.Sqrt(-liste[i]));
                        }
                    }
                    break;
                case "pos":
                    // Partie positive
                    for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                    {
                        // Zero falls into the else branch here and in neg, so both pos and neg map
                        // 0 to 0.
                        if (liste[i] > 0)
                        {
                            m_Retour.Add(liste[i]);
                        }
                        else
                        {
                            m_Retour.Add(0);
                        }
                    }
                    break;
                case "neg":
                    // Partie négative
                    for (int i = 0; i < WOParserFonctionnement.IndexFin - WOParserFonctionnement.IndexDepart; i++)
                    {
                        if (liste[i] < 0)
                        {
                            m_Retour.Add(liste[i]);
                        }
                        else
                        {
                            m_Retour.Add(0);
                        }
                    }
                    break;
                // Any other name records a message in WOParser.Erreur before throwing, so the
                // parser has text to report; no list is registered in that case.
                default:
                    WOParser.Erreur = "Nombre de paramètres incorrects pour " + _function;
                    throw new InvalidOperationException("Fonction inconnue");
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }
        #endregion

        #region fonctions spéciales
        /// <summary>
        /// Cumul (intégrale par la méthode des trapèzes) de la liste 2 en fonction de la liste 1
        /// </summary>
        internal static string CUMUL(string _liste1, string _liste2)
        {
            // CUMUL runs from index 1 up to IndexFin - 1 and ignores IndexDepart, so its output
            // has IndexFin values starting with 0.
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste1 = WOParserFonctionnement.ListesParser[_liste1];
            List<double> liste2 = WOParserFonctionnement.ListesParser[_liste2];
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste1.Count;
            }
            // Either list being null raises ArgumentException; there is no length check, so liste2
            // must also hold at least IndexFin values.
            if (liste1 == null || liste2 == null)
            {
                throw new ArgumentException();
            }
            double cumul = 0;
            m_Retour.Add(0);
            for (int i = 1; i < WOParserFonctionnement.IndexFin; i++)
            {
                // Each step adds the trapezoid area between points i-1 and i: for x 0,1,3 and y
                // 2,4,4 the output is 0, then 0+1*3=3, then 3+2*4=11.
                cumul += (liste1[i] - liste1[i - 1]) * ((liste2[i] + liste2[i - 1]) / 2);
                m_Retour.Add(cumul);
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }

        /// <summary>
        /// Dérivée de la liste 2 en fonction de la liste 1
        /// </summary>
        internal static string DERIV(string _liste1, string _liste2, double _initiale)
        {
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste1 = WOParserFonctionnement.ListesParser[_liste1];
            List<double> liste2 = WOParserFonctionnement.ListesParser[_liste2];
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste1.Count;
            }
            if (liste1 == null || liste2 == null)
            {
                throw new ArgumentException();
            }
            // The first output is the supplied starting value, since a backward difference needs a
            // previous point; like CUMUL the result has IndexFin values.
            m_Retour.Add(_initiale);
            double ecart = 0;
            for (int i = 1; i < WOParserFonctionnement.IndexFin; i++)
            {
                ecart = liste1[i] - liste1[i - 1];
                // Repeated x values would divide by zero, so that point is NaN instead: x 0,2,2
                // with y 1,5,7 and start 0 gives 0, 2, NaN.
                if (ecart == 0)
                {
                    m_Retour.Add(double.NaN);
                }
                else
                {
                    m_Retour.Add((liste2[i] - liste2[i - 1]) / ecart);
                }
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }

        /// <summary>
        /// Nombre de pics de la liste 2 par intervalle de la liste 1
        /// </summary>
        internal static string RM(string _liste1, string _liste2, double _intervalle)
        {
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste1 = WOParserFonctionnement.ListesParser[_liste1];
            List<double> liste2 = WOParserFonctionnement.ListesParser[_liste2];
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste1.Count;
            }
            if (liste1 == null || liste2 == null)
            {
                throw new ArgumentException();
            }
            // RM first finds peaks in liste2, then counts them over windows of liste1 of width
            // _intervalle and writes each window's count at every index the window covers.
            List<int> indexPics = new List<int>();
            bool enMontee = false;
            double valeurDepart = 0;
            double minimum = 0;
            double maximum = 0;
            // Both bounds start at 0, so the amplitude always spans zero: values from 5 to 10 give
            // minimum 0, maximum 10 and amplitude 10.
            for (int i = 0; i < liste2.Count; i++)
            {
                if (liste2[i] < minimum)
                {
                    minimum = liste2[i];
                }
                else if (liste2[i] > maximum)
                {
                    maximum = liste2[i];
                }
            }
            double amplitude = Math.Abs(maximum - minimum);
            // The scan walks liste1.Count indices but reads liste2, so liste2 must be at least as
            // long as liste1.
            for (int i = 1; i < liste1.Count; i++)
            {
                // A rise starts when a value goes up and lasts through equal or higher values; the
                // first drop ends it.
                if (enMontee)
                {
                    if (liste2[i - 1] > liste2[i])
                    {
                        enMontee = false;
                        // The recorded index is that of the first lower point after the top, and
                        // it counts only when that point differs from the value before the rise by
                        // more than a tenth of the amplitude: for y 0,5,10,3 with amplitude 10,
                        // |3-0| = 3 exceeds 1, so index 3 is recorded.
                        if (Math.Abs(liste2[i] - valeurDepart) > 0.1 * amplitude)
                        {
                            indexPics.Add(i);
                        }
                    }
                }
                else if (liste2[i - 1] < liste2[i])
                {
                    // The value just before the rise is kept as the baseline for the drop test
                    // above.
                    enMontee = true;
                    valeurDepart = liste2[i - 1];
                }
            }
            int nbPics = 0;
            double debutIntervalle = 0;
            int indexDebut = 0;
            // The first window starts at x = 0 rather than at liste1[0]; a window closes when x
            // reaches its start plus _intervalle, and the next window starts at that point.
            for (int i = 0; i < liste1.Count; i++)
            {
                if (liste1[i] - debutIntervalle >= _intervalle)
                {
                    // Each index of the closed window receives its count, so the output has one
                    // value per element of liste1: for x 0,1,2,3, interval 2 and peaks at 1 and 3,
                    // the windows are {0,1} and {2,3} and the output is 1,1,1,1.
                    for (int j = indexDebut; j < i; j++)
                    {
                        m_Retour.Add(nbPics);
                    }
                    nbPics = 0;
                    indexDebut = i;
                    debutIntervalle = liste1[i];
                }
                // The peak test runs after the window test, so a peak at an index that opens a
                // window counts toward the new window.
                if (indexPics.Contains(i))
                {
                    nbPics++;
                }
            }
            // The last window never reaches its closing test, so its count is written to the
            // remaining indices here.
            for (int j = indexDebut; j < liste1.Count; j++)
            {
                m_Retour.Add(nbPics);
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }

        /// <summary>
        /// Moyenne de la liste 2 par intervalle de la liste 1
        /// </summary>
        internal static string HIST(string _liste1, string _liste2, double _intervalle)
        {
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste1 = WOParserFonctionnement.ListesParser[_liste1];
            List<double> liste2 = WOParserFonctionnement.ListesParser[_liste2];
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste1.Count;
            }
            if (liste1 == null || liste2 == null)
            {
                throw new ArgumentException();
            }
            // HIST keys each window's mean by the index where the window starts, then expands
            // those means back to one value per element of liste1.
            Dictionary<int, double> moyennes = new Dictionary<int, double>();
            double somme = 0;
            int indexDebut = 0;
            double nbValeurs = 0;
            // Index 0 is seeded so the first window has a key before its mean is stored.
            moyennes.Add(0, 0);
            for (int i = 0; i < liste1.Count; i++)
            {
                // Unlike RM, windows are measured from the x value at their own first index; the
                // point that closes a window opens the next one, its y value being the first term
                // of the new sum.
                if (liste1[i] - liste1[indexDebut] >= _intervalle)
                {
                    moyennes[indexDebut] = somme / nbValeurs;
                    indexDebut = i;
                    somme = liste2[i];
                    nbValeurs = 1;
                }
                else
                {
                    somme += liste2[i];
                    nbValeurs++;
                }
            }
            // The last window is stored after the loop since no later point closes it.
            moyennes[indexDebut] = somme / nbValeurs;
            indexDebut = 0;
            // Each stored start index bounds a window: every index from one key up to the next
            // receives the earlier key's mean. For x 0,1,2,3,4, y 2,4,6,8,10 and interval 2 the
            // keys are 0, 2 and 4 with means 3, 7 and 10, and the output is 3,3,7,7,10.
            List<int> cles = new List<int>(moyennes.Keys);
            for (int i = 1; i < cles.Count; i++)
            {
                for (int j = indexDebut; j < cles[i]; j++)
                {
                    m_Retour.Add(moyennes[indexDebut]);
                }
                indexDebut = cles[i];
            }
            // Indices from the last key to the end take the last key's mean.
            for (int j = indexDebut; j < liste1.Count; j++)
            {
                m_Retour.Add(moyennes[cles[cles.Count - 1]]);
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }

        /// <summary>
        /// Moyenne d'une liste par paquets de points
        /// </summary>
        internal static string MOYENNE(string _liste1, int _nbPoints)
        {
            // MOYENNE averages consecutive blocks of _nbPoints values, so its result holds one
            // value per block and is shorter than the input when _nbPoints exceeds 1; IndexFin is
            // set but does not bound the loop.
            m_Retour = new List<double>();
            if (WOParserFonctionnement.IndexFin == -1)
            {
                m_Nom = WOParserFonctionnement.NouveauNom();
                WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
                return m_Nom;
            }
            List<double> liste1 = WOParserFonctionnement.ListesParser[_liste1];
            if (WOParserFonctionnement.IndexFin == 0)
            {
                WOParserFonctionnement.IndexFin = liste1.Count;
            }
            if (liste1 == null)
            {
                throw new ArgumentException();
            }
            double somme = 0;
            // compteur is the 1-based position of the current point within its block; it is reset
            // to 0 and then incremented, so the next point is 1 again.
            int compteur = 1;
            for (int i = 0; i < liste1.Count; i++)
            {
                somme += liste1[i];
                // With 1,2,3,4 and _nbPoints 2 the blocks close at the second and fourth values,
                // giving 1.5 and 3.5. If _nbPoints is 0 or negative no block ever closes and the
                // whole list ends up as the partial block below.
                if (compteur == _nbPoints)
                {
                    m_Retour.Add(somme / _nbPoints);
                    somme = 0;
                    compteur = 0;
                }
                compteur++;
            }
            // After the loop compteur is one past the number of points still summed, so
            // decrementing gives that count, which is 0 when the last block closed exactly.
            compteur--;
            if (compteur > 0)
            {
                // The last partial block is divided by how many points it holds. For 1,2,3,4,5
                // with _nbPoints 2 the output is 1.5, 3.5, 5.
                m_Retour.Add(somme / compteur);
            }
            m_Nom = WOParserFonctionnement.NouveauNom();
            WOParserFonctionnement.ListesParser.Add(m_Nom, m_Retour);
            return m_Nom;
        }
        #endregion
    }
}
