using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using POIHMBaseAppareil;
using POIHMBaseAppareil.Dialog;
using POParametres;
using DaltaTec;
using BraveRen;
using Fensanix.Controles;
using Fensanix.Dialogues;
using PODonnees;
using Fensanix.Properties;

namespace Fensanix
{
    partial class POFenetrePrincipale
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Form Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POFenetrePrincipale));
			m_MenuPrincipal = new System.Windows.Forms.MenuStrip();
			m_TSMFichierItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMNouvelleAcquisitionItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMChargerAcquisitionItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMEnregistrerItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMEnregistrerSousItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			m_TSMChargerTPItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMEnregistrerTPItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMEnregistrerTPSousItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			m_TSMConfigurerImpressionItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMImprimerItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMApercuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			m_TSMQuitterItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMMaterielItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.collerUneImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMOutilsItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMFensanixationsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			m_TSMExporter = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMExportRegressi = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMExportOO = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMExportExcel = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMExporterPressePapier = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMImporter = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMImportAppareil = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMImportFichier = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			m_TSMPreferences = new System.Windows.Forms.ToolStripMenuItem();
			this.infosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aProposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.cléDeLicenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMAProposItem = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMInfosMenu = new System.Windows.Forms.ToolStripMenuItem();
			m_TSMRapportIncident = new System.Windows.Forms.ToolStripMenuItem();
			m_ContainerPrincipal = new System.Windows.Forms.ToolStripContainer();
			m_ImageModLight = new System.Windows.Forms.PictureBox();
			m_BtnAjouteVues = new System.Windows.Forms.Button();
			m_VoiesGrp = new System.Windows.Forms.GroupBox();
			m_BtnImage = new System.Windows.Forms.Button();
			m_BtnFensanixation = new Fensanix.Controles.POBoutonDropable();
			m_BtnVoieCalculee = new Fensanix.Controles.POBoutonDropable();
			m_BtnClavier = new Fensanix.Controles.POBoutonDropable();
			m_BtnTemps = new Fensanix.Controles.POBoutonDropable();
			m_Chronometre = new Fensanix.Controles.POChronometre();
			m_BtnStart = new System.Windows.Forms.Button();
			m_FichierGrp = new System.Windows.Forms.GroupBox();
			m_BtnSauver = new System.Windows.Forms.Button();
			m_BtnOuvrir = new System.Windows.Forms.Button();
			m_SplitPrincipal = new System.Windows.Forms.SplitContainer();
			m_TabGraphes = new Fensanix.Controles.POTabControl();
			m_AppareilControl = new POIHMBaseAppareil.POAppareilControl();
            m_AideBtn = new System.Windows.Forms.ToolTip(this.components);
            m_DlgOuvrirImage = new System.Windows.Forms.OpenFileDialog();
            m_DlgSauveFichier = new System.Windows.Forms.SaveFileDialog();
            m_DlgOuvreFichier = new System.Windows.Forms.OpenFileDialog();
            m_DlgApercu = new System.Windows.Forms.PrintPreviewDialog();
            m_DlgImpression = new System.Windows.Forms.PrintDialog();
            m_ConfImpression = new System.Drawing.Printing.PrintDocument();
			m_MenuPrincipal.SuspendLayout();
			m_ContainerPrincipal.ContentPanel.SuspendLayout();
			m_ContainerPrincipal.TopToolStripPanel.SuspendLayout();
			m_ContainerPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(m_ImageModLight)).BeginInit();
			m_VoiesGrp.SuspendLayout();
			m_FichierGrp.SuspendLayout();
			this.m_SplitPrincipal.Panel1.SuspendLayout();
			this.m_SplitPrincipal.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_MenuPrincipal
			// 
			m_MenuPrincipal.BackColor = System.Drawing.Color.LightSteelBlue;
			m_MenuPrincipal.Dock = System.Windows.Forms.DockStyle.None;
			m_MenuPrincipal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_TSMFichierItem,
            m_TSMMaterielItem,
            this.imageToolStripMenuItem,
            m_TSMOutilsItem,
            this.infosToolStripMenuItem});
			m_MenuPrincipal.Location = new System.Drawing.Point(0, 0);
			m_MenuPrincipal.Name = "m_MenuPrincipal";
			m_MenuPrincipal.Size = new System.Drawing.Size(893, 24);
			m_MenuPrincipal.TabIndex = 1;
			m_MenuPrincipal.Text = "Menu";
			// 
			// m_TSMFichierItem
			// 
			m_TSMFichierItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_TSMNouvelleAcquisitionItem,
            m_TSMChargerAcquisitionItem,
            m_TSMEnregistrerItem,
            m_TSMEnregistrerSousItem,
            this.toolStripSeparator1,
            m_TSMChargerTPItem,
            m_TSMEnregistrerTPItem,
            m_TSMEnregistrerTPSousItem,
            this.toolStripSeparator2,
            m_TSMConfigurerImpressionItem,
            m_TSMImprimerItem,
            m_TSMApercuItem,
            this.toolStripSeparator3,
            m_TSMQuitterItem});
			m_TSMFichierItem.Name = "m_TSMFichierItem";
			m_TSMFichierItem.Size = new System.Drawing.Size(50, 20);
			m_TSMFichierItem.Text = "&Fichier";
			// 
			// m_TSMNouvelleAcquisitionItem
			// 
			m_TSMNouvelleAcquisitionItem.Name = "m_TSMNouvelleAcquisitionItem";
			m_TSMNouvelleAcquisitionItem.Size = new System.Drawing.Size(215, 22);
			m_TSMNouvelleAcquisitionItem.Text = "&Nouvelle acquisition";
			m_TSMNouvelleAcquisitionItem.Click += new System.EventHandler(this.EventNouveauFichier);
			// 
			// m_TSMChargerAcquisitionItem
			// 
			m_TSMChargerAcquisitionItem.Name = "m_TSMChargerAcquisitionItem";
			m_TSMChargerAcquisitionItem.Size = new System.Drawing.Size(215, 22);
			m_TSMChargerAcquisitionItem.Text = "&Charger acquisition";
			m_TSMChargerAcquisitionItem.Click += new System.EventHandler(this.EventOuvrirFichier);
			// 
			// m_TSMEnregistrerItem
			// 
			m_TSMEnregistrerItem.Name = "m_TSMEnregistrerItem";
			m_TSMEnregistrerItem.Size = new System.Drawing.Size(215, 22);
			m_TSMEnregistrerItem.Text = "&Enregistrer";
			m_TSMEnregistrerItem.Click += new System.EventHandler(this.EventEnregistre);
			// 
			// m_TSMEnregistrerSousItem
			// 
			m_TSMEnregistrerSousItem.Name = "m_TSMEnregistrerSousItem";
			m_TSMEnregistrerSousItem.Size = new System.Drawing.Size(215, 22);
			m_TSMEnregistrerSousItem.Text = "Enregistrer sous ...";
			m_TSMEnregistrerSousItem.Click += new System.EventHandler(this.EventEnregistrerSous);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(212, 6);
			// 
			// m_TSMChargerTPItem
			// 
			m_TSMChargerTPItem.Name = "m_TSMChargerTPItem";
			m_TSMChargerTPItem.Size = new System.Drawing.Size(215, 22);
			m_TSMChargerTPItem.Text = "Charger &TP";
			m_TSMChargerTPItem.Click += new System.EventHandler(this.EventOuvreTP);
			// 
			// m_TSMEnregistrerTPItem
			// 
			m_TSMEnregistrerTPItem.Name = "m_TSMEnregistrerTPItem";
			m_TSMEnregistrerTPItem.Size = new System.Drawing.Size(215, 22);
			m_TSMEnregistrerTPItem.Text = "Enregistrer comme T&P";
			m_TSMEnregistrerTPItem.Click += new System.EventHandler(this.EventEnregistre);
			// 
			// m_TSMEnregistrerTPSousItem
			// 
			m_TSMEnregistrerTPSousItem.Name = "m_TSMEnregistrerTPSousItem";
			m_TSMEnregistrerTPSousItem.Size = new System.Drawing.Size(215, 22);
			m_TSMEnregistrerTPSousItem.Text = "Enregistrer comme TP sous...";
			m_TSMEnregistrerTPSousItem.Click += new System.EventHandler(this.EventEnregistrerSous);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(212, 6);
			// 
			// m_TSMConfigurerImpressionItem
			// 
			m_TSMConfigurerImpressionItem.Name = "m_TSMConfigurerImpressionItem";
			m_TSMConfigurerImpressionItem.Size = new System.Drawing.Size(215, 22);
			m_TSMConfigurerImpressionItem.Text = "&Configurer l\'impression";
			m_TSMConfigurerImpressionItem.Click += new System.EventHandler(this.EventMiseEnPage);
			// 
			// m_TSMImprimerItem
			// 
			m_TSMImprimerItem.Name = "m_TSMImprimerItem";
			m_TSMImprimerItem.Size = new System.Drawing.Size(215, 22);
			m_TSMImprimerItem.Text = "&Imprimer";
			m_TSMImprimerItem.Click += new System.EventHandler(this.EventImprimeClic);
			// 
			// m_TSMApercuItem
			// 
			m_TSMApercuItem.Name = "m_TSMApercuItem";
			m_TSMApercuItem.Size = new System.Drawing.Size(215, 22);
			m_TSMApercuItem.Text = "&Aperçu avant impression";
			m_TSMApercuItem.Click += new System.EventHandler(this.EventPrevisualisationClic);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(212, 6);
			// 
			// m_TSMQuitterItem
			// 
			m_TSMQuitterItem.Name = "m_TSMQuitterItem";
			m_TSMQuitterItem.Size = new System.Drawing.Size(215, 22);
			m_TSMQuitterItem.Text = "&Quitter";
			m_TSMQuitterItem.Click += new System.EventHandler(this.EventQuitter);
			// 
			// m_TSMMaterielItem
			// 
			m_TSMMaterielItem.Enabled = false;
			m_TSMMaterielItem.Name = "m_TSMMaterielItem";
			m_TSMMaterielItem.Size = new System.Drawing.Size(57, 20);
			m_TSMMaterielItem.Text = "&Matériel";
			// 
			// imageToolStripMenuItem
			// 
			this.imageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.collerUneImageToolStripMenuItem});
			this.imageToolStripMenuItem.Name = "imageToolStripMenuItem";
			this.imageToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
			this.imageToolStripMenuItem.Text = "Image";
			// 
			// collerUneImageToolStripMenuItem
			// 
			this.collerUneImageToolStripMenuItem.Name = "collerUneImageToolStripMenuItem";
			this.collerUneImageToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
			this.collerUneImageToolStripMenuItem.Text = "Coller une image";
			this.collerUneImageToolStripMenuItem.Click += new System.EventHandler(this.EventCollerImage);
			// 
			// m_TSMOutilsItem
			// 
			m_TSMOutilsItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_TSMFensanixationsItem,
            this.toolStripSeparator4,
            m_TSMExporter,
            m_TSMImporter,
            this.toolStripSeparator5,
            m_TSMPreferences});
			m_TSMOutilsItem.Name = "m_TSMOutilsItem";
			m_TSMOutilsItem.Size = new System.Drawing.Size(46, 20);
			m_TSMOutilsItem.Text = "&Outils";
			// 
			// m_TSMFensanixationsItem
			// 
			m_TSMFensanixationsItem.Name = "m_TSMFensanixationsItem";
			m_TSMFensanixationsItem.Size = new System.Drawing.Size(152, 22);
			m_TSMFensanixationsItem.Text = "&Modélisations";
			m_TSMFensanixationsItem.Visible = false;
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
			// 
			// m_TSMExporter
			// 
			m_TSMExporter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_TSMExportRegressi,
            m_TSMExportOO,
            m_TSMExportExcel,
            m_TSMExporterPressePapier});
			m_TSMExporter.Name = "m_TSMExporter";
			m_TSMExporter.Size = new System.Drawing.Size(152, 22);
			m_TSMExporter.Text = "&Exporter";
			// 
			// m_TSMExportRegressi
			// 
			m_TSMExportRegressi.Name = "m_TSMExportRegressi";
			m_TSMExportRegressi.Size = new System.Drawing.Size(139, 22);
			m_TSMExportRegressi.Text = "&Regressi";
			m_TSMExportRegressi.Click += new System.EventHandler(this.EventExport);
			// 
			// m_TSMExportOO
			// 
			m_TSMExportOO.Name = "m_TSMExportOO";
			m_TSMExportOO.Size = new System.Drawing.Size(139, 22);
			m_TSMExportOO.Text = "&Open Office";
			m_TSMExportOO.Click += new System.EventHandler(this.EventExport);
			// 
			// m_TSMExportExcel
			// 
			m_TSMExportExcel.Name = "m_TSMExportExcel";
			m_TSMExportExcel.Size = new System.Drawing.Size(139, 22);
			m_TSMExportExcel.Text = "&Excel";
			m_TSMExportExcel.Click += new System.EventHandler(this.EventExport);
			// 
			// m_TSMExporterPressePapier
			// 
			m_TSMExporterPressePapier.Name = "m_TSMExporterPressePapier";
			m_TSMExporterPressePapier.Size = new System.Drawing.Size(139, 22);
			m_TSMExporterPressePapier.Text = "&Presse papier";
			m_TSMExporterPressePapier.Click += new System.EventHandler(this.EventExport);
			// 
			// m_TSMImporter
			// 
			m_TSMImporter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_TSMImportAppareil,
            m_TSMImportFichier});
			m_TSMImporter.Enabled = false;
			m_TSMImporter.Name = "m_TSMImporter";
			m_TSMImporter.Size = new System.Drawing.Size(152, 22);
			m_TSMImporter.Text = "&Importer";
			// 
			// m_TSMImportAppareil
			// 
			m_TSMImportAppareil.Enabled = false;
			m_TSMImportAppareil.Name = "m_TSMImportAppareil";
			m_TSMImportAppareil.Size = new System.Drawing.Size(152, 22);
			m_TSMImportAppareil.Text = "&Appareil";
			m_TSMImportAppareil.Click += new System.EventHandler(this.EventImporterDonneesAppareil);
			// 
			// m_TSMImportFichier
			// 
			m_TSMImportFichier.Enabled = false;
			m_TSMImportFichier.Name = "m_TSMImportFichier";
			m_TSMImportFichier.Size = new System.Drawing.Size(152, 22);
			m_TSMImportFichier.Text = "&Fichier";
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(149, 6);
			// 
			// m_TSMPreferences
			// 
			m_TSMPreferences.Name = "m_TSMPreferences";
			m_TSMPreferences.Size = new System.Drawing.Size(152, 22);
			m_TSMPreferences.Text = "&Préférences";
			m_TSMPreferences.Click += new System.EventHandler(this.EventPreferences);
			// 
			// infosToolStripMenuItem
			// 
			this.infosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aProposToolStripMenuItem,
            this.toolStripSeparator6,
            this.cléDeLicenceToolStripMenuItem});
			this.infosToolStripMenuItem.Name = "infosToolStripMenuItem";
			this.infosToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.infosToolStripMenuItem.Text = "Infos";
			// 
			// aProposToolStripMenuItem
			// 
			this.aProposToolStripMenuItem.Name = "aProposToolStripMenuItem";
			this.aProposToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
			this.aProposToolStripMenuItem.Text = "A propos";
			this.aProposToolStripMenuItem.Click += new System.EventHandler(this.EventAPropos);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(136, 6);
			// 
			// cléDeLicenceToolStripMenuItem
			// 
			this.cléDeLicenceToolStripMenuItem.Name = "cléDeLicenceToolStripMenuItem";
			this.cléDeLicenceToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
			this.cléDeLicenceToolStripMenuItem.Text = "Clé de licence";
			this.cléDeLicenceToolStripMenuItem.Click += new System.EventHandler(this.EventLicence);
			// 
			// m_TSMAProposItem
			// 
			m_TSMAProposItem.Name = "m_TSMAProposItem";
			m_TSMAProposItem.Size = new System.Drawing.Size(161, 22);
			m_TSMAProposItem.Text = "A propos...";
			// 
			// m_TSMInfosMenu
			// 
			m_TSMInfosMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_TSMAProposItem,
            m_TSMRapportIncident});
			m_TSMInfosMenu.Name = "m_TSMInfosMenu";
			m_TSMInfosMenu.Size = new System.Drawing.Size(44, 20);
			m_TSMInfosMenu.Text = "&Infos";
			// 
			// m_TSMRapportIncident
			// 
			m_TSMRapportIncident.Name = "m_TSMRapportIncident";
			m_TSMRapportIncident.Size = new System.Drawing.Size(161, 22);
			m_TSMRapportIncident.Text = "Rapport d\'incident";
			// 
			// m_ContainerPrincipal
			// 
            m_ContainerPrincipal.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
			// 
			// m_ContainerPrincipal.ContentPanel
			// 
			m_ContainerPrincipal.ContentPanel.BackColor = System.Drawing.Color.Transparent;
			m_ContainerPrincipal.ContentPanel.BackgroundImage = global::Fensanix.Properties.Resources.TextureFondPrincipal;
			m_ContainerPrincipal.ContentPanel.Controls.Add(m_ImageModLight);
			m_ContainerPrincipal.ContentPanel.Controls.Add(m_BtnAjouteVues);
			m_ContainerPrincipal.ContentPanel.Controls.Add(m_VoiesGrp);
			m_ContainerPrincipal.ContentPanel.Controls.Add(m_Chronometre);
			m_ContainerPrincipal.ContentPanel.Controls.Add(m_BtnStart);
			m_ContainerPrincipal.ContentPanel.Controls.Add(m_FichierGrp);
			m_ContainerPrincipal.ContentPanel.Controls.Add(m_SplitPrincipal);
			m_ContainerPrincipal.ContentPanel.Controls.Add(m_AppareilControl);
			m_ContainerPrincipal.ContentPanel.Size = new System.Drawing.Size(893, 502);
			m_ContainerPrincipal.Location = new System.Drawing.Point(0, -1);
			m_ContainerPrincipal.Name = "m_ContainerPrincipal";
			m_ContainerPrincipal.Size = new System.Drawing.Size(893, 526);
			m_ContainerPrincipal.TabIndex = 2;
			m_ContainerPrincipal.Text = "toolStripContainer1";
			// 
			// m_ContainerPrincipal.TopToolStripPanel
			// 
			m_ContainerPrincipal.TopToolStripPanel.Controls.Add(m_MenuPrincipal);
			// 
			// m_ImageModLight
			// 
			m_ImageModLight.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			m_ImageModLight.Image = ((System.Drawing.Image)(resources.GetObject("m_ImageModLight.Image")));
			m_ImageModLight.Location = new System.Drawing.Point(671, 10);
			m_ImageModLight.Name = "m_ImageModLight";
			m_ImageModLight.Size = new System.Drawing.Size(210, 81);
			m_ImageModLight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			m_ImageModLight.TabIndex = 17;
			m_ImageModLight.TabStop = false;
			m_ImageModLight.Visible = false;
            m_ImageModLight.Click += new EventHandler(m_ImageModLight_Click);
			// 
			// m_BtnAjouteVues
			// 
			m_BtnAjouteVues.BackColor = System.Drawing.SystemColors.Control;
			m_BtnAjouteVues.Image = global::Fensanix.Properties.Resources.Btn_AouteVues;
			m_BtnAjouteVues.Location = new System.Drawing.Point(61, 12);
			m_BtnAjouteVues.Name = "m_BtnAjouteVues";
			m_BtnAjouteVues.Size = new System.Drawing.Size(35, 73);
			m_BtnAjouteVues.TabIndex = 16;
			m_BtnAjouteVues.UseVisualStyleBackColor = false;
			m_BtnAjouteVues.Click += new System.EventHandler(this.EventBtnAjouteVuesClic);
			// 
			// m_VoiesGrp
			// 
			m_VoiesGrp.Controls.Add(m_BtnImage);
			m_VoiesGrp.Controls.Add(m_BtnFensanixation);
			m_VoiesGrp.Controls.Add(m_BtnVoieCalculee);
			m_VoiesGrp.Controls.Add(m_BtnClavier);
			m_VoiesGrp.Controls.Add(m_BtnTemps);
			m_VoiesGrp.Location = new System.Drawing.Point(312, 2);
			m_VoiesGrp.Name = "m_VoiesGrp";
			m_VoiesGrp.Size = new System.Drawing.Size(214, 88);
			m_VoiesGrp.TabIndex = 15;
			m_VoiesGrp.TabStop = false;
			// 
			// m_BtnImage
			// 
			m_BtnImage.BackColor = System.Drawing.Color.Transparent;
			m_BtnImage.Image = global::Fensanix.Properties.Resources.Btn_Image;
			m_BtnImage.Location = new System.Drawing.Point(170, 25);
			m_BtnImage.Name = "m_BtnImage";
			m_BtnImage.Size = new System.Drawing.Size(35, 45);
			m_BtnImage.TabIndex = 16;
			m_BtnImage.UseVisualStyleBackColor = false;
			m_BtnImage.Click += new System.EventHandler(this.EventBtnImageClic);
			// 
			// m_BtnFensanixation
			// 
			m_BtnFensanixation.BackColor = System.Drawing.Color.Transparent;
			m_BtnFensanixation.Fonction = "Fensanixation";
			m_BtnFensanixation.Image = global::Fensanix.Properties.Resources.Btn_Fensanixation;
			m_BtnFensanixation.Location = new System.Drawing.Point(129, 25);
			m_BtnFensanixation.Name = "m_BtnFensanixation";
			m_BtnFensanixation.Size = new System.Drawing.Size(35, 45);
			m_BtnFensanixation.TabIndex = 3;
			m_BtnFensanixation.UseVisualStyleBackColor = false;
			// 
			// m_BtnVoieCalculee
			// 
			m_BtnVoieCalculee.Fonction = "VoieCalculee";
			m_BtnVoieCalculee.Image = global::Fensanix.Properties.Resources.Btn_Calcule;
			m_BtnVoieCalculee.Location = new System.Drawing.Point(88, 25);
			m_BtnVoieCalculee.Name = "m_BtnVoieCalculee";
			m_BtnVoieCalculee.Size = new System.Drawing.Size(35, 45);
			m_BtnVoieCalculee.TabIndex = 2;
			m_BtnVoieCalculee.UseVisualStyleBackColor = true;
			// 
			// m_BtnClavier
			// 
			m_BtnClavier.Fonction = "Clavier";
			m_BtnClavier.Image = global::Fensanix.Properties.Resources.Btn_Clavier;
			m_BtnClavier.Location = new System.Drawing.Point(47, 25);
			m_BtnClavier.Name = "m_BtnClavier";
			m_BtnClavier.Size = new System.Drawing.Size(35, 45);
			m_BtnClavier.TabIndex = 1;
			m_BtnClavier.UseVisualStyleBackColor = true;
			// 
			// m_BtnTemps
			// 
			m_BtnTemps.BackgroundImageLayout = ImageLayout.Stretch;
			m_BtnTemps.Enabled = false;
			m_BtnTemps.Fonction = "Temps";
			m_BtnTemps.Image = global::Fensanix.Properties.Resources.Btn_Temps;
			m_BtnTemps.Location = new System.Drawing.Point(6, 25);
			m_BtnTemps.Name = "m_BtnTemps";
			m_BtnTemps.Size = new System.Drawing.Size(35, 45);
			m_BtnTemps.TabIndex = 0;
			m_BtnTemps.UseVisualStyleBackColor = true;
			m_BtnTemps.Click += new System.EventHandler(this.EventBtnTempsClick);
			// 
			// m_Chronometre
			// 
			m_Chronometre.BackColor = System.Drawing.Color.Black;
			m_Chronometre.Font = new System.Drawing.Font("Arial", 20F);
			m_Chronometre.ForeColor = System.Drawing.Color.Coral;
			m_Chronometre.Location = new System.Drawing.Point(142, 12);
			m_Chronometre.Name = "m_Chronometre";
			m_Chronometre.Size = new System.Drawing.Size(164, 72);
			m_Chronometre.TabIndex = 14;
			// 
			// m_BtnStart
			// 
			m_BtnStart.BackColor = System.Drawing.SystemColors.Control;
			m_BtnStart.Image = global::Fensanix.Properties.Resources.Btn_Start;
			m_BtnStart.Location = new System.Drawing.Point(101, 12);
			m_BtnStart.Name = "m_BtnStart";
			m_BtnStart.Size = new System.Drawing.Size(35, 73);
			m_BtnStart.TabIndex = 12;
			m_BtnStart.UseVisualStyleBackColor = false;
			m_BtnStart.Click += new System.EventHandler(this.EventBtnStartClick);
			// 
			// m_FichierGrp
			// 
			m_FichierGrp.Controls.Add(m_BtnSauver);
			m_FichierGrp.Controls.Add(m_BtnOuvrir);
			m_FichierGrp.Location = new System.Drawing.Point(6, 3);
			m_FichierGrp.Name = "m_FichierGrp";
			m_FichierGrp.Size = new System.Drawing.Size(49, 88);
			m_FichierGrp.TabIndex = 11;
			m_FichierGrp.TabStop = false;
			// 
			// m_BtnSauver
			// 
			m_BtnSauver.BackColor = System.Drawing.SystemColors.Control;
			m_BtnSauver.BackgroundImageLayout = ImageLayout.Stretch;
			m_BtnSauver.Enabled = false;
			m_BtnSauver.Image = global::Fensanix.Properties.Resources.Btn_SauveFichier;
			m_BtnSauver.Location = new System.Drawing.Point(6, 47);
			m_BtnSauver.Name = "m_BtnSauver";
			m_BtnSauver.Size = new System.Drawing.Size(35, 35);
			m_BtnSauver.TabIndex = 12;
			m_BtnSauver.UseVisualStyleBackColor = true;
			m_BtnSauver.Click += new System.EventHandler(this.EventEnregistre);
			// 
			// m_BtnOuvrir
			// 
			m_BtnOuvrir.BackColor = System.Drawing.SystemColors.Control;
			m_BtnOuvrir.BackgroundImageLayout = ImageLayout.Stretch;
			m_BtnOuvrir.Image = global::Fensanix.Properties.Resources.Btn_OuvreFichier;
			m_BtnOuvrir.Location = new System.Drawing.Point(6, 10);
			m_BtnOuvrir.Name = "m_BtnOuvrir";
			m_BtnOuvrir.Size = new System.Drawing.Size(35, 35);
			m_BtnOuvrir.TabIndex = 0;
			m_BtnOuvrir.UseVisualStyleBackColor = true;
			m_BtnOuvrir.Click += new System.EventHandler(this.EventOuvrirFichier);
			// 
			// m_SplitPrincipal
			// 
            m_SplitPrincipal.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			m_SplitPrincipal.Location = new System.Drawing.Point(3, 97);
			m_SplitPrincipal.Name = "m_SplitPrincipal";
			// 
			// m_SplitPrincipal.Panel1
			// 
			this.m_SplitPrincipal.Panel1.Controls.Add(m_TabGraphes);
			m_SplitPrincipal.Size = new System.Drawing.Size(890, 402);
			m_SplitPrincipal.SplitterDistance = 593;
			m_SplitPrincipal.TabIndex = 0;
			m_SplitPrincipal.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.EventSplitPanelChange);
			// 
			// m_TabGraphes
			// 
            m_TabGraphes.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			m_TabGraphes.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			m_TabGraphes.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			m_TabGraphes.HotTrack = true;
			m_TabGraphes.Location = new System.Drawing.Point(0, 0);
			m_TabGraphes.Name = "m_TabGraphes";
			m_TabGraphes.Padding = new System.Drawing.Point(10, 3);
			m_TabGraphes.SelectedIndex = 0;
			m_TabGraphes.Size = new System.Drawing.Size(590, 402);
			m_TabGraphes.TabIndex = 0;
			m_TabGraphes.ChangeNomOnglet += new System.EventHandler<System.Windows.Forms.TabControlEventArgs>(this.EventTabChangeNomOnglet);
            m_TabGraphes.SelectedIndexChanged += new System.EventHandler(this.m_TabGraphes_SelectedIndexChanged);
            m_TabGraphes.SizeChanged += new System.EventHandler(this.EventTabGraphesResize);
            m_TabGraphes.DemandeSuppressionOnglet += new System.EventHandler<System.Windows.Forms.TabControlEventArgs>(this.EventTabDemandeSuppression);
			// 
			// m_AppareilControl
			// 
			m_AppareilControl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			m_AppareilControl.Appareil = null;
			m_AppareilControl.BackColor = System.Drawing.Color.Transparent;
			m_AppareilControl.Configuration = null;
			m_AppareilControl.Location = new System.Drawing.Point(538, 3);
			m_AppareilControl.Name = "m_AppareilControl";
			m_AppareilControl.Size = new System.Drawing.Size(343, 87);
			m_AppareilControl.TabIndex = 1;
			// 
			// m_AideBtn
			// 
			m_AideBtn.BackColor = System.Drawing.Color.Bisque;
			m_AideBtn.IsBalloon = true;
			// 
			// m_DlgOuvrirImage
			// 
			m_DlgOuvrirImage.Filter = "Fichiers images|*.png;*.jpg;*.bmp|Tous les fichiers|*.*";
			// 
			// m_DlgSauveFichier
			// 
			m_DlgSauveFichier.Filter = "Fichier données|*.mdd|Fichier TP|*.mdp";
			// 
			// m_DlgOuvreFichier
			// 
			m_DlgOuvreFichier.Filter = "Fichier données|*.mdd|Fichier TP|*.mdp";
			// 
			// m_DlgApercu
			// 
			m_DlgApercu.AutoScrollMargin = new System.Drawing.Size(0, 0);
			m_DlgApercu.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			m_DlgApercu.ClientSize = new System.Drawing.Size(400, 300);
			m_DlgApercu.Enabled = true;
			m_DlgApercu.Icon = ((System.Drawing.Icon)(resources.GetObject("m_DlgApercu.Icon")));
			m_DlgApercu.Name = "m_DlgApercu";
			m_DlgApercu.Visible = false;
			// 
			// m_DlgImpression
			// 
			m_DlgImpression.Document = m_ConfImpression;
			m_DlgImpression.UseEXDialog = true;
			// 
			// m_ConfImpression
			// 
			m_ConfImpression.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.EventPrintDocumentPrintPage);
			// 
			// POFenetrePrincipale
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(893, 525);
			this.Controls.Add(m_ContainerPrincipal);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "POFenetrePrincipale";
			this.Text = "Fensanix";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(EventLoad);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EventClosing);
			this.Resize += new System.EventHandler(this.EventResize);
			m_MenuPrincipal.ResumeLayout(false);
			m_MenuPrincipal.PerformLayout();
			m_ContainerPrincipal.ContentPanel.ResumeLayout(false);
			m_ContainerPrincipal.TopToolStripPanel.ResumeLayout(false);
			m_ContainerPrincipal.TopToolStripPanel.PerformLayout();
			m_ContainerPrincipal.ResumeLayout(false);
			m_ContainerPrincipal.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(m_ImageModLight)).EndInit();
			m_VoiesGrp.ResumeLayout(false);
			m_FichierGrp.ResumeLayout(false);
			this.m_SplitPrincipal.Panel1.ResumeLayout(false);
			this.m_SplitPrincipal.ResumeLayout(false);
			this.ResumeLayout(false);
        }
        #endregion

		private MenuStrip m_MenuPrincipal;
		private ToolStripMenuItem m_TSMFichierItem;
		private ToolStripMenuItem m_TSMMaterielItem;
		private ToolStripContainer m_ContainerPrincipal;
		private POBoutonDropable m_BtnClavier;
		private POBoutonDropable m_BtnVoieCalculee;
		private POBoutonDropable m_BtnFensanixation;
		private POBoutonDropable m_BtnTemps;
		private Button m_BtnStart;
		private POChronometre m_Chronometre;
		private GroupBox m_VoiesGrp;
		private Button m_BtnOuvrir;
		private Button m_BtnSauver;
		private GroupBox m_FichierGrp;
        private Fensanix.Controles.POTabControl m_TabGraphes;
		private SplitContainer m_SplitPrincipal;
		private ToolStripSeparator toolStripSeparator3;
		private POAppareilControl m_AppareilControl;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem m_TSMNouvelleAcquisitionItem;
		private ToolStripMenuItem m_TSMChargerAcquisitionItem;
		private ToolStripMenuItem m_TSMEnregistrerItem;
		private ToolStripMenuItem m_TSMChargerTPItem;
		private ToolStripMenuItem m_TSMEnregistrerTPItem;
		private ToolStripMenuItem m_TSMConfigurerImpressionItem;
		private ToolStripMenuItem m_TSMImprimerItem;
		private ToolStripMenuItem m_TSMQuitterItem;
		private ToolStripMenuItem m_TSMApercuItem;
		private System.Windows.Forms.ToolTip m_AideBtn;
		private ToolStripMenuItem m_TSMOutilsItem;
		private ToolStripMenuItem m_TSMFensanixationsItem;
        private Button m_BtnImage;
        private OpenFileDialog m_DlgOuvrirImage;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem m_TSMExporter;
        private ToolStripMenuItem m_TSMExportRegressi;
        private ToolStripMenuItem m_TSMExportOO;
        private ToolStripMenuItem m_TSMExportExcel;
        private ToolStripMenuItem m_TSMExporterPressePapier;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem m_TSMPreferences;
        private ToolStripMenuItem m_TSMInfosMenu;
        private ToolStripMenuItem m_TSMAProposItem;
        private ToolStripMenuItem m_TSMRapportIncident;
        private SaveFileDialog m_DlgSauveFichier;
        private OpenFileDialog m_DlgOuvreFichier;
        private PrintPreviewDialog m_DlgApercu;
        private PrintDialog m_DlgImpression;
        private System.Drawing.Printing.PrintDocument m_ConfImpression;
        private Button m_BtnAjouteVues;
        private PictureBox m_ImageModLight;
        private ToolStripMenuItem m_TSMEnregistrerSousItem;
        private ToolStripMenuItem m_TSMEnregistrerTPSousItem;
        private ToolStripMenuItem infosToolStripMenuItem;
        private ToolStripMenuItem aProposToolStripMenuItem;
        private ToolStripMenuItem cléDeLicenceToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem imageToolStripMenuItem;
        private ToolStripMenuItem collerUneImageToolStripMenuItem;
        private ToolStripMenuItem m_TSMImporter;
        private ToolStripMenuItem m_TSMImportAppareil;
        private ToolStripMenuItem m_TSMImportFichier;
    }
}
