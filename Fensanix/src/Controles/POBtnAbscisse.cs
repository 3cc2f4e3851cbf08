/*
 * A series button for the abscissa: the constructor binds a series and shows its target image,
 * name and unit. It also hooks the affectation panel's click to a parameter dialog unless the
 * series is locked. The click handler picks a dialog from the series' runtime type (time series,
 * keyboard channel or manual acquisition input). In every branch, new parameters are written back
 * and OnParametresSerieModifies is raised only when the user confirms with OK. Any other series
 * type ignores the click.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using POParametres;
using PODonnees;
using Fensanix.Controles;
using POIHMBaseAppareil;
using Fensanix.Dialogues;
using POIHMBaseAppareil.Dialog;

namespace Fensanix.Controles
{
    /// <summary>
    /// Classe POBtnAbscisse heritée de POBoutonSerie.
    /// </summary>
    /// <projet>Fensanix</projet>
    /// <date>09/06/05</date>
    public partial class POBtnAbscisse : POBoutonSerie
    {
        /// <summary>
        /// Constructeur par defaut de la classe POBtnAbscisse
        /// </summary>
        public POBtnAbscisse()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructeur de la classe POBtnAbscisse
        /// </summary>
        /// <param name="_param">POParametres.POBoutonParametres pour le bouton.</param>
        public POBtnAbscisse(POBoutonParametres _param, POSerie _serie)
            :base()
        {
            InitializeComponent();
            Serie = _serie;
            m_PanelAffectation.BackgroundImage = _serie.ImageCible;
            // A locked series gets no click handler and a disabled panel, so its acquisition
            // parameters cannot be opened from this button.
            if (!_serie.Verrouillee)
            {
                m_PanelAffectation.Click += new EventHandler(EventBtnAffectationClick);
            }
            else
            {
                m_PanelAffectation.Enabled = false;
            }
            m_LabelNom.Text = _serie.Nom;
            // The unit symbol is wrapped in parentheses, so a symbol "V" displays as "(V)".
            m_LabelUnite.Text = "(" + _serie.Grandeur.SymboleUnite + ")";


            m_Aide.SetToolTip(m_BoutonSupprimer, "Supprimer la voie");
            m_Aide.SetToolTip(m_PanelAffectation, "Paramètres de l'acquisition");
            m_Aide.SetToolTip(m_LabelNom, "Change le nom de la voie");
            m_Aide.SetToolTip(m_LabelUnite, "Règle l'unité de la voie");
        }

        /// <summary>
        /// Clic sur un bouton Parametrage
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_args"></param>
        public void EventBtnAffectationClick(Object _sender, EventArgs _args)
        {
            // The tests are chained with else-if, so only the first matching type runs its dialog.
            if (Serie is PODonnees.POSerieTemps)
            {
                PODonnees.POSerieTemps serie = Serie as PODonnees.POSerieTemps;
                PODlgParametresTemps dialog = POFabricationAppareilControl.AppareilControl.ObtientBoiteParametresAcquisitionTemporelle((POTempsParametres)serie.Parametres);
                // The series name is appended to the dialog title so the user sees which channel
                // is being configured.
                dialog.Text += " pour " + Serie.Nom;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // For a time series the Grandeur is replaced too, taken from the same
                    // confirmed parameters, so the displayed quantity follows the new settings.
                    serie.Parametres = (POParametres.POBoutonParametres)dialog.TpsParametres;
                    serie.Grandeur = ((POParametres.POBoutonParametres)dialog.TpsParametres).Grandeur;
                    // Pour mettre à jour
                    OnParametresSerieModifies();
                }
            }
            else if (Serie is POSerieVoieClavier)
            {
                POSerieVoieClavier serie = Serie as POSerieVoieClavier;
                PODlgParametresCapteurClavier dialog = new PODlgParametresCapteurClavier(serie.Parametres);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Unlike the time branch, only Parametres is replaced here; the series'
                    // Grandeur is left unchanged.
                    serie.Parametres = dialog.Parametres;
                    // Pour mettre à jour
                    OnParametresSerieModifies();
                }
            }
            else if (Serie is PODonnees.POSerieEntreeCapteurAcquisitionManuelle)
            {
                PODonnees.POSerieEntreeCapteurAcquisitionManuelle serie = Serie as PODonnees.POSerieEntreeCapteurAcquisitionManuelle;
                Fensanix.Dialogues.PODlgChoixMode dialog =
                    new PODlgChoixMode((POAcquisitionManuelleParametres)serie.Parametres);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    serie.Parametres = (POParametres.POBoutonParametres)dialog.Parametres;
                    // Pour mettre à jour
                    OnParametresSerieModifies();
                }
            }
        }
    }
}
