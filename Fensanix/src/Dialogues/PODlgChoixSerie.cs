/*
 * Lets the user pick two series names, an abscissa and an ordinate, from a list supplied by the
 * caller. The caller sets Series and the flags SeulementOrdonnee, Different and Nouveau, and may
 * preset the two names before showing the dialog. EventLoad fills both combo boxes with the sorted
 * eligible names and preselects entries. EventBtnOKClic copies the selections into NomAbscisse and
 * NomOrdonnee, then checks them and sets DialogResult. The caller reads the two names back after
 * an OK result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PODonnees;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Picks an abscissa name and an ordinate name among the non-modelling series. The results are
    /// returned in NomAbscisse and NomOrdonnee.
    /// </summary>
    public class PODlgChoixSerie : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be set before the dialog is shown, since EventLoad throws InvalidOperationException
        /// when it is null or empty.
        /// </summary>
        public List<POSerie> Series
        {
            get { return m_Series; }
            set { m_Series = value; }
        }
        /// <summary>
        /// Read as a preselection when the dialog loads and overwritten with the chosen name on OK.
        /// An empty string selects the first name, and a name not in the list gives IndexOf -1, so
        /// nothing is selected.
        /// </summary>
        public string NomOrdonnee
        {
            get { return m_NomOrdonnee; }
            set { m_NomOrdonnee = value; }
        }
        public string NomAbscisse
        {
            get { return m_NomAbscisse; }
            set { m_NomAbscisse = value; }
        }
        /// <summary>
        /// When true, the abscissa box shows only NomAbscisse and is disabled, and series already
        /// marked as abscissa are left out of the ordinate list.
        /// </summary>
        public bool SeulementOrdonnee
        {
            get { return m_SeulementOrdonnee; }
            set { m_SeulementOrdonnee = value; }
        }
        public bool Different
        {
            get { return m_Different; }
            set { m_Different = value; }
        }
        /// <summary>
        /// When true, OK returns before both the value-count check and the Different check.
        /// </summary>
        public bool Nouveau
        {
            get { return m_Nouveau; }
            set { m_Nouveau = value; }
        }

        private string m_NomOrdonnee = "";
        private string m_NomAbscisse = "";
        private List<POSerie> m_Series;
        private bool m_SeulementOrdonnee = false;
        private bool m_Different = false;
        private bool m_Nouveau = false;

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_LblAbscisse;
        private System.Windows.Forms.ComboBox m_CmbAbscisse;
        private System.Windows.Forms.Label m_LblOrdonnee;
        private System.Windows.Forms.ComboBox m_CmbOrdonnee;
        private System.Windows.Forms.Button m_BtnAnnuler;
        private System.Windows.Forms.Button m_BtnOK;

        /// <summary>
        /// Libère les ressources utilisées.
        /// </summary>
        /// <param name="disposing">vrai pour libérer les ressources managées, sinon faux.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Méthode requise pour le support de concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LblAbscisse = new System.Windows.Forms.Label();
            this.m_CmbAbscisse = new System.Windows.Forms.ComboBox();
            this.m_LblOrdonnee = new System.Windows.Forms.Label();
            this.m_CmbOrdonnee = new System.Windows.Forms.ComboBox();
            this.m_BtnAnnuler = new System.Windows.Forms.Button();
            this.m_BtnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_LblAbscisse
            // 
            this.m_LblAbscisse.AutoSize = true;
            this.m_LblAbscisse.Location = new System.Drawing.Point(13, 13);
            this.m_LblAbscisse.Name = "m_LblAbscisse";
            this.m_LblAbscisse.Size = new System.Drawing.Size(49, 13);
            this.m_LblAbscisse.TabIndex = 0;
            this.m_LblAbscisse.Text = "Abscisse";
            // 
            // m_CmbAbscisse
            // 
            this.m_CmbAbscisse.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.m_CmbAbscisse.FormattingEnabled = true;
            this.m_CmbAbscisse.Location = new System.Drawing.Point(68, 10);
            this.m_CmbAbscisse.Name = "m_CmbAbscisse";
            this.m_CmbAbscisse.Size = new System.Drawing.Size(121, 21);
            this.m_CmbAbscisse.TabIndex = 1;
            // 
            // m_LblOrdonnee
            // 
            this.m_LblOrdonnee.AutoSize = true;
            this.m_LblOrdonnee.Location = new System.Drawing.Point(205, 13);
            this.m_LblOrdonnee.Name = "m_LblOrdonnee";
            this.m_LblOrdonnee.Size = new System.Drawing.Size(54, 13);
            this.m_LblOrdonnee.TabIndex = 2;
            this.m_LblOrdonnee.Text = "Ordonnée";
            // 
            // m_CmbOrdonnee
            // 
            this.m_CmbOrdonnee.FormattingEnabled = true;
            this.m_CmbOrdonnee.Location = new System.Drawing.Point(265, 10);
            this.m_CmbOrdonnee.Name = "m_CmbOrdonnee";
            this.m_CmbOrdonnee.Size = new System.Drawing.Size(121, 21);
            this.m_CmbOrdonnee.TabIndex = 3;
            // 
            // m_BtnAnnuler
            // 
            this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(116, 48);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.m_BtnAnnuler.TabIndex = 4;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.Location = new System.Drawing.Point(218, 48);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOK.TabIndex = 5;
            this.m_BtnOK.Text = "&OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            this.m_BtnOK.Click += new System.EventHandler(this.EventBtnOKClic);
            // 
            // PODlgChoixSerie
            // 
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(408, 83);
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_BtnAnnuler);
            this.Controls.Add(this.m_CmbOrdonnee);
            this.Controls.Add(this.m_LblOrdonnee);
            this.Controls.Add(this.m_CmbAbscisse);
            this.Controls.Add(this.m_LblAbscisse);
            this.Name = "PODlgChoixSerie";
            this.Load += new System.EventHandler(this.EventLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public PODlgChoixSerie()
        {
            //
            // Requis pour la prise en charge du concepteur Windows Forms
            //
            InitializeComponent();
        }

        #region MethodesPrivees
        public void EventLoad(object _sender, System.EventArgs _args)
        {
            // The combo boxes cannot be filled from an empty list.
            if (m_Series == null || m_Series.Count == 0)
                throw new System.InvalidOperationException();

            List<string> nomSeries = new List<string>();

            for (int i = 0; i < m_Series.Count; i++)
            {
                if (SeulementOrdonnee)
                {
                    // In ordinate-only mode, series already marked as abscissa are not offered as
                    // ordinates.
                    if (!(m_Series[i] is POSerieFensanixation) && !m_Series[i].AffectationAbscisse)
                        nomSeries.Add(m_Series[i].Nom);
                }
                else
                {
                    if (!(m_Series[i] is POSerieFensanixation))
                        nomSeries.Add(m_Series[i].Nom);
                }
            }

            // Both combo boxes take their items from this sorted list, so an index from
            // nomSeries.IndexOf matches the combo position. Example: names T, A, P become A, P, T,
            // and IndexOf("T") is 2.
            nomSeries.Sort();

            if (!m_SeulementOrdonnee)
            {
                m_CmbAbscisse.Items.AddRange(nomSeries.ToArray());
                m_CmbAbscisse.SelectedIndex = m_NomAbscisse == "" && nomSeries.Count > 0 ? 0 : nomSeries.IndexOf(m_NomAbscisse);
            }
            else
            {
                // The abscissa is fixed to the supplied name and the combo box is disabled below.
                m_CmbAbscisse.Items.Add(m_NomAbscisse);
                // The list holds just that one name, so index 0 selects it.
                m_CmbAbscisse.SelectedIndex = 0;
            }

            m_CmbOrdonnee.Items.AddRange(nomSeries.ToArray());

            if (m_SeulementOrdonnee)
            {
                m_CmbAbscisse.Enabled = false;
                // Preselects the first eligible ordinate in m_Series order, not in sorted order.
                // If none qualifies, nothing is selected.
                for (int i = 0; i < m_Series.Count; i++)
                {
                    // Comparing with m_NomAbscisse also skips the fixed abscissa even when it is
                    // not flagged as one, and the Contains test keeps the index from being -1.
                    if (!m_Series[i].AffectationAbscisse && m_Series[i].Nom != m_NomAbscisse && nomSeries.Contains(m_Series[i].Nom))
                    {
                        m_CmbOrdonnee.SelectedIndex = nomSeries.IndexOf(m_Series[i].Nom);
                        return;
                    }
                }
                return;
            }

            // Outside ordinate-only mode both boxes default to index 0, so with empty names the
            // same series starts in both. With Different set, OK then shows Association impossible
            // until one of them is changed.
            m_CmbOrdonnee.SelectedIndex = m_NomOrdonnee == "" && nomSeries.Count > 0 ? 0 : nomSeries.IndexOf(m_NomOrdonnee);
        }

        /// <summary>
        /// m_BtnOK has no DialogResult of its own, so the dialog closes only when OK is set here.
        /// None keeps it open.
        /// </summary>
        public void EventBtnOKClic(object _sender, System.EventArgs _args)
        {
            // A box is empty when its preset name was absent or no ordinate qualified, and the
            // dialog then stays open without a message.
            if (m_CmbOrdonnee.SelectedItem == null || m_CmbAbscisse.SelectedItem == null)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // The names are stored before the checks below, so a refused OK still leaves the new
            // selection in NomOrdonnee and NomAbscisse.
            m_NomOrdonnee = m_CmbOrdonnee.SelectedItem.ToString();
            m_NomAbscisse = m_CmbAbscisse.SelectedItem.ToString();

            POSerie serieAbscisse = null;
            POSerie serieOrdonnee = null;
            // No break, so with duplicate names the last match wins.
            for (int i = 0; i < m_Series.Count; i++)
            {
                if (m_Series[i].Nom == m_NomAbscisse)
                    serieAbscisse = m_Series[i];
                if (m_Series[i].Nom == m_NomOrdonnee)
                    serieOrdonnee = m_Series[i];
            }

            // A new keyboard series has no values yet and the caller pads it to the ordinate's
            // length, so the count check is skipped.
            if (m_Nouveau)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }

            // Example: an abscissa of 10 values against an ordinate of 12 values is refused, and
            // the dialog stays open.
            if (serieAbscisse.Valeurs.Count != serieOrdonnee.Valeurs.Count)
            {
                MessageBox.Show("Les deux voies doivent avoir le même nombre de valeurs");
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            if (m_Different && m_NomAbscisse == m_NomOrdonnee)
            {
                MessageBox.Show("Association impossible");
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #endregion
    }
}
