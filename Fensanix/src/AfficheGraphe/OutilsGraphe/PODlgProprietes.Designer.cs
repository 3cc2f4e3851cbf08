namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    partial class PODlgProprietes
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ImageComboBox.ImageComboBoxItem imageComboBoxItem1 = new ImageComboBox.ImageComboBoxItem();
            ImageComboBox.ImageComboBoxItem imageComboBoxItem2 = new ImageComboBox.ImageComboBoxItem();
            ImageComboBox.ImageComboBoxItem imageComboBoxItem3 = new ImageComboBox.ImageComboBoxItem();
            ImageComboBox.ImageComboBoxItem imageComboBoxItem4 = new ImageComboBox.ImageComboBoxItem();
            ImageComboBox.ImageComboBoxItem imageComboBoxItem5 = new ImageComboBox.ImageComboBoxItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PODlgProprietes));
            this.m_TabCtrl = new System.Windows.Forms.TabControl();
            this.m_TabPageTexte = new System.Windows.Forms.TabPage();
            this.m_GrpPolice = new System.Windows.Forms.GroupBox();
            this.m_BtnCouleurPolice = new System.Windows.Forms.Button();
            this.m_FontCouleur = new System.Windows.Forms.Label();
            this.m_BtnChoixPolice = new System.Windows.Forms.Button();
            this.m_LabelTexte = new System.Windows.Forms.Label();
            this.m_TexteBox = new System.Windows.Forms.TextBox();
            this.m_GrpFond = new System.Windows.Forms.GroupBox();
            this.m_BtnFondCouleur = new System.Windows.Forms.Button();
            this.m_LblFondCouleur = new System.Windows.Forms.Label();
            this.m_ChkFond = new System.Windows.Forms.CheckBox();
            this.m_GrpConfiguration = new System.Windows.Forms.GroupBox();
            this.m_NumUDContourEpaisseur = new System.Windows.Forms.NumericUpDown();
            this.m_LblContourEpaisseur = new System.Windows.Forms.Label();
            this.m_BtnContourCouleur = new System.Windows.Forms.Button();
            this.m_LblContourCouleur = new System.Windows.Forms.Label();
            this.m_ChkContourDessin = new System.Windows.Forms.CheckBox();
            this.m_TabPageLigne = new System.Windows.Forms.TabPage();
            this.m_GrpFleches = new System.Windows.Forms.GroupBox();
            this.m_NumUDTailleFleche = new System.Windows.Forms.NumericUpDown();
            this.m_LabelTaille = new System.Windows.Forms.Label();
            this.m_ChkFin = new System.Windows.Forms.CheckBox();
            this.m_ChkDebut = new System.Windows.Forms.CheckBox();
            this.m_GrpStyleLigne = new System.Windows.Forms.GroupBox();
            this.m_NumUDLigneEpaisseur = new System.Windows.Forms.NumericUpDown();
            this.m_LabelEpaisseur = new System.Windows.Forms.Label();
            this.m_BtnCouleur = new System.Windows.Forms.Button();
            this.m_LabelCouleur = new System.Windows.Forms.Label();
            this.m_CmbStyle = new ImageComboBox.ImageComboBox();
            this.m_ImageListe = new System.Windows.Forms.ImageList(this.components);
            this.m_LabelStyle = new System.Windows.Forms.Label();
            this.m_TabAffichage = new System.Windows.Forms.TabPage();
            this.m_ChkFrequence = new System.Windows.Forms.CheckBox();
            this.m_ChkEquation = new System.Windows.Forms.CheckBox();
            this.m_ChkEcartY = new System.Windows.Forms.CheckBox();
            this.m_ChkEcartX = new System.Windows.Forms.CheckBox();
            this.m_ChkCoordonnees = new System.Windows.Forms.CheckBox();
            this.m_BtnOK = new System.Windows.Forms.Button();
            this.m_BtnAnnuler = new System.Windows.Forms.Button();
            this.m_FontDialogue = new System.Windows.Forms.FontDialog();
            this.m_CouleurDialogue = new System.Windows.Forms.ColorDialog();
            this.m_TabOrientation = new System.Windows.Forms.TabPage();
            this.m_rdVertical = new System.Windows.Forms.RadioButton();
            this.m_rdHorizontal = new System.Windows.Forms.RadioButton();
            this.m_TabCtrl.SuspendLayout();
            this.m_TabPageTexte.SuspendLayout();
            this.m_GrpPolice.SuspendLayout();
            this.m_GrpFond.SuspendLayout();
            this.m_GrpConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumUDContourEpaisseur)).BeginInit();
            this.m_TabPageLigne.SuspendLayout();
            this.m_GrpFleches.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumUDTailleFleche)).BeginInit();
            this.m_GrpStyleLigne.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumUDLigneEpaisseur)).BeginInit();
            this.m_TabAffichage.SuspendLayout();
            this.m_TabOrientation.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TabCtrl
            // 
            this.m_TabCtrl.Controls.Add(this.m_TabPageTexte);
            this.m_TabCtrl.Controls.Add(this.m_TabPageLigne);
            this.m_TabCtrl.Controls.Add(this.m_TabAffichage);
            this.m_TabCtrl.Controls.Add(this.m_TabOrientation);
            this.m_TabCtrl.Location = new System.Drawing.Point(11, 6);
            this.m_TabCtrl.Name = "m_TabCtrl";
            this.m_TabCtrl.SelectedIndex = 0;
            this.m_TabCtrl.Size = new System.Drawing.Size(410, 231);
            this.m_TabCtrl.TabIndex = 0;
            // 
            // m_TabPageTexte
            // 
            this.m_TabPageTexte.Controls.Add(this.m_GrpPolice);
            this.m_TabPageTexte.Controls.Add(this.m_LabelTexte);
            this.m_TabPageTexte.Controls.Add(this.m_TexteBox);
            this.m_TabPageTexte.Controls.Add(this.m_GrpFond);
            this.m_TabPageTexte.Controls.Add(this.m_GrpConfiguration);
            this.m_TabPageTexte.Location = new System.Drawing.Point(4, 22);
            this.m_TabPageTexte.Name = "m_TabPageTexte";
            this.m_TabPageTexte.Padding = new System.Windows.Forms.Padding(3);
            this.m_TabPageTexte.Size = new System.Drawing.Size(402, 205);
            this.m_TabPageTexte.TabIndex = 1;
            this.m_TabPageTexte.Text = "Texte";
            this.m_TabPageTexte.UseVisualStyleBackColor = true;
            // 
            // m_GrpPolice
            // 
            this.m_GrpPolice.Controls.Add(this.m_BtnCouleurPolice);
            this.m_GrpPolice.Controls.Add(this.m_FontCouleur);
            this.m_GrpPolice.Controls.Add(this.m_BtnChoixPolice);
            this.m_GrpPolice.Location = new System.Drawing.Point(211, 105);
            this.m_GrpPolice.Name = "m_GrpPolice";
            this.m_GrpPolice.Size = new System.Drawing.Size(185, 89);
            this.m_GrpPolice.TabIndex = 9;
            this.m_GrpPolice.TabStop = false;
            this.m_GrpPolice.Text = "Police";
            // 
            // m_BtnCouleurPolice
            // 
            this.m_BtnCouleurPolice.Location = new System.Drawing.Point(67, 55);
            this.m_BtnCouleurPolice.Name = "m_BtnCouleurPolice";
            this.m_BtnCouleurPolice.Size = new System.Drawing.Size(109, 23);
            this.m_BtnCouleurPolice.TabIndex = 5;
            this.m_BtnCouleurPolice.UseVisualStyleBackColor = true;
            this.m_BtnCouleurPolice.Click += new System.EventHandler(this.EventBtnTexteCouleurClick);
            // 
            // m_FontCouleur
            // 
            this.m_FontCouleur.AutoSize = true;
            this.m_FontCouleur.Location = new System.Drawing.Point(8, 60);
            this.m_FontCouleur.Name = "m_FontCouleur";
            this.m_FontCouleur.Size = new System.Drawing.Size(43, 13);
            this.m_FontCouleur.TabIndex = 4;
            this.m_FontCouleur.Text = "Couleur";
            // 
            // m_BtnChoixPolice
            // 
            this.m_BtnChoixPolice.Location = new System.Drawing.Point(12, 20);
            this.m_BtnChoixPolice.Name = "m_BtnChoixPolice";
            this.m_BtnChoixPolice.Size = new System.Drawing.Size(164, 23);
            this.m_BtnChoixPolice.TabIndex = 0;
            this.m_BtnChoixPolice.Text = "Choix Police";
            this.m_BtnChoixPolice.UseVisualStyleBackColor = true;
            this.m_BtnChoixPolice.Click += new System.EventHandler(this.EventBtnChoixPoliceClick);
            // 
            // m_LabelTexte
            // 
            this.m_LabelTexte.AutoSize = true;
            this.m_LabelTexte.Location = new System.Drawing.Point(213, 8);
            this.m_LabelTexte.Name = "m_LabelTexte";
            this.m_LabelTexte.Size = new System.Drawing.Size(34, 13);
            this.m_LabelTexte.TabIndex = 8;
            this.m_LabelTexte.Text = "Texte";
            // 
            // m_TexteBox
            // 
            this.m_TexteBox.Location = new System.Drawing.Point(212, 27);
            this.m_TexteBox.Multiline = true;
            this.m_TexteBox.Name = "m_TexteBox";
            this.m_TexteBox.Size = new System.Drawing.Size(184, 72);
            this.m_TexteBox.TabIndex = 7;
            // 
            // m_GrpFond
            // 
            this.m_GrpFond.Controls.Add(this.m_BtnFondCouleur);
            this.m_GrpFond.Controls.Add(this.m_LblFondCouleur);
            this.m_GrpFond.Controls.Add(this.m_ChkFond);
            this.m_GrpFond.Location = new System.Drawing.Point(4, 116);
            this.m_GrpFond.Name = "m_GrpFond";
            this.m_GrpFond.Size = new System.Drawing.Size(200, 78);
            this.m_GrpFond.TabIndex = 6;
            this.m_GrpFond.TabStop = false;
            this.m_GrpFond.Text = "Fond";
            // 
            // m_BtnFondCouleur
            // 
            this.m_BtnFondCouleur.Location = new System.Drawing.Point(83, 44);
            this.m_BtnFondCouleur.Name = "m_BtnFondCouleur";
            this.m_BtnFondCouleur.Size = new System.Drawing.Size(109, 23);
            this.m_BtnFondCouleur.TabIndex = 3;
            this.m_BtnFondCouleur.UseVisualStyleBackColor = true;
            this.m_BtnFondCouleur.Click += new System.EventHandler(this.EventBtnFondCouleurClick);
            // 
            // m_LblFondCouleur
            // 
            this.m_LblFondCouleur.AutoSize = true;
            this.m_LblFondCouleur.Location = new System.Drawing.Point(9, 49);
            this.m_LblFondCouleur.Name = "m_LblFondCouleur";
            this.m_LblFondCouleur.Size = new System.Drawing.Size(43, 13);
            this.m_LblFondCouleur.TabIndex = 2;
            this.m_LblFondCouleur.Text = "Couleur";
            // 
            // m_ChkFond
            // 
            this.m_ChkFond.AutoSize = true;
            this.m_ChkFond.Location = new System.Drawing.Point(10, 24);
            this.m_ChkFond.Name = "m_ChkFond";
            this.m_ChkFond.Size = new System.Drawing.Size(50, 17);
            this.m_ChkFond.TabIndex = 0;
            this.m_ChkFond.Text = "Fond";
            this.m_ChkFond.UseVisualStyleBackColor = true;
            // 
            // m_GrpConfiguration
            // 
            this.m_GrpConfiguration.Controls.Add(this.m_NumUDContourEpaisseur);
            this.m_GrpConfiguration.Controls.Add(this.m_LblContourEpaisseur);
            this.m_GrpConfiguration.Controls.Add(this.m_BtnContourCouleur);
            this.m_GrpConfiguration.Controls.Add(this.m_LblContourCouleur);
            this.m_GrpConfiguration.Controls.Add(this.m_ChkContourDessin);
            this.m_GrpConfiguration.Location = new System.Drawing.Point(4, 3);
            this.m_GrpConfiguration.Name = "m_GrpConfiguration";
            this.m_GrpConfiguration.Size = new System.Drawing.Size(202, 107);
            this.m_GrpConfiguration.TabIndex = 5;
            this.m_GrpConfiguration.TabStop = false;
            this.m_GrpConfiguration.Text = "Contour";
            // 
            // m_NumUDContourEpaisseur
            // 
            this.m_NumUDContourEpaisseur.Location = new System.Drawing.Point(80, 76);
            this.m_NumUDContourEpaisseur.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.m_NumUDContourEpaisseur.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumUDContourEpaisseur.Name = "m_NumUDContourEpaisseur";
            this.m_NumUDContourEpaisseur.ReadOnly = true;
            this.m_NumUDContourEpaisseur.Size = new System.Drawing.Size(109, 20);
            this.m_NumUDContourEpaisseur.TabIndex = 3;
            this.m_NumUDContourEpaisseur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_NumUDContourEpaisseur.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // m_LblContourEpaisseur
            // 
            this.m_LblContourEpaisseur.AutoSize = true;
            this.m_LblContourEpaisseur.Location = new System.Drawing.Point(6, 81);
            this.m_LblContourEpaisseur.Name = "m_LblContourEpaisseur";
            this.m_LblContourEpaisseur.Size = new System.Drawing.Size(53, 13);
            this.m_LblContourEpaisseur.TabIndex = 2;
            this.m_LblContourEpaisseur.Text = "Epaisseur";
            // 
            // m_BtnContourCouleur
            // 
            this.m_BtnContourCouleur.Location = new System.Drawing.Point(80, 46);
            this.m_BtnContourCouleur.Name = "m_BtnContourCouleur";
            this.m_BtnContourCouleur.Size = new System.Drawing.Size(109, 23);
            this.m_BtnContourCouleur.TabIndex = 1;
            this.m_BtnContourCouleur.UseVisualStyleBackColor = true;
            this.m_BtnContourCouleur.Click += new System.EventHandler(this.EventBtnContourCouleurClick);
            // 
            // m_LblContourCouleur
            // 
            this.m_LblContourCouleur.AutoSize = true;
            this.m_LblContourCouleur.Location = new System.Drawing.Point(6, 51);
            this.m_LblContourCouleur.Name = "m_LblContourCouleur";
            this.m_LblContourCouleur.Size = new System.Drawing.Size(43, 13);
            this.m_LblContourCouleur.TabIndex = 1;
            this.m_LblContourCouleur.Text = "Couleur";
            // 
            // m_ChkContourDessin
            // 
            this.m_ChkContourDessin.AutoSize = true;
            this.m_ChkContourDessin.Location = new System.Drawing.Point(9, 24);
            this.m_ChkContourDessin.Name = "m_ChkContourDessin";
            this.m_ChkContourDessin.Size = new System.Drawing.Size(63, 17);
            this.m_ChkContourDessin.TabIndex = 0;
            this.m_ChkContourDessin.Text = "Contour";
            this.m_ChkContourDessin.UseVisualStyleBackColor = true;
            // 
            // m_TabPageLigne
            // 
            this.m_TabPageLigne.Controls.Add(this.m_GrpFleches);
            this.m_TabPageLigne.Controls.Add(this.m_GrpStyleLigne);
            this.m_TabPageLigne.Location = new System.Drawing.Point(4, 22);
            this.m_TabPageLigne.Name = "m_TabPageLigne";
            this.m_TabPageLigne.Padding = new System.Windows.Forms.Padding(3);
            this.m_TabPageLigne.Size = new System.Drawing.Size(402, 205);
            this.m_TabPageLigne.TabIndex = 0;
            this.m_TabPageLigne.Text = "Ligne";
            this.m_TabPageLigne.UseVisualStyleBackColor = true;
            // 
            // m_GrpFleches
            // 
            this.m_GrpFleches.Controls.Add(this.m_NumUDTailleFleche);
            this.m_GrpFleches.Controls.Add(this.m_LabelTaille);
            this.m_GrpFleches.Controls.Add(this.m_ChkFin);
            this.m_GrpFleches.Controls.Add(this.m_ChkDebut);
            this.m_GrpFleches.Location = new System.Drawing.Point(218, 9);
            this.m_GrpFleches.Name = "m_GrpFleches";
            this.m_GrpFleches.Size = new System.Drawing.Size(173, 122);
            this.m_GrpFleches.TabIndex = 4;
            this.m_GrpFleches.TabStop = false;
            this.m_GrpFleches.Text = "Flèches";
            // 
            // m_NumUDTailleFleche
            // 
            this.m_NumUDTailleFleche.Location = new System.Drawing.Point(77, 84);
            this.m_NumUDTailleFleche.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.m_NumUDTailleFleche.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.m_NumUDTailleFleche.Name = "m_NumUDTailleFleche";
            this.m_NumUDTailleFleche.ReadOnly = true;
            this.m_NumUDTailleFleche.Size = new System.Drawing.Size(83, 20);
            this.m_NumUDTailleFleche.TabIndex = 3;
            this.m_NumUDTailleFleche.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_NumUDTailleFleche.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // m_LabelTaille
            // 
            this.m_LabelTaille.AutoSize = true;
            this.m_LabelTaille.Location = new System.Drawing.Point(20, 86);
            this.m_LabelTaille.Name = "m_LabelTaille";
            this.m_LabelTaille.Size = new System.Drawing.Size(32, 13);
            this.m_LabelTaille.TabIndex = 2;
            this.m_LabelTaille.Text = "Taille";
            // 
            // m_ChkFin
            // 
            this.m_ChkFin.AutoSize = true;
            this.m_ChkFin.Location = new System.Drawing.Point(20, 49);
            this.m_ChkFin.Name = "m_ChkFin";
            this.m_ChkFin.Size = new System.Drawing.Size(40, 17);
            this.m_ChkFin.TabIndex = 1;
            this.m_ChkFin.Text = "Fin";
            this.m_ChkFin.UseVisualStyleBackColor = true;
            // 
            // m_ChkDebut
            // 
            this.m_ChkDebut.AutoSize = true;
            this.m_ChkDebut.Location = new System.Drawing.Point(20, 29);
            this.m_ChkDebut.Name = "m_ChkDebut";
            this.m_ChkDebut.Size = new System.Drawing.Size(55, 17);
            this.m_ChkDebut.TabIndex = 0;
            this.m_ChkDebut.Text = "Début";
            this.m_ChkDebut.UseVisualStyleBackColor = true;
            // 
            // m_GrpStyleLigne
            // 
            this.m_GrpStyleLigne.Controls.Add(this.m_NumUDLigneEpaisseur);
            this.m_GrpStyleLigne.Controls.Add(this.m_LabelEpaisseur);
            this.m_GrpStyleLigne.Controls.Add(this.m_BtnCouleur);
            this.m_GrpStyleLigne.Controls.Add(this.m_LabelCouleur);
            this.m_GrpStyleLigne.Controls.Add(this.m_CmbStyle);
            this.m_GrpStyleLigne.Controls.Add(this.m_LabelStyle);
            this.m_GrpStyleLigne.Location = new System.Drawing.Point(7, 9);
            this.m_GrpStyleLigne.Name = "m_GrpStyleLigne";
            this.m_GrpStyleLigne.Size = new System.Drawing.Size(204, 122);
            this.m_GrpStyleLigne.TabIndex = 3;
            this.m_GrpStyleLigne.TabStop = false;
            this.m_GrpStyleLigne.Text = "Tracé";
            // 
            // m_NumUDLigneEpaisseur
            // 
            this.m_NumUDLigneEpaisseur.Location = new System.Drawing.Point(127, 85);
            this.m_NumUDLigneEpaisseur.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.m_NumUDLigneEpaisseur.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumUDLigneEpaisseur.Name = "m_NumUDLigneEpaisseur";
            this.m_NumUDLigneEpaisseur.ReadOnly = true;
            this.m_NumUDLigneEpaisseur.Size = new System.Drawing.Size(71, 20);
            this.m_NumUDLigneEpaisseur.TabIndex = 5;
            this.m_NumUDLigneEpaisseur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_NumUDLigneEpaisseur.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // m_LabelEpaisseur
            // 
            this.m_LabelEpaisseur.AutoSize = true;
            this.m_LabelEpaisseur.Location = new System.Drawing.Point(7, 87);
            this.m_LabelEpaisseur.Name = "m_LabelEpaisseur";
            this.m_LabelEpaisseur.Size = new System.Drawing.Size(53, 13);
            this.m_LabelEpaisseur.TabIndex = 4;
            this.m_LabelEpaisseur.Text = "Epaisseur";
            // 
            // m_BtnCouleur
            // 
            this.m_BtnCouleur.Location = new System.Drawing.Point(76, 49);
            this.m_BtnCouleur.Name = "m_BtnCouleur";
            this.m_BtnCouleur.Size = new System.Drawing.Size(104, 23);
            this.m_BtnCouleur.TabIndex = 3;
            this.m_BtnCouleur.UseVisualStyleBackColor = true;
            this.m_BtnCouleur.Click += new System.EventHandler(this.EventBtnCouleurClick);
            // 
            // m_LabelCouleur
            // 
            this.m_LabelCouleur.AutoSize = true;
            this.m_LabelCouleur.Location = new System.Drawing.Point(7, 55);
            this.m_LabelCouleur.Name = "m_LabelCouleur";
            this.m_LabelCouleur.Size = new System.Drawing.Size(43, 13);
            this.m_LabelCouleur.TabIndex = 2;
            this.m_LabelCouleur.Text = "Couleur";
            // 
            // m_CmbStyle
            // 
            this.m_CmbStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_CmbStyle.ImageList = this.m_ImageListe;
            this.m_CmbStyle.Indent = 0;
            this.m_CmbStyle.ItemHeight = 16;
            imageComboBoxItem1.Font = null;
            imageComboBoxItem1.Image = "(none)";
            imageComboBoxItem1.ImageIndex = 0;
            imageComboBoxItem1.IndentLevel = 0;
            imageComboBoxItem1.Item = null;
            imageComboBoxItem1.Text = "Continue";
            imageComboBoxItem2.Font = null;
            imageComboBoxItem2.Image = "(none)";
            imageComboBoxItem2.ImageIndex = 1;
            imageComboBoxItem2.IndentLevel = 0;
            imageComboBoxItem2.Item = null;
            imageComboBoxItem2.Text = "Pointillés";
            imageComboBoxItem3.Font = null;
            imageComboBoxItem3.Image = "(none)";
            imageComboBoxItem3.ImageIndex = 2;
            imageComboBoxItem3.IndentLevel = 0;
            imageComboBoxItem3.Item = null;
            imageComboBoxItem3.Text = "Traits";
            imageComboBoxItem4.Font = null;
            imageComboBoxItem4.Image = "(none)";
            imageComboBoxItem4.ImageIndex = 3;
            imageComboBoxItem4.IndentLevel = 0;
            imageComboBoxItem4.Item = null;
            imageComboBoxItem4.Text = "Style1";
            imageComboBoxItem5.Font = null;
            imageComboBoxItem5.Image = "(none)";
            imageComboBoxItem5.ImageIndex = 4;
            imageComboBoxItem5.IndentLevel = 0;
            imageComboBoxItem5.Item = null;
            imageComboBoxItem5.Text = "Style2";
            this.m_CmbStyle.Items.AddRange(new ImageComboBox.ImageComboBoxItem[] {
            imageComboBoxItem1,
            imageComboBoxItem2,
            imageComboBoxItem3,
            imageComboBoxItem4,
            imageComboBoxItem5});
            this.m_CmbStyle.Location = new System.Drawing.Point(57, 15);
            this.m_CmbStyle.Name = "m_CmbStyle";
            this.m_CmbStyle.Size = new System.Drawing.Size(141, 22);
            this.m_CmbStyle.TabIndex = 1;
            // 
            // m_ImageListe
            // 
            this.m_ImageListe.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageListe.ImageStream")));
            this.m_ImageListe.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageListe.Images.SetKeyName(0, "LigneContinue.png");
            this.m_ImageListe.Images.SetKeyName(1, "LignePoint.png");
            this.m_ImageListe.Images.SetKeyName(2, "LigneTrait.png");
            this.m_ImageListe.Images.SetKeyName(3, "LignePointTrait.png");
            this.m_ImageListe.Images.SetKeyName(4, "LignePointTraitTrait.png");
            // 
            // m_LabelStyle
            // 
            this.m_LabelStyle.AutoSize = true;
            this.m_LabelStyle.Location = new System.Drawing.Point(7, 20);
            this.m_LabelStyle.Name = "m_LabelStyle";
            this.m_LabelStyle.Size = new System.Drawing.Size(30, 13);
            this.m_LabelStyle.TabIndex = 0;
            this.m_LabelStyle.Text = "Style";
            // 
            // m_TabAffichage
            // 
            this.m_TabAffichage.Controls.Add(this.m_ChkFrequence);
            this.m_TabAffichage.Controls.Add(this.m_ChkEquation);
            this.m_TabAffichage.Controls.Add(this.m_ChkEcartY);
            this.m_TabAffichage.Controls.Add(this.m_ChkEcartX);
            this.m_TabAffichage.Controls.Add(this.m_ChkCoordonnees);
            this.m_TabAffichage.Location = new System.Drawing.Point(4, 22);
            this.m_TabAffichage.Name = "m_TabAffichage";
            this.m_TabAffichage.Size = new System.Drawing.Size(402, 205);
            this.m_TabAffichage.TabIndex = 2;
            this.m_TabAffichage.Text = "Affichage";
            this.m_TabAffichage.UseVisualStyleBackColor = true;
            // 
            // m_ChkFrequence
            // 
            this.m_ChkFrequence.AutoSize = true;
            this.m_ChkFrequence.Location = new System.Drawing.Point(17, 110);
            this.m_ChkFrequence.Name = "m_ChkFrequence";
            this.m_ChkFrequence.Size = new System.Drawing.Size(77, 17);
            this.m_ChkFrequence.TabIndex = 4;
            this.m_ChkFrequence.Text = "Fréquence";
            this.m_ChkFrequence.UseVisualStyleBackColor = true;
            // 
            // m_ChkEquation
            // 
            this.m_ChkEquation.AutoSize = true;
            this.m_ChkEquation.Location = new System.Drawing.Point(17, 86);
            this.m_ChkEquation.Name = "m_ChkEquation";
            this.m_ChkEquation.Size = new System.Drawing.Size(123, 17);
            this.m_ChkEquation.TabIndex = 3;
            this.m_ChkEquation.Text = "Equation de la droite";
            this.m_ChkEquation.UseVisualStyleBackColor = true;
            // 
            // m_ChkEcartY
            // 
            this.m_ChkEcartY.AutoSize = true;
            this.m_ChkEcartY.Location = new System.Drawing.Point(17, 63);
            this.m_ChkEcartY.Name = "m_ChkEcartY";
            this.m_ChkEcartY.Size = new System.Drawing.Size(114, 17);
            this.m_ChkEcartY.TabIndex = 2;
            this.m_ChkEcartY.Text = "Ecart en ordonnée";
            this.m_ChkEcartY.UseVisualStyleBackColor = true;
            // 
            // m_ChkEcartX
            // 
            this.m_ChkEcartX.AutoSize = true;
            this.m_ChkEcartX.Location = new System.Drawing.Point(17, 39);
            this.m_ChkEcartX.Name = "m_ChkEcartX";
            this.m_ChkEcartX.Size = new System.Drawing.Size(110, 17);
            this.m_ChkEcartX.TabIndex = 1;
            this.m_ChkEcartX.Text = "Ecart en abscisse";
            this.m_ChkEcartX.UseVisualStyleBackColor = true;
            // 
            // m_ChkCoordonnees
            // 
            this.m_ChkCoordonnees.AutoSize = true;
            this.m_ChkCoordonnees.Location = new System.Drawing.Point(17, 15);
            this.m_ChkCoordonnees.Name = "m_ChkCoordonnees";
            this.m_ChkCoordonnees.Size = new System.Drawing.Size(140, 17);
            this.m_ChkCoordonnees.TabIndex = 0;
            this.m_ChkCoordonnees.Text = "Coordonnées des points";
            this.m_ChkCoordonnees.UseVisualStyleBackColor = true;
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BtnOK.Location = new System.Drawing.Point(346, 246);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOK.TabIndex = 8;
            this.m_BtnOK.Text = "&OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            this.m_BtnOK.Click += new System.EventHandler(this.EventBtnOKClick);
            // 
            // m_BtnAnnuler
            // 
            this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(253, 246);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.m_BtnAnnuler.TabIndex = 7;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            // 
            // m_CouleurDialogue
            // 
            this.m_CouleurDialogue.FullOpen = true;
            // 
            // m_TabOrientation
            // 
            this.m_TabOrientation.Controls.Add(this.m_rdHorizontal);
            this.m_TabOrientation.Controls.Add(this.m_rdVertical);
            this.m_TabOrientation.Location = new System.Drawing.Point(4, 22);
            this.m_TabOrientation.Name = "m_TabOrientation";
            this.m_TabOrientation.Size = new System.Drawing.Size(402, 205);
            this.m_TabOrientation.TabIndex = 3;
            this.m_TabOrientation.Text = "Orientation";
            this.m_TabOrientation.UseVisualStyleBackColor = true;
            // 
            // m_rdVertical
            // 
            this.m_rdVertical.AutoSize = true;
            this.m_rdVertical.Location = new System.Drawing.Point(23, 23);
            this.m_rdVertical.Name = "m_rdVertical";
            this.m_rdVertical.Size = new System.Drawing.Size(60, 17);
            this.m_rdVertical.TabIndex = 0;
            this.m_rdVertical.TabStop = true;
            this.m_rdVertical.Text = "Vertical";
            this.m_rdVertical.UseVisualStyleBackColor = true;
            // 
            // m_rdHorizontal
            // 
            this.m_rdHorizontal.AutoSize = true;
            this.m_rdHorizontal.Location = new System.Drawing.Point(23, 47);
            this.m_rdHorizontal.Name = "m_rdHorizontal";
            this.m_rdHorizontal.Size = new System.Drawing.Size(72, 17);
            this.m_rdHorizontal.TabIndex = 1;
            this.m_rdHorizontal.TabStop = true;
            this.m_rdHorizontal.Text = "Horizontal";
            this.m_rdHorizontal.UseVisualStyleBackColor = true;
            // 
            // PODlgProprietes
            // 
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(433, 281);
            this.ControlBox = false;
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_BtnAnnuler);
            this.Controls.Add(this.m_TabCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PODlgProprietes";
            this.Text = "Propriétés";
            this.Load += new System.EventHandler(this.PODlgParamTexte_Load);
            this.m_TabCtrl.ResumeLayout(false);
            this.m_TabPageTexte.ResumeLayout(false);
            this.m_TabPageTexte.PerformLayout();
            this.m_GrpPolice.ResumeLayout(false);
            this.m_GrpPolice.PerformLayout();
            this.m_GrpFond.ResumeLayout(false);
            this.m_GrpFond.PerformLayout();
            this.m_GrpConfiguration.ResumeLayout(false);
            this.m_GrpConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumUDContourEpaisseur)).EndInit();
            this.m_TabPageLigne.ResumeLayout(false);
            this.m_GrpFleches.ResumeLayout(false);
            this.m_GrpFleches.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumUDTailleFleche)).EndInit();
            this.m_GrpStyleLigne.ResumeLayout(false);
            this.m_GrpStyleLigne.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumUDLigneEpaisseur)).EndInit();
            this.m_TabAffichage.ResumeLayout(false);
            this.m_TabAffichage.PerformLayout();
            this.m_TabOrientation.ResumeLayout(false);
            this.m_TabOrientation.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl m_TabCtrl;
        private System.Windows.Forms.TabPage m_TabPageLigne;
        private System.Windows.Forms.TabPage m_TabPageTexte;
        private System.Windows.Forms.GroupBox m_GrpFleches;
        private System.Windows.Forms.NumericUpDown m_NumUDTailleFleche;
        private System.Windows.Forms.Label m_LabelTaille;
        private System.Windows.Forms.CheckBox m_ChkFin;
        private System.Windows.Forms.CheckBox m_ChkDebut;
        private System.Windows.Forms.GroupBox m_GrpStyleLigne;
        private System.Windows.Forms.NumericUpDown m_NumUDLigneEpaisseur;
        private System.Windows.Forms.Label m_LabelEpaisseur;
        private System.Windows.Forms.Button m_BtnCouleur;
        private System.Windows.Forms.Label m_LabelCouleur;
        private ImageComboBox.ImageComboBox m_CmbStyle;
        private System.Windows.Forms.Label m_LabelStyle;
        private System.Windows.Forms.GroupBox m_GrpPolice;
        private System.Windows.Forms.Button m_BtnCouleurPolice;
        private System.Windows.Forms.Label m_FontCouleur;
        private System.Windows.Forms.Button m_BtnChoixPolice;
        private System.Windows.Forms.Label m_LabelTexte;
        private System.Windows.Forms.TextBox m_TexteBox;
        private System.Windows.Forms.GroupBox m_GrpFond;
        private System.Windows.Forms.Button m_BtnFondCouleur;
        private System.Windows.Forms.Label m_LblFondCouleur;
        private System.Windows.Forms.CheckBox m_ChkFond;
        private System.Windows.Forms.GroupBox m_GrpConfiguration;
        private System.Windows.Forms.NumericUpDown m_NumUDContourEpaisseur;
        private System.Windows.Forms.Label m_LblContourEpaisseur;
        private System.Windows.Forms.Button m_BtnContourCouleur;
        private System.Windows.Forms.Label m_LblContourCouleur;
        private System.Windows.Forms.CheckBox m_ChkContourDessin;
        private System.Windows.Forms.Button m_BtnOK;
        private System.Windows.Forms.Button m_BtnAnnuler;
        private System.Windows.Forms.FontDialog m_FontDialogue;
        private System.Windows.Forms.ColorDialog m_CouleurDialogue;
        private System.Windows.Forms.ImageList m_ImageListe;
        private System.Windows.Forms.TabPage m_TabAffichage;
        private System.Windows.Forms.CheckBox m_ChkFrequence;
        private System.Windows.Forms.CheckBox m_ChkEquation;
        private System.Windows.Forms.CheckBox m_ChkEcartY;
        private System.Windows.Forms.CheckBox m_ChkEcartX;
        private System.Windows.Forms.CheckBox m_ChkCoordonnees;
        private System.Windows.Forms.TabPage m_TabOrientation;
        private System.Windows.Forms.RadioButton m_rdHorizontal;
        private System.Windows.Forms.RadioButton m_rdVertical;
    }
}
