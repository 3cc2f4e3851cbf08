/*
 * Lets an operator record measurement samples by hand. Each non-internal series gets a grid
 * column, and the highlighted last row holds the sample being built. Sensor readings arrive
 * through the acquisition's AfficheMesures event and fill m_DicoValeursEnCours. Keyboard columns
 * are typed and checked in the cell validation handler, and calculated series are recomputed by
 * putting values into their formula text. When the acquisition raises EnregistreMesures, or the
 * validate button is used with no sensor input, the entry-row values are appended to the series
 * and a new entry row is added on the grid's thread. The grid runs in virtual mode, so cell text
 * is built from the series on demand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DaltaTec;

using BraveRen;

using PODonnees;

namespace Fensanix.Dialogues
{
	public class PODlgAcquisitionManuelle : Form
	{
		/// <summary>
		/// Maps each sensor input to the series that stores it, for every POSerieEntreeCapteur,
		/// internal ones included. EventAfficheMesureAcquisition looks readings up here, so an
		/// input missing from it throws.
		/// </summary>
		private Dictionary<WOEntreeCapteur, POSerie> m_Dico = new Dictionary<WOEntreeCapteur, POSerie>();
		/// <summary>
		/// Entry-row value of each displayed series, in fundamental units. double.MaxValue means no
		/// value yet: a keyboard column not typed, or a formula that failed.
		/// EventValeurCelluleVoulu shows it as an empty cell.
		/// </summary>
		private Dictionary<POSerie, double> m_DicoValeursEnCours = new Dictionary<POSerie, double>();
		/// <summary>
		/// Keyed by the grid column index of each keyboard column; true once that column's value
		/// has passed validation. Only validated keyboard values are put into formulas, and
		/// ValideVoiesClavier refuses a sample while any entry is false.
		/// </summary>
		private Dictionary<int, bool> m_DicoCellulesValidees = new Dictionary<int, bool>();

		private WOAcquisitionManuelle m_Acquisition;
		private List<POSerie> m_Series;
		/// <summary>
		/// Series that get a grid column, in column order: column i shows m_SeriesAffichees[i], and
		/// row r shows its r-th stored value.
		/// </summary>
		private List<POSerie> m_SeriesAffichees;

		/// <summary>
		/// Starts set, so quitting before any display pass does not wait. Reset while a display
		/// pass runs and set when it ends. ArretAcquisition waits on it so the acquisition is not
		/// stopped in the middle of a display update.
		/// </summary>
		private AutoResetEvent m_FinAffichage = new AutoResetEvent(true);
		/// <summary>
		/// True until the first display pass ends, so a recording that arrives before any display
		/// pass first runs one with the same readings.
		/// </summary>
		private bool m_NonValideAffichage = true;

		/// <summary>
		/// Row background captured after setup, restored on rows that stop being the edited row.
		/// </summary>
		private Color m_ColorFondDefaut;

		/// <summary>
		/// Row the user is in, set on RowEnter. When it equals RowCount - 1 the entry row is
		/// active; otherwise a recorded row is being edited, and recording, display refresh and row
		/// deletion all test this.
		/// </summary>
		private int m_IndexLigneEnCoursEdition;

		#region évènements

		/// <summary>
		/// Raised after a sample is recorded, a row is deleted or a recorded keyboard value is
		/// changed, so listeners can redraw from the series.
		/// </summary>
		public event EventHandler MetAJourAffichageAcquisition;

		#endregion

		#region propriétés
		/// <summary>
		/// With the parameterless constructor, this and Series must be set before the form loads,
		/// or EventLoad throws.
		/// </summary>
		public WOAcquisitionManuelle Acquisition
		{
			get { return m_Acquisition; }
			set { m_Acquisition = value; }
		}
		public List<POSerie> Series
		{
			get { return m_Series; }
			set { m_Series = value; }
		}

		#endregion

		#region constructeurs

		public PODlgAcquisitionManuelle()
		{
			InitializeComponent();
		}

		public PODlgAcquisitionManuelle(WOAcquisitionManuelle _acquisition, List<POSerie> _series)
		{
			InitializeComponent();
			m_Acquisition = _acquisition;
			m_Series = _series;
		}
			
		#endregion

		#region méthodes

		/// <summary>
		/// Records the entry row as a new sample. Runs from the acquisition's EnregistreMesures
		/// event, which may be off the UI thread, and directly from the validate button when there
		/// are no sensor inputs. While the user is on an older row nothing is appended, but
		/// listeners are still notified.
		/// </summary>
		private void EventEnregistreMesures(object _sender, WOEventAcquisitionAfficheMesures _args)
		{
			if(m_NonValideAffichage)
				EventAfficheMesureAcquisition(this, _args);
			if (m_IndexLigneEnCoursEdition ==  m_GrilleDonnees.RowCount - 1)
			{
				for(int i = 0; i < m_Series.Count; i++)
				{
					if(!(m_Series[i] is POSerieFensanixation))
					{
						// Every series that is not a POSerieFensanixation must have a key in
						// m_DicoValeursEnCours, or the indexer throws.
						m_Series[i].Valeurs.Add(m_DicoValeursEnCours[m_Series[i]]);
						m_Series[i].ValeursBrutes.Add(m_Series[i].Grandeur.RetourneValeur(m_DicoValeursEnCours[m_Series[i]]));
						m_Series[i].IndexRecuperation++;
					}
				}
				// Grid changes must run on the grid's thread; this delegate adds the next entry
				// row and prepares it for typing.
				POAction Afunction = delegate()
				{
					m_GrilleDonnees.Rows.Add();

					// on remet toutes les données à nul
					List<POSerie> Lseries = new List<POSerie>(m_DicoValeursEnCours.Keys);
					// Keyboard values go back to the no-value marker for the new row; sensor and
					// calculated values are kept and shown until the next display pass replaces
					// them.
					for(int i = 0; i<Lseries.Count; i++)
						if(Lseries[i] is POSerieVoieClavier)
							m_DicoValeursEnCours[Lseries[i]] = double.MaxValue;

					// mise à jour de l'affichage
					for(int i = 0; i < m_SeriesAffichees.Count; i++)
					{
						if(m_SeriesAffichees[i] is POSerieVoieClavier)
						{
							// Opens the first keyboard column in the new row, whose index is the
							// count of stored values: after three samples Valeurs.Count is 3 and
							// the entry row is row 3.
							m_GrilleDonnees.CurrentCell = m_GrilleDonnees[i, m_SeriesAffichees[i].Valeurs.Count];
							m_GrilleDonnees.BeginEdit(false);
							break;
						}
					}

					if(m_GrilleDonnees.RowCount > m_GrilleDonnees.DisplayedRowCount(true))
					{
						// With 20 rows and 10 displayed, umDep = 20 - (10 - 5) = 15, so row 15
						// becomes the first displayed row.
						int umDep = m_GrilleDonnees.RowCount - (m_GrilleDonnees.DisplayedRowCount(true) - 5);
						if(umDep < 0)
							umDep = 0;
						m_GrilleDonnees.FirstDisplayedCell = m_GrilleDonnees.Rows[umDep].Cells[0];
					}
					
					// effacement des validation
					List<Int32> val = new List<int>(m_DicoCellulesValidees.Keys);
					// Every keyboard column must be validated again in the new row before the next
					// sample is accepted.
					for(int i=0; i<val.Count; i++)
						m_DicoCellulesValidees[val[i]] = false;

					// on redéfinit les couleurs de fond d'édition
					m_GrilleDonnees.Rows[m_GrilleDonnees.RowCount - 2].DefaultCellStyle.BackColor = m_ColorFondDefaut;
					// Row RowCount - 2 is the sample just recorded and takes the normal colour
					// back; the new last row takes the entry colour.
					m_GrilleDonnees.Rows[m_GrilleDonnees.RowCount - 1].DefaultCellStyle.BackColor = Color.LightCoral;

					// on remet m_IndexLigneEnCoursEdition à jour
					m_IndexLigneEnCoursEdition = m_GrilleDonnees.RowCount - 1;
				};
				
				m_GrilleDonnees.InvokeIfNeeded(Afunction);
			}

			OnMetAJourAffichageAcquisition();
		}

		#region évènements des composants

		/// <summary>
		/// Builds the grid from the series and starts the acquisition when the form loads. Fewer
		/// than two series cancels the dialog before any event is subscribed.
		/// </summary>
		private void EventLoad(object _sender, EventArgs _args)
		{
			if(m_Acquisition == null || m_Series == null)
				throw new InvalidOperationException();

			// on teste la présence 
			if(m_Series.Count < 2)
			{
				MessageBox.Show("Il n'y a pas assez de voies à acquérir", "Erreur", MessageBoxButtons.OK);
				DialogResult = DialogResult.Cancel;
				return;
			}

			// on vérifie la présence du clavier
			if(!(m_Acquisition.Synchronisation is WOSynchronisationClavier))
			{
				// Without keyboard synchronisation the validate and delete buttons stay disabled;
				// the grid's Enter key is still wired to the validate method.
				m_BtnValideMesure.Enabled = false;
				m_BtnSupprimerLigne.Enabled = false;
			}

			m_GrilleDonnees.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

			// configuration de la grid
			m_SeriesAffichees = new List<POSerie>();
			for(int i = 0; i < m_Series.Count; i++)
			{
				// Every sensor series is mapped so its readings can feed formulas, but only
				// non-internal series get a column.
				if(m_Series[i] is POSerieEntreeCapteur)
					m_Dico.Add(((POSerieEntreeCapteur)m_Series[i]).Entree, m_Series[i]);
				if(!m_Series[i].SerieInterne)
					m_SeriesAffichees.Add(m_Series[i]);
			}

			m_GrilleDonnees.ColumnCount = m_SeriesAffichees.Count;
			for(int i = 0; i < m_SeriesAffichees.Count; i++)
			{
				if(!m_SeriesAffichees[i].SerieInterne)
				{
					// Every displayed column starts at 0; keyboard columns are then set to the
					// no-value marker and made editable, and all others stay read-only.
					m_DicoValeursEnCours.Add(m_SeriesAffichees[i], 0);
					m_GrilleDonnees.Columns[i].HeaderText = m_SeriesAffichees[i].Nom + " (" + m_SeriesAffichees[i].Grandeur.SymboleUnite + ")";
					// on active juste les colonnes de voies clavier
					m_GrilleDonnees.Columns[i].ReadOnly = true;
					if(m_SeriesAffichees[i] is POSerieVoieClavier)
					{
						m_DicoCellulesValidees.Add(i, false);
						m_DicoValeursEnCours[m_SeriesAffichees[i]] = double.MaxValue;
						m_GrilleDonnees.Columns[i].ReadOnly = false;
					}
				}
			}
			m_GrilleDonnees.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;

			// abonnement aux évènements
			m_GrilleDonnees.CellValueNeeded += new DataGridViewCellValueEventHandler(EventValeurCelluleVoulu);
			m_GrilleDonnees.RowsAdded += new DataGridViewRowsAddedEventHandler(EventNouvelleLigneCree);
			m_GrilleDonnees.RowsRemoved += new DataGridViewRowsRemovedEventHandler(EventLigneSupprimee);
			m_GrilleDonnees.CellValidating += new DataGridViewCellValidatingEventHandler(EventValideCelluleVoieClavier);
			m_GrilleDonnees.CurrentCellChanged += new EventHandler(EventCurrentCellChanged);

			m_GrilleDonnees.MultiSelect = false;
			m_GrilleDonnees.AllowUserToResizeRows = false;
			// The grid starts with a single row, the empty entry row 0.
			m_GrilleDonnees.RowCount = 1;

			m_ColorFondDefaut = m_GrilleDonnees.DefaultCellStyle.BackColor;
			m_GrilleDonnees.Rows[0].DefaultCellStyle.BackColor = Color.LightCoral;
			m_GrilleDonnees.Select();

			// The acquisition is started only if it has sensor inputs; otherwise samples come only
			// from the validate button.
			m_Acquisition.AfficheMesures += EventAfficheMesureAcquisition;
			m_Acquisition.EnregistreMesures += EventEnregistreMesures;

			if(m_Acquisition.Entrees.Count > 0)
				WOGestionnaireAppareil.Instance.ExecuteAcquisition(m_Acquisition);
		}

		/// <summary>
		/// Once the form is visible, opens the editor on row 0 of the first keyboard column; with
		/// no keyboard column nothing is selected.
		/// </summary>
		private void EventShow(object _sender, EventArgs _args)
		{
			for(int i = 0; i < m_SeriesAffichees.Count; i++)
			{
				if(m_SeriesAffichees[i] is POSerieVoieClavier)
				{
					m_GrilleDonnees.Select();
					m_GrilleDonnees.CurrentCell = m_GrilleDonnees.Rows[0].Cells[i];
					m_GrilleDonnees.CurrentCell.Selected = true;
					m_GrilleDonnees.BeginEdit(true);
					return;
				}
			}
		}

		/// <summary>
		/// Stops the device acquisition only while it is running.
		/// </summary>
		private void ArretAcquisition()
		{
			if(m_Acquisition.EtatAcquisition == E_EtatAcquisition.EnCours)
			{
				// Polls every 200 ms until no display pass is in progress. A display pass waits for
				// this window's thread (InvokeIfNeeded), so its messages are handled between tries.
				while(!m_FinAffichage.WaitOne(200, true))
				{
					Application.DoEvents();
				}
				WOGestionnaireAppareil.Instance.ArreteAcquisition();
			}
		}

		/// <summary>
		/// Both quit buttons stop a running acquisition first; finishing returns OK and abandoning
		/// returns No, so the caller can tell them apart.
		/// </summary>
		private void EventBtnQuitterClick(object _sender, EventArgs _args)
		{
			ArretAcquisition();
			DialogResult = DialogResult.OK;
		}

		private void EventBtnAbandonQuitterClick(object _sender, EventArgs _args)
		{
			ArretAcquisition();
			DialogResult = DialogResult.No;
		}

		/// <summary>
		/// Takes the current sample once every keyboard column of the current row is validated. The
		/// grid's Enter key calls this too.
		/// </summary>
		private void EventBtnValideMesureClick(object _sender, EventArgs _args)
		{
			DataGridViewCell currCell = null;
			if(m_GrilleDonnees.CurrentCell != null && m_GrilleDonnees.CurrentCell.IsInEditMode)
			{
				currCell = m_GrilleDonnees.CurrentCell;
				// Ending the edit runs EventValideCelluleVoieClavier on the typed text, so its
				// validated flag is current before ValideVoiesClavier reads it.
				m_GrilleDonnees.EndEdit();
				m_GrilleDonnees.CurrentCell = null;
			}

			
			// If a keyboard column is still unvalidated, ValideVoiesClavier has already moved the
			// editor there, and the previous cell is not restored.
			if(!ValideVoiesClavier())
				return;


			if(currCell != null)
				m_GrilleDonnees.CurrentCell = currCell;

			if(m_Acquisition.Entrees.Count > 0)
			{
				// With sensor inputs the sample is not recorded here: only SynchronisationPresente
				// is set, and nothing happens when the synchronisation is of another kind.
				WOSynchronisationClavier clavier = m_Acquisition.Synchronisation as WOSynchronisationClavier;
				if(clavier == null)
					return;
				else
					clavier.SynchronisationPresente = true;
			}
			else // si l'acquisition ne prend aucune entrée on affiche quand même les mesure même si elles sont vide
				EventEnregistreMesures(m_Acquisition, new WOEventAcquisitionAfficheMesures(new List<WOEntreeCapteur>()));
		}

		/// <summary>
		/// Removes the sample at the current row from every series, internal ones included, and
		/// from the grid. Row index and sample index are the same. The entry row cannot be deleted.
		/// </summary>
		private void EventBtnSupprimerLigneClick(object _sender, EventArgs _args)
		{
			if(m_IndexLigneEnCoursEdition ==  m_GrilleDonnees.RowCount -1)
				return;

			for(int i = 0; i < m_Series.Count; i++)
			{
				m_Series[i].Valeurs.RemoveAt(m_IndexLigneEnCoursEdition);
				m_Series[i].ValeursBrutes.RemoveAt(m_IndexLigneEnCoursEdition);
			}
			// Removing the row raises RowsRemoved, which renumbers the row headers.
			m_GrilleDonnees.Rows.RemoveAt(m_IndexLigneEnCoursEdition);
			m_GrilleDonnees.Refresh();
			OnMetAJourAffichageAcquisition();
		}

		private void EventChangeTransparence(object _sender, ScrollEventArgs _args)
		{
			// The scrollbar starts at a minimum of 10, so opacity is at least 0.1; a value of 50
			// gives 0.5.
			Opacity = _args.NewValue / 100.0;
		}

		private void EventNouvelleLigneCree(object _sender, DataGridViewRowsAddedEventArgs _args)
		{
			// Headers show the zero-based row index, which is also the sample index in the series.
			m_GrilleDonnees.Rows[_args.RowIndex].HeaderCell.Value = _args.RowIndex.ToString();
			m_GrilleDonnees.Refresh();
		}

		/// <summary>
		/// Supplies cell text in virtual mode. Recorded rows show the stored fundamental value
		/// through RetourneValeurArrondie. The last row shows the entry value instead, or an empty
		/// cell for double.MaxValue.
		/// </summary>
		private void EventValeurCelluleVoulu(object _sender, DataGridViewCellValueEventArgs _args)
		{
			if(_args.RowIndex < m_SeriesAffichees[_args.ColumnIndex].Valeurs.Count)
				_args.Value = m_SeriesAffichees[_args.ColumnIndex].Grandeur.RetourneValeurArrondie(m_SeriesAffichees[_args.ColumnIndex].Valeurs[_args.RowIndex]);
			if(_args.RowIndex == m_GrilleDonnees.RowCount - 1)
			{
				if(m_DicoValeursEnCours[m_SeriesAffichees[_args.ColumnIndex]] != double.MaxValue)
					_args.Value = m_SeriesAffichees[_args.ColumnIndex].Grandeur.RetourneValeurArrondie(m_DicoValeursEnCours[m_SeriesAffichees[_args.ColumnIndex]]);
				else
					_args.Value = "";
			}
		}

		/// <summary>
		/// Copies sensor readings into the entry-row values, recomputes calculated series, then
		/// repaints the last row on the grid's thread. m_FinAffichage stays reset for the duration
		/// so ArretAcquisition waits for it.
		/// </summary>
		private void EventAfficheMesureAcquisition(object _sender, WOEventAcquisitionAfficheMesures _args)
		{
			m_FinAffichage.Reset();

			// si on est plus à la dernière ligne c'est qu'on a déjà validé cette ligne, donc on ne s'occupe pas de raffraichir l'affichage
			if(m_IndexLigneEnCoursEdition != m_GrilleDonnees.RowCount -1)
			{
				m_FinAffichage.Set();
				return;
			}

			// mise à jour des données
			for(int i = 0; i < _args.Entrees.Count; i++)
			{
				WOEntreeCapteur entree = _args.Entrees[i];
				// The raw Lecture is stored as the entry value of the input's series.
				m_DicoValeursEnCours[m_Dico[entree]] = entree.Lecture;
			}

			// valeurs des voies calculées
			for(int i = 0; i < m_Series.Count; i++)
			{
				if(m_Series[i] is POSerieVoieCalculee)
				{
					// The formula is lowercased and each series name replaced by its value as
					// text. For example, u*i with 2.5 and 0.4 becomes 2.5*0.4, written 2,5*0,4
					// under a comma culture, hence the comma swap before parsing.
					string current = (m_Series[i] as POSerieVoieCalculee).FormuleAcquisition;
					// With PrendreValeursBrute, inputs go through RetourneValeur before being put
					// in the text, and the result is converted back to fundamental units.
					bool pvb = (m_Series[i] as POSerieVoieCalculee).PrendreValeursBrute;
					foreach(POSerie entre in m_DicoValeursEnCours.Keys)
					{
						// Keyboard values count only once validated for this row; sensor values
						// always count. Other series, calculated ones included, stay as names in
						// the text.
						if((entre is POSerieVoieClavier && m_DicoCellulesValidees[m_SeriesAffichees.IndexOf(entre)]) || entre is POSerieEntreeCapteur)
							current = current.ToLower().Replace(entre.Nom.ToLower(), pvb ? entre.Grandeur.RetourneValeur(m_DicoValeursEnCours[entre]).ToString() : m_DicoValeursEnCours[entre].ToString());
					}
					try
					{
						List<double> resultat = new WOParser().ParserSimple(current.Replace(',', '.'));
						// A result other than exactly one value leaves the previous entry value in
						// place; an exception sets the no-value marker.
						if(resultat.Count == 1)
							m_DicoValeursEnCours[m_Series[i]] = pvb ? m_Series[i].Grandeur.RetourneValeurFondamentale(resultat[0]) : resultat[0];
					}
					catch(Exception e) { m_DicoValeursEnCours[m_Series[i]] = double.MaxValue; }
				}
			}

			POAction<List<WOEntreeCapteur>> Afunction = delegate(List<WOEntreeCapteur> _entrees)
			{
				// on met à jour l'affichage de la dernière ligne 
				m_GrilleDonnees.InvalidateRow(m_GrilleDonnees.RowCount - 1);
				m_GrilleDonnees.Update();
			};
			// Invalidate followed by Update repaints the row at once, which calls
			// EventValeurCelluleVoulu for its cells.
			m_GrilleDonnees.InvokeIfNeeded(Afunction, _args.Entrees);



			m_NonValideAffichage = false;
			m_FinAffichage.Set();
		}

		/// <summary>
		/// Renumbers every header after a removal, so headers stay equal to row and sample indexes.
		/// </summary>
		private void EventLigneSupprimee(object _sender, DataGridViewRowsRemovedEventArgs _args)
		{
			// il faut décaler le numéro de ligne dans le header
			for(int i = 0; i < m_GrilleDonnees.RowCount; i++)
			{
				m_GrilleDonnees.Rows[i].HeaderCell.Value = i.ToString();
				m_GrilleDonnees.Refresh();
			}
		}

		/// <summary>
		/// Checks a typed keyboard value and stores it; setting Cancel keeps the editor on the
		/// cell. The value is taken in the column's display unit and converted with
		/// RetourneValeurFondamentale, and ValeurBasse and ValeurHaute are compared in fundamental
		/// units.
		/// </summary>
		private void EventValideCelluleVoieClavier(object _sender, DataGridViewCellValidatingEventArgs _args)
		{
			// si on n'a affaire à des colonnes non éditables, on s'en va
			if(m_GrilleDonnees.Columns[_args.ColumnIndex].ReadOnly == true)
				return;

			// si on a déjà validé cette case
			if(m_DicoCellulesValidees[_args.ColumnIndex] == true)
				return;

			double nouvelleValeur = 0;

			// si on valide un valeur pas encore existente, on s'en va
			if(_args.RowIndex > m_SeriesAffichees[_args.ColumnIndex].Valeurs.Count)
				return;

			// on ne fait rien si cela ne concerne pas une voie clavier
			if(!(m_SeriesAffichees[_args.ColumnIndex] is POSerieVoieClavier))
				return;

			// si on tente de valider la ligne de saisie on s'en va
			if(m_GrilleDonnees.Rows[_args.RowIndex].IsNewRow)
				return;

			// si la valeur saisie n'est as acceptable on s'en va
			if(double.TryParse(_args.FormattedValue.ToString(), out nouvelleValeur) == false)
			{
				MessageBox.Show("Valeur non permise");
				_args.Cancel = true;
				return;
			}

			// si la valeur n'est pas dans la bonne échelle on s'en va
			// les valeurs hautes et basses sont en fondamentale
			BraveRenGrandeur grandeur = m_SeriesAffichees[_args.ColumnIndex].Grandeur;
			if(grandeur.RetourneValeurFondamentale(nouvelleValeur) < m_SeriesAffichees[_args.ColumnIndex].ValeurBasse)
			{
				MessageBox.Show("La valeur est inférieure à " + grandeur.RetourneValeurUniteString(m_SeriesAffichees[_args.ColumnIndex].ValeurBasse));
				_args.Cancel = true;
				return;
			}
			if(grandeur.RetourneValeurFondamentale(nouvelleValeur) > m_SeriesAffichees[_args.ColumnIndex].ValeurHaute)
			{
				MessageBox.Show("La valeur est supérieure à " + grandeur.RetourneValeurUniteString(m_SeriesAffichees[_args.ColumnIndex].ValeurHaute));
				_args.Cancel = true;
				return;
			}
			
			// gestion des Series alors
			m_DicoCellulesValidees[_args.ColumnIndex] = true;

			// si on valide dans la ligne d'acquisition en cours, juste on dit que 'ici' c'est bon
			if(m_GrilleDonnees.RowCount - 1 == _args.RowIndex)
			{
				// affichage immédiat des valeurs pour les mesures calculées
				m_DicoValeursEnCours[m_SeriesAffichees[_args.ColumnIndex]] = grandeur.RetourneValeurFondamentale(nouvelleValeur);
				// Same recomputation as the display pass, run now so calculated columns follow the
				// typed value without waiting for the next reading.
				for(int i = 0; i < m_Series.Count; i++)
				{
					if(m_Series[i] is POSerieVoieCalculee)
					{
						string current = (m_Series[i] as POSerieVoieCalculee).FormuleAcquisition;
						bool pvb = (m_Series[i] as POSerieVoieCalculee).PrendreValeursBrute;
						foreach(POSerie entre in m_DicoValeursEnCours.Keys)
						{
							if((entre is POSerieVoieClavier && m_DicoCellulesValidees[m_SeriesAffichees.IndexOf(entre)]) || entre is POSerieEntreeCapteur)
								current = current.ToLower().Replace(entre.Nom.ToLower(), pvb ? entre.Grandeur.RetourneValeur(m_DicoValeursEnCours[entre]).ToString() : m_DicoValeursEnCours[entre].ToString());
						}
						try
						{
							List<double> resultat = new WOParser().ParserSimple(current.Replace(',', '.'));
							if(resultat.Count == 1)
								m_DicoValeursEnCours[m_Series[i]] = pvb ? m_Series[i].Grandeur.RetourneValeurFondamentale(resultat[0]) : resultat[0];
						}
						catch(Exception e) { m_DicoValeursEnCours[m_Series[i]] = double.MaxValue; }
					}
				}
			}
			else // sinon, on modifie la valeur dans la série considérée et on informe les mesures calculées de cette modif
			{
				// Recorded row: Valeurs takes the fundamental value and ValeursBrutes the typed
				// one, then calculated series at this row are recomputed.
				m_SeriesAffichees[_args.ColumnIndex].Valeurs[_args.RowIndex] = grandeur.RetourneValeurFondamentale(nouvelleValeur);
				m_SeriesAffichees[_args.ColumnIndex].ValeursBrutes[_args.RowIndex] = nouvelleValeur;
				
				// gestion des Series calculées
				for(int i = 0; i < m_Series.Count; i++)
				{
					if(m_Series[i] is POSerieVoieCalculee)
					{
						string current = (m_Series[i] as POSerieVoieCalculee).FormuleAcquisition;
						bool pvb = (m_Series[i] as POSerieVoieCalculee).PrendreValeursBrute;
						foreach(POSerie entre in m_DicoValeursEnCours.Keys)
						{
							// Puts in the stored values of this row, raw or fundamental, not the
							// entry values.
							if((entre is POSerieVoieClavier && m_DicoCellulesValidees[m_SeriesAffichees.IndexOf(entre)]) || entre is POSerieEntreeCapteur)
								current = current.ToLower().Replace(entre.Nom.ToLower(), pvb ? entre.ValeursBrutes[_args.RowIndex].ToString() : entre.Valeurs[_args.RowIndex].ToString());
						}
						try
						{
							List<double> resultat = new WOParser().ParserSimple(current.Replace(',', '.'));
							if(resultat.Count == 1)
							{
								// Both lists of the calculated series are rewritten; a failure
								// writes double.MaxValue to both.
								m_Series[i].Valeurs[_args.RowIndex] = pvb ? m_Series[i].Grandeur.RetourneValeurFondamentale(resultat[0]) : resultat[0];
								m_Series[i].ValeursBrutes[_args.RowIndex] = pvb ? resultat[0] : m_Series[i].Grandeur.RetourneValeur(resultat[0]);
							}
						}
						catch(Exception e)
						{
							m_Series[i].Valeurs[_args.RowIndex] = double.MaxValue;
							m_Series[i].ValeursBrutes[_args.RowIndex] = double.MaxValue;
						}
					}
				}

				// The column's flag now describes the entry row again: true only if the entry row
				// already holds a value for it.
				m_DicoCellulesValidees[_args.ColumnIndex] = m_DicoValeursEnCours[m_SeriesAffichees[_args.ColumnIndex]] != double.MaxValue;

				// on raffraichit l'affichage
				m_GrilleDonnees.InvalidateRow(_args.RowIndex);
				OnMetAJourAffichageAcquisition();
			}
		}

		private void EventDblCliqueCellule(object _sender, DataGridViewCellEventArgs _args)
		{
			// Also wired to CellEnter, so entering or double-clicking a keyboard cell opens its
			// editor; column -1 is the row header.
			if(_args.ColumnIndex >= 0 && m_SeriesAffichees[_args.ColumnIndex] is POSerieVoieClavier)
				m_GrilleDonnees.BeginEdit(false);
		}

		private void EventCellBeginEdit(object _sender, DataGridViewCellCancelEventArgs _args)
		{
			// Every new edit must be validated again.
			m_DicoCellulesValidees[_args.ColumnIndex] = false;
		}

		private void EventCurrentCellChanged(object _sender, EventArgs _args)
		{
			
		}

		private void EventRowEnter(object _sender, DataGridViewCellEventArgs _args)
		{
			// Highlights the entered row and records it as the edited row; EventRowLeave restores
			// the default colour.
			m_GrilleDonnees.Rows[_args.RowIndex].DefaultCellStyle.BackColor = Color.LightCoral;
			m_IndexLigneEnCoursEdition = _args.RowIndex;
		}

		private void EventRowLeave(object _sender, DataGridViewCellEventArgs _args)
		{
			m_GrilleDonnees.Rows[_args.RowIndex].DefaultCellStyle.BackColor = m_ColorFondDefaut;
		}

		#endregion

		/// <summary>
		/// Returns true when every keyboard column is validated. Otherwise it opens the editor on
		/// the first unvalidated one, in key order, in the current row, and returns false.
		/// </summary>
		private bool ValideVoiesClavier()
		{
			List<Int32> Lkeys = new List<int>(m_DicoCellulesValidees.Keys);
			for(int i = 0; i < Lkeys.Count; i++)
			{
				if(!m_DicoCellulesValidees[Lkeys[i]])
				{
					m_GrilleDonnees.Select();
					m_GrilleDonnees.CurrentCell = m_GrilleDonnees.Rows[m_IndexLigneEnCoursEdition].Cells[Lkeys[i]];
					m_GrilleDonnees.CurrentCell.Selected = true;
					m_GrilleDonnees.BeginEdit(true);
					return false;
				}
			}
			return true;
		}

		// pour évènements additionnels
		protected void OnMetAJourAffichageAcquisition()
		{
			// Raises MetAJourAffichageAcquisition with empty arguments when there is a subscriber.
			if(MetAJourAffichageAcquisition != null)
				MetAJourAffichageAcquisition(this, new EventArgs());
		}
		#endregion
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Code généré par le Concepteur Windows Form




		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Virtual-mode grid with user row adding and deleting off and EditOnEnter; its
		/// ToucheEntreePressee event goes to EventBtnValideMesureClick.
		/// </summary>
		private Fensanix.Controles.PODataGrid m_GrilleDonnees;

		private System.Windows.Forms.Button m_BtnSupprimerLigne;
		private System.Windows.Forms.Button m_BtnAnnulerAcquisition;
		private System.Windows.Forms.Button m_BtnValiderQuitte;
		private System.Windows.Forms.Button m_BtnValideMesure;
		private System.Windows.Forms.Label m_LblTransparence;
		/// <summary>
		/// Range starts at 10 with the value at 100, so the form opens fully opaque.
		/// </summary>
		private System.Windows.Forms.HScrollBar m_BarOpacite;

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_BtnSupprimerLigne = new System.Windows.Forms.Button();
			this.m_BtnAnnulerAcquisition = new System.Windows.Forms.Button();
			this.m_BtnValiderQuitte = new System.Windows.Forms.Button();
			this.m_BtnValideMesure = new System.Windows.Forms.Button();
			this.m_LblTransparence = new System.Windows.Forms.Label();
			this.m_BarOpacite = new System.Windows.Forms.HScrollBar();
			this.m_GrilleDonnees = new Fensanix.Controles.PODataGrid();
			((System.ComponentModel.ISupportInitialize)(this.m_GrilleDonnees)).BeginInit();
			this.SuspendLayout();
			// 
			// m_BtnSupprimerLigne
			// 
			this.m_BtnSupprimerLigne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_BtnSupprimerLigne.CausesValidation = false;
			this.m_BtnSupprimerLigne.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_BtnSupprimerLigne.Location = new System.Drawing.Point(336, 12);
			this.m_BtnSupprimerLigne.Name = "m_BtnSupprimerLigne";
			this.m_BtnSupprimerLigne.Size = new System.Drawing.Size(72, 42);
			this.m_BtnSupprimerLigne.TabIndex = 3;
			this.m_BtnSupprimerLigne.Text = "Supprimer une ligne";
			this.m_BtnSupprimerLigne.UseVisualStyleBackColor = true;
			this.m_BtnSupprimerLigne.Click += new System.EventHandler(this.EventBtnSupprimerLigneClick);
			// 
			// m_BtnAnnulerAcquisition
			// 
			this.m_BtnAnnulerAcquisition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_BtnAnnulerAcquisition.CausesValidation = false;
			this.m_BtnAnnulerAcquisition.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_BtnAnnulerAcquisition.Location = new System.Drawing.Point(6, 280);
			this.m_BtnAnnulerAcquisition.Name = "m_BtnAnnulerAcquisition";
			this.m_BtnAnnulerAcquisition.Size = new System.Drawing.Size(133, 39);
			this.m_BtnAnnulerAcquisition.TabIndex = 4;
			this.m_BtnAnnulerAcquisition.Text = "Annuler cette acquisition";
			this.m_BtnAnnulerAcquisition.UseVisualStyleBackColor = true;
			this.m_BtnAnnulerAcquisition.Click += new System.EventHandler(this.EventBtnAbandonQuitterClick);
			// 
			// m_BtnValiderQuitte
			// 
			this.m_BtnValiderQuitte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_BtnValiderQuitte.CausesValidation = false;
			this.m_BtnValiderQuitte.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_BtnValiderQuitte.Location = new System.Drawing.Point(163, 280);
			this.m_BtnValiderQuitte.Name = "m_BtnValiderQuitte";
			this.m_BtnValiderQuitte.Size = new System.Drawing.Size(245, 39);
			this.m_BtnValiderQuitte.TabIndex = 5;
			this.m_BtnValiderQuitte.Text = "Terminer l\'acquisition";
			this.m_BtnValiderQuitte.UseVisualStyleBackColor = true;
			this.m_BtnValiderQuitte.Click += new System.EventHandler(this.EventBtnQuitterClick);
			// 
			// m_BtnValideMesure
			// 
			this.m_BtnValideMesure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_BtnValideMesure.CausesValidation = false;
			this.m_BtnValideMesure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_BtnValideMesure.ForeColor = System.Drawing.Color.Green;
			this.m_BtnValideMesure.Location = new System.Drawing.Point(336, 66);
			this.m_BtnValideMesure.Name = "m_BtnValideMesure";
			this.m_BtnValideMesure.Size = new System.Drawing.Size(72, 106);
			this.m_BtnValideMesure.TabIndex = 2;
			this.m_BtnValideMesure.Text = "Valider une mesure";
			this.m_BtnValideMesure.UseVisualStyleBackColor = true;
			this.m_BtnValideMesure.Click += new System.EventHandler(this.EventBtnValideMesureClick);
			// 
			// m_LblTransparence
			// 
			this.m_LblTransparence.AutoSize = true;
			this.m_LblTransparence.Location = new System.Drawing.Point(4, 10);
			this.m_LblTransparence.Name = "m_LblTransparence";
			this.m_LblTransparence.Size = new System.Drawing.Size(73, 13);
			this.m_LblTransparence.TabIndex = 16;
			this.m_LblTransparence.Text = "Transparence";
			// 
			// m_BarOpacite
			// 
			this.m_BarOpacite.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.m_BarOpacite.Location = new System.Drawing.Point(80, 9);
			this.m_BarOpacite.Minimum = 10;
			this.m_BarOpacite.Name = "m_BarOpacite";
			this.m_BarOpacite.Size = new System.Drawing.Size(113, 13);
			this.m_BarOpacite.TabIndex = 1;
			this.m_BarOpacite.Value = 100;
			this.m_BarOpacite.Scroll += new System.Windows.Forms.ScrollEventHandler(this.EventChangeTransparence);
			// 
			// m_GrilleDonnees
			// 
			this.m_GrilleDonnees.AllowUserToAddRows = false;
			this.m_GrilleDonnees.AllowUserToDeleteRows = false;
			this.m_GrilleDonnees.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.m_GrilleDonnees.CausesValidation = false;
			this.m_GrilleDonnees.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_GrilleDonnees.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.m_GrilleDonnees.Location = new System.Drawing.Point(6, 26);
			this.m_GrilleDonnees.Name = "m_GrilleDonnees";
			this.m_GrilleDonnees.Size = new System.Drawing.Size(324, 248);
			this.m_GrilleDonnees.TabIndex = 0;
			this.m_GrilleDonnees.VirtualMode = true;
			this.m_GrilleDonnees.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.EventCellBeginEdit);
			this.m_GrilleDonnees.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.EventRowEnter);
			this.m_GrilleDonnees.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.EventDblCliqueCellule);
			this.m_GrilleDonnees.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.EventRowLeave);
			this.m_GrilleDonnees.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.EventDblCliqueCellule);
			this.m_GrilleDonnees.ToucheEntreePressee += new System.EventHandler(this.EventBtnValideMesureClick);
			// 
			// PODlgAcquisitionManuelle
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(412, 323);
			this.ControlBox = false;
			this.Controls.Add(this.m_GrilleDonnees);
			this.Controls.Add(this.m_BtnSupprimerLigne);
			this.Controls.Add(this.m_BtnAnnulerAcquisition);
			this.Controls.Add(this.m_BtnValiderQuitte);
			this.Controls.Add(this.m_BtnValideMesure);
			this.Controls.Add(this.m_LblTransparence);
			this.Controls.Add(this.m_BarOpacite);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(420, 350);
			this.Name = "PODlgAcquisitionManuelle";
			this.Text = "Acquisition manuelle";
			this.Load += new System.EventHandler(this.EventLoad);
			this.Shown += new System.EventHandler(this.EventShow);
			((System.ComponentModel.ISupportInitialize)(this.m_GrilleDonnees)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	
		#endregion
	}
}
