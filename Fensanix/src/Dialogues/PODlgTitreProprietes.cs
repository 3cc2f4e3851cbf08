/*
 * Edits a graph title's settings: the text, the font, the text color, the background color and
 * whether a border is drawn. It works on the POTitreGraphiqueParametres object handed to the
 * constructor. It writes into that object only in the OK handler, so Annuler leaves it as it was.
 * Chosen colors are kept by painting them into bitmaps that also serve as the images of the color
 * buttons, and OK reads them back from the first pixel. The chosen font is held in m_FontChoix
 * until OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fensanix.Controles;

namespace Fensanix.Dialogues
{
    public class PODlgTitreProprietes : Form
    {
        #region Champs

        private IContainer components;
        private Button m_BtnOK;
        private Button m_BtnAnnuler;
        private FontDialog m_FontDialogue;
        private ColorDialog m_CouleurDialogue;
        private GroupBox m_GrpPolice;
        private Button m_BtnCouleurPolice;
        private Label m_FontCouleur;
        private Button m_BtnChoixPolice;
        private Label m_LabelTexte;
        private TextBox m_TexteBox;
        private GroupBox m_GrpFond;
        private Button m_BtnFondCouleur;
        private Label m_LblFondCouleur;
        private CheckBox m_ChkContourLabelTitre;

        /// <summary>
        /// Edited in place; Parametres returns this same object, not a copy.
        /// </summary>
        private POTitreGraphiqueParametres m_Parametres;
        private Font m_FontChoix;

        /// <summary>
        /// Each 100 by 15 bitmap is filled with one color. It serves both as a button face and as
        /// the store of that color.
        /// </summary>
        private Bitmap m_CouleurTexteImage = new Bitmap(100, 15);
        private Bitmap m_CouleurContourImage = new Bitmap(100, 15);
        private Bitmap m_CouleurFondImage = new Bitmap(100, 15);

        #endregion

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="_parametres">Les paramètres à afficher</param>
        public PODlgTitreProprietes(POTitreGraphiqueParametres _parametres)
        {
            // InitializeComponent runs before the null check, so a null argument throws only after
            // the controls are built.
            InitializeComponent();

            if (_parametres == null)
            {
                throw new ArgumentNullException();
            }
            m_Parametres = _parametres;
        } // CONSTRUCTEUR

        /// <summary>
        /// Retourne les paramètres modifiés
        /// </summary>
        public POTitreGraphiqueParametres Parametres
        {
            get { return m_Parametres; }
        }

        /// <summary>
        /// Gestion de l'évènement chargement de la fenêtre
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_e"></param>
        void PODlgParamTexte_Load(object _sender, EventArgs _e)
        {
            m_ChkContourLabelTitre.Checked = m_Parametres.Bordure;

            SetColorBitmap(m_CouleurFondImage, m_Parametres.CouleurFond);
            SetColorBitmap(m_CouleurTexteImage, m_Parametres.CouleurTexte);
            m_BtnCouleurPolice.Image = m_CouleurTexteImage;
            m_BtnFondCouleur.Image = m_CouleurFondImage;
            // The stored text uses '\n' between lines, and splitting gives one TextBox line per
            // part; for example, "Titre\nSous-titre" shows as two lines.
            m_TexteBox.Lines = m_Parametres.Texte.Split(new char[] { '\n' });
            m_FontChoix = m_Parametres.Police;
        } // FONCTION

        /// <summary>
        /// Met à jour les paramètres lorsque on appuie sur le bouton OK
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_e"></param>
        void EventBtnOKClick(object _sender, EventArgs _e)
        {
            //Mise à jour des paramètres
            m_Parametres.Bordure = m_ChkContourLabelTitre.Checked;
            // Pixel (0, 0) holds the color painted by SetColorBitmap, either the one loaded in the
            // Load handler or the last one picked.
            m_Parametres.CouleurFond = m_CouleurFondImage.GetPixel(0, 0);
            m_Parametres.CouleurTexte = m_CouleurTexteImage.GetPixel(0, 0);
            m_Parametres.Texte = "";
            // Lines are joined with '\n' and no trailing separator, mirroring the split done on
            // load. Lines "A" and "B" give "A\nB", and an empty box leaves an empty string.
            for (int i = 0; i < m_TexteBox.Lines.Length; i++)
            {
                m_Parametres.Texte += m_TexteBox.Lines[i];
                if (i != m_TexteBox.Lines.Length - 1)
                {
                    m_Parametres.Texte += "\n";
                }
            }
            m_Parametres.Police = m_FontChoix;
        } // FONCTION

        /// <summary>
        /// Gestion de l'évènement click sur le bouton pour choisir la police
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_e"></param>
        void EventBtnChoixPoliceClick(object _sender, EventArgs _e)
        {
            // The font dialog opens on the current choice, and m_FontChoix changes only when that
            // dialog is confirmed.
            m_FontDialogue.Font = m_FontChoix;
            if (m_FontDialogue.ShowDialog() == DialogResult.OK)
            {
                m_FontChoix = m_FontDialogue.Font;
            }
        } // FONCTION

        /// <summary>
        /// Gestion de l'évènement click sur le bouton pour fond de couleur
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_e"></param>
        void EventBtnFondCouleurClick(object _sender, EventArgs _e)
        {
            if (m_CouleurDialogue.ShowDialog() == DialogResult.OK)
            {
                SetColorBitmap(m_CouleurFondImage, m_CouleurDialogue.Color);
                // The button still holds the same Bitmap object, now repainted in memory, so
                // Invalidate is needed for the new color to show.
                m_BtnFondCouleur.Invalidate();
            }
        } // FONCTION

        /// <summary>
        /// Gestion de l'évènement click sur le bouton pour texte de couleur
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_e"></param>
        void EventBtnTexteCouleurClick(object _sender, EventArgs _e)
        {
            if (m_CouleurDialogue.ShowDialog() == DialogResult.OK)
            {
                SetColorBitmap(m_CouleurTexteImage, m_CouleurDialogue.Color);
                m_BtnCouleurPolice.Invalidate();
            }
        } // FONCTION

        /// <summary>
        /// Gestion couleur bitmap
        /// </summary>
        /// <param name="_bitmap"></param>
        /// <param name="_color"></param>
        private void SetColorBitmap(Bitmap _bitmap, Color _color)
        {
            // Fills every pixel one at a time, which is 1500 SetPixel calls for a 100 by 15
            // bitmap.
            for (int i = 0; i < _bitmap.Width; ++i)
                for (int j = 0; j < _bitmap.Height; ++j)
                    _bitmap.SetPixel(i, j, _color);
        } // FONCTION

        #region Code généré par le concepteur

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form has no control box, so it is closed with OK, with Annuler, or with Escape
        /// through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_BtnOK = new Button();
            this.m_BtnAnnuler = new Button();
            this.m_FontDialogue = new FontDialog();
            this.m_CouleurDialogue = new ColorDialog();
            this.m_GrpPolice = new GroupBox();
            this.m_BtnCouleurPolice = new Button();
            this.m_FontCouleur = new Label();
            this.m_BtnChoixPolice = new Button();
            this.m_LabelTexte = new Label();
            this.m_TexteBox = new TextBox();
            this.m_GrpFond = new GroupBox();
            this.m_BtnFondCouleur = new Button();
            this.m_LblFondCouleur = new Label();
            this.m_ChkContourLabelTitre = new CheckBox();
            this.m_GrpPolice.SuspendLayout();
            this.m_GrpFond.SuspendLayout();
            this.SuspendLayout();
            //
            // m_BtnOK
            //
            this.m_BtnOK.DialogResult = DialogResult.OK;
            this.m_BtnOK.Location = new Point(333, 169);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new Size(75, 23);
            this.m_BtnOK.TabIndex = 3;
            this.m_BtnOK.Text = "&OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            this.m_BtnOK.Click += new EventHandler(this.EventBtnOKClick);
            //
            // m_BtnAnnuler
            //
            this.m_BtnAnnuler.DialogResult = DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new Point(240, 169);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new Size(75, 23);
            this.m_BtnAnnuler.TabIndex = 2;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            //
            // m_CouleurDialogue
            //
            this.m_CouleurDialogue.FullOpen = true;
            //
            // m_GrpPolice
            //
            this.m_GrpPolice.Controls.Add(this.m_BtnCouleurPolice);
            this.m_GrpPolice.Controls.Add(this.m_FontCouleur);
            this.m_GrpPolice.Controls.Add(this.m_BtnChoixPolice);
            this.m_GrpPolice.Location = new Point(7, 103);
            this.m_GrpPolice.Name = "m_GrpPolice";
            this.m_GrpPolice.Size = new Size(185, 89);
            this.m_GrpPolice.TabIndex = 13;
            this.m_GrpPolice.TabStop = false;
            this.m_GrpPolice.Text = "Police";
            //
            // m_BtnCouleurPolice
            //
            this.m_BtnCouleurPolice.Location = new Point(61, 55);
            this.m_BtnCouleurPolice.Name = "m_BtnCouleurPolice";
            this.m_BtnCouleurPolice.Size = new Size(109, 23);
            this.m_BtnCouleurPolice.TabIndex = 1;
            this.m_BtnCouleurPolice.UseVisualStyleBackColor = true;
            this.m_BtnCouleurPolice.Click += new EventHandler(this.EventBtnTexteCouleurClick);
            //
            // m_FontCouleur
            //
            this.m_FontCouleur.AutoSize = true;
            this.m_FontCouleur.Location = new Point(2, 60);
            this.m_FontCouleur.Name = "m_FontCouleur";
            this.m_FontCouleur.Size = new Size(43, 13);
            this.m_FontCouleur.TabIndex = 4;
            this.m_FontCouleur.Text = "Couleur";
            //
            // m_BtnChoixPolice
            //
            this.m_BtnChoixPolice.Location = new Point(23, 20);
            this.m_BtnChoixPolice.Name = "m_BtnChoixPolice";
            this.m_BtnChoixPolice.Size = new Size(130, 23);
            this.m_BtnChoixPolice.TabIndex = 0;
            this.m_BtnChoixPolice.Text = "Choix Police";
            this.m_BtnChoixPolice.UseVisualStyleBackColor = true;
            this.m_BtnChoixPolice.Click += new EventHandler(this.EventBtnChoixPoliceClick);
            //
            // m_LabelTexte
            //
            this.m_LabelTexte.AutoSize = true;
            this.m_LabelTexte.Location = new Point(9, 6);
            this.m_LabelTexte.Name = "m_LabelTexte";
            this.m_LabelTexte.Size = new Size(34, 13);
            this.m_LabelTexte.TabIndex = 12;
            this.m_LabelTexte.Text = "Texte";
            //
            // m_TexteBox
            //
            this.m_TexteBox.Location = new Point(8, 25);
            this.m_TexteBox.Multiline = true;
            this.m_TexteBox.Name = "m_TexteBox";
            this.m_TexteBox.Size = new Size(184, 72);
            this.m_TexteBox.TabIndex = 0;
            //
            // m_GrpFond
            //
            this.m_GrpFond.Controls.Add(this.m_BtnFondCouleur);
            this.m_GrpFond.Controls.Add(this.m_LblFondCouleur);
            this.m_GrpFond.Location = new Point(208, 19);
            this.m_GrpFond.Name = "m_GrpFond";
            this.m_GrpFond.Size = new Size(200, 78);
            this.m_GrpFond.TabIndex = 1;
            this.m_GrpFond.TabStop = false;
            this.m_GrpFond.Text = "Fond";
            //
            // m_BtnFondCouleur
            //
            this.m_BtnFondCouleur.Location = new Point(85, 29);
            this.m_BtnFondCouleur.Name = "m_BtnFondCouleur";
            this.m_BtnFondCouleur.Size = new Size(109, 23);
            this.m_BtnFondCouleur.TabIndex = 0;
            this.m_BtnFondCouleur.UseVisualStyleBackColor = true;
            this.m_BtnFondCouleur.Click += new EventHandler(this.EventBtnFondCouleurClick);
            //
            // m_LblFondCouleur
            //
            this.m_LblFondCouleur.AutoSize = true;
            this.m_LblFondCouleur.Location = new Point(7, 34);
            this.m_LblFondCouleur.Name = "m_LblFondCouleur";
            this.m_LblFondCouleur.Size = new Size(43, 13);
            this.m_LblFondCouleur.TabIndex = 2;
            this.m_LblFondCouleur.Text = "Couleur";
            //
            // m_ChkContourLabelTitre
            //
            this.m_ChkContourLabelTitre.AutoSize = true;
            this.m_ChkContourLabelTitre.Location = new Point(218, 123);
            this.m_ChkContourLabelTitre.Name = "m_ChkContourLabelTitre";
            this.m_ChkContourLabelTitre.Size = new Size(114, 17);
            this.m_ChkContourLabelTitre.TabIndex = 1;
            this.m_ChkContourLabelTitre.Text = "Dessine le contour";
            this.m_ChkContourLabelTitre.UseVisualStyleBackColor = true;
            //
            // PODlgTitreProprietes
            //
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new Size(417, 202);
            this.ControlBox = false;
            this.Controls.Add(this.m_ChkContourLabelTitre);
            this.Controls.Add(this.m_GrpPolice);
            this.Controls.Add(this.m_LabelTexte);
            this.Controls.Add(this.m_TexteBox);
            this.Controls.Add(this.m_GrpFond);
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_BtnAnnuler);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "PODlgLabelProprietes";
            this.Text = "Propriétés";
            this.Load += new EventHandler(this.PODlgParamTexte_Load);
            this.m_GrpPolice.ResumeLayout(false);
            this.m_GrpPolice.PerformLayout();
            this.m_GrpFond.ResumeLayout(false);
            this.m_GrpFond.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    } // CLASSE
} // NAMESPACE
