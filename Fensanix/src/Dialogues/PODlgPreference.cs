/*
 * Shows and edits the application settings. The constructor parses the saved detection setting
 * into m_MaterielDetection. The Load handler binds the export path boxes to Settings.Default, then
 * loads each device assembly found beside the executable and fills the grid with it. The OK
 * handler writes the grid back into the same "name=flag;…" string, hands it to the device manager
 * and then saves the settings.
 */
using System;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using BraveRen;
using POIHMBaseAppareil;

namespace Fensanix.Dialogues
{
	public class PODlgPreference : Form
	{
		#region Fonction public
		public PODlgPreference()
		{
			InitializeComponent();
			
			// On prépare les matériels
			string materiel = Properties.Settings.Default.Detection_Materiel;
			// Splitting "A=True;B=False" gives pairs, and pieces without exactly one '=' (such as
			// the single empty piece from an empty setting) are skipped. Convert.ToBoolean throws
			// on flags other than True/False, and Add throws on a repeated device name.
			foreach (string m in materiel.Split(';'))
			{
				string[] tab = m.Split('=');
				if(tab.Length == 2)
					m_MaterielDetection.Add(tab[0], Convert.ToBoolean(tab[1]));
			}
		}
		#endregion
		
		#region Event
		void DialogPreference_Load(object _sender, EventArgs _e)
		{
			//Export
			m_EditRegressi.DataBindings.Add("Text", Properties.Settings.Default, "EXPORT_Regressi", true, DataSourceUpdateMode.OnPropertyChanged);
			m_EditOO.DataBindings.Add("Text", Properties.Settings.Default, "EXPORT_OpenOffice", true, DataSourceUpdateMode.OnPropertyChanged);
			m_EditExcel.DataBindings.Add("Text", Properties.Settings.Default, "EXPORT_Excel", true, DataSourceUpdateMode.OnPropertyChanged);
			
			//Matériel
			string [] files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "WODynamiqueCOM*.dll");
			object materiel = null;
			List<ItemMateriel> materiels = new List<ItemMateriel>();
			foreach (string file in files)
			{
				ItemMateriel m = new ItemMateriel();
				// On recherche le nom du matériel
				FileInfo fileInfo = new FileInfo(file);
				// Dropping the last 4 characters removes ".dll", so "WODynamiqueCOMX.dll" gives
				// the namespace "WODynamiqueCOMX".
				string nameNamespace = fileInfo.Name.Substring(0, fileInfo.Name.Length-4);
				// Substring(11) drops the 11-character "WODynamique" prefix, so the type looked up
				// is "WODynamiqueCOMX.WOCOMX".
				string nameObject = "WO" + nameNamespace.Substring(11);
				materiel = Thread.GetDomain().CreateInstanceFromAndUnwrap(file, nameNamespace + "." + nameObject);
				// The cast throws InvalidCastException if the created object is not a WOAppareil.
				m.NomMateriel = ((WOAppareil)materiel).NomAppareil;
				m.Construteur = ((WOAppareil)materiel).ConstructeurAppareil;
				// Devices missing from the saved setting, including newly added DLLs, start with
				// detection on.
				if(m_MaterielDetection.ContainsKey(m.NomMateriel))
					m.Detection = (bool)m_MaterielDetection[m.NomMateriel];
				else
					m.Detection = true;
				POIHMBaseAppareil.POAppareilControl appareilControl = POFabricationAppareilControl.CreeAppareilControl((WOAppareil)materiel);
				m.Image = appareilControl.GetImageAppareil();
				materiels.Add(m);
			}
			foreach (ItemMateriel m in materiels)
			{
				// The cell order must match the columns: checkbox at 0, image at 1, name at 2,
				// maker at 3. EventBtnOKClick reads cells 0 and 2 by index.
				m_DataGrid.Rows.Add(new object[] {m.Detection, m.Image, m.NomMateriel, m.Construteur});
			}
		}
		//*********************************************************************
		void EventBtnChoixRegressiClick(object _sender, EventArgs _e)
		{
			if(m_OFDRegressi.ShowDialog() == DialogResult.OK)
				m_EditRegressi.Text = m_OFDRegressi.FileName;
		}
		//*********************************************************************
		void EventBtnChoixOpenOfficeClick(object _sender, EventArgs _e)
		{
			if(m_OFDOpenOffice.ShowDialog() == DialogResult.OK)
				m_EditOO.Text = m_OFDOpenOffice.FileName;
		}
		void EventBtnChoixExcelClick(object _sender, EventArgs _e)
		{
			if(m_OFDExcel.ShowDialog() == DialogResult.OK)
				m_EditExcel.Text = m_OFDExcel.FileName;
		}
		//*********************************************************************
		void EventBtnOKClick(object _sender, EventArgs _args)
		{
			string materiel = "";
			
			for(int i = 0; i < m_DataGrid.Rows.Count; i++)
			{
				if(i > 0)
					materiel += ";";
				// A bool cell gives "True" or "False" here, which the constructor's
				// Convert.ToBoolean parses back on the next opening.
				materiel += m_DataGrid.Rows[i].Cells[2].Value.ToString() + "=" + m_DataGrid.Rows[i].Cells[0].Value.ToString();
			}
			Properties.Settings.Default.Detection_Materiel = materiel;
			// The device manager gets the new list before Save, so the choice applies in this run
			// as well as later ones.
			WOGestionnaireAppareil.Instance.InitialiseListeAppareilADetecter(AppDomain.CurrentDomain.BaseDirectory, materiel);
			Properties.Settings.Default.Save();
			DialogResult = DialogResult.OK;
		}
		#endregion

