/*
 * Lets the user review and prepare a list of POSerie objects before import, in a virtual-mode grid
 * with one column per series. Load builds the grid from Series, and EventValeurCelluleVoulu
 * supplies every cell on demand: three header rows (quantity and unit, abscissa/ordinate role,
 * delete button), then one row per value. Buttons add a keyboard series, pair an abscissa with an
 * ordinate, or delete a series, each changing m_Series or its series directly and then redrawing.
 * Keyboard values are checked in EventValideCelluleVoieClavier, which reports success to the Enter
 * handler through m_NonValide. Import closes with OK only when each series is an abscissa or has
 * one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PODonnees;
using BraveRen;

namespace Fensanix.Dialogues
{
    public class PODlgImport : System.Windows.Forms.Form
    {
        /// <summary>
        /// Exposes the list itself, so the caller sees the insertions, removals and pairings made
        /// here. It must be set before the form loads, since Load throws on null.
        /// </summary>
        public List<POSerie> Series
        {
            get { return m_Series; }
            set { m_Series = value; }
        }

        private System.ComponentModel.IContainer components = null;

        private Fensanix.Controles.PODataGrid m_GrilleDonnees;
        private System.Windows.Forms.Button m_BtnAjoutClavier;
        private List<POSerie> m_Series = new List<POSerie>();
        private System.Windows.Forms.Button m_BtnAnnuler;
        private System.Windows.Forms.Button m_BtnImporter;
        /// <summary>
        /// Cleared only by a successful keyboard-value validation. The Enter handler sets it first
        /// and reads it after EndEdit to learn whether the edit was accepted.
        /// </summary>
        private bool m_NonValide = true;
        private System.Drawing.Color m_ColorFondDefaut;
        private System.Windows.Forms.Button m_BtnAssocierDeuxVoies;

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

        /// <summary>
        /// Méthode requise pour le support de concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_BtnAjoutClavier = new System.Windows.Forms.Button();
            this.m_BtnAnnuler = new System.Windows.Forms.Button();
            this.m_BtnImporter = new System.Windows.Forms.Button();
            this.m_BtnAssocierDeuxVoies = new System.Windows.Forms.Button();
            this.m_GrilleDonnees = new Fensanix.Controles.PODataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.m_GrilleDonnees)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BtnAjoutClavier
            // 
            this.m_BtnAjoutClavier.Location = new System.Drawing.Point(411, 13);
            this.m_BtnAjoutClavier.Name = "m_BtnAjoutClavier";
            this.m_BtnAjoutClavier.Size = new System.Drawing.Size(94, 47);
            this.m_BtnAjoutClavier.TabIndex = 1;
            this.m_BtnAjoutClavier.Text = "Ajouter une voie clavier";
            this.m_BtnAjoutClavier.UseVisualStyleBackColor = true;
            this.m_BtnAjoutClavier.Click += new System.EventHandler(this.EventBtnAjouteVoieClavierClic);
            // 
            // m_BtnAnnuler
            // 
            this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(13, 293);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.m_BtnAnnuler.TabIndex = 2;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            // 
            // m_BtnImporter
            // 
            this.m_BtnImporter.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnImporter.Location = new System.Drawing.Point(411, 294);
            this.m_BtnImporter.Name = "m_BtnImporter";
            this.m_BtnImporter.Size = new System.Drawing.Size(94, 23);
            this.m_BtnImporter.TabIndex = 3;
            this.m_BtnImporter.Text = "&Importer";
            this.m_BtnImporter.UseVisualStyleBackColor = true;
            this.m_BtnImporter.Click += new System.EventHandler(this.EventBtnImporter);
            // 
            // m_BtnAssocierDeuxVoies
            // 
            this.m_BtnAssocierDeuxVoies.Location = new System.Drawing.Point(412, 75);
            this.m_BtnAssocierDeuxVoies.Name = "m_BtnAssocierDeuxVoies";
            this.m_BtnAssocierDeuxVoies.Size = new System.Drawing.Size(94, 47);
            this.m_BtnAssocierDeuxVoies.TabIndex = 4;
            this.m_BtnAssocierDeuxVoies.Text = "Associer deux voies ";
            this.m_BtnAssocierDeuxVoies.UseVisualStyleBackColor = true;
            this.m_BtnAssocierDeuxVoies.Click += new System.EventHandler(this.EventBtnAssocierClic);
            // 
            // m_GrilleDonnees
            // 
            this.m_GrilleDonnees.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_GrilleDonnees.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.m_GrilleDonnees.Location = new System.Drawing.Point(13, 13);
            this.m_GrilleDonnees.Name = "m_GrilleDonnees";
            this.m_GrilleDonnees.Size = new System.Drawing.Size(383, 263);
            this.m_GrilleDonnees.TabIndex = 0;
            this.m_GrilleDonnees.VirtualMode = true;
            this.m_GrilleDonnees.ToucheEntreePressee += new System.EventHandler(this.EventToucheEntreePressee);
            // 
            // PODlgImport
            // 
            this.AcceptButton = this.m_BtnImporter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(518, 329);
            this.Controls.Add(this.m_BtnAssocierDeuxVoies);
            this.Controls.Add(this.m_BtnImporter);
            this.Controls.Add(this.m_BtnAnnuler);
            this.Controls.Add(this.m_BtnAjoutClavier);
            this.Controls.Add(this.m_GrilleDonnees);
            this.Name = "PODlgImport";
            this.Text = "Importer les données";
            this.Load += new System.EventHandler(this.EventLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_GrilleDonnees)).EndInit();
            this.ResumeLayout(false);

        }

        public PODlgImport()
        {
            InitializeComponent();
        }

        #region MethodesPrivees
        /// <summary>
        /// Asks for keyboard-sensor settings and creates a POSerieVoieClavier marked as abscissa.
        /// It tries to pair that series with an ordinate that has none, then rebuilds the columns
        /// and starts editing its first value.
        /// </summary>
        private void EventBtnAjouteVoieClavierClic(object _sender, System.EventArgs _args)
        {
            PODlgParametresCapteurClavier dlg = new PODlgParametresCapteurClavier();

            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            POSerieVoieClavier serie = new POSerieVoieClavier(dlg.Parametres);
            serie.AffectationAbscisse = true;
            // Inserted at the front so the choice dialog below sees it in Series; it is moved next
            // to its ordinate once one is chosen.
            m_Series.Insert(0, serie);

            // Candidates are series that are neither an abscissa nor linked to one. The new series
            // is excluded because it is flagged as abscissa.
            List<POSerie> seriesSansAbscisse = new List<POSerie>();

            for (int i = 0; i < m_Series.Count; i++)
                if (!m_Series[i].AffectationAbscisse
                    && m_Series[i].SerieAbscisse == null)
                    seriesSansAbscisse.Add(m_Series[i]);

            // With several candidates the user picks the ordinate; cancelling removes the new
            // series again.
            if (seriesSansAbscisse.Count > 1)
            {
                PODlgChoixSerie dlg2 = new PODlgChoixSerie();
                dlg2.Series = m_Series;
                dlg2.NomAbscisse = serie.Nom;
                dlg2.SeulementOrdonnee = true;
                dlg2.Nouveau = true;
                if (dlg2.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    m_Series.Remove(serie);
                    return;
                }
                m_Series.Remove(serie);
                for (int i = 0; i < m_Series.Count; i++)
                {
                    if (dlg2.NomOrdonnee == m_Series[i].Nom)
                    {
                        POSerie serieOrdonnee = m_Series[i];

                        serieOrdonnee.SerieAbscisse = serie;

                        // Placed just before its ordinate, then given one zero per ordinate value
                        // so both columns have the same length. For example, an ordinate with 12
                        // values gives 12 zeros, editable in rows 3 to 14.
                        m_Series.Insert(i, serie);
                        for (int j = 0; j < serieOrdonnee.Valeurs.Count; j++)
                        {
                            serie.Valeurs.Add(0);
                            serie.ValeursBrutes.Add(0);
                        }
                        break;
                    }
                }
            }
            else if (seriesSansAbscisse.Count == 1)
            {
                // A single candidate is paired without asking. With no candidate, the new series
                // stays at index 0 with no values.
                m_Series.Remove(serie);
                m_Series.Insert(m_Series.IndexOf(seriesSansAbscisse[0]), serie);
                seriesSansAbscisse[0].SerieAbscisse = serie;
                for (int j = 0; j < seriesSansAbscisse[0].Valeurs.Count; j++)
                {
                    serie.Valeurs.Add(0);
                    serie.ValeursBrutes.Add(0);
                }
            }

            m_GrilleDonnees.SuspendLayout();
            // Columns are rebuilt from m_Series because the new series shifted their order.
            m_GrilleDonnees.ColumnCount = m_Series.Count;

            for (int i = 0; i < m_Series.Count; i++)
            {
                POSerie serieCourante = m_Series[i];
                m_GrilleDonnees.Columns[i].HeaderText = serieCourante.Nom;

                // Row count is the longest series plus 4: three header rows and one trailing row.
                // For example, 10 values give 14 rows, with values in rows 3 to 12.
                if (serieCourante.Valeurs.Count > 0 && m_GrilleDonnees.RowCount < serieCourante.Valeurs.Count + 4)
                    m_GrilleDonnees.RowCount = serieCourante.Valeurs.Count + 4;

                // Every column is locked here; only the value cells of keyboard series are then
                // reopened for typing.
                m_GrilleDonnees.Columns[i].ReadOnly = true;

                if (m_Series[i] is POSerieVoieClavier)
                {
                    for (int j = 0; j < m_Series[i].Valeurs.Count; j++)
                        m_GrilleDonnees.Rows[j + 3].Cells[i].ReadOnly = false;
                }
            }

            m_GrilleDonnees.ResumeLayout();
            // Focus goes to the first value row of the new column unless a cell is already
            // current.
            if (m_GrilleDonnees.CurrentCell == null)
                m_GrilleDonnees.CurrentCell = m_GrilleDonnees.Rows[3].Cells[m_Series.IndexOf(serie)];
            m_GrilleDonnees.BeginEdit(true);
        }

        /// <summary>
        /// Pairs two series chosen by name. The first match for NomAbscisse becomes an abscissa
        /// with no link of its own, and the first match for NomOrdonnee is linked to it and loses
        /// its abscissa flag.
        /// </summary>
        private void EventBtnAssocierClic(object _sender, System.EventArgs _args)
        {
            PODlgChoixSerie dlg = new PODlgChoixSerie();
            dlg.Series = m_Series;
            dlg.Different = true;
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            POSerie serieAbscisse = null;
            for (int i = 0; i < m_Series.Count; i++)
            {
                if (m_Series[i].Nom == dlg.NomAbscisse)
                {
                    serieAbscisse = m_Series[i];
                    serieAbscisse.AffectationAbscisse = true;
                    serieAbscisse.SerieAbscisse = null;
                    break;
                }
            }

            // If no series has that name, nothing is changed.
            if (serieAbscisse == null)
                return;

            for (int i = 0; i < m_Series.Count; i++)
            {
                if (m_Series[i].Nom == dlg.NomOrdonnee)
                {
                    m_Series[i].SerieAbscisse = serieAbscisse;
                    m_Series[i].AffectationAbscisse = false;
                    break;
                }
            }

            // Cells are virtual, so redrawing makes row 1 show the new roles.
            m_GrilleDonnees.Invalidate();
            m_GrilleDonnees.Refresh();
        }

        /// <summary>
        /// Builds the grid once Series is set. An empty list sets DialogResult to Cancel, which
        /// closes the dialog right away.
        /// </summary>
        private void EventLoad(object _sender, System.EventArgs _args)
        {
            if (m_Series == null)
                throw new System.InvalidOperationException();

            if (m_Series.Count < 1)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }

            m_GrilleDonnees.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_GrilleDonnees.ColumnCount = m_Series.Count;
            m_GrilleDonnees.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;

            // Handlers are attached here, after Series is known, because they index m_Series by
            // column.
            m_GrilleDonnees.CellValueNeeded += new DataGridViewCellValueEventHandler(this.EventValeurCelluleVoulu);
            m_GrilleDonnees.CellValidating += new DataGridViewCellValidatingEventHandler(this.EventValideCelluleVoieClavier);
            m_GrilleDonnees.CellClick += new DataGridViewCellEventHandler(this.EventCliqueCellule);
            m_GrilleDonnees.MultiSelect = false;
            m_GrilleDonnees.AllowUserToResizeRows = false;
            m_ColorFondDefaut = m_GrilleDonnees.DefaultCellStyle.BackColor;

            for (int i = 0; i < m_Series.Count; i++)
            {
                POSerie serieCourante = m_Series[i];
                m_GrilleDonnees.Columns[i].HeaderText = serieCourante.Nom;

                if (serieCourante.Valeurs.Count > 0 && m_GrilleDonnees.RowCount < serieCourante.Valeurs.Count + 4)
                    m_GrilleDonnees.RowCount = serieCourante.Valeurs.Count + 4;

                // Sensor input columns can never be edited.
                if (serieCourante is POSerieEntreeCapteur)
                    m_GrilleDonnees.Columns[i].ReadOnly = true;

                // Row 2 holds a real button cell per column; EventCliqueCellule treats a click
                // there as a delete request.
                DataGridViewButtonCell supprimerBouton = new DataGridViewButtonCell();
                supprimerBouton.Value = "Supprimer";
                m_GrilleDonnees.Rows[2].Cells[i] = supprimerBouton;
            }

            // Rows 0 to 2 are header rows: shaded, centred and read-only.
            for (int i = 0; i < 3; i++)
            {
                m_GrilleDonnees.Rows[i].DefaultCellStyle.BackColor = Color.PowderBlue;
                m_GrilleDonnees.Rows[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                m_GrilleDonnees.Rows[i].ReadOnly = true;
            }

            for (int i = 3; i < m_GrilleDonnees.Rows.Count; i++)
                m_GrilleDonnees.Rows[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            Font fonte = new Font("Arial", 8, FontStyle.Bold);
            m_GrilleDonnees.Rows[0].DefaultCellStyle.Font = fonte;

            fonte = new Font("Arial", 8, FontStyle.Italic);
            m_GrilleDonnees.Rows[1].DefaultCellStyle.Font = fonte;
            m_GrilleDonnees.Rows[1].DefaultCellStyle.ForeColor = Color.Brown;

            fonte = new Font("Arial", 8, FontStyle.Regular);
            m_GrilleDonnees.Rows[2].DefaultCellStyle.Font = fonte;

            m_GrilleDonnees.Select();

        }

        /// <summary>
        /// Refuses to close while any series is neither an abscissa nor paired with one. Setting
        /// DialogResult to None cancels the OK that the button itself carries.
        /// </summary>
        private void EventBtnImporter(object _sender, System.EventArgs _args)
        {
            for (int i = 0; i < m_Series.Count; i++)
            {
                if (!m_Series[i].AffectationAbscisse && m_Series[i].SerieAbscisse == null)
                {
                    MessageBox.Show(m_Series[i].Nom + " doit être associée à une autre série", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void EventNouvelleLigneCree(object _sender, DataGridViewRowsAddedEventArgs _args)
        {

        }

        /// <summary>
        /// Supplies each virtual cell. Row 0 shows the quantity name and unit symbol. Row 1 shows
        /// the role: Abscisse, the name of the linked abscissa, or Abscisse/Ordonnée when unpaired.
        /// Row 2 shows the delete label, and rows from 3 show the rounded value at index row minus
        /// 3.
        /// </summary>
        private void EventValeurCelluleVoulu(object _sender, DataGridViewCellValueEventArgs _args)
        {
            if (_args.RowIndex == 0)
            {
                _args.Value = m_Series[_args.ColumnIndex].Grandeur.NomGrandeur + "(" + m_Series[_args.ColumnIndex].Grandeur.SymboleUnite + ")";
                return;
            }

            if (_args.RowIndex == 1)
            {
                if (m_Series[_args.ColumnIndex].AffectationAbscisse)
                    _args.Value = "Abscisse";
                else if (m_Series[_args.ColumnIndex].SerieAbscisse != null)
                    _args.Value = m_Series[_args.ColumnIndex].SerieAbscisse.Nom;
                else
                    _args.Value = "Abscisse/Ordonnée";
                return;
            }

            if (_args.RowIndex == 2)
            {
                _args.Value = "Supprimer";
                return;
            }

            // Rows past the end of a shorter series get no value and stay blank.
            if (_args.RowIndex < m_Series[_args.ColumnIndex].Valeurs.Count + 3)
                _args.Value = m_Series[_args.ColumnIndex].Grandeur.RetourneValeurArrondie(m_Series[_args.ColumnIndex].Valeurs[_args.RowIndex - 3]);

        }

        private void EventLigneSupprimee(object _sender, DataGridViewRowsRemovedEventArgs _args)
        {
            for (int i = 0; i < m_GrilleDonnees.RowCount; i++)
            {
                m_GrilleDonnees.Rows[i].HeaderCell.Value = i.ToString();
                m_GrilleDonnees.Refresh();
            }
        }

        /// <summary>
        /// Checks a typed keyboard value only in value rows that map to an existing index. Other
        /// cells pass without checks and leave m_NonValide unchanged.
        /// </summary>
        private void EventValideCelluleVoieClavier(object _sender, DataGridViewCellValidatingEventArgs _args)
        {
            double valeur = 0.0;

            POSerie serie = m_Series[_args.ColumnIndex];

            if (!(serie is POSerieVoieClavier) || _args.RowIndex < 3)
                return;
            if (_args.RowIndex > m_Series[_args.ColumnIndex].Valeurs.Count + 2)
                return;
            if (m_GrilleDonnees.Rows[_args.RowIndex].IsNewRow)
                return;

            // Parsing uses the current culture; on failure, Cancel keeps the user in the cell.
            if (!double.TryParse(_args.FormattedValue.ToString(), out valeur))
            {
                MessageBox.Show("Valeur non permise");
                _args.Cancel = true;
                return;
            }

            BraveRenGrandeur grandeur = serie.Grandeur;

            // The typed number is converted to the fundamental unit before it is compared with
            // ValeurBasse and ValeurHaute.
            if (grandeur.RetourneValeurFondamentale(valeur) < serie.ValeurBasse)
            {
                MessageBox.Show("La valeur est inférieure à " + grandeur.RetourneValeurUniteString(serie.ValeurBasse));
                _args.Cancel = true;
                return;
            }

            if (grandeur.RetourneValeurFondamentale(valeur) > serie.ValeurHaute)
            {
                MessageBox.Show("La valeur est supérieure à " + grandeur.RetourneValeurUniteString(m_Series[_args.ColumnIndex].ValeurHaute));
                _args.Cancel = true;
                return;
            }

            // Valeurs keeps the converted value and ValeursBrutes the number as typed, at the same
            // index.
            serie.Valeurs[_args.RowIndex - 3] = grandeur.RetourneValeurFondamentale(valeur);
            serie.ValeursBrutes[_args.RowIndex - 3] = valeur;
            m_GrilleDonnees.InvalidateRow(_args.RowIndex - 3);
            m_NonValide = false;
        }

        /// <summary>
        /// Validates the current cell through EndEdit and, if the value is accepted, moves editing
        /// to the cell below in the same column.
        /// </summary>
        private void EventToucheEntreePressee(object _sender, System.EventArgs _args)
        {
            m_NonValide = true;

            if (m_GrilleDonnees.CurrentCell != null)
            {
                DataGridViewCell celluleCourante = m_GrilleDonnees.CurrentCell;
                m_GrilleDonnees.EndEdit();
                if (m_NonValide)
                    return;

                m_GrilleDonnees.CurrentCell = null;

                // Stops without moving when the current row is Valeurs.Count + 3, the row just
                // after the series' last value row.
                if (celluleCourante.RowIndex == m_Series[celluleCourante.ColumnIndex].Valeurs.Count + 3)
                    return;

                m_GrilleDonnees.CurrentCell = m_GrilleDonnees.Rows[celluleCourante.RowIndex + 1].Cells[celluleCourante.ColumnIndex];
                m_GrilleDonnees.BeginEdit(true);
            }
        }

        /// <summary>
        /// Only clicks on row 2, the delete buttons, in a real column are handled; row headers give
        /// column index -1.
        /// </summary>
        private void EventCliqueCellule(object _sender, DataGridViewCellEventArgs _args)
        {
            if (_args.RowIndex != 2 || _args.ColumnIndex < 0)
                return;

            if (MessageBox.Show("Supprimer " + m_Series[_args.ColumnIndex].Nom + " ?", "", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;

            POSerie serieSupprimee = m_Series[_args.ColumnIndex];
            // The column and the series are removed at the same index, so column i keeps matching
            // m_Series[i].
            m_GrilleDonnees.Columns.RemoveAt(_args.ColumnIndex);
            m_Series.Remove(serieSupprimee);
            // Ordinates that used the removed series as abscissa become unpaired.
            foreach (POSerie serieRestante in m_Series)
                if (serieRestante.SerieAbscisse == serieSupprimee)
                    serieRestante.SerieAbscisse = null;
            // Deleting the last series closes the dialog with No.
            if (m_Series.Count == 0)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.No;
                return;
            }

            m_GrilleDonnees.Invalidate();
            m_GrilleDonnees.Refresh();
        }
        #endregion
    }
}
