using System.Drawing;
using System.Windows.Forms;

namespace Fensanix.Dialogues
{
    partial class PODlgChoixEchelle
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

        /// <summary>
        /// The three tabs share one layout (CreeOnglet, indexed by E_Echelle); each then gets its
        /// own controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_TabEchelles = new TabControl();
            this.m_BtnOK = new Button();
            this.m_BtnAnnuler = new Button();
            this.m_DlgCouleur = new ColorDialog();
            this.m_ChkAfficherGauche = new CheckBox();
            this.m_ChkAfficherDroite = new CheckBox();
            this.m_ChkOrthonorme = new CheckBox();
            this.m_LblEmplacement = new Label();
            this.m_CmbEmplacement = new ComboBox();
            this.m_TabEchelles.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TabEchelles
            // 
            this.m_TabEchelles.Location = new Point(12, 12);
            this.m_TabEchelles.Name = "m_TabEchelles";
            this.m_TabEchelles.Size = new Size(360, 250);
            this.m_TabEchelles.TabIndex = 0;
            TabPage ongletAbscisse = CreeOnglet(0, "Abscisse");
            TabPage ongletGauche = CreeOnglet(1, "Ordonnée gauche");
            TabPage ongletDroite = CreeOnglet(2, "Ordonnée droite");
            // 
            // m_LblEmplacement, m_CmbEmplacement (abscisse)
            // 
            this.m_LblEmplacement.AutoSize = true;
            this.m_LblEmplacement.Location = new Point(12, 164);
            this.m_LblEmplacement.Name = "m_LblEmplacement";
            this.m_LblEmplacement.Text = "Position de l'axe :";
            this.m_CmbEmplacement.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_CmbEmplacement.Items.AddRange(new object[] { "En haut", "En bas", "Sur le zéro" });
            this.m_CmbEmplacement.Location = new Point(120, 161);
            this.m_CmbEmplacement.Name = "m_CmbEmplacement";
            this.m_CmbEmplacement.Size = new Size(120, 21);
            ongletAbscisse.Controls.Add(this.m_LblEmplacement);
            ongletAbscisse.Controls.Add(this.m_CmbEmplacement);
            // 
            // m_ChkAfficherGauche, m_ChkOrthonorme (ordonnée gauche)
            // 
            this.m_ChkAfficherGauche.AutoSize = true;
            this.m_ChkAfficherGauche.Location = new Point(12, 164);
            this.m_ChkAfficherGauche.Name = "m_ChkAfficherGauche";
            this.m_ChkAfficherGauche.Text = "Afficher l'axe";
            this.m_ChkOrthonorme.AutoSize = true;
            this.m_ChkOrthonorme.Location = new Point(12, 190);
            this.m_ChkOrthonorme.Name = "m_ChkOrthonorme";
            this.m_ChkOrthonorme.Text = "Repère orthonormé";
            ongletGauche.Controls.Add(this.m_ChkAfficherGauche);
            ongletGauche.Controls.Add(this.m_ChkOrthonorme);
            // 
            // m_ChkAfficherDroite (ordonnée droite)
            // 
            this.m_ChkAfficherDroite.AutoSize = true;
            this.m_ChkAfficherDroite.Location = new Point(12, 164);
            this.m_ChkAfficherDroite.Name = "m_ChkAfficherDroite";
            this.m_ChkAfficherDroite.Text = "Afficher l'axe";
            ongletDroite.Controls.Add(this.m_ChkAfficherDroite);
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.Location = new Point(216, 272);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new Size(75, 23);
            this.m_BtnOK.TabIndex = 1;
            this.m_BtnOK.Text = "&OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            this.m_BtnOK.Click += new System.EventHandler(this.EventBtnOKClick);
            // 
            // m_BtnAnnuler
            // 
            this.m_BtnAnnuler.DialogResult = DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new Point(297, 272);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new Size(75, 23);
            this.m_BtnAnnuler.TabIndex = 2;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            // 
            // PODlgChoixEchelle
            // 
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new Size(384, 307);
            this.Controls.Add(this.m_TabEchelles);
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_BtnAnnuler);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PODlgChoixEchelle";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Réglage des axes";
            this.Load += new System.EventHandler(this.EventLoad);
            this.m_TabEchelles.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Tab of one axis: automatic mode, bounds, graduation, log scale and colour.
        /// </summary>
        private TabPage CreeOnglet(int _i, string _titre)
        {
            TabPage onglet = new TabPage(_titre);
            this.m_ChkAutomatique[_i] = new CheckBox();
            this.m_ChkAutomatique[_i].Name = "m_ChkAutomatique" + _i;
            this.m_ChkAutomatique[_i].AutoSize = true;
            this.m_ChkAutomatique[_i].Location = new Point(12, 14);
            this.m_ChkAutomatique[_i].Text = "Echelle automatique";
            this.m_ChkAutomatique[_i].CheckedChanged += new System.EventHandler(this.EventAutomatiqueCheckedChanged);
            this.m_TxtMinimum[_i] = CreeSaisie(onglet, "m_TxtMinimum" + _i, "Minimum :", 12, 44);
            this.m_TxtMaximum[_i] = CreeSaisie(onglet, "m_TxtMaximum" + _i, "Maximum :", 180, 44);
            this.m_TxtGraduation[_i] = CreeSaisie(onglet, "m_TxtGraduation" + _i, "Graduation :", 12, 74);
            this.m_ChkLogarithme[_i] = new CheckBox();
            this.m_ChkLogarithme[_i].Name = "m_ChkLogarithme" + _i;
            this.m_ChkLogarithme[_i].AutoSize = true;
            this.m_ChkLogarithme[_i].Location = new Point(12, 106);
            this.m_ChkLogarithme[_i].Text = "Echelle logarithmique";
            Label lblCouleur = new Label();
            lblCouleur.AutoSize = true;
            lblCouleur.Location = new Point(12, 136);
            lblCouleur.Text = "Couleur :";
            this.m_BtnCouleur[_i] = new Button();
            this.m_BtnCouleur[_i].Name = "m_BtnCouleur" + _i;
            this.m_BtnCouleur[_i].Location = new Point(120, 131);
            this.m_BtnCouleur[_i].Size = new Size(50, 23);
            this.m_BtnCouleur[_i].Click += new System.EventHandler(this.EventBtnCouleurClick);
            onglet.Controls.Add(this.m_ChkAutomatique[_i]);
            onglet.Controls.Add(this.m_ChkLogarithme[_i]);
            onglet.Controls.Add(lblCouleur);
            onglet.Controls.Add(this.m_BtnCouleur[_i]);
            this.m_TabEchelles.TabPages.Add(onglet);
            return onglet;
        }

        private TextBox CreeSaisie(TabPage _onglet, string _nom, string _libelle, int _x, int _y)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Location = new Point(_x, _y + 3);
            lbl.Text = _libelle;
            TextBox txt = new TextBox();
            txt.Name = _nom;
            txt.Location = new Point(_x + 80, _y);
            txt.Size = new Size(70, 20);
            _onglet.Controls.Add(lbl);
            _onglet.Controls.Add(txt);
            return txt;
        }

        private TabControl m_TabEchelles;
        private CheckBox[] m_ChkAutomatique = new CheckBox[3];
        private TextBox[] m_TxtMinimum = new TextBox[3];
        private TextBox[] m_TxtMaximum = new TextBox[3];
        private TextBox[] m_TxtGraduation = new TextBox[3];
        private CheckBox[] m_ChkLogarithme = new CheckBox[3];
        private Button[] m_BtnCouleur = new Button[3];
        private CheckBox m_ChkAfficherGauche;
        private CheckBox m_ChkAfficherDroite;
        private CheckBox m_ChkOrthonorme;
        private Label m_LblEmplacement;
        private ComboBox m_CmbEmplacement;
        private ColorDialog m_DlgCouleur;
        private Button m_BtnOK;
        private Button m_BtnAnnuler;
    }
}
