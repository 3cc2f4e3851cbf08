using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using DaltaTec;
using AlvaTec;
using BraveRen;
using System.Drawing;
using POParametres;

namespace PODonnees
{
    /// <summary>
    /// Classe mère des colones de données des séries Penta
    /// </summary>
    [Serializable()]
    public class POSerie:POVersionClasse,ISerializable
    {
        /// <summary>
        /// Variable statique pour auto-incrémenter le nombre de séries : permet de donner un nom à chaque série
        /// </summary>
        [NonSerialized]static int m_NbSeries = 0;

        /// <summary>
        /// Chaine de caractère contenant un nom unique pour la série : SerieX où X vaut 1,2,3...
        /// </summary>
        private string m_NomUnique = "";

        /// <summary>
        /// Gestion des évenements : changement de nom de la série
        /// </summary>
        public event EventHandler<WOEventStringArgs> NomChange;

        /// <summary>
        /// Gestion des évenements : changement de grandeur de la série
        /// </summary>
        public event EventHandler<WOEventGrandeurArgs> GrandeurChange;

        /// <summary>
        /// Gestion des évenements : changement de l'état de verrouillage de la série
        /// </summary>
        public event EventHandler VerouilleChange;
       
        /// <summary>
        /// Chaine de caractère contenant le nom de la série, qui sera utilisé dans les boites à lettres
        /// </summary>
        private string m_Nom = "";

        /// <summary>
        /// Liste des nom de séries, pour les différencier
        /// </summary>
        [NonSerialized]
        protected static List<string> m_NomsSeries = new List<string>();

        /// <summary>
        /// Nom unique de la série
        /// </summary>
        public string NomUnique
        {
            get { return m_NomUnique; }
        }

        /// <summary>
		/// Nom de la colonne de valeur. Si l'on change ce nom, on l'ajoute également à la liste des lexemes disponibles dans
        /// le générateur d'expressions
		/// </summary>
        public string Nom
        {
            get { return m_Nom; }
            set
            {
                // Names are unique across every live series through the static list; a name
                // already taken throws, so the constructor adds a numeric suffix before it gets
                // here.
                if (m_NomsSeries.Contains(value)) throw new ArgumentException("Une série porte déjà ce nom");
                // An empty m_Nom means the series was never named: the first assignment registers
                // both the value and raw-value lists with the expression lexemes, while later
                // assignments only rename them.
                if (m_Nom != "")
                {
                    // The old name is released so another series may take it afterwards.
                    m_NomsSeries.Remove(m_Nom);
                    WOLexemes.RenommeListe(m_Nom, value);
                }
                else
                {
                    WOLexemes.AjouteListe(value, m_Valeurs);
                    WOLexemes.AjouteListe(value + "_____c", m_ValeursBrutes);
                }
                string ancienNom = m_Nom;
                m_Nom = value;
                m_NomsSeries.Add(value);
                // Subscribers receive the previous name, which is empty on the first assignment.
                OnNomChange(ancienNom);
            }
        }

        /// <summary>
        /// Nom de la série des valeurs brutes
        /// </summary>
        public string NomValeursBrutes
        {
            // Raw values are registered with the lexemes under the name plus this five-underscore
            // suffix, so the two must stay identical.
            get { return m_Nom + "_____c"; }
        }

        /// <summary>
        /// Liste de donnée stockée dans la série
        /// </summary>
        protected List<double> m_Valeurs = new List<double>();

        /// <summary>
        /// Liste des valeurs brutes de la série correspondante
        /// </summary>
        private List<double> m_ValeursBrutes = new List<double>();

        /// <summary>
        /// Reading the list marks the statistics stale, because the caller holds the live list and
        /// may modify it without any notification.
        /// </summary>
        public List<double> Valeurs
        {
            get
            {
                m_CalculeAFaire=true;
                return m_Valeurs;
            }
            set
            {
                m_Valeurs.Clear();
                // The values are copied into the existing list so that the reference registered
                // with the lexemes stays the same object.
                m_Valeurs.AddRange(value.ToArray());
                m_CalculeAFaire = true;
            }
        }
        
