using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BraveRen;
using RALBEREN;
using DaltaTec;
using POIHMBaseAppareil;
using Fensanix.Controles;
using Fensanix.Interfaces;
using Fensanix.Dialogues;
using PODonnees;
using System.Drawing.Printing;
using POParametres;


namespace Fensanix
{
   /// <summary>
   /// Contrôle d'affichage tableur permettant de visualiser les valeurs sous forme de tableau.
   /// </summary>
   public class POTableur : POInterfaceAffichageDonnees
   {
      #region Constantes
      /// <summary>
      /// Le nombre de colonne minimal
      /// </summary>
      private const int m_NbMiniColonne = 10;

      /// <summary>
      /// Composants sans intéet pour la facilité d'utilisation.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Grille de données graphique.
      /// </summary>
      private Controles.POGrilleDonnees m_GrilleDonnees;

      /// <summary>
      /// Index de récupération des valeurs au fur et à mesure de l'acquisition.
      /// </summary>
      private int m_IndexRecuperation;
      #endregion

      #region Gestion interne des constituants et des événements
      /// <summary>
      /// Nettoyage des ressources utilisées.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Mise en place des composants.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Windows.Forms.DataGridViewCellStyle cellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle cellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
         this.m_GrilleDonnees = new Fensanix.Controles.POGrilleDonnees();
         ((System.ComponentModel.ISupportInitialize)(this.m_GrilleDonnees)).BeginInit();
         this.SuspendLayout();
         // 
         // m_GrilleDonnees
         // 
         this.m_GrilleDonnees.AllowUserToAddRows = false;
         this.m_GrilleDonnees.AllowUserToDeleteRows = false;
         this.m_GrilleDonnees.AllowUserToResizeRows = false;
         cellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
         cellStyle1.BackColor = SystemColors.Window;
         cellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         cellStyle1.ForeColor = SystemColors.ControlText;
         cellStyle1.SelectionBackColor = SystemColors.Highlight;
         cellStyle1.SelectionForeColor = SystemColors.HighlightText;
         cellStyle1.WrapMode = DataGridViewTriState.False;
         this.m_GrilleDonnees.ColumnHeadersHeight = 6;
         this.m_GrilleDonnees.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
         this.m_GrilleDonnees.DefaultCellStyle = cellStyle1;
         this.m_GrilleDonnees.Document = null;
         this.m_GrilleDonnees.EditMode = DataGridViewEditMode.EditProgrammatically;
         this.m_GrilleDonnees.Location = new System.Drawing.Point(0, 0);
         this.m_GrilleDonnees.MultiSelect = false;
         this.m_GrilleDonnees.Name = "m_GrilleDonnees";
         this.m_GrilleDonnees.ReadOnly = true;
         cellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
         cellStyle2.BackColor = Color.PaleGoldenrod;
         cellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         cellStyle2.ForeColor = SystemColors.WindowText;
         cellStyle2.SelectionBackColor = System.Drawing.Color.Goldenrod;
         cellStyle2.SelectionForeColor = SystemColors.HighlightText;
         cellStyle2.WrapMode = DataGridViewTriState.True;
         this.m_GrilleDonnees.RowHeadersDefaultCellStyle = cellStyle2;
         this.m_GrilleDonnees.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
         this.m_GrilleDonnees.RowTemplate.ReadOnly = true;
         this.m_GrilleDonnees.SelectionMode = DataGridViewSelectionMode.CellSelect;
         this.m_GrilleDonnees.Size = new System.Drawing.Size(349, 309);
         this.m_GrilleDonnees.TabIndex = 1;
         this.m_GrilleDonnees.VirtualMode = true;
         this.m_GrilleDonnees.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(EventCellMouseDoubleClick);
         // 
         // POTableur
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_GrilleDonnees);
         this.Name = "POTableur";
         this.Size = new System.Drawing.Size(349, 309);
         this.Resize += new System.EventHandler(this.EventResize);
         ((System.ComponentModel.ISupportInitialize)(this.m_GrilleDonnees)).EndInit();
         this.ResumeLayout(false);

      }


      /// <summary>
      /// Constructeur par défaut.
      /// </summary>
      public POTableur()
      {
         this.TypeVue = E_TypeVue.Tableau;
         InitializeComponent();

      }


      /// <summary>
      /// Constructeur avec document en paramètre.
      /// </summary>
      /// <param name="_document">Document</param>
      public POTableur(PODocument _document)
         : base(_document)
      {
         this.TypeVue = E_TypeVue.Tableau;
         InitializeComponent();

         m_GrilleDonnees.Document = _document;
         // Nombre de colonne
         if (_document.Series.Count < POTableur.m_NbMiniColonne + 1)
         {
            m_GrilleDonnees.ColumnCount = POTableur.m_NbMiniColonne;
         }
         else
         {
            m_GrilleDonnees.ColumnCount = _document.Series.Count + 1;
         }
         // 3 lignes pour les noms, grandeurs et unités
         m_GrilleDonnees.RowCount = 3;

         // Mise en forme des lignes de titre
         for (int index = 0; index < 3; index++)
         {
            m_GrilleDonnees.Rows[index].DefaultCellStyle.BackColor = Color.PowderBlue;
            m_GrilleDonnees.Rows[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
         }
         System.Drawing.Font _fonte = new Font("Arial", 8, FontStyle.Bold);
         m_GrilleDonnees.Rows[0].DefaultCellStyle.Font = _fonte;
         _fonte = new Font("Arial", 8, FontStyle.Italic);
         m_GrilleDonnees.Rows[1].DefaultCellStyle.Font = _fonte;
         m_GrilleDonnees.Rows[1].DefaultCellStyle.ForeColor = Color.Brown;
         _fonte = new Font("Arial", 8, FontStyle.Regular);
         m_GrilleDonnees.Rows[2].DefaultCellStyle.Font = _fonte;


         // The grid is in virtual mode, so it stores no values and asks for each cell through this
         // handler whenever that cell is drawn or invalidated.
         m_GrilleDonnees.CellValueNeeded += new DataGridViewCellValueEventHandler(EventValeurCelluleVoulu);
         // Title rows are added before this handler is attached, so only value rows get a number
         // from it.
         m_GrilleDonnees.RowsAdded += new DataGridViewRowsAddedEventHandler(EventNouvelleLigneCree);
         // Connexion aux événements pour modifier/supprimer une mesure
         m_GrilleDonnees.SupprimerMesure += new EventHandler<POEventSupprimerMesureArgs>(m_Document.EventSupprimerMesure);
         m_GrilleDonnees.ModifierMesure += new EventHandler<POEventModifierMesureArgs>(m_Document.EventModifierMesure);

         // This requests 100 value rows, so the grid starts with 103 rows.
         Ajoute_NumeroteLigne(100);
      }

      /// <summary>
      /// Redimensonnement de la vue.
      /// </summary>
      /// <param name="_sender">Source de l'événement</param>
      /// <param name="_args">paramètres de l'événement</param>
      private void EventResize(object _sender, EventArgs _args)
      {
         m_GrilleDonnees.SuspendLayout();
         // The grid is kept 4 pixels narrower than the control's client area.
         m_GrilleDonnees.Width = ClientSize.Width - 4;
         m_GrilleDonnees.Height = ClientSize.Height;
         m_GrilleDonnees.ResumeLayout(true);
      }

      /// <summary>
      /// Double-clic sur une cellule
      /// </summary>
      /// <param name="_sender">Source de l'événement</param>
      /// <param name="_args">paramètres de l'événement</param>
      private void EventCellMouseDoubleClick(object _sender, DataGridViewCellMouseEventArgs _args)
      {
         // A negative column index is the row header column, which has no series behind it.
         if (_args.ColumnIndex < 0)
            return;
         // The column index is used directly as the series index, which holds because the columns
         // map one-to-one onto the series.
         if (_args.RowIndex == 0)
         {
            // Test si cellule vide
            if (m_GrilleDonnees.Rows[0].Cells[_args.ColumnIndex].Value != null)
            {
               // On fait apparaître la boite de dialogue de changement de nom
               PODlgChangeNomSerie _dialogue = new PODlgChangeNomSerie();
               _dialogue.NomSerie = m_Document.Series[_args.ColumnIndex].Nom;
               if (_dialogue.ShowDialog() == DialogResult.OK)
               {
                  m_Document.Series[_args.ColumnIndex].Nom = _dialogue.NomSerie;
               }
            }
         }
         // A double-click on the unit row opens the quantity editor. The quantity-name row (row 1)
         // opens nothing.
         if (_args.RowIndex == 2)
         {
            // Test si cellule vide
            if (m_GrilleDonnees.Rows[2].Cells[_args.ColumnIndex].Value != null)
            {
               // On fait apparaître la boite de dialogue d'éditiion de la grandeur
               WOGrandeurProprietes _dialogue = new WOGrandeurProprietes();
               _dialogue.Grandeur = m_Document.Series[_args.ColumnIndex].Grandeur;
               if (_dialogue.ShowDialog() == DialogResult.OK)
               {
                  m_Document.Series[_args.ColumnIndex].Grandeur = _dialogue.Grandeur;
               }
            }
         }
      }

      /// <summary>
      /// Création d'une nouvelle ligne dans le tableau.
      /// </summary>
      /// <param name="_sender">Source de l'événement</param>
      /// <param name="_args">paramètres de l'événement</param>
      private void EventNouvelleLigneCree(object _sender, DataGridViewRowsAddedEventArgs _args)
      {
         m_GrilleDonnees.SuspendLayout();
         for (int index = _args.RowIndex; index < _args.RowCount + _args.RowIndex; index++)
         {
            if (index > 2)
            {
               // Header numbers start at 0 on the first value row, so row 3 is shown as "0".
               m_GrilleDonnees.Rows[index].HeaderCell.Value = (index - 3).ToString();
            }
         }
         m_GrilleDonnees.ResumeLayout(true);
         m_GrilleDonnees.Update();
      }
      /// <summary>
      /// Valeur de la cellule pour l'affichage.
      /// </summary>
      /// <param name="_sender">Source de l'événement</param>
      /// <param name="_args">Paramètres de l'événement</param>
      private void EventValeurCelluleVoulu(object _sender, DataGridViewCellValueEventArgs _args)
      {
         // Si pas de séries, les cellules sont vides.
         if (m_Document.Series.Count == 0)
         {
            _args.Value = null;
            return;
         }
         // Columns beyond the last series stay blank, which covers the padding up to the 10-column
         // minimum.
         if (_args.ColumnIndex >= m_Document.Series.Count)
         {
            _args.Value = null;
            return;
         }
         // For a series with 5 values, rows 3 to 7 show values. Row 8 gives 8 - 2 = 6 > 5 and
         // stays blank, so the index RowIndex - 3 below never goes past Count - 1.
         if (_args.RowIndex - 2 > m_Document.Series[_args.ColumnIndex].Valeurs.Count)
         {
            _args.Value = null;
            return;
         }
         // La première ligne est le nom de la série.
         if (_args.RowIndex == 0)
         {
            _args.Value = m_Document.Series[_args.ColumnIndex].Nom;
            return;
         }
         // La seconde ligne est le nom de la grandeur
         if (_args.RowIndex == 1)
         {
            _args.Value = m_Document.Series[_args.ColumnIndex].Grandeur.NomGrandeur;
            return;
         }
         // La troisième ligne est le symbole de l'unité entre parenthèses
         if (_args.RowIndex == 2)
         {
            _args.Value = "(" + m_Document.Series[_args.ColumnIndex].Grandeur.SymboleUnite + ")";
            return;
         }
         // The raw value is shown rounded by the series' own quantity, so the displayed precision
         // follows the quantity's settings.
         _args.Value = m_Document.Series[_args.ColumnIndex].Grandeur.RetourneValeurArrondie(m_Document.Series[_args.ColumnIndex].Valeurs[_args.RowIndex - 3]);
      }
      #endregion

      #region Méthodes héritées de POInterfaceAffichageDonnes
      /// <summary>
      /// Méthode appelée lorsqu'une nouvelle série a été créé.
      /// </summary>
      /// <param name="_serie">Série créé</param>
      /// <param name="_param">Paramètres d'acquisition des séries</param>
      /// <param name="_ouvertureFichier">Si ouverture fichier modélis ou non</param>
      public override void CreerSerie(POSerie _serie, POBoutonParametres _param, bool _ouvertureFichier)
      {
         m_GrilleDonnees.SuspendLayout();
         
         // Columns only grow here. An existing column count above the series count is kept.
         if (m_GrilleDonnees.ColumnCount < m_Document.Series.Count)
         {
            m_GrilleDonnees.ColumnCount = m_Document.Series.Count;
         }
         // Rows are only ever added here. With 40 values, Ajoute_NumeroteLigne receives 43 and
         // sets 46 rows if the grid has fewer.
         if ( _serie.Valeurs.Count > 0 && m_GrilleDonnees.RowCount < _serie.Valeurs.Count + 3)
         {
               // le tableau a une valeur supplémentaire.
            Ajoute_NumeroteLigne(_serie.Valeurs.Count + 3);
         }
         // Mise à jour des cellules de titre
         for (int index = 0; index < m_Document.Series.Count; index++)
         {
            // Invalidating each column makes the grid request its cells again, which refreshes the
            // title rows.
            m_GrilleDonnees.InvalidateColumn(index);
         }
         m_GrilleDonnees.ResumeLayout(true);
         m_GrilleDonnees.Update();
         // On écoute les modifications des séries pour impacter le tableau.
         // On sait qu'on peut supprimer ou modifier les valeurs.
         _serie.GrandeurChange += new EventHandler<WOEventGrandeurArgs>(EventGrandeurSerieChange);
         _serie.NomChange += new EventHandler<WOEventStringArgs>(EventNomSerieChange);
      }

      /// <summary>
      /// Méthode appelée lorsqu'une série a été supprimée.
      /// </summary>
      /// <param name="_serie">Série supprimée</param>
      public override void SupprimerSerie(POSerie _serie)
      {
         m_GrilleDonnees.SuspendLayout();
         // L'accès aux séries se fait en fonction des colonnes donc on doit supprimer la colonne qui 
         // contient la série supprimée + spécifier que les colonnes doivent être recalculées.
         if (m_GrilleDonnees.ColumnCount > POTableur.m_NbMiniColonne)
         {
            // Only one column is removed per deleted series, and never below the 10-column
            // minimum. Cells are requested again by index, so the remaining series shift left.
            m_GrilleDonnees.ColumnCount = m_GrilleDonnees.ColumnCount - 1;
         }

         // Mise à jour des cellules de titre
         for (int index = 0; index < m_GrilleDonnees.ColumnCount; index++)
         {
            m_GrilleDonnees.InvalidateColumn(index);
         }

         // Rows are only shrunk here, never grown. The target is the longest series plus the 3
         // title rows, with a floor of 103. For example, a longest series of 40 values gives 43,
         // which is raised to 103.
         if (m_Document.Series.Count > 0)
         {
            // Recherche de la série la plus grande (avec le plus de mesures)
            int _nbMesure = 0;
            for (int index = 0; index < m_Document.Series.Count; index++)
            {
               if (_nbMesure < m_Document.Series[index].Valeurs.Count + 3)
               {
                  _nbMesure = m_Document.Series[index].Valeurs.Count + 3;
               }
            }
            if (_nbMesure < 100)
            {
               _nbMesure = 103;
            }

            if (m_GrilleDonnees.Rows.Count > _nbMesure)
            {
               m_GrilleDonnees.RowCount = _nbMesure;
            }
         }
         else
         {
            m_GrilleDonnees.RowCount = 103;
         }

         m_GrilleDonnees.ResumeLayout(true);
         m_GrilleDonnees.Update();
      }

      /// <summary>
      /// L'acquisition a commencée
      /// </summary>
      /// <param name="_series">Les séries d'acquisition</param>
      /// <param name="_acquisitionTemporelle">Si acquistion temporelle</param>
      public override void CommenceAcquisition(List<POSerie> _series, bool _acquisitionTemporelle)
      {
         // Only time-based acquisition refreshes the table while it runs. Other modes reach the
         // table through MetAJourMesures or a later refresh.
         if (_acquisitionTemporelle)     // Seul l'acquisition temporelle a une nécesité d'être affichée au fur et à mesure
         {
            m_GrilleDonnees.SuspendLayout();
            // Rafraichissement des colonnes dont les mesures ont changées.
            for (int index = 0; index < _series.Count; index++)
            {
               m_GrilleDonnees.InvalidateColumn(m_Document.Series.IndexOf(_series[index]));
            }

            // The retrieval index starts again at 0 for each acquisition, so MetAJourMesures
            // invalidates rows counted from the start.
            m_IndexRecuperation = 0;
            m_GrilleDonnees.ResumeLayout(true);
            m_GrilleDonnees.Update();
         }
      }

      /// <summary>
      /// Mise à jour des mesures.
      /// </summary>
      /// <param name="_series">Les séries d'acquisition</param>
      public override void MetAJourMesures(List<POSerie> _series)
      {
         m_GrilleDonnees.SuspendLayout();
         // The first series' retrieval index drives the row count and the refresh for all series,
         // so _series must not be empty.
         if (m_GrilleDonnees.RowCount < _series[0].IndexRecuperation + 3)
         {
            Ajoute_NumeroteLigne(_series[0].IndexRecuperation + 3);
         }
         // Only the rows between the previous retrieval index and the new one are invalidated. The
         // full invalidation below then repaints the grid anyway.
         for (int index = m_IndexRecuperation; index < _series[0].IndexRecuperation; index++)
         {
            m_GrilleDonnees.InvalidateRow(index);
         }
         // The retrieval index is remembered so the next call starts where this one stopped.
         m_IndexRecuperation = _series[0].IndexRecuperation;
         m_GrilleDonnees.ResumeLayout(true);
            m_GrilleDonnees.Invalidate(true);
         m_GrilleDonnees.Update();
      }

      /// <summary>
      /// Méthode appelée lorsque les paramètres d'une série sont changés.
      /// </summary>
      /// <param name="_serie">Série dont les paramètres ont changés</param>
      public override void ParametresSerieModifies(POSerie _serie)
      {
         m_GrilleDonnees.InvalidateColumn(m_Document.Series.IndexOf(_serie));
         m_GrilleDonnees.Update();
      }

      /// <summary>
      /// Impression de la vue
      /// </summary>
      /// <param name="_args">Paramètres de l'impression</param>
      public override void Imprimer(PrintPageEventArgs _args)
      {
      }
      #endregion

      #region Méthodes privées
      /// <summary>
      /// Récupère les paramètres de la vue.
      /// </summary>
      /// <returns>Récupère les paramètres de la vue</returns>
      protected override POInterfaceVueParametres RetourneParametres()
      {
         POInterfaceVueParametres _param = new POInterfaceVueParametres(m_Nom, this.TypeVue, -1);
         return _param;
      }

      /// <summary>
      /// Ajoute une ligne numérotée à la fin du tableau.
      /// </summary>
      /// <param name="_nbLignes">Le numéro de la ligne à ajouter</param>
      private void Ajoute_NumeroteLigne(int _nbLignes)
      {
         // The argument counts value rows, so 3 title rows are added on top, and the grid never
         // shrinks here. For example, 100 gives 103 rows, and 103 gives 106.
         if (_nbLignes + 3 > m_GrilleDonnees.Rows.Count)
         {
            m_GrilleDonnees.RowCount = _nbLignes + 3;
         }
      }
      #endregion

      #region Evénements
      /// <summary>
      /// Modification du nom de la série.
      /// </summary>
      /// <param name="_sender">Source de l'événement</param>
      /// <param name="_args">paramètres de l'événement</param>
      private void EventNomSerieChange(object _sender, WOEventStringArgs _args)
      {
         POSerie _serie = _sender as POSerie;
         // The series is located by its position in the document, and that position is also its
         // column.
         m_GrilleDonnees.InvalidateColumn(m_Document.Series.IndexOf(_serie));
         m_GrilleDonnees.Update();
      }

      /// <summary>
      /// Modification de la grandeur de la série.
      /// </summary>
      /// <param name="_sender">Source de l'événement</param>
      /// <param name="_args">paramètres de l'événement</param>
      private void EventGrandeurSerieChange(object _sender, WOEventGrandeurArgs _args)
      {
         POSerie _serie = _sender as POSerie;
         m_GrilleDonnees.InvalidateColumn(m_Document.Series.IndexOf(_serie));
         m_GrilleDonnees.Update();
      }
      #endregion
   } // Fin de la classe POTableur
}
