using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PODonnees;
using RALBEREN;
using Fensanix.Dialogues;

namespace Fensanix.Controles
{
    /// <summary>
    /// Data grid whose right-click menu acts on the series of the clicked column; grid row index
    /// minus 3 gives the measurement index, so row 3 is measurement 0.
    /// </summary>
    public class POGrilleDonnees : DataGridView
    {
        /// <summary>
        /// Raised only after the user confirms and only for a row past the three header rows; the
        /// handler must remove the value.
        /// </summary>
        public event EventHandler<POEventSupprimerMesureArgs> SupprimerMesure;
        /// <summary>
        /// Raised when the value dialog returns OK; the grid does not change the value itself, the
        /// handler must.
        /// </summary>
        public event EventHandler<POEventModifierMesureArgs> ModifierMesure;

        // Indice de la colonne sélectionnée
        private int m_IndexColonne;
        // Indice de la ligne sélectionnée
        private int m_IndexLigne;

        // Attributs
        private ContextMenuStrip m_ContextMenu;
        private IContainer components;
        private ToolStripMenuItem m_CtxtSupprimer;
        private ToolStripMenuItem m_CtxtModifierNom;
        private ToolStripMenuItem m_CtxtModifierUnite;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem m_CtxtModifierValeur;
        private ToolStripMenuItem m_CtxtSupprimerMesure;

        /// <summary>
        /// Must be set before any menu opens: every handler indexes Series by grid column index, so
        /// column order must match series order.
        /// </summary>
        private PODocument m_Document;
        public PODocument Document
        {
            get { return m_Document; }
            set { m_Document = value; }
        }

        // Constructeur
        public POGrilleDonnees()
        {
            // Double buffering limits flicker when the grid repaints.
            this.DoubleBuffered = true;
            InitializeComponent();
        }

