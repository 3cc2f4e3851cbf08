using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BraveRen;
using DaltaTec;
using POParametres;
using POIHMBaseAppareil.Dialog;
using System.Configuration;

namespace POIHMBaseAppareil
{
    /// <summary>
    /// UserControl de base pour l'affichage/contrôle des appareils et capteurs
    /// </summary>
    public class POAppareilControl : UserControl
    {
        /// <summary>
        /// Evènement déclenché en cas de changement d'unité d'une grandeur mesurée
        /// </summary>
        public event EventHandler<POEventChangeGrandeurArgs> ChangeGrandeurEntree;
        #region Attributs
        /// <summary>
        /// Liste des éléments affichés
        /// </summary>
        protected POElementControl[] m_ElementControls;

        /// <summary>
        /// Configuration de l'appareil
        /// </summary>
        WOConfigurationAppareil m_Configuration = new WOConfigurationAppareil();

        #endregion

        #region Composants

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox m_PictureLiaison;
        protected System.Windows.Forms.ToolTip m_TipConsole;
        protected System.Windows.Forms.Button m_BtnConsole;
        protected System.Windows.Forms.Button m_BtnGauche;
        protected System.Windows.Forms.Button m_BtnDroite;
        protected System.Windows.Forms.ComboBox m_CmbChoixAppareil;

