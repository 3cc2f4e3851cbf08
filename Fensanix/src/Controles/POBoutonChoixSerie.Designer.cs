using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PODonnees;
using POParametres;


namespace Fensanix.Controles {
    using System;

    public class POBoutonChoixSerie : POBoutonSerie {
        #region Déclarations d'évènement
        /// <summary>
        /// Série créée
        /// </summary>
        public event EventHandler<POEventBACreationArgs> SerieCreer;
        /// <summary>
        /// série choisie
        /// </summary>
        public event EventHandler<POEventCreerBtnOrdonneeArgs> SerieChoisie;
        #endregion

        #region Propriétés
        /// <summary>
        /// Accesseur en lecture écriture de la liste des séries à choisir
        /// </summary>
        public List<POSerie> Series {
            get {
                return this.m_Series;
            }
            set {
                this.m_Series = value;
                this.m_NomsSeries.Clear();
                for (int i = 0; i < this.m_Series.Count; i++)
                    if (!(this.m_Series[i] is POSerieFensanixation))
                    this.m_NomsSeries.Add(this.m_Series[i].Nom);
            }
        }

        #endregion

        #region Variables privées
        /// <summary>
        /// Liste des séries parmi lesquelles choisir le capteur à afficher et canal d'intégration éventuel
        /// </summary>
        private List<POSerie> m_Series = new List<POSerie>();
        /// <summary>
        /// Liste des noms des séries parmi lesquelles choisir le capteur à afficher et canal d'intégration éventuel
        /// </summary>
        private List<string> m_NomsSeries = new List<string>();
        /// <summary>
        /// Conteneur des composants
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur
        /// </summary>
        public POBoutonChoixSerie() {
            this.InitializeComponent();
            this.m_Aide.SetToolTip(m_BoutonAffiche, "Cliquer pour choisir la série à représenter");
        }
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Ajoute une série à la liste des noms de séries
        /// </summary>
        /// <param name="_serie">Série à ajouter à la liste de noms</param>
        public void AjouteNomSerie(POSerie _serie) {
            m_NomsSeries.Add(_serie.Nom);
        }

        /// <summary>
        /// Supprime une série à la liste des noms de séries
        /// </summary>
        /// <param name="_serie">Série à supprimer à la liste de noms</param>
        public void SupprimeNomSerie(POSerie _serie) {
            m_NomsSeries.Remove(_serie.Nom);
            
        }

        /// <summary>
        /// Evènement appelé lorsqu'une modélisation est déposée sur le widget
        /// </summary>
        /// <param name="_sender">Widget à l'origine de l'évènement</param>
        /// <param name="_args">paramètres de l'évènement</param> 
        public virtual void EventDragDrop(Object _sender, DragEventArgs _args) {
            string message = _args.Data.GetData(DataFormats.Text) as string;
            // On vérifie que le glisser déposer vient bien du workspace des controles.
            if (message == null || !message.Contains("Controle"))
                return;
            string[] parametreMessage = message.Split(';');
            if (parametreMessage[1] == "Fensanixation") {
                POFensanixationParametres parametres = new POFensanixationParametres();
                Fensanix.Dialogues.PODlgParametresFensanixation dlg = new Fensanix.Dialogues.PODlgParametresFensanixation();
                dlg.Series = this.m_Series;
                dlg.Parametres = parametres;
                if (dlg.ShowDialog() == DialogResult.OK) {
                    parametres = dlg.Parametres;
                    POSerieFensanixation serie = new POSerieFensanixation(parametres);
                    // affectation de l'image
                    serie.ImageCible = Fensanix.Properties.Resources.CibleFensanixation;
                    // mise à jour de la courbe fille
                    this.OnSerieCreer(serie, parametres);
                }
            }
        }

