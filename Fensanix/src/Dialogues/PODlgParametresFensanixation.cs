/*
 * Edits a POFensanixationParametres through a modal form: the fitting model, a one-to-five
 * character name, an optional link to an existing ordinate series, and a quantity with its unit,
 * precision and prefix. EventLoad fills the association list from Series and copies Parametres
 * into the controls. The combo handlers then keep the quantity group, description and info label
 * in step. Quantity edits go to the working copy m_GrandeurTemp. EventBtnOKClick runs every check
 * before writing anything, then stores type, association name, Grandeur and Nom. Parametres,
 * Series and Modification are all read in EventLoad, so they must be set before the form is shown.
 */
using System;
using System.Windows.Forms;
using POParametres;
using BraveRen;
using ImageComboBox;
using System.Collections.Generic;
using System.ComponentModel;
using AlvaTec;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Modal dialog that edits a POFensanixationParametres in place. Parametres is written only when
    /// OK passes validation, so Cancel leaves it untouched.
    /// </summary>
    public class PODlgParametresFensanixation:Form
    {
        /// <summary>
        /// Lookup from association combo text to series. The selection handler and OK both check
        /// texts against it, and OK reads the associated Grandeur from it. It is filled only in
        /// EventLoad.
        /// </summary>
        private Dictionary<string,PODonnees.POSerie> m_InterneAssociations = new Dictionary<string,PODonnees.POSerie>();
        /// <summary>
        /// Pending quantity shown in the info label. The initial instance is replaced in EventLoad
        /// and again on each quantity type change, and OK hands this same object to Parametres when
        /// no series is associated.
        /// </summary>
        private BraveRenGrandeur m_GrandeurTemp = new WOGArbitraire();
        private POFensanixationParametres m_Parametres;
        private List<PODonnees.POSerie> m_Series;
        private bool m_Modification;
		/// <summary>
		/// Keys keep the leading space of the model combo item texts, so they match
		/// m_CmbModeles.Text exactly.
		/// </summary>
		private Dictionary<string, string> m_Modele = new Dictionary<string, string>();
        
        public PODlgParametresFensanixation()
        {
            // Creates the controls and wires every handler, including Load to EventLoad.
            InitializeComponent();
			// The seven entries pair with the seven model combo items by text. If an item text
			// changes in one place only, the description lookup misses and keeps its previous
			// text.
			m_Modele.Add(" Linéaire","Modélisation avec une fonction de type f(x)=ax");
			m_Modele.Add(" Affine","Modélisation avec une fonction de type f(x)=ax + b");
			m_Modele.Add(" Carrée","Modèlisation avec une fonction de type f(x)=ax²");
			m_Modele.Add(" Exponentielle croissante","Modélisation avec une fonction de type f(x)=E(1 - exp(-x/τ))");
			m_Modele.Add(" Exponentielle décroissante","Modélisation avec une fonction de type f(x)=E(exp(-x/τ))");
			m_Modele.Add(" Sinus","Modélisation avec une fonction de type f(x)=Asin(ωx+φ)");
			m_Modele.Add(" Inverse","Modélisation avec une fonction de type f(x)=A/x + b");
        }
        /// <summary>
        /// Must be set before the form loads, because EventLoad dereferences it without a null
        /// check.
        /// </summary>
        public POFensanixationParametres Parametres
        {
            get{return m_Parametres;}
            set{m_Parametres = value;}
        }

        /// <summary>
        /// May be null or empty, in which case the association controls are disabled.
        /// </summary>
        public List<PODonnees.POSerie> Series
        {
            get{return m_Series;}
            set{m_Series = value;}
        }

        /// <summary>
        /// True when editing an existing model. It lets the current name pass the uniqueness check
        /// on OK.
        /// </summary>
        public bool Modification
        {
            get{return m_Modification;}
            set{m_Modification = value;}
        }

        /// <summary>
        /// Builds the association list, then selects the model, quantity and name from Parametres.
        /// </summary>
        public void EventLoad(object _sender,EventArgs _args)
        {
            if(m_Series != null && m_Series.Count != 0)
            {
                for(int i=0;i<m_Series.Count;i++)
                {
                    // Only ordinate series that are not themselves models can be associated.
                    // Dictionary.Add throws if two eligible series share a name.
                    if(!m_Series[i].AffectationAbscisse && !(m_Series[i] is PODonnees.POSerieFensanixation))
                    {
                        // The name serves as both key and combo text, so later lookups by
                        // m_cmbAssociations.Text find the series.
                        m_InterneAssociations.Add(m_Series[i].Nom,m_Series[i]);
                        m_cmbAssociations.Items.Add(m_Series[i].Nom);
                    }
                }
                // With no eligible series, the combo stays empty and disabled, and OK reads that
                // empty text as no association.
                if(m_InterneAssociations.Count == 0)
                {
                    m_LblAssociation.Enabled = false;
                    m_cmbAssociations.Enabled = false;
                }
                else
                {
                    // The "no association" entry maps to null and goes first, but only when at
                    // least one series is eligible.
                    m_InterneAssociations.Add("Aucune association",null);
                    m_cmbAssociations.Items.Insert(0,"Aucune association");
                    // Selecting an entry raises EventCmbAssociationSelectedIndexChanged, which
                    // enables or disables the quantity group.
                    if(Modification)
                    {
                        // A stored association whose series is no longer eligible falls back to no
                        // association instead of keeping a stale name.
                        if(m_cmbAssociations.Items.Contains(Parametres.NomSerieAssocciee))
                        {
                            m_cmbAssociations.SelectedItem = Parametres.NomSerieAssocciee;
                        }
                        else
                        {
                            m_cmbAssociations.SelectedItem = "Aucune association";
                        }
                    }
                    else
                    {
                         m_cmbAssociations.SelectedItem = "Aucune association";
                    }
                }

            }
            else
            {
                // A null or empty Series list disables the association controls the same way as a
                // list with no eligible series.
                m_LblAssociation.Enabled = false;
                m_cmbAssociations.Enabled = false;
            }

            // Indexes must follow the item order built in InitializeComponent. A type not listed
            // leaves the combo unselected.
            switch(m_Parametres.TypeFensanixation)
            {
                case POFensanixationParametres.E_TypeFensanixation.Lineaire:
                    m_CmbModeles.SelectedIndex = 0;
                    break;

                case POFensanixationParametres.E_TypeFensanixation.Affine:
                    m_CmbModeles.SelectedIndex = 1;
                    break;

                case POFensanixationParametres.E_TypeFensanixation.Carree:
                    m_CmbModeles.SelectedIndex = 2;
                    break;

                case POFensanixationParametres.E_TypeFensanixation.ExpoCroissante:
                    m_CmbModeles.SelectedIndex = 3;
                    break;

                case POFensanixationParametres.E_TypeFensanixation.ExpoDecroissante:
                    m_CmbModeles.SelectedIndex = 4;
                    break;

                case POFensanixationParametres.E_TypeFensanixation.Sinus:
                    m_CmbModeles.SelectedIndex = 5;
                    break;

                case POFensanixationParametres.E_TypeFensanixation.Inverse:
                    m_CmbModeles.SelectedIndex = 6;
                    break;

            }

            // A fresh instance is used so that Configure edits do not reach Parametres.Grandeur
            // before OK.
            m_GrandeurTemp = WOGrandeurs.NouvelleReferenceGrandeur(Parametres.Grandeur.NomGrandeur);

            // The combo is Sorted, so items appear alphabetically whatever the dictionary order.
            List<string> list = new List<string>(WOGrandeurs.Grandeurs.Keys);

            for (int i = 0; i < list.Count; i++)
            {
                m_cmbTypeGrandeur.Items.Add(list[i]);
            }

            // On OK this text is compared with Parametres.Nom to decide whether the duplicate
            // check runs.
            textBoxSymboleGrandeur.Text = Parametres.Nom;
            // This selection raises EventCmbTypeGrandeurSelectedIndexChanged, which replaces
            // m_GrandeurTemp with a fresh instance. The unit, precision and prefix must therefore
            // be copied after it, or they would be lost.
            m_cmbTypeGrandeur.SelectedItem = m_GrandeurTemp.NomGrandeur;
            m_GrandeurTemp.NomUnite = Parametres.Grandeur.NomUnite;
            m_GrandeurTemp.Precision = Parametres.Grandeur.Precision;
            m_GrandeurTemp.Prefixe = Parametres.Grandeur.Prefixe;
            // The prefix is stored but not shown in the label.
            m_LblInfoGrandeur.Text = "Unité : " + m_GrandeurTemp.NomUnite +
						" ; Précision : " + m_GrandeurTemp.Precision;
        }

        /// <summary>
        /// Runs both when EventLoad selects an entry and when the user picks one.
        /// </summary>
        private void EventCmbAssociationSelectedIndexChanged(object _sender,EventArgs _e)
        {
            // Rejects text that is not one of the listed names.
            if(!m_InterneAssociations.ContainsKey(m_cmbAssociations.Text))
            {
                MessageBox.Show("Voie inconnue","Erreur",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return;
            }

            // Choosing a series disables the quantity group, because OK then takes the Grandeur of
            // that series and ignores m_GrandeurTemp.
            if(m_cmbAssociations.Text == "Aucune association")
            {
                m_GroupeGrandeur.Enabled = true;
            }
            else
            {
                m_GroupeGrandeur.Enabled = false;
            }

            m_LblInfoGrandeur.Text = "Unité : " + m_GrandeurTemp.NomUnite +
						" ; Précision : " + m_GrandeurTemp.Precision;

        }

        /// <summary>
        /// The properties dialog edits m_GrandeurTemp. Only unit, precision and prefix are copied
        /// back on OK.
        /// </summary>
        private void EventBtnConfigureGrandeurClick(object _sender,EventArgs _e)
        {

            // The dialog receives m_GrandeurTemp, so any change stays in this working copy until
            // OK.
            RALBEREN.WOGrandeurProprietes dlg = new RALBEREN.WOGrandeurProprietes();

            dlg.Grandeur = m_GrandeurTemp;
            
            if(dlg.ShowDialog() == DialogResult.OK)
            {
                // These values are read back only when the properties dialog returns OK. Otherwise
                // this handler copies nothing.
                m_GrandeurTemp.NomUnite = dlg.Grandeur.NomUnite;
                m_GrandeurTemp.Precision = dlg.Grandeur.Precision;
                m_GrandeurTemp.Prefixe = dlg.Grandeur.Prefixe;

                m_LblInfoGrandeur.Text = "Unité : " + m_GrandeurTemp.NomUnite +
						" ; Précision : " + m_GrandeurTemp.Precision;
            }
        }

        private void EventCmbTypeGrandeurSelectedIndexChanged(object _sender,EventArgs _e)
        {
            // Text typed into the combo that matches no known quantity is rejected, and
            // m_GrandeurTemp keeps its previous value.
            if (!WOGrandeurs.Grandeurs.ContainsKey(m_cmbTypeGrandeur.Text))
            {
                MessageBox.Show("Grandeur inconnue", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Changing the quantity type discards the unit, precision and prefix set through
            // Configure.
            m_GrandeurTemp = WOGrandeurs.NouvelleReferenceGrandeur(m_cmbTypeGrandeur.Text);
            m_LblInfoGrandeur.Text = "Unité : " + m_GrandeurTemp.NomUnite +
						" ; Précision : " + m_GrandeurTemp.Precision;
        }

        /// <summary>
        /// Checks run in this order: name format, name uniqueness, association text. Writes to
        /// Parametres begin only after all three pass, so an early return leaves Parametres as it
        /// was.
        /// </summary>
        private void EventBtnOKClick(object _sender,EventArgs _args)
        {
            // One to five unaccented ASCII letters or digits. For example, "U1" passes, while "é"
            // and "abcdef" fail.
            string symbole = @"^[0-9a-zA-Z]{1,5}$";
            // This text becomes Parametres.Nom when every check passes.
            string nomvoie = textBoxSymboleGrandeur.Text;

            if (!System.Text.RegularExpressions.Regex.IsMatch(nomvoie, symbole))
            {
                MessageBox.Show("Le nom doit comprendre que des caractères alphanumériques sans accents " +
                    "\net sa longueur doit être comprise entre 1 et 5 caractères","Erreur",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return;
            }

            // When editing without renaming, the series already holds this name, so the duplicate
            // check is skipped.
            if ((Modification && nomvoie != Parametres.Nom) || !Modification)
            {
                // The name must not clash with an existing series or with a word known to
                // WOLexemes.
                if (PODonnees.POSerie.NomsSeries.Contains(nomvoie) || WOLexemes.MotDansLexemes(nomvoie))
                {
                    MessageBox.Show("Ce nom est déjà utilisé.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Empty text passes this check and is handled below as no association.
            if (m_cmbAssociations.Text != "" && !m_InterneAssociations.ContainsKey(m_cmbAssociations.Text))
            {
                MessageBox.Show("Voie inconnue","Erreur",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return;
            }

            // Matches item texts including the leading space. An unmatched text leaves
            // TypeFensanixation unchanged.
            switch (m_CmbModeles.Text)
            {
                case " Linéaire":
                    m_Parametres.TypeFensanixation = POFensanixationParametres.E_TypeFensanixation.Lineaire;
                    break;

                case " Sinus":
                    m_Parametres.TypeFensanixation = POFensanixationParametres.E_TypeFensanixation.Sinus;
                    break;

                case " Carrée":
                    m_Parametres.TypeFensanixation = POFensanixationParametres.E_TypeFensanixation.Carree;
                    break;

                case " Affine":
                    m_Parametres.TypeFensanixation = POFensanixationParametres.E_TypeFensanixation.Affine;
                    break;

                case " Exponentielle croissante":
                    m_Parametres.TypeFensanixation = POFensanixationParametres.E_TypeFensanixation.ExpoCroissante;
                    break;

                case " Exponentielle décroissante":
                    m_Parametres.TypeFensanixation = POFensanixationParametres.E_TypeFensanixation.ExpoDecroissante;
                    break;

                case " Inverse":
                    m_Parametres.TypeFensanixation = POFensanixationParametres.E_TypeFensanixation.Inverse;
                    break;
            }

            // Empty text occurs when the association combo was left empty or disabled. It is
            // treated as no association.
            if(m_cmbAssociations.Text == "Aucune association" || m_cmbAssociations.Text == "")
            {
                // An empty NomSerieAssocciee is how Parametres records that no series is
                // associated.
                Parametres.NomSerieAssocciee = "";
                // The working copy itself becomes the Grandeur of Parametres, with any unit,
                // precision and prefix set through Configure.
                m_Parametres.Grandeur = m_GrandeurTemp;
            }
            else
            {
                // The stored name is the combo text, which is also the series Nom used as the
                // dictionary key.
                Parametres.NomSerieAssocciee = m_cmbAssociations.Text;
                // Takes the associated series' own Grandeur object rather than the one built in
                // this dialog.
                m_Parametres.Grandeur = m_InterneAssociations[m_cmbAssociations.Text].Grandeur;
            }

            // The name is written last, after the type, association and Grandeur.
            m_Parametres.Nom = nomvoie;
            
            // m_BtnOK has no DialogResult of its own, so the dialog closes only here and each
            // failed check above keeps it open.
            DialogResult = DialogResult.OK;
        }

		/// <summary>
		/// Because EventLoad sets SelectedIndex, this also runs on load, so the description matches
		/// the loaded model.
		/// </summary>
		private void m_CmbModeles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only known model texts update the description. Otherwise the previous text stays.
			if (m_Modele.ContainsKey(m_CmbModeles.Text))
			{
				// Replaces the designer's initial text for m_TextBox.
				m_TextBox.Text = m_Modele[m_CmbModeles.Text];
			}
		}

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Owns the image list created with it, so Dispose releases the images through this
        /// container.
        /// </summary>
        private IContainer components;
        
        /// <summary>
        /// Its DialogResult is Cancel and it is the form's CancelButton, so a click or Escape
        /// closes the form without running EventBtnOKClick.
        /// </summary>
        private Button m_BtnAnnuler;
        private GroupBox m_GroupeGrandeur;
        private Label m_LblInfoGrandeur;
        private Button m_BtnConfigureGrandeur;
        private ComboBox m_cmbTypeGrandeur;
        private Label m_LblTypeGrandeur;
        /// <summary>
        /// As the AcceptButton, pressing Enter also runs EventBtnOKClick.
        /// </summary>
        private Button m_BtnOK;
        private Label m_LblAssociation;
        private ComboBox m_cmbAssociations;
        private Label label7;
        private TextBox textBoxSymboleGrandeur;
        private ImageList m_ListeImageModele;
        /// <summary>
        /// Owner-drawn with images from m_ListeImageModele. The item order fixes the indexes that
        /// EventLoad selects, and the item texts are the keys in m_Modele and the cases in the OK
        /// switch.
        /// </summary>
        private ImageComboBox.ImageComboBox m_CmbModeles;
        private Label label3;
		/// <summary>
		/// Read-only. Its text changes only through m_CmbModeles_SelectedIndexChanged.
		/// </summary>
		protected RichTextBox m_TextBox;
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also releases the image list registered with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PODlgParametresFensanixation));
            ImageComboBox.ImageComboBoxItem itemLineaire = new ImageComboBox.ImageComboBoxItem();
            ImageComboBox.ImageComboBoxItem itemAffine = new ImageComboBox.ImageComboBoxItem();
            ImageComboBox.ImageComboBoxItem itemCarree = new ImageComboBox.ImageComboBoxItem();
            ImageComboBox.ImageComboBoxItem itemExpCroissante = new ImageComboBox.ImageComboBoxItem();
            ImageComboBox.ImageComboBoxItem itemExpDecroissante = new ImageComboBox.ImageComboBoxItem();
            ImageComboBox.ImageComboBoxItem itemSinus = new ImageComboBox.ImageComboBoxItem();
            ImageComboBox.ImageComboBoxItem itemInverse = new ImageComboBox.ImageComboBoxItem();
            this.m_BtnAnnuler = new System.Windows.Forms.Button();
            this.m_GroupeGrandeur = new System.Windows.Forms.GroupBox();
            this.m_LblInfoGrandeur = new System.Windows.Forms.Label();
            this.m_BtnConfigureGrandeur = new System.Windows.Forms.Button();
            this.m_cmbTypeGrandeur = new System.Windows.Forms.ComboBox();
            this.m_LblTypeGrandeur = new System.Windows.Forms.Label();
            this.m_BtnOK = new System.Windows.Forms.Button();
            this.m_LblAssociation = new System.Windows.Forms.Label();
            this.m_cmbAssociations = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxSymboleGrandeur = new System.Windows.Forms.TextBox();
            this.m_ListeImageModele = new System.Windows.Forms.ImageList(this.components);
            this.m_CmbModeles = new ImageComboBox.ImageComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_TextBox = new System.Windows.Forms.RichTextBox();
            this.m_GroupeGrandeur.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_BtnAnnuler
            // 
            this.m_BtnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_BtnAnnuler.Location = new System.Drawing.Point(122, 249);
            this.m_BtnAnnuler.Name = "m_BtnAnnuler";
            this.m_BtnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.m_BtnAnnuler.TabIndex = 3;
            this.m_BtnAnnuler.Text = "&Annuler";
            this.m_BtnAnnuler.UseVisualStyleBackColor = true;
            // 
            // m_GroupeGrandeur
            // 
            this.m_GroupeGrandeur.Controls.Add(this.m_LblInfoGrandeur);
            this.m_GroupeGrandeur.Controls.Add(this.m_BtnConfigureGrandeur);
            this.m_GroupeGrandeur.Controls.Add(this.m_cmbTypeGrandeur);
            this.m_GroupeGrandeur.Controls.Add(this.m_LblTypeGrandeur);
            this.m_GroupeGrandeur.Location = new System.Drawing.Point(23, 149);
            this.m_GroupeGrandeur.Name = "m_GroupeGrandeur";
            this.m_GroupeGrandeur.Size = new System.Drawing.Size(430, 85);
            this.m_GroupeGrandeur.TabIndex = 11;
            this.m_GroupeGrandeur.TabStop = false;
            this.m_GroupeGrandeur.Text = "Grandeur";
            // 
            // m_LblInfoGrandeur
            // 
            this.m_LblInfoGrandeur.AutoSize = true;
            this.m_LblInfoGrandeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblInfoGrandeur.Location = new System.Drawing.Point(6, 57);
            this.m_LblInfoGrandeur.Name = "m_LblInfoGrandeur";
            this.m_LblInfoGrandeur.Size = new System.Drawing.Size(86, 15);
            this.m_LblInfoGrandeur.TabIndex = 25;
            this.m_LblInfoGrandeur.Text = "Infos grandeur";
            // 
            // m_BtnConfigureGrandeur
            // 
            this.m_BtnConfigureGrandeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnConfigureGrandeur.Location = new System.Drawing.Point(325, 19);
            this.m_BtnConfigureGrandeur.Name = "m_BtnConfigureGrandeur";
            this.m_BtnConfigureGrandeur.Size = new System.Drawing.Size(99, 23);
            this.m_BtnConfigureGrandeur.TabIndex = 1;
            this.m_BtnConfigureGrandeur.Text = "&Configure";
            this.m_BtnConfigureGrandeur.UseVisualStyleBackColor = true;
            this.m_BtnConfigureGrandeur.Click += new System.EventHandler(this.EventBtnConfigureGrandeurClick);
            // 
            // m_cmbTypeGrandeur
            // 
            this.m_cmbTypeGrandeur.FormattingEnabled = true;
            this.m_cmbTypeGrandeur.Location = new System.Drawing.Point(101, 19);
            this.m_cmbTypeGrandeur.Name = "m_cmbTypeGrandeur";
            this.m_cmbTypeGrandeur.Size = new System.Drawing.Size(199, 21);
            this.m_cmbTypeGrandeur.Sorted = true;
            this.m_cmbTypeGrandeur.TabIndex = 0;
            this.m_cmbTypeGrandeur.SelectedIndexChanged += new System.EventHandler(this.EventCmbTypeGrandeurSelectedIndexChanged);
            // 
            // m_LblTypeGrandeur
            // 
            this.m_LblTypeGrandeur.AutoSize = true;
            this.m_LblTypeGrandeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LblTypeGrandeur.Location = new System.Drawing.Point(5, 22);
            this.m_LblTypeGrandeur.Name = "m_LblTypeGrandeur";
            this.m_LblTypeGrandeur.Size = new System.Drawing.Size(97, 13);
            this.m_LblTypeGrandeur.TabIndex = 22;
            this.m_LblTypeGrandeur.Text = "Type de grandeur :";
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.Location = new System.Drawing.Point(276, 249);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new System.Drawing.Size(75, 23);
            this.m_BtnOK.TabIndex = 4;
            this.m_BtnOK.Text = "&OK";
            this.m_BtnOK.UseVisualStyleBackColor = true;
            this.m_BtnOK.Click += new System.EventHandler(this.EventBtnOKClick);
            // 
            // m_LblAssociation
            // 
            this.m_LblAssociation.AutoSize = true;
            this.m_LblAssociation.Location = new System.Drawing.Point(179, 116);
            this.m_LblAssociation.Name = "m_LblAssociation";
            this.m_LblAssociation.Size = new System.Drawing.Size(163, 13);
            this.m_LblAssociation.TabIndex = 23;
            this.m_LblAssociation.Text = "Associer cette modéliation avec :";
            // 
            // m_cmbAssociations
            // 
            this.m_cmbAssociations.FormattingEnabled = true;
            this.m_cmbAssociations.Location = new System.Drawing.Point(348, 113);
            this.m_cmbAssociations.Name = "m_cmbAssociations";
            this.m_cmbAssociations.Size = new System.Drawing.Size(105, 21);
            this.m_cmbAssociations.TabIndex = 2;
            this.m_cmbAssociations.SelectedIndexChanged += new System.EventHandler(this.EventCmbAssociationSelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(20, 116);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "Nom de la voie";
            // 
            // textBoxSymboleGrandeur
            // 
            this.textBoxSymboleGrandeur.Location = new System.Drawing.Point(116, 113);
            this.textBoxSymboleGrandeur.Name = "textBoxSymboleGrandeur";
            this.textBoxSymboleGrandeur.Size = new System.Drawing.Size(41, 20);
            this.textBoxSymboleGrandeur.TabIndex = 1;
            this.textBoxSymboleGrandeur.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_ListeImageModele
            // 
            this.m_ListeImageModele.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ListeImageModele.ImageStream")));
            this.m_ListeImageModele.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ListeImageModele.Images.SetKeyName(0, "ModelLineaire.png");
            this.m_ListeImageModele.Images.SetKeyName(1, "ModelAffine.png");
            this.m_ListeImageModele.Images.SetKeyName(2, "ModelCarre.png");
            this.m_ListeImageModele.Images.SetKeyName(3, "ModelExponentielle.png");
            this.m_ListeImageModele.Images.SetKeyName(4, "ModelExponentielle1.png");
            this.m_ListeImageModele.Images.SetKeyName(5, "ModelSinus.png");
            this.m_ListeImageModele.Images.SetKeyName(6, "ModelInverse.png");
            // 
            // m_CmbModeles
            // 
            this.m_CmbModeles.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_CmbModeles.FormattingEnabled = true;
            this.m_CmbModeles.ImageList = this.m_ListeImageModele;
            this.m_CmbModeles.Indent = 0;
            this.m_CmbModeles.ItemHeight = 60;
            itemLineaire.Font = null;
            itemLineaire.Image = "0";
            itemLineaire.ImageIndex = 0;
            itemLineaire.IndentLevel = 0;
            itemLineaire.Item = null;
            itemLineaire.Text = " Linéaire";
            itemAffine.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            itemAffine.Image = "1";
            itemAffine.ImageIndex = 1;
            itemAffine.IndentLevel = 0;
            itemAffine.Item = null;
            itemAffine.Text = " Affine";
            itemCarree.Font = null;
            itemCarree.Image = "2";
            itemCarree.ImageIndex = 2;
            itemCarree.IndentLevel = 0;
            itemCarree.Item = null;
            itemCarree.Text = " Carrée";
            itemExpCroissante.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            itemExpCroissante.Image = "3";
            itemExpCroissante.ImageIndex = 3;
            itemExpCroissante.IndentLevel = 0;
            itemExpCroissante.Item = null;
            itemExpCroissante.Text = " Exponentielle croissante";
            itemExpDecroissante.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            itemExpDecroissante.Image = "4";
            itemExpDecroissante.ImageIndex = 4;
            itemExpDecroissante.IndentLevel = 0;
            itemExpDecroissante.Item = null;
            itemExpDecroissante.Text = " Exponentielle décroissante";
            itemSinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            itemSinus.Image = "5";
            itemSinus.ImageIndex = 5;
            itemSinus.IndentLevel = 0;
            itemSinus.Item = null;
            itemSinus.Text = " Sinus";
            itemInverse.Font = null;
            itemInverse.Image = "6";
            itemInverse.ImageIndex = 6;
            itemInverse.IndentLevel = 0;
            itemInverse.Item = null;
            itemInverse.Text = " Inverse";
            this.m_CmbModeles.Items.AddRange(new ImageComboBox.ImageComboBoxItem[] {
            itemLineaire,
            itemAffine,
            itemCarree,
            itemExpCroissante,
            itemExpDecroissante,
            itemSinus,
            itemInverse});
            this.m_CmbModeles.Location = new System.Drawing.Point(23, 37);
            this.m_CmbModeles.Name = "m_CmbModeles";
            this.m_CmbModeles.Size = new System.Drawing.Size(246, 66);
            this.m_CmbModeles.TabIndex = 0;
            this.m_CmbModeles.SelectedIndexChanged += new System.EventHandler(this.m_CmbModeles_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "Type de la modélisation";
            // 
            // m_TextBox
            // 
            this.m_TextBox.Location = new System.Drawing.Point(289, 47);
            this.m_TextBox.Name = "m_TextBox";
            this.m_TextBox.ReadOnly = true;
            this.m_TextBox.Size = new System.Drawing.Size(172, 52);
            this.m_TextBox.TabIndex = 29;
            this.m_TextBox.Text = "Modélisation de deux séries de données avec une équation de la forme y = ax + b.";
            // 
            // PODlgParametresFensanixation
            // 
            this.AcceptButton = this.m_BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_BtnAnnuler;
            this.ClientSize = new System.Drawing.Size(471, 280);
            this.ControlBox = false;
            this.Controls.Add(this.m_TextBox);
            this.Controls.Add(this.m_CmbModeles);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBoxSymboleGrandeur);
            this.Controls.Add(this.m_cmbAssociations);
            this.Controls.Add(this.m_LblAssociation);
            this.Controls.Add(this.m_BtnOK);
            this.Controls.Add(this.m_GroupeGrandeur);
            this.Controls.Add(this.m_BtnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PODlgParametresFensanixation";
            this.Text = "Choix de la modélisation graphique";
            this.Load += new System.EventHandler(this.EventLoad);
            this.m_GroupeGrandeur.ResumeLayout(false);
            this.m_GroupeGrandeur.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
