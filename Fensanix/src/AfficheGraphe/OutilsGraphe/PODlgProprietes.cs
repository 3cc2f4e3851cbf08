/*
 * Shows a modal tabbed property editor and copies the caller's values into its controls, then back
 * out only when the user confirms. The caller first sets the properties and the PeutChanger flags,
 * then shows the form. PODlgParamTexte_Load fills the controls and removes each tab whose flag is
 * false. The button handlers only change working copies (the color bitmaps and m_FontChoix).
 * EventBtnOKClick writes those copies and the control states back to the fields, so after Annuler
 * the properties still return the caller's values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ImageComboBox;



namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    public partial class PODlgProprietes : Form
    {
        public PODlgProprietes()
        {
            InitializeComponent();
        }

        #region VARIABLES
        /// <summary>
        /// Left unset, this holds the enum's zero value, DashStyle.Solid, so a caller that never
        /// sets LigneStyle gets the first combo entry selected.
        /// </summary>
        private DashStyle m_LigneStyle;
        private bool m_FlecheDebut;
        private bool m_FlecheFin;
        /// <summary>
        /// These three flags default to false, unlike PeutChangerTexte and PeutChangerLigne. Unless
        /// the caller sets them, the Affichage tab is removed on load and the orientation radios
        /// are neither filled nor read back.
        /// </summary>
        private bool m_PeutChangerAffichage;
        private bool m_PeutChangerFrequence;
        private bool m_PeutChangerOrientation;
        private Color m_LigneCouleur = Color.Black;
        private int m_LigneEpaisseur = 1;
        private int m_FlecheTaille = 4;
        /// <summary>
        /// Public fields read only during load. A false ChoixFlecheFin hides the end-arrow box, and
        /// a false ChoixFleche disables the whole arrow group.
        /// </summary>
        public bool ChoixFlecheFin = true;
        public bool ChoixFleche = true;
        /// <summary>
        /// Each 100x15 bitmap is both the swatch shown on a color button and the working store for
        /// that color. EventBtnOKClick reads the chosen color back from pixel (0, 0).
        /// </summary>
        private Bitmap m_BtnCouleurImage = new Bitmap(100, 15);
        private bool m_DessineContour = true;
        private bool m_DessineFond = true;
        private Color m_CouleurTexte = Color.Black;
        private Color m_CouleurContour = Color.Black;
        private Color m_CouleurFond = Color.Coral;
        private Font m_FontTexte = new Font(FontFamily.GenericSansSerif, 8);
        /// <summary>
        /// m_FontChoix is the pending choice changed by the font dialog. m_FontTexte, which the
        /// FontTexte getter returns, takes its value only when OK is clicked.
        /// </summary>
        private Font m_FontChoix = new Font(FontFamily.GenericSansSerif, 8);
        private int m_EpaisseurContour = 1;
        private string m_Texte = "";
        private Bitmap m_CouleurTexteImage = new Bitmap(100, 15);
        private Bitmap m_CouleurContourImage = new Bitmap(100, 15);
        private Bitmap m_CouleurFondImage = new Bitmap(100, 15);
        private bool m_AfficheCoordonnees = true;
        private bool m_AfficheEcartX = true;
        private bool m_AfficheEcartY = true;
        private bool m_AfficheEquation = true;
        private bool m_AfficheFrequence = true;
        private bool m_OrientationVertical = true;
        private bool m_PeutChangerTexte = true;
        private bool m_PeutChangerLigne = true;  
        #endregion

        #region PROPRIETES

        public Color LigneCouleur
        {
            get { return m_LigneCouleur; }
            set { m_LigneCouleur = value; }
        }

        public DashStyle LigneStyle
        {
            get { return m_LigneStyle; }
            set { m_LigneStyle = value; }
        }

        public int LigneEpaisseur
        {
            get { return m_LigneEpaisseur; }
            set { m_LigneEpaisseur = value; }
        }

        public bool FlecheDebut
        {
            get { return m_FlecheDebut; }
            set { m_FlecheDebut = value; }
        }

        public bool FlecheFin
        {
            get { return m_FlecheFin; }
            set { m_FlecheFin = value; }
        }

        public int FlecheTaille
        {
            get { return m_FlecheTaille; }
            set { m_FlecheTaille = value; }
        }

        public bool DessineContour
        {
            get { return m_DessineContour; }
            set { m_DessineContour = value; }
        }

        public bool DessineFond
        {
            get { return m_DessineFond; }
            set { m_DessineFond = value; }
        }

        public Color CouleurTexte
        {
            get { return m_CouleurTexte; }
            set { m_CouleurTexte = value; }
        }

        public Color CouleurContour
        {
            get { return m_CouleurContour; }
            set { m_CouleurContour = value; }
        }

        public Color CouleurFond
        {
            get { return m_CouleurFond; }
            set { m_CouleurFond = value; }
        }

        /// <summary>
        /// Setting both fields makes the font dialog and the button label start from the caller's
        /// font rather than the generic default.
        /// </summary>
        public Font FontTexte
        {
            get { return m_FontTexte; }
            set
            {
                m_FontTexte = value;
                m_FontChoix = value;
            }
        }


        public int EpaisseurContour
        {
            get { return m_EpaisseurContour; }
            set { m_EpaisseurContour = value; }
        }

        public string Texte
        {
            get { return m_Texte; }
            set { m_Texte = value; }
        }

        public bool AfficheCoordonnees
        {
            get { return m_AfficheCoordonnees; }
            set { m_AfficheCoordonnees = value; }
        }

        public bool AfficheEcartX
        {
            get { return m_AfficheEcartX; }
            set { m_AfficheEcartX = value; }
        }

        public bool AfficheEcartY
        {
            get { return m_AfficheEcartY; }
            set { m_AfficheEcartY = value; }
        }

        public bool AfficheEquation
        {
            get { return m_AfficheEquation; }
            set { m_AfficheEquation = value; }
        }

        public bool AfficheFrequence
        {
            get { return m_AfficheFrequence; }
            set { m_AfficheFrequence = value; }
        }

        public bool OrientationVertical
        {
            get { return m_OrientationVertical; }
            set { m_OrientationVertical = value; }
        }

        public bool PeutChangerTexte
        {
            get { return m_PeutChangerTexte; }
            set { m_PeutChangerTexte = value; }
        }

        public bool PeutChangerLigne
        {
            get { return m_PeutChangerLigne; }
            set { m_PeutChangerLigne = value; }
        }

        public bool PeutChangerAffichage
        {
            get { return m_PeutChangerAffichage; }
            set { m_PeutChangerAffichage = value; }
        }

        public bool PeutChangerFrequence
        {
            get { return m_PeutChangerFrequence; }
            set { m_PeutChangerFrequence = value; }
        }

        public bool PeutChangerOrientation
        {
            get { return m_PeutChangerOrientation; }
            set { m_PeutChangerOrientation = value; }
        }

        public TabPage TabPageTexte
        {
            get { return m_TabPageTexte; }
        }

        public TabPage TabPageLigne
        {
            get { return m_TabPageLigne; }
        }

        public TabControl TabControl
        {
            get { return m_TabCtrl; }
        }
        #endregion

        #region EVENEMENTS
        /// <summary>
        /// Each section runs only when its PeutChanger flag allows it. Otherwise its tab is taken
        /// out of m_TabCtrl, so a caller cannot reach those controls through the dialog.
        /// </summary>
        private void PODlgParamTexte_Load(object _sender, EventArgs _e)
        {
            if (m_PeutChangerTexte)
            {
                m_ChkContourDessin.Checked = m_DessineContour;
                m_ChkFond.Checked = m_DessineFond;

                SetColorBitmap(m_CouleurContourImage, m_CouleurContour);
                SetColorBitmap(m_CouleurFondImage, m_CouleurFond);
                SetColorBitmap(m_CouleurTexteImage, m_CouleurTexte);

                m_BtnContourCouleur.Image = m_CouleurContourImage;
                m_BtnCouleurPolice.Image = m_CouleurTexteImage;
                m_BtnFondCouleur.Image = m_CouleurFondImage;

                // The font button shows the font's name, drawn in that family at a fixed size of
                // 8, so a large chosen size does not overflow the button.
                m_BtnChoixPolice.Text = m_FontChoix.Name;
                m_BtnChoixPolice.Font = new Font(m_FontChoix.FontFamily, 8);

                // Stored text uses '\n' as its line separator. For example "ab\ncd" becomes the
                // two lines "ab" and "cd", and EventBtnOKClick joins them back the same way.
                m_TexteBox.Lines = m_Texte.Split('\n');
                // NumericUpDown throws ArgumentOutOfRangeException for values outside its range.
                // The caller's EpaisseurContour must be 1 to 5, LigneEpaisseur 1 to 5 and
                // FlecheTaille 2 to 20, or loading fails here.
                m_NumUDContourEpaisseur.Value = m_EpaisseurContour;
            }
            else
            {
                m_TabCtrl.TabPages.Remove(m_TabPageTexte);
            }

            if (m_PeutChangerLigne)
            {
                SetColorBitmap(m_BtnCouleurImage, m_LigneCouleur);
                m_BtnCouleur.Image = m_BtnCouleurImage;

                // Maps the style to the combo order set in the designer: 0 Solid, 1 Dot, 2 Dash, 3
                // DashDot, 4 DashDotDot. A style not listed, such as Custom, leaves SelectedIndex
                // at its initial value, which is -1 when nothing is selected.
                switch (m_LigneStyle)
                {
                    case DashStyle.Solid:
                        m_CmbStyle.SelectedIndex = 0;
                        break;
                    case DashStyle.Dash:
                        m_CmbStyle.SelectedIndex = 2;
                        break;
                    case DashStyle.Dot:
                        m_CmbStyle.SelectedIndex = 1;
                        break;
                    case DashStyle.DashDot:
                        m_CmbStyle.SelectedIndex = 3;
                        break;
                    case DashStyle.DashDotDot:
                        m_CmbStyle.SelectedIndex = 4;
                        break;
                }

                m_NumUDLigneEpaisseur.Value = m_LigneEpaisseur;
                m_ChkDebut.Checked = m_FlecheDebut;
                m_ChkFin.Checked = m_FlecheFin;
                m_NumUDTailleFleche.Value = m_FlecheTaille;

                // When hidden, the end checkbox still holds m_FlecheFin, so the value passes
                // through OK unchanged.
                if (!ChoixFlecheFin)
                {
                    m_ChkFin.Visible = false;
                    m_ChkDebut.Text = "Fleche";
                }

                if (!ChoixFleche)
                {
                    m_GrpFleches.Enabled = false;
                }

            }
            else
            {
                m_TabCtrl.TabPages.Remove(m_TabPageLigne);
            }
            if (m_PeutChangerAffichage)
            {
                m_ChkCoordonnees.Checked = m_AfficheCoordonnees;
                m_ChkEcartX.Checked = m_AfficheEcartX;
                m_ChkEcartY.Checked = m_AfficheEcartY;
                m_ChkEquation.Checked = m_AfficheEquation;
                m_ChkFrequence.Checked = m_AfficheFrequence;
                if (m_PeutChangerFrequence)
                {
                    m_ChkFrequence.Enabled = true; 
                }
                else
                {
                    m_ChkFrequence.Enabled = false; 
                }
            }
            else
            {
                m_TabCtrl.TabPages.Remove(m_TabAffichage);
            }
            // Checking one radio clears the other, since both sit on the same tab page. Exactly
            // one is set when this flag is true.
            if (m_PeutChangerOrientation)
            {
                if (m_OrientationVertical)
                {
                    m_rdVertical.Checked = true;
                }
                else
                {
                    m_rdHorizontal.Checked = true;
                }
            }
        }

        /// <summary>
        /// Fills every pixel: 100 x 15 = 1500 SetPixel calls per color. The button keeps a
        /// reference to the same bitmap, so a later Invalidate is enough to show the new swatch.
        /// </summary>
        private void SetColorBitmap(Bitmap _bitmap, Color _color)
        {
            for (int i = 0; i < _bitmap.Width; ++i)
            {
                for (int j = 0; j < _bitmap.Height; ++j)
                {
                    _bitmap.SetPixel(i, j, _color);
                }
            }
        }

        /// <summary>
        /// Runs before the form closes, because m_BtnOK carries DialogResult.OK. Only the sections
        /// allowed by the flags are copied back, and the rest keep their incoming values.
        /// </summary>
        private void EventBtnOKClick(object _sender, EventArgs _e)
        {
            if (m_PeutChangerTexte)
            {
                m_DessineContour = m_ChkContourDessin.Checked;
                m_DessineFond = m_ChkFond.Checked;

                // GetPixel returns the stored ARGB value as an unnamed Color. Comparing it with a
                // named color such as Color.Black using Equals gives false even when the ARGB
                // values match.
                m_CouleurContour = m_CouleurContourImage.GetPixel(0, 0);
                m_CouleurFond = m_CouleurFondImage.GetPixel(0, 0);
                m_CouleurTexte = m_CouleurTexteImage.GetPixel(0, 0);

                // Rebuilds the text with '\n' between lines and none after the last. An empty box
                // has no lines and so gives back an empty string.
                m_Texte = "";
                for (int i = 0; i < m_TexteBox.Lines.Length; ++i)
                {
                    m_Texte += m_TexteBox.Lines[i];
                    if (i != m_TexteBox.Lines.Length - 1)
                    {
                        m_Texte += '\n';
                    }
                }


                m_EpaisseurContour = Convert.ToInt32(m_NumUDContourEpaisseur.Value);

                m_FontTexte = m_FontChoix;
            }

            if (m_PeutChangerLigne)
            {
                m_LigneCouleur = m_BtnCouleurImage.GetPixel(0, 0);

                // With SelectedIndex -1 no case matches and m_LigneStyle keeps its previous value.
                // A style that the combo could not show therefore survives OK unchanged.
                switch (m_CmbStyle.SelectedIndex)
                {
                    case 0:
                        m_LigneStyle = DashStyle.Solid;
                        break;
                    case 2:
                        m_LigneStyle = DashStyle.Dash;
                        break;
                    case 1:
                        m_LigneStyle = DashStyle.Dot;
                        break;
                    case 3:
                        m_LigneStyle = DashStyle.DashDot;
                        break;
                    case 4:
                        m_LigneStyle = DashStyle.DashDotDot;
                        break;
                }

                m_LigneEpaisseur = Convert.ToInt32(m_NumUDLigneEpaisseur.Value);

                m_FlecheDebut = m_ChkDebut.Checked;
                m_FlecheFin = m_ChkFin.Checked;
                m_FlecheTaille = Convert.ToInt32(m_NumUDTailleFleche.Value);
            }

            if (m_PeutChangerAffichage)
            {
                m_AfficheFrequence = m_ChkFrequence.Checked;
                m_AfficheEquation = m_ChkEquation.Checked;
                m_AfficheEcartY = m_ChkEcartY.Checked;
                m_AfficheEcartX = m_ChkEcartX.Checked;
                m_AfficheCoordonnees = m_ChkCoordonnees.Checked;
            }

            if (m_PeutChangerOrientation)
            {
                m_OrientationVertical = m_rdVertical.Checked ? true : false;
            }
        }

        /// <summary>
        /// The dialog opens on the current pending font. Cancelling the dialog leaves m_FontChoix
        /// and the button label unchanged.
        /// </summary>
        private void EventBtnChoixPoliceClick(object _sender, EventArgs _e)
        {
            m_FontDialogue.Font = m_FontChoix;
            if (m_FontDialogue.ShowDialog() == DialogResult.OK)
            {
                m_FontChoix = m_FontDialogue.Font;
                m_BtnChoixPolice.Text = m_FontChoix.Name;
                m_BtnChoixPolice.Font = new Font(m_FontChoix.FontFamily, 8);
            }
        }


        /// <summary>
        /// All four color buttons share m_CouleurDialogue. It reopens on the last color picked in
        /// any of them, not on the color of the button clicked.
        /// </summary>
        private void EventBtnContourCouleurClick(object _sender, EventArgs _e)
        {
            if (m_CouleurDialogue.ShowDialog() == DialogResult.OK)
            {
                SetColorBitmap(m_CouleurContourImage, m_CouleurDialogue.Color);
                m_BtnContourCouleur.Invalidate();
            }
        }

        private void EventBtnFondCouleurClick(object _sender, EventArgs _e)
        {
            if (m_CouleurDialogue.ShowDialog() == DialogResult.OK)
            {
                SetColorBitmap(m_CouleurFondImage, m_CouleurDialogue.Color);
                m_BtnFondCouleur.Invalidate();
            }
        }

        private void EventBtnTexteCouleurClick(object _sender, EventArgs _e)
        {
            if (m_CouleurDialogue.ShowDialog() == DialogResult.OK)
            {
                SetColorBitmap(m_CouleurTexteImage, m_CouleurDialogue.Color);
                m_BtnCouleurPolice.Invalidate();
            }
        }

        private void EventBtnCouleurClick(object _sender, EventArgs _e)
        {
            m_CouleurDialogue.FullOpen = true;
            if (m_CouleurDialogue.ShowDialog() == DialogResult.OK)
            {
                SetColorBitmap(m_BtnCouleurImage, m_CouleurDialogue.Color);
                m_BtnCouleur.Invalidate();
            }
        }   
        #endregion
    }
}
