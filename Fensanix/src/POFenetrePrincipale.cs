/*
 * Main window of a measurement program: it holds one PODocument (views, series, tab parameters,
 * file name, modified flag) and builds the screen from it. The tab strip is rebuilt in two steps:
 * ConfigureVuesPrincipales places the acquisition graph in tab 0 and the table in the right split
 * panel, then DisposeVuesOnglet lays out each tab's displayed graphs with splitters. Splitter
 * positions are kept as ratios of the tab size, so RedimensionneVuesDansOngletsAvecRatios can
 * replay them after any resize and CalculeRatiosSplitters can store them after a user drag.
 * Device-manager events (detection, disconnection, reconnection, sensors, stored data) arrive from
 * another thread and reach the controls through InvokeIfNeeded. Files are saved and opened as .mdd
 * data or .mdp TP files, and printing, export, licence and acquisition start and stop are handled
 * here too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;

using POIHMBaseAppareil;
using POIHMBaseAppareil.Dialog;
using POParametres;
using DaltaTec;
using BraveRen;
using Fensanix.Controles;
using Fensanix.Dialogues;
using Fensanix.Interfaces;
using Fensanix.Properties;
using PODonnees;



namespace Fensanix
{
	public partial class POFenetrePrincipale : Form
	{
		#region MEMBRES

		/// <summary>
		/// The document on screen. EventNouveauFichier and OuvreFichier replace it with a new
		/// instance and hook its DocumentModifie event each time, so handlers read this field when
		/// they run instead of keeping an earlier document.
		/// </summary>
		private PODocument m_Document;

        /// <summary>
        /// Acquisition graph of the current document, found among its views by
        /// ConfigureVuesPrincipales. DisposeVuesOnglet puts it into tab 0 for every layout, and the
        /// start, image and paste handlers go through it, so ConfigureVuesPrincipales has to run
        /// before any of them.
        /// </summary>
        private POGrapheAcquisition m_VueAcquisition;

        /// <summary>
        /// Result of the user-key check made in EventLoad and again in EventLicence. When false,
        /// the device manager is not started, OuvreFichier refuses every file that is not .mdd, and
        /// the about box is told the mode.
        /// </summary>
        private bool m_LicencePresente;

		#endregion

		// Evemements saisie images
		#region Déclaration evenement SaisieImage
		public event System.EventHandler<WOEventStringArgs> ImageChargee;
		#endregion

		#region CONSTRUCTEURS
        /// <summary>
        /// InitializeComponent comes first because EventNouveauFichier clears and refills controls
        /// it creates. m_Document is still null at this point, so the save question in
        /// EventNouveauFichier is skipped and a blank document is made directly.
        /// </summary>
        public POFenetrePrincipale()
        {
            InitializeComponent();
            EventNouveauFichier(this, new EventArgs());
        }

        /// <summary>
        /// The arguments are only stored here; EventLoad opens the file after the licence check and
        /// the tooltips, and only when exactly one argument names an existing file.
        /// </summary>
        public POFenetrePrincipale(string[] _args)
        {
            InitializeComponent();
            m_ParametresLigneCommande = _args;
            EventNouveauFichier(this, new EventArgs());
        }
        #endregion

		#region PROPRIETES
        /// <summary>
        /// Command-line arguments from the second constructor; null when the window is built by the
        /// first one.
        /// </summary>
        private string[] m_ParametresLigneCommande;
        /// <summary>
        /// Snapshot of the disconnected device (its parameters and its present and absent images)
        /// taken by EventAppareilDeconnecte and handed to the reconnection dialog in
        /// EventDemandeReconnexionAppareil; null until a first disconnection.
        /// </summary>
        private POAppareilParametres m_ParametresAppareil;
        // Mono raises SplitterMoved when SplitPosition is set: while the splitters are placed from
        // the ratios, the moves are not read back as the user's.
        private bool m_PlacementParRatios;
		#endregion

		#region METHODES
		/// <summary>
		/// Rebuilds the tab strip and the right split panel from m_Document.Vues. Only the table
		/// and the acquisition graph are placed here; displayed graphs of any tab are placed
		/// afterwards by DisposeVuesOnglet, which needs the m_VueAcquisition set in this loop. The
		/// method ends with an empty '+' page that EventTabNouveauClic turns into a new tab when it
		/// is selected.
		/// </summary>
		private void ConfigureVuesPrincipales()
		{
			// Enlève les vues principales pour supprimer les événements sur l'onglet principal
			m_TabGraphes.Selected -= new TabControlEventHandler(this.EventTabNouveauClic);

			// Important de faire Clear pour que les contrôle se redimensionnent correctement 
			m_TabGraphes.TabPages.Clear();
			// Panel2 holds only the table, so it is emptied as well; without this a table from the
			// previous document would stay beside the new one.
			m_SplitPrincipal.Panel2.Controls.Clear();

			TabPage t_tabPage;
			// Views of any other type are skipped in this loop; they are not lost, since they stay
			// in m_Document.Vues.
			for (int t_i = 0; t_i < m_Document.Vues.Count; t_i++)
			{
				Fensanix.Interfaces.POInterfaceAffichageDonnees t_vueGraphe = m_Document.Vues[t_i];
				if (t_vueGraphe is POTableur || t_vueGraphe is POGrapheAcquisition)
				{
					// Le tableur est toujours à droite
					if (t_vueGraphe is POTableur)
					{
						// Le dock Fill est placé avant l'ajout au contrôle car le graphe 3D ne se redessine pas sinon
						t_vueGraphe.Dock = DockStyle.Fill;
						m_SplitPrincipal.Panel2.Controls.Add((Control)t_vueGraphe);
					}
					else
					{
						// Only an acquisition graph can reach this branch, as the filter above
						// lets through nothing but a table or an acquisition graph; each one gets
						// its own page.
						t_tabPage = new TabPage();

						t_tabPage.Controls.Add((Control)t_vueGraphe);
						m_TabGraphes.Controls.Add(t_tabPage);
						if (t_vueGraphe is POGrapheAcquisition)
						{
							// SetChildIndex to 0 makes this page the first tab, the index that
							// DisposeVuesOnglet, the image handlers and
							// AjouteImageDepuisPressePapiers treat as the acquisition tab.
							m_TabGraphes.Controls.SetChildIndex(t_tabPage, 0);

							// Pour le graphe d'acquisition
							m_VueAcquisition = t_vueGraphe as POGrapheAcquisition;
							// Wires the acquisition graph both ways: ImageChargee sends it a file
							// path or "clipboard", and its background removal, background change
							// and paste requests come back to keep m_BtnImage's icon in step or to
							// paste. These handlers are added each time the views are configured.
							ImageChargee += m_VueAcquisition.Graphe.EventImageChargee;
							m_VueAcquisition.Graphe.ImageFondSupprime += new EventHandler(this.EventImageFondSupprime);
                            m_VueAcquisition.Graphe.ImageFondChange += new EventHandler(this.EventImageFondSupprime);
                            m_VueAcquisition.Graphe.ColleImage += new EventHandler(this.EventCollerImage);
						}
						// The tab title is the view's own name.
						t_tabPage.Text = t_vueGraphe.Nom;
					}
                    // Fill is set again for both kinds of view once each has its parent; for the
                    // table this repeats the setting made before it was added.
                    t_vueGraphe.Dock = DockStyle.Fill;
				}
			}
            
			// Recrée le dernier onglet avec le '+'
			TabPage t_dernierOnglet = new TabPage();
            // The Selected handler comes back only after the real pages are in, so clearing and
            // adding them above never ran the new-tab code; from here on selecting '+' creates a
            // tab.
            m_TabGraphes.Selected += new TabControlEventHandler(this.EventTabNouveauClic);
			m_TabGraphes.Controls.Add(t_dernierOnglet);
		}

		/// <summary>
		/// Sizes the device control and the main split from the window's client area, then the tab
		/// control from the split's left panel. EventResize calls it, and so do the OnResize calls
		/// made after a new or opened document. Layout is suspended on the form and the three
		/// containers so the sizes below are applied together, and ResumeLayout(false) does not
		/// force an extra layout pass.
		/// </summary>
		private void RedimensionneConteneursGlobaux()
		{
			this.SuspendLayout();
            m_TabGraphes.SuspendLayout();
			m_SplitPrincipal.SuspendLayout();
            m_ContainerPrincipal.SuspendLayout();
            
            // The device control fills the width right of the channel group, less 30. Example:
            // client width 1200 and m_VoiesGrp.Right 526 (312 + 214) give width 1200 - 526 - 30 =
            // 644, then x = 1200 - 644 - 15 = 541, keeping a 15 margin on the right.
            m_AppareilControl.Size = new Size(ClientSize.Width - m_VoiesGrp.Right - 30, m_AppareilControl.Height);
            m_AppareilControl.Location = new Point(ClientSize.Width - m_AppareilControl.Size.Width - 15, 5);

            m_SplitPrincipal.Width = m_ContainerPrincipal.ClientSize.Width - 2;
            // The split takes the height left under the device control and the menu. Example:
            // client height 525, device control 87, menu 24: 525 - 87 - 24 - 10 = 404.
            m_SplitPrincipal.Height = ClientSize.Height - m_AppareilControl.Size.Height - m_MenuPrincipal.Height - 10;

            // Size rather than Width/Height: under Mono a SplitterPanel reports a width and height
            // of 0 until the window is shown, which shrank the tabs to nothing at start.
            m_TabGraphes.Width = m_SplitPrincipal.Panel1.Size.Width - 3;
			m_TabGraphes.Height = m_SplitPrincipal.Panel1.Size.Height;

			m_TabGraphes.ResumeLayout(false);
			m_SplitPrincipal.ResumeLayout(false);
            m_ContainerPrincipal.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Puts the selected tab's splitters back at fixed fractions of its page, ignoring stored
		/// ratios; only EventSplitPanelChange calls it. Example for E_3VDroite on a page 900 wide:
		/// both SplitPosition values become 300, so each right-docked graph is 300 wide and the
		/// fill view keeps the rest. The flag m_PlacementParRatios is not set here, so under Mono
		/// the moves these assignments raise reach EventSplitterOngletMoved and are stored as the
		/// tab's new ratios.
		/// </summary>
		private void RedimensionneVuesDansOngletAuxPositionsParDefaut()
		{
			m_TabGraphes.SuspendLayout();
			int t_indexOnglet = m_TabGraphes.SelectedIndex;
			// The tab's parameters are fetched once for the assignments; the switch below reads
			// the same entry to pick the layout.
			POOngletParametres t_ongletParam = m_Document.ParametresOnglets[t_indexOnglet];
			switch (m_Document.ParametresOnglets[t_indexOnglet].DispositionVuesOnglet)
			{
				// 1 graphe
				case (int)POEnumDispositionGraphes.E_Simple:
					break;
				// 2 graphes
				case (int)POEnumDispositionGraphes.E_2VDroite:
					t_ongletParam.Splitters[0].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Width / 2;
					break;
				case (int)POEnumDispositionGraphes.E_2HBas:
					t_ongletParam.Splitters[0].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Height / 2;
					break;
				// 3 graphes
				case (int)POEnumDispositionGraphes.E_3VDroite:
					t_ongletParam.Splitters[0].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Width / 3;
					t_ongletParam.Splitters[1].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Width / 3;
					break;
				case (int)POEnumDispositionGraphes.E_3HBas:
					t_ongletParam.Splitters[0].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Height / 3;
					t_ongletParam.Splitters[1].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Height / 3;
					break;
				// 4 graphes
				case (int)POEnumDispositionGraphes.E_4_2V2H:
					t_ongletParam.Splitters[0].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Width / 2;
					t_ongletParam.Splitters[1].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Height / 2;
					t_ongletParam.Splitters[2].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Height / 2;
					break;
				case (int)POEnumDispositionGraphes.E_4_2V1HGauche:
					t_ongletParam.Splitters[0].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Width / 2;
					t_ongletParam.Splitters[1].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Height / 2;
					break;
				case (int)POEnumDispositionGraphes.E_4_2V1HDroite:
					t_ongletParam.Splitters[0].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Width / 2;
					t_ongletParam.Splitters[1].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Height / 2;
					break;
				// 5 graphes
				case (int)POEnumDispositionGraphes.E_5_4H1V:
					t_ongletParam.Splitters[0].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Height / 4;
					t_ongletParam.Splitters[1].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Height / 4;
					t_ongletParam.Splitters[2].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Height / 4;
					break;
				// Splitter 0 sets the right column's width to half the page; splitters 1 and 2,
				// both in the left panel, give their graphs a third of the height each.
				case (int)POEnumDispositionGraphes.E_5_4V1HBas:
					t_ongletParam.Splitters[0].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Width / 2;
					t_ongletParam.Splitters[1].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Height / 3;
					t_ongletParam.Splitters[2].SplitPosition = m_TabGraphes.TabPages[t_indexOnglet].Height / 3;
					break;
			}
			m_TabGraphes.ResumeLayout(false);
		}

		/// <summary>
		/// Replays the stored ratios for every real tab, as EventTabGraphesResize needs after any
		/// change of size.
		/// </summary>
		private void RedimensionneVuesDansTousLesOngletsAvecRatios()
		{
			// The last page, '+', has no parameters.
			for (int t_i = 0; t_i < m_TabGraphes.TabPages.Count - 1; t_i++)
				RedimensionneVuesDansOngletsAvecRatios(t_i);
		}

		/// <summary>
		/// Turns one tab's stored ratios back into pixel positions: a right-docked splitter gets
		/// ratio × page width, a bottom-docked one ratio × page height, and the int cast truncates.
		/// Example: ratio 0.337 on a page 600 wide gives 202.2, placed at 202. Which ratio goes
		/// with width or height matches the docking DisposeVuesOnglet gives each splitter.
		/// </summary>
		private void RedimensionneVuesDansOngletsAvecRatios(int _indexOnglet)
		{
			m_TabGraphes.SuspendLayout();
			// While the flag is set, the moves these assignments raise leave the ratios as stored;
			// recomputed from truncated positions they could only stay equal or get a little
			// smaller, and would drift down at each resize.
			m_PlacementParRatios = true;
			switch (m_Document.ParametresOnglets[_indexOnglet].DispositionVuesOnglet)
			{
				// 1 graphe
				case (int)POEnumDispositionGraphes.E_Simple:
					break;
				// 2 graphes
				case (int)POEnumDispositionGraphes.E_2VDroite:
					m_Document.ParametresOnglets[_indexOnglet].Splitters[0].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[0] * m_TabGraphes.TabPages[_indexOnglet].Width);
					break;
				case (int)POEnumDispositionGraphes.E_2HBas:
					m_Document.ParametresOnglets[_indexOnglet].Splitters[0].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[0] * m_TabGraphes.TabPages[_indexOnglet].Height);
					break;
				// 3 graphes
				case (int)POEnumDispositionGraphes.E_3VDroite:
					m_Document.ParametresOnglets[_indexOnglet].Splitters[0].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[0] * m_TabGraphes.TabPages[_indexOnglet].Width);
					m_Document.ParametresOnglets[_indexOnglet].Splitters[1].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[1] * m_TabGraphes.TabPages[_indexOnglet].Width);
					break;
				case (int)POEnumDispositionGraphes.E_3HBas:
					m_Document.ParametresOnglets[_indexOnglet].Splitters[0].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[0] * m_TabGraphes.TabPages[_indexOnglet].Height);
					m_Document.ParametresOnglets[_indexOnglet].Splitters[1].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[1] * m_TabGraphes.TabPages[_indexOnglet].Height);
					break;
				// 4 graphes
				case (int)POEnumDispositionGraphes.E_4_2V2H:
					m_Document.ParametresOnglets[_indexOnglet].Splitters[0].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[0] * m_TabGraphes.TabPages[_indexOnglet].Width);
					m_Document.ParametresOnglets[_indexOnglet].Splitters[1].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[1] * m_TabGraphes.TabPages[_indexOnglet].Height);
					m_Document.ParametresOnglets[_indexOnglet].Splitters[2].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[2] * m_TabGraphes.TabPages[_indexOnglet].Height);
					break;
				case (int)POEnumDispositionGraphes.E_4_2V1HGauche:
					m_Document.ParametresOnglets[_indexOnglet].Splitters[0].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[0] * m_TabGraphes.TabPages[_indexOnglet].Width);
					m_Document.ParametresOnglets[_indexOnglet].Splitters[1].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[1] * m_TabGraphes.TabPages[_indexOnglet].Height);
					break;
				case (int)POEnumDispositionGraphes.E_4_2V1HDroite:
					m_Document.ParametresOnglets[_indexOnglet].Splitters[0].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[0] * m_TabGraphes.TabPages[_indexOnglet].Width);
					m_Document.ParametresOnglets[_indexOnglet].Splitters[1].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[1] * m_TabGraphes.TabPages[_indexOnglet].Height);
					break;
				// 5 graphes
				case (int)POEnumDispositionGraphes.E_5_4H1V:
					m_Document.ParametresOnglets[_indexOnglet].Splitters[0].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[0] * m_TabGraphes.TabPages[_indexOnglet].Height);
					m_Document.ParametresOnglets[_indexOnglet].Splitters[1].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[1] * m_TabGraphes.TabPages[_indexOnglet].Height);
					m_Document.ParametresOnglets[_indexOnglet].Splitters[2].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[2] * m_TabGraphes.TabPages[_indexOnglet].Height);
					break;
				case (int)POEnumDispositionGraphes.E_5_4V1HBas:
					m_Document.ParametresOnglets[_indexOnglet].Splitters[0].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[0] * m_TabGraphes.TabPages[_indexOnglet].Width);
					m_Document.ParametresOnglets[_indexOnglet].Splitters[1].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[1] * m_TabGraphes.TabPages[_indexOnglet].Height);
					m_Document.ParametresOnglets[_indexOnglet].Splitters[2].SplitPosition = (int)(m_Document.ParametresOnglets[_indexOnglet].SplittersRatios[2] * m_TabGraphes.TabPages[_indexOnglet].Height);
					break;
			}
			m_PlacementParRatios = false;
			m_TabGraphes.ResumeLayout(false);
		}

        /// <summary>
        /// Sends the clipboard image to the acquisition graph as its background. Tab 0 is selected
        /// first so the graph receiving it is the one shown; the "clipboard" string stands in the
        /// place of a file path in ImageChargee. The button then shows the settings icon, so its
        /// next click opens the image settings through EventBtnImageClic. Both callers check
        /// Clipboard.ContainsImage before calling.
        /// </summary>
        private void AjouteImageDepuisPressePapiers()
        {
            m_TabGraphes.SelectedIndex = 0;
            if (ImageChargee != null)
                ImageChargee(this, new WOEventStringArgs("clipboard"));

            m_BtnImage.Image = Resources.Btn_ImageReglage;
            m_Document.Modifie = true;
        }

        /// <summary>
        /// S'abonne aux deccon et connexions d'appareil
        /// </summary>
        private void EventAppareilDetecte(object _sender, WOEventGestionnaireDetectionArgs _e)
        {
            // The control swap is done inside an action run through InvokeIfNeeded, as detection
            // is raised by the device manager and the controls belong to the window's thread.
            POAction<WOAppareil> t_actionAppareilDetecte = delegate(WOAppareil _appareil)
            {
                SuspendLayout();

                // Instancie le contrôle de gestion de l'appareil
                POAppareilControl t_ctrl = POFabricationAppareilControl.CreeAppareilControl(_appareil);
                // The new control takes the old one's location, size, site and minimum size so it
                // appears exactly where the previous one stood; RedimensionneConteneursGlobaux
                // later resizes it through m_AppareilControl.
                t_ctrl.Location = m_AppareilControl.Location;
                t_ctrl.Size = m_AppareilControl.Size;
                t_ctrl.Site = m_AppareilControl.Site;
                t_ctrl.Parent = m_ContainerPrincipal.ContentPanel;
                t_ctrl.MinimumSize = m_AppareilControl.MinimumSize;
                t_ctrl.AutoSize = true;
                // A change of input quantity deletes the series bound to that input; the three
                // data events drive the import menu and the prompts for data stored in the device.
                t_ctrl.ChangeGrandeurEntree += new EventHandler<POEventChangeGrandeurArgs>(this.EventChangeGrandeurEntree);
                _appareil.DonneesDisponibles += new EventHandler<WOEventDonneesImportArgs>(this.EventDonneesDisponibles);
                _appareil.DonneesEffacees += new EventHandler(this.EventDonneesEffacees);
                _appareil.DonneesCorrompues += new EventHandler(this.EventDonneesCorrompues);

                // The old control leaves the panel before the field is replaced, so every later
                // use (resize, import, time parameters, disconnection) reaches the new one.
                m_ContainerPrincipal.ContentPanel.Controls.Remove(m_AppareilControl);
                m_AppareilControl = t_ctrl;

                // Création du Handle aprés l'ajout dans Controls, sinon la position du BackGround ne sera pas bonne
                m_AppareilControl.CreateControl();
                m_ContainerPrincipal.ContentPanel.Controls.Add(m_AppareilControl);
                m_AppareilControl.Show();

                // The hardware menu is enabled for any device, the time-channel button only for a
                // device able to time its acquisitions.
                m_TSMMaterielItem.Enabled = true;
                if (_appareil.AcquisitionTemporellePossible)
                    m_BtnTemps.Enabled = true;

                ResumeLayout(true);
                Update();
            };
            this.InvokeIfNeeded(t_actionAppareilDetecte, _e.m_Appareil);

            // Menu entries for each input known to the factory are added outside the action;
            // AjouteCapteurMenuAppareil moves itself onto the window's thread when needed.
            foreach (WOEntreeCapteur entree in POFabricationAppareilControl.Entrees)
            {
                AjouteCapteurMenuAppareil(entree);
            }

            // For a station, sensors plugged in or removed later add or remove their own menu
            // entries and update the series bound to them.
            BraveRenStation t_station = _e.m_Appareil as BraveRenStation;
            if (t_station != null)
            {
                t_station.EventCapteurRetire += new EventHandler<WOEventCapteurArgs>(this.EventRetireCapteur);
                t_station.EventNouveauCapteur += new EventHandler<WOEventCapteurArgs>(this.EventCapteurDetecte);
            }

			// When the device cannot time its acquisitions, a time series used as abscissa is
			// deleted: the scan runs from the last series back, deletes the first match it finds
			// and returns at once.
			if (!_e.m_Appareil.AcquisitionTemporellePossible)
			{
				for (int t_i = m_Document.Series.Count - 1; t_i >= 0; t_i--)
				{
					if(m_Document.Series[t_i].AffectationAbscisse && m_Document.Series[t_i] is POSerieTemps)
					{
						m_Document.EventSupprimerSerie(null, new Fensanix.Controles.POEventBAArgs(m_Document.Series[t_i]));
						return;
					}
				}
			}
        }

        /// <summary>
        /// Disconnection handling in three steps: snapshot the device for a later reconnection,
        /// reset the device controls on screen, then ask whether the disconnection was wanted.
        /// </summary>
        private void EventAppareilDeconnecte(object _sender, WOEventGestionnaireDetectionArgs _e)
        {
            // The snapshot reads the factory's connected device and its control's two images, and
            // EventDemandeReconnexionAppareil hands it to its dialog.
            m_ParametresAppareil = new POAppareilParametres(POFabricationAppareilControl.AppareilConnecte);
            m_ParametresAppareil.AppareilConnecte = POFabricationAppareilControl.AppareilControl.GetImageAppareil();
            m_ParametresAppareil.AppareilDeconnecte = POFabricationAppareilControl.AppareilControl.GetImageAppareilAbsent();
            POAction t_actionAppareilDeconnecte = delegate
            {
                // The device control goes into its disconnected state, and the hardware menu,
                // import menu and time button are turned off, since no input remains to offer.
                m_AppareilControl.AppareilDeconnecte();
                m_TSMMaterielItem.DropDownItems.Clear();
                m_TSMMaterielItem.Enabled = false;
                m_TSMImporter.Enabled = false;
				m_BtnTemps.Enabled = false;
            };
            this.InvokeIfNeeded(t_actionAppareilDeconnecte);

            // Each non-null sensor of the station goes through EventRetireCapteur with this window
            // as sender, so its series and time synchronisation are updated while the menu,
            // already cleared above, is not searched again.
            POAction t_actionSuppressionSeriesStation = delegate
            {
                BraveRenStation t_station = _e.m_Appareil as BraveRenStation;
                if (t_station != null)
                    for (int i = 0; i < t_station.Capteurs.Count; i++)
						if (t_station.Capteurs[i] != null)
							EventRetireCapteur(this, new WOEventCapteurArgs(t_station.Capteurs[i]));
            };

			// Yes means the disconnection was wanted, so the station's sensors are removed. No
			// asks the device manager to reconnect. Asked on the window's thread: under Mono a
			// message box shown from the manager's thread touches the window across threads (an
			// error, once a vu-meter has turned the check on, that ended the program).
			DialogResult t_reponse = DialogResult.None;
			this.InvokeIfNeeded(delegate { t_reponse = MessageBox.Show("Déconnexion de la station volontaire ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation); });
			if (t_reponse == DialogResult.Yes)
				this.InvokeIfNeeded(t_actionSuppressionSeriesStation);
			else
				WOGestionnaireAppareil.Instance.ReconnexionAppareilDemande = true;
        }

		/// <summary>
		/// Raised by the device manager's reconnection request. It collects the inputs the
		/// document's series depend on, lets the user map them onto the device in PODlgConnexionTP,
		/// then either rebinds each series to its new input or removes the sensors' series when the
		/// user refuses or the mapping is incomplete.
		/// </summary>
		private void EventDemandeReconnexionAppareil(object _object, EventArgs _args)
		{
            // t_listeEntrees maps each sensor series' input parameters to that series,
            // t_listeTemps does the same for time series synchronised on an input, and t_entrees
            // lists those same parameter objects in series order for the dialog. Dictionary.Add
            // throws if two series give the same parameters key.
            Dictionary<POEntreeParametres, POSerieEntreeCapteur> t_listeEntrees = new Dictionary<POEntreeParametres, POSerieEntreeCapteur>();
            List<POEntreeParametres> t_entrees = new List<POEntreeParametres>();
            Dictionary<POEntreeParametres, POSerieTemps> t_listeTemps = new Dictionary<POEntreeParametres, POSerieTemps>();
            for (int t_i = 0; t_i < m_Document.Series.Count; t_i++)
            {
                if (m_Document.Series[t_i] is POSerieEntreeCapteur)
                {
                    t_listeEntrees.Add(((POSerieEntreeCapteur)m_Document.Series[t_i]).ParametresEntree, (POSerieEntreeCapteur)m_Document.Series[t_i]);
                    t_entrees.Add(((POSerieEntreeCapteur)m_Document.Series[t_i]).ParametresEntree);
                }
                else if (m_Document.Series[t_i] is POSerieTemps)
                {
                    POSerieTemps t_serieTemps = m_Document.Series[t_i] as POSerieTemps;
                    // Only time series synchronised on a threshold or an edge depend on an input and
                    // need re-binding.
                    if (t_serieTemps.TypeSynchro == E_TypeSynchro.Seuil || t_serieTemps.TypeSynchro == E_TypeSynchro.Front)
                    {
                        t_listeTemps.Add(t_serieTemps.ParametresEntree, t_serieTemps);
                        t_entrees.Add(t_serieTemps.ParametresEntree);
                    }
                }
            }


			// Declared outside the delegate so the dialog and its answer can be read once it has
			// run.
			PODlgConnexionTP t_dlg = null;
			DialogResult t_résultat = DialogResult.OK;
            // On the window's thread, as the question of EventAppareilDeconnecte (Mono).
            this.InvokeIfNeeded(delegate
            {
                t_dlg = new PODlgConnexionTP(m_ParametresAppareil, t_entrees.ToArray());
                t_dlg.ReconnexionAppareil = true;
                t_résultat = t_dlg.ShowDialog();
            });

			// Removal used on refusal: each sensor series whose input belongs to a station sensor
			// goes through EventRetireCapteur, then the hardware menu and the time button are
			// turned off. Time series are left as they are.
			POAction t_supprimerSeriesCapteurs = delegate
            {
                foreach (POSerieEntreeCapteur t_entreeCapteur in t_listeEntrees.Values)
                {
                    if (t_entreeCapteur.Entree.Capteur != null && t_entreeCapteur.Entree.Capteur is BraveRenCapteurStation)
                    {
                        EventRetireCapteur(this, new WOEventCapteurArgs(t_entreeCapteur.Entree.Capteur as BraveRenCapteurStation));
                    }
                }
                m_TSMMaterielItem.DropDownItems.Clear();
                m_TSMMaterielItem.Enabled = false;
				m_BtnTemps.Enabled = false;
            };

			// Si l'utilisateur souhaite reconnecter un ancien appareil on remet les entrées comme avant la déconnexion
			if (t_résultat == DialogResult.OK)
			{
				// OK with an incomplete configuration is handled like a refusal: the sensors'
				// series are removed and the rest is skipped.
				if (!t_dlg.ConfigurationOK)
				{
					this.InvokeIfNeeded(t_supprimerSeriesCapteurs);
					return;
				}
				// The dialog has written the chosen input into each parameter object, and each
				// series is rebound from it. An input the user had modified regains its stored
				// quantity, low and high values and low and high voltages through ChangeGrandeur,
				// and a time series synchronised on that input gets it back as EntreeSynchro.
				for (int t_i = 0; t_i < t_entrees.Count; t_i++)
				{
					if (t_listeEntrees.ContainsKey(t_entrees[t_i]))
						t_listeEntrees[t_entrees[t_i]].Entree = t_entrees[t_i].Entree;
					if (t_entrees[t_i].Entree is WOEntreeCapteurModifiable && t_listeEntrees.ContainsKey(t_entrees[t_i]) && t_listeEntrees[t_entrees[t_i]].ParametresEntree.EntreeModifiee)
					{
						WOEntreeCapteurModifiable t_entree = t_entrees[t_i].Entree as WOEntreeCapteurModifiable;
						t_entree.ChangeGrandeur(t_listeEntrees[t_entrees[t_i]].ParametresEntree.Grandeur, t_listeEntrees[t_entrees[t_i]].ParametresEntree.ValeurBasse, t_listeEntrees[t_entrees[t_i]].ParametresEntree.ValeurHaute, t_listeEntrees[t_entrees[t_i]].ParametresEntree.ValeurBasseTension, t_listeEntrees[t_entrees[t_i]].ParametresEntree.ValeurHauteTension);
					}
					if (t_listeTemps.ContainsKey(t_entrees[t_i]))
						t_listeTemps[t_entrees[t_i]].EntreeSynchro = t_entrees[t_i].Entree; 
				}
			}
			else
				this.InvokeIfNeeded(t_supprimerSeriesCapteurs);
		}

        /// <summary>
        /// Each input of the new sensor gets its own entry in the hardware menu.
        /// </summary>
        private void EventCapteurDetecte(object _object, WOEventCapteurArgs _event)
        {
            foreach (WOEntreeCapteur entree in _event.m_Capteur.Entrees)
            {
                AjouteCapteurMenuAppareil(entree);
            }
        }

        /// <summary>
        /// Used both for the station's sensor-removed event and from this window's own code. When
        /// this window is the sender the menu is left alone, as those callers clear the whole
        /// hardware menu themselves.
        /// </summary>
        private void EventRetireCapteur(object _sender, WOEventCapteurArgs _args)
        {
            if (_sender != this)
                RetireCapteurMenuAppareil(_sender, _args);

            // Every input of the removed sensor is passed to VerrouilleSerie_Entree before the
            // synchronisation check below.
            for (int t_i = 0; t_i < _args.m_Capteur.Entrees.Length; t_i++)
            	m_Document.VerrouilleSerie_Entree(_args.m_Capteur.Entrees[t_i]); 

            for (int t_i = 0; t_i < _args.m_Capteur.Entrees.Length; t_i++)
            { 
                // If the removed input drove time synchronisation, the document falls back to
                // manual synchronisation.
                if (m_Document.TempsParametres.EntreeSynchro == _args.m_Capteur.Entrees[t_i])
                    m_Document.TempsParametres.TypeSynchro = E_TypeSynchro.Manuelle;
            } 
        }

        /// <summary>
        /// Changement de grandeur dynamique de l'appareil, suppression de la série correspondante
        /// </summary>
        private void EventChangeGrandeurEntree(object _sender, POEventChangeGrandeurArgs _args)
        {
            m_Document.SupprimeSerie_Entree(_args.Entree);
        }

        /// <summary>
        /// The device reports stored data; the prompts and the import run on the window's thread,
        /// and the import menu is turned on first so the data can also be fetched later from the
        /// menu.
        /// </summary>
        private void EventDonneesDisponibles(object _sender, WOEventDonneesImportArgs _args)
        {
            POAction t_actionDonneesDisponibles = delegate
            {
                m_TSMImporter.Enabled = true;

                m_TSMImportAppareil.Enabled = true;
                if (MessageBox.Show("Récupérer les données disponibles dans la station", "Informations", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Unsaved work comes first: Cancel drops the import, Yes saves and drops the
                    // import if saving fails, No discards. Modifie is cleared before
                    // EventNouveauFichier so it does not ask the same question again, and the data
                    // go into a blank document. An unmodified document receives the data directly.
                    if (m_Document.Modifie)
                    {
                        DialogResult t_résultat = MessageBox.Show("Sauvegarder les modifications en cours ?", "Nouveau", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (t_résultat == DialogResult.Cancel)
                            return;
                        if (t_résultat == DialogResult.Yes && !EnregistreDonnees(false))
                            return;
                        m_Document.Modifie = false;
                        // on ferme tout pour éviter d'avoir des données de ce fichier dans le nouveau
                        EventNouveauFichier(this, null);
                    }
                    m_Document.ImporterDonnees(_args.Donnees);

                    // Erasing the device's memory is offered only after the import, and only done
                    // when the device control holds a device.
                    if (MessageBox.Show("Supprimer les données contenues dans la station ?", "Supprimer", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        if (m_AppareilControl.Appareil != null)
                            m_AppareilControl.Appareil.EffacerDonnees();
                }
            };
            this.InvokeIfNeeded(t_actionDonneesDisponibles);
        }

        /// <summary>
        /// Once the device has erased its data there is nothing to import, so the import menu goes
        /// off.
        /// </summary>
        private void EventDonneesEffacees(object _sender, EventArgs _args)
        {
            POAction t_actionDonneesEffacees = delegate
            {
                m_TSMImporter.Enabled = false;
            };
            this.InvokeIfNeeded(t_actionDonneesEffacees);
        }

        /// <summary>
        /// Corrupted data also leave nothing to import: the menu goes off on the window's thread,
        /// then the user is told the memory was erased.
        /// </summary>
        private void EventDonneesCorrompues(object _sender, EventArgs _args)
        {
            POAction t_actionDonneesCorrompues = delegate
            {
                m_TSMImporter.Enabled = false;
            };
            this.InvokeIfNeeded(t_actionDonneesCorrompues);

            MessageBox.Show("Donnees corrompues. La mémoire a été effacée.", "", MessageBoxButtons.OK);
        }

        #region EVENEMENTS
        /// <summary>
        /// Start-up order: licence check (which decides whether hardware is used at all), tooltips,
        /// device control choices, then the file named on the command line, if any.
        /// </summary>
        private void EventLoad(object _sender, EventArgs _args)
        {
			#region Vérification de la clé de registre
			
			string t_phraseSecreteTelrivo = "<licence-passphrase>";

			// The stored user key is loaded and checked; the result fixes the mode for the
			// session, as device detection is only set up here.
			POLicenceCode t_key = new POLicenceCode();
			t_key.LoadUserKey();
			m_LicencePresente = t_key.IsUserKeyValid(t_phraseSecreteTelrivo);

			if (m_LicencePresente)
			{
				// Detection and disconnection handlers are hooked before Initialise, so any device
				// the manager reports while starting is received; the reconnection request is
				// hooked after. The detection setting from the preferences is passed to
				// Initialise.
				WOGestionnaireAppareil.Instance.AppareilDetecte += new EventHandler<WOEventGestionnaireDetectionArgs>(this.EventAppareilDetecte);
				WOGestionnaireAppareil.Instance.AppareilDeconnecte += new EventHandler<WOEventGestionnaireDetectionArgs>(this.EventAppareilDeconnecte);
				WOGestionnaireAppareil.Instance.Initialise(AppDomain.CurrentDomain.BaseDirectory, Settings.Default.Detection_Materiel);
				WOGestionnaireAppareil.Instance.DemandeReconnexionAppareil += new EventHandler(this.EventDemandeReconnexionAppareil);
			}
			else
			{
				// Light mode: its own title, the light image shown (a click on it opens the
				// licence entry through m_ImageModLight_Click), and the device control hidden.
				this.Text = "Nouveau document - Fensanix Light";
				m_ImageModLight.Visible = true;
				m_AppareilControl.Visible = false;
			}

			#endregion

			#region Mise en place des infos bulles

			m_AideBtn.SetToolTip(m_BtnOuvrir, "Ouvrir un fichier");
			m_AideBtn.SetToolTip(m_BtnSauver, "Enregistrer un fichier");
            m_AideBtn.SetToolTip(m_BtnClavier, "Glisser / Déposer pour affecter une voie clavier en abscisse ou en ordonnée");
			m_AideBtn.SetToolTip(m_BtnFensanixation, "Glisser / Déposer pour affecter une modélisation en ordonnée");
            m_AideBtn.SetToolTip(m_BtnStart, "Démarrer une acquisition");
            m_AideBtn.SetToolTip(m_BtnVoieCalculee, "Glisser / Déposer pour affecter une voie calculée en ordonnée");
			m_AideBtn.SetToolTip(m_BtnTemps, "Glisser / Déposer pour affecter une voie temporelle en abscisse");
            m_AideBtn.SetToolTip(m_BtnImage, "Mettre une image en fond pour faire une modélisation");
			m_AideBtn.SetToolTip(m_BtnAjouteVues, "Ajouter une ou des vues dans un onglet");

			#endregion

			// Called in both modes, with or without a device manager.
			m_AppareilControl.InitialiseChoix();

            // Analyse de la ligne de commande
            if (m_ParametresLigneCommande != null && m_ParametresLigneCommande.Length == 1)
            {
                // A path that does not exist is silently ignored, as is any other count of
                // arguments. The file is opened with _tp false, yet its format still follows its
                // extension in OuvreFichier.
                if (!File.Exists(m_ParametresLigneCommande[0]))
                    return;
                OuvreFichier(false, m_ParametresLigneCommande[0]);
            }
		}		

        /// <summary>
        /// Closing with unsaved work asks first; Cancel keeps the window open through _args.Cancel,
        /// Yes saves through EnregistreDonnees, No closes without saving. The device manager is
        /// closed in every case where the close goes on.
        /// </summary>
        private void EventClosing(object _sender, System.ComponentModel.CancelEventArgs _args)
        {
            if (m_Document.Modifie)
            {
                DialogResult t_résultat = MessageBox.Show("Sauvegarder les modifications en cours ?", "Nouveau", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (t_résultat == DialogResult.Cancel)
                {
                    _args.Cancel = true;
                    return ;
                }
                if (t_résultat == DialogResult.Yes)
                    EnregistreDonnees(false);
            }
            // Ferme le gestionnaire de détection du matériel
            WOGestionnaireAppareil.Instance.FermeGestionnaire();
        }

        /// <summary>
        /// Each window resize redoes the global layout; the tab control's own SizeChanged then
        /// replays the splitter ratios.
        /// </summary>
        private void EventResize(object _sender, System.EventArgs _args)
        {
            RedimensionneConteneursGlobaux();
        }

        /// <summary>
        /// Every tab's graphs keep their stored fractions when the tabs change size: with the
        /// window, or when its layout runs once it is shown (after a file opened at the start).
        /// On SizeChanged, as Mono sizes the tab pages after the tabs' Resize. Twice, as in
        /// DisposeVuesOnglet: a splitter gives its graph no more than the other graphs leave, and
        /// after a shrink in one step these still stand at their former size.
        /// </summary>
        private void EventTabGraphesResize(object _sender, System.EventArgs _args)
        {
            RedimensionneVuesDansTousLesOngletsAvecRatios();
            RedimensionneVuesDansTousLesOngletsAvecRatios();
        }

		/// <summary>
		/// Writes the document and returns true only when the file was written. With no file name a
		/// save dialog asks for one, opening on the .mdp filter (index 2) for a TP and on .mdd
		/// (index 1) otherwise; cancelling returns false with the name still empty, which
		/// EventEnregistrerSous relies on.
		/// </summary>
		private bool EnregistreDonnees(bool _tp)
		{
			if (m_Document.NomFichier == "")
			{
				if (_tp)
					m_DlgSauveFichier.FilterIndex = 2;
				else
					m_DlgSauveFichier.FilterIndex = 1;
				if (m_DlgSauveFichier.ShowDialog() == DialogResult.OK)
				{
					m_Document.NomFichier = m_DlgSauveFichier.FileName;
				}
				else
				{
					return false;
				}
			}
			// The extension is what follows the last dot, compared case-sensitively. Example:
			// "essai.mdp" gives "mdp"; a name without a dot gives the whole name, matches neither
			// format and nothing is written.
			string t_extension = m_Document.NomFichier.Substring(m_Document.NomFichier.LastIndexOf('.') + 1);
			if (t_extension == "mdd" || t_extension == "mdp")
			{
				POFenetrePrincipaleParametres t_fenetreParametres = new POFenetrePrincipaleParametres();
                t_fenetreParametres.PourcentageSplitPanel = Convert.ToByte(m_SplitPrincipal.Panel1.ClientSize.Width / m_SplitPrincipal.ClientSize.Width * 100);

                // The selected tab is stored in the document before it is written.
                m_Document.IndexOngletActif = m_TabGraphes.SelectedIndex;

                // The file object carries the document and the window settings; the format chosen
                // below decides which writer is used.
                POFichier t_fichier = new POFichier(m_Document.NomFichier);
				t_fichier.Document = m_Document;
				t_fichier.FenetreParametres = t_fenetreParametres;
                if (t_extension == "mdd")
                {
                    if (!t_fichier.EnregistreFichier())
						return false;
				}
				else if (t_extension == "mdp")
				{
					// A TP also stores the device parameters; the device images are added only
					// when a device is connected.
					t_fichier.AppareilParametres = new POAppareilParametres(POFabricationAppareilControl.AppareilConnecte);
					if(POFabricationAppareilControl.AppareilConnecte != null)
					{
						t_fichier.AppareilParametres.AppareilConnecte = POFabricationAppareilControl.AppareilControl.GetImageAppareil();
						t_fichier.AppareilParametres.AppareilDeconnecte = POFabricationAppareilControl.AppareilControl.GetImageAppareilAbsent();
					}
					if (!t_fichier.EnregistreFichierTP())
                        return false;
				}
				// The title and the modified flag change only after a successful write; every
				// failure above returns false first and leaves both as they were.
				Text = t_fichier.NomFichier + " - Fensanix";
				m_Document.Modifie = false;
				return(true);
			}
			return false;
		}

        /// <summary>
        /// Reads a data or TP file and rebuilds the whole window from it. An empty name opens the
        /// file dialog, starting on the TP filter when _tp is true; cancelling returns false with
        /// nothing changed.
        /// </summary>
        private bool OuvreFichier(bool _tp, string _nomFichier)
        {
            if (_nomFichier == "")
            {
                if (_tp)
                    m_DlgOuvreFichier.FilterIndex = 2;
                else
                    m_DlgOuvreFichier.FilterIndex = 1;
                if (m_DlgOuvreFichier.ShowDialog() != DialogResult.OK)
                    return false;
                _nomFichier = m_DlgOuvreFichier.FileName;
            }
			string t_extension = _nomFichier.Substring(_nomFichier.LastIndexOf('.') + 1);
			POFichier t_fichier = new POFichier(_nomFichier);
            // A .mdd file is read in any mode; every other extension is read as a TP file and
            // needs the licence.
            if (t_extension == "mdd")
            {
                // On a failed read a blank document replaces the current one; EventNouveauFichier
                // asks to save first when the current one is modified.
                if (!t_fichier.LitFichier())
                {
                    // on recrée un fichier propre si problème
                    EventNouveauFichier(this, new EventArgs());
                    return false;
                }
            }
            else
            {
                if (!m_LicencePresente)
                {
                    MessageBox.Show("Il faut activer la clé pour cette fonctionnalité");
                    return false;
                }

                if (!t_fichier.LitFichierTP())
                {
                    // on recrée un fichier propre si problème
                    EventNouveauFichier(this, new EventArgs());
                    return false;
                }
            }
			Text = t_fichier.NomFichier + " - Fensanix";
			// The read document replaces the current one and gets the same modification hook as a
			// new document.
			m_Document = t_fichier.Document;
            m_Document.DocumentModifie += new EventHandler(EventDocumentModifie);
			
			// Suspension layout durant texte mise en place onglets
			SuspendLayout();				
			
			// Runs before the tab loop because it rebuilds tab 0 and sets m_VueAcquisition, which
			// DisposeVuesOnglet uses for that tab.
			ConfigureVuesPrincipales();
			
			// Redimensionne les vues
			for (int t_i = 0; t_i < m_Document.NbOnglets; t_i++)
			{
				// Tab 0 already exists; each further tab is inserted just before '+', named and
				// titled from its stored parameters. Example with 3 tabs: the pages go from
				// [acquisition, +] to [acquisition, t1, +], then [acquisition, t1, t2, +].
				if (t_i > 0)
				{
					this.SuspendLayout();
					TabPage t_nouvelOnglet = new TabPage();
					t_nouvelOnglet.Name = m_Document.ParametresOnglets[t_i].Nom;
					t_nouvelOnglet.Text = t_nouvelOnglet.Name;
					m_TabGraphes.TabPages.Insert(m_TabGraphes.TabCount - 1, t_nouvelOnglet);
					this.ResumeLayout(true);
				}
				// The opening flag makes DisposeVuesOnglet reuse the graphs read from the file and
				// restore their stored ratios.
				DisposeVuesOnglet(m_TabGraphes.TabPages[t_i], t_i, m_Document.ParametresOnglets[t_i].DispositionVuesOnglet, true);
			}

			// Called only once all views have their place in the tabs.
			m_Document.MetAJourApresLecture();

			// Resuming layout après évencements contenu tabulé et redimensionnement vues onglet
			this.ResumeLayout(true);

			// OnResize raises Resize and so RedimensionneConteneursGlobaux, sizing the new pages
			// to the window.
			OnResize(new EventArgs());

            // on s'assure que les boutons d'enregistrement ne soient pas actifs
            m_BtnSauver.Enabled = false;
            // Rebuilding the tabs marked the document modified (AjouteGrapheAfficheAuControle sets
            // Modifie), so the save controls are turned off and Modifie is cleared last.
            m_TSMEnregistrerItem.Enabled = false;
            m_TSMEnregistrerTPItem.Enabled = false;

            m_Document.Modifie = false;
			return(true);
		}

		/// <summary>
		/// Replaces the document with a blank one, after asking to save unsaved changes; a failed
		/// save keeps the current document. Also called from both constructors and when a file read
		/// fails or device data are imported into a fresh document.
		/// </summary>
		protected void EventNouveauFichier(object _sender, EventArgs _args)
		{
			if (m_Document != null && m_Document.Modifie)
            {
                DialogResult t_résultat = MessageBox.Show("Sauvegarder les modifications en cours ?", "Nouveau", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (t_résultat == DialogResult.Cancel)
                    return ;
                else if (t_résultat == DialogResult.Yes)
                {
                    if (!EnregistreDonnees(false))
						return;
				}
			}
			// The title carries the version from numeroVersion, for instance "Nouveau document -
			// Fensanix-2.1.5".
			Text = "Nouveau document - Fensanix-" + numeroVersion();
			m_Document = new PODocument();
            m_Document.DocumentModifie += new EventHandler(EventDocumentModifie);

			// Suspension layout durant ajout vues dans le document
			SuspendLayout();
			// The tab strip is rebuilt from the blank document's views; ConfigureVuesPrincipales
			// clears every page first, so no tab from the previous document stays.
			ConfigureVuesPrincipales();
			ResumeLayout();
            
			OnResize(new EventArgs());
            
			// Nothing to save yet, so all save controls are off and the image button shows its
			// plain icon; EventDocumentModifie turns the save controls back on at the first
			// change.
			m_BtnSauver.Enabled = false;
            m_BtnImage.Image = Resources.Btn_Image;
            m_TSMEnregistrerItem.Enabled = false;
            m_TSMEnregistrerSousItem.Enabled = false;
            m_TSMEnregistrerTPItem.Enabled = false;
            m_TSMEnregistrerTPSousItem.Enabled = false;
		}

		/// <summary>
		/// Same save question as for a new document, then the open dialog on the data filter; a
		/// failed or cancelled save stops the open.
		/// </summary>
		protected void EventOuvrirFichier(object _sender, EventArgs _args)
		{
			if (m_Document.Modifie)
            {
                DialogResult t_résultat = MessageBox.Show("Sauvegarder les modifications en cours ?", "Ouvrir", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (t_résultat == DialogResult.Cancel)
                    return ;
                else if (t_résultat == DialogResult.Yes)
                {
                    if (!EnregistreDonnees(false))
						return;
				}
			}
			OuvreFichier(false, "");
		}

		/// <summary>
		/// Saves under the current name. For a document opened from a .mdp file the user chooses:
		/// Yes keeps the TP file, No clears the name so a save dialog asks for a new data file.
		/// </summary>
		protected void EventEnregistre(object _sender, EventArgs _args)
        {
            // Si le fichier ouvert est un mdp, on demande de sauver comme mdd ou de remplacer le mdp
            if (m_Document.NomFichier != "")
            {
                string t_ext = m_Document.NomFichier.Substring(m_Document.NomFichier.LastIndexOf('.') + 1);
                if (t_ext == "mdp")
                {
                    if (MessageBox.Show("Enregistrer les modifications dans le fichier TP ?", "Enregistrer", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        _sender = m_TSMEnregistrerTPItem;
                    else
                    {
                        _sender = m_TSMEnregistrerItem;
                        m_Document.NomFichier = "";
                    }
                }
            }
            // Only the data menu item maps to a data save; every other sender, the toolbar button
            // included, passes true. That flag only picks the dialog's starting filter when there
            // is no name, since the written format always follows the extension.
            EnregistreDonnees(_sender == m_TSMEnregistrerItem ? false : true);
		}

		/// <summary>
		/// Clears the name so EnregistreDonnees asks for one, and puts the old name back when the
		/// dialog was cancelled. The data item opens the dialog on .mdd, the TP item on .mdp.
		/// </summary>
		protected void EventEnregistrerSous(object _sender, EventArgs _args)
		{
			string t_nomFichier = m_Document.NomFichier;
			m_Document.NomFichier = "";
			EnregistreDonnees(_sender == m_TSMEnregistrerSousItem ? false : true);
			if (m_Document.NomFichier == "")
				m_Document.NomFichier = t_nomFichier;
		}

        /// <summary>
        /// Same save question, then the open dialog starting on the TP filter.
        /// </summary>
        protected void EventOuvreTP(object _sender, EventArgs _args)
        {
			if (m_Document.Modifie)
			{
                DialogResult t_résultat = MessageBox.Show("Sauvegarder les modifications en cours ?", "Ouvrir", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (t_résultat == DialogResult.Cancel)
                    return ;
                else if (t_résultat == DialogResult.Yes)
				{
					if (!EnregistreDonnees(false))
                        return;
				}
			}
            OuvreFichier(true, "");
		}

		protected void EventMiseEnPage(object _sender, EventArgs _args)
		{
            // The dialog works on a clone, so Cancel leaves the document's print settings
            // untouched; OK copies the result back and marks the document modified.
            PODlgMiseEnPage t_dmp = new PODlgMiseEnPage(m_ConfImpression, (POImpressionParametres)m_Document.ParametresImpression.Clone());
            // si l'utilisateur annule, on ne modifie pas, sinon on applique les modifs
            if(t_dmp.ShowDialog()==DialogResult.OK)
            {
                m_Document.ParametresImpression = (POImpressionParametres)t_dmp.Parametres.Clone();
                m_Document.Modifie = true;
            }
		}

        /// <summary>
        /// Printing is offered only when at least one print mode is on. The dialog allows the
        /// current page but neither a selection nor a page range.
        /// </summary>
        private void EventImprimeClic(object _sender, System.EventArgs _args)
        {
            if (m_Document.ParametresImpression.ImpressionGraphique || m_Document.ParametresImpression.ImpressionDonnees
                || m_Document.ParametresImpression.ImpressionOngletCourant)
            {
                m_DlgImpression.AllowCurrentPage = true;
                m_DlgImpression.AllowSelection = false;
                m_DlgImpression.AllowSomePages = false;
                
                // Mono's PrinterSettings refuses PrintRange.CurrentPage; the page handler prints the
                // same pages whatever the range, so the dialog opens on all pages.
                m_DlgImpression.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
                if (m_DlgImpression.ShowDialog() == DialogResult.OK)
                {
                    // ConfigureImpression runs after the dialog so the page counters are reset
                    // just before Print starts calling EventPrintDocumentPrintPage.
                    ConfigureImpression();
                    m_ConfImpression.Print();
                }
            }
        }

        /// <summary>
        /// Preview goes through the same page handler as printing, so the counters are reset first
        /// by ConfigureImpression.
        /// </summary>
        private void EventPrevisualisationClic(object _sender, EventArgs _args)
        {
            ConfigureImpression();
            // Mono's print dialog leaves its status controller on the document, and Mono's preview
            // keeps such a controller, so its pages went to the printer: it gets a plain one to replace.
            m_ConfImpression.PrintController = new System.Drawing.Printing.StandardPrintController();

            PrintPreviewDialog pd = new PrintPreviewDialog();
            pd.Document = m_ConfImpression;
            pd.ShowDialog();
            // Mono's preview leaves its own preview controller on the document, where the next
            // print or preview would go: the document gets back a printer controller.
            m_ConfImpression.PrintController = new System.Drawing.Printing.StandardPrintController();
        }

		/// <summary>
		/// Prepares the counters and page settings read by EventPrintDocumentPrintPage. Paysage is
		/// set to true here, so every print is landscape. One page is counted for each acquisition
		/// or displayed graph. Example: an acquisition graph, two displayed graphs and a table give
		/// NbPagesAImprimer 3.
		/// </summary>
		private void ConfigureImpression()
		{
            #region Evaluation du nombre de page
            m_Document.ParametresImpression.NumGraphPanel = 0;
            m_Document.ParametresImpression.NumeroPageEnCours = 1;
            m_Document.ParametresImpression.Paysage = true;
            m_Document.ParametresImpression.NbPagesAImprimer = 0;

            foreach (POInterfaceAffichageDonnees t_vue in m_Document.Vues)
            {
                if (t_vue is POGrapheAcquisition || t_vue is POGrapheAffiche)
                    m_Document.ParametresImpression.NbPagesAImprimer += 1;
            }
            #endregion

            // Margins and paper size come from the document's print settings.
            m_ConfImpression.DefaultPageSettings.Margins.Left = m_Document.ParametresImpression.MargeGauche;
            m_ConfImpression.DefaultPageSettings.Margins.Right = m_Document.ParametresImpression.MargeDroite;
            m_ConfImpression.DefaultPageSettings.Margins.Top = m_Document.ParametresImpression.MargeHaute;
            m_ConfImpression.DefaultPageSettings.Margins.Bottom = m_Document.ParametresImpression.MargeBas;
            m_ConfImpression.DefaultPageSettings.PaperSize = m_Document.ParametresImpression.TaillePapier;

            if (m_Document.ParametresImpression.Paysage)
                m_ConfImpression.DefaultPageSettings.Landscape = true;
            else
                m_ConfImpression.DefaultPageSettings.Landscape = false;
            // Mono's preview draws each page on an upright sheet whatever Landscape says, and Mono
            // hands a landscape print to CUPS with the option "landscape", which turns every page
            // after the first: under Mono a landscape sheet is turned instead.
            if (Type.GetType("Mono.Runtime") != null && m_ConfImpression.DefaultPageSettings.Landscape)
            {
                // Width and height are swapped and Landscape dropped. Example: an A4 sheet of 827
                // × 1169 hundredths of an inch becomes 1169 × 827 and is printed upright.
                System.Drawing.Printing.PaperSize t_papier = m_ConfImpression.DefaultPageSettings.PaperSize;
                m_ConfImpression.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize(t_papier.PaperName, t_papier.Height, t_papier.Width);
                m_ConfImpression.DefaultPageSettings.Landscape = false;
            }
		}

        /// <summary>
        /// Called once per printed page. The current-tab mode wins over the graph mode, which wins
        /// over the data mode; NumGraphPanel and NumeroPageEnCours carry state from one call to the
        /// next.
        /// </summary>
        private void EventPrintDocumentPrintPage(object _sender, System.Drawing.Printing.PrintPageEventArgs _args)
		{
			// Copie d'écran pour toutes les impressions
			if (m_Document.ParametresImpression.ImpressionOngletCourant)
			{
				TabPage t_tabPage = m_TabGraphes.SelectedTab;
                // The document margins are reduced by the hard margins because the page Graphics
                // starts at the printable corner, not at the paper corner. Example: Margins.Left
                // 100 with HardMarginX 25 puts the capture at x = 75. Its size is MarginBounds' (the
                // page less the margins), as Mono's PageBounds stays upright on a landscape page.
                Rectangle t_boundsPage = new Rectangle(m_ConfImpression.DefaultPageSettings.Margins.Left - (int)_args.PageSettings.HardMarginX, 
                            m_ConfImpression.DefaultPageSettings.Margins.Top - (int)_args.PageSettings.HardMarginY,
                            _args.MarginBounds.Width + (int)_args.PageSettings.HardMarginX,
                            _args.MarginBounds.Height + (int)_args.PageSettings.HardMarginY);

				// The bitmap has the tab's pixel size; its resolution is set so that at the
				// printer's DPI it spans the target rectangle. Example: tab 800 wide, target 1000
				// wide, DpiX 100: 1000 / 800 × 100 = 125.
				Bitmap t_bmp = new Bitmap(t_tabPage.Width, t_tabPage.Height);
				float t_largeur = (float)(t_boundsPage.Width) / (float)(t_tabPage.Width) * _args.Graphics.DpiX;
				float t_hauteur = (float)(t_boundsPage.Height) / (float)(t_tabPage.Height) * _args.Graphics.DpiY;
				t_bmp.SetResolution(t_largeur, t_hauteur);
				t_tabPage.DrawToBitmap(t_bmp, t_tabPage.ClientRectangle);
				// Mono's DrawToBitmap paints the tab page but none of its child controls (the graphs).
				DessineEnfants(t_tabPage, t_tabPage, t_bmp);

				// The capture is drawn into the target rectangle, and this mode always prints a
				// single page.
				_args.Graphics.DrawImage(t_bmp, t_boundsPage);
				_args.HasMorePages = false;
				return;
			}

			// On a Mono printer page, text is placed and sized in points while lines follow the page
			// unit (1/100 inch): in points scaled by 0.72, both follow 1/100 inch, as in the preview.
			if (Type.GetType("Mono.Runtime") != null && !m_ConfImpression.PrintController.IsPreview)
			{
				_args.Graphics.PageUnit = GraphicsUnit.Point;
				_args.Graphics.Transform = new System.Drawing.Drawing2D.Matrix(0.72f, 0, 0, 0.72f, 0, 0);
			}

			// imprime les graphiques
			if (m_Document.ParametresImpression.ImpressionGraphique)
			{
                // NumGraphPanel walks m_Document.Vues across calls; a table found at the current
                // index is stepped over once, then the index moves past the view printed.
                POInterfaceAffichageDonnees t_vue = m_Document.Vues[m_Document.ParametresImpression.NumGraphPanel];
				if (t_vue is POTableur)
				{
					m_Document.ParametresImpression.NumGraphPanel++;
					t_vue = m_Document.Vues[m_Document.ParametresImpression.NumGraphPanel];
				}
				m_Document.ParametresImpression.NumGraphPanel++;
				if (t_vue is POGrapheAcquisition || t_vue is POGrapheAffiche)
				{
					_args.PageSettings.Landscape = m_Document.ParametresImpression.Paysage;
					// The page's number, centred in its lower margin.
					if (m_Document.ParametresImpression.NumerotationPage)
					{
						StringFormat t_format = new StringFormat();
						t_format.Alignment = StringAlignment.Center;
						t_format.LineAlignment = StringAlignment.Center;
						// Example: a page 1100 wide with a 100 right margin has MarginBounds.Right
						// 1000, so x = (1000 + 100) / 2 = 550, the page centre; y sits half-way
						// down the bottom margin.
						_args.Graphics.DrawString(m_Document.ParametresImpression.NumeroPageEnCours.ToString(), new Font("Arial", 8f), Brushes.Black,
							(_args.MarginBounds.Right + _args.PageSettings.Margins.Right) / 2, _args.MarginBounds.Bottom + _args.PageSettings.Margins.Bottom / 2, t_format);
					}
					t_vue.Imprimer(_args);

                    // Each printed graph advances the page number, and more pages follow while it
                    // does not exceed the count. Example with 3 pages: after page 1 the number is
                    // 2 and printing goes on; after page 3 it is 4 and printing stops.
                    if (m_Document.ParametresImpression.NumeroPageEnCours <= m_Document.ParametresImpression.NbPagesAImprimer)
                        m_Document.ParametresImpression.NumeroPageEnCours += 1;

				}

                if (m_Document.ParametresImpression.NumeroPageEnCours <= m_Document.ParametresImpression.NbPagesAImprimer)
                    _args.HasMorePages = true;
                else
                    _args.HasMorePages = false;

			}
			// imprime les données
			else if (m_Document.ParametresImpression.ImpressionDonnees)
			{
                // Data mode prints only when the view at NumGraphPanel, which ConfigureImpression
                // resets to 0, is a table; it prints on one page. Otherwise nothing is drawn and
                // no further page is asked for.
                POInterfaceAffichageDonnees t_vue = m_Document.Vues[m_Document.ParametresImpression.NumGraphPanel];
				if (t_vue is POTableur)
				{
					_args.PageSettings.Landscape = m_Document.ParametresImpression.Paysage;
					t_vue.Imprimer(_args);
					_args.HasMorePages = false;
				}
			}
		}

		/// <summary>
		/// Draws the visible children of _parent into _bmp at their place on _page, each over the
		/// ones before it, then their own children, as Mono's DrawToBitmap skips children.
		/// </summary>
		private static void DessineEnfants(Control _page, Control _parent, Bitmap _bmp)
		{
			// Runs from the last child back to the first, so the first child in Controls, the
			// front of the z-order, is drawn last and ends up on top. Each child's client area
			// goes through screen coordinates to land at its place inside _page.
			for (int t_i = _parent.Controls.Count - 1; t_i >= 0; t_i--)
			{
				Control t_enfant = _parent.Controls[t_i];
				if (!t_enfant.Visible)
					continue;
				t_enfant.DrawToBitmap(_bmp, _page.RectangleToClient(t_enfant.RectangleToScreen(t_enfant.ClientRectangle)));
				DessineEnfants(_page, t_enfant, _bmp);
			}
		}

		/// <summary>
		/// Close raises the closing event, so the save question in EventClosing still applies.
		/// </summary>
		protected void EventQuitter(object _sender, EventArgs _args)
		{
			Close();
		}

		/// <summary>
		/// Adds one hardware-menu entry for a sensor input, with sub-items from the factory. When
		/// the call comes from another thread it re-enters itself on the window's thread and
		/// returns.
		/// </summary>
		private void AjouteCapteurMenuAppareil(WOEntreeCapteur _entree)
		{
			// Under Mono an item built on the device manager's thread stays that thread's: its
			// submenu opened behind the window. The item is built on the window's thread.
			if (InvokeRequired)
			{
				this.InvokeIfNeeded<WOEntreeCapteur>(AjouteCapteurMenuAppareil, _entree);
				return;
			}
			POAction<POTSMenuItemEntreeCapteur> t_actionAjouteEntreeAppareilMenu = delegate(POTSMenuItemEntreeCapteur _item)
			{
				m_TSMMaterielItem.DropDownItems.Add(_item);
			};

			// The factory's sub-items for this input's name; an input with none gets no menu
			// entry.
			List<POTSMenuItemEntreeCapteur> t_listeMenuItem = POFabricationAppareilControl.GetMenuItemEntree(_entree.NomEntree);
			if (t_listeMenuItem == null || t_listeMenuItem.Count == 0)
				return;
			POTSMenuItemEntreeCapteur t_menuItemEntree = null;
            // A single-input sensor is labelled "<sensor> sur <connection>". A sensor with several
            // inputs also shows the input's range as "calibre"; its precision is set to 0 while
            // the label is built, so the range shows no decimals, then restored.
            if (_entree.Capteur.Entrees.Length == 1)
            {
                t_menuItemEntree = new POTSMenuItemEntreeCapteur(_entree.Capteur.NomCapteur + " sur " + _entree.Capteur.NomConnexion, _entree, new List<POTSMenuItemEntreeCapteur>(t_listeMenuItem).ToArray());
            }
            else
            {
                int t_precision = _entree.Grandeur.Precision;
                _entree.Grandeur.Precision = 0;
                t_menuItemEntree = new POTSMenuItemEntreeCapteur(_entree.Capteur.NomCapteur + "( calibre " + _entree.Grandeur.RetourneValeurUniteString(_entree.ValeurHaute) + " ) sur " + _entree.Capteur.NomConnexion, _entree, new List<POTSMenuItemEntreeCapteur>(t_listeMenuItem).ToArray());
                _entree.Grandeur.Precision = t_precision;
            }
			this.InvokeIfNeeded(t_actionAjouteEntreeAppareilMenu, t_menuItemEntree);
		}

        /// <summary>
        /// Removes every hardware-menu entry bound to any input of the removed sensor, comparing
        /// each entry's input with the sensor's.
        /// </summary>
        private void RetireCapteurMenuAppareil(object _sender, WOEventCapteurArgs _args)
          {
            POAction<POTSMenuItemEntreeCapteur> t_actionRetireEntreeAppareilMenu = delegate(POTSMenuItemEntreeCapteur _item)
            {
                m_TSMMaterielItem.DropDownItems.Remove(_item);
            };

            for (int t_i = 0; t_i < _args.m_Capteur.Entrees.Length; t_i++)
            {
                for (int t_j = 0; t_j < m_TSMMaterielItem.DropDownItems.Count; t_j++)
                {
                    POTSMenuItemEntreeCapteur t_item = m_TSMMaterielItem.DropDownItems[t_j] as POTSMenuItemEntreeCapteur;
                    if (t_item != null && t_item.Entree == _args.m_Capteur.Entrees[t_i])
                        this.InvokeIfNeeded(t_actionRetireEntreeAppareilMenu, t_item);
                }
            }
        }

        public void EventPreferences(object _sender, System.EventArgs _args)
        {
            PODlgPreference preferences = new PODlgPreference();
            preferences.ShowDialog();
        }

        /// <summary>
        /// The sender tells the target. The clipboard copy returns at once; the other three launch
        /// the program path stored in the preferences with a temporary copy of the data, and an
        /// empty path does nothing. The path is quoted so one with spaces stays a single argument;
        /// a launch failure shows a warning pointing to the preferences.
        /// </summary>
        public void EventExport(object _sender, System.EventArgs _args)
        {
            string t_software = "";

            if (_sender == m_TSMExporterPressePapier)
            {
                m_Document.CopieDonneesPressePapier();
                return;
            }
            else if (_sender == m_TSMExportRegressi)
            {
                t_software = Settings.Default.EXPORT_Regressi;
            }
            else if (_sender == m_TSMExportOO)
            {
                t_software = Settings.Default.EXPORT_OpenOffice;
            }
            else if (_sender == m_TSMExportExcel)
            {
                t_software = Settings.Default.EXPORT_Excel;
            }
            else
            {
                return;
            }

            if (t_software != "")
            {
                string t_path = m_Document.CopieDonneesFichierTemporaire();
                Process process = new Process();
                try
                {
                    process.StartInfo = new ProcessStartInfo(t_software, "\"" + t_path + "\"");
                    process.Start();
                }
                catch (Exception)
                {
                    MessageBox.Show("Une erreur est survenue au lancement de l'application\nVérifier que le chemin est valide dans les préférences de l'application",
                    "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Fetches data from the device on demand, with the same save question and fresh document
        /// as EventDonneesDisponibles; a null list means there is nothing to import and nothing
        /// else happens.
        /// </summary>
        private void EventImporterDonneesAppareil(object _sender, EventArgs _args)
        {
            List<BraveRen.WODonneesImport> t_listeDonnees = m_AppareilControl.Appareil.ImporterDonnees();
            if (t_listeDonnees == null)
                return;

            if (m_Document.Modifie)
            {
                DialogResult t_résultat = MessageBox.Show("Sauvegarder les modifications en cours ?", "Nouveau", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (t_résultat == DialogResult.Cancel)
                    return;
                if (t_résultat == DialogResult.Yes && !EnregistreDonnees(false))
                    return;
                m_Document.Modifie = false;
                // on ferme tout pour éviter d'avoir des données de ce fichier dans le nouveau
                EventNouveauFichier(this, null);
            }

            m_Document.ImporterDonnees(t_listeDonnees);

            if(MessageBox.Show("Supprimer les données contenues dans la station ?", "Supprimer", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                if(m_AppareilControl.Appareil != null)
                    m_AppareilControl.Appareil.EffacerDonnees();
        }

        /// <summary>
        /// Saisie de la clé de license
        /// </summary>
		private void EventLicence(object sender, EventArgs e)
		{
			#region Vérification de la clé de registre
			
			string t_phraseSecreteTelrivo = "<licence-passphrase>";

			// The stored key is loaded and checked again, so an already valid key only brings a
			// message.
			POLicenceCode t_key = new POLicenceCode();
			t_key.LoadUserKey();
			m_LicencePresente = t_key.IsUserKeyValid(t_phraseSecreteTelrivo);
            if (!m_LicencePresente)
            {
                PODlgEntreCleLicence t_dlg = new PODlgEntreCleLicence();
                if (t_dlg.ShowDialog() == DialogResult.OK)
                {
                    // The entered key is set and checked; a valid one is saved, and when saving
                    // fails the licence counts as absent again. Device detection is hooked only in
                    // EventLoad, so it is not started here.
                    t_key.SetUserKey(t_dlg.Cle);
                    m_LicencePresente = t_key.IsUserKeyValid(t_phraseSecreteTelrivo);
                    if (m_LicencePresente)
                    {
                        // On sauvegarde la clé
                        if (t_key.SaveUserKey())
                            MessageBox.Show("Enregistrement réussi, merci.", "Information", MessageBoxButtons.OK);
                        else
                            m_LicencePresente = false;
                    }
                    else
                        MessageBox.Show("Clé invalide. Merci de contacter Telrivo pour obtenir une clé valide.", "Information", MessageBoxButtons.OK);
                }
            }
            else
                MessageBox.Show("Version complète déjà activée.", "Information", MessageBoxButtons.OK);

			#endregion
		}

		/// <summary>
		/// Retourne le numéro de version Majeure.Mineure.Build uniquement
		/// </summary>
		/// <returns></returns>
		public string numeroVersion()
		{
			string t_numeroVersion = "";
			string[] t_numero = new string[4];
			t_numero = Application.ProductVersion.Split('.');
			t_numeroVersion = t_numero[0] + '.' + t_numero[1] + '.' + t_numero[2];
			return t_numeroVersion;
		}
        
		private void EventAPropos(object sender, EventArgs e)
		{
			// The about box is told the licence state and the short version.
			PODlgAPropos t_APropos = new PODlgAPropos(m_LicencePresente, numeroVersion());
			t_APropos.ShowDialog();
		}

        /// <summary>
        /// Menu paste: the same clipboard check and paste as Ctrl+V in OnKeyDown.
        /// </summary>
        private void EventCollerImage(object sender, EventArgs e)
        {
            if (Clipboard.ContainsImage()) 
            { 
                AjouteImageDepuisPressePapiers();
            }
            else
            {
                MessageBox.Show("Il n'y a rien à coller !", "Information", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so Ctrl+V reaches this override before the focused
        /// control; base.OnKeyDown keeps the normal key handling afterwards.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Colle une image de fond depuis le presse-papier
            if ((e.KeyCode == Keys.V) && (e.Modifiers == Keys.Control))
            {
                if (Clipboard.ContainsImage())
                { 
                    AjouteImageDepuisPressePapiers();
                }
                else
                {
                    MessageBox.Show("Il n'y a rien à coller !", "Information", MessageBoxButtons.OK);
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// A move of the main split resets the selected tab's splitters to their default fractions
        /// instead of its stored ratios.
        /// </summary>
        private void EventSplitPanelChange(object _sender, SplitterEventArgs _args)
        {
            RedimensionneVuesDansOngletAuxPositionsParDefaut();
            // La barre de split doit être de 5 de large, la remettre gère bien le placement et redimensionnement des onglets 
            // malgrè une largeur déjà attribuée
            m_SplitPrincipal.SplitterWidth = 5;
        }

		/// <summary>
		/// A splitter inside a tab was moved: its ratios are recomputed unless the move comes from
		/// the window's own ratio placement.
		/// </summary>
		private void EventSplitterOngletMoved(object sender, SplitterEventArgs e)
		{
			if (!m_PlacementParRatios)
				CalculeRatiosSplitters(m_TabGraphes.SelectedIndex);
		}

        /// <summary>
        /// Permet d'effacer et créer les vues d'un onglet existant
        /// </summary>
        private void DisposeVuesOnglet(TabPage _onglet, int _indexOnglet, int _disposition, bool _ouvertureFichier)
        {
            // Rebuilds one tab with the given layout. The tab is emptied and its displayed graphs
            // are taken out of m_Document.Vues; on opening they are added back by
            // AjouteGrapheAfficheAuControle, so each stays listed once, and otherwise they are
            // dropped and replaced by new empty graphs.
            _onglet.Controls.Clear();
            List<POGrapheAffiche> t_graphesAffiche = new List<POGrapheAffiche>();
            t_graphesAffiche = RecupereGraphesAffiche(_indexOnglet);
            foreach (POGrapheAffiche t_grapheRetire in t_graphesAffiche)
            {
                m_Document.Vues.Remove(t_grapheRetire);
            }

            POOngletParametres t_ongletParam = m_Document.ParametresOnglets[_indexOnglet];
            // The layout is stored before the counts below, which depend on it.
            t_ongletParam.DispositionVuesOnglet = _disposition;
            // On opening a file, the ratios read from it stand over the layout's defaults set below.
            double[] t_ratiosLus = (double[])t_ongletParam.SplittersRatios.Clone();

            // Calcul du nombre de vues à afficher et de splitters
            if (_ouvertureFichier)
            {
                /// 0 Correspond à l'onglet principal (première acquisition)
                if (_indexOnglet == 0)
                {
                    // Tab 0 holds the acquisition view in one of the layout's places, so it gets
                    // one displayed graph fewer than another tab. Example: E_4_2V2H means four
                    // views and three splitters, so tab 0 has 3 displayed graphs and another tab
                    // 4.
                    switch (_disposition)
                    {
                        case (int)POEnumDispositionGraphes.E_Simple:
                            t_ongletParam.NbGraphesAffiche = 0;
                            t_ongletParam.NbSplitters = 0;
                            break;
                        case (int)POEnumDispositionGraphes.E_2VDroite:
                        case (int)POEnumDispositionGraphes.E_2HBas:
                            t_ongletParam.NbGraphesAffiche = 1;
                            t_ongletParam.NbSplitters = 1;
                            break;
                        case (int)POEnumDispositionGraphes.E_3VDroite:
                        case (int)POEnumDispositionGraphes.E_3HBas:
                        case (int)POEnumDispositionGraphes.E_4_2V1HGauche:
                        case (int)POEnumDispositionGraphes.E_4_2V1HDroite:
                            t_ongletParam.NbGraphesAffiche = 2;
                            t_ongletParam.NbSplitters = 2;
                            break;
                        case (int)POEnumDispositionGraphes.E_4_2V2H:
                        case (int)POEnumDispositionGraphes.E_5_4H1V:
                        case (int)POEnumDispositionGraphes.E_5_4V1HBas:
                            t_ongletParam.NbGraphesAffiche = 3;
                            t_ongletParam.NbSplitters = 3;
                            break;
                    }
                }
                /// Sinon, toutes les acquisitions sont affichées dans l'onglet situé à gauche (onglet 0)
                else
                {
                    switch (_disposition)
                    {
                        case (int)POEnumDispositionGraphes.E_Simple:
                            t_ongletParam.NbGraphesAffiche = 1;
                            t_ongletParam.NbSplitters = 0;
                            break;
                        case (int)POEnumDispositionGraphes.E_2VDroite:
                        case (int)POEnumDispositionGraphes.E_2HBas:
                            t_ongletParam.NbGraphesAffiche = 2;
                            t_ongletParam.NbSplitters = 1;
                            break;
                        case (int)POEnumDispositionGraphes.E_3VDroite:
                        case (int)POEnumDispositionGraphes.E_3HBas:
                        case (int)POEnumDispositionGraphes.E_4_2V1HGauche:
                        case (int)POEnumDispositionGraphes.E_4_2V1HDroite:
                            t_ongletParam.NbGraphesAffiche = 3;
                            t_ongletParam.NbSplitters = 2;
                            break;
                        case (int)POEnumDispositionGraphes.E_4_2V2H:
                        case (int)POEnumDispositionGraphes.E_5_4H1V:
                        case (int)POEnumDispositionGraphes.E_5_4V1HBas:
                            t_ongletParam.NbGraphesAffiche = 4;
                            t_ongletParam.NbSplitters = 3;
                            break;
                    }
                }
            }

            // In each layout the fill view is added first, then each splitter just before the
            // graph it sizes. Docking is laid out from the last-added control back, so a graph
            // takes the edge, its splitter sits beside it and the fill view keeps what remains. On
            // opening, t_graphesAffiche must hold as many graphs as the layout uses, or indexing
            // it throws.
            POGrapheAffiche t_grapheAffiche = null;
            switch (_disposition)
            {
                case (int)POEnumDispositionGraphes.E_Simple:
                    t_ongletParam.NbSplitters = 0;
                    // Tab 0 shows the acquisition view alone; any other tab shows one displayed
                    // graph filling it.
                    if (_indexOnglet == 0)
                    {
                        m_VueAcquisition.Dock = DockStyle.Fill;
                        _onglet.Controls.Add(m_VueAcquisition);
                    }
                    else
                    {
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                    }
                    break;
                /// 2 vues
                case (int)POEnumDispositionGraphes.E_2VDroite:
                    // Two views split left and right, with the default ratio 0.5 for the
                    // right-docked graph.
                    t_ongletParam.NbSplitters = 1;
                    if (_indexOnglet == 0)
                    {
                        m_VueAcquisition.Dock = DockStyle.Fill;
                        _onglet.Controls.Add(m_VueAcquisition);
                        t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Right);
                        t_ongletParam.SplittersRatios[0] = 0.5;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Right, t_grapheAffiche, _indexOnglet);
                    }
                    else
                    {
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Right);
                        t_ongletParam.SplittersRatios[0] = 0.5;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Right, t_grapheAffiche, _indexOnglet);
                    }
                    break;
                case (int)POEnumDispositionGraphes.E_2HBas:
                    // Same as E_2VDroite, split top and bottom.
                    t_ongletParam.NbSplitters = 1;
                    if (_indexOnglet == 0)
                    {
                        m_VueAcquisition.Dock = DockStyle.Fill;
                        _onglet.Controls.Add(m_VueAcquisition);
                        t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[0] = 0.5;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                    }
                    else
                    {
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[0] = 0.5;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                    }
                    break;
                /// 3 vues
                case (int)POEnumDispositionGraphes.E_3VDroite:
                    // Two right-docked graphs at 0.33 each. Example: page 600 wide gives 198 per
                    // graph, and the fill view keeps about 204 less the splitter widths.
                    t_ongletParam.NbSplitters = 2;
                    if (_indexOnglet == 0)
                    {
                        m_VueAcquisition.Dock = DockStyle.Fill;
                        _onglet.Controls.Add(m_VueAcquisition);
                        t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Right);
                        t_ongletParam.SplittersRatios[0] = 0.33;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Right, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[1] = AjouteSplitter(_onglet, DockStyle.Right);
                        t_ongletParam.SplittersRatios[1] = 0.33;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Right, t_grapheAffiche, _indexOnglet);
                    }
                    else
                    {
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Right);
                        t_ongletParam.SplittersRatios[0] = 0.33;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Right, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[1] = AjouteSplitter(_onglet, DockStyle.Right);
                        t_ongletParam.SplittersRatios[1] = 0.33;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[2];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[2] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Right, t_grapheAffiche, _indexOnglet);
                    }
                    
                    break;
                case (int)POEnumDispositionGraphes.E_3HBas:
                    // Same as E_3VDroite with bottom-docked graphs, each at 0.33 of the height.
                    t_ongletParam.NbSplitters = 2;
                    if (_indexOnglet == 0)
                    {
                        m_VueAcquisition.Dock = DockStyle.Fill;
                        _onglet.Controls.Add(m_VueAcquisition);
                        t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[0] = 0.33;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[1] = AjouteSplitter(_onglet, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[1] = 0.33;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                    }
                    else
                    {
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[0] = 0.33;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[1] = AjouteSplitter(_onglet, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[1] = 0.33;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[2];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[2] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                    }
                    
                    break;
                /// 4 vues
                case (int)POEnumDispositionGraphes.E_4_2V2H:
                    // Two columns: t_panel1 fills the left, t_panel2 is docked right and sized by
                    // splitter 0; each column has its own bottom splitter, so four views in a 2 ×
                    // 2 grid.
                    t_ongletParam.NbSplitters = 3;
                    Panel t_panel1 = new Panel();
                    t_panel1.Dock = DockStyle.Fill;
                    _onglet.Controls.Add(t_panel1);
                    t_ongletParam.Panel1 = t_panel1;
                    t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Right);
                    t_ongletParam.SplittersRatios[0] = 0.5;
                    Panel t_panel2 = new Panel();
                    t_panel2.Dock = DockStyle.Right;
                    // Half the page is only a start; the ratio placement at the end sets the real
                    // width.
                    t_panel2.Width = _onglet.Width / 2;
                    _onglet.Controls.Add(t_panel2);
                    t_ongletParam.Panel2 = t_panel2;
                    if (_indexOnglet == 0)
                    {
                        m_VueAcquisition.Dock = DockStyle.Fill;
                        t_panel1.Controls.Add(m_VueAcquisition);
                        t_ongletParam.Splitters[1] = AjouteSplitter(t_panel1, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[1] = 0.5;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(t_panel1, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(t_panel2, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[2] = AjouteSplitter(t_panel2, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[2] = 0.5;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[2];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[2] = AjouteGrapheAfficheAuControle(t_panel2, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                    }
                    else
                    {
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(t_panel1, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[1] = AjouteSplitter(t_panel1, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[1] = 0.5;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(t_panel1, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[2];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[2] = AjouteGrapheAfficheAuControle(t_panel2, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[2] = AjouteSplitter(t_panel2, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[2] = 0.5;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[3];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[3] = AjouteGrapheAfficheAuControle(t_panel2, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                    }
                    break;
                case (int)POEnumDispositionGraphes.E_4_2V1HGauche:
                    // Left column holds one view; the right column is split by a bottom splitter
                    // into two.
                    t_ongletParam.NbSplitters = 2;
                    Panel t_panel5 = new Panel();
                    t_panel5.Dock = DockStyle.Fill;
                    _onglet.Controls.Add(t_panel5);
                    t_ongletParam.Panel1 = t_panel5;
                    t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Right);
                    t_ongletParam.SplittersRatios[0] = 0.5;
                    Panel t_panel6 = new Panel();
                    t_panel6.Dock = DockStyle.Right;
                    t_panel6.Width = _onglet.Width / 2;
                    _onglet.Controls.Add(t_panel6);
                    t_ongletParam.Panel2 = t_panel6;
                    if (_indexOnglet == 0)
                    {
                        m_VueAcquisition.Dock = DockStyle.Fill;
                        t_panel5.Controls.Add(m_VueAcquisition);
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(t_panel6, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[1] = AjouteSplitter(t_panel6, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[1] = 0.5;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(t_panel6, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                    }
                    else
                    {
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(t_panel5, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(t_panel6, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[1] = AjouteSplitter(t_panel6, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[1] = 0.5;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[2];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[2] = AjouteGrapheAfficheAuControle(t_panel6, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                    }
                    break;
                case (int)POEnumDispositionGraphes.E_4_2V1HDroite:
                    // Left column split into two by a bottom splitter; the right column holds one
                    // view.
                    t_ongletParam.NbSplitters = 2;
                    Panel t_panel7 = new Panel();
                    t_panel7.Dock = DockStyle.Fill;
                    _onglet.Controls.Add(t_panel7);
                    t_ongletParam.Panel1 = t_panel7;
                    t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Right);
                    t_ongletParam.SplittersRatios[0] = 0.5;
                    Panel t_panel8 = new Panel();
                    t_panel8.Dock = DockStyle.Right;
                    t_panel8.Width = _onglet.Width / 2;
                    _onglet.Controls.Add(t_panel8);
                    t_ongletParam.Panel2 = t_panel8;
                    if (_indexOnglet == 0)
                    {
                        m_VueAcquisition.Dock = DockStyle.Fill;
                        t_panel7.Controls.Add(m_VueAcquisition);
                        t_ongletParam.Splitters[1] = AjouteSplitter(t_panel7, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[1] = 0.5;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(t_panel7, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(t_panel8, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                    }
                    else
                    {
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(t_panel7, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[1] = AjouteSplitter(t_panel7, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[1] = 0.5;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(t_panel7, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[2];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[2] = AjouteGrapheAfficheAuControle(t_panel8, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                    }
                    break;
                /// 5 vues
                case (int)POEnumDispositionGraphes.E_5_4H1V:
                    // Views stacked top to bottom: three bottom-docked graphs at a quarter of the
                    // height each, the fill view above them.
                    t_ongletParam.NbSplitters = 3;
                    if (_indexOnglet == 0)
                    {
                        m_VueAcquisition.Dock = DockStyle.Fill;
                        _onglet.Controls.Add(m_VueAcquisition);
                        t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[0] = 0.25;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[1] = AjouteSplitter(_onglet, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[1] = 0.25;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[2] = AjouteSplitter(_onglet, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[2] = 0.25;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[2];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[2] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                    }
                    else
                    {
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[0] = 0.25;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[1] = AjouteSplitter(_onglet, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[1] = 0.25;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[2];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[2] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[2] = AjouteSplitter(_onglet, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[2] = 0.25;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[3];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[3] = AjouteGrapheAfficheAuControle(_onglet, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                    }
                    
                    break;
                case (int)POEnumDispositionGraphes.E_5_4V1HBas:
                    // Left column holds three stacked views with two bottom splitters at 0.33
                    // each; the right column holds one view.
                    t_ongletParam.NbSplitters = 3;
                    Panel t_panel9 = new Panel();
                    t_panel9.Dock = DockStyle.Fill;
                    _onglet.Controls.Add(t_panel9);
                    t_ongletParam.Panel1 = t_panel9;
                    t_ongletParam.Splitters[0] = AjouteSplitter(_onglet, DockStyle.Right);
                    t_ongletParam.SplittersRatios[0] = 0.5;
                    Panel t_panel10 = new Panel();
                    t_panel10.Dock = DockStyle.Right;
                    t_panel10.Width = _onglet.Width / 2;
                    _onglet.Controls.Add(t_panel10);
                    t_ongletParam.Panel2 = t_panel10;
                    if (_indexOnglet == 0)
                    {
                        m_VueAcquisition.Dock = DockStyle.Fill;
                        t_panel9.Controls.Add(m_VueAcquisition);
                        t_ongletParam.Splitters[1] = AjouteSplitter(t_panel9, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[1] = 0.33;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(t_panel9, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[2] = AjouteSplitter(t_panel9, DockStyle.Bottom);
                       t_ongletParam.SplittersRatios[2] = 0.33;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(t_panel9, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[2];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[2] = AjouteGrapheAfficheAuControle(t_panel10, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                    }
                    else
                    {
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[0];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[0] = AjouteGrapheAfficheAuControle(t_panel9, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[1] = AjouteSplitter(t_panel9, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[1] = 0.33;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[1];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[1] = AjouteGrapheAfficheAuControle(t_panel9, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        t_ongletParam.Splitters[2] = AjouteSplitter(t_panel9, DockStyle.Bottom);
                        t_ongletParam.SplittersRatios[2] = 0.33;
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[2];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[2] = AjouteGrapheAfficheAuControle(t_panel9, DockStyle.Bottom, t_grapheAffiche, _indexOnglet);
                        if (_ouvertureFichier)
                            t_grapheAffiche = t_graphesAffiche[3];
                        else
                            t_grapheAffiche = null;
                        t_ongletParam.GraphesAffiche[3] = AjouteGrapheAfficheAuControle(t_panel10, DockStyle.Fill, t_grapheAffiche, _indexOnglet);
                    }
                    break;
            }
			// The splitters are placed at their ratios, before they are hooked (their handler reads
			// the ratios back from the splitters). Twice: a splitter gives its graph no more than
			// the other graphs leave, and these start at their designed 656 x 415.
			if (_ouvertureFichier)
				t_ongletParam.SplittersRatios = t_ratiosLus;
			RedimensionneVuesDansOngletsAvecRatios(_indexOnglet);
			RedimensionneVuesDansOngletsAvecRatios(_indexOnglet);
			for (int t_i = 0; t_i < t_ongletParam.NbSplitters; t_i++)
			{
				t_ongletParam.Splitters[t_i].SplitterMoved += new SplitterEventHandler(EventSplitterOngletMoved);
			}
        }

		/// <summary>
		/// Ratios are stored as the fraction of the tab taken by the graph the splitter sizes (its
		/// SplitPosition), so that RedimensionneVuesDansOngletsAvecRatios can multiply them back by
		/// the current size. Example: tab width 600 and a Right splitter sizing a graph 202 wide
		/// give 202 / 600 = 0.337; two Right splitters each size their own graph.
		/// </summary>
		private void CalculeRatiosSplitters(int _indexOnglet)
		{
			POOngletParametres t_ongletParam = m_Document.ParametresOnglets[_indexOnglet];
			TabPage t_tabPage = m_TabGraphes.SelectedTab;
			for (int t_i = 0; t_i < t_ongletParam.NbSplitters; t_i++)
			{
				Splitter t_splitter = t_ongletParam.Splitters[t_i];
				// A left or right splitter is measured against the page width, any other against
				// its height. Example: page 400 high and a bottom splitter at 100 give 0.25.
				if (t_splitter.Dock == DockStyle.Right || t_splitter.Dock == DockStyle.Left)
					t_ongletParam.SplittersRatios[t_i] = (double)t_splitter.SplitPosition / (double)t_tabPage.Width;
				else
					t_ongletParam.SplittersRatios[t_i] = (double)t_splitter.SplitPosition / (double)t_tabPage.Height;
			}
		}

        /// <summary>
        /// The graphs keep the order of m_Document.Vues, so on opening graph i goes to place i of
        /// the layout.
        /// </summary>
        private List<POGrapheAffiche> RecupereGraphesAffiche(int _indexOnglet)
        {
            List<POGrapheAffiche> t_grapheAfficheOnglet = new List<POGrapheAffiche>();
            foreach (POInterfaceAffichageDonnees t_vue in m_Document.Vues)
            {
                if (t_vue is POGrapheAffiche)
                {
                    POGrapheAffiche t_graphe = t_vue as POGrapheAffiche;
                    if (t_graphe.Parametres.IndexOnglet == _indexOnglet)
                        t_grapheAfficheOnglet.Add(t_graphe);
                }
            }
            return t_grapheAfficheOnglet;
        }

        private void EventBtnTempsClick(object _sender, EventArgs _args)
        {
            // The dialog comes from the device control, preloaded with the document's time
            // parameters.
            PODlgParametresTemps t_params = m_AppareilControl.ObtientBoiteParametresAcquisitionTemporelle(m_Document.TempsParametres);

            if (t_params.ShowDialog() == DialogResult.OK)
            {
                m_Document.TempsParametres = t_params.TpsParametres;
                // On OK the parameters and their quantity go to the first time series found from
                // the end, every view is told that series changed, and the loop stops there.
                for (int t_i = m_Document.Series.Count - 1; t_i > -1; t_i--)
                {
                    if (m_Document.Series[t_i] is POSerieTemps)
                    {
                        ((POSerieTemps)m_Document.Series[t_i]).Parametres = t_params.TpsParametres;
                        ((POSerieTemps)m_Document.Series[t_i]).Grandeur = t_params.TpsParametres.Grandeur;
                        for (int t_j = 0; t_j < m_Document.Vues.Count; t_j++)
                            m_Document.Vues[t_j].ParametresSerieModifies(m_Document.Series[t_i]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the selected tab with the chosen layout and new empty graphs; that tab's former
        /// displayed graphs are dropped from the document.
        /// </summary>
        private void EventBtnAjouteVuesClic(object sender, EventArgs e)
        {
			PODlgAjouteVueDansOnglet t_dlg = new PODlgAjouteVueDansOnglet();
			if (t_dlg.ShowDialog() == DialogResult.OK)
			{
				// Ajoute juste les vues vides
				DisposeVuesOnglet(m_TabGraphes.SelectedTab, m_TabGraphes.SelectedIndex, t_dlg.Disposition, false);
			}
        }

        /// <summary>
        /// Starts or stops an acquisition. The button is disabled while the click is handled, so a
        /// second click cannot start another acquisition meanwhile.
        /// </summary>
        private void EventBtnStartClick(object _sender, EventArgs _args)
        {
            m_BtnStart.Enabled = false;
            WOAcquisition t_acquisition = null;
            // A click during an acquisition stops it and returns with the button still disabled;
            // EventEtatAcquisitionModifie enables it again once the acquisition ends.
            if (WOGestionnaireAppareil.Instance.AcquisitionEnCours)
            {
                WOGestionnaireAppareil.Instance.ArreteAcquisition();
                return;
            }
            else
            {
				// A null acquisition from the graph starts nothing, and the button is enabled
				// again below.
				t_acquisition = m_VueAcquisition.PrepareAcquisition();
				if (t_acquisition != null)
				{
                    // If the document refuses the acquisition, the button is enabled again and
                    // nothing else is hooked.
                    if(!m_Document.CommenceAcquisition(t_acquisition, m_VueAcquisition.ObtientListeSeriesAcquisition()))
                    {
                        m_BtnStart.Enabled = true;
                        return;
                    }
                    
					// Abonnement aux messages acquisition en cours, fin
					t_acquisition.EtatModifie += new EventHandler<WOEventEtatAcquisition>(this.EventEtatAcquisitionModifie);

					// Une acquisition temporelle
					if (t_acquisition is WOAcquisitionTemporelle)
					{
						// A timed acquisition reports validation failures here and sends its
						// measurements to the document for display; the method then reaches the
						// end, where the button is enabled again so a second click can reach the
						// stop branch.
						t_acquisition.AcquisitionNonValidee += new EventHandler<WOEventStringArgs>(this.EventAcquisitionNonValidee);
						t_acquisition.AfficheMesures += new EventHandler<WOEventAcquisitionAfficheMesures>(m_Document.EventMetAJourMesures);
						WOGestionnaireAppareil.Instance.ExecuteAcquisition(t_acquisition); 
					}
					// Une acquisition manuelle
					else if (t_acquisition is WOAcquisitionManuelle)
					{
						// A manual acquisition runs in a modal dialog that refreshes the views as
						// measures come in; OK inserts the acquired points, and the acquisition is
						// finished in both cases.
						PODlgAcquisitionManuelle t_dlg = new PODlgAcquisitionManuelle(t_acquisition as WOAcquisitionManuelle, m_Document.SeriesAcquisition);
						t_dlg.MetAJourAffichageAcquisition += new EventHandler(m_Document.MetAJourVuesPourMesures);
						if (t_dlg.ShowDialog() == DialogResult.OK)
						{
							m_Document.InsereAcquisitionManuelle();
						}
                        m_Document.FinAcquisition(t_acquisition);
					}

				}
			}
            m_BtnStart.Enabled = true;
        }
        
        /// <summary>
        /// With a background already set, the button opens the image settings; otherwise it asks
        /// for an image file and sends its path through ImageChargee, after selecting tab 0.
        /// </summary>
        private void EventBtnImageClic(object _sender, EventArgs _args)
        {
            if (m_VueAcquisition.Graphe.ImageFond != null)
            {
                m_VueAcquisition.Graphe.EventMenuOutilsReglageImage(this, new EventArgs());
                return;
            }

            if (m_DlgOuvrirImage.ShowDialog() == DialogResult.OK)
            {
                m_TabGraphes.SelectedIndex = 0;
                if (ImageChargee != null)
                    ImageChargee(this, new WOEventStringArgs(m_DlgOuvrirImage.FileName));

                m_BtnImage.Image = Resources.Btn_ImageReglage;
                m_Document.Modifie = true;
            }
        }

        /// <summary>
        /// Hooked both to background removal and to background change, so the icon always follows
        /// whether the acquisition graph has a background.
        /// </summary>
        private void EventImageFondSupprime(object _sender, EventArgs _args)
        {
            if (m_VueAcquisition.Graphe.ImageFond == null)
                m_BtnImage.Image = Resources.Btn_Image;
            else
                m_BtnImage.Image = Resources.Btn_ImageReglage;
		}

		/// <summary>
		/// Places a displayed graph, new when _grapheAffiche is null, into _control with the given
		/// docking, lists it in m_Document.Vues, records its tab index and marks the document
		/// modified.
		/// </summary>
		private POGrapheAffiche AjouteGrapheAfficheAuControle(Control _control, DockStyle _dock, POGrapheAffiche _grapheAffiche, int _indexOnglet)
		{
            POGrapheAffiche t_grapheAffiche;
            if (_grapheAffiche == null)
                t_grapheAffiche = new POGrapheAffiche(m_Document, _indexOnglet);
            else
                t_grapheAffiche = _grapheAffiche;

			m_Document.Vues.Add(t_grapheAffiche);

			t_grapheAffiche.Parametres.IndexOnglet = _indexOnglet;
			_control.Controls.Add(t_grapheAffiche);
			t_grapheAffiche.Dock = _dock;

			m_Document.Modifie = true;
			return t_grapheAffiche;
		}

		/// <summary>
		/// Adds a dark grey splitter docked to _control with layout suspended; where it lands among
		/// the docked views depends on when it is added (see DisposeVuesOnglet).
		/// </summary>
		private Splitter AjouteSplitter(Control _control, DockStyle _dock)
		{
			SuspendLayout();
			Splitter t_split = new Splitter();
			t_split.BackColor = Color.DarkGray;
			t_split.Dock = _dock;
			t_split.Parent = _control;
			_control.Controls.Add(t_split);
			ResumeLayout(true);
			return t_split;
		}

        /// <summary>
        /// Selecting '+' creates a real tab just before it, holding one new displayed graph with
        /// the single-view layout, and selects it.
        /// </summary>
        private void EventTabNouveauClic(object _sender, TabControlEventArgs _args)
        {
            if (_args.Action == TabControlAction.Selected && _args.TabPageIndex == m_TabGraphes.TabCount - 1)
            {
				// Because Count includes the '+' page, at most five real tabs can exist before this
				// message shows instead, and the last real tab is shown again.
				if (m_TabGraphes.TabPages.Count > 5)
				{
					MessageBox.Show("Nombre maximum d'onglets atteint.", "Attention", MessageBoxButtons.OK);
					// Once the selection of '+' has ended: Mono raises Selected before it hides the
					// page left and shows '+', which would hide the last tab selected here again.
					BeginInvoke((MethodInvoker)delegate { m_TabGraphes.SelectedIndex = m_TabGraphes.TabCount - 2; });
					return;
				}
                SuspendLayout();
                TabPage t_tabPage = new TabPage();
                m_TabGraphes.TabPages.Insert(m_TabGraphes.TabCount - 1, t_tabPage);
				t_tabPage.Paint += new PaintEventHandler(this.EventTabPaint);
				
				// Example: pages [acquisition, +] become [acquisition, new, +]; Count 3 gives
				// NbOnglets 2, and the new graph and its parameters take tab index 1.
				m_Document.NbOnglets = m_TabGraphes.TabPages.Count - 1;
                POGrapheAffiche t_grapheACopier = AjouteGrapheAfficheAuControle(t_tabPage, DockStyle.Fill, null, m_Document.NbOnglets - 1);

                POOngletParametres t_nouveauParamOnglet = new POOngletParametres();
				t_nouveauParamOnglet.DispositionVuesOnglet = (int)POEnumDispositionGraphes.E_Simple;
                t_tabPage.Text = t_grapheACopier.Nom;
                t_nouveauParamOnglet.Nom = t_grapheACopier.Nom;
                // The new tab's parameters take its slot; the tab and its parameters carry the
                // graph's name.
                m_Document.ParametresOnglets[m_Document.NbOnglets-1] = t_nouveauParamOnglet;

                ResumeLayout(true);

                m_TabGraphes.SelectedTab = t_tabPage;

            }
        }

		private void EventTabPaint(object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// After confirmation, each top-level view of the tab is removed from the document, the
		/// page is removed, and the parameters of every later tab move down one slot. Example: 4
		/// real tabs plus '+', removing index 1: Count becomes 4, slots 2 and 3 move to 1 and 2,
		/// NbOnglets becomes 3.
		/// </summary>
		private void EventTabDemandeSuppression(object _sender, TabControlEventArgs _args)
		{
			if (MessageBox.Show("Supprimer l'onglet " + _args.TabPage.Text + "?", "Suppression", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
				return;

			int t_indexDebut = _args.TabPageIndex;
			// Recopie des paramètres de l'onglet suivant

            foreach (Control t_control in _args.TabPage.Controls)
            {
                if (t_control is POInterfaceAffichageDonnees)
                {
                    m_Document.SupprimerVue(t_control as POInterfaceAffichageDonnees);
                }
            }

			m_TabGraphes.TabPages.RemoveAt(_args.TabPageIndex);
			for (int t_i = t_indexDebut; t_i < m_TabGraphes.TabPages.Count - 1; t_i++)
			{
				m_Document.ParametresOnglets[t_i] = m_Document.ParametresOnglets[t_i + 1];
			}
			m_Document.NbOnglets = m_TabGraphes.TabPages.Count - 1;
		}

		/// <summary>
		/// Keeps the save button and the four save menu items in step with the document's modified
		/// flag.
		/// </summary>
		private void EventDocumentModifie(object _sender, EventArgs _e)
		{
			if (m_Document.Modifie)
			{
				m_BtnSauver.Enabled = true;
                m_TSMEnregistrerItem.Enabled = true;
                m_TSMEnregistrerTPItem.Enabled = true;

                m_TSMEnregistrerSousItem.Enabled = true;
                m_TSMEnregistrerTPSousItem.Enabled = true;
            }
			else
			{
				m_BtnSauver.Enabled = false;
                m_TSMEnregistrerItem.Enabled = false;
                m_TSMEnregistrerTPSousItem.Enabled = false;
                m_TSMEnregistrerTPItem.Enabled = false;

                m_TSMEnregistrerSousItem.Enabled = false;
            }
        }

        /// <summary>
        /// Follows the state of an acquisition; changes to controls go through InvokeIfNeeded, as
        /// the state can change on another thread.
        /// </summary>
        private void EventEtatAcquisitionModifie(object _sender, WOEventEtatAcquisition _args)
        {
			// Arrêt du chronomètre
			if (_args.NouvelEtat == E_EtatAcquisition.Interrompue && _sender is WOAcquisitionTemporelle)
			{
				m_Chronometre.Stop();
			}

			// Changement de l'image du bouton de démarrage d'acquisition
			if (_args.NouvelEtat == E_EtatAcquisition.EnCours)
			{
				POAction t_debutAcquisition = delegate
				{
					m_BtnStart.Image = Resources.Btn_Stop;
					m_AideBtn.SetToolTip(m_BtnStart, "Arrêter l'acquisition");
				};
				m_BtnStart.InvokeIfNeeded(t_debutAcquisition);

				if (_sender is WOAcquisitionTemporelle)
				{
					// A looped acquisition also shows the chronometer, whatever its interval.
					WOAcquisitionTemporelle t_acquisition = _sender as WOAcquisitionTemporelle;
					// Au delà d'une seconde d'intervalle on affiche le chrono
					if (t_acquisition.IntervalleMesure > 1000000 || t_acquisition.AcquisitionEnBoucle)
					{
						POAction t_debutChrono = delegate
						{
							m_Chronometre.Start();
						};
						m_Chronometre.InvokeIfNeeded(t_debutChrono);
					}
				}
			}

			// Mise à jour du currentValue des séries et des valeurs mini et maxi
			if (_args.NouvelEtat == E_EtatAcquisition.Validee && _sender is WOAcquisitionTemporelle)
			{
				// Once a timed acquisition is validated, the document updates its time series from
				// it.
				m_Document.MetAJourSerieTemps(_sender as WOAcquisitionTemporelle);
			}

			// Fin de l'acquisition
			if (_args.NouvelEtat == E_EtatAcquisition.Interrompue || _args.NouvelEtat == E_EtatAcquisition.Finie)
			{
				// Only timed acquisitions are finished here; a manual one is finished in
				// EventBtnStartClick. In every ending the button returns to its start image and is
				// enabled again.
				if (_sender is WOAcquisitionTemporelle)
				{
					// Supprime les séries d'acquisition et remet le voyant symbolisant leur utilisation à Absent
					m_Document.FinAcquisition(_sender as WOAcquisition);

					m_Chronometre.Stop();
				}

				POAction t_finAcquisition = delegate
				{
					m_BtnStart.Image = Resources.Btn_Start;
					m_AideBtn.SetToolTip(m_BtnStart, "Démarrer l'acquisition");
                    m_BtnStart.Enabled = true;
				};
				m_BtnStart.InvokeIfNeeded(t_finAcquisition);
			}
		}

		/// <summary>
		/// A timed acquisition that fails validation shows its message and is finished in the
		/// document.
		/// </summary>
		private void EventAcquisitionNonValidee(object _sender, WOEventStringArgs _args)
		{
			MessageBox.Show(_args.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
			m_Document.FinAcquisition(_sender as WOAcquisition);
		}
		#endregion

		private void EventTabChangeNomOnglet(object sender, TabControlEventArgs _e)
		{
			// The dialog starts from the page's Name; on OK the new name goes to the tab title and
			// the tab's stored parameters.
			PODlgChangeNomOnglet t_dlg = new PODlgChangeNomOnglet();
			t_dlg.NomOnglet = m_TabGraphes.TabPages[_e.TabPageIndex].Name;
			if (t_dlg.ShowDialog() == DialogResult.OK)
			{
				m_TabGraphes.TabPages[_e.TabPageIndex].Text = t_dlg.NomOnglet;
                m_Document.ParametresOnglets[_e.TabPageIndex].Nom = t_dlg.NomOnglet;
			}
		}

        private void m_ImageModLight_Click(object sender, EventArgs e)
        {
            // In light mode the visible light image gives access to the licence entry.
            EventLicence(this, new EventArgs());
        }

        private void m_TabGraphes_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
		#endregion
	}
}