        /// <summary>
        /// Evènement appelé lorsqu'une modélisation dépasse le cadre du widget
        /// </summary>
        /// <param name="_sender">Widget à l'origine de l'évènement</param>
        /// <param name="_args">paramètres de l'évènement</param> 
        private void EventDragEnter(Object _sender, DragEventArgs _args) {
            string message = _args.Data.GetData(DataFormats.Text) as string;
            // On vérifie que le glisser déposer vient bien du workspace des controles.
            if (message == null || !message.Contains("Controle"))
                return;
            string[] parametreMessage = message.Split(';');
            if (parametreMessage[1] != "Fensanixation")
                return;
            _args.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Evènement appelé lorsqu'on clique sur le widget pour ouvrir la boîte de dialogue de choix des séries en abscisse et en ordonnée
        /// </summary>
        /// <param name="_sender">Widget à l'origine de l'évènement</param>
        /// <param name="_args">paramètres de l'évènement</param> 
        private void EventImageClick(object _sender, EventArgs _args) {
            // S'il n'y a pas de séries dans la liste, il n'y a rien à faire ici
            if (this.m_Series.Count == 0)
                return;
            Fensanix.Dialogues.PODlgChoixSerie dlg = new Fensanix.Dialogues.PODlgChoixSerie();
            dlg.Series = this.m_Series;
            if (dlg.ShowDialog() == DialogResult.OK) {
                this.OnSerieChoisie(dlg.NomAbscisse, dlg.NomOrdonnee);
            }
        }

        /// <summary>
        /// Ajoute une série
        /// </summary>
        /// <param name="_serie">série à ajouter</param>
        /// <param name="_parametres">paramètres de la série</param>
        protected void OnSerieCreer(POSerie _serie, POBoutonParametres _parametres) {
            _serie.AffectationAbscisse = false;
            if (SerieCreer != null)
                SerieCreer(this, new POEventBACreationArgs(_serie, _parametres, false));

        }
        #endregion

        #region Méthodes restreintes
        /// <summary>
        /// Evènement appelé lorsqu'un capteur est choisi dans la boîte de dialogue
        /// </summary>
        /// <param name="_nomAbscisse">nom du capteur choisi pour l'abscisse</param>
        /// <param name="_nomOrdonnee">nom du capteur choisi pour la sortie</param>
        protected void OnSerieChoisie(string _nomAbscisse, string _nomOrdonnee) {
            if (SerieChoisie != null) {
                POSerie serieAbscisse = null;
                POSerie serieOrdonnee = null;
                for (int i = 0; i < this.m_Series.Count; i++) {
                    if (this.m_Series[i].Nom == _nomAbscisse)
                        serieAbscisse = this.m_Series[i];
                    if (this.m_Series[i].Nom == _nomOrdonnee)
                        serieOrdonnee = this.m_Series[i];
                }
                // Vérification que les séries existent réellement
                if (serieAbscisse == null || serieOrdonnee == null)
                    return;

                this.SerieChoisie(this, new POEventCreerBtnOrdonneeArgs(serieAbscisse, serieOrdonnee));
            }
        }
        #endregion

        #region Composants générés par le concepteur
        /// <summary>
        /// Libérer les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // m_LabelNom
            // 
            this.m_LabelNom.Visible = false;
            // 
            // m_BoutonSupprimer
            // 
            this.m_BoutonSupprimer.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.m_BoutonSupprimer.FlatAppearance.BorderSize = 0;
            this.m_BoutonSupprimer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_BoutonSupprimer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.m_BoutonSupprimer.Visible = false;
            // 
            // m_BoutonAffiche
            // 
            this.m_BoutonAffiche.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.m_BoutonAffiche.FlatAppearance.BorderSize = 0;
            this.m_BoutonAffiche.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_BoutonAffiche.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.m_BoutonAffiche.Visible = false;
            // 
            // m_PanelAffectation
            // 
            this.m_PanelAffectation.AllowDrop = true;
            this.m_PanelAffectation.BackgroundImage = global::Fensanix.Properties.Resources.CibleVide;
            this.m_PanelAffectation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_PanelAffectation.Click += new System.EventHandler(this.EventImageClick);
            this.m_PanelAffectation.DragDrop += new System.Windows.Forms.DragEventHandler(this.EventDragDrop);
            this.m_PanelAffectation.DragEnter += new System.Windows.Forms.DragEventHandler(this.EventDragEnter);
            // 
            // m_LabelUnite
            // 
            this.m_LabelUnite.Visible = false;
            // 
            // m_BtnCadenas
            // 
            this.m_BtnCadenas.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_BtnCadenas.FlatAppearance.BorderSize = 0;
            this.m_BtnCadenas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_BtnCadenas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // POBoutonChoixSerie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "POBoutonChoixSerie";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
