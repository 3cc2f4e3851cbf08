namespace RALBEREN
{
  using BraveRen;
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Vu-mètre d'un contôleur.
  /// </summary>
  public class WOVueMetreView : Form
  {
    private System.ComponentModel.IContainer components;

    private WOVueMetreCtrl m_VueMetreCtrl;

    /// <summary>
    /// A palette shared by every window and built by the first constructor.
    /// </summary>
    private static List<Color> m_ListeCouleur;

    private WOEntreeCapteur m_Entree;

    private bool m_IsOK = false;


    /// <summary>
    /// Constructeur du vu-mètre
    /// </summary>
    /// <param name="_entree">Singnal dont la valeur sera affiché dans le vu-mètre.</param>
    /// <exception cref="System.ArgumentNullException">L'entrée pour le vu-mètre est null.</exception>
    /// <exception cref="InvalidOperationException">Une erreur a eu lieu lors de l'enregistrement du vue-mètre dans le gestionnaire d'appareil.</exception>
    public WOVueMetreView (WOEntreeCapteur _entree)
    {
      if (_entree == null)
        throw (new ArgumentNullException ());

      if (m_ListeCouleur == null) {
        m_ListeCouleur = new List<Color> ();

        m_ListeCouleur.Add (Color.DarkBlue);
        m_ListeCouleur.Add (Color.Brown);
        m_ListeCouleur.Add (Color.DarkCyan);
        m_ListeCouleur.Add (Color.Chocolate);
        m_ListeCouleur.Add (Color.DarkGreen);
        m_ListeCouleur.Add (Color.Purple);
        m_ListeCouleur.Add (Color.DarkOrange);
        m_ListeCouleur.Add (Color.DarkRed);
        m_ListeCouleur.Add (Color.DarkViolet);
        m_ListeCouleur.Add (Color.SteelBlue);
        m_ListeCouleur.Add (Color.DarkSalmon);
        m_ListeCouleur.Add (Color.Tomato);
        m_ListeCouleur.Add (Color.Violet);
      }

      m_Entree = _entree;
      InitializeComponent ();
      m_VueMetreCtrl.Unite = _entree.Grandeur.SymboleUnite;
      // Order matters here. The bounds are set before the reading because the Valeur setter
      // rejects values outside them, and an out-of-range reading throws
      // ArgumentOutOfRangeException from this constructor. PrecisionValeur is set afterwards, so
      // the first reading is rounded to the 1 digit set in InitializeComponent.
      m_VueMetreCtrl.ValeurBasse = _entree.Grandeur.RetourneValeur(_entree.ValeurBasse);
      m_VueMetreCtrl.ValeurHaute = _entree.Grandeur.RetourneValeur(_entree.ValeurHaute);
      m_VueMetreCtrl.Valeur = _entree.Grandeur.RetourneValeur(_entree.Lecture);
      m_VueMetreCtrl.PrecisionValeur = _entree.Grandeur.Precision;
      Text = _entree.DenominationEntree + " sur " + _entree.Capteur.NomConnexion;
      // The form's MinimumSize of 260 x 200 takes precedence over these values.
      Width = 140;
      Height = 200;
      // Called directly so the height rule and the control size apply before the form is shown.
      // The null event argument is never read.
      EventResize (this, null);
      // There are thirteen colours, so NumeroEntree 13 and above falls back to black.
      if (m_Entree.NumeroEntree >= m_ListeCouleur.Count) {
        m_VueMetreCtrl.Couleur = Color.Black;
      }
      else {
        m_VueMetreCtrl.Couleur = m_ListeCouleur [m_Entree.NumeroEntree];
      }

      // A failed registration is only recorded in IsOK, and the constructor carries on. Every
      // update goes through SetValeurVueMetre, with its bounds check and thread marshalling.
      m_IsOK = WOGestionnaireAppareil.Instance.AjouteVueMetre(_entree, new WOGestionnaireAppareil.DelegueVueMetreAffichage (m_VueMetreCtrl.SetValeurVueMetre));
    }


    /// <summary>
    /// Libère les ressources utilisées.
    /// </summary>
    /// <param name="disposing">Vrai si les ressources managées doivent être supprimées.</param>
    protected override void Dispose (bool disposing)
    {
      if (disposing && components != null) {
        components.Dispose ();
      }
      base.Dispose (disposing);
    }


    /// <summary>
    /// Initialise les contrôles de la fenêtre du vu-mètre.
    /// </summary>
    private void InitializeComponent ()
    {
      m_VueMetreCtrl = new WOVueMetreCtrl ();
      SuspendLayout ();

      // m_VueMetreCtrl
      m_VueMetreCtrl.Couleur = Color.Black;
      m_VueMetreCtrl.Location = new Point (1, 0);
      m_VueMetreCtrl.MinimumSize = new Size (100, 100);
      m_VueMetreCtrl.Name = "m_VueMetreCtrl";
      m_VueMetreCtrl.PrecisionValeur = 1;
      m_VueMetreCtrl.Size = new Size (251, 177);
      m_VueMetreCtrl.TabIndex = 0;
      m_VueMetreCtrl.Unite = "";
      m_VueMetreCtrl.Valeur = 0;
      m_VueMetreCtrl.ValeurBasse = 0;
      m_VueMetreCtrl.ValeurHaute = 100;

      // WOVueMetreView
      AutoScaleDimensions = new SizeF (6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size (252, 176);
      Controls.Add (m_VueMetreCtrl);
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
      MinimumSize = new Size (260, 200);
      Name = "WOVueMetreView";
      ShowInTaskbar = false;
      Text = "Vumètre";
      TopMost = true;
      FormClosing += new FormClosingEventHandler (WOVueMetreView_FormClosing);
      Resize += new EventHandler (EventResize);
      ResumeLayout (false);
    }


    /// <summary>
    /// Evenement appelé lorsque le vu-mètre change de taille afin que les dimensions soit toujours identiques.
    /// </summary>
    /// <param name="_sender">L'objet ayant généré l'erreur.</param>
    /// <param name="_e">Les informations sur l'événement associé.</param>
    private void EventResize (object _sender, System.EventArgs _e)
    {
      Control ctrl = _sender as Control;
      // The height is set to three quarters of the width, within MinimumSize: a width of 300 gives
      // 225. Setting Height raises Resize again.
      double ratio = ctrl.Height / ctrl.Width;
      if (ratio != 0.75) {
        ctrl.Height = Convert.ToInt32 (ctrl.Width * 0.75);
      }

      // The control follows the client area, and its own SizeChanged handler recomputes the dial
      // geometry and font size.
      m_VueMetreCtrl.Size = ClientSize;
      m_VueMetreCtrl.Invalidate ();
    }



    /// <summary>
    /// Evenement appelé lorsque l'utilisateur ferme le vu-mètre. On supprime alors la VueMetreView des clients du VueMetreThread.
    /// </summary>
    /// <param name="_sender">L'objet VueMetreView à supprimé de la liste.</param>
    /// <param name="_e">Informations sur l'événement associé.</param>
    private void WOVueMetreView_FormClosing(object _sender, FormClosingEventArgs _e)
    {
      // Uses the same entry that was passed to AjouteVueMetre, and runs whether or not
      // registration succeeded.
      WOGestionnaireAppareil.Instance.RetireVueMetre(m_Entree);
    }



    /// <summary>
    /// Le contrôle pour afficher la valeur du signal.
    /// </summary>
    public WOVueMetreCtrl VueMetre
    {
      get {
        return m_VueMetreCtrl;
      }
    }


    /// <summary>
    /// L'entrée correspondant au vu-mètre.
    /// </summary>
    public WOEntreeCapteur Entree
    {
      get {
        return m_Entree;
      }
    }


    /// <summary>
    /// Vrai si la créationd et enregistrement du vu-mètre envers le gestionnaire s'est passé correctement.
    /// </summary>
    public bool IsOK
    {
      get {
        return m_IsOK;
      }
    }
  }
}
