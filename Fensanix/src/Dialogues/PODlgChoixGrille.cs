/*
 * Shows a modal form for editing a grid-parameters object in place. The constructor keeps the
 * caller's object, and the Load handler copies its flags, colors and line style into the controls.
 * The two color buttons hold their pending color in their own BackColor, which the shared
 * ColorDialog reads and updates. Only the OK handler writes the values back, so closing through
 * Annuler leaves the object unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using POParametres;
using ImageComboBox;

namespace Fensanix.Dialogues
{
	//============================================================ DlgChoixGrille
	public class PODlgChoixGrille : Form
	{
		private   CheckBox m_ChkRepereAbscisse;
		private   CheckBox m_ChkRepereGauche;
		private	  CheckBox m_ChkRepereDroite;
		private	  CheckBox m_ChkFond;
		private	  GroupBox m_GrpFond;
		private	  Button m_BtnCouleurFond;
		private	  Label m_LblCouleurFond;
		private	  Label m_LblCouleurRepere;
		private   Button m_BtnCouleurGrille;
		private   ImageComboBox.ImageComboBox m_CbStyle;
		private	  Label m_LblStyle;
		private   ColorDialog m_ColorDialog;
		private   IContainer components;
  		private   ImageList m_ListStyle;
		private   Button m_BtnOK;
		private	  Button m_BtnAnnuler;
		private	  Label m_LblLigneHorizon;
		/// <summary>
		/// The caller's object is edited directly rather than copied, so after OK the caller sees
		/// the new values through its own reference or through Parametres.
		/// </summary>
		private	  POGrilleParametres m_Parametres;

		//------------------------------------------------------------------------
		/// <summary>
		/// Libération des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container ();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof(PODlgChoixGrille));
			ImageComboBoxItem imagecomboboxitem1 = new ImageComboBoxItem();
			ImageComboBoxItem imagecomboboxitem2 = new ImageComboBoxItem();
			ImageComboBoxItem imagecomboboxitem3 = new ImageComboBoxItem();
			this.m_ChkRepereAbscisse = new System.Windows.Forms.CheckBox ();
			this.m_ChkRepereGauche = new System.Windows.Forms.CheckBox ();
			this.m_ChkRepereDroite = new System.Windows.Forms.CheckBox ();
			this.m_ChkFond = new System.Windows.Forms.CheckBox ();
			this.m_GrpFond = new System.Windows.Forms.GroupBox ();
			this.m_BtnCouleurFond = new System.Windows.Forms.Button ();
			this.m_LblCouleurFond = new System.Windows.Forms.Label ();
			this.m_LblCouleurRepere = new System.Windows.Forms.Label ();
			this.m_BtnCouleurGrille = new System.Windows.Forms.Button ();
			this.m_CbStyle = new ImageComboBox.ImageComboBox ();
			this.m_ListStyle = new System.Windows.Forms.ImageList (this.components);
			this.m_LblStyle = new System.Windows.Forms.Label ();
			this.m_ColorDialog = new System.Windows.Forms.ColorDialog ();
			this.m_BtnOK = new System.Windows.Forms.Button ();
			this.m_BtnAnnuler = new System.Windows.Forms.Button ();
			this.m_LblLigneHorizon = new System.Windows.Forms.Label ();
			this.m_GrpFond.SuspendLayout ();
			this.SuspendLayout ();
			//
			// m_ChkRepereAbscisse
			//
			this.m_ChkRepereAbscisse.AutoSize = true;
			this.m_ChkRepereAbscisse.Location = new System.Drawing.Point (13, 13);
			this.m_ChkRepereAbscisse.Name = "m_ChkRepereAbscisse";
			this.m_ChkRepereAbscisse.Size = new System.Drawing.Size (105, 17);
			this.m_ChkRepereAbscisse.TabIndex = 0;
			this.m_ChkRepereAbscisse.Text = "Lignes verticales";
			this.m_ChkRepereAbscisse.UseVisualStyleBackColor = true;
			//
			// m_ChkRepereGauche
			//
			this.m_ChkRepereGauche.AutoSize = true;
			this.m_ChkRepereGauche.Location = new System.Drawing.Point (23, 50);
			this.m_ChkRepereGauche.Name = "m_ChkRepereGauche";
			this.m_ChkRepereGauche.Size = new System.Drawing.Size (116, 17);
			this.m_ChkRepereGauche.TabIndex = 1;
			this.m_ChkRepereGauche.Text = "Lignes axe gauche";
			this.m_ChkRepereGauche.UseVisualStyleBackColor = true;
			//
			// m_ChkRepereDroite
			//
			this.m_ChkRepereDroite.AutoSize = true;
			this.m_ChkRepereDroite.Location = new System.Drawing.Point (23, 73);
			this.m_ChkRepereDroite.Name = "m_ChkRepereDroite";
			this.m_ChkRepereDroite.Size = new System.Drawing.Size (100, 17);
			this.m_ChkRepereDroite.TabIndex = 2;
			this.m_ChkRepereDroite.Text = "Lignes axe droit";
			this.m_ChkRepereDroite.UseVisualStyleBackColor = true;
			//
			// m_ChkFond
			//
			this.m_ChkFond.AutoSize = true;
			this.m_ChkFond.Location = new System.Drawing.Point (6, 19);
			this.m_ChkFond.Name = "m_ChkFond";
			this.m_ChkFond.Size = new System.Drawing.Size (83, 17);
			this.m_ChkFond.TabIndex = 0;
			this.m_ChkFond.Text = "Affiche fond";
			this.m_ChkFond.UseVisualStyleBackColor = true;
			//
			// m_GrpFond
			//
			this.m_GrpFond.Controls.Add (this.m_BtnCouleurFond);
			this.m_GrpFond.Controls.Add (this.m_LblCouleurFond);
			this.m_GrpFond.Controls.Add (this.m_ChkFond);
			this.m_GrpFond.Location = new System.Drawing.Point (12, 96);
			this.m_GrpFond.Name = "m_GrpFond";
			this.m_GrpFond.Size = new System.Drawing.Size (173, 90);
			this.m_GrpFond.TabIndex = 7;
			this.m_GrpFond.TabStop = false;
			this.m_GrpFond.Text = "Fond";
			//
			// m_BtnCouleurFond
			//
			this.m_BtnCouleurFond.Location = new System.Drawing.Point (80, 46);
			this.m_BtnCouleurFond.Name = "m_BtnCouleurFond";
			this.m_BtnCouleurFond.Size = new System.Drawing.Size (75, 23);
			this.m_BtnCouleurFond.TabIndex = 2;
			this.m_BtnCouleurFond.UseVisualStyleBackColor = true;
			this.m_BtnCouleurFond.Click += new System.EventHandler (this.EventBtnCouleurFondClic);
			//
			// m_LblCouleurFond
			//
			this.m_LblCouleurFond.AutoSize = true;
			this.m_LblCouleurFond.Location = new System.Drawing.Point (21, 51);
			this.m_LblCouleurFond.Name = "m_LblCouleurFond";
			this.m_LblCouleurFond.Size = new System.Drawing.Size (43, 13);
			this.m_LblCouleurFond.TabIndex = 1;
			this.m_LblCouleurFond.Text = "Couleur";
			//
			// m_LblCouleurRepere
			//
			this.m_LblCouleurRepere.AutoSize = true;
			this.m_LblCouleurRepere.Location = new System.Drawing.Point (196, 14);
			this.m_LblCouleurRepere.Name = "m_LblCouleurRepere";
			this.m_LblCouleurRepere.Size = new System.Drawing.Size (46, 13);
			this.m_LblCouleurRepere.TabIndex = 3;
			this.m_LblCouleurRepere.Text = "Couleur ";
			//
			// m_BtnCouleurGrille
			//
			this.m_BtnCouleurGrille.Location = new System.Drawing.Point (279, 9);
			this.m_BtnCouleurGrille.Name = "m_BtnCouleurGrille";
			this.m_BtnCouleurGrille.Size = new System.Drawing.Size (75, 23);
			this.m_BtnCouleurGrille.TabIndex = 4;
			this.m_BtnCouleurGrille.UseVisualStyleBackColor = true;
			this.m_BtnCouleurGrille.Click += new System.EventHandler (this.EventBtnCouleurGrilleClic);
			//
			// m_CbStyle
			//
			this.m_CbStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.m_CbStyle.ImageList = this.m_ListStyle;
			this.m_CbStyle.Indent = 0;
			this.m_CbStyle.ItemHeight = 11;
			imagecomboboxitem1.Font = null;
			imagecomboboxitem1.Image = "0";
			imagecomboboxitem1.ImageIndex = 0;
			imagecomboboxitem1.IndentLevel = 0;
			imagecomboboxitem1.Item = null;
			imagecomboboxitem1.Text = "Solide";
			imagecomboboxitem2.Font = null;
			imagecomboboxitem2.Image = "1";
			imagecomboboxitem2.ImageIndex = 1;
			imagecomboboxitem2.IndentLevel = 0;
			imagecomboboxitem2.Item = null;
			imagecomboboxitem2.Text = "Traits";
			imagecomboboxitem3.Font = null;
			imagecomboboxitem3.Image = "2";
			imagecomboboxitem3.ImageIndex = 2;
			imagecomboboxitem3.IndentLevel = 0;
			imagecomboboxitem3.Item = null;
			imagecomboboxitem3.Text = "Points";
			this.m_CbStyle.Items.AddRange(new ImageComboBox.ImageComboBoxItem[] {
					imagecomboboxitem1,
					imagecomboboxitem2,
					imagecomboboxitem3});
			this.m_CbStyle.Location = new System.Drawing.Point (254, 55);
			this.m_CbStyle.Name = "m_CbStyle";
			this.m_CbStyle.Size = new System.Drawing.Size (100, 17);
			this.m_CbStyle.TabIndex = 6;
			//
			// m_ListStyle
			//
			this.m_ListStyle.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject ("m_ListStyle.ImageStream")));
			this.m_ListStyle.TransparentColor = System.Drawing.Color.Transparent;
			this.m_ListStyle.Images.SetKeyName (0, "Trait001.png");
			this.m_ListStyle.Images.SetKeyName (1, "Trait002.png");
			this.m_ListStyle.Images.SetKeyName (2, "Trait006.png");
			//
			// m_LblStyle
			//
			this.m_LblStyle.AutoSize = true;
			this.m_LblStyle.Location = new System.Drawing.Point (196, 60);
			this.m_LblStyle.Name = "m_LblStyle";
			this.m_LblStyle.Size = new System.Drawing.Size (30, 13);
			this.m_LblStyle.TabIndex = 5;
			this.m_LblStyle.Text = "Style";
			//
			// m_ColorDialog
			//
			this.m_ColorDialog.AnyColor = true;
			this.m_ColorDialog.FullOpen = true;
			//
			// m_BtnOK
			//
			this.m_BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_BtnOK.Location = new System.Drawing.Point (279, 109);
			this.m_BtnOK.Name = "m_BtnOK";
			this.m_BtnOK.Size = new System.Drawing.Size (75, 23);
			this.m_BtnOK.TabIndex = 8;
			this.m_BtnOK.Text = "&OK";
			this.m_BtnOK.UseVisualStyleBackColor = true;
			this.m_BtnOK.Click += new System.EventHandler (this.EventBtnOKClic);
			//
			// m_BtnAnnuler
			//
			this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_BtnAnnuler.Location = new System.Drawing.Point (279, 147);
			this.m_BtnAnnuler.Name = "m_BtnAnnuler";
			this.m_BtnAnnuler.Size = new System.Drawing.Size (75, 23);
			this.m_BtnAnnuler.TabIndex = 9;
			this.m_BtnAnnuler.Text = "&Annuler";
			this.m_BtnAnnuler.UseVisualStyleBackColor = true;
			//
			// m_LblLigneHorizon
			//
			this.m_LblLigneHorizon.AutoSize = true;
			this.m_LblLigneHorizon.Location = new System.Drawing.Point (10, 34);
			this.m_LblLigneHorizon.Name = "m_LblLigneHorizon";
			this.m_LblLigneHorizon.Size = new System.Drawing.Size (103, 13);
			this.m_LblLigneHorizon.TabIndex = 10;
			this.m_LblLigneHorizon.Text = "Lignes horizontales :";
			//
			// PODlgChoixGrille
			//
			this.AcceptButton = this.m_BtnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_BtnAnnuler;
			this.ClientSize = new System.Drawing.Size (366, 197);
			this.Controls.Add (this.m_LblLigneHorizon);
			this.Controls.Add (this.m_BtnAnnuler);
			this.Controls.Add (this.m_BtnOK);
			this.Controls.Add (this.m_LblStyle);
			this.Controls.Add (this.m_CbStyle);
			this.Controls.Add (this.m_BtnCouleurGrille);
			this.Controls.Add (this.m_LblCouleurRepere);
			this.Controls.Add (this.m_GrpFond);
			this.Controls.Add (this.m_ChkRepereDroite);
			this.Controls.Add (this.m_ChkRepereGauche);
			this.Controls.Add (this.m_ChkRepereAbscisse);
			this.Name = "PODlgChoixGrille";
			this.Text = "Paramètres de la grille";
			this.Load += new System.EventHandler (this.EventLoad);
			this.m_GrpFond.ResumeLayout (false);
			this.m_GrpFond.PerformLayout ();
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
		#endregion
		//--------------------------------------------------------------------
		public POGrilleParametres Parametres
		{
			get
			{
				return m_Parametres;
			}
		}

		//--------------------------------------------------------------------
		public PODlgChoixGrille (POGrilleParametres _parametres)
		{
			// The check runs before InitializeComponent because EventLoad later reads m_Parametres
			// without any null test.
			if (_parametres == null)
			{
				throw new ArgumentNullException ();
			}
			m_Parametres = _parametres;
			InitializeComponent ();
		}

		//--------------------------------------------------------------------
		private void EventLoad (Object _sender, EventArgs _args)
		{
			m_ChkRepereAbscisse.Checked = m_Parametres.AfficheAbscisse;
			m_ChkRepereDroite.Checked = m_Parametres.AfficheDroite;
			m_ChkRepereGauche.Checked = m_Parametres.AfficheGauche;
			m_BtnCouleurGrille.BackColor = m_Parametres.CouleurGrille;
			// Only Solid, Dash and Dot have entries (indices 0, 1, 2). Any other DashStyle is
			// shown as Solid, so opening and confirming the dialog turns it into Solid.
			switch (m_Parametres.StyleGrille)
			{
			case DashStyle.Solid:
				m_CbStyle.SelectedIndex = 0;
				break;
			case DashStyle.Dash:
				m_CbStyle.SelectedIndex = 1;
				break;
			case DashStyle.Dot:
				m_CbStyle.SelectedIndex = 2;
				break;
			default:
				m_CbStyle.SelectedIndex = 0;
				break;
			}
			m_BtnCouleurFond.BackColor = m_Parametres.CouleurFond;
			m_ChkFond.Checked = m_Parametres.AfficheFondGrille;
		}

		//--------------------------------------------------------------------
		private void EventBtnCouleurGrilleClic (Object _sender, EventArgs _args)
		{
			// The ColorDialog starts on the button's current color. If the user cancels it, the
			// button keeps its color, and nothing is saved until OK.
			m_ColorDialog.Color = m_BtnCouleurGrille.BackColor;
			if (m_ColorDialog.ShowDialog () == DialogResult.OK)
			{
				m_BtnCouleurGrille.BackColor = m_ColorDialog.Color;
			}
		}

		//--------------------------------------------------------------------
		private void EventBtnCouleurFondClic (Object _sender, EventArgs _args)
		{
			m_ColorDialog.Color = m_BtnCouleurFond.BackColor;
			if (m_ColorDialog.ShowDialog () == DialogResult.OK)
			{
				m_BtnCouleurFond.BackColor = m_ColorDialog.Color;
			}
		}

		//--------------------------------------------------------------------
		private void EventBtnOKClic (Object _sender, EventArgs _args)
		{
			// There is no default branch. If SelectedIndex is outside 0–2, for example -1 with no
			// selection, StyleGrille keeps its previous value.
			switch (m_CbStyle.SelectedIndex)
			{
			case 0:
				m_Parametres.StyleGrille = DashStyle.Solid;
				break;
			case 1:
				m_Parametres.StyleGrille = DashStyle.Dash;
				break;
			case 2:
				m_Parametres.StyleGrille = DashStyle.Dot;
				break;
			}
			m_Parametres.CouleurGrille = m_BtnCouleurGrille.BackColor;
			m_Parametres.AfficheAbscisse = m_ChkRepereAbscisse.Checked;
			m_Parametres.AfficheGauche = m_ChkRepereGauche.Checked;
			m_Parametres.AfficheDroite = m_ChkRepereDroite.Checked;
			m_Parametres.AfficheFondGrille = m_ChkFond.Checked;
			m_Parametres.CouleurFond = m_BtnCouleurFond.BackColor;
			// Setting DialogResult closes the modal form and returns OK to the ShowDialog caller.
			DialogResult = DialogResult.OK;
		}
	}
}
