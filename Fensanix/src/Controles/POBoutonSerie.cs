/*
 * Shows one series as a small control: a POPanelAffectation, the series name, its unit in
 * parentheses, a delete button, a display button and a lock button. The host assigns Serie, which
 * subscribes the control to the series' name and unit change events so the labels follow later
 * changes. Clicking the name or the unit opens an edit dialog and, on OK, writes the result back
 * to the series and raises RafraichitGrapheEtOutils. Delete asks for confirmation and raises
 * SupprimeSerie with the series. CommenceAcquisition and FinAcquisition lock and unlock that
 * button around an acquisition.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fensanix.Dialogues;
using Fensanix.Properties;
using PODonnees;
using BraveRen;
using RALBEREN;

namespace Fensanix.Controles
{
    public class POBoutonSerie : UserControl
    {
        #region Champs

        /// <summary>
        /// Series shown by this control. The click handlers dereference it without a check, so it
        /// must be assigned before the user can click the labels or the delete button.
        /// </summary>
        private POSerie m_Serie;
        private IContainer components;
        protected ToolTip m_Aide;
        protected Label m_LabelNom;
        protected Button m_BoutonSupprimer;
        protected Button m_BoutonAffiche;
        protected POPanelAffectation m_PanelAffectation;
        protected Label m_LabelUnite;
        protected Button m_BtnCadenas;

        #endregion

        #region Interface

        /// <summary>
        /// Evènement déclenché quand ils faut supprimer cette série
        /// </summary>
        public EventHandler<POEventBAArgs> SupprimeSerie;

        /// <summary>
        /// Retourne ou modifie la série associée à cette instance
        /// </summary>
        public POSerie Serie
        {
            get { return m_Serie; }
            set
            {
                // Assigning does not fill the labels; they change only when the series later
                // raises NomChange or GrandeurChange. A null value clears the reference and
                // subscribes nothing.
                m_Serie = value;
                if (m_Serie == null)
                {
                    return;
                }

                m_Serie.GrandeurChange += EventGrandeurSerieChange;
                m_Serie.NomChange += EventNomSerieChange;
            } // FIN ACCESSEUR
        } // PROPRIETE

        /// <summary>
        /// Evenement rafraichit graphe et outils
        /// </summary>
        public EventHandler RafraichitGrapheEtOutils;

        /// <summary>
        /// Evenement paramètre série changés
        /// </summary>
        public event EventHandler<POEventBAArgs> ParametresSerieModifies;

        #endregion

        #region Constructeurs & finaliseur

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public POBoutonSerie()
        {
            InitializeComponent();
            // The hand cursor marks the name and unit labels as clickable; their Click handlers
            // open the edit dialogs.
            m_LabelNom.Cursor = Cursors.Hand;
            m_LabelUnite.Cursor = Cursors.Hand;
        } // CONSTRUCTEUR

        #endregion

        #region Methodes

        /// <summary>
        /// Debut de l'acquisition d'une serie
        /// </summary>
        public void CommenceAcquisition()
        {
            // While acquiring, deletion is disabled and the lock button is hidden. FinAcquisition
            // restores both, so the two calls are meant to come in pairs.
            m_BoutonSupprimer.Enabled = false;
            m_BtnCadenas.Visible = false;
        }

        /// <summary>
        /// Fin de l'acquisition d'une serie
        /// </summary>
        public void FinAcquisition()
        {
            m_BoutonSupprimer.Enabled = true;
            m_BtnCadenas.Visible = true;
        }

        /// <summary>
        /// Gestion de l'évenement click du label du nom de la voie
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_args"></param>
        protected void EventLabelNomClick(Object _sender, EventArgs _args)
        {
            // The dialog opens on the current name. On Cancel the series is left untouched and no
            // refresh is raised.
            PODlgChangeNomSerie Dlg = new PODlgChangeNomSerie();
            Dlg.NomSerie = m_Serie.Nom;
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                // m_LabelNom is not written here; its text changes only through
                // EventNomSerieChange.
                m_Serie.Nom = Dlg.NomSerie;
                onRafraichitGrapheEtOutils();
            }
        } // FONCTION

        /// <summary>
        /// Gestion de l'évenement click du label de l'unité
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_args"></param>
        protected void EventLabelUniteClick(object _sender, EventArgs _args)
        {
            WOGrandeurProprietes Dlg = new WOGrandeurProprietes();
            Dlg.Grandeur = m_Serie.Grandeur;
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                m_Serie.Grandeur = Dlg.Grandeur;
                onRafraichitGrapheEtOutils();
            }
        } // FONCTION

        /// <summary>
        /// Gestion de l'évènement click sur le bouton "Supprimer"
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_args"></param>
        protected virtual void EventBtnSupprimerClick(Object _sender, EventArgs _args)
        {
            // Both branches raise the same SupprimeSerie event. Only the confirmation text
            // differs: for a series assigned to the abscissa, it warns that all curves tied to
            // this channel will go.
            if (m_Serie.AffectationAbscisse)
            {
                if (MessageBox.Show("Supprimer toutes les courbes associées à cette voie ?",
                    "Attention!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    OnSupprimeSerie();
                }
            }
            else if (MessageBox.Show("Souhaitez-vous supprimer cette voie ?",
                "Attention!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                OnSupprimeSerie();
            }
        } // FONCTION

        private void EventNomSerieChange(object _sender, WOEventStringArgs _args)
        {
            // The name is read from the sender, not from m_Serie. A sender that is not a POSerie
            // is ignored.
            POSerie serie = _sender as POSerie;

            if (serie == null)
            {
                return;
            }

            m_LabelNom.Text = serie.Nom;
        } // FONCTION

        private void EventGrandeurSerieChange(object _sender, WOEventGrandeurArgs _args)
        {
            // The unit symbol is wrapped in parentheses; for example, a symbol "V" gives "(V)".
            m_LabelUnite.Text = "(" + _args.NouvelleGrandeur.SymboleUnite + ")";
        } // FONCTION

        protected void OnSupprimeSerie()
        {
            // With no subscriber the request is dropped and nothing is deleted.
            if (SupprimeSerie != null)
            {
                SupprimeSerie.Invoke(this, new POEventBAArgs(m_Serie));
            }
        } // FONCTION

        /// <summary>
        /// Passes the Serie property, which returns m_Serie, so the payload is the same series that
        /// SupprimeSerie carries.
        /// </summary>
        protected void OnParametresSerieModifies()
        {
            if (ParametresSerieModifies != null)
            {
                ParametresSerieModifies.Invoke(this, new POEventBAArgs(Serie));
            }
        } // FONCTION

        protected void onRafraichitGrapheEtOutils()
        {
            if (RafraichitGrapheEtOutils != null)
            {
                RafraichitGrapheEtOutils.Invoke(this, new EventArgs());
            }
        }  // FONCTION

        #endregion

        #region Code généré par le concepteur

        protected override void Dispose(bool disposing)
        {
            // The ToolTip is built with components as its container, so disposing components also
            // disposes m_Aide.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the designer layout the tooltip is active only when the AfficheToolTip setting is
        /// true, the lock button starts hidden, and both labels start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.m_PanelAffectation = new POPanelAffectation();
            this.m_LabelNom = new Label();
            this.m_Aide = new ToolTip(this.components);
            this.m_BtnCadenas = new Button();
            this.m_LabelUnite = new Label();
            this.m_BoutonSupprimer = new Button();
            this.m_BoutonAffiche = new Button();
            this.SuspendLayout();
            //
            // m_PanelAffectation
            //
            this.m_PanelAffectation.CouleurContour = Color.Transparent;
            this.m_PanelAffectation.ForeColor = Color.White;
            this.m_PanelAffectation.Location = new Point(0, 0);
            this.m_PanelAffectation.Name = "m_PanelAffectation";
            this.m_PanelAffectation.Size = new Size(25, 25);
            this.m_PanelAffectation.TabIndex = 0;
            //
            // m_LabelNom
            //
            this.m_LabelNom.AutoSize = true;
            this.m_LabelNom.Enabled = false;
            this.m_LabelNom.Location = new Point(31, 6);
            this.m_LabelNom.Name = "m_LabelNom";
            this.m_LabelNom.Size = new Size(27, 13);
            this.m_LabelNom.TabIndex = 5;
            this.m_LabelNom.Text = "nom";
            this.m_LabelNom.Click += new EventHandler(this.EventLabelNomClick);
            //
            // m_Aide
            //
            this.m_Aide.Active = Settings.Default.AfficheToolTip;
            this.m_Aide.BackColor = Color.Khaki;
            this.m_Aide.IsBalloon = true;
            //
            // m_BtnCadenas
            //
            this.m_BtnCadenas.BackColor = Color.Transparent;
            this.m_BtnCadenas.FlatAppearance.BorderColor = Color.White;
            this.m_BtnCadenas.FlatAppearance.BorderSize = 0;
            this.m_BtnCadenas.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.m_BtnCadenas.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.m_BtnCadenas.FlatStyle = FlatStyle.Flat;
            this.m_BtnCadenas.Location = new Point(14, 3);
            this.m_BtnCadenas.Name = "m_BtnCadenas";
            this.m_BtnCadenas.Size = new Size(9, 9);
            this.m_BtnCadenas.TabIndex = 6;
            this.m_BtnCadenas.UseVisualStyleBackColor = false;
            this.m_BtnCadenas.Visible = false;
            //
            // m_LabelUnite
            //
            this.m_LabelUnite.AutoSize = true;
            this.m_LabelUnite.Enabled = false;
            this.m_LabelUnite.Location = new Point(30, 24);
            this.m_LabelUnite.Name = "m_LabelUnite";
            this.m_LabelUnite.Size = new Size(27, 13);
            this.m_LabelUnite.TabIndex = 7;
            this.m_LabelUnite.Text = "nom";
            this.m_LabelUnite.Click += new EventHandler(this.EventLabelUniteClick);
            //
            // m_BoutonSupprimer
            //
            this.m_BoutonSupprimer.BackColor = Color.White;
            this.m_BoutonSupprimer.FlatAppearance.BorderColor = Color.Black;
            this.m_BoutonSupprimer.FlatAppearance.BorderSize = 0;
            this.m_BoutonSupprimer.FlatAppearance.MouseDownBackColor = Color.White;
            this.m_BoutonSupprimer.FlatAppearance.MouseOverBackColor = Color.White;
            this.m_BoutonSupprimer.FlatStyle = FlatStyle.Flat;
            this.m_BoutonSupprimer.Image = Resources.Affection_Corbeille;
            this.m_BoutonSupprimer.Location = new Point(19, 27);
            this.m_BoutonSupprimer.Name = "m_BoutonSupprimer";
            this.m_BoutonSupprimer.Size = new Size(8, 11);
            this.m_BoutonSupprimer.TabIndex = 4;
            this.m_BoutonSupprimer.UseVisualStyleBackColor = false;
            this.m_BoutonSupprimer.Click += new EventHandler(this.EventBtnSupprimerClick);
            //
            // m_BoutonAffiche
            //
            this.m_BoutonAffiche.BackColor = Color.White;
            this.m_BoutonAffiche.FlatAppearance.BorderColor = Color.Black;
            this.m_BoutonAffiche.FlatAppearance.BorderSize = 0;
            this.m_BoutonAffiche.FlatAppearance.MouseDownBackColor = Color.White;
            this.m_BoutonAffiche.FlatAppearance.MouseOverBackColor = Color.White;
            this.m_BoutonAffiche.FlatStyle = FlatStyle.Flat;
            this.m_BoutonAffiche.Image = Resources.Affection_Visible;
            this.m_BoutonAffiche.Location = new Point(1, 27);
            this.m_BoutonAffiche.Name = "m_BoutonAffiche";
            this.m_BoutonAffiche.Size = new Size(14, 11);
            this.m_BoutonAffiche.TabIndex = 3;
            this.m_BoutonAffiche.UseVisualStyleBackColor = false;
            //
            // POBoutonSerie
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackgroundImageLayout = ImageLayout.Zoom;
            this.Controls.Add(this.m_LabelUnite);
            this.Controls.Add(this.m_BtnCadenas);
            this.Controls.Add(this.m_LabelNom);
            this.Controls.Add(this.m_BoutonSupprimer);
            this.Controls.Add(this.m_BoutonAffiche);
            this.Controls.Add(this.m_PanelAffectation);
            this.Name = "POBoutonSerie";
            this.Size = new Size(61, 41);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    } // CLASSE
} // NAMESPACE
