/*
 * Holds one measurement document: its series, the views that show them, the tab layout and the
 * print settings, and it coordinates every change to them. Series enter through
 * EventCreationSerie, whether from opening a file, importing or another sender. There each one is
 * linked to an abscissa series, registered with every view, and watched for name and quantity
 * changes so that calculated series can follow. An acquisition runs as CommenceAcquisition, then
 * repeated EventMetAJourMesures or InsereAcquisitionManuelle calls, then FinAcquisition; these
 * fill m_SeriesAcquisition through m_DicoSeriesEntrees and m_DicoAssociationAcquisition. Saving
 * writes counts followed by indexed entries, and after the reading constructor
 * MetAJourApresLecture is needed to relink abscissas and re-create each series in the views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.IO;

using PODonnees;
using POParametres;
using DaltaTec;
using Fensanix.Controles;
using Fensanix.Dialogues;
using Fensanix.Interfaces;

namespace Fensanix
{
    /// <summary>
    /// Serialized through a custom constructor and GetObjectData, which must keep the same key
    /// names and the same order of counts and indexed entries, or a saved document will not read
    /// back.
    /// </summary>
    [Serializable]
    public class PODocument : POVersionClasse
    {
        /// <summary>
        /// Time parameters of the current time series. They are replaced whenever a created series
        /// carries POTempsParametres or a POSerieTemps is edited, and they are handed to the views
        /// when CommenceAcquisition builds a replacement time series.
        /// </summary>
        private POTempsParametres m_TempsParametres = new POTempsParametres();
        public POTempsParametres TempsParametres
        {
            get { return m_TempsParametres; }
            set { m_TempsParametres = value; }
        }
        
        /// <summary>
        /// One parser, reused to turn formulas into value lists during acquisition and
        /// recalculation; the lookups of list and input names elsewhere create a fresh WOParser
        /// each time.
        /// </summary>
        WOParser m_Parser = new WOParser();

        /// <summary>
        /// Raised from OnDocumentModifie, which the Modifie setter calls only when the flag flips,
        /// so a run of edits raises it once until Modifie is set back to false.
        /// </summary>
        public event EventHandler DocumentModifie;   // Evenement déclanché lorsqu'un événement influant le résultat 
                                                     // du calcul change.

        private List<POInterfaceAffichageDonnees> m_Vues;
        /// <summary>
        /// Order matters: GetObjectData saves each view's Parametres by position and the reading
        /// path assigns them back by the same position, so inserting or removing a view shifts
        /// which parameters each view receives.
        /// </summary>
        public List<POInterfaceAffichageDonnees> Vues
        {
            get { return m_Vues; }
            set { m_Vues = value; }
        }

        /// <summary>
        /// Document series in list order, which is also the column order of CopieDonnees.
        /// EventCreationSerie inserts a new abscissa at index 0, and opening a time series regroups
        /// the list so that each abscissa is followed by the series that use it.
        /// </summary>
        private List<POSerie> m_Series;
        public List<POSerie> Series 
        {
            get { return m_Series; }
        }

        private string m_NomFichier = "";

        private bool m_Modifie;     // Si le document a subi une modification
        /// <summary>
        /// Setting the value it already has does nothing; only a real change raises
        /// DocumentModifie. For example false then true raises it, and a second true does not.
        /// </summary>
        public bool Modifie
        {
            get { return m_Modifie; }
            set
            {
                if(value != m_Modifie)
                {
                    m_Modifie = value;
                    OnDocumentModifie();
                }
            }
        }

        /// <summary>
        /// Rebuilt empty by every CommenceAcquisition. EventMetAJourMesures uses it to route each
        /// input's batch to its series, and formula rewriting looks up series names through it.
        /// Dictionary.Add rejects a second series for the same input, so one input maps to one
        /// series.
        /// </summary>
        private Dictionary<BraveRen.WOEntreeCapteur, POSerieEntreeCapteur> m_DicoSeriesEntrees;   // Dictionnaire contenant les entrées calculées 
                                                                                                // lors d'une acquisition d'une serie d'entrées
                                                                                                // La clé est l'entrée de l'oscillo 

        private List<POSerie> m_SeriesAcquisition;      // Liste de courbes utilisés en cours d'acquisition.
        /// <summary>
        /// Index 0 is the abscissa: the time series for a temporal acquisition, or the manual entry
        /// or keyboard abscissa for a manual one. EventMetAJourMesures reads index 0 as the time
        /// series. The list is null until the first CommenceAcquisition.
        /// </summary>
        public List<POSerie> SeriesAcquisition
        {
            get { return m_SeriesAcquisition; }
        }

        /// <summary>
        /// Created only in the temporal branch of CommenceAcquisition and filled by
        /// TraitementVoiesCalculees; MetAJourSeriesCalculeesAcquisition recomputes each entry on
        /// every batch.
        /// </summary>
        private List<POSerieVoieCalculee> m_SeriesCalculees;    // Liste des voies calculés en cours d'acquisition
        /// <summary>
        /// In the manual branch of CommenceAcquisition each key is an internal copy and its value
        /// is the listed series it was made from. InsereAcquisitionManuelle copies values along
        /// these pairs, and TraitementVoiesCalculees uses the value names to rewrite formulas.
        /// </summary>
        private Dictionary<POSerie, POSerie> m_DicoAssociationAcquisition;  // Dictionnaire de série POSerieVoieCalculee 
                                                                                // vers POSerieVoieCalculee-Numérique 

        public string NomFichier
        {
            get { return m_NomFichier; }
            set { m_NomFichier = value; }
        }

        /// <summary>
        /// Filled only by the reading constructor and consumed by MetAJourApresLecture, which gives
        /// entry i to view i; a document built with the default constructor leaves it null.
        /// </summary>
        POInterfaceVueParametres[] m_ParametresVues;

        POImpressionParametres m_ParametresImpression;     // Paramètres d'impression
        public POImpressionParametres ParametresImpression
        {
            get { return m_ParametresImpression; }
            set { m_ParametresImpression = value; }
        }

        // Onglet
        int m_IndexOngletActif;
        public int IndexOngletActif
        {
            get { return m_IndexOngletActif; }
            set { m_IndexOngletActif = value; }
        }

        /// <summary>
        /// Number of used slots in m_ParametresOnglets; only that many entries are written and read
        /// back.
        /// </summary>
        int m_NbOnglets;
        public int NbOnglets
        {
            get { return m_NbOnglets; }
            set { m_NbOnglets = value; }
        }

        /// <summary>
        /// A fixed array of six slots, from InitialiseDocument or from the reading constructor;
        /// entries at NbOnglets and beyond stay null.
        /// </summary>
        POOngletParametres[] m_ParametresOnglets;
        public POOngletParametres[] ParametresOnglets
        {
            get { return m_ParametresOnglets; }
            set { m_ParametresOnglets = value; }
        }


        /// <summary>
        /// DocumentReset runs first because it clears class-level series numbering and lexeme
        /// lists. InitialiseDocument then builds one tab, the acquisition graph, the table view and
        /// default print settings.
        /// </summary>
        public PODocument()
        {
            DocumentReset();
            InitialiseDocument();
        }

        /// <summary>
        /// Reads in the order GetObjectData writes. InitialiseDocument runs first so the lists
        /// exist and the two default views are present. Saved series are only collected here; their
        /// abscissa links and their registration in the views wait for MetAJourApresLecture.
        /// </summary>
        public PODocument(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            // A lire :
            // > Séries
            // > POGrapheAffiche
            // > POTableur
            // > Paramètres d'impression

            InitialiseDocument();

            // Series come back by the keys Serie0 to Serie{n-1}; for example NbSeries 3 reads
            // Serie0, Serie1 and Serie2.
            int NbSeries = _info.GetInt32("NbSeries");
            for (int i = 0; i < NbSeries; i++)
            {
                m_Series.Add((POSerie)_info.GetValue("Serie" + i.ToString(), typeof(POSerie)));
            }

            int NbVues = _info.GetInt32("NbVues");
            // One parameter object per saved view, kept until MetAJourApresLecture hands them out
            // by index.
            m_ParametresVues = new POInterfaceVueParametres[NbVues];
            for (int i = 0; i < NbVues; i++)
            {
                m_ParametresVues[i] = (POInterfaceVueParametres)_info.GetValue("ParametresVues" + i.ToString(), typeof(POInterfaceVueParametres));
            }

            // Lecture des paramètres des onglets
            m_NbOnglets = _info.GetInt32("NbOnglets");
            // Six slots regardless of NbOnglets, as in InitialiseDocument; the loop fills the
            // first NbOnglets of them, replacing the default tab that InitialiseDocument put in
            // slot 0.
            m_ParametresOnglets = new POOngletParametres[6];
            for (int i = 0; i < m_NbOnglets;i++)
            {
                m_ParametresOnglets[i] = (POOngletParametres)_info.GetValue("ParametresOnglets" + i.ToString(), typeof(POOngletParametres));
            }

            // Lecture de l'index de l'onglet actif
            m_IndexOngletActif = _info.GetInt32("IndexOngletActif");


            // Ajout des affichages (graphe/table)
            for (int j = 0; j < m_ParametresVues.Length; j++)
            {// Ajout du graphe
                // Only display-type views need a new graph, because the acquisition graph and the
                // table already exist from InitialiseDocument. With one saved display graph,
                // m_Vues holds the acquisition graph, the table and that graph, in that order.
                if (m_ParametresVues[j].TypeVue == E_TypeVue.Affichage)
                {
                    m_Vues.Add(new POGrapheAffiche(this, m_ParametresVues[j].IndexOnglet));
                }
            }

            // Parameters are assigned by position, so the saved view order must match the order of
            // m_Vues; if fewer views are present than were saved, this loop throws. A display graph
            // builds its curves from them, so it gets them once, in MetAJourApresLecture.
            for (int i = 0; i < m_ParametresVues.Length; i++)
                if (m_ParametresVues[i].TypeVue != E_TypeVue.Affichage)
                    m_Vues[i].Parametres = m_ParametresVues[i];

            // Print settings are read last, matching the last value GetObjectData writes.
            m_ParametresImpression = (POImpressionParametres)_info.GetValue("ConfigurationImpression", typeof(POImpressionParametres));
        }

        /// <summary>
        /// Counts are written before their entries so the reader knows how many indexed keys to
        /// fetch; the base class writes its own data first.
        /// </summary>
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            // Ecrire :
            // > Les données de la classe POSerie 
            // > Les différentes POVue utilisés 
            // > Les paramètres d'impression

            base.GetObjectData(_info, _context);
            _info.AddValue("NbSeries", m_Series.Count);
            for(int i = 0; i < m_Series.Count; i++)
            {
                _info.AddValue("Serie" + i.ToString(), m_Series[i], typeof(POSerie));
            }

            // Only each view's Parametres is stored, not the view itself, so the reading
            // constructor rebuilds views of the right kind from TypeVue.
            _info.AddValue("NbVues", m_Vues.Count);
            for(int i = 0; i < m_Vues.Count; i++)
            {
                _info.AddValue("ParametresVues" + i.ToString(), m_Vues[i].Parametres, typeof(POInterfaceVueParametres));
            }

            // Enregistrement des paramètres onglets
            _info.AddValue("NbOnglets", m_NbOnglets);
            // Only the used tab slots are written; for example NbOnglets 2 writes
            // ParametresOnglets0 and ParametresOnglets1.
            for (int i = 0; i < m_NbOnglets; i++)
                _info.AddValue("ParametresOnglets" + i.ToString(), m_ParametresOnglets[i], typeof(POOngletParametres));

            // Enregistrement de l'index actif
            _info.AddValue("IndexOngletActif", m_IndexOngletActif);

            // Enregistrement des paramètres d'impression
            _info.AddValue("ConfigurationImpression", m_ParametresImpression, typeof(POImpressionParametres));
        }

        /// <summary>
        /// Relinks and publishes the series the reading constructor collected. The list is copied
        /// and cleared because EventCreationSerie, called with this as sender, appends each series
        /// back to m_Series and registers it with every view.
        /// </summary>
        public override void MetAJourApresLecture()
        {
            // Création des séries de la liste m_Series 
            POSerie[] listSerie = m_Series.ToArray();
            m_Series.Clear();

            for (int i = 0; i < listSerie.Length; i++)
            {
                // A series that is not itself an abscissa finds its abscissa by matching the saved
                // NomSerieAbscisse against every name in the snapshot, so it may point to a series
                // listed after it. The first match wins, and no match leaves the series unlinked.
                if(!listSerie[i].AffectationAbscisse)
                {
                    for (int j = 0; j < listSerie.Length; j++)
                    {
                        if (listSerie[i].NomSerieAbscisse == listSerie[j].Nom)
                        {
                            listSerie[i].SerieAbscisse = listSerie[j];
                            break;
                        }
                    }
                }

                // The true flag reaches each view's CreerSerie as the file-opening flag. After
                // every series is re-created, each view receives its saved parameters by index,
                // display graphs included, so their curves can find series that now exist.
                POBoutonParametres param = listSerie[i].Parametres;
                
                // appel de l'evenement du create série
                EventCreationSerie(this, new POEventBACreationArgs(listSerie[i], param, true));
            }
            
            // Associer les séries aux POVue
            for (int i = 0; i < m_Vues.Count; i++)
                m_Vues[i].Parametres = m_ParametresVues[i];
        }

        /// <summary>
        /// Builds tab-separated text: a row of series names, a row of units (prefix plus unit
        /// name), then one row per measurement index up to the longest series. A shorter series
        /// leaves an empty cell; series of 3 and 2 values give 3 data rows, the third holding a
        /// value, a tab and a tab. Every cell, header or value, ends with a tab, and each row ends
        /// with a newline.
        /// </summary>
        StringBuilder CopieDonnees()
        {
            StringBuilder strBuilder = new StringBuilder();
            int NbreMesures = 0;
            for (int i = 0; i < m_Series.Count; i++)
            {
                // affichage du nom de la serie
                strBuilder.Append(m_Series[i].Nom + "\t");
            }
            strBuilder.Append("\n");
            for (int i = 0; i < m_Series.Count; i++)
            {
                // The longest series sets the row count during the unit pass, so no separate pass
                // is needed. A prefix equal to "Aucun" is left out of the unit.
                if (NbreMesures < m_Series[i].Valeurs.Count)
                    NbreMesures = m_Series[i].Valeurs.Count;
                // affichage du prefixe de l'unité
                if (m_Series[i].Grandeur.Prefixe != "Aucun")
                    strBuilder.Append(m_Series[i].Grandeur.Prefixe);

                // affichage du nom de l'unité
                strBuilder.Append(m_Series[i].Grandeur.NomUnite + "\t");
            }
            strBuilder.Append("\n");
            // Verification qu'une courbe se soit acquise 
            if (NbreMesures == 0)
            {
                // With no values at all, the result is just the two header rows.
                return strBuilder;
            }

            for (int i = 0; i < NbreMesures; i++)
            {
                for (int j = 0; j < m_Series.Count; j++)
                {
                    // pour tt les valeurs 
                    if (m_Series[j].Valeurs.Count > i)
                    {
                        strBuilder.Append(m_Series[j].Grandeur.RetourneValeurArrondie(m_Series[j].Valeurs[i]).ToString() + "\t");
                    }
                    else
                    {
                        strBuilder.Append("\t");
                    }
                }
                strBuilder.Append("\n");
            }

            return strBuilder;
        }

        /// <summary>
        /// Writes the copy text to a new file from Path.GetTempFileName and returns its path;
        /// nothing here deletes that file.
        /// </summary>
        public string CopieDonneesFichierTemporaire()
        {
            StringBuilder strBuilder = CopieDonnees();

            string fichier = Path.GetTempFileName();
            FileStream fs = new FileStream(fichier, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(strBuilder.ToString());
            // Flush is needed because closing the FileStream does not flush the StreamWriter's
            // buffer; without it, buffered text would not reach the file.
            sw.Flush();
            fs.Close();

            return fichier;
        }

        public void CopieDonneesPressePapier()
        {            
            // Windows Forms clipboard calls require an STA thread. SetText rejects empty text, and
            // CopieDonnees always yields at least the two header line breaks.
            System.Windows.Forms.Clipboard.Clear();
            System.Windows.Forms.Clipboard.SetText(this.CopieDonnees().ToString(), TextDataFormat.Text);
        }

        /// <summary>
        /// Turns imported records into sensor-input series, lets the user review them in
        /// PODlgImport, then creates the accepted ones through EventCreationSerie with this as
        /// sender. A null list throws ArgumentNullException and an empty one
        /// ArgumentOutOfRangeException. Records without Entree are skipped, and if none remain no
        /// dialog is shown.
        /// </summary>
        public void ImporterDonnees(List<BraveRen.WODonneesImport> _data)
        {
            if (_data == null)
                throw new ArgumentNullException();
            if (_data.Count == 0)
                throw new ArgumentOutOfRangeException();

            // Créé une liste de séries
            List<POSerie> lstSeries = new List<POSerie>();
            for (int i = 0; i < _data.Count; i++)
            {
                POSerie serie = null;
                if (_data[i].Entree != null)
                {
                    POEntreeParametres entree = new POEntreeParametres(_data[i].Entree);
                    serie = new POSerieEntreeCapteur(entree);
                    // Raw values keep the imported numbers, and AjouteValeursFondamentales derives
                    // the fundamental values from them; each receives its own array copy of the
                    // data.
                    serie.ValeursBrutes = new List<double>(_data[i].Valeurs.ToArray());
                    serie.AjouteValeursFondamentales(_data[i].Valeurs.ToArray());                    
                }
                
                if(serie!=null)
                    lstSeries.Add(serie);
            }

            if (lstSeries.Count == 0)
                return;

            // Boite de dialogue d'importation
            PODlgImport dlgImport = new PODlgImport();
            // The dialog works on this list, and its Series afterwards is what gets created;
            // cancelling creates nothing.
            dlgImport.Series = lstSeries;            
            if (dlgImport.ShowDialog() != DialogResult.OK)
                return;


            // Récupération des séries
            for(int i = 0; i < dlgImport.Series.Count;i++)
            {
                POBoutonParametres poBouton = null;
                // Only sensor-input and keyboard series are created: each is given its target
                // image and locked first. Any other type leaves poBouton null and is skipped.
                if(dlgImport.Series[i] is POSerieEntreeCapteur)
                {
                    dlgImport.Series[i].ImageCible = POIHMBaseAppareil.POFabricationAppareilControl.AppareilControl.GetImageCible(((POSerieEntreeCapteur)dlgImport.Series[i]).Entree);
                    poBouton = dlgImport.Series[i].Parametres;
                    dlgImport.Series[i].Verrouillee = true;
                }
                else if (dlgImport.Series[i] is POSerieVoieClavier)
                {
                    dlgImport.Series[i].ImageCible = Properties.Resources.CibleClavier;
                    poBouton = dlgImport.Series[i].Parametres;
                    dlgImport.Series[i].Verrouillee = true;
                }

                if (poBouton != null)
                { // Créé la série             
                    // With this as sender the series goes through the file-opening branch, which
                    // appends it and sets Modifie; the file-opening flag passed on to the views is
                    // false.
                    EventCreationSerie(this, new POEventBACreationArgs(dlgImport.Series[i], poBouton, false));
                }
            }
        }

        #region Méthodes
        /// <summary>
        /// Remet la classe POSerie, AnalyseString et WOExpression à 0
        /// </summary>
        private void DocumentReset()
        {
            // These calls go through class names, so they clear series numbering and lexeme lists
            // shared beyond this document instance.
            PODonnees.POSerie.RAZNombreSerie();
            AlvaTec.WOLexemes.SupprimeToutesLesListes();
            AlvaTec.WOLexemes.SupprimeToutesLesEntrees();
        }

        /// <summary>
        /// Initialise les propriété du document sur les valeurs par défaut 
        /// </summary>
        private void InitialiseDocument()
        {
            // Organisation de l'interface
            m_ParametresOnglets = new POOngletParametres[6];
            // One tab in use, with layout 0; the other five slots stay null.
            m_NbOnglets = 1;

            POOngletParametres param = new POOngletParametres();
            param.DispositionVuesOnglet = 0;

            m_ParametresOnglets[0] = param; // On met un onglet par défaut

            m_Series = new List<POSerie>();
            m_DicoSeriesEntrees = new Dictionary<BraveRen.WOEntreeCapteur, POSerieEntreeCapteur>();

            m_Vues = new List<POInterfaceAffichageDonnees>();

            // The acquisition graph is created first and placed on tab 0, then the table. The
            // reading constructor relies on this fixed order when it appends display graphs after
            // them.
            POGrapheAcquisition graphique = new POGrapheAcquisition(this);
            graphique.Parametres.IndexOnglet = 0;
            m_Vues.Add(graphique); 
            
            // Ajout d'un table de donnée
            m_Vues.Add(new POTableur(this)); 


            m_ParametresImpression = new POImpressionParametres();
        }

        /// <summary>
        /// Supprime la POSerieEntreeEventuelle assigné à _entree
        /// </summary>
        /// <param name="_entree">Entrée capteur </param>
        public void SupprimeSerie_Entree(BraveRen.WOEntreeCapteur _entree)
        {
            // Every series bound to this input is removed, not only the first. EventSupprimerSerie
            // removes items from m_Series (dependents too) while this loop runs, so the walk
            // starts again after each removal.
            for (int i = 0; i < m_Series.Count; i++)
            {
                POSerieEntreeCapteur serie = m_Series[i] as POSerieEntreeCapteur;
                if(serie != null)
                {
                    if(serie.Entree == _entree)
                    {
                        EventSupprimerSerie(this, new POEventBAArgs(serie));
                        i = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Verrouille la POSerieEntreeEventuelle assigné à _entree
        /// </summary>
        /// <param name="_entree">Entrée capteur </param>
        public void VerrouilleSerie_Entree(BraveRen.WOEntreeCapteur _entree)
        {
            // Detaches every sensor series bound to _entree by locking it and clearing its Entree;
            // CommenceAcquisition only fills unlocked sensor series. A locked abscissa also locks
            // each series that uses it.
            for (int i = 0; i < m_Series.Count; i++)
            {
                POSerieEntreeCapteur serie = m_Series[i] as POSerieEntreeCapteur;
                if (serie != null)
                {
                    if (serie.Entree == _entree)
                    {
                        // Clearing Entree means later searches by input, such as
                        // SupprimeSerie_Entree, no longer find this series.
                        if (serie.AffectationAbscisse)
                        {
                            serie.Verrouillee = true;
                            serie.Entree = null;
                            for (int j = 0; j < m_Series.Count; j++)
                            {
                                if(m_Series[j].SerieAbscisse == serie)
                                    m_Series[j].Verrouillee = true;
                            }
                        }
                        else
                        {
                            serie.Verrouillee = true;
                            serie.Entree = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retire la vue _vue du document 
        /// </summary>
        /// <param name="_vue">Référence vers la vue à retirer</param>
        public void SupprimerVue(POInterfaceAffichageDonnees _vue)
        {
            // A null view is ignored. Removing a view shifts the positions used to save and
            // restore view parameters.
            if (_vue == null)
                return;

            m_Vues.Remove(_vue);
            Modifie = true;
        }
        #endregion

        #region Méthodes d'évenement

        /// <summary>
        /// Methode appelé lorsqu'une série est créé
        /// </summary>
        /// <param name="_sender">Expéditeur POBoutonAssocie</param>
        /// <param name="_args">Paramètres</param>
        public void EventCreationSerie(object _sender, POEventBACreationArgs _args)
        {
            // Any series created with POTempsParametres becomes the document's source of time
            // parameters, whatever the sender.
            if (_args.Parametres is POTempsParametres)
            {
                m_TempsParametres = _args.Parametres as POTempsParametres;
            }

            // Calls with this as sender come from MetAJourApresLecture, ImporterDonnees or the
            // replacement time series of CommenceAcquisition. Here the series is appended without
            // the abscissa linking and input checks of the other branch.
            if (_sender == this)
            { // Ajout de la série ouverte
                if (_args.Parametres is POTempsParametres)
                {
                    m_Series.Add(_args.Serie);
                    _args.Serie.ImageCible = Properties.Resources.CibleTemps;
                    List<POSerie> series = new List<POSerie>();
                    // Adding a time series regroups the list as each abscissa followed by the
                    // series whose SerieAbscisse is that abscissa, and only such series are kept.
                    // For example [T1, a on T1, T2, b on T1] becomes [T1, a, b, T2].
                    for (int i = 0; i < m_Series.Count; i++)
                    {
                        if (m_Series[i].AffectationAbscisse)
                        {
                            series.Add(m_Series[i]);
                            for (int j = 0; j < m_Series.Count; j++)
                            {
                                if (m_Series[j].SerieAbscisse == m_Series[i])
                                    series.Add(m_Series[j]);
                            }
                        }
                    }
                    m_Series = series;
                }
                else
                {
                    m_Series.Add(_args.Serie);
                }

                // ajout des variations de nom et de grandeur
                _args.Serie.NomChange += new EventHandler<BraveRen.WOEventStringArgs>(EventSerieNomChange);
                // Name and quantity changes are watched so that calculated formulas follow renames
                // and series sharing a quantity can be updated together.
                _args.Serie.GrandeurChange += new EventHandler<BraveRen.WOEventGrandeurArgs>(EventSerieGrandeurChange);

                // envoie de l'information aux POInterfaceAffichageDonnees
                for (int i = 0; i < m_Vues.Count; i++)
                {
                    m_Vues[i].CreerSerie(_args.Serie, _args.Parametres, _args.OuvertureFichier);
                }

                // A POSerieFensanixation is tied to the last series whose name equals
                // NomSerieAssocciee, since the loop does not stop at a match; an empty name leaves
                // it untied. If it already has an abscissa, its values are computed now and pushed
                // to the views. Its ValeursCalculees event is hooked so later results refresh the
                // calculated series that depend on it.
                if (_args.Serie is POSerieFensanixation)
                {
                    POFensanixationParametres param = _args.Parametres as POFensanixationParametres;
                    string nomSeriesAssocciee = param.NomSerieAssocciee;
                    if (nomSeriesAssocciee != "")
                    {
                        for (int i = 0; i < m_Series.Count; i++)
                        {
                            if (m_Series[i].Nom == nomSeriesAssocciee)
                            {
                                ((POSerieFensanixation)_args.Serie).SerieAssociee = m_Series[i];
                            }
                        }
                    }

                    if (_args.Serie.SerieAbscisse != null)
                    {
                        ((POSerieFensanixation)_args.Serie).CalculeAPartirValeursAbscisses();

                        List<POSerie> t_series = new List<POSerie>();
                        t_series.Add(_args.Serie);
                        for (int i = 0; i < m_Vues.Count; i++)
                            m_Vues[i].MetAJourMesures(t_series);
                    }

                    ((POSerieFensanixation)_args.Serie).ValeursCalculees += new EventHandler(EventSerieFensanixationValeursCalculees);
                }

                // This branch marks the document modified in every case and returns before the
                // other branch.
                Modifie = true;
                return;
            }
            else
            { // Série ajoutée par un bouton d'affectation  
                // A new abscissa becomes the abscissa of every existing series and is placed
                // first; with [a, b], adding X gives [X, a, b] with a and b pointing to X.
                if (_args.Serie.AffectationAbscisse)
                {
                    if (m_Series.Count != 0)
                    {
                        for (int i = 0; i < m_Series.Count; i++)
                        {
                            m_Series[i].SerieAbscisse = _args.Serie;
                        }
                    }

                    m_Series.Insert(0, _args.Serie);
                }
                else
                {
                    // Otherwise the series takes the last abscissa in the list, found by searching
                    // from the end; with no abscissa present it stays unlinked.
                    for (int i = m_Series.Count - 1; i > -1; i--)
                    {
                        if (m_Series[i].AffectationAbscisse)
                        {
                            _args.Serie.SerieAbscisse = m_Series[i];
                            break;
                        }
                    }

                    // The input may already be held by an unlocked sensor series. If that series
                    // has no values, the user is warned and the new series is not added. If it has
                    // values, it is locked and the new series takes over the input.
                    if (_args.Serie is POSerieEntreeCapteur)
                    {
                        for (int i = 0; i < m_Series.Count; i++)
                        {
                            if (m_Series[i] is POSerieEntreeCapteur)
                            {
                                if (((POSerieEntreeCapteur)m_Series[i]).Entree == ((POSerieEntreeCapteur)_args.Serie).Entree)
                                {
                                    if (m_Series[i].Verrouillee == false)
                                    {
                                        if (m_Series[i].Valeurs.Count == 0)
                                        {
                                            MessageBox.Show("Voie déjà affectée et aucune valeur acquise", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            return;
                                        }
                                        else
                                            m_Series[i].Verrouillee = true;
                                    }
                                }
                            }
                        }

                    }
                    else if (_args.Serie is POSerieVoieCalculee)
                    {
                        // A calculated series is computed from the current lists before it is
                        // added and shown.
                        CalculeVoieCalculee(_args.Serie as POSerieVoieCalculee);
                    }

                    m_Series.Add(_args.Serie);
                }

                // ajout des variations de nom et de grandeur
                _args.Serie.NomChange += new EventHandler<BraveRen.WOEventStringArgs>(EventSerieNomChange);
                _args.Serie.GrandeurChange += new EventHandler<BraveRen.WOEventGrandeurArgs>(EventSerieGrandeurChange);

                // envoie de l'information aux POInterfaceAffichageDonnees
                for (int i = 0; i < m_Vues.Count; i++)
                {
                    m_Vues[i].CreerSerie(_args.Serie, _args.Parametres, _args.OuvertureFichier);
                }

                if (_args.Serie is POSerieFensanixation)
                {
                    POFensanixationParametres param = _args.Parametres as POFensanixationParametres;
                    string nomSeriesAssocciee = param.NomSerieAssocciee;
                    if (nomSeriesAssocciee != "")
                    {
                        for (int i = 0; i < m_Series.Count; i++)
                        {
                            if (m_Series[i].Nom == nomSeriesAssocciee)
                            {
                                ((POSerieFensanixation)_args.Serie).SerieAssociee = m_Series[i];
                            }
                        }
                    }

                    if (_args.Serie.SerieAbscisse != null)
                    {
                        ((POSerieFensanixation)_args.Serie).CalculeAPartirValeursAbscisses();

                        List<POSerie> t_series = new List<POSerie>();
                        t_series.Add(_args.Serie);
                        for (int i = 0; i < m_Vues.Count; i++)
                            m_Vues[i].MetAJourMesures(t_series);
                    }

                    ((POSerieFensanixation)_args.Serie).ValeursCalculees += new EventHandler(EventSerieFensanixationValeursCalculees);
                }

                // Unlike the other branch, this one leaves Modifie unchanged while a file is being
                // opened.
                if (_args.OuvertureFichier == false)
                    Modifie = true;
            }
        }

        /// <summary>
        /// Supprime la série _args.Serie et la retire de la liste des séries pour un affichage.
        /// </summary>
        /// <param name="_sender">Expéditeur POSansEcranControlBase</param>
        /// <param name="_args">Paramètres</param>
        public void EventSupprimerSerie(object _sender, POEventBAArgs _args)
        {
            // Asking to remove a series the document does not hold throws
            // InvalidOperationException.
            if (m_Series.Contains(_args.Serie) == false)
            {
                throw new InvalidOperationException("Série inexistante dans le document");
            }

            List<POSerie> listeSerie = new List<POSerie>();
            // The removal set holds, in order: for an abscissa, each series using it; then each
            // calculated series whose formula lists this name; then the series itself, last.
            if (_args.Serie.AffectationAbscisse)
            {  // Cherche les séries se rapportant à la série 
                for (int i = 0; i < m_Series.Count; i++)
                {
                    if (m_Series[i].SerieAbscisse == _args.Serie)
                    {
                        listeSerie.Add(m_Series[i]);
                    }
                }
            }

            for (int i = 0; i < m_Series.Count; i++)
            {
                // Cherche les séries calculées où cette série est utilisée
                if (m_Series[i] is POSerieVoieCalculee)
                {
                    // Names found by TrouveListe are compared with this series' name ignoring
                    // case; the Contains check keeps a calculated series from being added twice.
                    List<string> lsttest = new WOParser().TrouveListe((m_Series[i] as POSerieVoieCalculee).FormuleAcquisition);
                    for (int j = 0; j < lsttest.Count; j++)
                    {
                        if (lsttest[j].ToLower() == _args.Serie.Nom.ToLower())
                            if (!listeSerie.Contains(m_Series[i]))
                                listeSerie.Add(m_Series[i]);
                    }
                }
            }

            // Ajout de la série à la liste
            listeSerie.Add(_args.Serie);

            // Each series in the set leaves m_Series, every view (through InvokeIfNeeded on the
            // view's control), the POSerie.NomsSeries registry and the lexeme lists under its
            // name.
            for (int j = 0; j < listeSerie.Count; j++)
            { // Pour chaque série        
                POSerie serie = listeSerie[j];
                // Retire la série desséries                
                m_Series.Remove(serie);

                for (int i = 0; i < m_Vues.Count; i++)
                {
                    POAction<POSerie> action = (_serie) =>
                    {
                        m_Vues[i].SupprimerSerie(_serie);
                    };

                    ((Control)m_Vues[i]).InvokeIfNeeded<POSerie>(action, listeSerie[j]);
                }
                

                POSerie.NomsSeries.Remove(serie.Nom);
                AlvaTec.WOLexemes.SupprimeListe(serie.Nom);
            }
            Modifie = true;
        }

        /// <summary>
        /// Méthode déclenchée lorsque les paramètres d'un courbe ont changés pour mettre à jour l'affichage.
        /// </summary>
        /// <param name="_sender">Expéditeur POSansEcranControlBase</param>
        /// <param name="_args">Paramètres</param>
        public void EventParametresCourbeModifie(object _sender, EventArgs _args)
        {
            // Views other than the table are invalidated together with their children, and Update
            // repaints each one at once.
            for (int i = 0; i < m_Vues.Count; i++)
            {
                if (!(m_Vues[i] is POTableur))
                {
                    m_Vues[i].Invalidate(true);
                    m_Vues[i].Update();
                }
            }
                        
            Modifie = true;
        }

        /// <summary>
        /// Méthode appelé lorsque les paramètres d'une POSerie sont changés aprés la création  
        /// pour mettre à jour les POVue.
        /// </summary>
        /// <param name="_sender">Expéditeur</param>
        /// <param name="_args">Paramètres contenant la série modifiée</param>
        public void EventParametresSerieModifies(object _sender, POEventBAArgs _args)
        {
            // Every view is told first; then dependent values are refreshed by type. A calculated
            // series is recomputed and its values pushed, a POSerieFensanixation goes through the
            // same path as when it finishes computing, and a time series refreshes
            // m_TempsParametres.
            Modifie = true;
            for (int i = 0; i < m_Vues.Count; i++)
            {
                m_Vues[i].ParametresSerieModifies(_args.Serie);
            }

            if (_args.Serie is POSerieVoieCalculee)
            {
                CalculeVoieCalculee(_args.Serie as POSerieVoieCalculee);
                for (int i = 0; i < m_Vues.Count; i++)
                {
                    m_Vues[i].MetAJourMesures(new List<POSerie>(new POSerie[1] { _args.Serie }));
                }
            }
            else if (_args.Serie is POSerieFensanixation)
            {
                EventSerieFensanixationValeursCalculees(_args.Serie, null);
            }
            else if (_args.Serie is POSerieTemps)
            {
                // Récupéraiton des paramètres temps
                m_TempsParametres = (POTempsParametres)((POSerieTemps)_args.Serie).RetourneParametres();
            }
        }

        /// <summary>
        /// Methode déclenché par la série d'évenement SerieFensanixationValeurCalculée
        /// </summary>
        /// <param name="_sender">Expéditeur POSerieFensanixation</param>
        /// <param name="_args">Paramètres</param>        
        public void EventSerieFensanixationValeursCalculees(object _sender, EventArgs _args)
        {
            // Any other sender throws NullReferenceException. Each calculated series whose formula
            // lists this series' name is recomputed and collected. Views get MetAJourMesures only
            // if something was recomputed, but every view is repainted.
            POSerieFensanixation serie = _sender as POSerieFensanixation;
            if (serie == null)
                throw new NullReferenceException();

            List<POSerie> t_listSeries = new List<POSerie>();

            // Si une voie calculé utilise cette courbe, il faut recalculer
            for (int i = 0; i < m_Series.Count; i++)
            {
                // Cherche les séries calculées où cette série est utilisée
                if (m_Series[i] is POSerieVoieCalculee)
                {
                    List<string> List = new WOParser().TrouveListe((m_Series[i] as POSerieVoieCalculee).FormuleAcquisition);
                    for (int j = 0; j < List.Count; j++)
                    {
                        if (List[j].ToLower() == serie.Nom.ToLower())
                        {
                            CalculeVoieCalculee(m_Series[i] as POSerieVoieCalculee);
                            t_listSeries.Add(m_Series[i]);
                        }
                    }
                }
            }

            for (int i = 0; i < m_Vues.Count; i++)
            {
                if (t_listSeries.Count > 0)
                    m_Vues[i].MetAJourMesures(t_listSeries);

                m_Vues[i].Invalidate(true);
                m_Vues[i].Update();
            }
        }

        /// <summary>
        /// Envoi l'événement nommé DocumentModifie
        /// </summary>
        protected void OnDocumentModifie()
        {
            // With no subscriber attached nothing is raised; each subscriber receives this
            // document and an empty EventArgs.
            if (DocumentModifie != null)
                DocumentModifie(this, new EventArgs());
        }

        #endregion


        #region Fonctions AnalyseAppareil

        /// <summary>
        /// Met à jour la série Temps
        /// </summary>
        /// <param name="_acquisition">Acquisition correspondant à la série de temps</param>
        public void MetAJourSerieTemps(BraveRen.WOAcquisitionTemporelle _acquisition)
        {
            // Null throws InvalidOperationException. Only the POSerieTemps entries of the current
            // acquisition are touched, and only when their interval or count differs from the
            // acquisition.
            if(_acquisition == null)
                throw new InvalidOperationException();

            for (int serie = 0; serie < m_SeriesAcquisition.Count; serie++)
            {
                if (m_SeriesAcquisition[serie] is POSerieTemps)
                {
                    POAction<int> action = null;
                    bool alteree = false;

                    POSerieTemps ser = m_SeriesAcquisition[serie] as POSerieTemps;
                    if (ser.IntervalleAcquisition != _acquisition.IntervalleMesure)
                    {
                        alteree = true;
                        ser.IntervalleAcquisition = _acquisition.IntervalleMesure;
                    }
                    if (ser.NombreMesures != _acquisition.NombreMesures)
                    {
                        alteree = true;
                        ser.NombreMesures = _acquisition.NombreMesures;
                    }

                    if (alteree)
                    {
                        // Mise à jour
                        ser.DureeTotaleMesures = (long)_acquisition.IntervalleMesure * (long)_acquisition.NombreMesures;
                        // The total duration is interval times count, computed in long arithmetic;
                        // ValeurHaute is the time of the last sample divided by 1e9. For example,
                        // an interval of 1,000,000 with 101 measures gives DureeTotaleMesures
                        // 101,000,000 and ValeurHaute 1,000,000 × 100 / 1e9 = 0.1.
                        ser.ValeurHaute = _acquisition.IntervalleMesure * (_acquisition.NombreMesures - 1) / 1000000000.0;

                        // Déclanchement d'un evenement auxréglages parametres acquistion
                        action = action ?? (_i => m_Vues[_i].ParametresSerieModifies(ser));                        
                        // Each view hears of the change through InvokeIfNeeded on its control,
                        // with its index passed as the argument.
                        for (int i = 0; i < m_Vues.Count; i++)
                        {
                                ((Control)m_Vues[i]).InvokeIfNeeded(action, i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Met en fonctionnement "l'acquisition"
        /// </summary>
        /// <param name="_acquisition">Acquisition envoyée par l'interface de sélection des entrées</param>        
        /// <returns>Si l'acquisition démare correctement</returns>
        public bool CommenceAcquisition(BraveRen.WOAcquisition _acquisition, List<POSerie> _listeAcquisition)
        {
            // The document is marked modified at once, even when the acquisition is later refused
            // with false.
            Modifie = true;

            // Both acquisition collections start empty on every run; entries from an earlier run
            // are not carried over.
            m_SeriesAcquisition = new List<POSerie>();
            m_DicoSeriesEntrees = new Dictionary<BraveRen.WOEntreeCapteur, POSerieEntreeCapteur>();
            

            // For a temporal acquisition, the last abscissa of the document must be a
            // POSerieTemps; otherwise, including when there is no abscissa, InvalidCastException
            // is thrown.
            if (_acquisition is BraveRen.WOAcquisitionTemporelle)
            {
                // Cherche la série principale
                POSerie seriePrinc = null;
                for (int i = m_Series.Count - 1; i > -1; i--)
                {
                    if (m_Series[i].AffectationAbscisse)
                    {
                        seriePrinc = m_Series[i];
                        break;
                    }
                }
                if (!(seriePrinc is POSerieTemps))
                    throw new InvalidCastException();

                // Vérification si la série principale est déjà verrouillée
                POTempsParametres paramTemp = (POTempsParametres)seriePrinc.Parametres;

                // verrou is set when a listed non-abscissa series already has values and so does
                // its abscissa; the user must then choose how to proceed.
                bool verrou = false;
                for (int i = 0; i < _listeAcquisition.Count; i++)
                {

                    if (_listeAcquisition[i].AffectationAbscisse == false && _listeAcquisition[i].Valeurs.Count > 0
                        && _listeAcquisition[i].SerieAbscisse.Valeurs.Count > 0)
                    {
                        verrou = true;
                        break;
                    }
                }

                if (verrou)
                {
                    // Ouverture de la boîte de dilogue
                    PODlgChoixAcquisition dlg = new PODlgChoixAcquisition();
                    // Cancelling the dialog ends the start with false. A choice other than a new
                    // window keeps the existing series and goes on.
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        if (dlg.Choix == PODlgChoixAcquisition.E_ChoixAcquisition.AcquisitionDansNouvelleFenetre)
                        {
                            // A new time series copies unit, prefix, precision and low value from
                            // the current one and becomes the abscissa. Each listed sensor or
                            // calculated series is replaced in _listeAcquisition by a fresh copy
                            // tied to it, and the old one is locked so it keeps its data.
                            POSerieTemps serieNouvelle = seriePrinc as POSerieTemps;
                            // Créé une nouvelle série de temps à partir des données actuelles                            
                            POSerieTemps serieTempsV2 = new POSerieTemps((POTempsParametres)serieNouvelle.Parametres);
                            serieTempsV2.Grandeur.NomUnite = serieNouvelle.Grandeur.NomUnite;
                            serieTempsV2.Grandeur.Prefixe = serieNouvelle.Grandeur.Prefixe;
                            serieTempsV2.Grandeur.Precision = serieNouvelle.Grandeur.Precision;
                            serieTempsV2.ValeurBasse = serieNouvelle.ValeurBasse;
                           

                            serieTempsV2.AffectationAbscisse = true;

                            serieTempsV2.ImageCible = Properties.Resources.CibleTemps;
                            m_Series.Add(serieTempsV2);

                            seriePrinc = serieTempsV2;
                            // Envoie de l'information aux POInterfaceAffichageDonnees
                            for (int i = 0; i < m_Vues.Count; i++)
                            {
                                m_Vues[i].CreerSerie(serieTempsV2, m_TempsParametres, false);
                            }

                            // Maps old lowercase sensor series names to the new ones so that
                            // calculated formulas can be rewritten; with u1 mapped to u3, a
                            // formula text containing u1 gets u3 in its place.
                            Dictionary<string, string> dicoCorrespondance = new Dictionary<string, string>();

                            // Créé des nouvelles voies d'acquisitions
                            for (int i = 0; i < _listeAcquisition.Count; i++)
                            {
                                if (_listeAcquisition[i] is POSerieEntreeCapteur)
                                {
                                    POSerieEntreeCapteur srCp = _listeAcquisition[i] as POSerieEntreeCapteur;
                                    POEntreeParametres entrParam = POIHMBaseAppareil.POFabricationAppareilControl.GetParamatresEntree(srCp.Entree.NomEntree);

                                    POSerieEntreeCapteur serieEntree0 = new POSerieEntreeCapteur(entrParam);
                                    serieEntree0.Grandeur.NomUnite = srCp.Grandeur.NomUnite;
                                    serieEntree0.Grandeur.Prefixe = srCp.Grandeur.Prefixe;
                                    serieEntree0.Grandeur.Precision = srCp.Grandeur.Precision;
                                    serieEntree0.SerieAbscisse = serieTempsV2;

                                    srCp.Verrouillee = true;
                                    _listeAcquisition[i] = serieEntree0;
                                    dicoCorrespondance.Add(srCp.Nom.ToLower(), serieEntree0.Nom.ToLower());

                                    for (int j = 0; j < m_Vues.Count; j++)
                                        m_Vues[j].CreerSerie(serieEntree0, entrParam, false);

                                    m_Series.Add(serieEntree0);
                                }
                                else if (_listeAcquisition[i] is POSerieVoieCalculee)
                                {
                                    POSerieVoieCalculee srCl = _listeAcquisition[i] as POSerieVoieCalculee;
                                    // Créé un nouveau paramètre voie calculée

                                    POSerieVoieCalculee serieCalcul0 = new POSerieVoieCalculee((POVoieCalculeeParametres)srCl.Parametres);

                                    serieCalcul0.ImageCible = srCl.ImageCible;
                                    serieCalcul0.SerieAbscisse = serieTempsV2;

                                    srCl.Verrouillee = true;
                                    _listeAcquisition[i] = serieCalcul0;

                                    List<string> lsttest = new WOParser().TrouveListe(serieCalcul0.FormuleParser);
                                    for (int j = 0; j < lsttest.Count; j++)
                                    {
                                        // Only sensor series replaced earlier in the list are in
                                        // the map, so list order decides which names a calculated
                                        // series can rewrite.
                                        if (dicoCorrespondance.ContainsKey(lsttest[j]) == true)
                                            serieCalcul0.FormuleParser = serieCalcul0.FormuleParser.ToLower().Replace(lsttest[j], dicoCorrespondance[lsttest[j]]);
                                    }

                                    for (int j = 0; j < m_Vues.Count; j++)
                                        m_Vues[j].CreerSerie(serieCalcul0, serieCalcul0.Parametres, false);

                                    m_Series.Add(serieCalcul0);
                                }
                            }
                        }
                    }
                    else
                        return false;
                }

                // Retire les séries verrouillées
                for (int i = m_Series.Count - 1; i > -1; i--)
                {
                    // Scanning from the end, the first locked series on the main abscissa triggers
                    // a new time series with the same parameters. It is created through
                    // EventCreationSerie with this as sender, which regroups m_Series, and it
                    // becomes index 0 of m_SeriesAcquisition.
                    if (m_Series[i].SerieAbscisse == seriePrinc)
                    {
                        if (m_Series[i].Verrouillee == true)
                        {
                            // Créé une nouvelle série de temps
                            POSerieTemps serieTempsV2 = new POSerieTemps(paramTemp);
                            serieTempsV2.AffectationAbscisse = true;
                            // Every listed series except the last gets the new time series as
                            // abscissa, and the last slot of _listeAcquisition is then overwritten
                            // by that time series.
                            for (int j = 0; j < (_listeAcquisition.Count - 1); j++)
                                _listeAcquisition[j].SerieAbscisse = serieTempsV2;
                            _listeAcquisition[_listeAcquisition.Count - 1] = serieTempsV2;
                            EventCreationSerie(this, new POEventBACreationArgs(serieTempsV2, paramTemp, false));
                            m_SeriesAcquisition.Add(serieTempsV2);
                            break;
                        }
                    }
                }

                // Without a replacement, acquisition goes into the main time series itself, which
                // keeps the time series at index 0.
                if (m_SeriesAcquisition.Count == 0)
                {
                    m_SeriesAcquisition.Add(seriePrinc);
                }

                m_SeriesCalculees = new List<POSerieVoieCalculee>();

                for (int i = 0; i < _listeAcquisition.Count; i++)
                {
                    if (_listeAcquisition[i] is POSerieEntreeCapteur)
                    {
                        if (((POSerieEntreeCapteur)_listeAcquisition[i]) != null)
                        {
                            // Only unlocked sensor series whose input is part of this acquisition
                            // are filled, each keyed by its input for EventMetAJourMesures.
                            if (_acquisition.Entrees.Contains(((POSerieEntreeCapteur)_listeAcquisition[i]).Entree) && _listeAcquisition[i].Verrouillee == false)
                            {
                                m_SeriesAcquisition.Add(_listeAcquisition[i]);
                                m_DicoSeriesEntrees.Add(((POSerieEntreeCapteur)_listeAcquisition[i]).Entree, _listeAcquisition[i] as POSerieEntreeCapteur);
                            }
                        }
                    }
                }

                // Calculated series are appended after the sensor series. A formula naming an
                // unknown input makes the start return false even though m_SeriesAcquisition has
                // already been built.
                if (TraitementVoiesCalculees(_acquisition, _listeAcquisition, false) == false)
                    return false;

                // Reset clears every series about to be filled, including the main time series
                // when it is reused.
                for (int i = 0; i < m_SeriesAcquisition.Count; i++)
                    m_SeriesAcquisition[i].Reset();

                // In loop mode, each new pass of the acquisition calls MetAZeroSeriesAcquisition,
                // which clears the series and restarts the views.
                if (paramTemp.AcquisitionEnBoucle)
                {
                    ((BraveRen.WOAcquisitionTemporelle)_acquisition).NouvelleAcquisition += MetAZeroSeriesAcquisition;
                }

            }
            else if (_acquisition is BraveRen.WOAcquisitionManuelle)
            {
                // Manual acquisition works on internal copies; this map lets
                // InsereAcquisitionManuelle copy their values into the listed series later.
                m_DicoAssociationAcquisition = new Dictionary<POSerie, POSerie>();

                // Créé les séries POSerieEntreeCapteurAcquisitionManuelle
                BraveRen.WOEntreeCapteur entreeAbs = null;

                for (int i = 0; i < _listeAcquisition.Count; i++)
                {
                    if (_listeAcquisition[i] is POSerieEntreeCapteurAcquisitionManuelle)
                    {
                        POSerieEntreeCapteurAcquisitionManuelle srEnCpAcqMan = _listeAcquisition[i] as POSerieEntreeCapteurAcquisitionManuelle;

                        // The manual entry copy becomes the abscissa at index 0, and its input is
                        // remembered so no second internal series is made for that input.
                        POSerieEntreeCapteurAcquisitionManuelle serieEn = new POSerieEntreeCapteurAcquisitionManuelle((POAcquisitionManuelleParametres)srEnCpAcqMan.Parametres);
                        m_SeriesAcquisition.Insert(0, serieEn);
                        serieEn.AffectationAbscisse = true;                        
                        serieEn.Parametres = srEnCpAcqMan.Parametres;
                        
                        serieEn.Grandeur.Prefixe = srEnCpAcqMan.Grandeur.Prefixe;
                        serieEn.Grandeur.NomUnite = srEnCpAcqMan.Grandeur.NomUnite;
                        serieEn.Grandeur.Precision = srEnCpAcqMan.Grandeur.Precision;
                        serieEn.ImageCible = srEnCpAcqMan.ImageCible;

                        entreeAbs = srEnCpAcqMan.Entree;

                        // Ajout à la liste de correspondance
                        m_DicoAssociationAcquisition.Add(serieEn, _listeAcquisition[i]);
                        continue;
                    }
                    else if (_listeAcquisition[i] is POSerieVoieClavier)
                    {
                        POSerieVoieClavier srClavier = _listeAcquisition[i] as POSerieVoieClavier;
                        POSerieVoieClavier serieVoieCla = new POSerieVoieClavier(srClavier.Parametres);
                        serieVoieCla.Parametres = srClavier.Parametres;
                        serieVoieCla.AffectationAbscisse = srClavier.AffectationAbscisse;
                        serieVoieCla.Grandeur.Prefixe = srClavier.Grandeur.Prefixe;
                        serieVoieCla.Grandeur.NomUnite = srClavier.Grandeur.NomUnite;
                        serieVoieCla.Grandeur.Precision = srClavier.Grandeur.Precision;
                        serieVoieCla.ImageCible = srClavier.ImageCible;

                        // A keyboard copy keeps its abscissa role: an abscissa copy goes first,
                        // any other goes to the end.
                        if (srClavier.AffectationAbscisse == true)
                        {
                            m_SeriesAcquisition.Insert(0, serieVoieCla);
                        }
                        else
                        {
                            m_SeriesAcquisition.Add(serieVoieCla);
                        }

                        // Ajout à la liste de correspondance
                        m_DicoAssociationAcquisition.Add(serieVoieCla, _listeAcquisition[i]);
                    }
                    else if (_listeAcquisition[i] is POSerieVoieCalculee)
                    {
                        POSerieVoieCalculee srCalcul = _listeAcquisition[i] as POSerieVoieCalculee;
                        POSerieVoieCalculee serieVoieCalcul = new POSerieVoieCalculee((POVoieCalculeeParametres)srCalcul.Parametres);
                        m_SeriesAcquisition.Add(serieVoieCalcul);

                        // Ajout à la liste de correspondance
                        m_DicoAssociationAcquisition.Add(serieVoieCalcul, _listeAcquisition[i]);
                    }
                }

                // Ajouter les series des entrécapteurs utilisés dans les formules de calcul ou 
                // dans les voies calculé qui ne sont pas déjà déclarées comme série.
                for (int i = 0; i < _acquisition.Entrees.Count; i++)
                {
                    // Every input except the abscissa gets its own internal series. Only inputs
                    // that match an assigned sensor series get a quantity and are mapped; the
                    // others stay unmapped and are marked internal.
                    if (_acquisition.Entrees[i] != entreeAbs)
                    {
                        // Unmatched inputs are measured into their internal series, but since
                        // SerieInterne is set for them, InsereAcquisitionManuelle does not copy
                        // them into the document.
                        POSerieEntreeCapteur serieEn = new POSerieEntreeCapteur(POIHMBaseAppareil.POFabricationAppareilControl.GetParamatresEntree(_acquisition.Entrees[i].NomEntree));
                        m_SeriesAcquisition.Add(serieEn);
                        for (int j = 0; j < _listeAcquisition.Count; j++)
                        {
                            if (_listeAcquisition[j] is POSerieEntreeCapteur)
                            {
                                POSerieEntreeCapteur srEnCp = _listeAcquisition[j] as POSerieEntreeCapteur;
                                if (srEnCp.Entree == _acquisition.Entrees[i])
                                { // La clé est la série interne et la valeur est la série de la datatable.
                                    serieEn.Grandeur = BraveRen.WOGrandeurs.NouvelleReferenceGrandeur(srEnCp.Grandeur.NomGrandeur);
                                    serieEn.Grandeur.Prefixe = srEnCp.Grandeur.Prefixe;
                                    serieEn.Grandeur.NomUnite = srEnCp.Grandeur.NomUnite;
                                    serieEn.Grandeur.Precision = srEnCp.Grandeur.Precision;
                                    m_DicoAssociationAcquisition.Add(serieEn, srEnCp);

                                    m_DicoSeriesEntrees.Add(serieEn.Entree, serieEn);
                                    break;
                                }
                            }
                        }
                        serieEn.SerieInterne = !m_DicoAssociationAcquisition.ContainsKey(serieEn);

                    }
                }

                // Met à jour l'abscisse des series
                for (int i = 1; i < m_SeriesAcquisition.Count; i++)
                {
                    // Every series after index 0 uses index 0 as abscissa, so the abscissa must
                    // already have been inserted at the front.
                    m_SeriesAcquisition[i].SerieAbscisse = m_SeriesAcquisition[0];
                }

                // The check runs against the internal copies, whose names the formulas get
                // rewritten to use.
                if (TraitementVoiesCalculees(_acquisition, new List<POSerie>(m_DicoAssociationAcquisition.Keys), true) == false)
                    return false;


            }

            // Views start with the acquisition list and a flag that is true only for a temporal
            // acquisition.
            POAction<int> action = (_i) =>
            {
                if (_acquisition is BraveRen.WOAcquisitionTemporelle)
                    m_Vues[_i].CommenceAcquisition(m_SeriesAcquisition, true);
                else
                    m_Vues[_i].CommenceAcquisition(m_SeriesAcquisition, false);
            };

            for (int i = 0; i < m_Vues.Count; i++)
            {
                    ((Control)m_Vues[i]).InvokeIfNeeded(action, i);
            }

            return true;
        }

        /// <summary>
        /// Traitement des voies calculées pour les acquisitions
        /// </summary>        
        /// <param name="_acquisition">Acquisition</param>
        /// <param name="_listeAcquisition">Liste des POSerie associées à l'acquisition</param>
        /// <param name="_acquisitionManuelle">Acquisition manuelle</param>
        /// <returns>Si toutes les variables des voies calculées ont été trouvées</returns>
        private bool TraitementVoiesCalculees(BraveRen.WOAcquisition _acquisition, List<POSerie> _listeAcquisition, bool _acquisitionManuelle)
        {
            // Handles each calculated series of the list and returns false, after an error
            // message, at the first name it cannot resolve. Temporal runs register the series for
            // per-batch recalculation; manual runs check and rewrite list names. Both rewrite
            // input names to series names, adding device inputs the acquisition lacks.
            bool t_booEntree = false;

            for (int i = 0; i < _listeAcquisition.Count; i++)
            {
                if (_listeAcquisition[i] is POSerieVoieCalculee)
                {
                    if (_acquisitionManuelle == false)
                    {  // Acquisition temporelle
                        m_SeriesAcquisition.Add(_listeAcquisition[i]);
                        m_SeriesCalculees.Add(_listeAcquisition[i] as POSerieVoieCalculee);
                       
                    }

                    if (_acquisitionManuelle == true)
                    { // Acquisition manuelle - Cherche les voies utilisées dans les formules d'acquisition
                        // Each list name must be an acquisition series name, or the name of a
                        // listed series that has an internal copy (then rewritten to the copy's
                        // name), or a POSerieFensanixation of the document.
                        List<string> classAnalyse = new WOParser().TrouveListe((_listeAcquisition[i] as POSerieVoieCalculee).FormuleAcquisition);
                        for (int k = 0; k < classAnalyse.Count; k++)
                        {
                            // Vérifie si la variable est utilisée dans les autres séries.
                            bool t_booTrouve = false;
                            for (int j = 0; j < m_SeriesAcquisition.Count; j++)
                            {
                                if (m_SeriesAcquisition[j].Nom.ToLower() == classAnalyse[k])
                                {
                                    t_booTrouve = true;
                                    break;
                                }
                            }

                            // A name found among the acquisition series needs nothing more; the
                            // remaining names of the formula are checked in turn.
                            if (t_booTrouve)
                                continue;

                            // Vérifie si correspond à une variable de POSerieEntreeCapteurAcquisitionManuelle
                            foreach (POSerie srEntreeCapteurAcq in m_DicoAssociationAcquisition.Keys)
                            {
                                if (classAnalyse[k].ToLower() == m_DicoAssociationAcquisition[srEntreeCapteurAcq].Nom.ToLower())
                                {
                                    t_booTrouve = true;
                                    (_listeAcquisition[i] as POSerieVoieCalculee).FormuleAcquisition = (_listeAcquisition[i] as POSerieVoieCalculee).FormuleAcquisition.ToLower().
                                    Replace(m_DicoAssociationAcquisition[srEntreeCapteurAcq].Nom.ToLower(), srEntreeCapteurAcq.Nom.ToLower());
                                    break;
                                }
                            }

                            if (!t_booTrouve)
                            {
                                for (int j = 0; j < m_Series.Count; j++)
                                {
                                    if (m_Series[j].Nom.ToLower() == classAnalyse[k].ToLower() && m_Series[j] is POSerieFensanixation)
                                    {
                                        t_booTrouve = true;
                                    }
                                }
                            }

                            // Erreure si aucem variable ou série ne correspond dans les affichages
                            if (!t_booTrouve)
                            {
                                MessageBox.Show(classAnalyse[k] + " ne fait référence à aucune série de valeurs.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return false;
                            }
                        }
                    }

                    // Vérifie si les voies de mesurages utilisées dans la voie calculee appartiennent aux series
                    List<string> testEntree = new WOParser().TrouveEntree((_listeAcquisition[i] as POSerieVoieCalculee).FormuleParser);
                    // Inputs named in FormuleParser are first looked up in the acquisition and
                    // replaced in FormuleAcquisition by the name of the series that receives their
                    // measures.
                    for (int j = 0; j < testEntree.Count; j++)
                    {
                        t_booEntree = false;

                        // Cherche si l'entrée est présente dans la série des entrées capteur.
                        foreach (BraveRen.WOEntreeCapteur entreeCaptmp in _acquisition.Entrees)
                        {
                            if (entreeCaptmp.NomEntree.ToLower() == testEntree[j].ToLower())
                            {
                                (_listeAcquisition[i] as POSerieVoieCalculee).FormuleAcquisition = (_listeAcquisition[i] as POSerieVoieCalculee).FormuleAcquisition.ToLower().Replace(testEntree[j].ToLower(), m_DicoSeriesEntrees[entreeCaptmp].Nom);
                                t_booEntree = true;
                                break;
                            }
                        }


                        if (!t_booEntree)
                        { // Sinon, recherche si l'entrée existe sur l'appareil
                            // An input absent from the acquisition but present on the device gets
                            // an internal series on the same abscissa and is added to the
                            // acquisition, so its measures arrive with the others.
                            List<BraveRen.WOEntreeCapteur> listentre = POIHMBaseAppareil.POFabricationAppareilControl.Entrees;
                            bool test2 = false;
                            for (int k = 0; k < listentre.Count; k++)
                            {
                                if (listentre[k].NomEntree.ToLower() == testEntree[j].ToLower())
                                {
                                    POSerieEntreeCapteur t_ser = new POSerieEntreeCapteur(POIHMBaseAppareil.POFabricationAppareilControl.GetParamatresEntree(listentre[k].NomEntree));
                                    t_ser.SerieInterne = true;
                                    t_ser.SerieAbscisse = _listeAcquisition[i].SerieAbscisse;
                                    m_SeriesAcquisition.Add(t_ser);
                                    m_DicoSeriesEntrees.Add(t_ser.Entree, t_ser);
                                    _acquisition.AjouteEntreeCapteur(listentre[k]);
                                    (_listeAcquisition[i] as POSerieVoieCalculee).FormuleAcquisition = (_listeAcquisition[i] as POSerieVoieCalculee).FormuleAcquisition.ToLower().Replace(testEntree[j].ToLower(), t_ser.Nom);

                                    test2 = true;
                                    break;
                                }
                            }

                            // An input the device does not have stops the start with an error
                            // message.
                            if (test2 == false)
                            {
                                MessageBox.Show("L'entrée " + testEntree[j] + " ne correspond à aucune entrée de capteur sur l'appareil connecté.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Méthode déclenchée lorsque de nouvelles mesures sont disponibles
        /// </summary>
        /// <param name="_sender">Acquisition expéditrice</param>
        /// <param name="_args">Entrées contenant les mesures</param>
        public void EventMetAJourMesures(object _sender, BraveRen.WOEventAcquisitionAfficheMesures _args)
        {
            if (m_SeriesAcquisition.Count == 0)
                return;

            // Only temporal batches are stored here; for a manual acquisition this handler only
            // refreshes the views.
            if (_sender is BraveRen.WOAcquisitionTemporelle)
            { // L'acquisition est de type temporelle uniquement

                int nbMesursAprAfficDispo = 0;
                int nbMesuresVrfie = 0;

                BraveRen.WOEntreeCapteur entreeTmp = null;
                BraveRen.WOAcquisition t_acquisition = _sender as BraveRen.WOAcquisition;

                // Relies on CommenceAcquisition having put the time series at index 0.
                POSerieTemps serieTemp = m_SeriesAcquisition[0] as POSerieTemps;

                // Série temps
                if (t_acquisition.MesuresAvantAffichage == 0)
                {
                    // With MesuresAvantAffichage 0, the batch is appended as delivered,
                    // IndexRecuperation is set to the batch size and nbMesuresVrfie to the series
                    // total, so calculated series are later reparsed in full.
                    serieTemp.AjouteValeursBrutes(_args.Entrees[0].Mesures.Temps.ToArray());
                    serieTemp.Valeurs.AddRange(_args.Entrees[0].Mesures.Temps);
                    // Ajout d'un index de recuperation pour la création des voie calculées
                    serieTemp.IndexRecuperation = _args.Entrees[0].Mesures.Temps.Count;
                    // Recherche du nbr de mesures dispo pour les autres series
                    nbMesuresVrfie = serieTemp.Valeurs.Count;
                }
                else
                {
                    // Otherwise the batch starts at MesuresAffichees, its size is counted, and the
                    // source list is cleared after copying so the next event carries only new
                    // times. For example, 20 new times after 100 shown measures give start 100 and
                    // count 20.
                    nbMesursAprAfficDispo = t_acquisition.MesuresAffichees;
                    nbMesuresVrfie = _args.Entrees[0].Mesures.Temps.Count;
                    serieTemp.Valeurs.AddRange(_args.Entrees[0].Mesures.Temps.ToArray());
                    serieTemp.AjouteValeursBrutes(_args.Entrees[0].Mesures.Temps.ToArray());
                    _args.Entrees[0].Mesures.Temps.Clear();

                    // Ajout d'un index de recuperation pour la création des voie calculées
                    serieTemp.IndexRecuperation += nbMesuresVrfie;

                }


                // Série Entrées          
                if (t_acquisition.MesuresAvantAffichage == 0)
                {
                    // Enregistrement des mesures
                    for (int j = 0; j < _args.Entrees.Count; j++)
                    {
                        entreeTmp = _args.Entrees[j];

                        // Inputs without a mapped series are ignored, and their values remain in
                        // the input.
                        if (m_DicoSeriesEntrees.ContainsKey(entreeTmp))
                        {
                            m_DicoSeriesEntrees[entreeTmp].AjouteValeursBrutes(entreeTmp.Mesures.Valeurs.ToArray());
                            m_DicoSeriesEntrees[entreeTmp].Valeurs.AddRange(entreeTmp.Mesures.Valeurs);

                            // Ajout d'un index de recuperation pour la création des voie calculées
                            m_DicoSeriesEntrees[entreeTmp].IndexRecuperation = entreeTmp.Mesures.Valeurs.Count;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < _args.Entrees.Count; j++)
                    {
                        entreeTmp = _args.Entrees[j];
                        if (m_DicoSeriesEntrees.ContainsKey(entreeTmp))
                        {
                            m_DicoSeriesEntrees[entreeTmp].AjouteValeursBrutes(entreeTmp.Mesures.Valeurs.ToArray());
                            m_DicoSeriesEntrees[entreeTmp].Valeurs.AddRange(entreeTmp.Mesures.Valeurs);
                            // Input values are consumed like the times, and IndexRecuperation
                            // advances by the size of the time batch.
                            entreeTmp.Mesures.Valeurs.Clear();

                            // Ajout d'un index de recuperation pour la création des voie calculées
                            m_DicoSeriesEntrees[entreeTmp].IndexRecuperation += nbMesuresVrfie;
                        }
                    }
                }

                // Rafraichit les séries calculées
                MetAJourSeriesCalculeesAcquisition(t_acquisition,nbMesursAprAfficDispo, nbMesuresVrfie);

            }

            // A null sender makes every view do MetAJourMesures rather than AfficheMesures.
            MetAJourVuesPourMesures(null, null);
        }

        /// <summary>
        /// Met à jour les séries calculées
        /// </summary>
        /// <param name="t_acquisition">Acquisition en cours</param>        
        /// <param name="_indexDebut">Index de la première mesure à calculer</param>
        /// <param name="_nbARafraichir">Nombre de mesures à calculer</param>
        private void MetAJourSeriesCalculeesAcquisition(BraveRen.WOAcquisition t_acquisition, int _indexDebut, int _nbARafraichir)
        {
            // Recomputes each calculated series after a batch, either in full
            // (MesuresAvantAffichage 0) or for the new range only. PrendreValeursBrute decides
            // whether the parser yields raw values, from which fundamentals are derived, or
            // fundamentals, from which raw values are derived. Parse errors are written to the
            // console and processing goes on.
            for (int i = 0; i < m_SeriesCalculees.Count; i++)
            {
                // The rm and hist test below is a plain substring match on the lowercased formula.
                POSerieVoieCalculee t_serieTmp = m_SeriesCalculees[i];

                // Dans le cas de l'historique on est obligé de tout refaire à partir de 0 pour la série calculée
                if (t_serieTmp.FormuleAcquisition.ToLower().Contains("rm") || t_serieTmp.FormuleAcquisition.ToLower().Contains("hist"))
                    t_serieTmp.RecalculeCourbe = true;

                // Pour le paramètre PrendreValeursBrutes
                if (t_serieTmp.PrendreValeursBrute == false)
                {
                    if (t_acquisition.MesuresAvantAffichage == 0)
                    {
                        try
                        {
                            t_serieTmp.Valeurs = m_Parser.ParserListe(t_serieTmp.FormuleAcquisition, false);
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine(exc.Message);
                        }

                        t_serieTmp.AjouteValeursBrutes(t_serieTmp.Valeurs);
                        // Ajout d'un index de recuperation pour la création des voie calculées
                        t_serieTmp.IndexRecuperation = t_serieTmp.Valeurs.Count;
                    }
                    else
                    {
                        List<double> t_tempsaAjt = new List<double>();
                        try
                        {
                            // Parses only _nbARafraichir values starting at _indexDebut; start 100
                            // and count 20 yield up to 20 values.
                            m_Parser.ParserListePartielle(t_serieTmp.FormuleAcquisition, t_tempsaAjt, _indexDebut, _nbARafraichir, false);
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine(exc.Message);
                        }
                        // Vidage des courbes dans le cas d'un historique
                        if (t_tempsaAjt.Count > t_acquisition.MesuresAvantAffichage)
                        {
                            // When more values come back than MesuresAvantAffichage, the old
                            // values are dropped first; with MesuresAvantAffichage 50 and 60
                            // results, the series is cleared and then the 60 are appended.
                            t_serieTmp.Valeurs.Clear();
                            t_serieTmp.ValeursBrutes.Clear();
                        }

                        t_serieTmp.Valeurs.AddRange(t_tempsaAjt);
                        t_serieTmp.AjouteValeursBrutes(t_tempsaAjt);

                        // Ajout d'un index de recuperation pour la création des voie calculées
                        t_serieTmp.IndexRecuperation += _nbARafraichir;
                    }
                }
                else 
                {// Prendre les valeurs brutes
                    if (t_acquisition.MesuresAvantAffichage == 0)
                    {
                        try
                        {
                            t_serieTmp.ValeursBrutes = m_Parser.ParserListe(t_serieTmp.FormuleAcquisition, true);
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine(exc.Message);
                        }

                        t_serieTmp.AjouteValeursFondamentales(t_serieTmp.ValeursBrutes);

                        // Ajout d'un index de recuperation pour la création des voie calculées
                        t_serieTmp.IndexRecuperation = t_serieTmp.Valeurs.Count;
                    }
                    else
                    {
                        List<double> t_tempsaAjt = new List<double>();
                        try
                        {
                            m_Parser.ParserListePartielle(t_serieTmp.FormuleAcquisition, t_tempsaAjt, _indexDebut, _nbARafraichir, true);
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine(exc.Message);
                        }

                        // Vidage des courbes dans le cas d'un historique
                        if (t_tempsaAjt.Count > t_acquisition.MesuresAvantAffichage)
                        {
                            t_serieTmp.Valeurs.Clear();
                            t_serieTmp.ValeursBrutes.Clear();
                        }

                        t_serieTmp.ValeursBrutes.AddRange(t_tempsaAjt);
                        t_serieTmp.AjouteValeursFondamentales(t_tempsaAjt);

                        // Ajout d'un index de recuperation pour la création des voie calculées
                        t_serieTmp.IndexRecuperation += _nbARafraichir;
                    }
                }

            }
        }


        /// <summary>
        /// Calcule les valeurs de la voie calculee _serie
        /// </summary>
        /// <param name="_serie">Voie Calculee</param>
        private void CalculeVoieCalculee(POSerieVoieCalculee _serie)
        {
            // Recomputes a calculated series from whole lists only when every list and every
            // mapped input it names has the same non-zero length. Otherwise it returns before
            // Reset, so the series keeps its previous values.
            WOParser parser = new WOParser();

            // Recherche s'il y a la même longueur de mesures afin de ne pas avoir d'exception
            List<string> testeur = parser.TrouveListe(_serie.FormuleAcquisition);
            int compteur = 0;

            if (testeur.Count > 0)
            {
                // The first list sets the expected length; lists of 10, 10 and 9 values stop at
                // the third.
                int nbValeurs = AlvaTec.WOLexemes.GetValeursListe(testeur[0]).Count;
                if (nbValeurs == 0)
                    return;
                compteur = nbValeurs;

                for (int i = 1; i < testeur.Count; i++)
                {
                    if (nbValeurs != AlvaTec.WOLexemes.GetValeursListe(testeur[i]).Count)
                    { // Le test permet d'éviter que cette exception soit soulevée à chaque mesure
                        return; // on renvoie une série vide
                    }
                }
            }

            // Vérification si les entrées sont à la même longueur
            List<string> testeurEntree = parser.TrouveEntree(_serie.FormuleAcquisition);
            int comptEn = 0;
            if (testeurEntree.Count > 0)
            {
                // Récupère les mesures des entrées
                for (int i = 0; i < testeurEntree.Count; i++)
                {
                    // Each input of the formula is matched by name to its acquisition series. The
                    // first sets comptEn, later ones must equal it, and comptEn must equal
                    // compteur: a list of 10 with an input series of 10 passes, a list of 10 with
                    // an input of 8 stops. An input with no series in m_DicoSeriesEntrees is
                    // neither checked nor replaced.
                    foreach (BraveRen.WOEntreeCapteur entrCat in m_DicoSeriesEntrees.Keys)
                    {
                        if (entrCat.NomEntree.ToLower() == testeurEntree[i].ToLower())
                        {
                            int nbrMesure = m_DicoSeriesEntrees[entrCat].Valeurs.Count;
                            if (i == 0)
                            {
                                comptEn = nbrMesure;
                                // Without a list, the first input sets the length.
                                if (testeur.Count == 0)
                                    compteur = comptEn;
                            }
                            else
                            {
                                if (nbrMesure != comptEn)
                                    return;
                            }

                            // After the length checks, the input name is replaced by its series
                            // name, and the whole formula is lowercased.
                            if ((comptEn == 0) || (comptEn != compteur))
                                return;

                            // Remplace le LexemeEntré par le nom des sérires
                            _serie.FormuleAcquisition = _serie.FormuleAcquisition.ToLower().Replace(testeurEntree[i].ToLower(), m_DicoSeriesEntrees[entrCat].Nom);
                        }
                    }
                }
            }


            // Calcul des valeurs
            _serie.Reset();
            // Reset clears previous results before parsing. IndexRecuperation ends at the value
            // count in both modes.
            if (_serie.PrendreValeursBrute)
            {
                try
                {
                    _serie.ValeursBrutes = m_Parser.ParserListe(_serie.FormuleAcquisition, true);
                }
                catch (Exception exc)
                {
                    Console.WriteLine(exc.Message);
                }

                _serie.AjouteValeursFondamentales(_serie.ValeursBrutes);
                // Ajout d'un index de recuperation pour la création des voie calculées
                _serie.IndexRecuperation = _serie.Valeurs.Count;
            }
            else
            {
                try
                {
                    _serie.Valeurs = m_Parser.ParserListe(_serie.FormuleAcquisition, false);
                }
                catch (Exception exc)
                {
                    Console.WriteLine(exc.Message);
                }

                _serie.AjouteValeursBrutes(_serie.Valeurs);
                // Ajout d'un index de recuperation pour la création des voie calculées
                _serie.IndexRecuperation = _serie.Valeurs.Count;
            }
        }

        /// <summary>
        /// Ajoute les acquisition manuelles dans les séries du document
        /// </summary>
        public void InsereAcquisitionManuelle()
        {
            // If the document's first series is still empty, values go straight into the mapped
            // series. Otherwise the user chooses: Ajouter locks every existing series and adds the
            // acquisition series themselves to the document and the views; Remplacer copies values
            // as in the empty case; cancelling changes nothing. The views are refreshed in every
            // case.
            if (m_Series[0].Valeurs.Count == 0)
            {
                for (int i = 0; i < m_SeriesAcquisition.Count; i++)
                {
                    // New lists are built so that document series and acquisition copies do not
                    // share value lists.
                    if (m_SeriesAcquisition[i].SerieInterne == false)
                    {
                        // Permettre que les POSerie internes ne puissent pas avoir de valeurs assignées
                        m_DicoAssociationAcquisition[m_SeriesAcquisition[i]].Valeurs = new List<double>(m_SeriesAcquisition[i].Valeurs);
                        m_DicoAssociationAcquisition[m_SeriesAcquisition[i]].ValeursBrutes = new List<double>(m_SeriesAcquisition[i].ValeursBrutes);
                        m_SeriesAcquisition[i].IndexRecuperation = m_SeriesAcquisition[i].Valeurs.Count;
                    }
                }
            }
            else
            {
                // Demande si remplacer ou écraser les valeurs du tableau
                PODlgChoixInsertionDonnees dlg = new PODlgChoixInsertionDonnees();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg.Choix == PODlgChoixInsertionDonnees.E_TypeChoixDonnees.Ajouter)
                    {
                        // Verouillage des séries
                        for (int i = 0; i < m_Series.Count; i++)
                        {
                            // Existing series are locked, so CommenceAcquisition will not fill
                            // their inputs again and their data stays as it is.
                            m_Series[i].Verrouillee = true;
                        }
                        for (int i = 0; i < m_SeriesAcquisition.Count; i++)
                        {
                            if (m_SeriesAcquisition[i].SerieInterne == false)
                            {
                                if (m_SeriesAcquisition[i] is POSerieEntreeCapteurAcquisitionManuelle)
                                {
                                    POSerieEntreeCapteurAcquisitionManuelle serieAcqType = m_SeriesAcquisition[i] as POSerieEntreeCapteurAcquisitionManuelle;
                                    for (int j = 0; j < m_Vues.Count; j++)
                                    {
                                        m_Vues[j].CreerSerie(serieAcqType, serieAcqType.Parametres, false);
                                    }
                                    m_Series.Add(serieAcqType);
                                }
                                else if (m_SeriesAcquisition[i] is POSerieEntreeCapteur)
                                {
                                    POSerieEntreeCapteur serieAcqType = m_SeriesAcquisition[i] as POSerieEntreeCapteur;
                                    // Sensor series are registered with the views using parameters
                                    // looked up by input name.
                                    POEntreeParametres param = POIHMBaseAppareil.POFabricationAppareilControl.GetParamatresEntree(serieAcqType.Entree.NomEntree);
                                    for (int j = 0; j < m_Vues.Count; j++)
                                    {
                                        m_Vues[j].CreerSerie(serieAcqType, param, false);
                                    }
                                    m_Series.Add(serieAcqType);
                                }
                                else if (m_SeriesAcquisition[i] is POSerieVoieClavier)
                                {
                                    POSerieVoieClavier serieAcqType = m_SeriesAcquisition[i] as POSerieVoieClavier;                                    
                                    for (int j = 0; j < m_Vues.Count; j++)
                                    {
                                        m_Vues[j].CreerSerie(serieAcqType, serieAcqType.Parametres, false);
                                    }
                                    m_Series.Add(serieAcqType);
                                }
                                else if (m_SeriesAcquisition[i] is POSerieVoieCalculee)
                                {
                                    POSerieVoieCalculee serieAcqType = m_SeriesAcquisition[i] as POSerieVoieCalculee;
                                    serieAcqType.ImageCible = Properties.Resources.CibleCalcule;
                                    for (int j = 0; j < m_Vues.Count; j++)
                                    {
                                        m_Vues[j].CreerSerie(serieAcqType, serieAcqType.Parametres, false);
                                    }
                                    m_Series.Add(serieAcqType);
                                }
                                m_SeriesAcquisition[i].IndexRecuperation = m_SeriesAcquisition[i].Valeurs.Count;
                            }
                        }
                    }
                    else if (dlg.Choix == PODlgChoixInsertionDonnees.E_TypeChoixDonnees.Remplacer)
                    {                        
                        for(int i = 0; i < m_SeriesAcquisition.Count;i++)
                        {
                            if (m_SeriesAcquisition[i].SerieInterne == false)
                            {
                                // Permettre que les POSerie internes ne puissent pas avoir de valeurs assignées
                                m_DicoAssociationAcquisition[m_SeriesAcquisition[i]].Valeurs = new List<double>(m_SeriesAcquisition[i].Valeurs);
                                m_DicoAssociationAcquisition[m_SeriesAcquisition[i]].ValeursBrutes = new List<double>(m_SeriesAcquisition[i].ValeursBrutes);
                                m_SeriesAcquisition[i].IndexRecuperation = m_SeriesAcquisition[i].Valeurs.Count;
                            }
                        }
                    }
                }

            }

            MetAJourVuesPourMesures(null, null);
        }

        /// <summary>
        /// Met à jour les POVue pour l'affichage des différentes courbes.
        /// </summary>
        /// <param name="_sender">Expéditeur</param>
        /// <param name="_args">Paramètres</param>
        public void MetAJourVuesPourMesures(object _sender, EventArgs _args)
        {
            // A null sender, as in direct calls from this class, gives MetAJourMesures; any other
            // sender, as when this method handles an event, gives AfficheMesures.
            POAction<int> action = _i =>
            {
                if (_sender == null)
                    m_Vues[_i].MetAJourMesures(m_SeriesAcquisition);
                else
                    m_Vues[_i].AfficheMesures(m_SeriesAcquisition);
            };

            for (int i = 0; i < m_Vues.Count; i++)
            {
                ((Control)m_Vues[i]).InvokeIfNeeded(action, i);
            }
        }

        /// <summary>
        /// Appelé lorsque l'acquisition est terminé
        /// </summary>
        /// <param name="_acquisition">Acquisition utilisée</param>
        public void FinAcquisition(BraveRen.WOAcquisition _acquisition)
        {
            // The views are told whether the acquisition was temporal, then the acquisition list
            // is emptied; series already added to m_Series stay there. The null check covers a
            // call made before any CommenceAcquisition.
            POAction<int> action = _i => 
            {
                if (_acquisition is BraveRen.WOAcquisitionTemporelle)
                    m_Vues[_i].FinAcquisition(true);
                else
                    m_Vues[_i].FinAcquisition(false);
            };

            for (int i = 0; i < m_Vues.Count; i++)
            {
                ((Control)m_Vues[i]).InvokeIfNeeded(action, i);
            }
            if (m_SeriesAcquisition != null)
                m_SeriesAcquisition.Clear();
        }

        /// <summary>
        /// Met à 0 les courbes de SeriesAcquisition
        /// </summary>
        /// <param name="_sender">Expéditeur</param>
        /// <param name="_args">Paramètres</param>
        protected void MetAZeroSeriesAcquisition(object _sender, EventArgs _args)
        {
            // Hooked to NouvelleAcquisition in loop mode; it clears every acquisition series and
            // restarts the views as temporal.
            for (int i = 0; i < m_SeriesAcquisition.Count; i++)
            {
                m_SeriesAcquisition[i].Reset();
            }

            POAction<int> action = _index =>
            {
                m_Vues[_index].CommenceAcquisition(m_SeriesAcquisition, true);
            };

            for (int i = 0; i < m_Vues.Count; i++)
            {
                ((Control)m_Vues[i]).InvokeIfNeeded(action, i);
            }
        }

        /// <summary>
        /// Supprime la mesure dans la POSerie avec l'index _args.NumeroMesure 
        /// ainsi que les courbes  et les séries calculées liées à celle-ci.
        /// </summary>
        /// <param name="_sender">Expéditeur</param>
        /// <param name="_args">Paramètres</param>
        public void EventSupprimerMesure(object _sender, Controles.POEventSupprimerMesureArgs _args)
        {
            // Removes one index from the abscissa and from every series using it, in both values
            // and raw values, so that all lists stay aligned; deleting index 3 on T removes
            // element 3 from T and from each series on T. An index past a list's end makes
            // RemoveAt throw ArgumentOutOfRangeException.
            Modifie = true;
            POSerie serieAbscisse = null;
            List<POSerie> series = new List<POSerie>();
            if (_args.Serie.AffectationAbscisse)
            {
                serieAbscisse = _args.Serie;
            }
            else
            {
                serieAbscisse = _args.Serie.SerieAbscisse;
            }
            if (serieAbscisse == null)
                return;

            for (int serie = 0; serie < m_Series.Count; serie++)
            {
                // Recherche des séries concernés 
                if (m_Series[serie] == serieAbscisse)
                {
                    series.Add(m_Series[serie]);
                    m_Series[serie].Valeurs.RemoveAt(_args.NumeroMesure);
                    m_Series[serie].ValeursBrutes.RemoveAt(_args.NumeroMesure);
                }
                else if (m_Series[serie].SerieAbscisse == serieAbscisse)
                {
                    series.Add(m_Series[serie]);
                    m_Series[serie].Valeurs.RemoveAt(_args.NumeroMesure);
                    m_Series[serie].ValeursBrutes.RemoveAt(_args.NumeroMesure);
                }
            }

            // Changement des POVue
            for (int i = 0; i < m_Vues.Count; i++)
            {
                m_Vues[i].MetAJourMesures(series);
            }
        }

        /// <summary>
        /// Modifier la mesure _args.NumeroMesure de la série _args.Serie ainsi que les mesures de 
        /// shaque série calculée ou acquise
        /// </summary>
        /// <param name="_sender">Expéditeur</param>
        /// <param name="_args">Paramètres</param>
        public void EventModifierMesure(object _sender, Controles.POEventModifierMesureArgs _args)
        {
            Modifie = true;

            // Modification des valeurs de la serie
            _args.Serie.ValeursBrutes[_args.NumeroMesure] = _args.Valeur;
            // The entered value is stored as raw, and the fundamental value is derived from it
            // through the series' quantity.
            _args.Serie.Valeurs[_args.NumeroMesure] = _args.Serie.Grandeur.RetourneValeurFondamentale(_args.Valeur);

            // Mise à jour des affichages
            List<POSerie> series = new List<POSerie>();
            series.Add(_args.Serie);
            // Recalcul des séries calculées utilisant cette série
            for (int i = 0; i < m_Series.Count; i++)
            {
                // Calculated series whose formula lists the lowercased series name are recomputed
                // and shown along with it.
                if (m_Series[i] is POSerieVoieCalculee && new WOParser().TrouveListe((m_Series[i] as POSerieVoieCalculee).FormuleAcquisition).Contains(_args.Serie.Nom.ToLower()))
                {
                    CalculeVoieCalculee(m_Series[i] as POSerieVoieCalculee);
                    series.Add(m_Series[i]);
                }
            }
            for (int i = 0; i < m_Vues.Count; i++)
            {
                m_Vues[i].MetAJourMesures(series);
            }
        }

        #endregion

        #region Méthode des évenements liés au document        

        /// <summary>
        /// Re-entrancy guard: assigning Grandeur to other series below may raise GrandeurChange on
        /// them, which leads back here, and the flag makes such nested calls return at once.
        /// </summary>
        bool m_ChangementGrandeur = false;
        /// <summary>
        /// Méthode déclenché lors de la modification d'une grandeur 
        /// </summary>
        private void EventSerieGrandeurChange(object _sender, BraveRen.WOEventGrandeurArgs _args)
        {
            if (m_ChangementGrandeur == true)
                return;

            Modifie = true;
            POSerie serie = _sender as POSerie;
            // With fewer than two series, or no other series sharing the quantity name, the user
            // is not asked; Modifie has already been set before these checks.
            if (m_Series.Count < 2)
                return;

            bool trouve = false;
            for (int i = 0; i < m_Series.Count; i++)
            {
                if (m_Series[i] != serie && m_Series[i].Grandeur.NomGrandeur == serie.Grandeur.NomGrandeur)
                {
                    trouve = true;
                    break;
                }
            }

            if (trouve == false)
                return;

            m_ChangementGrandeur = true;

            // Envoi d'un message 
            DialogResult result = MessageBox.Show("Faire la modification pour toutes les séries avec cette grandeur ?", "Changement", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                for (int i = 0; i < m_Series.Count; i++)
                {
                    if (m_Series[i] != serie && m_Series[i].Grandeur.NomGrandeur == serie.Grandeur.NomGrandeur)
                    {
                        // Each matching series gets its own new quantity object carrying the
                        // edited unit, precision and prefix, rather than sharing the edited
                        // series' object.
                        BraveRen.BraveRenGrandeur tmpGrandeur = BraveRen.WOGrandeurs.NouvelleReferenceGrandeur(m_Series[i].Grandeur.NomGrandeur);
                        tmpGrandeur.NomUnite = serie.Grandeur.NomUnite;
                        tmpGrandeur.Precision = serie.Grandeur.Precision;
                        tmpGrandeur.Prefixe = serie.Grandeur.Prefixe;
                        m_Series[i].Grandeur = tmpGrandeur;
                    }
                }
            }

            m_ChangementGrandeur = false;
        }

        /// <summary>
        /// Méthode déclenché lors de la modification du nom d'une POSerie afin 
        /// d'effectuer la modification dans les séries calculées.
        /// </summary>
        private void EventSerieNomChange(object _sender, BraveRen.WOEventStringArgs _args)
        {
            // In each calculated FormuleParser that contains the text of _args.Message, ignoring
            // case, that text is replaced by the series' current name; the rest of the formula
            // comes back lowercased.
            Modifie = true;
            POSerie serie = _sender as POSerie;
            if (serie == null)
                return;

            for (int i = 0; i < m_Series.Count; i++)
            {
                if (m_Series[i] is POSerieVoieCalculee)
                {
                    POSerieVoieCalculee voieCalcul = m_Series[i] as POSerieVoieCalculee;
                    if (voieCalcul.FormuleParser.ToLower().Contains(_args.Message.ToLower()))
                    {
                        voieCalcul.FormuleParser = voieCalcul.FormuleParser.ToLower().Replace(_args.Message.ToLower(), serie.Nom);
                    }
                }
            }
        }
        #endregion
    }
}
