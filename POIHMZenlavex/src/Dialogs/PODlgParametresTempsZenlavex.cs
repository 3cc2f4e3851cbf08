/*
 * Edits a time-acquisition parameter set in a modal dialog: total duration, point count, interval
 * between points, loop mode and an optional trigger on a threshold or edge input of the connected
 * device. The constructor copies the stored values, and EventLoad fills the boxes and the trigger
 * lists. Each of the three timing TextChanged handlers parses its box, marks itself as the last
 * edit and calls CalculeParametresPrincipaux. That method derives the other timing values in
 * nanoseconds, colors the boxes and writes the results back, while m_MAJValeursEnCours blocks the
 * handlers it fires again. EventBtnOKClick checks the trigger choices and the 1 µs floor, then
 * writes everything into m_TpsParametres.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using POIHMBaseAppareil;
using POIHMBaseAppareil.Dialog;
using POParametres;
using BraveRen;

namespace POIHMZenlavex.Dialogs
{
    public class PODlgParametresTempsZenlavex : PODlgParametresTemps
    {
        /// <summary>
        /// EventSynchroClic toggles this flag and uses it to pick the collapsed or expanded layout.
        /// The constructor picks the first layout from TypeSynchro and leaves this flag as it is.
        /// </summary>
        private bool m_SynchroVisible = false;

        /// <summary>
        /// Each timing TextChanged handler sets this flag and the next two so that only its own is
        /// true. CalculeParametresPrincipaux tests them in this order to choose which value drives
        /// the recalculation, and it does nothing when all three are false.
        /// </summary>
        private bool m_DureeTotaleChangee = false;

        private bool m_NbPointsChanges = false;

        private bool m_IntervalleChange = false;

        private bool m_ValeursCalculables = true;

        /// <summary>
        /// This flag and the next two record whether the typed interval, duration or point count
        /// passed its own input check in CalculeParametresPrincipaux.
        /// </summary>
        private bool m_IntervalleLuConforme = true;

        private bool m_DureeTotaleLueConforme = true;

        private bool m_NbPointsLusConforme = true;

        /// <summary>
        /// This records whether the interval derived in the last recalculation passed its 1000 ns
        /// check. It selects the green or the red display.
        /// </summary>
        private bool m_IntervalleConforme = true;

        /// <summary>
        /// This is set while code writes into a timing box. The TextChanged handler that the write
        /// fires still parses the text, but it does not derive and rewrite the other boxes.
        /// </summary>
        private bool m_MAJValeursEnCours = false;

        /// <summary>
        /// This starts true, so radio CheckedChanged events raised before
        /// SetSynchroButtonsApparence first runs do not write TypeSynchro.
        /// </summary>
        private bool m_InitialisationApparenceSynchroEnCours = true;

        /// <summary>
        /// This is the minimum interval in µs, compared with the typed interval. EventLoad passes
        /// it by ref to the configuration read.
        /// </summary>
        private int m_IntervalleMinimum = 1;

        /// <summary>
        /// This is the loop mode as shown in the check box. EventBtnBoucleClic flips it and
        /// EventBtnOKClick writes it back.
        /// </summary>
        private bool m_AcquisitionBoucle = false;

        /// <summary>
        /// These are the inputs offered for edge triggering, kept in the same order as the items of
        /// comboBoxSynchroFrontEntree.
        /// </summary>
        private List<WOEntreeCapteur> m_EntreesDispoSynchroFont = new List<WOEntreeCapteur>();

        /// <summary>
        /// These are the inputs offered for threshold triggering, kept in the same order as the
        /// items of comboBoxSynchroSeuilEntree.
        /// </summary>
        private List<WOEntreeCapteur> m_EntreesDispoSynchroSeuil = new List<WOEntreeCapteur>();

        private string m_strIntervalleMini = "";

        /// <summary>
        /// This is the last duration read from the box, after m_DureeTemp converts it from the
        /// selected unit. CalculeParametresPrincipaux multiplies it by 1e9 to get ns.
        /// </summary>
        private double m_DureeTotaleLue = 0;

        /// <summary>
        /// This is the total duration in ns that EventBtnOKClick stores.
        /// </summary>
        private double m_DureeTotale = 0;

        /// <summary>
        /// This is the last point count parsed, or -1 when the box is empty or unparsable.
        /// </summary>
        private long m_NbPointsLus = 0;

        /// <summary>
        /// This is the point count that EventBtnOKClick stores. After construction, only the
        /// point-count branch of CalculeParametresPrincipaux updates it.
        /// </summary>
        private double m_NbPoints = 0;

        /// <summary>
        /// This is the interval in ns that EventBtnOKClick checks against 1000 and stores.
        /// </summary>
        private double m_Intervalle = 0;

        /// <summary>
        /// This is the last interval typed, in µs, or -1 when the box is empty or unparsable.
        /// </summary>
        private double m_IntervalleLu = 0;

        /// <summary>
        /// This holds the unit chosen in m_CmbBoxUnite and converts duration values between that
        /// unit and the fundamental one.
        /// </summary>
        private WOGDuree m_DureeTemp = new WOGDuree();

        /// <summary>
        /// The dialog needs a connected device, because EventLoad reads its inputs and
        /// configuration.
        /// </summary>
        public PODlgParametresTempsZenlavex(POTempsParametres _param) : base(_param)
		{
            if (POIHMBaseAppareil.POFabricationAppareilControl.AppareilConnecte == null)
            {
                throw new InvalidOperationException();
            }

			// Each timing value is kept twice. The copy ending in Lu follows the boxes, and the
			// other copy is what EventBtnOKClick writes back.
			m_DureeTotaleLue = m_TpsParametres.DureeTotaleMesures;
			m_DureeTotale = m_TpsParametres.DureeTotaleMesures;

			m_NbPointsLus = m_TpsParametres.NombreMesures;
			m_NbPoints = m_TpsParametres.NombreMesures;

			m_IntervalleLu = m_TpsParametres.IntervalleAcquisition;
			m_Intervalle = m_IntervalleLu;

            m_AcquisitionBoucle = m_TpsParametres.AcquisitionEnBoucle;

			m_DureeTotaleChangee = false;
			m_NbPointsChanges = false;
			m_IntervalleChange = false;

			m_ValeursCalculables = true;
			m_IntervalleLuConforme = true;
			m_DureeTotaleLueConforme = true;
			m_NbPointsLusConforme = true;
			m_IntervalleConforme = true;

			m_InitialisationApparenceSynchroEnCours = true;

			// The controls exist only after this call, so the layout code below must follow it.
			InitializeComponent();

			// The synchro panel is shown at once only when a trigger mode is already set. The
			// sizes match the collapsed and expanded layouts in EventSynchroClic.
			if (m_TpsParametres.TypeSynchro == POParametres.E_TypeSynchro.Aucune)
			{
				m_GrpBoxSynchro.Visible = false;
				buttonOK.Location = new Point(391, 180);
				buttonAnnuler.Location = new Point(285, 180);
				Height = 247;
			}
			else
			{
				m_GrpBoxSynchro.Visible = true;
				buttonOK.Location = new Point(391, 471);
				buttonAnnuler.Location = new Point(285, 471);
				Height = 538;
			}

			// The display unit starts as the unit of the parameter's quantity.
			m_DureeTemp.NomUnite = _param.Grandeur.NomUnite;
			m_DureeTemp.Prefixe = _param.Grandeur.Prefixe;
		}

		/// <summary>
		/// This runs once when the form loads, after the constructor. It fills the boxes, the unit
		/// list and the trigger lists before the user can edit anything.
		/// </summary>
		private void EventLoad(object _sender, EventArgs _e)
		{
			// While this flag is set, the TextChanged handlers fired by the assignments below do
			// not recalculate anything.
			m_MAJValeursEnCours = true;

            // At this point m_AcquisitionBoucle already matches the box, and EventBtnBoucleClic
            // only updates the enabled state because the flag is set.
            m_chkBoucle.Checked = m_AcquisitionBoucle;

			// The point count is written first, so m_NbPointsLus is already set when the duration
			// and interval handlers check that there is more than one point.
			m_TxtBoxNbPoint.Text = m_TpsParametres.NombreMesures.ToString();

			// The duration is stored in ns and shown in seconds, and the interval is stored in ns
			// and shown in µs.
			double dDureeTotale = m_TpsParametres.DureeTotaleMesures / 1000000000.0;
			// ToString uses the current culture, the same one double.Parse reads with in the
			// TextChanged handlers. For example, 2e9 ns is shown as 2.
			m_TxtBoxDureeTotale.Text = dDureeTotale.ToString();

			double dIntervalle = m_TpsParametres.IntervalleAcquisition / 1000.0;
			// For example, a stored interval of 1e7 ns is shown as 10000.
			m_TxtBoxIntervalle.Text = dIntervalle.ToString();
			m_MAJValeursEnCours = false;

			// "ms" is added ahead of the unit symbols of m_DureeTemp.
			// EventUniteSelectedIndexChanged maps "s", "h", "min" and "ms" to a unit and leaves
			// any other symbol without effect.
			m_CmbBoxUnite.Items.Add("ms");
            for (int i = 0; i < m_DureeTemp.SymbolesUnitesAssocies.Count; i++)
            {
                m_CmbBoxUnite.Items.Add(m_DureeTemp.SymbolesUnitesAssocies[i]);
            }

			// Each SelectedItem assignment here raises EventUniteSelectedIndexChanged, which
			// returns at once when the item text equals m_DureeTemp.SymboleUnite.
			if (m_DureeTemp.Prefixe == "m")
			{
				m_CmbBoxUnite.SelectedItem = "ms";
			}
			else
			{
				m_CmbBoxUnite.SelectedItem = m_DureeTemp.SymboleUnite;
			}

			m_CmbBoxUnite.SelectedItem = m_DureeTemp.SymboleUnite;

			// The assignments above may have left red colors from checks made while the guard was
			// set, so all three boxes are shown green afterwards.
			m_TxtBoxDureeTotale.ForeColor = Color.Green;
			m_TxtBoxNbPoint.ForeColor = Color.Green;
			m_TxtBoxIntervalle.ForeColor = Color.Green;

			SetSynchroButtonsApparence();

			string strItem = "";

			// Device inputs feed the threshold list and external inputs feed the edge list. The
			// input currently stored is preselected in whichever list holds it.
			foreach (WOEntreeCapteur eCap in POFabricationAppareilControl.Entrees)
			{
				// The two type tests are separate, and an input of neither type is not listed.
				// Each entry is added to its list together with its combo item, so the indexes
				// stay aligned.
				if (eCap.TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
				{
					strItem = eCap.DenominationEntree + " sur " + eCap.Capteur.NomConnexion + " en " + eCap.Grandeur.SymboleUnite;
					comboBoxSynchroSeuilEntree.Items.Add(strItem);

					m_EntreesDispoSynchroSeuil.Add(eCap);

					if (m_TpsParametres.EntreeSynchro == eCap)
					{
						comboBoxSynchroSeuilEntree.SelectedIndex = comboBoxSynchroSeuilEntree.Items.Count - 1;
					}
				}

				if (eCap.TypeEntree == WOEntreeCapteur.E_TypeEntree.Front)
				{
					strItem = eCap.Capteur.NomCapteur + " sur " + eCap.Capteur.NomConnexion;
					comboBoxSynchroFrontEntree.Items.Add(strItem);

					m_EntreesDispoSynchroFont.Add(eCap);

					if (m_TpsParametres.EntreeSynchro == eCap)
					{
						comboBoxSynchroFrontEntree.SelectedIndex = comboBoxSynchroFrontEntree.Items.Count - 1;
					}
				}
			}

			// Item 0 is "Montant" and item 1 is "Descendant" in both type combos. Both combos are
			// set from the one TypeSeuil value.
			if (m_TpsParametres.TypeSeuil == WOSynchronisation.E_TypeSynchronisation.Montant)
			{
				comboBoxSynchroSeuilType.SelectedIndex = 0;
			}
			else
			{
				comboBoxSynchroSeuilType.SelectedIndex = 1;
			}

			// The threshold is shown in the current culture, and EventBtnOKClick reads it back
			// with double.TryParse.
			textBoxSynchroSeuilSeuil.Text = m_TpsParametres.Seuil.ToString();

			if (m_TpsParametres.TypeSeuil == WOSynchronisation.E_TypeSynchronisation.Montant)
			{
				comboBoxSynchroFrontType.SelectedIndex = 0;
			}
			else
			{
				comboBoxSynchroFrontType.SelectedIndex = 1;
			}

			// A trigger mode is unavailable when it has no input to attach to.
			if (comboBoxSynchroSeuilEntree.Items.Count == 0)
			{
				radioButtonSeuil.Enabled = false;
			}
			else
			{
				radioButtonSeuil.Enabled = true;
			}

			if (comboBoxSynchroFrontEntree.Items.Count == 0)
			{
				radioButtonFront.Enabled = false;
			}
			else
			{
				radioButtonFront.Enabled = true;
			}

			// This uses whichever change flag the last text assignment left set, which is the
			// interval field here.
			CalculeParametresPrincipaux();

			//ICI INTERVALLE MINI
			string teststr = "";
            // This is the optional text of the minimum interval. It replaces the warning label
            // only when the configuration provides one.
            POFabricationAppareilControl.AppareilConnecte.ConfigurationAppareil.GetValeur("Station_intervalle_mini_info",ref teststr);
            // The minimum is read in µs. The interval branch of CalculeParametresPrincipaux
            // compares typed intervals with it.
            POFabricationAppareilControl.AppareilConnecte.ConfigurationAppareil.GetValeur("Station_intervalle_mini", ref m_IntervalleMinimum);
            if (teststr != "")
			{
				m_LblAttentionIntervalle.Text = "Intervalle minimum : " + teststr;
			}

        }

		/// <summary>
		/// This syncs the radio buttons and group boxes with the stored trigger mode. The flag
		/// stops the CheckedChanged handlers from writing TypeSynchro back while the buttons are
		/// set.
		/// </summary>
		private void SetSynchroButtonsApparence()
		{
			m_InitialisationApparenceSynchroEnCours = true;

			// Manuelle and any other value fall through to default, which leaves the buttons and
			// group boxes as they were.
			switch (m_TpsParametres.TypeSynchro)
			{
				case POParametres.E_TypeSynchro.Aucune:
					radioButtonAucuneSynchro.Checked = true;
					groupBoxParametresSeuil.Enabled = false;
					groupBoxParametresFront.Enabled = false;
					break;
				case POParametres.E_TypeSynchro.Seuil:
					radioButtonSeuil.Checked = true;
					groupBoxParametresSeuil.Enabled = true;
					groupBoxParametresFront.Enabled = false;
					break;
				case POParametres.E_TypeSynchro.Front:
					radioButtonFront.Checked = true;
					groupBoxParametresSeuil.Enabled = false;
					groupBoxParametresFront.Enabled = true;
					break;

				default:
					break;
			}

			m_InitialisationApparenceSynchroEnCours = false;
		}

		/// <summary>
		/// This runs before the form closes with the OK result set on buttonOK. Every check that
		/// fails shows a message and keeps the dialog open. Success writes into m_TpsParametres,
		/// the parameter object that was passed to the constructor.
		/// </summary>
		private void EventBtnOKClick(object sender, EventArgs e)
		{
			// m_Intervalle is in ns, so 1000 here is the 1 µs floor. Setting DialogResult to None
			// cancels the OK result set on buttonOK and keeps the dialog open.
			if (m_Intervalle < 1000)
			{
				MessageBox.Show("L'intervalle entre deux mesure doit obligatoirement être supérieur ou égal à 1 µs.",
					"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				DialogResult = DialogResult.None;
				return;
			}
			
			// TypeSynchro is set before the checks below, so a failed check still leaves the new
			// mode in m_TpsParametres while the dialog stays open. When none of the three buttons
			// is checked, the stored mode is kept.
			if (radioButtonAucuneSynchro.Checked == true)
			{
				m_TpsParametres.TypeSynchro = POParametres.E_TypeSynchro.Aucune;
            }
            else if (radioButtonFront.Checked == true)
            {
                m_TpsParametres.TypeSynchro = POParametres.E_TypeSynchro.Front;

                if (comboBoxSynchroFrontType.SelectedItem == null)
                {
                    MessageBox.Show("Il faut sélectionner un type de front", "Erreur",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.None;
                    return;
                }

                // The text is compared with the designer item "Montant", and any other selection
                // counts as a falling edge.
                if (comboBoxSynchroFrontType.SelectedItem.ToString() == "Montant")
                {
                    m_TpsParametres.TypeSeuil = WOSynchronisation.E_TypeSynchronisation.Montant;
                }
                else
                {
                    m_TpsParametres.TypeSeuil = WOSynchronisation.E_TypeSynchronisation.Descendant;
                }

                // The entry lists are filled in the same order as their combo items, so
                // SelectedIndex indexes both. With no item selected, SelectedIndex is -1.
                if (comboBoxSynchroFrontEntree.SelectedIndex < 0)
                {
                    MessageBox.Show("Il faut sélectionner une entrée", "Erreur",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.None;
                    return;
                }

                m_TpsParametres.EntreeSynchro = m_EntreesDispoSynchroFont[comboBoxSynchroFrontEntree.SelectedIndex];
            }
            else if (radioButtonSeuil.Checked == true)
            {
                m_TpsParametres.TypeSynchro = POParametres.E_TypeSynchro.Seuil;

                if (comboBoxSynchroSeuilType.SelectedItem == null)
                {
                    MessageBox.Show("Il faut sélectionner un type de seuil", "Erreur",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.None;
                    return;
                }

                if (comboBoxSynchroSeuilType.SelectedItem.ToString() == "Montant")
                {
                    m_TpsParametres.TypeSeuil = WOSynchronisation.E_TypeSynchronisation.Montant;
                }
                else
                {
                    m_TpsParametres.TypeSeuil = WOSynchronisation.E_TypeSynchronisation.Descendant;
                }

                if (comboBoxSynchroSeuilEntree.SelectedIndex < 0)
                {
                    MessageBox.Show("Il faut sélectionner une entrée", "Erreur",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.None;
                    return;
                }

                m_TpsParametres.EntreeSynchro = m_EntreesDispoSynchroSeuil[comboBoxSynchroSeuilEntree.SelectedIndex];

                double seuil = 0;

                // Unparsable threshold text is stored as 0 without a message.
                if (double.TryParse(textBoxSynchroSeuilSeuil.Text, out seuil) == false)
                {
                    m_TpsParametres.Seuil = 0;
                }
                else
                {
                    m_TpsParametres.Seuil = seuil;
                }
            }

            // The unit chosen for the duration box becomes the unit of the parameter's quantity,
            // so the constructor starts in that unit the next time.
            m_TpsParametres.Grandeur.NomUnite = m_DureeTemp.NomUnite;
			m_TpsParametres.Grandeur.Prefixe = m_DureeTemp.Prefixe;

			// The values are stored in ns and truncated to whole nanoseconds.
			m_TpsParametres.IntervalleAcquisition = (long) m_Intervalle;
			m_TpsParametres.DureeTotaleMesures = (long) m_DureeTotale;
			// m_NbPoints only ever holds whole counts, so the cast changes its type and not its
			// value.
			m_TpsParametres.NombreMesures = (long) m_NbPoints;

			// ValeurBasse is the time of the first point.
			m_TpsParametres.ValeurBasse = 0;
			// This is the time of the last point in seconds. For example, 101 points at 1e7 ns
			// gives 100 × 1e7 / 1e9 = 1 s.
			m_TpsParametres.ValeurHaute = (m_NbPoints - 1) * m_Intervalle / 1000000000.0;

            m_TpsParametres.AcquisitionEnBoucle = m_AcquisitionBoucle;

            if (m_TpsParametres.TypeSynchro == POParametres.E_TypeSynchro.Front || 
                m_TpsParametres.TypeSynchro == POParametres.E_TypeSynchro.Seuil)
            {
                // Only the threshold and edge modes carry input parameters. Any other mode clears
                // them.
                m_TpsParametres.ParametresEntree = POIHMBaseAppareil.POFabricationAppareilControl.GetParamatresEntree(m_TpsParametres.EntreeSynchro.NomEntree);
            }
            else
            {
                m_TpsParametres.ParametresEntree = null;
            }
		}

		/// <summary>
		/// Selecting all the change flags this way makes the duration the driver of the next
		/// recalculation. Empty or unparsable text leaves Value at -1, which is then rejected as
		/// not conforming.
		/// </summary>
		private void EventDureeTotaleTextChanged(object sender, EventArgs e)
		{
			m_DureeTotaleChangee = true;
			m_NbPointsChanges = false;
			m_IntervalleChange = false;

			double Value = -1;
			// sender is the duration box, and the cast needs the handler to be attached to a
			// TextBox.
			TextBox txtBox = (TextBox) sender;

			if (txtBox.Text != "")
			{
				try
				{
					// double.Parse uses the current culture, so the separator that the KeyPress
					// handler maps keys to is the one it accepts. Each catch shows a warning and
					// selects the text, so the next keystroke replaces it.
					Value = double.Parse(txtBox.Text);
				}
				catch (ArgumentNullException)
				{
					MessageBox.Show("La case ne peut être vide !",
						"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtBox.SelectAll();
				}
				catch (OverflowException)
				{
					MessageBox.Show("Le nombre est trop grand !",
						"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtBox.SelectAll();
				}
				catch (FormatException)
				{
					MessageBox.Show("Le format n'est pas correct",
						"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtBox.SelectAll();
				}
			}

			// The typed value is converted from the selected unit to the fundamental unit before
			// it is checked.
			m_DureeTotaleLue = m_DureeTemp.RetourneValeurFondamentale(Value);
			CalculeParametresPrincipaux();
		}

		private void EventNbPointTextChanged(object sender, EventArgs e)
		{
			m_DureeTotaleChangee = false;
			m_NbPointsChanges = true;
			m_IntervalleChange = false;

			TextBox txtBox = (TextBox) sender;
			// -1 marks empty or unparsable input, so the count falls below the minimum of six
			// points.
			m_NbPointsLus = -1;

			if (txtBox.Text != "")
			{
				try
				{
					// long.Parse accepts only whole numbers, so a decimal value ends in the
					// FormatException branch.
					m_NbPointsLus = long.Parse(txtBox.Text);
				}
				catch (ArgumentNullException)
				{
					MessageBox.Show("La case ne peut être vide !",
						"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtBox.SelectAll();
				}
				catch (OverflowException)
				{
					MessageBox.Show("Le nombre est trop grand !",
						"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtBox.SelectAll();
				}
				catch (FormatException)
				{
					MessageBox.Show("Le format n'est pas correct",
						"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtBox.SelectAll();
				}
			}

			CalculeParametresPrincipaux();
		}

		private void EventIntervalleTextChanged(object sender, EventArgs e)
		{
			m_DureeTotaleChangee = false;
			m_NbPointsChanges = false;
			m_IntervalleChange = true;

			TextBox txtBox = (TextBox) sender;
			// -1 marks empty or unparsable input, so it fails the minimum-interval check.
			m_IntervalleLu = -1;

			if (txtBox.Text != "")
			{
				try
				{
					// The interval is typed in µs, as m_LblUnite shows. For example, "10" means 10
					// µs, which is 10000 ns.
					m_IntervalleLu = double.Parse(txtBox.Text);
				}
				catch (ArgumentNullException)
				{
					MessageBox.Show("La case ne peut être vide !",
						"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtBox.SelectAll();
				}
				catch (OverflowException)
				{
					MessageBox.Show("Le nombre est trop grand !",
						"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtBox.SelectAll();
				}
				catch (FormatException)
				{
					MessageBox.Show("Le format n'est pas correct",
						"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtBox.SelectAll();
				}
			}

			CalculeParametresPrincipaux();
		}

		/// <summary>
		/// Function pour calculer les paramètres principaux,
		/// temps, nbpoint, intervalle, 
		/// </summary>
		private void CalculeParametresPrincipaux()
		{
			// Only the field the user last edited drives the recalculation, and the other two are
			// derived from it. Duration and point count give the interval, and interval and point
			// count give the duration. Every value held here is in nanoseconds.
			if (m_DureeTotaleChangee == true)
			{
				// This needs a duration above 1e-6 in the fundamental unit and at least two
				// points, because the interval divides by N - 1.
				if (m_DureeTotaleLue > 0.000001 && m_NbPointsLus > 1)
				{
					m_DureeTotaleLueConforme = true;
				}
				else
				{
					m_DureeTotaleLueConforme = false;
				}

				if (m_DureeTotaleLueConforme == true)
				{
					if (m_MAJValeursEnCours == false)
					{
						// The duration is entered in seconds and stored in ns, and the interval is
						// spread over N - 1 gaps. For example, 1 s with 101 points gives 1e9 / 100
						// = 1e7 ns, which is shown as 10000 µs.
						double dDureeTotale = 1e+9 * m_DureeTotaleLue;
						long lNbPoints = m_NbPointsLus;
						// Math.Round gives the nearest whole nanosecond, and a half goes to the
						// even neighbour.
						double dIntervalle = Math.Round(dDureeTotale / (lNbPoints - 1));
						
						// This accepts only intervals strictly above 1000 ns. The other two
						// branches also accept exactly 1000 ns.
						if (5 * dIntervalle > 5000)
						{
							m_IntervalleConforme = true;
						}
						else
						{
							m_IntervalleConforme = false;
						}

						if (m_IntervalleConforme == true)
						{
							// Both paths store the duration and interval, and only the colors and
							// the label differ. EventBtnOKClick then applies its own 1000 ns
							// check.
							m_DureeTotale = dDureeTotale;
							m_Intervalle = dIntervalle;
							// Dividing by 1000 gives µs, the unit of the interval box.
							double dIntervalleMs = m_Intervalle / 1000.0;
							m_TxtBoxDureeTotale.ForeColor = Color.Green;
							m_TxtBoxNbPoint.ForeColor = Color.Green;
							m_TxtBoxIntervalle.ForeColor = Color.Green;
							m_LblAttentionIntervalle.ForeColor = Color.Black;

							Font newfont = new Font("arial", 8, FontStyle.Regular);
							m_LblAttentionIntervalle.Font = newfont;
							// Writing the text fires EventIntervalleTextChanged again. The flag
							// makes that nested call skip this block, so the fields do not
							// recompute each other endlessly.
							m_MAJValeursEnCours = true;
							m_TxtBoxIntervalle.Text = dIntervalleMs.ToString();
							m_MAJValeursEnCours = false;
						}
						else
						{
							m_DureeTotale = dDureeTotale;
							m_Intervalle = dIntervalle;
							double dIntervalleMs = m_Intervalle / 1000.0;
							m_TxtBoxDureeTotale.ForeColor = Color.Red;
							m_TxtBoxNbPoint.ForeColor = Color.Red;
							m_TxtBoxIntervalle.ForeColor = Color.Red;
							m_LblAttentionIntervalle.ForeColor = Color.Red;
							
							Font newfont = new Font("arial", 8, FontStyle.Regular);	
							m_LblAttentionIntervalle.Font = newfont;

							m_MAJValeursEnCours = true;
							m_TxtBoxIntervalle.Text = dIntervalleMs.ToString();
							m_MAJValeursEnCours = false;
						}
					}
				}
				else
				{
					// Invalid input leaves every stored value as it was and only marks the boxes
					// red.
					m_TxtBoxDureeTotale.ForeColor = Color.Red;
					m_TxtBoxNbPoint.ForeColor = Color.Red;
					m_TxtBoxIntervalle.ForeColor = Color.Red;
					m_LblAttentionIntervalle.ForeColor = Color.Black;
					
					Font newfont = new Font("arial", 8, FontStyle.Regular);	
					m_LblAttentionIntervalle.Font = newfont;
				}
			}
			/******************************************************************************/
			else if (m_NbPointsChanges == true)
			{
				// Fewer than six points is rejected, and nothing is recalculated while the point
				// count stays in red.
				if (m_NbPointsLus > 5)
				{
					m_NbPointsLusConforme = true;
				}
				else
				{
					m_NbPointsLusConforme = false;
				}

				if (m_NbPointsLusConforme == true)
				{
					if (m_MAJValeursEnCours == false)
					{
						double dDureeTotale = 1e+9 * m_DureeTotaleLue;
						long lNbPoints = m_NbPointsLus;
						
						// The interval is recomputed from the last duration read, so the duration
						// stays fixed when only the point count changes.
						double dIntervalle = Math.Round(dDureeTotale / (lNbPoints - 1));

						// Exactly 1000 ns passes here. For example, 1 s with 1001 points gives 1e6
						// ns, and 1 s with 1000001 points gives 1000 ns, which is still green.
						if (dIntervalle >= 1000)
						{
							m_IntervalleConforme = true;
						}
						else
						{
							m_IntervalleConforme = false;
						}

						if (m_IntervalleConforme == true)
						{
							m_Intervalle = dIntervalle;
							// After construction, the point count is committed only here.
							m_NbPoints = lNbPoints;
							double dIntervalleMs = m_Intervalle / 1000.0;
							m_TxtBoxDureeTotale.ForeColor = Color.Green;
							m_TxtBoxNbPoint.ForeColor = Color.Green;
							m_TxtBoxIntervalle.ForeColor = Color.Green;
							m_LblAttentionIntervalle.ForeColor = Color.Black;

							Font newfont = new Font("arial", 8, FontStyle.Regular);
							m_LblAttentionIntervalle.Font = newfont;
							m_MAJValeursEnCours = true;
							m_TxtBoxIntervalle.Text = dIntervalleMs.ToString();
							m_MAJValeursEnCours = false;
						}
						else
						{
							// dIntervalle is already a whole number, so the cast to long keeps its
							// value.
							m_Intervalle = (long) dIntervalle;
							m_NbPoints = lNbPoints;
							double dIntervalleMs = m_Intervalle / 1000.0;
							m_TxtBoxDureeTotale.ForeColor = Color.Red;
							m_TxtBoxNbPoint.ForeColor = Color.Red;
							m_TxtBoxIntervalle.ForeColor = Color.Red;
							m_LblAttentionIntervalle.ForeColor = Color.Red;

							// A too-small interval shows the warning label larger and bold in this
							// branch and in the interval branch, but not in the duration branch.
							Font newfont = new Font("arial", 9, FontStyle.Bold);
							m_LblAttentionIntervalle.Font = newfont;
							m_MAJValeursEnCours = true;
							m_TxtBoxIntervalle.Text = dIntervalleMs.ToString();
							m_MAJValeursEnCours = false;
						}
					}
				}
				else
				{
					m_TxtBoxDureeTotale.ForeColor = Color.Red;
					m_TxtBoxNbPoint.ForeColor = Color.Red;
					m_TxtBoxIntervalle.ForeColor = Color.Red;
					m_LblAttentionIntervalle.ForeColor = Color.Black;
					
					Font newfont = new Font("arial", 8, FontStyle.Regular);
					m_LblAttentionIntervalle.Font = newfont;
				}
			}
			/******************************************************************************/
			else if (m_IntervalleChange == true)
			{
				// m_IntervalleLu is in µs and is compared with m_IntervalleMinimum, which is read
				// from the device configuration in EventLoad.
				if (m_IntervalleLu >= m_IntervalleMinimum && m_NbPointsLus > 1)
				{
					m_IntervalleLuConforme = true;
				}
				else
				{
					m_IntervalleLuConforme = false;
				}

				if (m_IntervalleLuConforme == true)
				{
					if (m_MAJValeursEnCours == false)
					{
						// The interval is converted from µs to ns and rounded, and the duration
						// becomes (N - 1) gaps. For example, 10 µs with 101 points gives 10000 ×
						// 100 = 1e6 ns, shown as 0.001 s.
						double dIntervalle = 1000 * m_IntervalleLu;
						// This needs only more than one point, so the duration can be derived from
						// a count that the point-count branch would reject.
						long lNbPoints = m_NbPointsLus;
						dIntervalle = Math.Round(dIntervalle);

						double dDureeTotale = (lNbPoints - 1) * dIntervalle;

						// An interval that passed the minimum check can still fail here after
						// conversion. For example, with a configured minimum of 0, typing 0.5 µs
						// gives 500 ns, which turns red.
						if (dIntervalle >= 1000)
						{
							m_IntervalleConforme = true;
						}
						else
						{
							m_IntervalleConforme = false;
						}

						if (m_IntervalleConforme == true)
						{
							m_Intervalle = dIntervalle;
							m_DureeTotale = dDureeTotale;
							// Dividing by 1e9 gives seconds. For example, 1e6 ns becomes 0.001 s.
							double dDureeTotaleSec = m_DureeTotale / 1000000000.0;
							m_TxtBoxDureeTotale.ForeColor = Color.Green;
							m_TxtBoxNbPoint.ForeColor = Color.Green;
							m_TxtBoxIntervalle.ForeColor = Color.Green;
							m_LblAttentionIntervalle.ForeColor = Color.Black;

							Font newfont = new Font("arial", 8, FontStyle.Regular);
							m_LblAttentionIntervalle.Font = newfont;
							m_MAJValeursEnCours = true;
							// On the valid path the duration is shown converted into the selected
							// unit. On the red path just below, it is shown in seconds.
							m_TxtBoxDureeTotale.Text = m_DureeTemp.RetourneValeur(dDureeTotaleSec).ToString();
							m_MAJValeursEnCours = false;
						}
						else
						{
							m_Intervalle = dIntervalle;
							m_DureeTotale = dDureeTotale;
							double dDureeTotaleSec = m_DureeTotale / 1000000000.0;
							m_TxtBoxDureeTotale.ForeColor = Color.Red;
							m_TxtBoxNbPoint.ForeColor = Color.Red;
							m_TxtBoxIntervalle.ForeColor = Color.Red;
							m_LblAttentionIntervalle.ForeColor = Color.Red;

							Font newfont = new Font("arial", 9, FontStyle.Bold);
							m_LblAttentionIntervalle.Font = newfont;
							m_MAJValeursEnCours = true;
							m_TxtBoxDureeTotale.Text = dDureeTotaleSec.ToString();
							m_MAJValeursEnCours = false;
						}
					}
				}
				else
				{
					m_TxtBoxDureeTotale.ForeColor = Color.Red;
					m_TxtBoxNbPoint.ForeColor = Color.Red;
					m_TxtBoxIntervalle.ForeColor = Color.Red;
					m_LblAttentionIntervalle.ForeColor = Color.Black;
					Font newfont = new Font("arial", 8, FontStyle.Regular);
					m_LblAttentionIntervalle.Font = newfont;
				}
			}
		}

        // événement lié à la désactivation des synchronisations
		private void EventAucuneSynchroCheckedChanged(object sender, EventArgs e)
		{
			// The handler does not read Checked, so it runs the same way when the button is being
			// unchecked. EventBtnOKClick sets TypeSynchro again from whichever button is checked.
			if (m_InitialisationApparenceSynchroEnCours == false)
			{
				m_TpsParametres.TypeSynchro = POParametres.E_TypeSynchro.Aucune;
				groupBoxParametresSeuil.Enabled = false;
				groupBoxParametresFront.Enabled = false;				
			}
		}

        // événement lié à l'activation de la synchronisation manuelle
		private void EventManuelleCheckedChanged(object sender, EventArgs e)
		{
			if (m_InitialisationApparenceSynchroEnCours == false)
			{
				m_TpsParametres.TypeSynchro = POParametres.E_TypeSynchro.Manuelle;
				groupBoxParametresSeuil.Enabled = false;
				groupBoxParametresFront.Enabled = false;				
			}
		}

        // événement lié à l'activation de l'affectation d'un seuil
		private void EventSeuilCheckedChanged(object sender, EventArgs e)
		{
			if (m_InitialisationApparenceSynchroEnCours == false)
			{
				// Without any threshold input this mode cannot be kept, so the buttons are reset
				// to the stored mode.
				if (comboBoxSynchroSeuilEntree.Items.Count == 0)
				{
					MessageBox.Show("Pour définir ce mode, vous devez au préalable affecter une entrée.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					SetSynchroButtonsApparence();
					return;
				}

				m_TpsParametres.TypeSynchro = POParametres.E_TypeSynchro.Seuil;
				groupBoxParametresSeuil.Enabled = true;
				groupBoxParametresFront.Enabled = false;				
			}
		}


        // événement lié à l'activation de la synchronisation sur front
		private void EventFrontCheckedChanged(object sender, EventArgs e)
		{
			if (m_InitialisationApparenceSynchroEnCours == false)
			{
				// EventLoad disables radioButtonFront when there is no edge input, and this
				// handler has no list check of its own.
				m_TpsParametres.TypeSynchro = POParametres.E_TypeSynchro.Front;
				groupBoxParametresSeuil.Enabled = false;
				groupBoxParametresFront.Enabled = true;				
			}
		}

        // événement lié à saisie de durée totale
		private void EventDureeTotaleKeyPress(object sender, KeyPressEventArgs e)
		{
			// The '.' and ',' keys are mapped to the separator of the current culture, because
			// double.Parse reads the text with that culture.
			char strSepDec = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
			
			if ((e.KeyChar == '.') || (e.KeyChar == ','))
			{
				// KeyPressEventArgs.KeyChar is writable, so the replacement character is the one
				// that reaches the box.
				e.KeyChar = strSepDec;
			}
		}

        // événement lié à saisie de nb points
		private void EventNbPointKeyPress(object sender, KeyPressEventArgs e)
		{
			char strSepDec = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
			
			// The mapped separator still reaches long.Parse, which rejects it.
			if ((e.KeyChar == '.') || (e.KeyChar == ','))
			{
				e.KeyChar = strSepDec;
			}
		}

        // événement lié à saisie d'intervalle
		private void EventIntervalleKeyPress(object sender, KeyPressEventArgs e)
		{
			char strSepDec = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
			
			// This is the same mapping as for the duration box, for the µs value read by
			// double.Parse.
			if ((e.KeyChar == '.') || (e.KeyChar == ','))
			{
				e.KeyChar = strSepDec;
			}
		}

        // événement lié à saisie de seuil de synchro
		private void EventSynchroSeuilSeuilKeyPress(object sender, KeyPressEventArgs e)
		{
			char strSepDec = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];

			// The threshold text is read on OK by double.TryParse in the current culture.
			if ((e.KeyChar == '.') || (e.KeyChar == ','))
			{
				e.KeyChar = strSepDec;
			}
		}

        // événement lié au changement d'unité
		private void EventUniteSelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing the unit already in use does nothing.
			if (m_DureeTemp.SymboleUnite == m_CmbBoxUnite.SelectedItem.ToString())
			{
				return;
			}

			// A symbol not listed here reaches default and leaves m_DureeTemp unchanged, but the
			// recalculation below still runs.
			switch (m_CmbBoxUnite.SelectedItem.ToString())
			{
				case "s":
					m_DureeTemp.NomUnite = "seconde";
					m_DureeTemp.Prefixe = "Aucun";
					break;
				case "h":
					m_DureeTemp.NomUnite = "heure";
					m_DureeTemp.Prefixe = "Aucun";
					break;
				case "min":
					m_DureeTemp.NomUnite = "minute";
					m_DureeTemp.Prefixe = "Aucun";
					break;
				case "ms":
					m_DureeTemp.NomUnite = "seconde";
					m_DureeTemp.Prefixe = "m";
					break;
				default:
					break;
			}

			// The current text is read again in the newly chosen unit, and the duration is
			// recalculated from it.
			double value;
			if (!double.TryParse(m_TxtBoxDureeTotale.Text, out value))
			{
				value = -1;
			}
			m_DureeTotaleLue = m_DureeTemp.RetourneValeurFondamentale(value);
			// Setting this flag selects the duration branch even when another change flag is still
			// set, because that branch is tested first.
			m_DureeTotaleChangee = true;
			CalculeParametresPrincipaux();
		}

        // événement lié à l'agrandissement du dialogue pour permettre
        // de choisir les modes de synchro
		private void EventSynchroClic(object sender, EventArgs e)
		{
			// This toggles the synchro panel between the collapsed height of 247 and the expanded
			// height of 538.
			m_SynchroVisible = !m_SynchroVisible;

			if (m_SynchroVisible == false)
			{
				m_GrpBoxSynchro.Visible = false;
				buttonOK.Location = new Point(391, 180);
				buttonAnnuler.Location = new Point(285, 180);
				Height = 247;
			}
			else
			{
				m_GrpBoxSynchro.Visible = true;
				buttonOK.Location = new Point(391, 471);
				buttonAnnuler.Location = new Point(285, 471);
				Height = 538;
			}
		}

        // événement lié au changement de mode de boucle
		private void EventBtnBoucleClic(object _sender, EventArgs _e)
		{
			// The loop state is flipped only on a user click, not while EventLoad is applying the
			// stored value.
			if (! m_MAJValeursEnCours)
			{
				m_AcquisitionBoucle = ! m_AcquisitionBoucle;
			}

            // Loop mode disables the point-count and interval controls. Leaving it enables them
            // again and keeps whatever count the box holds, such as the forced 200.
            if (! m_AcquisitionBoucle)
            {
                m_LblIntervalle.Enabled = true;
                m_LblNbPoints.Enabled = true;
                m_TxtBoxIntervalle.Enabled = true;
                m_TxtBoxNbPoint.Enabled = true;
                m_LblUnite.Enabled = true;
            }
            else
            {
                m_LblIntervalle.Enabled = false;
                m_LblNbPoints.Enabled = false;
                m_TxtBoxIntervalle.Enabled = false;
                m_TxtBoxNbPoint.Enabled = false;
                m_LblUnite.Enabled = false;
                // In loop mode the point count is forced to 200. This assignment fires
                // EventNbPointTextChanged, which recalculates the interval.
                m_TxtBoxNbPoint.Text = "200";
            }
		}

        #region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Dispose releases this container when it is set.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Components are released only when disposing is true, and then the base form releases its
		/// own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
                components.Dispose();

			base.Dispose( disposing );
		}

		/// <summary>
		/// Méthode pour désactiver le générateur de code du Concepteur Windows Form.
		/// Modifiez cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonAnnuler = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_chkBoucle = new System.Windows.Forms.CheckBox();
			this.m_btnSynchro = new System.Windows.Forms.Button();
			this.m_CmbBoxUnite = new System.Windows.Forms.ComboBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_LblAttentionIntervalle = new System.Windows.Forms.Label();
			this.m_TxtBoxNbPoint = new System.Windows.Forms.TextBox();
			this.m_LblNbPoints = new System.Windows.Forms.Label();
			this.m_LblUnite = new System.Windows.Forms.Label();
			this.m_TxtBoxIntervalle = new System.Windows.Forms.TextBox();
			this.m_TxtBoxDureeTotale = new System.Windows.Forms.TextBox();
			this.m_LblIntervalle = new System.Windows.Forms.Label();
			this.m_lblDureeTotale = new System.Windows.Forms.Label();
			this.m_GrpBoxSynchro = new System.Windows.Forms.GroupBox();
			this.radioButtonSeuil = new System.Windows.Forms.RadioButton();
			this.radioButtonFront = new System.Windows.Forms.RadioButton();
			this.radioButtonAucuneSynchro = new System.Windows.Forms.RadioButton();
			this.groupBoxParametresSeuil = new System.Windows.Forms.GroupBox();
			this.labelSeuil1 = new System.Windows.Forms.Label();
			this.comboBoxSynchroSeuilEntree = new System.Windows.Forms.ComboBox();
			this.labelSeuil2 = new System.Windows.Forms.Label();
			this.textBoxSynchroSeuilSeuil = new System.Windows.Forms.TextBox();
			this.labelSeuil3 = new System.Windows.Forms.Label();
			this.comboBoxSynchroSeuilType = new System.Windows.Forms.ComboBox();
			this.groupBoxParametresFront = new System.Windows.Forms.GroupBox();
			this.labelFront1 = new System.Windows.Forms.Label();
			this.comboBoxSynchroFrontEntree = new System.Windows.Forms.ComboBox();
			this.labelFront2 = new System.Windows.Forms.Label();
			this.comboBoxSynchroFrontType = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.m_GrpBoxSynchro.SuspendLayout();
			this.groupBoxParametresSeuil.SuspendLayout();
			this.groupBoxParametresFront.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonAnnuler
			// 
			this.buttonAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnnuler.Location = new System.Drawing.Point(285, 471);
			this.buttonAnnuler.Name = "buttonAnnuler";
			this.buttonAnnuler.Size = new System.Drawing.Size(100, 30);
			this.buttonAnnuler.TabIndex = 0;
			this.buttonAnnuler.Text = "Annuler";
			this.buttonAnnuler.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(391, 471);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(100, 30);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.EventBtnOKClick);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.m_chkBoucle);
			this.groupBox1.Controls.Add(this.m_btnSynchro);
			this.groupBox1.Controls.Add(this.m_CmbBoxUnite);
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Controls.Add(this.m_LblAttentionIntervalle);
			this.groupBox1.Controls.Add(this.m_TxtBoxNbPoint);
			this.groupBox1.Controls.Add(this.m_LblNbPoints);
			this.groupBox1.Controls.Add(this.m_LblUnite);
			this.groupBox1.Controls.Add(this.m_TxtBoxIntervalle);
			this.groupBox1.Controls.Add(this.m_TxtBoxDureeTotale);
			this.groupBox1.Controls.Add(this.m_LblIntervalle);
			this.groupBox1.Controls.Add(this.m_lblDureeTotale);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(12, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(479, 164);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Paramètres d\'acquisition du temps";
			// 
			// m_chkBoucle
			// 
			this.m_chkBoucle.AutoSize = true;
			this.m_chkBoucle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_chkBoucle.Location = new System.Drawing.Point(11, 23);
			this.m_chkBoucle.Name = "m_chkBoucle";
			this.m_chkBoucle.Size = new System.Drawing.Size(127, 17);
			this.m_chkBoucle.TabIndex = 24;
			this.m_chkBoucle.Text = "Acquisition en boucle";
			this.m_chkBoucle.UseVisualStyleBackColor = true;
			this.m_chkBoucle.CheckedChanged += new System.EventHandler(this.EventBtnBoucleClic);
			// 
			// m_btnSynchro
			// 
			this.m_btnSynchro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btnSynchro.Location = new System.Drawing.Point(408, 130);
			this.m_btnSynchro.Name = "m_btnSynchro";
			this.m_btnSynchro.Size = new System.Drawing.Size(65, 28);
			this.m_btnSynchro.TabIndex = 23;
			this.m_btnSynchro.Text = "Synchro";
			this.m_btnSynchro.UseVisualStyleBackColor = true;
			this.m_btnSynchro.Click += new System.EventHandler(this.EventSynchroClic);
			// 
			// m_CmbBoxUnite
			// 
			this.m_CmbBoxUnite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_CmbBoxUnite.FormattingEnabled = true;
			this.m_CmbBoxUnite.Location = new System.Drawing.Point(219, 47);
			this.m_CmbBoxUnite.Name = "m_CmbBoxUnite";
			this.m_CmbBoxUnite.Size = new System.Drawing.Size(45, 21);
			this.m_CmbBoxUnite.TabIndex = 22;
			this.m_CmbBoxUnite.SelectedIndexChanged += new System.EventHandler(this.EventUniteSelectedIndexChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::POIHMZenlavex.Resource1.Intervalles;
			this.pictureBox1.Location = new System.Drawing.Point(283, 51);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(180, 67);
			this.pictureBox1.TabIndex = 21;
			this.pictureBox1.TabStop = false;
			// 
			// m_LblAttentionIntervalle
			// 
			this.m_LblAttentionIntervalle.AutoSize = true;
			this.m_LblAttentionIntervalle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_LblAttentionIntervalle.Location = new System.Drawing.Point(6, 139);
			this.m_LblAttentionIntervalle.Name = "m_LblAttentionIntervalle";
			this.m_LblAttentionIntervalle.Size = new System.Drawing.Size(339, 13);
			this.m_LblAttentionIntervalle.TabIndex = 20;
			this.m_LblAttentionIntervalle.Text = "Attention : l\'intervalle entre deux mesures doit être au minimum de 1 µs.";
			// 
			// m_TxtBoxNbPoint
			// 
			this.m_TxtBoxNbPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_TxtBoxNbPoint.Location = new System.Drawing.Point(118, 75);
			this.m_TxtBoxNbPoint.Name = "m_TxtBoxNbPoint";
			this.m_TxtBoxNbPoint.Size = new System.Drawing.Size(146, 20);
			this.m_TxtBoxNbPoint.TabIndex = 1;
			this.m_TxtBoxNbPoint.TextChanged += new System.EventHandler(this.EventNbPointTextChanged);
			this.m_TxtBoxNbPoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EventNbPointKeyPress);
			// 
			// m_LblNbPoints
			// 
			this.m_LblNbPoints.AutoSize = true;
			this.m_LblNbPoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_LblNbPoints.Location = new System.Drawing.Point(8, 78);
			this.m_LblNbPoints.Name = "m_LblNbPoints";
			this.m_LblNbPoints.Size = new System.Drawing.Size(90, 13);
			this.m_LblNbPoints.TabIndex = 13;
			this.m_LblNbPoints.Text = "Nombre de points";
			// 
			// m_LblUnite
			// 
			this.m_LblUnite.AutoSize = true;
			this.m_LblUnite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_LblUnite.Location = new System.Drawing.Point(264, 107);
			this.m_LblUnite.Name = "m_LblUnite";
			this.m_LblUnite.Size = new System.Drawing.Size(18, 13);
			this.m_LblUnite.TabIndex = 19;
			this.m_LblUnite.Text = "µs";
			// 
			// m_TxtBoxIntervalle
			// 
			this.m_TxtBoxIntervalle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_TxtBoxIntervalle.Location = new System.Drawing.Point(155, 103);
			this.m_TxtBoxIntervalle.Name = "m_TxtBoxIntervalle";
			this.m_TxtBoxIntervalle.Size = new System.Drawing.Size(109, 20);
			this.m_TxtBoxIntervalle.TabIndex = 2;
			this.m_TxtBoxIntervalle.TextChanged += new System.EventHandler(this.EventIntervalleTextChanged);
			this.m_TxtBoxIntervalle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EventIntervalleKeyPress);
			// 
			// m_TxtBoxDureeTotale
			// 
			this.m_TxtBoxDureeTotale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_TxtBoxDureeTotale.Location = new System.Drawing.Point(103, 47);
			this.m_TxtBoxDureeTotale.Name = "m_TxtBoxDureeTotale";
			this.m_TxtBoxDureeTotale.Size = new System.Drawing.Size(110, 20);
			this.m_TxtBoxDureeTotale.TabIndex = 0;
			this.m_TxtBoxDureeTotale.TextChanged += new System.EventHandler(this.EventDureeTotaleTextChanged);
			this.m_TxtBoxDureeTotale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EventDureeTotaleKeyPress);
			// 
			// m_LblIntervalle
			// 
			this.m_LblIntervalle.AutoSize = true;
			this.m_LblIntervalle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_LblIntervalle.Location = new System.Drawing.Point(8, 107);
			this.m_LblIntervalle.Name = "m_LblIntervalle";
			this.m_LblIntervalle.Size = new System.Drawing.Size(145, 13);
			this.m_LblIntervalle.TabIndex = 17;
			this.m_LblIntervalle.Text = "Intervalle entre deux mesures";
			// 
			// m_lblDureeTotale
			// 
			this.m_lblDureeTotale.AutoSize = true;
			this.m_lblDureeTotale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblDureeTotale.Location = new System.Drawing.Point(8, 51);
			this.m_lblDureeTotale.Name = "m_lblDureeTotale";
			this.m_lblDureeTotale.Size = new System.Drawing.Size(65, 13);
			this.m_lblDureeTotale.TabIndex = 15;
			this.m_lblDureeTotale.Text = "Durée totale";
			// 
			// m_GrpBoxSynchro
			// 
			this.m_GrpBoxSynchro.Controls.Add(this.radioButtonSeuil);
			this.m_GrpBoxSynchro.Controls.Add(this.radioButtonFront);
			this.m_GrpBoxSynchro.Controls.Add(this.radioButtonAucuneSynchro);
			this.m_GrpBoxSynchro.Controls.Add(this.groupBoxParametresSeuil);
			this.m_GrpBoxSynchro.Controls.Add(this.groupBoxParametresFront);
			this.m_GrpBoxSynchro.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_GrpBoxSynchro.Location = new System.Drawing.Point(12, 178);
			this.m_GrpBoxSynchro.Name = "m_GrpBoxSynchro";
			this.m_GrpBoxSynchro.Size = new System.Drawing.Size(479, 278);
			this.m_GrpBoxSynchro.TabIndex = 13;
			this.m_GrpBoxSynchro.TabStop = false;
			this.m_GrpBoxSynchro.Text = "Synchro";
			// 
			// radioButtonSeuil
			// 
			this.radioButtonSeuil.AutoSize = true;
			this.radioButtonSeuil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonSeuil.Location = new System.Drawing.Point(34, 55);
			this.radioButtonSeuil.Name = "radioButtonSeuil";
			this.radioButtonSeuil.Size = new System.Drawing.Size(48, 17);
			this.radioButtonSeuil.TabIndex = 2;
			this.radioButtonSeuil.TabStop = true;
			this.radioButtonSeuil.Text = "Seuil";
			this.radioButtonSeuil.UseVisualStyleBackColor = true;
			this.radioButtonSeuil.CheckedChanged += new System.EventHandler(this.EventSeuilCheckedChanged);
			// 
			// radioButtonFront
			// 
			this.radioButtonFront.AutoSize = true;
			this.radioButtonFront.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonFront.Location = new System.Drawing.Point(34, 176);
			this.radioButtonFront.Name = "radioButtonFront";
			this.radioButtonFront.Size = new System.Drawing.Size(49, 17);
			this.radioButtonFront.TabIndex = 2;
			this.radioButtonFront.TabStop = true;
			this.radioButtonFront.Text = "Front";
			this.radioButtonFront.UseVisualStyleBackColor = true;
			this.radioButtonFront.CheckedChanged += new System.EventHandler(this.EventFrontCheckedChanged);
			
			// 
			// radioButtonAucuneSynchro
			// 
			this.radioButtonAucuneSynchro.AutoSize = true;
			this.radioButtonAucuneSynchro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonAucuneSynchro.Location = new System.Drawing.Point(34, 30);
			this.radioButtonAucuneSynchro.Name = "radioButtonAucuneSynchro";
			this.radioButtonAucuneSynchro.Size = new System.Drawing.Size(62, 17);
			this.radioButtonAucuneSynchro.TabIndex = 0;
			this.radioButtonAucuneSynchro.TabStop = true;
			this.radioButtonAucuneSynchro.Text = "Aucune";
			this.radioButtonAucuneSynchro.UseVisualStyleBackColor = true;
			this.radioButtonAucuneSynchro.CheckedChanged += new System.EventHandler(this.EventAucuneSynchroCheckedChanged);
			// 
			// groupBoxParametresSeuil
			// 
			this.groupBoxParametresSeuil.Controls.Add(this.labelSeuil1);
			this.groupBoxParametresSeuil.Controls.Add(this.comboBoxSynchroSeuilEntree);
			this.groupBoxParametresSeuil.Controls.Add(this.labelSeuil2);
			this.groupBoxParametresSeuil.Controls.Add(this.textBoxSynchroSeuilSeuil);
			this.groupBoxParametresSeuil.Controls.Add(this.labelSeuil3);
			this.groupBoxParametresSeuil.Controls.Add(this.comboBoxSynchroSeuilType);
			this.groupBoxParametresSeuil.Location = new System.Drawing.Point(25, 56);
			this.groupBoxParametresSeuil.Name = "groupBoxParametresSeuil";
			this.groupBoxParametresSeuil.Size = new System.Drawing.Size(428, 114);
			this.groupBoxParametresSeuil.TabIndex = 16;
			this.groupBoxParametresSeuil.TabStop = false;
			// 
			// labelSeuil1
			// 
			this.labelSeuil1.AutoSize = true;
			this.labelSeuil1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSeuil1.Location = new System.Drawing.Point(3, 32);
			this.labelSeuil1.Name = "labelSeuil1";
			this.labelSeuil1.Size = new System.Drawing.Size(38, 13);
			this.labelSeuil1.TabIndex = 3;
			this.labelSeuil1.Text = "Entrée";
			// 
			// comboBoxSynchroSeuilEntree
			// 
			this.comboBoxSynchroSeuilEntree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxSynchroSeuilEntree.FormattingEnabled = true;
			this.comboBoxSynchroSeuilEntree.Location = new System.Drawing.Point(44, 28);
			this.comboBoxSynchroSeuilEntree.Name = "comboBoxSynchroSeuilEntree";
			this.comboBoxSynchroSeuilEntree.Size = new System.Drawing.Size(378, 21);
			this.comboBoxSynchroSeuilEntree.TabIndex = 0;
			// 
			// labelSeuil2
			// 
			this.labelSeuil2.AutoSize = true;
			this.labelSeuil2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSeuil2.Location = new System.Drawing.Point(3, 56);
			this.labelSeuil2.Name = "labelSeuil2";
			this.labelSeuil2.Size = new System.Drawing.Size(30, 13);
			this.labelSeuil2.TabIndex = 5;
			this.labelSeuil2.Text = "Seuil";
			// 
			// textBoxSynchroSeuilSeuil
			// 
			this.textBoxSynchroSeuilSeuil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxSynchroSeuilSeuil.Location = new System.Drawing.Point(44, 53);
			this.textBoxSynchroSeuilSeuil.Name = "textBoxSynchroSeuilSeuil";
			this.textBoxSynchroSeuilSeuil.Size = new System.Drawing.Size(378, 20);
			this.textBoxSynchroSeuilSeuil.TabIndex = 1;
			this.textBoxSynchroSeuilSeuil.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EventSynchroSeuilSeuilKeyPress);
			// 
			// labelSeuil3
			// 
			this.labelSeuil3.AutoSize = true;
			this.labelSeuil3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSeuil3.Location = new System.Drawing.Point(4, 79);
			this.labelSeuil3.Name = "labelSeuil3";
			this.labelSeuil3.Size = new System.Drawing.Size(31, 13);
			this.labelSeuil3.TabIndex = 7;
			this.labelSeuil3.Text = "Type";
			// 
			// comboBoxSynchroSeuilType
			// 
			this.comboBoxSynchroSeuilType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxSynchroSeuilType.FormattingEnabled = true;
			this.comboBoxSynchroSeuilType.Items.AddRange(new object[] {
            "Montant",
            "Descendant"});
			this.comboBoxSynchroSeuilType.Location = new System.Drawing.Point(44, 76);
			this.comboBoxSynchroSeuilType.Name = "comboBoxSynchroSeuilType";
			this.comboBoxSynchroSeuilType.Size = new System.Drawing.Size(378, 21);
			this.comboBoxSynchroSeuilType.TabIndex = 2;
			// 
			// groupBoxParametresFront
			// 
			this.groupBoxParametresFront.Controls.Add(this.labelFront1);
			this.groupBoxParametresFront.Controls.Add(this.comboBoxSynchroFrontEntree);
			this.groupBoxParametresFront.Controls.Add(this.labelFront2);
			this.groupBoxParametresFront.Controls.Add(this.comboBoxSynchroFrontType);
			this.groupBoxParametresFront.Location = new System.Drawing.Point(26, 176);
			this.groupBoxParametresFront.Name = "groupBoxParametresFront";
			this.groupBoxParametresFront.Size = new System.Drawing.Size(427, 89);
			this.groupBoxParametresFront.TabIndex = 17;
			this.groupBoxParametresFront.TabStop = false;
			// 
			// labelFront1
			// 
			this.labelFront1.AutoSize = true;
			this.labelFront1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFront1.Location = new System.Drawing.Point(3, 31);
			this.labelFront1.Name = "labelFront1";
			this.labelFront1.Size = new System.Drawing.Size(38, 13);
			this.labelFront1.TabIndex = 9;
			this.labelFront1.Text = "Entrée";
			// 
			// comboBoxSynchroFrontEntree
			// 
			this.comboBoxSynchroFrontEntree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxSynchroFrontEntree.FormattingEnabled = true;
			this.comboBoxSynchroFrontEntree.Location = new System.Drawing.Point(44, 28);
			this.comboBoxSynchroFrontEntree.Name = "comboBoxSynchroFrontEntree";
			this.comboBoxSynchroFrontEntree.Size = new System.Drawing.Size(377, 21);
			this.comboBoxSynchroFrontEntree.TabIndex = 0;
			// 
			// labelFront2
			// 
			this.labelFront2.AutoSize = true;
			this.labelFront2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFront2.Location = new System.Drawing.Point(4, 55);
			this.labelFront2.Name = "labelFront2";
			this.labelFront2.Size = new System.Drawing.Size(31, 13);
			this.labelFront2.TabIndex = 13;
			this.labelFront2.Text = "Type";
			// 
			// comboBoxSynchroFrontType
			// 
			this.comboBoxSynchroFrontType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxSynchroFrontType.FormattingEnabled = true;
			this.comboBoxSynchroFrontType.Items.AddRange(new object[] {
            "Montant",
            "Descendant"});
			this.comboBoxSynchroFrontType.Location = new System.Drawing.Point(44, 52);
			this.comboBoxSynchroFrontType.Name = "comboBoxSynchroFrontType";
			this.comboBoxSynchroFrontType.Size = new System.Drawing.Size(377, 21);
			this.comboBoxSynchroFrontType.TabIndex = 1;
			// 
			// PODlgParametresTempsZenlavex
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonAnnuler;
			this.ClientSize = new System.Drawing.Size(503, 510);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonAnnuler);
			this.Controls.Add(this.m_GrpBoxSynchro);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "PODlgParametresTempsZenlavex";
			this.Text = "Paramètres Temps";
			this.Load += new System.EventHandler(this.EventLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.m_GrpBoxSynchro.ResumeLayout(false);
			this.m_GrpBoxSynchro.PerformLayout();
			this.groupBoxParametresSeuil.ResumeLayout(false);
			this.groupBoxParametresSeuil.PerformLayout();
			this.groupBoxParametresFront.ResumeLayout(false);
			this.groupBoxParametresFront.PerformLayout();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Button buttonAnnuler;
		/// <summary>
		/// Its DialogResult of OK closes the dialog after EventBtnOKClick, unless that handler sets
		/// DialogResult back to None.
		/// </summary>
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// EventLoad can replace its text with the configured minimum, and
		/// CalculeParametresPrincipaux changes its color and font.
		/// </summary>
		private System.Windows.Forms.Label m_LblAttentionIntervalle;
		private System.Windows.Forms.TextBox m_TxtBoxNbPoint;
		private System.Windows.Forms.Label m_LblNbPoints;
        private System.Windows.Forms.Label m_LblUnite;
        /// <summary>
        /// This holds the interval in µs.
        /// </summary>
        private System.Windows.Forms.TextBox m_TxtBoxIntervalle;
        /// <summary>
        /// This holds the duration in the unit selected in m_CmbBoxUnite.
        /// </summary>
        private System.Windows.Forms.TextBox m_TxtBoxDureeTotale;
        private System.Windows.Forms.Label m_LblIntervalle;
        private System.Windows.Forms.Label m_lblDureeTotale;
        private System.Windows.Forms.GroupBox m_GrpBoxSynchro;
        private System.Windows.Forms.Label labelSeuil2;
        /// <summary>
        /// Its items match m_EntreesDispoSynchroSeuil index for index.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxSynchroSeuilEntree;
        private System.Windows.Forms.Label labelSeuil1;
        private System.Windows.Forms.RadioButton radioButtonFront;
		private System.Windows.Forms.RadioButton radioButtonSeuil;
		private System.Windows.Forms.TextBox textBoxSynchroSeuilSeuil;
        /// <summary>
        /// Its items are "Montant" then "Descendant". EventLoad selects by index, and
        /// EventBtnOKClick reads the item text.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxSynchroSeuilType;
        private System.Windows.Forms.Label labelSeuil3;
        private System.Windows.Forms.ComboBox comboBoxSynchroFrontType;
        private System.Windows.Forms.Label labelFront2;
        /// <summary>
        /// Its items match m_EntreesDispoSynchroFont index for index.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxSynchroFrontEntree;
        private System.Windows.Forms.Label labelFront1;
        private System.Windows.Forms.RadioButton radioButtonAucuneSynchro;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBoxParametresFront;
        private System.Windows.Forms.GroupBox groupBoxParametresSeuil;
        private System.Windows.Forms.ComboBox m_CmbBoxUnite;
		private System.Windows.Forms.Button m_btnSynchro;
        /// <summary>
        /// Its CheckedChanged event is handled by EventBtnBoucleClic.
        /// </summary>
        private System.Windows.Forms.CheckBox m_chkBoucle;

		#endregion
	}
}
