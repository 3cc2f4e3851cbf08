/*
 * Shows a dialog that waits until the expected device, and for a station its expected sensors, are
 * plugged in before enabling the Valider button. The constructor stores the device parameters and
 * the array of expected entries. On Load, EventLoad shows a picture and an approval icon for each
 * entry on connection slots 0 to 3, calls TestAppareil directly, then subscribes it to the shared
 * device-detection event. TestAppareil accepts a device only if its name matches the requested
 * one: a BraveRenStation goes on to sensor checking through TestCapteurs, while any other device
 * validates at once. The caller reads ConfigurationOK after the dialog closes, and sets
 * ReconnexionAppareil before showing it to get the reconnection wording.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BraveRen;
using POIHMBaseAppareil;
using DaltaTec;
using POParametres;
using Fensanix.Properties;

namespace Fensanix.Dialogues
{
    /// <summary>
    /// Boite de dialogue pour vérifier la connection des capteurs nécessaire à un TP
    /// </summary>
    public class PODlgConnexionTP : System.Windows.Forms.Form
    {
        #region Attributs
        #region Privés
        /// <summary>
        /// Contient les instances des différents conteneurs
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Label de texte
        /// </summary>
        private System.Windows.Forms.Label m_Label2;
        /// <summary>
        /// Image d'approbation de connexion de l'appareil à l'entrée 3
        /// </summary>
        private System.Windows.Forms.PictureBox m_ImageApprobation3;
        /// <summary>
        /// Image d'approbation de connexion de l'appareil à l'entrée 2
        /// </summary>
        private System.Windows.Forms.PictureBox m_ImageApprobation2;
        /// <summary>
        /// Image d'approbation de connexion de l'appareil à l'entrée 1
        /// </summary>
        private System.Windows.Forms.PictureBox m_ImageApprobation1;
        /// <summary>
        /// Image d'approbation de connexion de l'appareil à l'entrée 0
        /// </summary>
        private System.Windows.Forms.PictureBox m_ImageApprobation0;
        /// <summary>
        /// Image du capteur à l'entrée 3
        /// </summary>
        private System.Windows.Forms.PictureBox m_ImageCapteur3;
        /// <summary>
        /// Image du capteur à l'entrée 2
        /// </summary>
        private System.Windows.Forms.PictureBox m_ImageCapteur2;
        /// <summary>
        /// Image du capteur à l'entrée 1
        /// </summary>
        private System.Windows.Forms.PictureBox m_ImageCapteur1;
        /// <summary>
        /// Image du capteur à l'entrée 0
        /// </summary>
        private System.Windows.Forms.PictureBox m_ImageCapteur0;
        /// <summary>
        /// Label pour la notisfication
        /// </summary>
        private System.Windows.Forms.Label m_LabelNotification;
        /// <summary>
        /// Label de texte
        /// </summary>
        private System.Windows.Forms.Label m_Label1;
        /// <summary>
        /// Bouton annuler
        /// </summary>
        private System.Windows.Forms.Button m_ButtonAnnuler;
        /// <summary>
        /// Bouton valider
        /// </summary>
        private System.Windows.Forms.Button m_ButtonValider;
        /// <summary>
        /// Bouton pour l'appareil
        /// </summary>
        protected System.Windows.Forms.Button m_BtnConsole;
        /// <summary>
        /// Paramètres de l'appareil
        /// </summary>
        private POParametres.POAppareilParametres m_AppareilParametres;
        /// <summary>
        /// Paramètres des entrées
        /// </summary>
        private POParametres.POEntreeParametres[] m_EntreesParametres;
        /// <summary>
        /// Configuration de l'appareil indiquant si tous les capteurs
        /// attendues sont connectés
        /// </summary>
        private bool m_ConfigurationOK;
        /// <summary>
        /// Indique si l'appareil a déjà été connecté et traité
        /// </summary>
        private bool m_ReconnexionAppareil;
        #endregion
        #endregion

        #region Propriétés
        /// <summary>
        /// Indique si l'appareil et les capteurs sont conformes et connectés
        /// </summary>
        public bool ConfigurationOK
        {
            // Starts false and becomes true only when TestAppareil accepts a non-station device or
            // TestCapteurs finds every expected entry; TestCapteurs sets it back to false when the
            // count falls short, so the value reflects the last check made before closing.
            get
            {
                return m_ConfigurationOK;
            }
        }

        /// <summary>
        /// Indique si l'appareil a déjà été traité
        /// </summary>
        public bool ReconnexionAppareil
        {
            // Write-only; it must be set before the form loads, because EventLoad, TestAppareil
            // and TestCapteurs read the flag to choose between first-start and reconnection texts.
            set
            {
                m_ReconnexionAppareil = value;
            }
        }
        #endregion
        #region Constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="_paramAppareil">Paramètres de l'appareil à connecter</param>
        /// <param name="_paramEntrees">Paramètres des entrées de l'appareil occupées par des capteurs</param>
        public PODlgConnexionTP(POAppareilParametres _paramAppareil, POEntreeParametres[] _paramEntrees)
        {
            //Vérifie si les paramètres sont nuls
            if (_paramAppareil == null || _paramEntrees == null) throw new ArgumentNullException();

            //Set des attributs
            m_AppareilParametres = _paramAppareil;
            // The array reference itself is kept, so the Entree values TestCapteurs assigns on its
            // elements are visible to the caller through the same objects.
            m_EntreesParametres = _paramEntrees;

            //Initialisation des attributs de la form
            InitializeComponent();
        }
        #endregion
        #region Evenements
        #region Privés
        /// <summary>
        /// Evenement déclenché au chargement de la fenêtre
        /// </summary>
        /// <param name="_sender">Objet à l'origine de l'evenement </param>
        /// <param name="_args">Arguments</param>
        public void EventLoad(object _sender, EventArgs _args)
        {
            //Set de l'appareil avec les paramètres sélectionnés précédement
            m_BtnConsole.Image = m_AppareilParametres.AppareilDeconnecte;

            //Empeche la fermeture de la fenêtre
            m_ButtonValider.Enabled = false;

            //si des entrées sont active
            for (int bcl = 0; bcl < m_EntreesParametres.Length; bcl++)
            {
                // Only connection numbers 0 to 3 have a picture slot on the form; entries with
                // other numbers get no image here but still count toward the total that
                // TestCapteurs must reach.
                if (m_EntreesParametres[bcl].CapteurParametres.NumeroConnexion <= 3)
                {
                    //En fonction du numero de connexion
                    switch (m_EntreesParametres[bcl].CapteurParametres.NumeroConnexion)
                    {
                        // Each case makes the sensor picture and its approval icon visible; the
                        // icon keeps the waiting image set by the designer until TestCapteurs
                        // finds the sensor. If two entries share a connection number, the later
                        // entry's picture is the one left showing.
                        case 0:
                            m_ImageCapteur0.Image = m_EntreesParametres[bcl].ImageCapteurControl;
                            m_ImageCapteur0.Visible = true;
                            m_ImageApprobation0.Visible = true;
                            break;
                        case 1:
                            m_ImageCapteur1.Image = m_EntreesParametres[bcl].ImageCapteurControl;
                            m_ImageCapteur1.Visible = true;
                            m_ImageApprobation1.Visible = true;
                            break;
                        case 2:
                            m_ImageCapteur2.Image = m_EntreesParametres[bcl].ImageCapteurControl;
                            m_ImageCapteur2.Visible = true;
                            m_ImageApprobation2.Visible = true;
                            break;
                        case 3:
                            m_ImageCapteur3.Image = m_EntreesParametres[bcl].ImageCapteurControl;
                            m_ImageCapteur3.Visible = true;
                            m_ImageApprobation3.Visible = true;
                            break;
                    }
                }
            }

            //Test si l'appareil est déjà connecté
            TestAppareil(null, null);

            //Ecriture des notifications par rapport au branchement de l'appareil
            WOGestionnaireAppareil.Instance.AppareilDetecte += TestAppareil;

            // This runs after the direct TestAppareil call, so in reconnection mode these three
            // texts replace whatever notification that call had already written.
            if (m_ReconnexionAppareil == true)
            {
                m_LabelNotification.Text = "Reconnecter la station";
                m_Label1.Text = "Pour une détection correcte de la station, il est conseillé";
                m_Label2.Text = "de réinitialiser la station en rebranchant le câble USB";
            }
        }

        /// <summary>
        /// Evenement déclenché lors de la déconnexion d'un appareil
        /// </summary>
        /// <param name="_sender">Objet à l'origine de l'evenement</param>
        /// <param name="_args">Arguments</param>
        private void AppareilDeconnecte(object _sender, WOEventGestionnaireDetectionArgs _args)
        {

        }

        /// <summary>
        /// Evenement déclenché lors de la détection d'un appareil
        /// </summary>
        /// <param name="_sender">Objet à l'origine de l'evenement</param>
        /// <param name="_args">Arguments</param>
        private void TestAppareil(object _sender, WOEventGestionnaireDetectionArgs _args)
        {
            // The device comes either from the global connected device, for the direct call from
            // EventLoad with null args, or from the detection event's arguments.
            WOAppareil t_appareil = null;
            //Vérifie si un appareil a été passé en argument (si c'est un appel directe dû à l'ouverture de la boite de dialogue)
            if (_args == null)
            {
                //Vérifie si un appareil a été connecté
                if (POFabricationAppareilControl.AppareilConnecte != null)
                {
                    t_appareil = POFabricationAppareilControl.AppareilConnecte;
                }
                else
                {
                    // No device is connected yet, so nothing changes and the dialog waits for the
                    // AppareilDetecte event to call this method again.
                    return;
                }
            }
            else
            {
                // When raised by the AppareilDetecte event, the detected device is read from the
                // arguments instead of the global one.
                t_appareil = _args.m_Appareil;
            }

            // Every control change below goes through POControlExtensions.InvokeIfNeeded, since
            // this method runs both from EventLoad and from the detection event.
            POControlExtensions.InvokeIfNeeded(this, delegate
            {

                //Vérifie si l'appareil branché correspond à celui demandé
                if (t_appareil.NomAppareil == m_AppareilParametres.NomAppareil)
                {
                    // Only a device whose NomAppareil equals the requested one is accepted; any
                    // other device leaves the picture, text and buttons as they were.
                    m_BtnConsole.Image = m_AppareilParametres.AppareilConnecte;
                    //Notifications
                    if (t_appareil is BraveRenStation)
                    {
                        // A station is not enough by itself: Valider stays disabled until
                        // TestCapteurs counts every expected entry as connected.
                        m_LabelNotification.Text = "Connecter les capteurs";
                        //Evenement d'ajout et de suppression de capteur
                        ((BraveRenStation)t_appareil).EventNouveauCapteur += TestCapteurs;
                        ((BraveRenStation)t_appareil).EventCapteurRetire += TestCapteurs;
                        // Subscribing first and then running one check by hand covers sensors
                        // already plugged in before the station was detected, as well as later
                        // additions and removals.
                        TestCapteurs(null, null);
                    }
                    else
                    {
                        //Notifications
                        if (m_ReconnexionAppareil == true)
                            m_LabelNotification.Text = "Vous pouvez continuer les acquisitions";
                        else
                            m_LabelNotification.Text = "Vous pouvez commencer le TP";

                        //Boite de dialogue valide (l'appareil ne nécessite la connection d'aucun capteur
                        m_ConfigurationOK = true;

                        //Active la validation
                        m_ButtonValider.Enabled = true;
                    }
                }
            });
        }

        /// <summary>
        /// Evenement déclenché lors d'un ajout ou d'une suppression d'un capteur
        /// </summary>
        /// <param name="_sender">Object à l'origine de l'evenement</param>
        /// <param name="_args">Arguments</param>
        private void TestCapteurs(object _sender, WOEventCapteurArgs _args)
        {
            // This is only reached from the BraveRenStation branch of TestAppareil or from that
            // station's sensor events, so the cast is expected to find a station.
            BraveRenStation t_appareil;
            // nbEntrees counts the expected entries matched to an input on a connected sensor; the
            // result is compared against the array length at the end.
            int nbEntrees = 0, bcl2;

            //Vérifie si un appareil a été passé en argument (si c'est un appel directe dû à l'ouverture de la boite de dialogue)
            if (_args != null)
            {
                // From a sensor event, the station is taken from the sensor that was added or
                // removed; on the manual call, it is taken from the global connected device.
                t_appareil = _args.m_Capteur.Appareil as BraveRenStation;
            }
            else
            {
                // The as cast yields null for any device that is not a BraveRenStation.
                t_appareil = POFabricationAppareilControl.AppareilConnecte as BraveRenStation;
            }

            // An entry matches when a non-null connected sensor has the same NomCapteur and
            // NumeroConnexion and, among that sensor's inputs, one has the entry's NumeroEntree.
            for (int bcl = 0; bcl < m_EntreesParametres.Length; bcl++)
            {
                //Parcours de la collection de capteurs connectés
                for (int bcl3 = 0; bcl3 < t_appareil.Capteurs.Count; bcl3++)
                {
                    //Si le capteur est bien connecté
                    if (t_appareil.Capteurs[bcl3] != null && m_EntreesParametres[bcl].CapteurParametres.NomCapteur == t_appareil.Capteurs[bcl3].NomCapteur
                        && m_EntreesParametres[bcl].CapteurParametres.NumeroConnexion == t_appareil.Capteurs[bcl3].NumeroConnexion)
                    {
                        // bcl2 is declared outside this loop, but it is reset to 0 on every pass,
                        // so each sensor's inputs are scanned from the start.
                        for (bcl2 = 0; bcl2 < t_appareil.Capteurs[bcl3].Entrees.Length; bcl2++)
                        {
                            // The matching input object itself is stored on the entry, which is
                            // how the caller later receives the live input for each expected
                            // measurement.
                            if (t_appareil.Capteurs[bcl3].Entrees[bcl2].NumeroEntree == m_EntreesParametres[bcl].NumeroEntree)
                            {
                                //Met à jour l'état des capteurs
                                m_EntreesParametres[bcl].Entree = t_appareil.Capteurs[bcl3].Entrees[bcl2];
                                // The break ends only the scan of this sensor's inputs; the loop
                                // over the remaining connected sensors still continues for the
                                // same entry.
                                nbEntrees++;
                                //fin du for
                                break;
                            }
                        }
                    }
                }

                // This uses the same 0 to 3 filter as EventLoad, so only entries that have an icon
                // on the form get an icon update.
                if (m_EntreesParametres[bcl].CapteurParametres.NumeroConnexion <= 3)
                {
                    //Test pour les 4 entrées
                    //Notifications
                    POAction action_loc = delegate
                    {
                        // The icon is chosen from the entry's slot number: Btn_Approuve when
                        // Entree holds an input, Btn_Attente when it is null.
                        switch (m_EntreesParametres[bcl].CapteurParametres.NumeroConnexion)
                        {
                            case 0:
                                if (m_EntreesParametres[bcl].Entree != null)
                                {
                                    m_ImageApprobation0.Image = Resources.Btn_Approuve;
                                }
                                else
                                {
                                    m_ImageApprobation0.Image = Resources.Btn_Attente;
                                }
                                break;
                            case 1:
                                if (m_EntreesParametres[bcl].Entree != null)
                                {
                                    m_ImageApprobation1.Image = Resources.Btn_Approuve;
                                }
                                else
                                {
                                    m_ImageApprobation1.Image = Resources.Btn_Attente;
                                }
                                break;
                            case 2:
                                if (m_EntreesParametres[bcl].Entree != null)
                                {
                                    m_ImageApprobation2.Image = Resources.Btn_Approuve;
                                }
                                else
                                {
                                    m_ImageApprobation2.Image = Resources.Btn_Attente;
                                }
                                break;
                            case 3:
                                if (m_EntreesParametres[bcl].Entree != null)
                                {
                                    m_ImageApprobation3.Image = Resources.Btn_Approuve;
                                }
                                else
                                {
                                    m_ImageApprobation3.Image = Resources.Btn_Attente;
                                }
                                break;
                        }
                    };

                    // The icon update is queued per entry through InvokeIfNeeded, just like the
                    // label and button update that follows the loop.
                    POControlExtensions.InvokeIfNeeded(this, action_loc);
                }
            }

            //Notifications
            POControlExtensions.InvokeIfNeeded(this, delegate
            {
                // For example, with three expected entries and only two matched, nbEntrees is 2
                // and not 3, so the else branch asks for sensors and keeps Valider disabled.
                if (nbEntrees == m_EntreesParametres.Length)
                {
                    // In reconnection mode the message speaks of continuing acquisitions rather
                    // than starting the TP, the same choice TestAppareil makes for a non-station
                    // device.
                    if (m_ReconnexionAppareil == true)
                        m_LabelNotification.Text = "Vous pouvez continuer les acquisitions";
                    else
                        m_LabelNotification.Text = "Vous pouvez commencer le TP";

                    //Active la validation
                    m_ConfigurationOK = true;
                    // Valider carries DialogResult.OK, so once it is enabled, clicking it closes
                    // the dialog with OK.
                    m_ButtonValider.Enabled = true;
                }
                else
                {
                    // A removed sensor lowers the count on the next event, so a dialog that was
                    // already validated can return to this state.
                    m_LabelNotification.Text = "Connecter les capteurs";

                    //Desactive la validation
                    m_ConfigurationOK = false;
                    // Disabling Valider again stops an OK close while ConfigurationOK is false;
                    // Annuler stays available and closes with Cancel.
                    m_ButtonValider.Enabled = false;
                }
            });
        }
        #endregion
        #endregion
        #region Methodes
        #region Générées par le designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only during an explicit Dispose and only when it exists; the
            // form's own controls are then released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PODlgConnexionTP));
            this.m_Label2 = new System.Windows.Forms.Label();
            this.m_ImageApprobation3 = new System.Windows.Forms.PictureBox();
            this.m_ImageApprobation2 = new System.Windows.Forms.PictureBox();
            this.m_ImageApprobation1 = new System.Windows.Forms.PictureBox();
            this.m_ImageApprobation0 = new System.Windows.Forms.PictureBox();
            this.m_ImageCapteur3 = new System.Windows.Forms.PictureBox();
            this.m_ImageCapteur2 = new System.Windows.Forms.PictureBox();
            this.m_ImageCapteur1 = new System.Windows.Forms.PictureBox();
            this.m_ImageCapteur0 = new System.Windows.Forms.PictureBox();
            this.m_LabelNotification = new System.Windows.Forms.Label();
            this.m_Label1 = new System.Windows.Forms.Label();
            this.m_ButtonAnnuler = new System.Windows.Forms.Button();
            this.m_ButtonValider = new System.Windows.Forms.Button();
            this.m_BtnConsole = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageApprobation3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageApprobation2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageApprobation1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageApprobation0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageCapteur3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageCapteur2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageCapteur1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageCapteur0)).BeginInit();
            this.SuspendLayout();
            // 
            // m_Label2
            // 
            this.m_Label2.AutoSize = true;
            this.m_Label2.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Label2.Location = new System.Drawing.Point(43, 28);
            this.m_Label2.Name = "m_Label2";
            this.m_Label2.Size = new System.Drawing.Size(426, 19);
            this.m_Label2.TabIndex = 27;
            this.m_Label2.Text = "demandés ci-dessous doivent être branchés sur les bonnes voies.";
            // 
            // m_ImageApprobation3
            // 
            this.m_ImageApprobation3.Image = global::Fensanix.Properties.Resources.Btn_Attente;
            this.m_ImageApprobation3.Location = new System.Drawing.Point(279, 158);
            this.m_ImageApprobation3.Name = "m_ImageApprobation3";
            this.m_ImageApprobation3.Size = new System.Drawing.Size(27, 25);
            this.m_ImageApprobation3.TabIndex = 26;
            this.m_ImageApprobation3.TabStop = false;
            this.m_ImageApprobation3.Visible = false;
            // 
            // m_ImageApprobation2
            // 
            this.m_ImageApprobation2.Image = global::Fensanix.Properties.Resources.Btn_Attente;
            this.m_ImageApprobation2.Location = new System.Drawing.Point(246, 158);
            this.m_ImageApprobation2.Name = "m_ImageApprobation2";
            this.m_ImageApprobation2.Size = new System.Drawing.Size(27, 25);
            this.m_ImageApprobation2.TabIndex = 25;
            this.m_ImageApprobation2.TabStop = false;
            this.m_ImageApprobation2.Visible = false;
            // 
            // m_ImageApprobation1
            // 
            this.m_ImageApprobation1.Image = global::Fensanix.Properties.Resources.Btn_Attente;
            this.m_ImageApprobation1.Location = new System.Drawing.Point(214, 158);
            this.m_ImageApprobation1.Name = "m_ImageApprobation1";
            this.m_ImageApprobation1.Size = new System.Drawing.Size(27, 25);
            this.m_ImageApprobation1.TabIndex = 24;
            this.m_ImageApprobation1.TabStop = false;
            this.m_ImageApprobation1.Visible = false;
            // 
            // m_ImageApprobation0
            // 
            this.m_ImageApprobation0.Image = global::Fensanix.Properties.Resources.Btn_Attente;
            this.m_ImageApprobation0.Location = new System.Drawing.Point(181, 158);
            this.m_ImageApprobation0.Name = "m_ImageApprobation0";
            this.m_ImageApprobation0.Size = new System.Drawing.Size(27, 25);
            this.m_ImageApprobation0.TabIndex = 23;
            this.m_ImageApprobation0.TabStop = false;
            this.m_ImageApprobation0.Visible = false;
            // 
            // m_ImageCapteur3
            // 
            this.m_ImageCapteur3.Location = new System.Drawing.Point(279, 109);
            this.m_ImageCapteur3.Name = "m_ImageCapteur3";
            this.m_ImageCapteur3.Size = new System.Drawing.Size(27, 43);
            this.m_ImageCapteur3.TabIndex = 22;
            this.m_ImageCapteur3.TabStop = false;
            this.m_ImageCapteur3.Visible = false;
            // 
            // m_ImageCapteur2
            // 
            this.m_ImageCapteur2.Location = new System.Drawing.Point(247, 109);
            this.m_ImageCapteur2.Name = "m_ImageCapteur2";
            this.m_ImageCapteur2.Size = new System.Drawing.Size(27, 43);
            this.m_ImageCapteur2.TabIndex = 21;
            this.m_ImageCapteur2.TabStop = false;
            this.m_ImageCapteur2.Visible = false;
            // 
            // m_ImageCapteur1
            // 
            this.m_ImageCapteur1.Location = new System.Drawing.Point(214, 109);
            this.m_ImageCapteur1.Name = "m_ImageCapteur1";
            this.m_ImageCapteur1.Size = new System.Drawing.Size(27, 43);
            this.m_ImageCapteur1.TabIndex = 20;
            this.m_ImageCapteur1.TabStop = false;
            this.m_ImageCapteur1.Visible = false;
            // 
            // m_ImageCapteur0
            // 
            this.m_ImageCapteur0.Location = new System.Drawing.Point(181, 109);
            this.m_ImageCapteur0.Name = "m_ImageCapteur0";
            this.m_ImageCapteur0.Size = new System.Drawing.Size(27, 43);
            this.m_ImageCapteur0.TabIndex = 19;
            this.m_ImageCapteur0.TabStop = false;
            this.m_ImageCapteur0.Visible = false;
            // 
            // m_LabelNotification
            // 
            this.m_LabelNotification.AutoSize = true;
            this.m_LabelNotification.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelNotification.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_LabelNotification.Location = new System.Drawing.Point(44, 237);
            this.m_LabelNotification.Name = "m_LabelNotification";
            this.m_LabelNotification.Size = new System.Drawing.Size(145, 16);
            this.m_LabelNotification.TabIndex = 18;
            this.m_LabelNotification.Text = "Connecter la station";
            // 
            // m_Label1
            // 
            this.m_Label1.AutoSize = true;
            this.m_Label1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Label1.Location = new System.Drawing.Point(10, 9);
            this.m_Label1.Name = "m_Label1";
            this.m_Label1.Size = new System.Drawing.Size(492, 19);
            this.m_Label1.TabIndex = 16;
            this.m_Label1.Text = "Pour pouvoir réaliser ce TP, une console doit être connectée et les capteurs";
            // 
            // m_ButtonAnnuler
            // 
            this.m_ButtonAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_ButtonAnnuler.Location = new System.Drawing.Point(254, 268);
            this.m_ButtonAnnuler.Name = "m_ButtonAnnuler";
            this.m_ButtonAnnuler.Size = new System.Drawing.Size(99, 40);
            this.m_ButtonAnnuler.TabIndex = 15;
            this.m_ButtonAnnuler.Text = "Annuler";
            this.m_ButtonAnnuler.UseVisualStyleBackColor = true;
            // 
            // m_ButtonValider
            // 
            this.m_ButtonValider.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ButtonValider.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ButtonValider.Location = new System.Drawing.Point(359, 268);
            this.m_ButtonValider.Name = "m_ButtonValider";
            this.m_ButtonValider.Size = new System.Drawing.Size(138, 40);
            this.m_ButtonValider.TabIndex = 14;
            this.m_ButtonValider.Text = "Valider";
            this.m_ButtonValider.UseVisualStyleBackColor = true;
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
            this.m_BtnConsole.Location = new System.Drawing.Point(342, 99);
            this.m_BtnConsole.Margin = new System.Windows.Forms.Padding(0);
            this.m_BtnConsole.Name = "m_BtnConsole";
            this.m_BtnConsole.Size = new System.Drawing.Size(85, 87);
            this.m_BtnConsole.TabIndex = 28;
            this.m_BtnConsole.UseVisualStyleBackColor = true;
            // 
            // PODlgConnexionTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 320);
            this.Controls.Add(this.m_BtnConsole);
            this.Controls.Add(this.m_Label2);
            this.Controls.Add(this.m_ImageApprobation3);
            this.Controls.Add(this.m_ImageApprobation2);
            this.Controls.Add(this.m_ImageApprobation1);
            this.Controls.Add(this.m_ImageApprobation0);
            this.Controls.Add(this.m_ImageCapteur3);
            this.Controls.Add(this.m_ImageCapteur2);
            this.Controls.Add(this.m_ImageCapteur1);
            this.Controls.Add(this.m_ImageCapteur0);
            this.Controls.Add(this.m_LabelNotification);
            this.Controls.Add(this.m_Label1);
            this.Controls.Add(this.m_ButtonAnnuler);
            this.Controls.Add(this.m_ButtonValider);
            this.Name = "PODlgConnexionTP";
            this.Text = "Connexion des capteurs";
            this.Load += new System.EventHandler(this.EventLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageApprobation3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageApprobation2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageApprobation1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageApprobation0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageCapteur3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageCapteur2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageCapteur1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImageCapteur0)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