        public List<double> ValeursBrutes
        {
            get
            {
                m_CalculeAFaire = true;
                return m_ValeursBrutes;
            }
            set
            {
                // Filled in place, like Valeurs, to keep the list registered under
                // NomValeursBrutes.
                m_ValeursBrutes.Clear();
                m_ValeursBrutes.AddRange(value.ToArray());
                m_CalculeAFaire = true;
            }
        }

        /// <summary>
        /// Propriété de la valeur min de la série
        /// </summary>
        public double ValeurMinimale
        {
            // Each statistic is recomputed only while m_CalculeAFaire is set, and none of these
            // getters clears it.
            get { ValeurMin(); return m_ValeurMinimale; }
        }

        /// <summary>
        /// Propriété de la valeur max de la série
        /// </summary>
        public double ValeurMaximale
        {
            get { ValeurMax(); return m_ValeurMaximale; }
        }

        /// <summary>
        /// Propriété de la valeur moyenne de la série
        /// </summary>
        public double ValeurMoyenne
        {
            get { Moyenne(); return m_ValeurMoyenne; }
        }

        /// <summary>
        /// Variable contenant la valeur minimale de la série
        /// </summary>
        double m_ValeurMinimale;

        /// <summary>
        /// Variable contenant la valeur maximale de la série
        /// </summary>
        double m_ValeurMaximale;

        /// <summary>
        /// Variable contenant la valeur moyenne de la série
        /// </summary>
        double m_ValeurMoyenne;

        /// <summary>
        /// Liste des noms de séries (pour différentier les séries)
        /// </summary>
        public static List<string> NomsSeries
        {
            get { return m_NomsSeries; }

        }

        /// <summary>
        /// Variable permet de décaler la lecture (dans le champ m_Valeurs) en cas d'ajout de nouvelle donnée
        /// </summary>
        [NonSerialized] int m_IndexRecuperation;
       
        /// <summary>
        /// Propiété associée à la varibale IndexRecuperation
        /// </summary>
        public int IndexRecuperation
        {
            get { return m_IndexRecuperation; }
            set { m_IndexRecuperation = value; }
        }

        /// <summary>
        /// Propriété spécifiant si la valeur est verrouillée ou non
        /// </summary>
        bool m_Verrouillee;

        /// <summary>
        /// Propriété spécifiant si la valeur est verrouillée ou non
        /// </summary>
        public bool Verrouillee
        {
            get { return m_Verrouillee; }
           
            set
            {
                if (value == m_Verrouillee)
                    return;
                m_Verrouillee = value;
                OnVerrouilleChange();
            }
        }

        /// <summary>
        /// Grandeur associée à la colonne
        /// </summary>
        protected BraveRenGrandeur m_Grandeur;

        /// <summary>
        /// Grandeur associée à la colonne
        /// </summary>
        public BraveRenGrandeur Grandeur
        {
            get { return m_Grandeur; }
            set 
            {
                BraveRenGrandeur ancienneReferenceGrandeur = m_Grandeur;
                AffecteGrandeur(value);
                OnGrandeurChange(ancienneReferenceGrandeur);
            }
        }

        /// <summary>
        /// Variable contenant la valeur -minimum- que peut atteindre la série ou voie
        /// </summary>
        double m_ValeurBasse;

        /// <summary>
        /// Variable contenant la valeur -minimum- que peut atteindre la série ou voie
        /// </summary>
        public double ValeurBasse
        {
            get { return m_ValeurBasse; }
            set { m_ValeurBasse = value; }
        }

        /// <summary>
        /// Variable contenant la valeur -maximum- que peut atteindre la série ou voie
        /// </summary>
        double m_ValeurHaute;

        /// <summary>
        /// Variable contenant la valeur -maximum- que peut atteindre la série ou voie
        /// </summary>
        public double ValeurHaute
        {
            get { return m_ValeurHaute; }
            set { m_ValeurHaute = value; }
        }

        /// <summary>
        /// Set by every change to values or abscissa; it is never reset here, so the statistics are
        /// recomputed on every read.
        /// </summary>
        [NonSerialized]protected bool m_CalculeAFaire=true;

        [NonSerialized]protected POSerie m_SerieAbscisse;

        public POSerie SerieAbscisse
        {
            get { return m_SerieAbscisse; }
            set
            {
                m_SerieAbscisse = value;
                m_CalculeAFaire = true;
            }
        }

