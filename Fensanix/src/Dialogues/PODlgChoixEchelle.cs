using System;
using System.Windows.Forms;
using POParametres;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Settings of the three axes of a graph, one tab each: bounds and graduation or automatic
    /// mode, log scale, colour; the display of the vertical axes, the place of the horizontal
    /// axis and the orthonormal mode (carried by the left axis). The dialog edits copies of the
    /// given parameters, so Cancel changes nothing; after OK the caller reads the copies and
    /// TypeModifie / AutomatiqueActive.
    /// </summary>
    public partial class PODlgChoixEchelle : Form
    {
        public enum E_Echelle
        {
            Abscisse,
            Gauche,
            Droite
        }

        // Attributs
        /// <summary>
        /// Tab opened first. It is static and set by the caller after the constructor, so it is
        /// applied in EventLoad.
        /// </summary>
        private static E_Echelle m_TabEchelle = E_Echelle.Abscisse;
        private POEchelleParametres[] m_Origines;
        private POEchelleParametres[] m_Parametres;
        private bool m_TypeModifie;
        private bool m_AutomatiqueActive;

        // Propriétés
        public static E_Echelle TabEchelle { get { return m_TabEchelle; } set { m_TabEchelle = value; } }
        public POEchelleParametres ParametresAbscisse { get { return m_Parametres[(int)E_Echelle.Abscisse]; } }
        public POEchelleParametres ParametresGauche { get { return m_Parametres[(int)E_Echelle.Gauche]; } }
        public POEchelleParametres ParametresDroite { get { return m_Parametres[(int)E_Echelle.Droite]; } }
        /// <summary>
        /// True when the log/linear type of an axis changed.
        /// </summary>
        public bool TypeModifie { get { return m_TypeModifie; } }
        /// <summary>
        /// True when the automatic mode was switched on for an axis.
        /// </summary>
        public bool AutomatiqueActive { get { return m_AutomatiqueActive; } }

        // Constructeur
        public PODlgChoixEchelle(POEchelleParametres _abscisse, POEchelleParametres _gauche, POEchelleParametres _droite)
        {
            m_Origines = new POEchelleParametres[] { _abscisse, _gauche, _droite };
            m_Parametres = new POEchelleParametres[3];
            for (int i = 0; i < 3; i++)
            {
                m_Parametres[i] = new POEchelleParametres(m_Origines[i]);
            }
            InitializeComponent();
        }

        private void EventLoad(object _sender, EventArgs _args)
        {
            for (int i = 0; i < 3; i++)
            {
                POEchelleParametres p = m_Parametres[i];
                m_ChkAutomatique[i].Checked = p.Automatique;
                m_TxtMinimum[i].Text = p.ValeurMinimale.ToString();
                m_TxtMaximum[i].Text = p.ValeurMaximale.ToString();
                m_TxtGraduation[i].Text = p.Graduation.ToString();
                m_ChkLogarithme[i].Checked = p.Logarithme;
                m_BtnCouleur[i].BackColor = p.Couleur;
                EventAutomatiqueCheckedChanged(m_ChkAutomatique[i], EventArgs.Empty);
            }
            m_ChkAfficherGauche.Checked = ParametresGauche.Afficher;
            m_ChkAfficherDroite.Checked = ParametresDroite.Afficher;
            m_ChkOrthonorme.Checked = ParametresGauche.Orthonorme;
            // The items follow the order of E_Emplacement (Haut, Bas, Zero). Another place leaves
            // the list unselected and is kept on OK.
            if ((int)ParametresAbscisse.Emplacement < m_CmbEmplacement.Items.Count)
            {
                m_CmbEmplacement.SelectedIndex = (int)ParametresAbscisse.Emplacement;
            }
            m_TabEchelles.SelectedIndex = (int)m_TabEchelle;
        }

        /// <summary>
        /// Bounds and graduation are typed only when the axis is not automatic.
        /// </summary>
        private void EventAutomatiqueCheckedChanged(object _sender, EventArgs _args)
        {
            int i = Array.IndexOf(m_ChkAutomatique, _sender);
            m_TxtMinimum[i].Enabled = !m_ChkAutomatique[i].Checked;
            m_TxtMaximum[i].Enabled = !m_ChkAutomatique[i].Checked;
            m_TxtGraduation[i].Enabled = !m_ChkAutomatique[i].Checked;
        }

        private void EventBtnCouleurClick(object _sender, EventArgs _args)
        {
            Button bouton = (Button)_sender;
            m_DlgCouleur.Color = bouton.BackColor;
            if (m_DlgCouleur.ShowDialog() == DialogResult.OK)
            {
                bouton.BackColor = m_DlgCouleur.Color;
            }
        }

        /// <summary>
        /// Every axis is checked before any copy is written. A refused entry opens its tab and
        /// keeps the dialog open (the OK button has no DialogResult of its own).
        /// </summary>
        private void EventBtnOKClick(object _sender, EventArgs _args)
        {
            double[] min = new double[3], max = new double[3], graduation = new double[3];
            for (int i = 0; i < 3; i++)
            {
                if (m_ChkAutomatique[i].Checked)
                {
                    continue;
                }
                string erreur = null;
                if (!double.TryParse(m_TxtMinimum[i].Text, out min[i]))
                    erreur = "La valeur minimale est incorrecte.";
                else if (!double.TryParse(m_TxtMaximum[i].Text, out max[i]))
                    erreur = "La valeur maximale est incorrecte.";
                else if (!double.TryParse(m_TxtGraduation[i].Text, out graduation[i]))
                    erreur = "La graduation est incorrecte.";
                else if (min[i] >= max[i])
                    erreur = "La valeur minimale doit être inférieure à la valeur maximale";
                else if (graduation[i] <= 0)
                    erreur = "La graduation doit être positive.";
                if (erreur != null)
                {
                    m_TabEchelles.SelectedIndex = i;
                    MessageBox.Show(erreur, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            m_TypeModifie = false;
            m_AutomatiqueActive = false;
            for (int i = 0; i < 3; i++)
            {
                POEchelleParametres p = m_Parametres[i];
                p.Automatique = m_ChkAutomatique[i].Checked;
                if (!p.Automatique)
                {
                    p.ValeurMinimale = min[i];
                    p.ValeurMaximale = max[i];
                    p.Graduation = graduation[i];
                }
                p.Logarithme = m_ChkLogarithme[i].Checked;
                p.Couleur = m_BtnCouleur[i].BackColor;
                m_TypeModifie |= p.Logarithme != m_Origines[i].Logarithme;
                m_AutomatiqueActive |= p.Automatique && !m_Origines[i].Automatique;
            }
            ParametresGauche.Afficher = m_ChkAfficherGauche.Checked;
            ParametresDroite.Afficher = m_ChkAfficherDroite.Checked;
            ParametresGauche.Orthonorme = m_ChkOrthonorme.Checked;
            if (m_CmbEmplacement.SelectedIndex >= 0)
            {
                ParametresAbscisse.Emplacement = (POEchelleParametres.E_Emplacement)m_CmbEmplacement.SelectedIndex;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
