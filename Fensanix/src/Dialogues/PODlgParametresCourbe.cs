/*
 * A modal WinForms dialog edits how a curve is drawn: marker shape, marker thickness and marker
 * colour, plus line style, line thickness and line colour. The caller assigns Parametres, which
 * builds a working copy and pushes its values into the list boxes, spin boxes and colour buttons.
 * Those assignments raise the change handlers, which write into the same copy. Each change updates
 * the copy and repaints the preview panel at once. The panel's Paint handler draws a short sample
 * line with four markers from the copy. After closing, the caller reads Parametres back and checks
 * DialogResult.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using POParametres;

#endregion

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Dialogue pour les paramètres graphiques d'une courbe.
    /// </summary>
    public class PODlgParametresCourbe : Form
    {
        #region Attributs propres

        /// <summary>

        /// Listbox contenant les différentes valeurs possibles (avec images )

        /// pour le type de liaison.

        /// </summary>
        private POListBoxImages m_ListBoxLiaison;

        /// <summary>

        /// Listbox contenant les différentes valeurs possibles (avec images )

        /// pour le type de point.

        /// </summary>
        private POListBoxImages m_ListBoxPoints;

        /// <summary>

        /// Paramètres sélectionnés

        /// </summary>
        private POParametresGraphiquesCourbe m_Parametres;

        /// <summary>
        /// Holds the two ImageLists, which are created with this container, so Dispose releases
        /// them along with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button m_ButtonOK;
        private Button m_BtnAnnuler;
        /// <summary>
        /// Seven marker images whose order must match list box indices 0 to 6, with the empty entry
        /// last.
        /// </summary>
        private ImageList m_ListePoints;
        private GroupBox groupBoxPoints;
        private Button m_BtnCouleurPoints;
        /// <summary>
        /// One colour picker instance, reopened on every click of the marker colour button.
        /// </summary>
        private ColorDialog m_DlgCouleurPoints;
        private Label label1;
        private GroupBox groupBoxLiaison;
        private Label label4;
        private Label label3;
        private Label label2;
        private Button m_BtnCouleurLiaison;
        private ColorDialog m_DlgCouleurLiaison;
        /// <summary>
        /// Six line images whose order must match m_ListBoxLiaison indices 0 to 5, with the empty
        /// entry last.
        /// </summary>
        private ImageList m_ListeTraits;
        private GroupBox groupBox1;
        /// <summary>
        /// Preview surface; only panelResultat_Paint draws on it, and every change handler forces
        /// it to repaint.
        /// </summary>
        private Panel m_PanelResultat;
        private Label label6;
        private Label label5;
        private Label label7;
        /// <summary>
        /// Marker thickness; DrawPoint uses its value for both pen width and marker size.
        /// </summary>
        private NumericUpDown m_EpaisseurPoint;
        private Label label8;
        /// <summary>
        /// Line thickness; DrawTrait uses its value as the pen width.
        /// </summary>
        private NumericUpDown m_EpaisseurLiaison;
        #endregion

        #region Méthodes privées

        /// <summary>
        /// Usine à gaz de Visual
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal; the finalizer path, with
            // disposing false, skips them.
            if (disposing && (components != null))
                components.Dispose();

            // The base Form releases its child controls and window handle.
            base.Dispose(disposing);
        }
            /// <summary>

            /// Création et disposition des contrôles du dialogue.

            /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (PODlgParametresCourbe));
            this.m_ButtonOK = new System.Windows.Forms.Button();
            this.m_BtnAnnuler = new System.Windows.Forms.Button();
            this.m_ListePoints = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxPoints = new System.Windows.Forms.GroupBox();
            this.m_ListBoxPoints = new POListBoxImages();
            this.label7 = new System.Windows.Forms.Label();
            this.m_EpaisseurPoint = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_BtnCouleurPoints = new System.Windows.Forms.Button();
            this.m_DlgCouleurPoints = new System.Windows.Forms.ColorDialog();
            this.groupBoxLiaison = new System.Windows.Forms.GroupBox();
            this.m_ListBoxLiaison = new POListBoxImages();
            this.m_ListeTraits = new System.Windows.Forms.ImageList(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.m_EpaisseurLiaison = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_BtnCouleurLiaison = new System.Windows.Forms.Button();
            this.m_DlgCouleurLiaison = new System.Windows.Forms.ColorDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_PanelResultat = new System.Windows.Forms.Panel();
            this.groupBoxPoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.m_EpaisseurPoint)).BeginInit();
            this.groupBoxLiaison.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.m_EpaisseurLiaison)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ButtonOK
            // 
            this.m_ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ButtonOK.Location = new System.Drawing.Point(168, 278);
            this.m_ButtonOK.Name = "m_ButtonOK";
            this.m_ButtonOK.Size = new System.Drawing.Size(70, 30);
            this.m_ButtonOK.TabIndex = 1;
            this.m_ButtonOK.Text = "&OK";
            this.m_ButtonOK.UseVisualStyleBackColor = true;
            // 
            // m_BtnAnnuler
            // 
            this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(92, 278);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new System.Drawing.Size(70, 30);
            this.m_BtnAnnuler.TabIndex = 0;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            // 
            // m_ListePoints
            // 
            this.m_ListePoints.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("m_ListePoints.ImageStream")));
            this.m_ListePoints.TransparentColor = System.Drawing.Color.White;
            this.m_ListePoints.Images.SetKeyName(0, "point001.png");
            this.m_ListePoints.Images.SetKeyName(1, "point002.png");
            this.m_ListePoints.Images.SetKeyName(2, "point004.png");
            this.m_ListePoints.Images.SetKeyName(3, "point005.png");
            this.m_ListePoints.Images.SetKeyName(4, "point011.png");
            this.m_ListePoints.Images.SetKeyName(5, "point012.png");
            this.m_ListePoints.Images.SetKeyName(6, "vide.png");
            // 
            // groupBoxPoints
            // 
            this.groupBoxPoints.Controls.Add(this.m_ListBoxPoints);
            this.groupBoxPoints.Controls.Add(this.label7);
            this.groupBoxPoints.Controls.Add(this.m_EpaisseurPoint);
            this.groupBoxPoints.Controls.Add(this.label6);
            this.groupBoxPoints.Controls.Add(this.label5);
            this.groupBoxPoints.Controls.Add(this.label1);
            this.groupBoxPoints.Controls.Add(this.m_BtnCouleurPoints);
            this.groupBoxPoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold,
                                                               System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.groupBoxPoints.Location = new System.Drawing.Point(21, 6);
            this.groupBoxPoints.Name = "groupBoxPoints";
            this.groupBoxPoints.Size = new System.Drawing.Size(69, 206);
            this.groupBoxPoints.TabIndex = 2;
            this.groupBoxPoints.TabStop = false;
            this.groupBoxPoints.Text = "Points";
            // 
            // m_ListBoxPoints
            // 
            this.m_ListBoxPoints.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_ListBoxPoints.FormattingEnabled = true;
            this.m_ListBoxPoints.ItemHeight = 9;
            this.m_ListBoxPoints.Items.AddRange(new object[]
                                                    {
                                                        resources.GetObject("m_ListBoxPoints.Items"),
                                                        resources.GetObject("m_ListBoxPoints.Items1"),
                                                        resources.GetObject("m_ListBoxPoints.Items2"),
                                                        resources.GetObject("m_ListBoxPoints.Items3"),
                                                        resources.GetObject("m_ListBoxPoints.Items4"),
                                                        resources.GetObject("m_ListBoxPoints.Items5"),
                                                        resources.GetObject("m_ListBoxPoints.Items6")
                                                    });
            this.m_ListBoxPoints.ListeImage = this.m_ListePoints;
            this.m_ListBoxPoints.Location = new System.Drawing.Point(24, 39);
            this.m_ListBoxPoints.Name = "m_ListBoxPoints";
            this.m_ListBoxPoints.Size = new System.Drawing.Size(21, 67);
            this.m_ListBoxPoints.TabIndex = 1;
            this.m_ListBoxPoints.SelectedIndexChanged += new System.EventHandler(this.EventPointIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label7.Location = new System.Drawing.Point(51, 131);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(16, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "pt";
            // 
            // m_EpaisseurPoint
            // 
            this.m_EpaisseurPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                                 System.Drawing.FontStyle.Regular,
                                                                 System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.m_EpaisseurPoint.Location = new System.Drawing.Point(10, 129);
            this.m_EpaisseurPoint.Name = "m_EpaisseurPoint";
            this.m_EpaisseurPoint.Size = new System.Drawing.Size(40, 20);
            this.m_EpaisseurPoint.TabIndex = 3;
            this.m_EpaisseurPoint.ValueChanged += new System.EventHandler(this.EventPointEpaisseurChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label6.Location = new System.Drawing.Point(8, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Epaisseur";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label5.Location = new System.Drawing.Point(21, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Type";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label1.Location = new System.Drawing.Point(12, 162);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Couleur";
            // 
            // m_BtnCouleurPoints
            // 
            this.m_BtnCouleurPoints.BackColor = System.Drawing.Color.Black;
            this.m_BtnCouleurPoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                                   System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.m_BtnCouleurPoints.Location = new System.Drawing.Point(8, 177);
            this.m_BtnCouleurPoints.Name = "m_BtnCouleurPoints";
            this.m_BtnCouleurPoints.Size = new System.Drawing.Size(53, 19);
            this.m_BtnCouleurPoints.TabIndex = 6;
            this.m_BtnCouleurPoints.UseVisualStyleBackColor = false;
            this.m_BtnCouleurPoints.Click += new System.EventHandler(this.buttonCouleurPoints_Click);
            // 
            // groupBoxLiaison
            // 
            this.groupBoxLiaison.Controls.Add(this.m_ListBoxLiaison);
            this.groupBoxLiaison.Controls.Add(this.label8);
            this.groupBoxLiaison.Controls.Add(this.m_EpaisseurLiaison);
            this.groupBoxLiaison.Controls.Add(this.label4);
            this.groupBoxLiaison.Controls.Add(this.label3);
            this.groupBoxLiaison.Controls.Add(this.label2);
            this.groupBoxLiaison.Controls.Add(this.m_BtnCouleurLiaison);
            this.groupBoxLiaison.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold,
                                                                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.groupBoxLiaison.Location = new System.Drawing.Point(108, 6);
            this.groupBoxLiaison.Name = "groupBoxLiaison";
            this.groupBoxLiaison.Size = new System.Drawing.Size(130, 206);
            this.groupBoxLiaison.TabIndex = 3;
            this.groupBoxLiaison.TabStop = false;
            this.groupBoxLiaison.Text = "Liaison";
            // 
            // m_ListBoxLiaison
            // 
            this.m_ListBoxLiaison.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_ListBoxLiaison.FormattingEnabled = true;
            this.m_ListBoxLiaison.ItemHeight = 11;
            this.m_ListBoxLiaison.Items.AddRange(new object[]
                                                     {
                                                         resources.GetObject("m_ListBoxLiaison.Items"),
                                                         resources.GetObject("m_ListBoxLiaison.Items1"),
                                                         resources.GetObject("m_ListBoxLiaison.Items2"),
                                                         resources.GetObject("m_ListBoxLiaison.Items3"),
                                                         resources.GetObject("m_ListBoxLiaison.Items4"),
                                                         resources.GetObject("m_ListBoxLiaison.Items5")
                                                     });
            this.m_ListBoxLiaison.ListeImage = this.m_ListeTraits;
            this.m_ListBoxLiaison.Location = new System.Drawing.Point(28, 36);
            this.m_ListBoxLiaison.Name = "m_ListBoxLiaison";
            this.m_ListBoxLiaison.Size = new System.Drawing.Size(70, 70);
            this.m_ListBoxLiaison.TabIndex = 1;
            this.m_ListBoxLiaison.SelectedIndexChanged += new System.EventHandler(this.EventLiaisonIndexChanged);
            // 
            // m_ListeTraits
            // 
            this.m_ListeTraits.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("m_ListeTraits.ImageStream")));
            this.m_ListeTraits.TransparentColor = System.Drawing.Color.White;
            this.m_ListeTraits.Images.SetKeyName(0, "Trait001.png");
            this.m_ListeTraits.Images.SetKeyName(1, "Trait002.png");
            this.m_ListeTraits.Images.SetKeyName(2, "Trait006.png");
            this.m_ListeTraits.Images.SetKeyName(3, "Trait008.png");
            this.m_ListeTraits.Images.SetKeyName(4, "Trait007.png");
            this.m_ListeTraits.Images.SetKeyName(5, "Trait005.png");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label8.Location = new System.Drawing.Point(81, 132);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(16, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "pt";
            // 
            // m_EpaisseurLiaison
            // 
            this.m_EpaisseurLiaison.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                                   System.Drawing.FontStyle.Regular,
                                                                   System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.m_EpaisseurLiaison.Location = new System.Drawing.Point(40, 130);
            this.m_EpaisseurLiaison.Name = "m_EpaisseurLiaison";
            this.m_EpaisseurLiaison.Size = new System.Drawing.Size(40, 20);
            this.m_EpaisseurLiaison.TabIndex = 3;
            this.m_EpaisseurLiaison.ValueChanged += new System.EventHandler(this.EventLiaisonEpaisseurChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label4.Location = new System.Drawing.Point(37, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Epaisseur";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label3.Location = new System.Drawing.Point(48, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Trait";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label2.Location = new System.Drawing.Point(40, 162);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Couleur";
            // 
            // m_BtnCouleurLiaison
            // 
            this.m_BtnCouleurLiaison.BackColor = System.Drawing.Color.Black;
            this.m_BtnCouleurLiaison.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                                    System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.m_BtnCouleurLiaison.Location = new System.Drawing.Point(7, 177);
            this.m_BtnCouleurLiaison.Name = "m_BtnCouleurLiaison";
            this.m_BtnCouleurLiaison.Size = new System.Drawing.Size(116, 19);
            this.m_BtnCouleurLiaison.TabIndex = 6;
            this.m_BtnCouleurLiaison.UseVisualStyleBackColor = false;
            this.m_BtnCouleurLiaison.Click += new System.EventHandler(this.buttonCouleurLiaison_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_PanelResultat);
            this.groupBox1.Location = new System.Drawing.Point(22, 218);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(217, 54);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Aperçu";
            // 
            // m_PanelResultat
            // 
            this.m_PanelResultat.BackColor = System.Drawing.Color.Transparent;
            this.m_PanelResultat.Location = new System.Drawing.Point(9, 19);
            this.m_PanelResultat.Name = "m_PanelResultat";
            this.m_PanelResultat.Size = new System.Drawing.Size(201, 29);
            this.m_PanelResultat.TabIndex = 0;
            this.m_PanelResultat.Paint += new System.Windows.Forms.PaintEventHandler(this.panelResultat_Paint);
            // 
            // PODlgParametresCourbe
            // 
            this.AcceptButton = this.m_ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(259, 317);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxLiaison);
            this.Controls.Add(this.m_ButtonOK);
            this.Controls.Add(this.m_BtnAnnuler);
            this.Controls.Add(this.groupBoxPoints);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PODlgParametresCourbe";
            this.Text = "Paramètres graphiques";
            this.groupBoxPoints.ResumeLayout(false);
            this.groupBoxPoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.m_EpaisseurPoint)).EndInit();
            this.groupBoxLiaison.ResumeLayout(false);
            this.groupBoxLiaison.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.m_EpaisseurLiaison)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

            /// <summary>

            /// à l'ouverture du dialogue, initialisation de l'affichage.

            /// </summary>
            /// <param name="_param">Paramètres pour l'affichage</param>
        private void ChargeParametres(POParametresGraphiquesCourbe _param)
        {
            // The dialog works on its own copy, so the caller's object is untouched until it reads
            // Parametres back. The copy must exist before the SelectedIndex and Value assignments
            // below, because those fire the change handlers, which write into m_Parametres.
            m_Parametres = new POParametresGraphiquesCourbe(_param);
            // Points
            switch (_param.TypePoint)
            {
                // A type with no case here leaves the list at its previous selection (-1 on first
                // load). No event then fires, and the copy keeps the type it already holds.
                case E_TypePointCourbe.Aucun:
                    // The list index must match the order of the images in m_ListePoints and the
                    // cases in EventPointIndexChanged. "Empty" is the last entry, index 6. Change
                    // all three together.
                    m_ListBoxPoints.SelectedIndex = 6;
                    break;

                case E_TypePointCourbe.CroixDroite:
                    m_ListBoxPoints.SelectedIndex = 0;
                    break;

                case E_TypePointCourbe.CroixOblique:
                    m_ListBoxPoints.SelectedIndex = 1;
                    break;

                case E_TypePointCourbe.CarrePlein:
                    m_ListBoxPoints.SelectedIndex = 2;
                    break;

                case E_TypePointCourbe.Carre:
                    m_ListBoxPoints.SelectedIndex = 3;
                    break;

                case E_TypePointCourbe.Disque:
                    m_ListBoxPoints.SelectedIndex = 4;
                    break;

                case E_TypePointCourbe.Cercle:
                    m_ListBoxPoints.SelectedIndex = 5;
                    break;
            }
            // NumericUpDown keeps its default range of 0 to 100 here, so a thickness outside it
            // throws on assignment. The ValueChanged it raises writes the same value back into the
            // copy.
            m_EpaisseurPoint.Value = _param.EpaisseurPoint;
            // Only the button's look is set here; no handler of this dialog listens to BackColor,
            // so m_Parametres is not written by this line.
            m_BtnCouleurPoints.BackColor = _param.ColorPoint;

            // Liaison
            switch (_param.TypeLiaison)
            {
                case E_TypeLiaisonCourbe.Aucun:
                    // Same rule as for points: the index must follow the order of m_ListeTraits
                    // and EventLiaisonIndexChanged, with "Empty" last at index 5.
                    m_ListBoxLiaison.SelectedIndex = 5;
                    break;

                case E_TypeLiaisonCourbe.Solide:
                    m_ListBoxLiaison.SelectedIndex = 0;
                    break;

                case E_TypeLiaisonCourbe.Traits:
                    m_ListBoxLiaison.SelectedIndex = 1;
                    break;

                case E_TypeLiaisonCourbe.Points:
                    m_ListBoxLiaison.SelectedIndex = 2;
                    break;

                case E_TypeLiaisonCourbe.TraitPoint:
                    m_ListBoxLiaison.SelectedIndex = 3;
                    break;

                case E_TypeLiaisonCourbe.TraitPointPoint:
                    m_ListBoxLiaison.SelectedIndex = 4;
                    break;
            }
            // If the value equals the control's current one (0 on first load), ValueChanged does
            // not fire. The copy then keeps the thickness it already holds.
            m_EpaisseurLiaison.Value = _param.EpaisseurTrait;
            // As for points, this only shows the colour on the button.
            m_BtnCouleurLiaison.BackColor = _param.ColorLiaison;
        }

            /// <summary>

            /// Ouvre un dialogue de sélection de couleur.

            /// </summary>
        private void buttonCouleurPoints_Click(object sender, EventArgs e)
        {
            // The picker opens on the current colour. On Cancel nothing changes, yet the preview
            // still redraws.
            m_DlgCouleurPoints.Color = m_Parametres.ColorPoint;
            // ShowDialog blocks until the picker closes; only OK writes the new colour.
            if (m_DlgCouleurPoints.ShowDialog() == DialogResult.OK)
            {
                // The copy and the button are updated together, so the button always shows the
                // colour the preview draws.
                m_Parametres.ColorPoint = m_DlgCouleurPoints.Color;
                m_BtnCouleurPoints.BackColor = m_DlgCouleurPoints.Color;
            }
            // Mise à jour
            m_PanelResultat.Invalidate();
            // Update paints the panel now rather than waiting for the next idle paint. The preview
            // therefore follows each change at once.
            m_PanelResultat.Update();
        }

            /// <summary>

            /// Ouvre un dialogue de sélection de couleur.

            /// </summary>
        private void buttonCouleurLiaison_Click(object sender, EventArgs e)
        {
            // Same pattern as the marker colour: the picker opens on the copy's current line
            // colour.
            m_DlgCouleurLiaison.Color = m_Parametres.ColorLiaison;
            if (m_DlgCouleurLiaison.ShowDialog() == DialogResult.OK)
            {
                m_Parametres.ColorLiaison = m_DlgCouleurLiaison.Color;
                m_BtnCouleurLiaison.BackColor = m_DlgCouleurLiaison.Color;
            }
            // Mise à jour
            m_PanelResultat.Invalidate();
            // Synchronous repaint, as in the other handlers.
            m_PanelResultat.Update();
        }

            /// <summary>

            /// Dessin de l'aperçu.

            /// </summary>
        private void panelResultat_Paint(object sender, PaintEventArgs e)
        {
            // Graphics of the panel, clipped to the area being repainted. Everything drawn reads
            // m_Parametres, so the preview shows the latest state of the copy.
            Graphics g = e.Graphics;

            // Partage en 5.
            int i = m_PanelResultat.Width/5;
            // With the 201 x 29 panel: i = 40 and h = 14. The line runs from x = 40 to x = 160,
            // and markers sit at 40, 80, 120 and 160.
            int h = m_PanelResultat.Height/2;

            // Dessin de la courbe
            DrawTrait(g, new Point(i, h), new Point(4*i, h));
            // j + 1 goes from 1 to 4, so the first and last markers land on the line's ends.
            for (int j = 0; j < 4; j++)
            {
                // Markers are drawn after the line so they cover it where they overlap.
                DrawPoint(g, new Point((j + 1)*i, h));
            }
        }

            /// <summary>

            /// Dessine un trait.

            /// </summary>
            /// <param name="g">Graphics où dessiner.</param>
            /// <param name="pt1">Extrémité du trait.</param>
            /// <param name="pt2">Extrémtié du trait.</param>
        private void DrawTrait(Graphics g, Point pt1, Point pt2)
        {
            // The line colour comes from the copy; the pen built from this brush paints in that
            // colour.
            Brush brush = new SolidBrush(m_Parametres.ColorLiaison);
            Pen pen = new Pen(brush);
            // Width in pixels from the line thickness. GDI+ draws a width of 0 as the thinnest
            // visible line, so the sample line stays visible at thickness 0.
            pen.Width = m_Parametres.EpaisseurTrait;
            // Style du trait
            switch (m_Parametres.TypeLiaison)
            {
                // Each case maps a line type to a GDI+ dash pattern. Dash and gap lengths scale
                // with the pen width, so a thicker line also gets longer dashes.
                case E_TypeLiaisonCourbe.Solide:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    break;

                case E_TypeLiaisonCourbe.Traits:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    break;

                case E_TypeLiaisonCourbe.Points:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    break;

                case E_TypeLiaisonCourbe.TraitPoint:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                    break;

                case E_TypeLiaisonCourbe.TraitPointPoint:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                    break;
            }

            // For "Empty" the pen keeps its default style and nothing is drawn.
            if (m_Parametres.TypeLiaison != E_TypeLiaisonCourbe.Aucun)
                g.DrawLine(pen, pt1, pt2);
        }

            /// <summary>

            /// Dessine un point.

            /// </summary>
            /// <param name="g">Graphics où dessiner.</param>
            /// <param name="pt">Le point.</param>
        private void DrawPoint(Graphics g, Point pt)
        {
            Color clr = m_Parametres.ColorPoint;
            Brush brush = new SolidBrush(clr);
            Pen pen;
            // For e = 3, a plus or cross has arms of 2 + 3 = 5 pixels each side of the centre. A
            // round or square is a 6 x 6 box with its corner at (x - 3, y - 3). With e = 0, filled
            // shapes vanish, while the cross arms keep 2 pixels.
            int e = m_Parametres.EpaisseurPoint;
            // EN_TP_Empty has no case, so no marker is drawn.
            switch (m_Parametres.TypePoint)
            {
                // Upright cross: a horizontal and then a vertical segment through pt, drawn with a
                // pen as wide as the thickness.
                case E_TypePointCourbe.CroixDroite:
                    pen = new Pen(brush, e);
                    g.DrawLine(pen, new Point(pt.X - 2 - e, pt.Y), new Point(pt.X + 2 + e, pt.Y));
                    g.DrawLine(pen, new Point(pt.X, pt.Y - 2 - e), new Point(pt.X, pt.Y + 2 + e));
                    break;

                // Diagonal cross: each arm runs 2 + e in both x and y. For e = 3 each half-arm is
                // about 7.1 pixels long, against 5 for the upright cross.
                case E_TypePointCourbe.CroixOblique:
                    pen = new Pen(brush, e);
                    g.DrawLine(pen, new Point(pt.X - 2 - e, pt.Y - 2 - e), new Point(pt.X + 2 + e, pt.Y + 2 + e));
                    g.DrawLine(pen, new Point(pt.X - 2 - e, pt.Y + 2 + e), new Point(pt.X + 2 + e, pt.Y - 2 - e));
                    break;

                // Filled disc of radius e centred on pt.
                case E_TypePointCourbe.Disque:
                    g.FillEllipse(brush, new Rectangle(new Point(pt.X - e, pt.Y - e), new Size(2*e, 2*e)));
                    break;

                // Outline circle in the same 2e by 2e box as the disc.
                case E_TypePointCourbe.Cercle:
                    // Hollow shapes always use a 1-pixel outline; the thickness only sets their
                    // size.
                    pen = new Pen(brush, 1);
                    g.DrawEllipse(pen, new Rectangle(new Point(pt.X - e, pt.Y - e), new Size(2*e, 2*e)));
                    break;

                // Filled square of side 2e centred on pt, the same box as the disc.
                case E_TypePointCourbe.CarrePlein:
                    g.FillRectangle(brush, new Rectangle(new Point(pt.X - e, pt.Y - e), new Size(2*e, 2*e)));
                    break;

                // Outline square in the same box, with a 1-pixel pen.
                case E_TypePointCourbe.Carre:
                    pen = new Pen(brush, 1);
                    g.DrawRectangle(pen, new Rectangle(new Point(pt.X - e, pt.Y - e), new Size(2*e, 2*e)));
                    break;
            }
        }

        /// <summary>
        /// Runs both on user clicks and on the SelectedIndex assignments in ChargeParametres. Each
        /// run rewrites the marker type in the copy and repaints the preview.
        /// </summary>
        private void EventPointIndexChanged(object sender, EventArgs e)
        {
            // These indices are the inverse of the mapping in ChargeParametres and must stay in
            // step with it. An index of -1 or out of range leaves the type unchanged.
            switch (m_ListBoxPoints.SelectedIndex)
            {
                case 0:
                    m_Parametres.TypePoint = E_TypePointCourbe.CroixDroite;
                    break;

                case 1:
                    m_Parametres.TypePoint = E_TypePointCourbe.CroixOblique;
                    break;

                case 2:
                    m_Parametres.TypePoint = E_TypePointCourbe.CarrePlein;
                    break;

                case 3:
                    m_Parametres.TypePoint = E_TypePointCourbe.Carre;
                    break;

                case 4:
                    m_Parametres.TypePoint = E_TypePointCourbe.Disque;
                    break;

                case 5:
                    m_Parametres.TypePoint = E_TypePointCourbe.Cercle;
                    break;

                case 6:
                    m_Parametres.TypePoint = E_TypePointCourbe.Aucun;
                    break;
            }
            // Mise à jour
            m_PanelResultat.Invalidate();
            m_PanelResultat.Update();
        }

        /// <summary>
        /// Inverse of the line mapping in ChargeParametres: index 5 is "none", and any other index,
        /// including -1, leaves the type as it is.
        /// </summary>
        private void EventLiaisonIndexChanged(object sender, EventArgs e)
        {
            switch (m_ListBoxLiaison.SelectedIndex)
            {
                case 0:
                    m_Parametres.TypeLiaison = E_TypeLiaisonCourbe.Solide;
                    break;

                case 1:
                    m_Parametres.TypeLiaison = E_TypeLiaisonCourbe.Traits;
                    break;

                case 2:
                    m_Parametres.TypeLiaison = E_TypeLiaisonCourbe.Points;
                    break;

                case 3:
                    m_Parametres.TypeLiaison = E_TypeLiaisonCourbe.TraitPoint;
                    break;

                case 4:
                    m_Parametres.TypeLiaison = E_TypeLiaisonCourbe.TraitPointPoint;
                    break;

                case 5:
                    m_Parametres.TypeLiaison = E_TypeLiaisonCourbe.Aucun;
                    break;
            }
            // Mise à jour
            m_PanelResultat.Invalidate();
            m_PanelResultat.Update();
        }

        /// <summary>
        /// Runs on arrow clicks, on typed values once committed, and on the assignment in
        /// ChargeParametres.
        /// </summary>
        private void EventPointEpaisseurChanged(object sender, EventArgs e)
        {
            // DecimalPlaces is left at its default of 0, so the value is already whole and the
            // conversion keeps it as is.
            m_Parametres.EpaisseurPoint = Convert.ToInt32(m_EpaisseurPoint.Value);
            // Mise à jour
            m_PanelResultat.Invalidate();
            m_PanelResultat.Update();
        }

        private void EventLiaisonEpaisseurChanged(object sender, EventArgs e)
        {
            // Stored as a whole number; DrawTrait uses it directly as the pen width.
            m_Parametres.EpaisseurTrait = Convert.ToInt32(m_EpaisseurLiaison.Value);
            // Mise à jour
            m_PanelResultat.Invalidate();
            m_PanelResultat.Update();
        }
        #endregion

        #region Propriétés

        /// <summary>

        /// Getter et setter de la propriété.

        /// </summary>
        public POParametresGraphiquesCourbe Parametres
        {
            // The setter must run before the dialog is shown. Until then m_Parametres is null, and
            // painting the preview or any handler would throw.
            set { ChargeParametres(value); }
            // This returns the working copy with every change made so far, whatever button closed
            // the dialog. The caller checks DialogResult to decide whether to keep it.
            get { return m_Parametres; }
        }

        #endregion

        #region Constructeur et destructeur

        /// <summary>

        /// Constructeur de base.

        /// </summary>
        public PODlgParametresCourbe()
        {
            // Builds all controls and hooks their events. No handler runs yet, because no
            // selection or value is assigned during construction.
            InitializeComponent();
            m_ListBoxLiaison.ListeImage = m_ListeTraits;
            m_ListBoxPoints.ListeImage = m_ListePoints;
        }

        #endregion
    }
}