		#region Fonctions privées
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PODlgPreference));
			this.m_Images = new System.Windows.Forms.ImageList(this.components);
			this.m_BtnOK = new System.Windows.Forms.Button();
			this.m_BtnAnnuler = new System.Windows.Forms.Button();
			this.m_TabControl = new System.Windows.Forms.TabControl();
			this.m_TabExport = new System.Windows.Forms.TabPage();
			this.m_ChoixExcel = new System.Windows.Forms.Button();
			this.m_LblExcel = new System.Windows.Forms.Label();
			this.m_ChoixOO = new System.Windows.Forms.Button();
			this.m_LblOO = new System.Windows.Forms.Label();
			this.m_BtnChoixRegressi = new System.Windows.Forms.Button();
			this.m_LblExportRegressi = new System.Windows.Forms.Label();
			this.m_TabMAJ = new System.Windows.Forms.TabPage();
			this.m_ChkInstallerMAJ = new System.Windows.Forms.CheckBox();
			this.m_ChkPrevenirMAJ = new System.Windows.Forms.CheckBox();
			this.m_ChkChercherMAJ = new System.Windows.Forms.CheckBox();
			this.tabCouleurCourbes = new System.Windows.Forms.TabPage();
			this.panelCourbe6 = new System.Windows.Forms.Panel();
			this.buttonRegler6 = new System.Windows.Forms.Button();
			this.panelCourbe5 = new System.Windows.Forms.Panel();
			this.buttonRegler5 = new System.Windows.Forms.Button();
			this.panelCourbe4 = new System.Windows.Forms.Panel();
			this.buttonRegler4 = new System.Windows.Forms.Button();
			this.panelCourbe3 = new System.Windows.Forms.Panel();
			this.buttonRegler3 = new System.Windows.Forms.Button();
			this.panelCourbe2 = new System.Windows.Forms.Panel();
			this.buttonRegler2 = new System.Windows.Forms.Button();
			this.panelCourbe1 = new System.Windows.Forms.Panel();
			this.buttonRegler1 = new System.Windows.Forms.Button();
			this.m_EditExcel = new System.Windows.Forms.TextBox();
			this.m_EditOO = new System.Windows.Forms.TextBox();
			this.m_EditRegressi = new System.Windows.Forms.TextBox();
			this.m_OFDRegressi = new System.Windows.Forms.OpenFileDialog();
			this.m_OFDOpenOffice = new System.Windows.Forms.OpenFileDialog();
			this.m_OFDExcel = new System.Windows.Forms.OpenFileDialog();
			this.m_TabMateriel = new System.Windows.Forms.TabPage();
			this.m_DataGrid = new System.Windows.Forms.DataGridView();
			this.m_ColCheckBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.m_ColImage = new System.Windows.Forms.DataGridViewImageColumn();
			this.m_ColMatériel = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_ColConstructeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_TabControl.SuspendLayout();
			this.m_TabExport.SuspendLayout();
			this.m_TabMAJ.SuspendLayout();
			this.tabCouleurCourbes.SuspendLayout();
			this.m_TabMateriel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_DataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// m_Images
			// 
			this.m_Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_Images.ImageStream")));
			this.m_Images.TransparentColor = System.Drawing.Color.Transparent;
			this.m_Images.Images.SetKeyName(0, "Exporter1.png");
			this.m_Images.Images.SetKeyName(1, "MAJ.png");
			// 
			// m_BtnOK
			// 
			this.m_BtnOK.Location = new System.Drawing.Point(274, 288);
			this.m_BtnOK.Name = "m_BtnOK";
			this.m_BtnOK.Size = new System.Drawing.Size(75, 23);
			this.m_BtnOK.TabIndex = 2;
			this.m_BtnOK.Text = "&OK";
			this.m_BtnOK.UseVisualStyleBackColor = true;
			this.m_BtnOK.Click += new System.EventHandler(this.EventBtnOKClick);
			// 
			// m_BtnAnnuler
			// 
			this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_BtnAnnuler.Location = new System.Drawing.Point(377, 288);
			this.m_BtnAnnuler.Name = "m_BtnAnnuler";
			this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
			this.m_BtnAnnuler.TabIndex = 3;
			this.m_BtnAnnuler.Text = "&Annuler";
			this.m_BtnAnnuler.UseVisualStyleBackColor = true;
			// 
			// m_TabControl
			// 
			this.m_TabControl.Controls.Add(this.m_TabExport);
			this.m_TabControl.Controls.Add(this.m_TabMateriel);
			this.m_TabControl.ImageList = this.m_Images;
			this.m_TabControl.Location = new System.Drawing.Point(12, 12);
			this.m_TabControl.Multiline = true;
			this.m_TabControl.Name = "m_TabControl";
			this.m_TabControl.SelectedIndex = 0;
			this.m_TabControl.Size = new System.Drawing.Size(440, 270);
			this.m_TabControl.TabIndex = 4;
			// 
			// m_TabExport
			// 
			this.m_TabExport.Controls.Add(this.m_ChoixExcel);
			this.m_TabExport.Controls.Add(this.m_EditExcel);
			this.m_TabExport.Controls.Add(this.m_LblExcel);
			this.m_TabExport.Controls.Add(this.m_ChoixOO);
			this.m_TabExport.Controls.Add(this.m_EditOO);
			this.m_TabExport.Controls.Add(this.m_LblOO);
			this.m_TabExport.Controls.Add(this.m_BtnChoixRegressi);
			this.m_TabExport.Controls.Add(this.m_EditRegressi);
			this.m_TabExport.Controls.Add(this.m_LblExportRegressi);
			this.m_TabExport.ImageIndex = 0;
			this.m_TabExport.Location = new System.Drawing.Point(4, 23);
			this.m_TabExport.Name = "m_TabExport";
			this.m_TabExport.Padding = new System.Windows.Forms.Padding(3);
			this.m_TabExport.Size = new System.Drawing.Size(432, 243);
			this.m_TabExport.TabIndex = 0;
			this.m_TabExport.Text = "Export";
			this.m_TabExport.UseVisualStyleBackColor = true;
			// 
			// m_ChoixExcel
			// 
			this.m_ChoixExcel.Location = new System.Drawing.Point(379, 138);
			this.m_ChoixExcel.Name = "m_ChoixExcel";
			this.m_ChoixExcel.Size = new System.Drawing.Size(35, 23);
			this.m_ChoixExcel.TabIndex = 17;
			this.m_ChoixExcel.Text = "...";
			this.m_ChoixExcel.UseVisualStyleBackColor = true;
			this.m_ChoixExcel.Click += new System.EventHandler(this.EventBtnChoixExcelClick);
			// 
			// m_LblExcel
			// 
			this.m_LblExcel.AutoSize = true;
			this.m_LblExcel.Location = new System.Drawing.Point(14, 123);
			this.m_LblExcel.Name = "m_LblExcel";
			this.m_LblExcel.Size = new System.Drawing.Size(92, 13);
			this.m_LblExcel.TabIndex = 15;
			this.m_LblExcel.Text = "Chemin de Excel :";
			// 
			// m_ChoixOO
			// 
			this.m_ChoixOO.Location = new System.Drawing.Point(379, 83);
			this.m_ChoixOO.Name = "m_ChoixOO";
			this.m_ChoixOO.Size = new System.Drawing.Size(35, 23);
			this.m_ChoixOO.TabIndex = 14;
			this.m_ChoixOO.Text = "...";
			this.m_ChoixOO.UseVisualStyleBackColor = true;
			this.m_ChoixOO.Click += new System.EventHandler(this.EventBtnChoixOpenOfficeClick);
			// 
			// m_LblOO
			// 
			this.m_LblOO.AutoSize = true;
			this.m_LblOO.Location = new System.Drawing.Point(14, 68);
			this.m_LblOO.Name = "m_LblOO";
			this.m_LblOO.Size = new System.Drawing.Size(144, 13);
			this.m_LblOO.TabIndex = 12;
			this.m_LblOO.Text = "Chemin de OpenOffice Calc :";
			// 
			// m_BtnChoixRegressi
			// 
			this.m_BtnChoixRegressi.Location = new System.Drawing.Point(379, 24);
			this.m_BtnChoixRegressi.Name = "m_BtnChoixRegressi";
			this.m_BtnChoixRegressi.Size = new System.Drawing.Size(35, 23);
			this.m_BtnChoixRegressi.TabIndex = 11;
			this.m_BtnChoixRegressi.Text = "...";
			this.m_BtnChoixRegressi.UseVisualStyleBackColor = true;
			this.m_BtnChoixRegressi.Click += new System.EventHandler(this.EventBtnChoixRegressiClick);
			// 
			// m_LblExportRegressi
			// 
			this.m_LblExportRegressi.AutoSize = true;
			this.m_LblExportRegressi.Location = new System.Drawing.Point(14, 10);
			this.m_LblExportRegressi.Name = "m_LblExportRegressi";
			this.m_LblExportRegressi.Size = new System.Drawing.Size(107, 13);
			this.m_LblExportRegressi.TabIndex = 9;
			this.m_LblExportRegressi.Text = "Chemin de Regressi :";
			// 
			// m_TabMAJ
			// 
			this.m_TabMAJ.Controls.Add(this.m_ChkInstallerMAJ);
			this.m_TabMAJ.Controls.Add(this.m_ChkPrevenirMAJ);
			this.m_TabMAJ.Controls.Add(this.m_ChkChercherMAJ);
			this.m_TabMAJ.ImageIndex = 1;
			this.m_TabMAJ.Location = new System.Drawing.Point(4, 23);
			this.m_TabMAJ.Name = "m_TabMAJ";
			this.m_TabMAJ.Padding = new System.Windows.Forms.Padding(3);
			this.m_TabMAJ.Size = new System.Drawing.Size(432, 243);
			this.m_TabMAJ.TabIndex = 1;
			this.m_TabMAJ.Text = "Mises à jour";
			this.m_TabMAJ.UseVisualStyleBackColor = true;
			// 
			// m_ChkInstallerMAJ
			// 
			this.m_ChkInstallerMAJ.AutoSize = true;
			this.m_ChkInstallerMAJ.Checked = true;
			this.m_ChkInstallerMAJ.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_ChkInstallerMAJ.DataBindings.Add("Checked", Fensanix.Properties.Settings.Default, "MAJ_Installer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			this.m_ChkInstallerMAJ.Location = new System.Drawing.Point(17, 91);
			this.m_ChkInstallerMAJ.Name = "m_ChkInstallerMAJ";
			this.m_ChkInstallerMAJ.Size = new System.Drawing.Size(210, 17);
			this.m_ChkInstallerMAJ.TabIndex = 2;
			this.m_ChkInstallerMAJ.Text = "Installer automatiquement la mise à jour";
			this.m_ChkInstallerMAJ.UseVisualStyleBackColor = true;
			// 
			// m_ChkPrevenirMAJ
			// 
			this.m_ChkPrevenirMAJ.AutoSize = true;
			this.m_ChkPrevenirMAJ.Checked = true;
			this.m_ChkPrevenirMAJ.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_ChkPrevenirMAJ.DataBindings.Add("Checked", global::Fensanix.Properties.Settings.Default, "MAJ_Prevenir", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			this.m_ChkPrevenirMAJ.Location = new System.Drawing.Point(17, 57);
			this.m_ChkPrevenirMAJ.Name = "m_ChkPrevenirMAJ";
			this.m_ChkPrevenirMAJ.Size = new System.Drawing.Size(220, 17);
			this.m_ChkPrevenirMAJ.TabIndex = 1;
			this.m_ChkPrevenirMAJ.Text = "Prévenir qu\'une mise à jour est disponible";
			this.m_ChkPrevenirMAJ.UseVisualStyleBackColor = true;
			// 
			// m_ChkChercherMAJ
			// 
			this.m_ChkChercherMAJ.AutoSize = true;
			this.m_ChkChercherMAJ.Checked = true;
			this.m_ChkChercherMAJ.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_ChkChercherMAJ.DataBindings.Add("Checked", global::Fensanix.Properties.Settings.Default, "MAJ_Chercher", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			this.m_ChkChercherMAJ.Location = new System.Drawing.Point(17, 23);
			this.m_ChkChercherMAJ.Name = "m_ChkChercherMAJ";
			this.m_ChkChercherMAJ.Size = new System.Drawing.Size(244, 17);
			this.m_ChkChercherMAJ.TabIndex = 0;
			this.m_ChkChercherMAJ.Text = "Vérifier s\'il existe une mise à jour au démarrage";
			this.m_ChkChercherMAJ.UseVisualStyleBackColor = true;
			// 
			// tabCouleurCourbes
			// 
			this.tabCouleurCourbes.Controls.Add(this.panelCourbe6);
			this.tabCouleurCourbes.Controls.Add(this.buttonRegler6);
			this.tabCouleurCourbes.Controls.Add(this.panelCourbe5);
			this.tabCouleurCourbes.Controls.Add(this.buttonRegler5);
			this.tabCouleurCourbes.Controls.Add(this.panelCourbe4);
			this.tabCouleurCourbes.Controls.Add(this.buttonRegler4);
			this.tabCouleurCourbes.Controls.Add(this.panelCourbe3);
			this.tabCouleurCourbes.Controls.Add(this.buttonRegler3);
			this.tabCouleurCourbes.Controls.Add(this.panelCourbe2);
			this.tabCouleurCourbes.Controls.Add(this.buttonRegler2);
			this.tabCouleurCourbes.Controls.Add(this.panelCourbe1);
			this.tabCouleurCourbes.Controls.Add(this.buttonRegler1);
			this.tabCouleurCourbes.Location = new System.Drawing.Point(4, 23);
			this.tabCouleurCourbes.Name = "tabCouleurCourbes";
			this.tabCouleurCourbes.Padding = new System.Windows.Forms.Padding(3);
			this.tabCouleurCourbes.Size = new System.Drawing.Size(432, 243);
			this.tabCouleurCourbes.TabIndex = 2;
			this.tabCouleurCourbes.Text = "Couleurs des courbes";
			this.tabCouleurCourbes.UseVisualStyleBackColor = true;
			// 
			// panelCourbe6
			// 
			this.panelCourbe6.BackColor = System.Drawing.Color.Transparent;
			this.panelCourbe6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCourbe6.Location = new System.Drawing.Point(190, 207);
			this.panelCourbe6.Name = "panelCourbe6";
			this.panelCourbe6.Size = new System.Drawing.Size(201, 29);
			this.panelCourbe6.TabIndex = 23;
			// 
			// buttonRegler6
			// 
			this.buttonRegler6.BackColor = System.Drawing.Color.LightYellow;
			this.buttonRegler6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRegler6.Location = new System.Drawing.Point(41, 209);
			this.buttonRegler6.Name = "buttonRegler6";
			this.buttonRegler6.Size = new System.Drawing.Size(126, 25);
			this.buttonRegler6.TabIndex = 19;
			this.buttonRegler6.Text = "régler  courbe 6";
			this.buttonRegler6.UseVisualStyleBackColor = false;
			// 
			// panelCourbe5
			// 
			this.panelCourbe5.BackColor = System.Drawing.Color.Transparent;
			this.panelCourbe5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCourbe5.Location = new System.Drawing.Point(190, 167);
			this.panelCourbe5.Name = "panelCourbe5";
			this.panelCourbe5.Size = new System.Drawing.Size(201, 29);
			this.panelCourbe5.TabIndex = 22;
			// 
			// buttonRegler5
			// 
			this.buttonRegler5.BackColor = System.Drawing.Color.LightYellow;
			this.buttonRegler5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRegler5.Location = new System.Drawing.Point(41, 169);
			this.buttonRegler5.Name = "buttonRegler5";
			this.buttonRegler5.Size = new System.Drawing.Size(126, 25);
			this.buttonRegler5.TabIndex = 18;
			this.buttonRegler5.Text = "régler  courbe 5";
			this.buttonRegler5.UseVisualStyleBackColor = false;
			// 
			// panelCourbe4
			// 
			this.panelCourbe4.BackColor = System.Drawing.Color.Transparent;
			this.panelCourbe4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCourbe4.Location = new System.Drawing.Point(190, 127);
			this.panelCourbe4.Name = "panelCourbe4";
			this.panelCourbe4.Size = new System.Drawing.Size(201, 29);
			this.panelCourbe4.TabIndex = 21;
			// 
			// buttonRegler4
			// 
			this.buttonRegler4.BackColor = System.Drawing.Color.LightYellow;
			this.buttonRegler4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRegler4.Location = new System.Drawing.Point(41, 129);
			this.buttonRegler4.Name = "buttonRegler4";
			this.buttonRegler4.Size = new System.Drawing.Size(126, 25);
			this.buttonRegler4.TabIndex = 17;
			this.buttonRegler4.Text = "régler  courbe 4";
			this.buttonRegler4.UseVisualStyleBackColor = false;
			// 
			// panelCourbe3
			// 
			this.panelCourbe3.BackColor = System.Drawing.Color.Transparent;
			this.panelCourbe3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCourbe3.Location = new System.Drawing.Point(190, 87);
			this.panelCourbe3.Name = "panelCourbe3";
			this.panelCourbe3.Size = new System.Drawing.Size(201, 29);
			this.panelCourbe3.TabIndex = 20;
			// 
			// buttonRegler3
			// 
			this.buttonRegler3.BackColor = System.Drawing.Color.LightYellow;
			this.buttonRegler3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRegler3.Location = new System.Drawing.Point(41, 89);
			this.buttonRegler3.Name = "buttonRegler3";
			this.buttonRegler3.Size = new System.Drawing.Size(126, 25);
			this.buttonRegler3.TabIndex = 15;
			this.buttonRegler3.Text = "régler  courbe 3";
			this.buttonRegler3.UseVisualStyleBackColor = false;
			// 
			// panelCourbe2
			// 
			this.panelCourbe2.BackColor = System.Drawing.Color.Transparent;
			this.panelCourbe2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCourbe2.Location = new System.Drawing.Point(190, 47);
			this.panelCourbe2.Name = "panelCourbe2";
			this.panelCourbe2.Size = new System.Drawing.Size(201, 29);
			this.panelCourbe2.TabIndex = 16;
			// 
			// buttonRegler2
			// 
			this.buttonRegler2.BackColor = System.Drawing.Color.LightYellow;
			this.buttonRegler2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRegler2.Location = new System.Drawing.Point(41, 49);
			this.buttonRegler2.Name = "buttonRegler2";
			this.buttonRegler2.Size = new System.Drawing.Size(126, 25);
			this.buttonRegler2.TabIndex = 13;
			this.buttonRegler2.Text = "régler  courbe 2";
			this.buttonRegler2.UseVisualStyleBackColor = false;
			// 
			// panelCourbe1
			// 
			this.panelCourbe1.BackColor = System.Drawing.Color.Transparent;
			this.panelCourbe1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCourbe1.Location = new System.Drawing.Point(190, 7);
			this.panelCourbe1.Name = "panelCourbe1";
			this.panelCourbe1.Size = new System.Drawing.Size(201, 29);
			this.panelCourbe1.TabIndex = 14;
			// 
			// buttonRegler1
			// 
			this.buttonRegler1.BackColor = System.Drawing.Color.LightYellow;
			this.buttonRegler1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRegler1.Location = new System.Drawing.Point(41, 9);
			this.buttonRegler1.Name = "buttonRegler1";
			this.buttonRegler1.Size = new System.Drawing.Size(126, 25);
			this.buttonRegler1.TabIndex = 12;
			this.buttonRegler1.Text = "régler  courbe 1";
			this.buttonRegler1.UseVisualStyleBackColor = false;
			// 
			// m_EditExcel
			// 
			this.m_EditExcel.Location = new System.Drawing.Point(17, 140);
			this.m_EditExcel.Name = "m_EditExcel";
			this.m_EditExcel.ReadOnly = true;
			this.m_EditExcel.Size = new System.Drawing.Size(356, 20);
			this.m_EditExcel.TabIndex = 16;
			this.m_EditExcel.Text = Properties.Settings.Default.EXPORT_Excel;
			// 
			// m_EditOO
			// 
			this.m_EditOO.Location = new System.Drawing.Point(17, 85);
			this.m_EditOO.Name = "m_EditOO";
			this.m_EditOO.ReadOnly = true;
			this.m_EditOO.Size = new System.Drawing.Size(356, 20);
			this.m_EditOO.TabIndex = 13;
			this.m_EditOO.Text = Properties.Settings.Default.EXPORT_OpenOffice;
			// 
			// m_EditRegressi
			// 
			this.m_EditRegressi.Location = new System.Drawing.Point(17, 27);
			this.m_EditRegressi.Name = "m_EditRegressi";
			this.m_EditRegressi.ReadOnly = true;
			this.m_EditRegressi.Size = new System.Drawing.Size(356, 20);
			this.m_EditRegressi.TabIndex = 10;
			this.m_EditRegressi.Text = Properties.Settings.Default.EXPORT_Regressi;
			// 
			// m_OFDRegressi
			// 
			this.m_OFDRegressi.DefaultExt = "exe";
			this.m_OFDRegressi.FileName = Properties.Settings.Default.EXPORT_Regressi;
			this.m_OFDRegressi.Filter = "Fichier exécutables|*.exe";
			// 
			// m_OFDOpenOffice
			// 
			this.m_OFDOpenOffice.DefaultExt = "exe";
			this.m_OFDOpenOffice.FileName = Properties.Settings.Default.EXPORT_OpenOffice;
			this.m_OFDOpenOffice.Filter = "Fichier exécutables|*.exe";
			// 
			// m_OFDExcel
			// 
			this.m_OFDExcel.DefaultExt = "exe";
			this.m_OFDExcel.FileName = Properties.Settings.Default.EXPORT_Excel;
			this.m_OFDExcel.Filter = "Fichier exécutables|*.exe";
			// 
			// m_TabMateriel
			// 
			this.m_TabMateriel.Controls.Add(this.m_DataGrid);
			this.m_TabMateriel.Location = new System.Drawing.Point(4, 23);
			this.m_TabMateriel.Name = "m_TabMateriel";
			this.m_TabMateriel.Size = new System.Drawing.Size(432, 243);
			this.m_TabMateriel.TabIndex = 1;
			this.m_TabMateriel.Text = "Matériel";
			this.m_TabMateriel.UseVisualStyleBackColor = true;
			// 
			// m_DataGrid
			// 
			this.m_DataGrid.AllowUserToAddRows = false;
			this.m_DataGrid.AllowUserToDeleteRows = false;
			this.m_DataGrid.AllowUserToResizeColumns = false;
			this.m_DataGrid.AllowUserToResizeRows = false;
			this.m_DataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_DataGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.m_DataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_DataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_ColCheckBox,
            this.m_ColImage,
            this.m_ColMatériel,
            this.m_ColConstructeur});
			this.m_DataGrid.Location = new System.Drawing.Point(4, 4);
			this.m_DataGrid.MultiSelect = false;
			this.m_DataGrid.Name = "m_DataGrid";
			this.m_DataGrid.RowHeadersWidth = 4;
			this.m_DataGrid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.m_DataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.m_DataGrid.Size = new System.Drawing.Size(425, 236);
			this.m_DataGrid.TabIndex = 0;
			// 
			// m_ColCheckBox
			// 
			this.m_ColCheckBox.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.m_ColCheckBox.Frozen = true;
			this.m_ColCheckBox.HeaderText = "Détection";
			this.m_ColCheckBox.Name = "m_ColCheckBox";
			this.m_ColCheckBox.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.m_ColCheckBox.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.m_ColCheckBox.Width = 78;
			// 
			// m_ColImage
			// 
			this.m_ColImage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.m_ColImage.Frozen = true;
			this.m_ColImage.HeaderText = "";
			this.m_ColImage.Name = "m_ColImage";
			this.m_ColImage.ReadOnly = true;
			this.m_ColImage.Width = 5;
			// 
			// m_ColMatériel
			// 
			this.m_ColMatériel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.m_ColMatériel.HeaderText = "Matériel";
			this.m_ColMatériel.Name = "m_ColMatériel";
			this.m_ColMatériel.ReadOnly = true;
			// 
			// m_ColConstructeur
			// 
			this.m_ColConstructeur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.m_ColConstructeur.HeaderText = "Constructeur";
			this.m_ColConstructeur.Name = "m_ColConstructeur";
			this.m_ColConstructeur.ReadOnly = true;
			this.m_ColConstructeur.Width = 92;
			// 
			// PODlgPreference
			// 
			this.AcceptButton = this.m_BtnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_BtnAnnuler;
			this.ClientSize = new System.Drawing.Size(476, 323);
			this.ControlBox = false;
			this.Controls.Add(this.m_TabControl);
			this.Controls.Add(this.m_BtnAnnuler);
			this.Controls.Add(this.m_BtnOK);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "PODlgPreference";
			this.Text = "Préférences";
			this.Load += new System.EventHandler(this.DialogPreference_Load);
			this.m_TabControl.ResumeLayout(false);
			this.m_TabExport.ResumeLayout(false);
			this.m_TabExport.PerformLayout();
			this.m_TabMAJ.ResumeLayout(false);
			this.m_TabMAJ.PerformLayout();
			this.tabCouleurCourbes.ResumeLayout(false);
			this.m_TabMateriel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_DataGrid)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Maps a device name to its saved detection flag. The constructor fills it and
		/// DialogPreference_Load reads it.
		/// </summary>
		private Dictionary<string, bool> m_MaterielDetection = new Dictionary<string, bool>();
		
		private IContainer components;
		private ImageList m_Images;
		private OpenFileDialog m_OFDRegressi;
		private Button m_BtnOK;
		private Button m_BtnAnnuler;
		private TabControl m_TabControl;
		private TabPage m_TabExport;
		private Button m_ChoixExcel;
		private TextBox m_EditExcel;
		private Label m_LblExcel;
		private Button m_ChoixOO;
		private TextBox m_EditOO;
		private Label m_LblOO;
		private Button m_BtnChoixRegressi;
		private TextBox m_EditRegressi;
		private Label m_LblExportRegressi;
		private TabPage m_TabMAJ;
		private CheckBox m_ChkInstallerMAJ;
		private CheckBox m_ChkPrevenirMAJ;
		private CheckBox m_ChkChercherMAJ;
		private OpenFileDialog m_OFDOpenOffice;
		private OpenFileDialog m_OFDExcel;
		private TabPage tabCouleurCourbes;
		private Panel panelCourbe6;
		private Button buttonRegler6;
		private Panel panelCourbe5;
		private Button buttonRegler5;
		private Panel panelCourbe4;
		private Button buttonRegler4;
		private Panel panelCourbe3;
		private Button buttonRegler3;
		private Panel panelCourbe2;
		private Button buttonRegler2;
		private Panel panelCourbe1;
		private Button buttonRegler1;
		private TabPage m_TabMateriel;
		private DataGridView m_DataGrid;
		private DataGridViewCheckBoxColumn m_ColCheckBox;
		private DataGridViewImageColumn m_ColImage;
		private DataGridViewTextBoxColumn m_ColMatériel;
		private DataGridViewTextBoxColumn m_ColConstructeur;
		#endregion
	}
}