        /// <summary>
        /// Libère les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POAppareilControl));
            this.m_BtnDroite = new System.Windows.Forms.Button();
            this.m_BtnGauche = new System.Windows.Forms.Button();
            this.m_PictureLiaison = new System.Windows.Forms.PictureBox();
            this.m_BtnConsole = new System.Windows.Forms.Button();
            this.m_TipConsole = new System.Windows.Forms.ToolTip(this.components);
            this.m_CmbChoixAppareil = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureLiaison)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BtnDroite
            // 
            this.m_BtnDroite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnDroite.BackColor = System.Drawing.Color.Transparent;
            this.m_BtnDroite.CausesValidation = false;
            this.m_BtnDroite.FlatAppearance.BorderSize = 0;
            this.m_BtnDroite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_BtnDroite.ForeColor = System.Drawing.Color.Transparent;
            this.m_BtnDroite.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnDroite.Image")));
            this.m_BtnDroite.Location = new System.Drawing.Point(194, 35);
            this.m_BtnDroite.Name = "m_BtnDroite";
            this.m_BtnDroite.Size = new System.Drawing.Size(15, 17);
            this.m_BtnDroite.TabIndex = 8;
            this.m_BtnDroite.UseVisualStyleBackColor = false;
            this.m_BtnDroite.Click += new System.EventHandler(this.EventBtnDroiteClick);
            // 
            // m_BtnGauche
            // 
            this.m_BtnGauche.BackColor = System.Drawing.Color.Transparent;
            this.m_BtnGauche.CausesValidation = false;
            this.m_BtnGauche.FlatAppearance.BorderSize = 0;
            this.m_BtnGauche.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_BtnGauche.ForeColor = System.Drawing.Color.Transparent;
            this.m_BtnGauche.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnGauche.Image")));
            this.m_BtnGauche.Location = new System.Drawing.Point(0, 35);
            this.m_BtnGauche.Name = "m_BtnGauche";
            this.m_BtnGauche.Size = new System.Drawing.Size(15, 17);
            this.m_BtnGauche.TabIndex = 7;
            this.m_BtnGauche.UseVisualStyleBackColor = false;
            this.m_BtnGauche.Click += new System.EventHandler(this.EventBtnGaucheClick);
            // 
            // m_PictureLiaison
            // 
            this.m_PictureLiaison.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_PictureLiaison.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureLiaison.Image")));
            this.m_PictureLiaison.Location = new System.Drawing.Point(194, 81);
            this.m_PictureLiaison.Name = "m_PictureLiaison";
            this.m_PictureLiaison.Size = new System.Drawing.Size(18, 10);
            this.m_PictureLiaison.TabIndex = 3;
            this.m_PictureLiaison.TabStop = false;
            // 
            // m_BtnConsole
            // 
            this.m_BtnConsole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnConsole.BackColor = System.Drawing.Color.Transparent;
            this.m_BtnConsole.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_BtnConsole.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_BtnConsole.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.m_BtnConsole.FlatAppearance.BorderSize = 0;
            this.m_BtnConsole.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_BtnConsole.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_BtnConsole.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_BtnConsole.ForeColor = System.Drawing.Color.Transparent;
            this.m_BtnConsole.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnConsole.Image")));
            this.m_BtnConsole.Location = new System.Drawing.Point(211, 2);
            this.m_BtnConsole.Margin = new System.Windows.Forms.Padding(0);
            this.m_BtnConsole.Name = "m_BtnConsole";
            this.m_BtnConsole.Size = new System.Drawing.Size(85, 87);
            this.m_BtnConsole.TabIndex = 1;
            this.m_BtnConsole.UseVisualStyleBackColor = true;
            this.m_BtnConsole.Click += new System.EventHandler(this.EventMouseImageAppareilClick);
            // 
            // m_TipConsole
            // 
            this.m_TipConsole.BackColor = System.Drawing.Color.Khaki;
            this.m_TipConsole.IsBalloon = true;
            // 
            // m_CmbChoixAppareil
            // 
            this.m_CmbChoixAppareil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CmbChoixAppareil.FormattingEnabled = true;
            this.m_CmbChoixAppareil.Items.AddRange(new object[] {
            "Automatique",
            "LUTRON PH-207",
            "LUTRON YK-2001PH",
            "LUTRON DO-5519"});
            this.m_CmbChoixAppareil.Location = new System.Drawing.Point(21, 34);
            this.m_CmbChoixAppareil.Name = "m_CmbChoixAppareil";
            this.m_CmbChoixAppareil.Size = new System.Drawing.Size(167, 21);
            this.m_CmbChoixAppareil.TabIndex = 9;
            this.m_CmbChoixAppareil.SelectedIndexChanged += new System.EventHandler(this.EventCmbChoixAppareilSelectedIndexChange);
            // 
            // POAppareilControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_CmbChoixAppareil);
            this.Controls.Add(this.m_BtnDroite);
            this.Controls.Add(this.m_BtnGauche);
            this.Controls.Add(this.m_PictureLiaison);
            this.Controls.Add(this.m_BtnConsole);
            this.DoubleBuffered = true;
            this.Name = "POAppareilControl";
            this.Size = new System.Drawing.Size(303, 87);
            this.Resize += new System.EventHandler(this.EventResize);
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureLiaison)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructeur & Initialisation

        /// <summary>
        /// Constructeur
        /// </summary>
        public POAppareilControl()
        {
            InitializeComponent();
            // cache boutons déroulant capteur
            m_BtnDroite.Visible = false;
            m_BtnGauche.Visible = false;
            // infobulle console
            m_TipConsole.SetToolTip(m_BtnConsole, "Informations sur la console reliée");
            // The tooltip is shown only when the SET_AffichageToolTip setting reads as true. A
            // missing key gives null, which Convert.ToBoolean turns into false; any text other
            // than "True" or "False" throws FormatException.
            m_TipConsole.Active = Convert.ToBoolean(ConfigurationManager.AppSettings.Get("SET_AffichageToolTip"));
        }

        /// <summary>
        /// Initialisation du contrôle
        /// </summary>
        public void InitialiseChoix()
        {
            // Index 0 is the automatic entry, for which the selection handler loads nothing, so
            // this reset never triggers a manual model load.
            m_CmbChoixAppareil.Visible = true;
            m_CmbChoixAppareil.SelectedIndex = 0;
        }

        #endregion

        #region Evenements

        /// <summary>
        /// Changement d'une unité d'une grandeur
        /// </summary>
        /// <param name="_args">Arguments (Capteur + grandeur)</param>
        public virtual void OnChangeUniteEntree(POEventChangeGrandeurArgs _args)
        {
            if (ChangeGrandeurEntree != null)
                ChangeGrandeurEntree(this, _args);
        }

        #region Evenement appareil
        /// <summary>
        /// Capteur connecté
        /// </summary>
        /// <param name="_sender">Emetteur</param>
        /// <param name="_args">Arguments</param>
        protected virtual void EventCapteurConnecte(object _sender, WOEventCapteurArgs _args)
        {
            // Controls may only be added and placed from the thread that owns this control, so the
            // work goes through InvokeIfNeeded with the sensor passed as the delegate argument.
            this.InvokeIfNeeded<BraveRenCapteur>((POAction<BraveRenCapteur>)delegate(BraveRenCapteur _capteur)
            {
                AffecteCapteur(_capteur);
                // A re-layout is needed after the slot is replaced so that the new control gets a
                // position and visibility.
                ReplaceCapteurs();
            }, _args.m_Capteur);
        }

        /// <summary>
        /// Capteur déconnecté
        /// </summary>
        /// <param name="_sender">Emetteur</param>
        /// <param name="_args">Arguments</param>
        protected virtual void EventCapteurDeconnecte(object _sender, WOEventCapteurArgs _args)
        {
            if (_args.m_Capteur.Entrees == null)
                return;

            if (_args.m_Capteur != null)
            {
                // The removed sensor's slot is refilled with an empty POElementControl. This keeps
                // every index non-null, which ReplaceCapteurs relies on when it hides all entries.
                POElementControl t_control = new POElementControl(this);

                BraveRenCapteurStation t_BraveRenCapteurStation = _args.m_Capteur;
                if (t_BraveRenCapteurStation.NumeroConnexion >= m_NbElementAAfficher)
                    return;
                this.InvokeIfNeeded<int>((POAction<int>)delegate(int _numero)
                {
                    this.Controls.Remove(m_ElementControls[_numero]);
                    m_ElementControls[_numero] = t_control;
                    t_control.Parent = this;
                    // ajout du handle, dialog force cette action sur la fenêtre principale
                    t_control.CreateControl();
                    // Only connection 0 is flagged Premier (on the control's thread, as its
                    // handle now belongs to it).
                    t_control.Premier = (_numero == 0) ? true : false;
                }, (int)t_BraveRenCapteurStation.NumeroConnexion);
            }
            this.InvokeIfNeeded((POAction)delegate()
            {
                ReplaceCapteurs();
            });
        }

        /// <summary>
        /// Nouvelles données disponibles
        /// </summary>
        /// <param name="_sender">Emetteur</param>
        /// <param name="_args">Arguments</param>
        private void EventDonneesDisponibles(object _sender, WOEventDonneesImportArgs _args)
        {
            ChangeImageDonneesDisponibles();
        }

        /// <summary>
        /// Evènement données effacées
        /// </summary>
        /// <param name="_sender">Emetteur de l'évènement</param>
        /// <param name="_args">Arguments</param>
        private void EventDonneesEffacees(object _sender, EventArgs _args)
        {
            m_BtnConsole.Image = GetImageAppareil();
        }
        #endregion
        #region Evénement d'IHM

        /// <summary>
        /// Evènement de redimentionnemnt du contrôle
        /// </summary>
        /// <param name="_sender">Emetteur de l'évenement</param>
        /// <param name="_e">Arguments</param>
        protected virtual void EventResize(object _sender, EventArgs _e)
        {
            // There are no slots to lay out until SetAppareil has built the array.
            if (m_ElementControls == null)
                return;

            SuspendLayout();

            // The right scroll button sits directly left of the console button, and
            // ReplaceCapteurs anchors the strip on its Left.
            m_BtnDroite.Left = m_BtnConsole.Left - m_BtnDroite.Width;
            // Each slot is 60 px wide, matching the 60 px step in ReplaceCapteurs. With the
            // designer sizes, 303 - 15 - 85 - 15 - 20 = 168, and 168 / 60 gives 2 visible slots.
            int iEmplacementCapteurs = Width - m_BtnDroite.Width - m_BtnConsole.Width - m_BtnGauche.Width-20;
            //le +20 est la pour qu'un demi capteur puisse s'afficher

            m_NbElementAffiches = iEmplacementCapteurs / 60;

            // When every slot fits, the view starts at index 0 and both scroll buttons are hidden.
            if (m_NbElementAffiches >= m_NbElementAAfficher)
            {
                m_IndexPremierElement = 0;
                m_IndexDernierElement = m_NbElementAAfficher - 1;

                m_BtnGauche.Hide();
                m_BtnDroite.Hide();
            }
            // When not all slots fit, a resize always rewinds to the first slot and discards
            // earlier scrolling. For example, 5 slots with 2 visible gives indices 0 to 1.
            if (m_NbElementAffiches < m_NbElementAAfficher)
            {
                m_IndexPremierElement = 0;
                m_BtnGauche.Hide();
                m_IndexDernierElement = m_IndexPremierElement + m_NbElementAffiches - 1;
                if (m_IndexDernierElement > m_NbElementAAfficher)
                    m_IndexDernierElement = m_NbElementAAfficher - 1;
            }

            if (m_IndexPremierElement != 0)
            {
                m_BtnGauche.Show();
            }

            // The right button stays visible only while the last slot is out of view. With zero
            // slots, the last index is -1, which equals N - 1, so the button is hidden.
            if (m_IndexDernierElement == m_NbElementAAfficher - 1)
                m_BtnDroite.Hide();
            else
            {
                m_BtnDroite.Show();
            }
            ReplaceCapteurs();
            ResumeLayout(true);
        }
        
        /// <summary>
        /// Evènement déroulent à droite
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement</param>
        /// <param name="e">Arguments</param>
        private void EventBtnDroiteClick(object sender, EventArgs e)
        {
            SuspendLayout();

            // Both ends move together so the window width stays constant. The right button is
            // hidden once the last slot is shown, so a click never moves past it.
            m_IndexPremierElement++;
            m_IndexDernierElement++;

            if (m_IndexDernierElement == m_NbElementAAfficher-1)
                m_BtnDroite.Hide();
            else
            {
                m_BtnDroite.Show();
            }

            if (m_IndexPremierElement == 0)
                m_BtnGauche.Hide();
            else
            {
                m_BtnGauche.Show();
            }


            ReplaceCapteurs();
            ResumeLayout(true);
        }

        /// <summary>
        /// Evènement déroulent à gauche
        /// </summary>
        /// <param name="_sender">Emetteur de l'évènement</param>
        /// <param name="_e">Arguments</param>
        private void EventBtnGaucheClick(object _sender, EventArgs _e)
        {
            SuspendLayout();
            // This mirrors the right scroll. The left button is hidden at index 0, so a click
            // never moves below the first slot.
            m_IndexDernierElement--;
            m_IndexPremierElement--;

            if (m_IndexDernierElement == m_NbElementAAfficher - 1)
                m_BtnDroite.Hide();
            else
            {
                m_BtnDroite.Show();
            }

            if (m_IndexPremierElement == 0)
                m_BtnGauche.Hide();
            else
            {
                m_BtnGauche.Show();
            }
            ReplaceCapteurs();
            ResumeLayout(true);
        }

        /// <summary>
        /// Evénement de changement de modèle d'appareil
        /// </summary>
        /// <param name="_sender">Emetteur de l'évènement</param>
        /// <param name="_e">Arguments</param>
        private void EventCmbChoixAppareilSelectedIndexChange(object _sender, EventArgs _e)
        {
            // -1 means no selection and 0 is the automatic entry, so neither loads anything. For
            // any other entry, its display text is passed as the model name, so renaming an item
            // changes what is loaded.
            if (m_CmbChoixAppareil.SelectedIndex >= 0)
            {
                if (m_CmbChoixAppareil.SelectedIndex != 0)
                {
                    WOGestionnaireAppareil.Instance.ChargeDLLAppareilManuel((string)m_CmbChoixAppareil.Items[m_CmbChoixAppareil.SelectedIndex]);
                }
            }
        }

        #endregion

        #endregion

        #region Méthodes

        #region Gestion Appareil

        /// <summary>
        /// Appareil affecté au contrôle
        /// </summary>
        private WOAppareil m_Appareil;
        public WOAppareil Appareil
        {
            get
            {
                return m_Appareil;
            }
            set
            {
                // Assigning the device runs the full virtual SetAppareil rebuild, not just a field
                // store.
                SetAppareil(value);
            }
        }
        public WOConfigurationAppareil Configuration
        {
            get
            {
                return m_Configuration;
            }
            set
            {
                // This goes through the virtual SetConfiguration so that derived classes see every
                // assignment.
                SetConfiguration(value);
            }
        }

        /// <summary>
        /// Nombre d'éléments actuellement affichés
        /// </summary>
        private int m_NbElementAffiches;

        /// <summary>
        /// Nombre d'élément à afficher
        /// </summary>
        protected int m_NbElementAAfficher;

        /// <summary>
        /// Index du premier élément affiché
        /// </summary>
        protected int m_IndexPremierElement;

        /// <summary>
        /// Index du dernier élément affiché
        /// </summary>
        protected int m_IndexDernierElement;

        /// <summary>
        /// Nombre de capteurs à afficher
        /// </summary>
        protected int m_NbCapteurAAfficher;

        /// <summary>
        /// Nombre de sorties à afficher
        /// </summary>
        protected int m_NbSortieAAfficher;

        /// <summary>
        /// Evenement lorsqu'un capteur se connecte
        /// </summary>
        /// <param name="_capteur">Capteur connecté</param>
        protected virtual void AffecteCapteur(BraveRenCapteur _capteur)
        {
            // A sensor without inputs leaves its slot unchanged.
            if (_capteur == null)
                return;

            if (_capteur.Entrees == null)
                return;

            // Only station sensors carry a NumeroConnexion, which is the slot index; other sensors
            // are ignored.
            if (_capteur is BraveRenCapteurStation)
            {
                BraveRenCapteurStation t_baseCapteurStation = _capteur as BraveRenCapteurStation;

                // A connection number beyond the slot count read from the station configuration is
                // dropped without any display.
                if (t_baseCapteurStation.NumeroConnexion >= m_NbElementAAfficher)
                {
                    return;
                }

                // The previous control in this slot is detached before being replaced. Removing a
                // control that is not in the collection does nothing.
                this.Controls.Remove(m_ElementControls[t_baseCapteurStation.NumeroConnexion]);

                POCapteurControl t_control;

                // Two inputs get the double-entry control. One input, or any other count, gets the
                // single-input control.
                if (_capteur.Entrees.Length == 1)
                    t_control = CreerCapteur(_capteur);
                else if (_capteur.Entrees.Length == 2)
                    t_control = CreerCapteurDoubleEntree(_capteur);
                else
                    t_control = CreerCapteur(_capteur);

                m_ElementControls[t_baseCapteurStation.NumeroConnexion] = t_control;

                t_control.Parent = this;
                // ajout du handle, dialog force cette action sur la fenêtre principale
                t_control.CreateControl();
                // The control is parented and its handle created before the sensor is assigned to
                // it.
                t_control.SetCapteur(_capteur);

                m_ElementControls[t_baseCapteurStation.NumeroConnexion].Premier = (t_baseCapteurStation.NumeroConnexion == 0) ? true : false;
            }
        }

        /// <summary>
        /// Affecte une sortie
        /// </summary>
        /// <param name="_sortie">Sortie à affecter</param>
        protected virtual void AffecteSortie(WOSortieAnalogique _sortie)
        {
        }

        /// <summary>
        /// Affectation d'un appareil au contrôle
        /// </summary>
        /// <param name="_appareil">Appareil affecté</param>
        protected virtual void SetAppareil(WOAppareil _appareil)
        {
            // The device is stored before the type test, so a non-station device is kept but gets
            // no slots.
            m_Appareil = _appareil;
            // si station valide
            if (m_Appareil is BraveRenStation)
            {
                // conversion
                BraveRenStation t_baseStation = m_Appareil as BraveRenStation;

                t_baseStation.ConfigurationAppareil.GetValeur("Station_nombrecapteur", ref m_NbCapteurAAfficher);
                // Sensor slots take indices 0 to m_NbCapteurAAfficher - 1 and output slots follow.
                // m_NbSortieAAfficher is not assigned in this class, so a derived class must set
                // it beforehand, and AffecteSortie must fill those indices, because
                // ReplaceCapteurs calls Hide on every entry.
                m_NbElementAAfficher = m_NbSortieAAfficher + m_NbCapteurAAfficher;

                // init tableau des sorties
                m_ElementControls = new POElementControl[m_NbElementAAfficher];

                SuspendLayout();

                // cache la boite de ddaffichage du type appareil
                m_CmbChoixAppareil.Visible = false;

	            // init liste capteur
	            for (int i=0; i<m_NbCapteurAAfficher ; i++)
	            {
                    // Each sensor slot starts as a generic placeholder. Sensors that are already
                    // connected replace it in the loop below.
                    POCapteurControl t_control = new POCapteurControl(this);
                    m_ElementControls[i] = t_control;

                    t_control.Parent = this;
                    // ajout du handle, dialog force cette action sur la fenêtre principale
                    t_control.CreateControl();
                    Controls.Add(t_control);

                    m_ElementControls[i].Premier = ((i == 0)? true : false);

	            }
	               		
	            // m_IndexDernierElement keeps its previous value until EventResize recomputes both
	            // indices.
	            m_IndexPremierElement = 0;

                // init liste capteur branché
                foreach (BraveRenCapteur t_capteur in t_baseStation.Capteurs)
                {
                        // Sensors plugged in before the assignment are placed here; later ones
                        // arrive through EventNouveauCapteur.
                        AffecteCapteur(t_capteur);
                }
                // Ajout des sorties
                foreach (WOSortieAnalogique t_sortie in t_baseStation.Sorties)
                {
                    AffecteSortie(t_sortie);
                }

                ResumeLayout(false);

                t_baseStation.EventNouveauCapteur += new EventHandler<WOEventCapteurArgs>(this.EventCapteurConnecte);
                t_baseStation.EventCapteurRetire += new EventHandler<WOEventCapteurArgs>(this.EventCapteurDeconnecte);

                t_baseStation.DonneesDisponibles += new EventHandler<WOEventDonneesImportArgs>(this.EventDonneesDisponibles);
                t_baseStation.DonneesEffacees += new EventHandler(this.EventDonneesEffacees);
            }
            // The link picture is shown even when the device is not a station.
            m_PictureLiaison.Visible = true;
        }

        /// <summary>
        /// Déconnexion de l'appareil : retire les éléments affichés et réaffiche le choix du modèle
        /// </summary>
        public virtual void AppareilDeconnecte()
        {
            this.InvokeIfNeeded((POAction)delegate()
            {
                // Only the controls are detached. The slot array is kept, so a later
                // ReplaceCapteurs still walks the old entries.
                if (m_ElementControls != null)
                {
                    foreach (POElementControl t_element in m_ElementControls)
                    {
                        this.Controls.Remove(t_element);
                    }
                }
                m_BtnDroite.Visible = false;
                m_BtnGauche.Visible = false;
                m_PictureLiaison.Visible = false;
                InitialiseChoix();
            });
            // A null device makes the console button stop opening the property box.
            m_Appareil = null;
        }


        #endregion
        #region Gestion capteurs

        /// <summary>
        /// Remplace les capteurs correspondant aux index des premiers et derniers capteurs
        /// </summary>
        protected void ReplaceCapteurs()
        {
            if (m_ElementControls == null)
                return;

            // Every slot is hidden first so that only the current window ends up visible. This
            // requires every entry to be non-null.
            for (int i = 0; i < m_ElementControls.Length; i++)
            {
                m_ElementControls[i].Hide();
            }

            // Placement runs right to left, starting 60 px left of the right scroll button at y =
            // 1. With the button Left at 194, the last slot lands at x 134 and the next at 74.
            Point location = new Point(m_BtnDroite.Left - 60, 1);
            for (int i = m_IndexDernierElement; i >= m_IndexPremierElement; i--)
            {
                // Slots whose Affiche is false are skipped without using a position, so the
                // visible slots close up.
                if (m_ElementControls[i].Affiche)
                {
                    m_ElementControls[i].Location = location;
                    location.X -= 60;
                    m_ElementControls[i].Show();
                }
            }
        }

        /// <summary>
        /// Création du contrôle d'un capteur à une entrée
        /// </summary>
        /// <param name="_capteur">Capteur à afficher</param>
        /// <returns>Contrôle du capteur</returns>
        protected virtual POCapteurControl CreerCapteur(BraveRenCapteur _capteur)
        {
            // Voltmeter sensors get the dedicated control, and every other type gets the generic
            // one.
            if (_capteur.TypeCapteur == BraveRenCapteur.E_TypeCapteur.Voltmetre)
            {
                return new POVoltmetreControlSimple(this);
            }
            return new POCapteurControl(this);
        }

        /// <summary>
        /// Création du contrôle d'un capteur à deux entrées
        /// </summary>
        /// <param name="_capteur">Capteur à afficher</param>
        /// <returns>Contrôle du capteur</returns>
        protected virtual POCapteurDoubleEntreeControl CreerCapteurDoubleEntree(BraveRenCapteur _capteur)
        {
            if (_capteur.TypeCapteur == BraveRenCapteur.E_TypeCapteur.Voltmetre)
            {
                return new POVoltmetreControlDouble(this);
            }
            return new POCapteurDoubleEntreeControl(this);
        }
        #endregion
        #region Gestion images

        #region Images par défaut

        /// <summary>
        /// Retourne une image de capteur
        /// </summary>
        /// <param name="_entree">Entrée capteur dont il faut retourner l'image</param>
        /// <returns>Image représentant le capteur</returns>
        public virtual Image GetImageCapteur(WOEntreeCapteur _entree)
        {
            // This is the default image unless a derived class overrides it.
            return Resource1.defaut;
        }

        /// <summary>
        /// Renvoi l'image de la cible du capteur
        /// </summary>
        /// <param name="_entree">Entrée capteur dont il faut retourner la cible</param>
        /// <returns>Image : cible capteur</returns>
        public virtual Image GetImageCible(WOEntreeCapteur _entree)
        {
            return Resource1.defautcible;
        }


        /// <summary>
        /// Renvoi l'image actuelle de la console selon le capteur affecté
        /// </summary>
        /// <returns>Image : appareil</returns>
        public virtual Image GetImageAppareil()
        {
            return Resource1.AppareilNonPresent;
        }

        /// <summary>
        /// Récupération d'une image "appareil absent"
        /// </summary>
        /// <returns>Image de console selon modèle : appareil absent</returns>
        public virtual Image GetImageAppareilAbsent()
        {
            return Resource1.AppareilNonPresent;
        }


        /// <summary>
        /// Evenement notifiant que des nouvelles données sont disponibles
        /// changement de l'image de la console
        /// </summary>
        protected virtual void ChangeImageDonneesDisponibles()
        {
        }
        #endregion
        #region gestion boite de paramètres

        /// <summary>
        /// Affichage de la boîte de propriété
        /// </summary>
        private void EventMouseImageAppareilClick(object sender, EventArgs e)
        {
            // The property box opens only while a device is assigned.
            if (m_Appareil != null)
            {
                AfficheBoitePropriete();
            }
        }

        /// <summary>
        /// Affiche la boîte de propriété de l'appareil, uniquement s'il est présent
        /// </summary>
        protected virtual void AfficheBoitePropriete()
        {
        }
        #endregion
        #region Entrées/sorties
        /// <summary>
        /// Retourne une entrée capteur via le nom de l'appareil/entrée
        /// </summary>
        /// <param name="_nomEntree">Nom (appareil/entrée) à rechercher dans les éléments affichés</param>
        /// <returns>Entrée trouvée ou null</returns>
        public virtual POEntreeParametres GetParametresEntree(string _nomEntree)
        {
            POEntreeParametres t_retour = null;
            if (m_ElementControls == null)
                return t_retour;

            // The search stops at the first sensor control that returns non-null. Empty
            // placeholders fail the type test and are skipped, while double-entry controls derive
            // from POCapteurControl and are searched.
            for (int i = 0; i < m_ElementControls.Length && t_retour == null; i++)
            {
                if (m_ElementControls[i] is POCapteurControl)
                {
                    t_retour = ((POCapteurControl)m_ElementControls[i]).GetParametresEntrees(_nomEntree);
                }
            }
            return t_retour;
        }

        /// <summary>
        /// Récupération des éléments du menu contextuel d'une entrée
        /// </summary>
        /// <param name="_entree">Entrée dont il faut récupérer le menu</param>
        /// <returns>Eléments du menu contextuel (null si échec)</returns>
        public virtual List<POTSMenuItemEntreeCapteur> GetMenuItemEntree(string _entree)
        {
            List<POTSMenuItemEntreeCapteur> t_retour = null;
            if (m_ElementControls == null)
                return t_retour;

            // Same search rule as GetParametresEntree: the first non-null menu wins.
            for (int i = 0; i < m_ElementControls.Length && t_retour == null; i++)
            {
                if (m_ElementControls[i] is POCapteurControl)
                {
                    t_retour = ((POCapteurControl)m_ElementControls[i]).GetMenuItemEntree(_entree);
                }
            }
            return t_retour;
        }

        #endregion

        /// <summary>
        /// Applique une configuration à l'appareil associé
        /// </summary>
        /// <param name="_config">Configuration à appliquer</param>
        public virtual void SetConfiguration(WOConfigurationAppareil _config)
        {
            // Only the field is replaced; nothing is sent to the device here, and null is
            // accepted.
            m_Configuration = _config;
        }

        public virtual POIHMBaseAppareil.Dialog.PODlgParametresTemps ObtientBoiteParametresAcquisitionTemporelle(POTempsParametres _parametres)
        {
            // The base returns null, so callers must handle having no time-parameters dialog.
            return null;
        }

        #endregion

        #endregion
    }
}
