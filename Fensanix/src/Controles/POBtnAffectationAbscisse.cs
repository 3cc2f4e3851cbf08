/*
 * Acts as a drop target that builds the abscissa series of a plot. A drag is accepted as a copy
 * only when its text contains "Controle" and its kind field is neither "VoieCalculee" nor
 * "Fensanixation". On drop, the kind selects the time, sensor-input or keyboard branch. Each
 * branch shows its settings dialog, and on OK it builds a series with a target image and passes it
 * to OnSerieCreer, which marks it as abscissa and raises SerieCreer. InitializeComponent hides the
 * base control's label, unit and buttons and wires the panel's drag events to these handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PODonnees;
using POParametres;
using POIHMBaseAppareil;
using POIHMBaseAppareil.Dialog;
using Fensanix.Dialogues;

namespace Fensanix.Controles
{
    public class POBtnAffectationAbscisse : POBoutonSerie
    {
        /// <summary>
        /// Raised only after a settings dialog returns OK, carrying the new series and the
        /// parameters the dialog returned.
        /// </summary>
        public event EventHandler<POEventBACreationArgs> SerieCreer;

        /// <summary>
        /// Gives the starting values for the time dialog; when null, defaults are used. The drop
        /// does not write the dialog's result back here, and the result travels with the event
        /// instead.
        /// </summary>
        private POTempsParametres m_TempsParametres;
        public POTempsParametres TempsParametres
        {
            get { return m_TempsParametres; }
            set { m_TempsParametres = value; }
        }

        public POBtnAffectationAbscisse()
        {
            InitializeComponent();
            m_Aide.SetToolTip(m_PanelAffectation, "Déposer un capteur, le clavier ou l'horloge");
        }

        public virtual void EventDragDrop(Object _sender, DragEventArgs _args)
        {
            // The payload is ';'-separated text: field 1 is the kind and field 2 names the input
            // for sensor drops. Data without a text format yields null and is ignored.
            string item = (_args.Data.GetData(DataFormats.Text) as String);
            if (item == null || !item.Contains("Controle"))
            {
                return;
            }
            string[] itemstring = item.Split(new char[] { ';' });
            #region Voie temporelle
            // Each branch returns whether or not its dialog was confirmed; a kind matching none of
            // the three branches leaves the drop with no effect.
            if (itemstring[1] == "Temps")
            {
                POTempsParametres prmParam = m_TempsParametres ?? new POTempsParametres();
                PODlgParametresTemps dlg = POFabricationAppareilControl.AppareilControl.ObtientBoiteParametresAcquisitionTemporelle(prmParam);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    prmParam = dlg.TpsParametres;
                    POSerieTemps serieTps = new POSerieTemps(prmParam);
                    serieTps.ImageCible = Fensanix.Properties.Resources.CibleTemps;
                        OnSerieCreer(serieTps, prmParam);
                    
                }
                return;
            }
            #endregion
            #region Caractéristique entrées
            if (itemstring[1] == "Entree")
            {
                // Input settings are looked up by the name in field 2. Their Grandeur is copied
                // into the manual-acquisition parameters before the dialog opens, and their target
                // image is reused for the series.
                POEntreeParametres prmsEntreeMicro = POFabricationAppareilControl.GetParamatresEntree(itemstring[2]);
                POAcquisitionManuelleParametres prmParam = new POAcquisitionManuelleParametres();
                prmParam.ParametresEntree = prmsEntreeMicro;
                prmParam.Grandeur = prmsEntreeMicro.Grandeur;
                PODlgChoixMode dlg = new PODlgChoixMode();
                dlg.Parametres = prmParam as POAcquisitionManuelleParametres;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    prmParam = dlg.Parametres as POAcquisitionManuelleParametres;
                    POSerieEntreeCapteurAcquisitionManuelle serieEntree = new POSerieEntreeCapteurAcquisitionManuelle(prmParam);
                    serieEntree.ImageCible = prmsEntreeMicro.ImageCible;
                    OnSerieCreer(serieEntree, prmParam);
                }
                return;
            }
            #endregion
            #region Voie clavier
            if (itemstring[1] == "Clavier")
            {
                // Starts from fresh settings, which are replaced by the dialog's settings on OK.
                POVoieClavierParametres prmClavier = new POVoieClavierParametres();
                PODlgParametresCapteurClavier dlg = new PODlgParametresCapteurClavier();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    prmClavier = dlg.Parametres;
                    POSerieVoieClavier sie = new POSerieVoieClavier(prmClavier);
                    sie.ImageCible = Fensanix.Properties.Resources.CibleClavier;
                    OnSerieCreer(sie, prmClavier);
                }
                return;
            }

            #endregion
        }

        /// <summary>
        /// Rejected items leave Effect at its default, so the panel shows no drop cursor and
        /// DragDrop is not raised for them. Accepted kinds other than time, input and keyboard
        /// still reach the drop, which ignores them.
        /// </summary>
        private void EventDragEnter(Object _sender, DragEventArgs _args)
        {
            string item = (_args.Data.GetData(DataFormats.Text) as String);
            if (item == null || !item.Contains("Controle"))
            {
                return;
            }
            string[] itemstring = item.Split(new char[] { ';' });
            if (itemstring[1] == "VoieCalculee" || itemstring[1] == "Fensanixation")
            {
                return;
            }
            _args.Effect = DragDropEffects.Copy;
        }

        protected void OnSerieCreer(POSerie _serie, POBoutonParametres _parametres)
        {
            // The abscissa flag is set before the event fires, so handlers already see the series
            // as abscissa. Because of the null check, a series with no subscriber is dropped.
            _serie.AffectationAbscisse = true;
            if (SerieCreer != null)
            {
                // OuvertureFichier is passed as false for every series created here.
                SerieCreer(this, new POEventBACreationArgs(_serie, _parametres, false));
            }
        }
        #region Composants générés par le Concepteur Windows Form

        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.m_PanelAffectation.BackgroundImage = Fensanix.Properties.Resources.CibleVide;
            this.m_PanelAffectation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_PanelAffectation.DragDrop += new DragEventHandler(EventDragDrop);
            this.m_PanelAffectation.DragEnter += new DragEventHandler(EventDragEnter);
            this.m_LabelUnite.Visible = false;
            // 
            // POBtnAffectationAbscisse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "POBtnAffectationAbscisse";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
