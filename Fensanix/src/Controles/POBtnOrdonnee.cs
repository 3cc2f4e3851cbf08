/*
 * Drives one series button beside the ordinate axis, showing the series name, unit and target
 * image, toggling the curve's visibility, locking or unlocking the series and opening parameter
 * dialogs. A single click on the affectation panel starts a 200 ms timer whose tick opens the
 * curve's graphic-parameter dialog. A double click stops that timer first and instead opens the
 * dialog that matches the series type. Visibility and lock state are mirrored from the bound
 * POBaseCourbe and POSerie through their events. Changes made here are reported outward through
 * AffichageCourbe, ParametresCourbeModifie or the base class notification.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Fensanix.Dialogues;
using PODonnees;
using Fensanix.AfficheGraphe.Courbes;
using POParametres;
using DaltaTec;

namespace Fensanix.Controles
{
    public class POBtnOrdonnee : POBoutonSerie
    {
        /// <summary>
        /// Raised only when the user clicks the visibility button, carrying the series and its new
        /// visibility; syncing from the curve's parameters does not raise it.
        /// </summary>
        public event EventHandler<POEventBAChangeAffichageArgs> AffichageCourbe;
        public event EventHandler ParametresCourbeModifie;

        private Boolean m_AfficheSerie = true;

        public Boolean AfficheSerie
        {
            get { return m_AfficheSerie; }
            set
            {
                // Only a real change swaps the eye image, so assigning the same value again does
                // nothing.
                if (value != m_AfficheSerie)
                {
                    m_AfficheSerie = value;
                    if (m_AfficheSerie)
                        m_BoutonAffiche.Image = Properties.Resources.Affection_Visible;
                    else
                        m_BoutonAffiche.Image = Properties.Resources.Affection_Invisible;
                }
            }
        }

        protected POBaseCourbe m_Courbe;

        public POBaseCourbe Courbe
        {          
            get { return m_Courbe; }
            set
            {              
                // The handler is called once by hand with null arguments, which it ignores, so the
                // panel colour and visibility match the new curve before any event from it
                // arrives. A null curve leaves the display unchanged.
                m_Courbe = value;
                EventParametresGraphiquesAffecte(null, null);
                if (m_Courbe != null)
                    m_Courbe.ParametresGraphiquesAffectes += EventParametresGraphiquesAffecte;
            }
        }
        

        /// <summary>
        /// Delays the single-click action so that a double click arriving within 200 ms can cancel
        /// it.
        /// </summary>
        private System.Windows.Forms.Timer m_TimerDblClick;
        private IContainer components;

        public POBtnOrdonnee()
        {
            InitializeComponent();
        }

        public POBtnOrdonnee(POBoutonParametres _param, POSerie _serie, Boolean _ouvertureFichier)
        {           
            InitializeComponent();
            this.Serie = _serie;
            // The lock handler is subscribed and then called directly with the series as sender,
            // so the icon and tooltip show the current lock state rather than the designer's
            // closed padlock.
            Serie.VerouilleChange += new EventHandler(EventVerrouilleChange);
            m_PanelAffectation.BackgroundImage = _serie.ImageCible;
            m_LabelNom.Text = _serie.Nom;
            m_LabelUnite.Text = "(" + _serie.Grandeur.SymboleUnite + ")";
            m_Aide.SetToolTip(m_BoutonSupprimer, "Supprimer la voie");
            m_Aide.SetToolTip(m_PanelAffectation, "Paramètres de la courbe");
            m_Aide.SetToolTip(m_BoutonAffiche, "Afficher ou cacher la courbe");
            m_Aide.SetToolTip(m_LabelNom, "Changer le nom de la voie");
            m_Aide.SetToolTip(m_LabelUnite, "Règler l'unité de la voie");
            EventVerrouilleChange((Object)Serie, null);
            m_TimerDblClick = new Timer();
            m_TimerDblClick.Interval = 200;
            m_TimerDblClick.Tick += new EventHandler(EventTimerDblCliqueTick);
            // While a file is being opened, only simulation and calculated series keep an active
            // lock button; for any other series type the lock cannot be changed from here.
            if (_ouvertureFichier && !(_serie is POSerieFensanixation) && !(_serie is POSerieVoieCalculee))
            {
                m_BtnCadenas.Enabled = false;
            }
        }

        private void EventBtnAfficheClick(Object _sender, EventArgs _args)
        {
            // The new state is set before the event is raised so that listeners read the updated
            // value.
            AfficheSerie = !AfficheSerie;
            OnAffichageCourbe();
        }

        private void EventBtnCadenasClick(Object _sender, EventArgs _args)
        {
            // A locked sensor-input series without an Entree stays locked and the click is
            // ignored, while every other case flips the flag. The icon is not changed here but in
            // EventVerrouilleChange when the series raises VerouilleChange.
            if (Serie.Verrouillee)
            {
                if ((Serie as POSerieEntreeCapteur) != null && ((Serie as POSerieEntreeCapteur).Entree == null))
                    return;
            }
            Serie.Verrouillee = !Serie.Verrouillee;
        }

        private void EventBtnAffectationClick(Object _sender, MouseEventArgs _args)
        {
            // The first click of a double click also lands here, and EventBtnAffectationDblClick
            // stops the timer before it ticks.
            m_TimerDblClick.Start();
        }

        private void EventTimerDblCliqueTick(Object _sender, EventArgs _args)
        {
            // Stopping first means each tick opens at most one dialog. With no curve or no graphic
            // parameters the click does nothing.
            m_TimerDblClick.Stop();
            if (m_Courbe == null)
                return;
            if (m_Courbe.ParametresGraphiques == null)
                return;
            PODlgParametresCourbe t_dlg = new PODlgParametresCourbe();
            t_dlg.Parametres = m_Courbe.ParametresGraphiques;
            if (t_dlg.ShowDialog() == DialogResult.OK)
            {
                // Parameters are replaced only on OK and listeners are told afterwards; cancelling
                // leaves the curve untouched.
                m_Courbe.ParametresGraphiques = t_dlg.Parametres;
                OnParametresCourbeModifie();
            }
        }

        private void EventBtnAffectationDblClick(Object _sender, MouseEventArgs _e)
        {
            if (m_TimerDblClick.Enabled)
                m_TimerDblClick.Stop();
            // The series type picks the dialog, tested in the order calculated, simulation,
            // keyboard. Any other type gets no dialog, only the cancelled single click.
            if ((Serie as POSerieVoieCalculee) != null)
            {
                PODlgParametresCapteurCalcule t_dlg = new PODlgParametresCapteurCalcule((POVoieCalculeeParametres)(Serie as POSerieVoieCalculee).Parametres);
                t_dlg.Modification = true;
                if (t_dlg.ShowDialog() == DialogResult.OK)
                {
                    (Serie as POSerieVoieCalculee).Parametres = t_dlg.Parametres;
                    OnParametresSerieModifies();
                }
            }
            else
                if ((Serie as POSerieFensanixation) != null)
                {
                    PODlgParametresFensanixation t_dlg = new PODlgParametresFensanixation();
                    t_dlg.Parametres = (POFensanixationParametres)(Serie as POSerieFensanixation).Parametres;
                    t_dlg.Modification = true;
                    if (t_dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The type is compared with the series' current TypeFensanixation before
                        // Parametres is replaced, so the change flag is set from the old and new
                        // values.
                        if (t_dlg.Parametres.TypeFensanixation != ((Serie as POSerieFensanixation).TypeFensanixation))
                        {
                            (Serie as POSerieFensanixation).TypeSimulationModifie = true;
                        }
                        (Serie as POSerieFensanixation).Parametres = t_dlg.Parametres;
                        OnParametresSerieModifies();
                    }
                }
                else
                    if ((Serie as POSerieVoieClavier) != null)
                    {
                        PODlgParametresCapteurClavier t_dlg = new PODlgParametresCapteurClavier(((POSerieVoieClavier)Serie).Parametres);
                        t_dlg.Modification = true;
                        if (t_dlg.ShowDialog() == DialogResult.OK)
                        {
                            (Serie as POSerieVoieClavier).Parametres = t_dlg.Parametres;
                            OnParametresSerieModifies();
                        }
                    }
        }

        private void EventParametresGraphiquesAffecte(Object _sender, EventArgs _args)
        {
            // Does nothing while there is no curve or no graphic parameters, which covers the
            // null-argument call from the Courbe setter.
            if(m_Courbe != null && m_Courbe.ParametresGraphiques != null)
            {
                m_PanelAffectation.CouleurContour = m_Courbe.ParametresGraphiques.ColorPoint;
                // Assigning through AfficheSerie updates the image without raising
                // AffichageCourbe, so mirroring the curve does not send an event back out.
                AfficheSerie = m_Courbe.ParametresGraphiques.Affiche;
            }
        }

        private void EventVerrouilleChange(Object _sender, EventArgs _args)
        {
            // The sender is taken as the series, and a sender that is not a POSerie is ignored.
            POSerie t_serie = _sender as POSerie;
            if (t_serie == null)
                return;
                
            POAction t_action = delegate()
            {
                if (t_serie.Verrouillee)
                {
                    m_BtnCadenas.BackgroundImage = Properties.Resources.Btn_Cadenas;
                    m_Aide.SetToolTip(m_BtnCadenas, "Déverrouiller la voie");
                }
                else
                {
                    m_BtnCadenas.BackgroundImage = Properties.Resources.Btn_CadenasOuvert;
                    m_Aide.SetToolTip(m_BtnCadenas, "Verrouiller la voie");
                }
            };
            // The icon and tooltip change is wrapped in a POAction and passed to InvokeIfNeeded
            // instead of being applied to the controls directly.
            this.InvokeIfNeeded(t_action);
        }

        private void OnAffichageCourbe()
        {
            if (AffichageCourbe != null)
            {
                AffichageCourbe(this, new POEventBAChangeAffichageArgs(Serie, m_AfficheSerie));
            }
        }

        private void OnParametresCourbeModifie()
        {
            if (ParametresCourbeModifie != null)
            {
                ParametresCourbeModifie(this, new EventArgs());
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Désigner Windows Form

        /// <summary>
        /// Adjusts and wires controls inherited from POBoutonSerie: the visibility click, the
        /// panel's click and double click, and the 8 by 8 lock button at (26, 1), which starts with
        /// the closed padlock image.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // m_LabelNom
            // 
            this.m_LabelNom.Enabled = true;
            // 
            // m_BoutonSupprimer
            // 
            this.m_BoutonSupprimer.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.m_BoutonSupprimer.FlatAppearance.BorderSize = 0;
            this.m_BoutonSupprimer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_BoutonSupprimer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            // 
            // m_BoutonAffiche
            // 
            this.m_BoutonAffiche.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.m_BoutonAffiche.FlatAppearance.BorderSize = 0;
            this.m_BoutonAffiche.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.m_BoutonAffiche.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.m_BoutonAffiche.Click += new System.EventHandler(this.EventBtnAfficheClick);
            // 
            // m_PanelAffectation
            // 
            this.m_PanelAffectation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_PanelAffectation.CausesValidation = false;
            this.m_PanelAffectation.ForeColor = System.Drawing.Color.Black;
            this.m_PanelAffectation.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.EventBtnAffectationDblClick);
            this.m_PanelAffectation.MouseClick += new System.Windows.Forms.MouseEventHandler(this.EventBtnAffectationClick);
            // 
            // m_LabelUnite
            // 
            this.m_LabelUnite.Enabled = true;
            // 
            // m_BtnCadenas
            // 
            this.m_BtnCadenas.BackgroundImage = Properties.Resources.Btn_Cadenas;
            this.m_BtnCadenas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_BtnCadenas.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_BtnCadenas.FlatAppearance.BorderSize = 0;
            this.m_BtnCadenas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_BtnCadenas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_BtnCadenas.Location = new System.Drawing.Point(26, 1);
            this.m_BtnCadenas.Size = new System.Drawing.Size(8, 8);
            this.m_BtnCadenas.TabIndex = 8;
            this.m_BtnCadenas.Visible = true;
            this.m_BtnCadenas.Click += new System.EventHandler(this.EventBtnCadenasClick);
            //
            // POBtnOrdonnee
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "POBtnOrdonnee";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
