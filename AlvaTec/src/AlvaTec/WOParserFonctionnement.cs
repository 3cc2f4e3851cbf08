/*
 * Holds the parser's working state in static fields shared by every caller. Initialise resets the
 * list table, the result list, the index range and the name counter.
 */
using System.Collections.Generic;

namespace AlvaTec 
{
    internal static class WOParserFonctionnement
    {
        internal static Dictionary<string, List<double>> ListesParser;
        internal static int IndexDepart = 0;
        internal static int IndexFin = 0;
        internal static int IndexListe = 0;
        internal static List<double> ListeRetour;
        internal static int CompteurListe = 0;
        internal static double Retour = 0;
        internal static bool ChercheParametres = false;
        internal static List<string> Parametres;
        internal static string ChercheParametresFonction = "";
        internal static bool ValeursBrutes = false;
        /// <summary>
        /// CompteurListe, Retour, Parametres, the search flags and ValeursBrutes are not reset here
        /// and keep values from earlier use.
        /// </summary>
        internal static void Initialise(int _IndexDepart, int _IndexFin)
        {
            ListesParser = new Dictionary<string, List<double>>();
            ListeRetour = new List<double>();
            IndexDepart = _IndexDepart;
            IndexFin = _IndexFin;
            IndexListe = 0;
        }
        /// <summary>
        /// After Initialise, the generated names run "ListesParser1", "ListesParser2", and so on.
        /// </summary>
        internal static string NouveauNom()
        {
            IndexListe++;
            return "ListesParser" + IndexListe;
        }
    }

}