        /// <summary>
        /// Indique si la série est dépendente d'une autfe série, c'est à dire l'une est abscisse de l'autre dans la liste POListeSerie 
        /// </summary>
        private bool m_AffectationAbscisse;
        
        /// <summary>
        /// Accesseur : articule si la série est dépendente d'une autfe série, c'est à dire l'une est abscisse de l'autre dans la liste POListeSerie 
        /// </summary>
        public bool AffectationAbscisse
        {
            get { return m_AffectationAbscisse; }
            set { m_AffectationAbscisse = value; }
        }

        [NonSerialized]
        private bool m_RecalculeCourbe;

        public bool RecalculeCourbe
        {
            get { return m_RecalculeCourbe; }
            set { m_RecalculeCourbe = value; }
        }

        private Image m_ImageCible;

        public Image ImageCible
        {
            get { return m_ImageCible; }
            set { m_ImageCible = value; }
        }

        [NonSerialized]
        protected bool m_SerieInterne = false;

        public POBoutonParametres Parametres
        {
            get { return RetourneParametres(); }
            set { AffecteParametres(value); }
        }

        protected string m_NomSerieAbscisse = "";

        public string NomSerieAbscisse
        {
            get { return m_NomSerieAbscisse; }
        }

        public bool SerieInterne
        {
            get { return m_SerieInterne; }
            set { m_SerieInterne = value; }
        }

        /// <summary>
        /// Constructeur de la classe POSerie rempli simplement le champ Nom à la valeur définie en paramètre.
        /// Incrémente le nombre de séries également. Rempli le nom unique de la série via la variable
        /// statique du nombre de séries.
        /// </summary>
        protected POSerie(string _nom,BraveRenGrandeur _grandeur)
        {
            // The suffix is the highest number already used after this prefix, plus one, counting
            // only numbers of 30 or less: with "T1" and "T2" taken, "T" becomes "T3".
            if (m_NomsSeries.Contains(_nom)) _nom = _nom + DetermineNumeroMiniGrandeur(_nom, false);
            Nom = _nom;
            // The counter only grows until RAZNombreSerie, so NomUnique stays distinct even when a
            // display name is reused.
            m_NbSeries++;
            m_NomUnique = "Serie" + m_NbSeries;

            // A null quantity falls back to an arbitrary quantity.
            m_Grandeur = new WOGArbitraire();
            if (_grandeur != null) m_Grandeur = _grandeur;
            else m_Grandeur = new WOGArbitraire();
        }

        /// <summary>
        /// Constructeur servant à l'initialisation d'un objet POSerie depuis un flux serialisé.
        /// Remplit les champs simple de POSerie
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="_context"></param>
        public POSerie(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // The counter is advanced at least past the saved unique number, so series
            // created later do not reuse a loaded number.
            m_NbSeries++;
            m_NomUnique = _info.GetString("NomUnique");
            int numeroUnique;
            if (m_NomUnique.StartsWith("Serie") && int.TryParse(m_NomUnique.Substring(5), out numeroUnique) && numeroUnique > m_NbSeries)
                m_NbSeries = numeroUnique;
            // This goes through the Nom setter, so a file holding a name already in use throws
            // during loading.
            Nom = _info.GetString("NomString");

            double[] buffer = (double[])_info.GetValue("Valeurs", typeof(double[]));

            m_Grandeur = (BraveRenGrandeur)_info.GetValue("Grandeur", typeof(BraveRenGrandeur));
            m_ValeurHaute = _info.GetDouble("ValeurHaute");
            m_ValeurBasse = _info.GetDouble("ValeurBasse");
            m_Verrouillee = _info.GetBoolean("Verrouillee");

            // The read index is set to the count before the saved values are appended, so the
            // reading position starts at the beginning of the loaded data.
            m_IndexRecuperation = m_Valeurs.Count;
            m_Valeurs.AddRange(buffer);
            // Raw values are not saved in the file; they are rebuilt from the loaded values
            // through the quantity conversion.
            AjouteValeursBrutes(m_Valeurs);

            m_AffectationAbscisse = _info.GetBoolean("AffectationAbscisse");
            // The abscissa name is written only when AffectationAbscisse is false, so it must be
            // read under the same condition.
            if (!m_AffectationAbscisse)
                m_NomSerieAbscisse = _info.GetString("SerieAbscisse");
            m_ImageCible = (Image)_info.GetValue("ImageCible", typeof(Image));
            m_CalculeAFaire = true;
        }

