/*
 * Windows Forms control that shows one sensor inside a device control: a button carrying the
 * active input's image, an optional vu-meter button, a progress bar and a read-only box with the
 * latest reading. SetCapteur, reached through the Capteur property, rebuilds three dictionaries
 * keyed by input name (parameters, external menu items, context menu items) and then activates the
 * first input. Inputs raise AfficheFond, and EventEntreeAfficheMesure refreshes the text and bar
 * for the active input only, marshalling onto the UI thread. Dragging the element button far
 * enough starts a copy drag of a "Controle;Entree;<name>" string. POTSMenuItemEntreeCapteur is a
 * menu item that carries the input it acts on.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using System.Windows.Forms.VisualStyles;
using DaltaTec;
using BraveRen;
using POParametres;
using RALBEREN;

namespace POIHMBaseAppareil
{
        /// <summary>
        /// Composant représentant un capteur.
        /// </summary>
        /// <remarks>
        /// Fonctionnalités:
        /// - Affichage d'une boîte à outils d'entrées (liées au capteur).
        /// - Mise à jour de la valeur mesurée par le capteur, sur le moniteur associé.
        /// </remarks>
        public partial class POCapteurControl : POElementControl
        {
                #region Attributs

                /// <summary>Capteur associé au composant.</summary>
                protected BraveRenCapteur m_Capteur;
                /// <summary>
                /// Replaced by a new instance on every SetCapteur call, built from the sensor or
                /// empty when the sensor is null.
                /// </summary>
                private POParametres.POCapteurParametres m_Parametres = new POCapteurParametres();
                /// <summary>
                /// One parameter set per input of the current sensor, keyed by NomEntree; cleared
                /// and refilled by SetCapteur.
                /// </summary>
                private Dictionary<string, POEntreeParametres> m_DicoParametresEntrees = new Dictionary<string, POEntreeParametres>();

                /// <summary>
                /// Menu items handed to other controls through GetMenuItemEntree, one list per
                /// input name.
                /// </summary>
                protected Dictionary<string, List<POTSMenuItemEntreeCapteur>> m_DicoItemsMenuEntrees = new Dictionary<string,List<POTSMenuItemEntreeCapteur>>();
                /// <summary>
                /// A second, separate set of items for this control's own context menu. A
                /// ToolStripItem can sit in only one ToolStrip at a time, so sharing instances with
                /// m_DicoItemsMenuEntrees would take items away from one menu when the other is
                /// built.
                /// </summary>
                protected Dictionary<string, List<POTSMenuItemEntreeCapteur>> m_DicoItemsMenuContext = new Dictionary<string,List<POTSMenuItemEntreeCapteur>>();
                /// <summary>
                /// Distance the mouse has travelled with the left button down, summed over
                /// MouseMove events; a drag starts once it passes 40.
                /// </summary>
                protected int m_DeltaMouse = 0;
                /// <summary>
                /// Last mouse position seen by EventBtnCapteurMouseMove, in m_BtnElement client
                /// coordinates; reset to 0 when a drag ends.
                /// </summary>
                protected int m_XMouse = 0;
                protected int m_YMouse = 0;
                /// <summary>
                /// Input shown by the bar, text box and button image; null until SetCapteur finds
                /// at least one input.
                /// </summary>
                protected WOEntreeCapteur m_EntreeActive = null;

                #endregion

                #region Accesseurs

                /// <summary>
                /// Accesseur en lecture-écriture du capteur associé au composant.
                /// </summary>
                public BraveRenCapteur Capteur
                {
                        get { return m_Capteur; }
                        // Every assignment rebuilds all per-input state, even when the same sensor
                        // is assigned again.
                        set { SetCapteur(value); }
                }

                /// <summary>
                /// Accesseur en lecture des paramètres de l'objet.
                /// </summary>
                public POCapteurParametres Parametres
                {
                        // Callers holding an earlier reference keep the old object after the
                        // sensor changes, because SetCapteur swaps in a new one.
                        get { return m_Parametres; }
                }

                #endregion

                #region Méthodes Publiques

                /// <summary>
                /// Initialise une nouvelle instance de la classe 
                /// <see cref="POCapteurControl"/> avec un parent donnée.
                /// </summary>
                public POCapteurControl(POAppareilControl _appareil)
                        : base(_appareil)
                {
                        InitializeComponent();
                        // Resets the drag distance once the drag ends, so the next drag has to
                        // accumulate 40 pixels again.
                        QueryContinueDrag += new QueryContinueDragEventHandler(EventQueryContinueDrag);
                        // A missing setting gives null, which Convert.ToBoolean turns into false
                        // and so disables the tooltip; a value that is not "true" or "false"
                        // throws FormatException.
                        m_ToolTipBtnElement.Active = Convert.ToBoolean(ConfigurationManager.AppSettings.Get("SET_AffichageToolTip"));
                        m_ToolTipBtnVuMetre.Active = m_ToolTipBtnElement.Active;
                        m_ToolTipBtnVuMetre.SetToolTip(m_BtnVueMetre, "Affichage d'un vu-mètre");
                        m_ToolTipBtnElement.SetToolTip(m_BtnElement, "Glisser pour affecter.\nCliquer pour le réglage du capteur (calage, étalonnage)");        
                }

                private void EventQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
                {
                    // MouseButtons == 0 means every button has been released, which is how the end
                    // of the drag is detected here.
                    if (Control.MouseButtons == 0)
                    {
                       m_DeltaMouse = 0;
                       m_XMouse = 0;
                       m_YMouse = 0;
                    }
                }

                /// <summary>
                /// Initialise une nouvelle instance de la classe 
                /// <see cref="POCapteurControl"/> avec un conteneur donné.
                /// </summary>
                /// <param name="container">Conteneur pour le composant</param>
                /// <remarks>
                /// Utiliser un conteneur permet de récupérer via {@link #Container} le conteneur du composant
                /// et d'utiliser les fonctionnalités associées notamment la sérialisation.
                /// </remarks>
                public POCapteurControl(IContainer container)
                        : base(container)
                {
                        // Registering with the container lets it dispose this control along with
                        // its other components.
                        container.Add(this);
                        InitializeComponent();
                        this.m_ToolTipBtnVuMetre.SetToolTip(this.m_BtnVueMetre, "Affichage d'un vu-mètre");
                        this.m_ToolTipBtnElement.SetToolTip(this.m_BtnElement, "Glisser pour affecter.\nCliquer pour le réglage du capteur (calage, étalonnage)");
                }

                /// <summary>
                /// Subscribes every input of a sensor assigned before the control loaded;
                /// SetCapteur subscribes inputs itself only once m_Loaded is set, so each input is
                /// hooked by exactly one of the two paths.
                /// </summary>
                private void EventLoad(object _sender, EventArgs _args)
                {
                        if (m_Capteur == null)
                                return;
                        if (m_Capteur.Entrees == null)
                                return;
                        for (int i = 0; i < m_Capteur.Entrees.Length; i++)
                        {
                                WOEntreeCapteur wOEntreeCapteur = m_Capteur.Entrees[i];
                                wOEntreeCapteur.AfficheFond += new WOEntreeCapteur.DelegueAfficheHandler(EventEntreeAfficheMesure);
                        }

                }
                /// <summary>
                /// The entries and the active input of a previous sensor are dropped first. With a
                /// null sensor all child controls are hidden and the parameters are reset.
                /// Otherwise one entry is built per input, keyed by NomEntree, and the first input
                /// becomes active.
                /// </summary>
                public virtual void SetCapteur(BraveRenCapteur _capteur)
                {
                        // State is cleared before the null check, so a null sensor leaves no stale
                        // entries or active input behind.
                        m_Capteur = _capteur;
                        m_DicoParametresEntrees.Clear();
                        m_DicoItemsMenuEntrees.Clear();
                        m_DicoItemsMenuContext.Clear();
                        m_EntreeActive = null;
                        if (_capteur == null)
                        {
                                this.m_BtnElement.Visible = false;
                                this.m_BtnVueMetre.Visible = false;
                                this.m_ProgressBar.Visible = false;
                                this.m_TextBoxValueCapteur.Visible = false;
                                m_Parametres = new POCapteurParametres();
                        }
                        else
                        {
                                this.m_BtnElement.Visible = true;
                                this.m_BtnVueMetre.Visible = true;
                                this.m_ProgressBar.Visible = true;
                                this.m_TextBoxValueCapteur.Visible = true;
                                m_Parametres = new POCapteurParametres(_capteur);
                                // With no inputs the method returns here, so m_EntreeActive stays
                                // null and the tooltip keeps its previous text.
                                if (_capteur.Entrees.Length == 0)
                                        return;
                                for (int i = 0; i < _capteur.Entrees.Length; i++)
                                {
                                        POEntreeParametres parametres = new POEntreeParametres(_capteur.Entrees[i]);
                                        // Images come from the parent device control; the
                                        // control-side image later becomes m_BtnElement's
                                        // background in SetEntreeActive.
                                        parametres.ImageCapteurControl = m_AppareilControl.GetImageCapteur( _capteur.Entrees[i]);
                                        parametres.ImageCible = m_AppareilControl.GetImageCible(_capteur.Entrees[i]);

                                        // Dictionary.Add throws if two inputs of the sensor
                                        // share a name.
                                        m_DicoParametresEntrees.Add(_capteur.Entrees[i].NomEntree, parametres);

                                        // After Load has fired, EventLoad will not run again, so
                                        // inputs of a sensor assigned later must be subscribed
                                        // here.
                                        if (m_Loaded)
                                        {
                                            WOEntreeCapteur entree = _capteur.Entrees[i];
                                            entree.AfficheFond += new WOEntreeCapteur.DelegueAfficheHandler(EventEntreeAfficheMesure);
                                        }
                                        // Both lists must exist before SetEntreeMenuItems, which
                                        // indexes the dictionaries by the input name without
                                        // checking.
                                        m_DicoItemsMenuEntrees.Add(_capteur.Entrees[i].NomEntree, new List<POTSMenuItemEntreeCapteur>());
                                        m_DicoItemsMenuContext.Add(_capteur.Entrees[i].NomEntree, new List<POTSMenuItemEntreeCapteur>());
                                        SetEntreeMenuItems(_capteur.Entrees[i]);
                                }
                                // Runs after the loop, so SetEntreeActive finds the first input in
                                // m_DicoParametresEntrees and its context items ready.
                                SetEntreeActive(_capteur.Entrees[0]);
                                // SetEntreeActive already sets this tooltip; this call repeats it
                                // with the same text.
                                this.m_ToolTipBtnElement.SetToolTip(this.m_BtnElement, GetMessageToolTipCapteur(_capteur.Entrees[0]));
                        }
                }

             /// <summary>
             /// Makes an input the displayed one. It throws on null, does nothing if the input is
             /// already active, and ignores an input whose name is not in m_DicoParametresEntrees.
             /// </summary>
             protected virtual void SetEntreeActive(WOEntreeCapteur _entree)
                {
                        if (_entree == null)
                                throw new ArgumentNullException();
                        if (_entree == m_EntreeActive)
                                return;
                        if (!m_DicoParametresEntrees.ContainsKey(_entree.NomEntree))
                                return;
                        m_EntreeActive = _entree;
                        // Thermocouple inputs never show the bar or text box; the vu-meter button
                        // keeps whatever visibility it had.
                        if (m_EntreeActive.TypeEntree == WOEntreeCapteur.E_TypeEntree.Thermocouple)
                        {
                                this.m_ProgressBar.Visible = false;
                                this.m_TextBoxValueCapteur.Visible = false;
                        }
                        else
                        {
                                this.m_BtnVueMetre.Visible = _entree.VuMetrePossible;
                                this.m_ProgressBar.Visible = _entree.AcquisitionFondPossible;
                                this.m_TextBoxValueCapteur.Visible = _entree.AcquisitionFondPossible;
                        }
                        this.m_BtnElement.BackgroundImage = m_DicoParametresEntrees[_entree.NomEntree].ImageCapteurControl;
                        // A fresh ContextMenuStrip is built on each switch, filled with the
                        // context items prepared for this input by SetEntreeMenuItems.
                        this.m_BtnElement.ContextMenuStrip = new ContextMenuStrip();
                        this.m_BtnElement.ContextMenuStrip.Items.AddRange(m_DicoItemsMenuContext[_entree.NomEntree].ToArray());
                        this.m_ToolTipBtnElement.SetToolTip(this.m_BtnElement, GetMessageToolTipCapteur(_entree));
                }

               /// <summary>
               /// Builds "&lt;TypeMesure&gt; &lt;range&gt; &lt;unit&gt; sur &lt;NomConnexion&gt;"
               /// followed by the drag/click hints. The range comes from ValeurBasse and
               /// ValeurHaute converted through the input's Grandeur.
               /// </summary>
               private String GetMessageToolTipCapteur(WOEntreeCapteur _Entree)
                {
                        String message = "";
                        message = message + _Entree.Capteur.TypeMesure + " ";
                        double valeurMin = _Entree.Grandeur.RetourneValeur(_Entree.ValeurBasse);
                        double valeurMax = _Entree.Grandeur.RetourneValeur(_Entree.ValeurHaute);
                        String valeurs = "";
                        // A symmetric range is written once with a sign prefix: min -5 and max 5
                        // give "+/- 5 ".
                        if (Math.Abs(valeurMin) == Math.Abs(valeurMax) && valeurMin < 0)
                        {
                            valeurs = "+/- ";
                            // Whole numbers are printed through an int cast so no decimals appear;
                            // other values use double.ToString in the current culture, for example
                            // "2,5" under a French culture.
                            if (valeurMax == Math.Floor(valeurMax))
                                valeurs = valeurs + ((int)valeurMax).ToString() + " ";
                            else
                                valeurs = valeurs + valeurMax.ToString() + " ";
                        }
                        else
                        {

                            // Asymmetric range, for example min 0 and max 2.5 gives "0/2.5 ".
                            if (valeurMin == Math.Floor(valeurMin))
                                valeurs = valeurs + ((int)valeurMin).ToString() + "/";
                            else
                                valeurs = valeurs + valeurMin.ToString() + "/";

                            if (valeurMax == Math.Floor(valeurMax))
                                valeurs = valeurs + ((int)valeurMax).ToString() + " ";
                            else
                                valeurs = valeurs + valeurMax.ToString() + " ";
                        }
                        message = message + valeurs;
                        message = message + _Entree.Grandeur.SymboleUnite;
                        message = message + " sur ";
                        message = message + _Entree.Capteur.NomConnexion;
                        message = message + "\nGlisser pour affecter\nCliquer pour le réglage du capteur (calage, étalonnage)";                        
                        return message;
                }


                /// <summary>
                /// Accesseur en lecture des paramètres d'une entrée
                /// </summary>
                /// <param name="_nomEntree">Identifiant de l'entrée pour laquelle le paramétrage est lu</param>
                /// <returns>Le paramétrage de l'entree</returns>
                public POEntreeParametres GetParametresEntrees(string _nomEntree)
                {
                    // Returns null for an unknown name instead of throwing.
                    if (m_DicoParametresEntrees.ContainsKey(_nomEntree))
                    {
                        POEntreeParametres parametres = m_DicoParametresEntrees[_nomEntree];
                        // For a modifiable input, the modified flag and the modified low and high
                        // values are copied into the stored parameters first, so the caller sees
                        // the input's current adjustments.
                        if (parametres.Entree is WOEntreeCapteurModifiable)
                        {
                           WOEntreeCapteurModifiable entreeModif = parametres.Entree as WOEntreeCapteurModifiable;
                           parametres.EntreeModifiee = entreeModif.EntreeModifie;
                           parametres.ValeurBasseTension = entreeModif.ValeurBasseModifie;
                           parametres.ValeurHauteTension = entreeModif.ValeurHauteModifie;
                        }
                        // Returns the stored instance itself, so changes made by the caller are
                        // kept in the dictionary.
                        return parametres;
                    }
                    else
                        return null;
                }

                /// <summary>
                /// Accesseur en lecture de la liste des menuItem du menu d'une entrée.
                /// </summary>
                /// <param name="_nomEntree">Nom de l'entrée pour laquelle on veut le MenuButton.</param>
                /// <returns>Le MenuButton associé à l'entrée.</returns>
                public List<POTSMenuItemEntreeCapteur> GetMenuItemEntree(string _nomEntree)
                {
                    // Returns the live list, not a copy; null when the name has no entry.
                    if (m_DicoItemsMenuEntrees.ContainsKey(_nomEntree))
                        return m_DicoItemsMenuEntrees[_nomEntree];
                    else
                        return null;
                }

             /// <summary>
             /// AfficheFond handler. Events from inputs other than the active one are ignored,
             /// since the bar and text box show only the active input.
             /// </summary>
             protected virtual void EventEntreeAfficheMesure(WOEntreeCapteur _entree)
                {
                        if (_entree != m_EntreeActive)
                                return;
                        POAction action = delegate
                        {
                            m_TextBoxValueCapteur.Text = _entree.Grandeur.RetourneValeurUniteString(_entree.Lecture);
                        };
                        // InvokeIfNeeded runs the action on the control's UI thread when the event
                        // comes from another thread.
                        m_TextBoxValueCapteur.InvokeIfNeeded(action); 

                        POAction action2 = delegate
                        {
                            // Percentage of the reading within [ValeurBasse, ValeurHaute]: low 0,
                            // high 12 and reading 3 give 100*3/12 = 25. Math.Abs makes the result
                            // non-negative before the clamp.
                            int newValue = (int)Math.Abs((100 * (_entree.Lecture - _entree.ValeurBasse) / (_entree.ValeurHaute - _entree.ValeurBasse)));
                            // The designer leaves the bar at its default 0–100 range, so a reading
                            // of 15 on the same scale (125) is clamped to 100.
                            newValue = Math.Max(m_ProgressBar.Minimum, Math.Min(m_ProgressBar.Maximum, newValue));
                            // Assigning only on change avoids redrawing the bar on every identical
                            // reading.
                            if (m_ProgressBar.Value != newValue)
                                m_ProgressBar.Value = newValue;
                        };
                        this.m_ProgressBar.InvokeIfNeeded(action2); 
                }
                private void EventVueMetreClick(object _sender, EventArgs _e)
                {
                        if (m_EntreeActive == null)
                                return;
                        // The vu-meter window is shown modeless and only when its IsOK reports
                        // that it could be opened.
                        WOVueMetreView frmvueMetre = new WOVueMetreView(m_EntreeActive);
                        if (frmvueMetre.IsOK)
                            frmvueMetre.Show();
                }

                /// <summary>
                /// Starts a drag only after real movement, not on a click. Each axis step is taken
                /// as an absolute value, and steps over 20 pixels count as 0, which discards the
                /// first jump after the position is reset to 0. Example: moves of 5 px in x and 5
                /// px in y add 10 per event; the total reaches 40 after four events and goes past
                /// it on the fifth, where the drag starts.
                /// </summary>
                private void EventBtnCapteurMouseMove(object _sender, System.Windows.Forms.MouseEventArgs _e)
                {
                        if (_e.Button == MouseButtons.Left)
                        {
                                int delta = _e.X - m_XMouse;
                                delta = delta > 0 ? delta : -delta;
                                if (delta > 20)
                                        delta = 0;
                                int delta2 = _e.Y - m_YMouse;
                                delta2 = delta2 > 0 ? delta2 : -delta2;
                                if (delta2 > 20)
                                        delta2 = 0;
                                m_DeltaMouse += delta + delta2;
                                m_XMouse = _e.X;
                                m_YMouse = _e.Y;
                                
                                if (m_DeltaMouse > 40)
                                {
                                        // DoDragDrop does not return until the drop finishes; the
                                        // distance is reset by EventQueryContinueDrag once the
                                        // buttons are released.
                                        this.DoDragDrop(GetNomEntreeDragDrop(), DragDropEffects.Copy);
                                }
                        }
                }

              /// <summary>
              /// Drag payload naming the active input, for example "Controle;Entree;E1" for an
              /// input named E1; virtual so derived controls can change the format.
              /// </summary>
              protected virtual String GetNomEntreeDragDrop()
                {
                        return "Controle;Entree;" + m_EntreeActive.NomEntree;
                }

                protected virtual void EventBtnCapteurClick(object _sender, EventArgs _e)
                {
                    // Only analog inputs open the modal calibration dialog on click.
                    if (m_EntreeActive.TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
                    {
                        WOCalerA formCaler = new WOCalerA(m_EntreeActive);
                        formCaler.ShowDialog();
                    }
                }


                /// <summary>
                /// Context menu opening handler: cancels when no input is active or when the sensor
                /// is a tachymeter.
                /// </summary>
                protected virtual void EventMenuCapteurOpening(object _sender, CancelEventArgs _e)
                {
                        if (m_EntreeActive == null)
                        {
                                _e.Cancel = true;
                                return;
                        }
                        if (m_EntreeActive.Capteur.TypeCapteur == BraveRenCapteur.E_TypeCapteur.Tachymetre)
                                _e.Cancel = true;
                }

                protected virtual void EventTSMCalerZeroClick(object _sender, EventArgs _e)
                {
                }

                protected virtual void EventTSMCalerAClick(object _sender, EventArgs _e)
                {
                        WOCalerA calerACapteur = new WOCalerA(m_EntreeActive);
                        calerACapteur.ShowDialog();
                }

                protected virtual void EventTSMVueMetreClick(object _sender, EventArgs _e)
                {
                        WOVueMetreView frmVueMetre = new WOVueMetreView(m_EntreeActive);
                        if (frmVueMetre.IsOK)                        
                          frmVueMetre.Show();
                }
                protected virtual void EventTSMEtalonnerClick(object _sender, EventArgs _e)
                {
                        POTSMenuItemEntreeCapteur tsmEtalonnerTSM = _sender as POTSMenuItemEntreeCapteur;
                        if (tsmEtalonnerTSM.Entree.Capteur.TypeCapteur == BraveRenCapteur.E_TypeCapteur.Chimique)
                        {
                        }
                }


                /// <summary>
                /// Fills both lists for the input with separate but identical items. Analog inputs
                /// get Vu-mètre (when VuMetrePossible), "Caler à ..." and Etalonner; other inputs
                /// get only Vu-mètre when possible. Both lists for the name must already exist.
                /// </summary>
                protected virtual void SetEntreeMenuItems(WOEntreeCapteur _entree)
                {
                        if (_entree.TypeEntree == WOEntreeCapteur.E_TypeEntree.Analogique)
                        {
                                if (_entree.VuMetrePossible )
                                {
                                        m_DicoItemsMenuEntrees[_entree.NomEntree].Add(new POTSMenuItemEntreeCapteur("Vu-mètre", _entree, new EventHandler(EventTSMVueMetreClick)));
                        		m_DicoItemsMenuContext[_entree.NomEntree].Add(new POTSMenuItemEntreeCapteur("Vu-mètre", _entree, new EventHandler(EventTSMVueMetreClick)));}
                                m_DicoItemsMenuEntrees[_entree.NomEntree].Add(new POTSMenuItemEntreeCapteur("Caler à ...", _entree, new EventHandler(EventTSMCalerAClick)));
                                m_DicoItemsMenuEntrees[_entree.NomEntree].Add(new POTSMenuItemEntreeCapteur("Etalonner", _entree, new EventHandler(EventTSMEtalonnerClick)));
                        	m_DicoItemsMenuContext[_entree.NomEntree].Add(new POTSMenuItemEntreeCapteur("Caler à ...", _entree, new EventHandler(EventTSMCalerAClick)));
                        	m_DicoItemsMenuContext[_entree.NomEntree].Add(new POTSMenuItemEntreeCapteur("Etalonner", _entree, new EventHandler(EventTSMEtalonnerClick)));
			}
                        else
                        {
                                if (_entree.VuMetrePossible)
                                {
                                   m_DicoItemsMenuEntrees[_entree.NomEntree].Add(new POTSMenuItemEntreeCapteur("Vu-mètre", _entree, new EventHandler(EventTSMVueMetreClick)));
                        	   m_DicoItemsMenuContext[_entree.NomEntree].Add(new POTSMenuItemEntreeCapteur("Vu-mètre", _entree, new EventHandler(EventTSMVueMetreClick)));
                        	}
                        }
                }

                /// <summary>
                /// Stores the new unit in the input's parameters and copies the input's current
                /// bounds. It throws KeyNotFoundException if the input's name is not in
                /// m_DicoParametresEntrees.
                /// </summary>
                protected virtual void ChangeEntreeUnite(WOEntreeCapteur _entree, BraveRenGrandeur _ancienneGrandeur, BraveRenGrandeur _nouvelleGrandeur)
                {
                    if (_entree == null)
                        throw new ArgumentNullException();
                    m_DicoParametresEntrees[_entree.NomEntree].Grandeur = _nouvelleGrandeur;
                    m_DicoParametresEntrees[_entree.NomEntree].ValeurBasse = _entree.ValeurBasse;
                    m_DicoParametresEntrees[_entree.NomEntree].ValeurHaute = _entree.ValeurHaute;
                }
                #endregion

                #region Evenements

                /// <summary>
                /// Modifie la visibilité des barres de progression associées au capteur. 
                /// </summary>
                /// <param name="_sender">Emetteur de l'évènement (le POCapteurControl).</param>
                /// <param name="_args"><see cref="EventArgs"/> associé à l'évènement.</param>
                private void EventVisibleChanged(object _sender, EventArgs _args)
                {
                        // Without a sensor the children were already hidden by SetCapteur, so
                        // there is nothing to update.
                        if (m_Capteur == null)
                                return;
                        if (this.Visible == true)
                        {
                                m_BtnElement.Visible = true;
                                // On showing, the child controls follow the active input's
                                // capabilities, as in SetEntreeActive.
                                m_BtnVueMetre.Visible = m_EntreeActive.VuMetrePossible;
                                m_PictureLiaison.Visible = true;
                                m_ProgressBar.Visible = m_EntreeActive.AcquisitionFondPossible;
                                m_TextBoxValueCapteur.Visible = m_EntreeActive.AcquisitionFondPossible;
                                
                        }
                        else
                        {
                                m_BtnElement.Visible = false;
                                m_BtnVueMetre.Visible = false;
                                m_PictureLiaison.Visible = false;
                                m_ProgressBar.Visible = false; 
                        }

                }



                #endregion
        }

        /// <summary>
        /// Classe des menuItems pour les entrée.
        /// </summary>
        /// <remarks>
        /// La classe est une spécialisation de ToolStripMenuItem
        /// qui rajoute un champ permettant d'affecter une entree à un menuItem 
        /// </remarks>
        public class POTSMenuItemEntreeCapteur : ToolStripMenuItem
        {
    #region Attributs
    
                /// <summary>
                /// Entrée associée au menu.
                /// </summary>
                private WOEntreeCapteur m_entree;

                #endregion

                #region Accesseurs

                /// <summary>
                /// Accesseur en lecture-écriture de l'entree associée au menu
                /// </summary>
                public WOEntreeCapteur Entree
		{
			get { return m_entree; }
			set { m_entree = value; }
		}

                #endregion

                #region Méthodes

                /// <summary>
                /// Initialise une nouvelle instance de la classe 
                /// <see cref="POTSMenuItemEntreeCapteur"/>
                /// </summary>
                /// <param name="_texte">Texte du bouton.</param>
                /// <param name="_entree">Entree liée au menu.</param>
                /// <param name="_eventOnClick">Evenement associé au clic.</param>
                public POTSMenuItemEntreeCapteur(string _texte, WOEntreeCapteur _entree, EventHandler _eventOnClick)
                        : base(_texte, null, _eventOnClick)
                {
                        // The base call passes a null image and wires _eventOnClick to Click;
                        // handlers such as EventTSMEtalonnerClick read Entree back through the
                        // sender.
                        m_entree = _entree;
                }

                /// <summary>
                /// Initialise une nouvelle instance de la classe 
                /// <see cref="POTSMenuItemEntreeCapteur"/> avec des sous-menus.
                /// </summary>
                public POTSMenuItemEntreeCapteur(string _texte, WOEntreeCapteur _entree, params POTSMenuItemEntreeCapteur[] _items)
                        : base(_texte, null, _items)
                {
                        // The sub-items become this item's drop-down items through the base
                        // constructor.
                        m_entree = _entree;
                }
       
                #endregion
        }
}
