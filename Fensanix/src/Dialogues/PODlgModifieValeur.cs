/*
 * Asks for a new value for a series and shows the allowed range and the unit of the series'
 * quantity. The constructor copies the quantity, the low and high bounds and the start value from
 * the series. The Load handler turns these into the label texts and the text box content. OK
 * parses the entry and checks it against the bounds as converted by the quantity, and only then
 * stores it in Valeur. A caller therefore reads Valeur after an OK result and otherwise gets the
 * start value back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using PODonnees;
using BraveRen;

namespace Fensanix.Dialogues
{
    public class PODlgModifieValeur : Form
    {
        #region Champs

        private IContainer components;
        private Label m_LblIndications;
        private Label m_LblValeur;
        private Label m_LblUnite;
        private Button m_BtnReinit;
        private Button m_BtnAnnuler;
        private Button m_BtnOK;
        private TextBox m_EditValeur;

        private double m_Valeur;
        private BraveRenGrandeur m_Grandeur;
        private double m_ValeurHaute;
        private double m_ValeurBasse;

        #endregion

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="_serie"></param>
        /// <param name="_valeur"></param>
        public PODlgModifieValeur(POSerie _serie, Double _valeur)
        {
            // A null series throws before any field is read or the form is built.
            if (_serie == null)
            {
                throw new ArgumentNullException();
            }

            // The bounds are read once here, so later changes to the series' bounds do not reach
            // an open dialog.
            m_Grandeur = _serie.Grandeur;
            m_ValeurBasse = _serie.ValeurBasse;
            m_ValeurHaute = _serie.ValeurHaute;
            m_Valeur = _valeur;

            InitializeComponent();
        } // CONSTRUCTEUR

        /// <summary>
        /// Retourne la valeur forcée
        /// </summary>
        public double Valeur
        {
            get { return m_Valeur; }
        }

        /// <summary>
        /// Gestion de l'évenement chargement de la fenêtre
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_args"></param>
        private void EventLoad(object _sender, EventArgs _args)
        {
            // Each bound is shown through RetourneValeurUniteString of the same quantity whose
            // RetourneValeur the OK handler checks against.
            m_LblIndications.Text = "La valeur doit être comprise entre " +
                m_Grandeur.RetourneValeurUniteString(m_ValeurBasse) + " et " +
                m_Grandeur.RetourneValeurUniteString(m_ValeurHaute);
            m_LblUnite.Text = m_Grandeur.SymboleUnite;
            m_EditValeur.Text = m_Valeur.ToString();
        } // FONCTION

        /// <summary>
        /// Remet la valeur par défaut
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_args"></param>
        private void EventBtnReinit(object _sender, EventArgs _args)
        {
            // m_Valeur still holds the constructor's value until an OK passes validation, so this
            // puts the start value back.
            m_EditValeur.Text = m_Valeur.ToString();
        } // FONCTION

        /// <summary>
        /// Verifie la saisie avant de sortir
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_args"></param>
        private void EventBtnOK(object _sender, EventArgs _args)
        {
            // m_BtnOK carries DialogResult.OK, so the form would close after this handler. Each
            // rejection sets DialogResult back to None, which keeps the dialog open with the focus
            // in the text box.
            Double _valeur = 0;
            if (!Double.TryParse(m_EditValeur.Text, out _valeur))
            {
                MessageBox.Show("Ceci n'est pas un nombre", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_EditValeur.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            // Bounds are compared after conversion by the quantity. For example, with converted
            // bounds 0 and 10, an entry of 12 fails the upper check, while 10 passes because
            // equality is allowed at both ends.
            if (_valeur < m_Grandeur.RetourneValeur(m_ValeurBasse))
            {
                MessageBox.Show("La valeur est inférieure à celle autorisée", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_EditValeur.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            if (_valeur > m_Grandeur.RetourneValeur(m_ValeurHaute))
            {
                MessageBox.Show("La valeur est supérieure à celle autorisée", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_EditValeur.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            m_Valeur = _valeur;
            this.DialogResult = DialogResult.OK;
        } // FONCTION

        #region Code généré par le concepteur

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton let Enter trigger OK and Escape trigger Annuler.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LblIndications = new Label();
            this.m_LblValeur = new Label();
            this.m_LblUnite = new Label();
            this.m_BtnReinit = new Button();
            this.m_BtnAnnuler = new Button();
            this.m_BtnOK = new Button();
            this.m_EditValeur = new TextBox();
            this.SuspendLayout();
            //
            // m_LblIndications
            //
            this.m_LblIndications.AutoSize = true;
            this.m_LblIndications.Location = new Point(13, 13);
            this.m_LblIndications.Name = "m_LblIndications";
            this.m_LblIndications.Size = new Size(58, 13);
            this.m_LblIndications.TabIndex = 0;
            this.m_LblIndications.Text = "Indications";
            //
            // m_LblValeur
            //
            this.m_LblValeur.AutoSize = true;
            this.m_LblValeur.Location = new Point(13, 40);
            this.m_LblValeur.Name = "m_LblValeur";
            this.m_LblValeur.Size = new Size(43, 13);
            this.m_LblValeur.TabIndex = 1;
            this.m_LblValeur.Text = "Valeur :";
            //
            // m_LblUnite
            //
            this.m_LblUnite.AutoSize = true;
            this.m_LblUnite.Location = new Point(169, 40);
            this.m_LblUnite.Name = "m_LblUnite";
            this.m_LblUnite.Size = new Size(30, 13);
            this.m_LblUnite.TabIndex = 3;
            this.m_LblUnite.Text = "unité";
            //
            // m_BtnReinit
            //
            this.m_BtnReinit.Location = new Point(84, 80);
            this.m_BtnReinit.Name = "m_BtnReinit";
            this.m_BtnReinit.Size = new Size(75, 23);
            this.m_BtnReinit.TabIndex = 1;
            this.m_BtnReinit.Text = "&Défaut";
            this.m_BtnReinit.UseVisualStyleBackColor = true;
            this.m_BtnReinit.Click += new EventHandler(this.EventBtnReinit);
            //
            // m_BtnAnnuler
            //
            this.m_BtnAnnuler.DialogResult = DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new Point(183, 80);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new Size(75, 23);
            this.m_BtnAnnuler.TabIndex = 2;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            //
            // m_BtnOK
            //
            this.m_BtnOK.DialogResult = DialogResult.OK;
            this.m_BtnOK.Location = new Point(280, 80);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new Size(75, 23);
            this.m_BtnOK.TabIndex = 3;
            this.m_BtnOK.Text = "&OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            this.m_BtnOK.Click += new EventHandler(this.EventBtnOK);
            //
            // m_EditValeur
            //
            this.m_EditValeur.Location = new Point(62, 37);
            this.m_EditValeur.Name = "m_EditValeur";
            this.m_EditValeur.Size = new Size(100, 20);
            this.m_EditValeur.TabIndex = 0;
            //
            // PODlgModifieValeur
            //
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new Size(439, 115);
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_BtnAnnuler);
            this.Controls.Add(this.m_BtnReinit);
            this.Controls.Add(this.m_LblUnite);
            this.Controls.Add(this.m_EditValeur);
            this.Controls.Add(this.m_LblValeur);
            this.Controls.Add(this.m_LblIndications);
            this.Name = "PODlgModifieValeur";
            this.Text = "Modifie la valeur";
            this.Load += new EventHandler(this.EventLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    } // CLASSE
} // NAMESPACE