        /// <summary>
        /// Méthode permettant de sérializer les données de la classe POSerie pour leur sauvegarde
        /// dans un fichier.
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="_context"></param>
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("NomUnique", m_NomUnique);
            _info.AddValue("NomString", m_Nom);
            _info.AddValue("Valeurs", m_Valeurs.ToArray());

            _info.AddValue("Grandeur", m_Grandeur, typeof(BraveRenGrandeur));
            _info.AddValue("ValeurHaute", m_ValeurHaute);
            _info.AddValue("ValeurBasse", m_ValeurBasse);
            _info.AddValue("Verrouillee", m_Verrouillee);
            _info.AddValue("AffectationAbscisse", m_AffectationAbscisse);
            _info.AddValue("ImageCible", m_ImageCible, typeof(Image));
            // Only the name of the abscissa series is stored, and an empty string means there is
            // none; resolving that name back to an object is left to the code that uses
            // NomSerieAbscisse.
            if (!m_AffectationAbscisse)
            {
                if (m_SerieAbscisse == null)
                    _info.AddValue("SerieAbscisse", "");
                else
                    _info.AddValue("SerieAbscisse", m_SerieAbscisse.Nom);
            }
        }

        /// <summary>
        /// Remplit le champ Grandeur de la classe par la grandeur indiquée en paramètre
        /// </summary>
        /// <param name="_grandeur"></param>
        private void AffecteGrandeur(BraveRenGrandeur _grandeur)
        {
            // A new instance is taken for the quantity name, and then unit, precision and prefix
            // are copied, so this series never shares the caller's quantity object.
            m_Grandeur = WOGrandeurs.NouvelleReferenceGrandeur(_grandeur.NomGrandeur);
            m_Grandeur.NomUnite = _grandeur.NomUnite;
            m_Grandeur.Precision = _grandeur.Precision;
            m_Grandeur.Prefixe = _grandeur.Prefixe;
        }

        /// <summary>
        /// Permet de déterminer le numéro minimum disponible à l'utilisateur afin de le proposer includiquement
        /// </summary>
        protected static int DetermineNumeroMiniGrandeur(string _PremieresLettres, bool _BrareniaLabPresente)
        {
            int numeroRetour=0;
            int numeroSerie;
            string numeroSerieSousChaine;

            foreach (string nomSerie in m_NomsSeries)
            {
                if ((nomSerie.Length > _PremieresLettres.Length) && (nomSerie.Substring(0, _PremieresLettres.Length) == _PremieresLettres))
                {
                    numeroSerieSousChaine = nomSerie.Substring(_PremieresLettres.Length, nomSerie.Length - _PremieresLettres.Length);
                    numeroSerie = 0;
                    // A suffix that does not parse or is above 30 is ignored, so "U31" does not
                    // push the next number to 32.
                    if (int.TryParse(numeroSerieSousChaine, out numeroSerie) && (numeroSerie <= 30) && (numeroSerie > numeroRetour))
                        numeroRetour = numeroSerie;
                }
            }

            if (_BrareniaLabPresente)
            {
                if ((_PremieresLettres == "I") || (_PremieresLettres == "U"))
                {
                    if (numeroRetour < 4) numeroRetour = 3;
                }
            }
            return numeroRetour + 1;
        }

        public virtual void AffecteParametres(POBoutonParametres _param)
        {
            Grandeur = _param.Grandeur;
        }

        public virtual POBoutonParametres RetourneParametres()
        {
            POBoutonParametres boutonParametres = new POBoutonParametres();
            boutonParametres.Grandeur = m_Grandeur;
            boutonParametres.Nom = m_Nom;
            boutonParametres.ValeurBasse = m_ValeurBasse;
            boutonParametres.ValeurHaute = m_ValeurHaute;
            return boutonParametres;
        }