        // Initialisation du composant
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_CtxtModifierNom = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CtxtModifierUnite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_CtxtSupprimerMesure = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CtxtSupprimer = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CtxtModifierValeur = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ContextMenu
            // 
            this.m_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_CtxtModifierNom,
            this.m_CtxtModifierUnite,
            this.m_CtxtModifierValeur,
            this.toolStripSeparator1,
            this.m_CtxtSupprimerMesure,
            this.m_CtxtSupprimer});
            this.m_ContextMenu.Name = "m_ContextMenu";
            this.m_ContextMenu.Size = new System.Drawing.Size(207, 120);
            // 
            // m_CtxtModifierNom
            // 
            this.m_CtxtModifierNom.Name = "m_CtxtModifierNom";
            this.m_CtxtModifierNom.Size = new System.Drawing.Size(206, 22);
            this.m_CtxtModifierNom.Text = "Modifier le nom";
            this.m_CtxtModifierNom.Click += new System.EventHandler(this.EventCtxtModifieNom);
            // 
            // m_CtxtModifierUnite
            // 
            this.m_CtxtModifierUnite.Name = "m_CtxtModifierUnite";
            this.m_CtxtModifierUnite.Size = new System.Drawing.Size(206, 22);
            this.m_CtxtModifierUnite.Text = "Modifier l\'unité";
            this.m_CtxtModifierUnite.Click += new System.EventHandler(this.EventCtxtModifieUnite);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(203, 6);
            // 
            // m_CtxtSupprimerMesure
            // 
            this.m_CtxtSupprimerMesure.Name = "m_CtxtSupprimerMesure";
            this.m_CtxtSupprimerMesure.Size = new System.Drawing.Size(206, 22);
            this.m_CtxtSupprimerMesure.Text = "Supprimer la mesure";
            this.m_CtxtSupprimerMesure.Click += new System.EventHandler(this.EventCtxtSupprimerMesure);
            // 
            // m_CtxtSupprimer
            // 
            this.m_CtxtSupprimer.Name = "m_CtxtSupprimer";
            this.m_CtxtSupprimer.Size = new System.Drawing.Size(206, 22);
            this.m_CtxtSupprimer.Text = "Supprimer la colonne";
            this.m_CtxtSupprimer.Click += new System.EventHandler(this.EventCtxtSupprimer);
            // 
            // m_CtxtModifierValeur
            // 
            this.m_CtxtModifierValeur.Name = "m_CtxtModifierValeur";
            this.m_CtxtModifierValeur.Size = new System.Drawing.Size(206, 22);
            this.m_CtxtModifierValeur.Text = "Modifier la valeur";
            this.m_CtxtModifierValeur.Click += new System.EventHandler(this.EventCtxtModifierValeur);
            // 
            // POGrilleDonnees
            // 
            this.ContextMenuStrip = this.m_ContextMenu;
            this.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.EventCtxtCellNeeded);
            this.m_ContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// A right click on a cell asks for the cell's context menu, as the Windows grid does in
        /// virtual mode before showing it; Mono's grid never raises CellContextMenuStripNeeded.
        /// </summary>
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs _args)
        {
            base.OnCellMouseDown(_args);
            if (_args.Button == MouseButtons.Right && _args.RowIndex >= 0 && _args.ColumnIndex >= 0)
                OnCellContextMenuStripNeeded(new DataGridViewCellContextMenuStripNeededEventArgs(_args.ColumnIndex, _args.RowIndex));
        }

        // Evènement déclenché lorsque l'on clique sur une case dans le tableau
        private void EventCtxtCellNeeded(object _sender, DataGridViewCellContextMenuStripNeededEventArgs _args)
        {
            // The clicked indices are stored here because the menu item handlers run later and
            // have no cell arguments.
            _args.ContextMenuStrip = m_ContextMenu;
            m_IndexColonne = _args.ColumnIndex;
            m_IndexLigne = _args.RowIndex;

            // Si la case ne contient pas de données on grise le menu contextuel
            if (_args.RowIndex < 0 || _args.ColumnIndex < 0 || Rows[_args.RowIndex].Cells[_args.ColumnIndex].Value == null)
            {
                // An empty cell disables the whole menu, so no handler can run on a cell without
                // data.
                m_ContextMenu.Enabled = false;
                return;
            }

            // Re-enabled on every opening, because a previous click on an empty cell left the menu
            // disabled.
            m_ContextMenu.Enabled = true;

            // Si la ligne n'est pas celle du titre 
            if (_args.RowIndex > 2)
            {
                // Si la série est de type entrée clavier, entrée capteur ou entrée capteur acquisition manuelle, on active le modifier valeur
                if (m_Document.Series[m_IndexColonne] is POSerieVoieClavier || m_Document.Series[m_IndexColonne] is POSerieEntreeCapteur ||
                    m_Document.Series[m_IndexColonne] is POSerieEntreeCapteurAcquisitionManuelle)
                {
                    m_CtxtModifierValeur.Enabled = true;
                }
                else
                {
                    m_CtxtModifierValeur.Enabled = false;
                }

                // Any measurement row may be deleted, whatever the series type.
                m_CtxtSupprimerMesure.Enabled = true;
            }
            else
            {
                // Rows 0 to 2 hold titles, not measurements, so value edits and deletion are
                // turned off there.
                m_CtxtModifierValeur.Enabled = false;
                m_CtxtSupprimerMesure.Enabled = false;
            }
        }

        /// <summary>
        /// Evènement déclenché lorsquue l'on clique sur le menu contextuel "SUPPRIMER"
        /// </summary>
        /// <param name="_sender">Object émetteur de l'évènement</param>
        /// <param name="_args">Arguments de l'évènement</param>
        private void EventCtxtSupprimer(object _sender, EventArgs _args)
        {
            if (MessageBox.Show("Supprimer la voie " + m_Document.Series[m_IndexColonne].Nom + " ?", "Suppression", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            // Deletion is handed to the document, which owns the series list.
            m_Document.EventSupprimerSerie(this, new POEventBAArgs(m_Document.Series[m_IndexColonne]));
        }

        /// <summary>
        /// Evenement déclenché lorsque l'on clique sur le menu contextuel "MODIFIER LE NOM"
        /// </summary>
        /// <param name="_sender">Object émetteur</param>
        /// <param name="_args">Arguments de l'évènement</param>
        private void EventCtxtModifieNom(object _sender, EventArgs _args)
        {
            PODlgChangeNomSerie dlg = new PODlgChangeNomSerie();
            dlg.NomSerie = m_Document.Series[m_IndexColonne].Nom;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_Document.Series[m_IndexColonne].Nom = dlg.NomSerie;
            }
        }

        /// <summary>
        /// Evenement déclenché lorsque l'on clique sur le menu contextuel "MODIFIER L'UNITE"
        /// </summary>
        /// <param name="_sender">Objet émetteur</param>
        /// <param name="_args">Arguments de l'évènement</param>
        private void EventCtxtModifieUnite(object _sender, EventArgs _args)
        {
            WOGrandeurProprietes dlg = new WOGrandeurProprietes();
            dlg.Grandeur = m_Document.Series[m_IndexColonne].Grandeur;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_Document.Series[m_IndexColonne].Grandeur = dlg.Grandeur;
            }
        }

        /// <summary>
        /// Evenement déclenché lorsque l'on clique sur le contextuel "SUPPRIMER LA MESURE"
        /// </summary>
        /// <param name="_sender">Objet émetteur</param>
        /// <param name="_args">Arguments de l'évènement</param>
        private void EventCtxtSupprimerMesure(object _sender, EventArgs _args)
        {
            // The number shown is the zero-based measurement index, the same one sent in the
            // event; row 5 shows "n°2".
            if (MessageBox.Show("Supprimer la mesure n°" + (m_IndexLigne - 3) + " ?", "Suppression", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            // Re-checks the row even though the menu item is disabled on title rows, and skips
            // raising when nothing is subscribed.
            if (m_IndexLigne > 2 && SupprimerMesure!=null)
            {
                SupprimerMesure(this, new POEventSupprimerMesureArgs(m_IndexLigne - 3, m_Document.Series[m_IndexColonne]));
            }            
        }

        /// <summary>
        /// Evenement déclenché lorsque l'on clique sur le menu contextuel "MODIFIER LA VALEUR"
        /// </summary>
        /// <param name="_sender">Objet émetteur</param>
        /// <param name="_args">Arguments de l'évènement</param>
        private void EventCtxtModifierValeur(object _sender, EventArgs _args)
        {
            // Row minus 3 indexes ValeursBrutes; row 3 reads raw value 0.
            PODlgModifieValeur dlg = new PODlgModifieValeur(m_Document.Series[m_IndexColonne], m_Document.Series[m_IndexColonne].ValeursBrutes[m_IndexLigne - 3]);
            
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Called without a null check, so a handler must be subscribed before this menu
                // item can be used.
                ModifierMesure(this, new POEventModifierMesureArgs(m_IndexLigne - 3, m_Document.Series[m_IndexColonne], dlg.Valeur));
            }
        }
    }
}
