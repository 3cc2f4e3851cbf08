using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PODonnees;
using POParametres;


namespace Fensanix.Controles {
    using System;
    
    
    public class POBtnAffectationOrdonnee : POBoutonSerie {
        private System.ComponentModel.IContainer components;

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
            this.m_PanelAffectation.DragDrop += new System.Windows.Forms.DragEventHandler(this.EventDragDrop);
            this.m_PanelAffectation.DragEnter += new System.Windows.Forms.DragEventHandler(this.EventDragEnter);
            // 
            // m_LabelUnite
            // 
            this.m_LabelUnite.Visible = false;
            this.m_LabelUnite.Click += new System.EventHandler(this.m_LabelUnite_Click);
            // 
            // m_BtnCadenas
            // 
            this.m_BtnCadenas.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_BtnCadenas.FlatAppearance.BorderSize = 0;
            this.m_BtnCadenas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_BtnCadenas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // POBtnAffectationOrdonnee
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "POBtnAffectationOrdonnee";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Déclarations d'évènements
        /// <summary>
        /// Lever une série
        /// </summary>
        public event EventHandler<POEventBACreationArgs> SerieCreer;
        #endregion

        #region Propriétés
        /// <summary>
        /// Accesseur en écriture de la liste des séries
        /// </summary>
        public List<POSerie> Series {
            set {
                this.m_Series = value;
            }
        }
        #endregion

        #region Variables privées
        /// <summary>
        /// Liste des séries
        /// </summary>
        private List<POSerie> m_Series;        
        #endregion

        #region Méthodes privées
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

        #region Constructeurs
        /// <summary>
        /// Constructeur
        /// </summary>
        public POBtnAffectationOrdonnee(List<POSerie> _series) {
            this.InitializeComponent();
            this.m_Series = _series;
            this.m_Aide.SetToolTip( m_PanelAffectation, "Déposer un capteur, le clavier, une modélisation ou une voie calculée"); 
        }
        #endregion

        #region Gestion d'évènements
        /// <summary>
        /// Evènement appelé lorsqu'un capteur, le clavier, une modélisation ou une voie calculée sont déposés sur la cible
        /// </summary>
        /// <param name="_sender">Widget à l'origine de l'évènement</param>
        /// <param name="_args">paramètres de l'évènement</param> 
        public virtual void EventDragDrop(Object _sender, DragEventArgs _args) {
            string message = _args.Data.GetData(DataFormats.Text) as string;
            // On vérifie que le glisser déposer vient bien du workspace des controles.
            if (message == null || !message.Contains("Controle"))
                return;
            string[] parametreMessage = message.Split(';');
            if (parametreMessage[1] == "VoieCalculee") {
                POVoieCalculeeParametres parametres = new POVoieCalculeeParametres();
                Fensanix.Dialogues.PODlgParametresCapteurCalcule dlg = new Fensanix.Dialogues.PODlgParametresCapteurCalcule();
                dlg.Series = this.m_Series;
                if (dlg.ShowDialog() == DialogResult.OK) {
                    parametres = dlg.Parametres;
                    POSerieVoieCalculee serie = new POSerieVoieCalculee(parametres);
                    // affectation de l'image
                    serie.ImageCible = Fensanix.Properties.Resources.CibleCalcule;
                    // mise à jour de la courbe fille
                    this.OnSerieCreer(serie, parametres);
                }
            } else if (parametreMessage[1] == "Fensanixation") {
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
                    this.onRafraichitGrapheEtOutils();
                }
            } else if (parametreMessage[1] == "Clavier") {
                POVoieClavierParametres parametres = new POVoieClavierParametres();
                Fensanix.Dialogues.PODlgParametresCapteurClavier dlg = new Fensanix.Dialogues.PODlgParametresCapteurClavier();
                if (dlg.ShowDialog() == DialogResult.OK) {
                    parametres = dlg.Parametres;
                    POSerieVoieClavier serie = new POSerieVoieClavier(parametres);
                    // affectation de l'image
                    serie.ImageCible = Fensanix.Properties.Resources.CibleClavier;
                    // mise à jour de la courbe fille
                    this.OnSerieCreer(serie, parametres);
                }
            } else if (parametreMessage[1] == "Entree") {
                POEntreeParametres eparametre = POIHMBaseAppareil.POFabricationAppareilControl.GetParamatresEntree(parametreMessage[2]);
                POSerieEntreeCapteur serie = new POSerieEntreeCapteur(eparametre);
                this.OnSerieCreer(serie, eparametre);
            }
        }

        /// <summary>
        /// Evènement appelé lorsqu'une voie calculée, le clavier ou une modélisation sont déplacés sur la cible
        /// </summary>
        /// <param name="_sender">Widget à l'origine de l'évènement</param>
        /// <param name="_args">paramètres de l'évènement</param> 
        private void EventDragEnter(Object _sender, DragEventArgs _args) {
            string message = _args.Data.GetData(DataFormats.Text) as string;
            // On vérifie que le glisser déposer vient bien du workspace des controles.
            if (message == null || !message.Contains("Controle"))
                return;
            string[] parametreMessage = message.Split(';');
            if (parametreMessage[1] == "Temps")
                return;
            _args.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Gestion de l'évènement: modification de l'unité
        /// </summary>
        /// <param name="sender">objet à l'origine de l'évènement</param>
        /// <param name="e">paramètres de l'évènement</param>
        private void m_LabelUnite_Click(object sender, EventArgs e) {
            this.onRafraichitGrapheEtOutils();
        }
        #endregion
    }
}