        /// <summary>
        /// Méthode appelée lors du changement de nom de la série
        /// </summary>
        /// <param name="_nom">Ancien nom de la série</param>
        protected void OnNomChange(string _nom)
        {
            EventHandler<WOEventStringArgs> handler = NomChange;

            if (handler != null)
            {
                handler(this, new WOEventStringArgs(_nom));
            }
        }

        /// <summary>
        /// Méthode appelée lors du changement de grandeur de la série
        /// </summary>
        /// <param name="_grandeur">Ancienne grandeur de la série</param>
        protected void OnGrandeurChange(BraveRenGrandeur _grandeur)
        {
            EventHandler<WOEventGrandeurArgs> handler = GrandeurChange;
            
            if (handler != null)
            {
                // The handler receives both the new quantity and the old one, in that order.
                handler(this, new WOEventGrandeurArgs(m_Grandeur,_grandeur));
            }
        }

        /// <summary>
        /// Méthode appelée lors du changement de l'état de verrouillage
        /// </summary>
        protected void OnVerrouilleChange()
        {
            EventHandler handler = VerouilleChange;

            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Methode réinitialisant toutes les données stockées (typiquement lorsqu'il s'agit d'un fichier stocké en mémoire).
        /// </summary>
        public void Reset()
        {
            // The names stay reserved, and the lists are cleared in place so that their lexeme
            // registrations stay valid.
            m_Valeurs.Clear();
            m_ValeursBrutes.Clear();
            m_IndexRecuperation = 0;
        }

        /// <summary>
        /// Méthode permettant d'ajouter des valeurs brutes dans la série
        /// Convertit les valeurs via la méthode de BraveRenGrandeur
        /// </summary>
        /// <param name="_ajoutListe"></param>
        public void AjouteValeursBrutes(IList<double> _ajoutListe)
        {
            for (int i = 0; i < _ajoutListe.Count; i++)
                m_ValeursBrutes.Add(m_Grandeur.RetourneValeur(_ajoutListe[i]));
            m_CalculeAFaire = true;
        }

        /// <summary>
        /// Méthode permettant d'ajouter des valeurs exprimées en unités fondamentales dans la série
        /// </summary>
        /// <param name="_ajoutListe"></param>
        public void AjouteValeursFondamentales(IList<double> _ajoutListe)
        {
            for (int i = 0; i < _ajoutListe.Count; i++)
                m_Valeurs.Add(m_Grandeur.RetourneValeurFondamentale(_ajoutListe[i]));
            m_CalculeAFaire = true;
        }

        /// <summary>
        /// Méthode permettant de calculer la valeur MAXIMALE de la série
        /// </summary>
        protected void ValeurMax()
        {
            if(!m_CalculeAFaire) return;
            // On an empty series the result stays at negative infinity.
            double max = double.NegativeInfinity;
            for (int i = 0; i < m_Valeurs.Count; i++)
                if (max < m_Valeurs[i]) max = m_Valeurs[i];
            m_ValeurMaximale = max;
        }

        /// <summary>
        /// Méthode permettant de calculer la valeur MINIMALE de la série
        /// </summary>
        protected void ValeurMin()
        {
            if(!m_CalculeAFaire) return;
            // On an empty series the result stays at positive infinity.
            double min = double.PositiveInfinity;
            for (int i = 0; i < m_Valeurs.Count; i++)
                if (min > m_Valeurs[i]) min = m_Valeurs[i];
            m_ValeurMinimale = min;
        }

        /// <summary>
        /// Méthode permettant de calculer la valeur MOYENNE de la série
        /// </summary>
        public void Moyenne()
        {
            if (!m_CalculeAFaire) return;
            double somme = 0;
            int NbVal = 0;
            for (int i = 0; i < m_Valeurs.Count; i++)
                if (!double.IsNaN(m_Valeurs[i]))
                {
                    somme += m_Valeurs[i];
                    NbVal++;
                }
            // When every value is NaN, or the list is empty, this is 0 / 0 and gives NaN.
            m_ValeurMoyenne = somme / NbVal;
        }

        /// <summary>
        /// Méthode permettant de supprimer tous les nom de séries/voies existants
        /// </summary>
        public static void RAZNombreSerie()
        {
            m_NbSeries = 0;
            m_NomsSeries.Clear();
        }
    }
}
