namespace RALBEREN
{
  using BraveRen;
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Afficie une grandeur physique sous la forme d'un vumètre ou d'un affichage numérique. 
  /// </summary>
  public class WOVueMetreCtrl : UserControl
  {
    /// <summary>
    /// Les styles d'affichages possibles pour la grandeur physique.
    /// </summary>
    public enum E_StyleAffichage {Analogique, Numerique};

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Bouton permettant de basculer entre l'affichage analogique et numérique.
    /// </summary>
    protected Button m_BtnVueMetre;

    /// <summary>
    /// Bouton permettant d'afficher l'interface de réglage du vu-mètre.
    /// </summary>
    protected Button m_BtnReglage;

    /// <summary>
    /// Shared lookup tables. Index i holds the cosine and sine of i/100 radians, so indexes 0..314
    /// cover the half turn from 0 to 3.14 rad. Every angle index used for drawing must stay within
    /// 0..314.
    /// </summary>
    private static double[] m_TableauCosinus;
    private static double[] m_TableauSinus;

    private E_StyleAffichage m_StyleAffichage = E_StyleAffichage.Analogique;

    private Point[] t_CoordonneeExterieur = new Point[21];
    private Point[] t_CoordonneeInterieur = new Point[21];
    private Point[] t_CoordonneeGraduation = new Point[5];

    /// <summary>
    /// Valeur maximum de la grandeur.
    /// </summary>
    protected double m_ValeurHaute = 100;
    /// <summary>
    /// Valeur minimum de la grandeur.
    /// </summary>
    protected double m_ValeurBasse = 0;
    private string m_Unite = "";
    /// <summary>
    /// Valeur actuelle de la grandeur.
    /// </summary>
    protected double m_Valeur = 0;
    private Color m_Couleur = Color.Black;
    private Color m_CouleurFond = Color.Beige;

    private int m_PrecisionValeur = 1;
    private int m_TaillePolice = 10;

    /// <summary>
    /// Bulle d'aide du bouton de changement de mode.
    /// </summary>
    protected ToolTip m_ToolTipButton = new ToolTip ();



    /// <summary>
    /// Cosntructeur du vumètre.
    /// </summary>
    public WOVueMetreCtrl ()
    {
      // Only the first instance builds the tables; later instances reuse them. They are built
      // before InitializeComponent, whose layout may already resize the control and draw.
      if (m_TableauCosinus == null) {
        m_TableauCosinus = new double[315];
        m_TableauSinus = new double[315];
        for (int i = 0; i < 315; ++i) {
          m_TableauCosinus [i] = Math.Cos (i / 100f);
          m_TableauSinus [i] = Math.Sin (i / 100f);
        }
      }

      InitializeComponent ();
      MinimumSize = new Size (100, 100);
      Paint += new PaintEventHandler (VueMetrePaint);
      SizeChanged += new EventHandler (VueMetreCtrl_Resize);
      // This static setting applies to every control in the process. Touching a control from a
      // thread other than its owner raises InvalidOperationException, which is why
      // SetValeurVueMetre queues its repaint with BeginInvoke.
      Control.CheckForIllegalCrossThreadCalls = true;

      // Each new value repaints the whole control, background included, and double buffering keeps
      // that from flickering.
      DoubleBuffered = true;
      CalculePourDessin ();
      CalculeTaillePolice ();
      m_ToolTipButton.IsBalloon = true;
      m_ToolTipButton.UseAnimation = false;
      m_ToolTipButton.UseFading = false;
      m_ToolTipButton.AutoPopDelay = 5000;
      m_ToolTipButton.InitialDelay = 50;
      m_ToolTipButton.ReshowDelay = 10;

      // m_StyleAffichage always starts as Analogique here, so the tooltip names the mode the
      // button switches to, numeric.
      if (m_StyleAffichage == E_StyleAffichage.Analogique) {
        m_ToolTipButton.SetToolTip (m_BtnVueMetre, "Affiche en mode numérique");        
      }
      else {
        m_ToolTipButton.SetToolTip (m_BtnVueMetre, "Affiche en mode analogique");        
      }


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
    /// Initialise les contrôles du vu-mètre.
    /// </summary>
    private void InitializeComponent ()
    {
      m_BtnVueMetre = new Button ();
      m_BtnReglage = new Button ();
      SuspendLayout ();

      // m_BtnVueMetre
      m_BtnVueMetre.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      m_BtnVueMetre.BackgroundImageLayout = ImageLayout.Center;
      m_BtnVueMetre.Cursor = Cursors.Hand;
      m_BtnVueMetre.FlatStyle = FlatStyle.Popup;
      m_BtnVueMetre.Font = new Font ("Microsoft Sans Serif", 5.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      m_BtnVueMetre.Location = new Point (120, 0);
      m_BtnVueMetre.Margin = new Padding (0);
      m_BtnVueMetre.Name = "m_BtnVueMetre";
      m_BtnVueMetre.Size = new Size (30, 15);
      m_BtnVueMetre.TabIndex = 27;
      m_BtnVueMetre.Text = "123";
      m_BtnVueMetre.UseVisualStyleBackColor = true;
      m_BtnVueMetre.Click += new EventHandler (EventBtnVuMetreClick);

      // m_BtnReglage
      m_BtnReglage.BackgroundImageLayout = ImageLayout.Center;
      m_BtnReglage.Cursor = Cursors.Hand;
      m_BtnReglage.FlatStyle = FlatStyle.Popup;
      m_BtnReglage.Font = new Font ("Microsoft Sans Serif", 5.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      m_BtnReglage.Image = RALBEREN.Resource1.vumetrereglage;
      m_BtnReglage.Location = new Point (0, 0);
      m_BtnReglage.Margin = new Padding (0);
      m_BtnReglage.Name = "m_BtnReglage";
      m_BtnReglage.Size = new Size (30, 15);
      m_BtnReglage.TabIndex = 28;
      m_BtnReglage.Text = "\r\n";
      m_BtnReglage.UseVisualStyleBackColor = true;
      m_BtnReglage.Click += new EventHandler (EventBtnReglageClick);

      // WOVueMetreCtrl
      AutoScaleDimensions = new SizeF (6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add (m_BtnVueMetre);
      Controls.Add (m_BtnReglage);
      Name = "WOVueMetreCtrl";
      Resize += new EventHandler (VueMetreCtrl_Resize);
      ResumeLayout (false);
    }


    /// <summary>
    /// Evenement lorsque la surface de se fenêtre change, permettant de la redessiner avec la nouvelle taille.
    /// </summary>
    /// <param name="_sender">L'objet ayant généré l'erreur.</param>
    /// <param name="_e">Les informations sur l'événement associé.</param>
    private void VueMetreCtrl_Resize (object _sender, System.EventArgs _e)
    {
      CalculePourDessin ();
      CalculeTaillePolice ();
      Invalidate ();
    }


    /// <summary>
    /// Calcule les données du graphe pour pouvoir dessiner l'aiguille du vumètre.
    /// </summary>
    private void CalculePourDessin ()
    {

      // calcul de rayon du cercle
      int RayonExt = (Width - 20) / 2 > Height - 40 ? Height - 40 : Width / 2 - 20;
      // The center sits 40 px above the bottom, leaving room for the value text below it. The
      // radius is bounded by the height above the center or by half the width, less margins. At
      // 251 x 177 the radius is 251/2 - 20 = 105 and the center is (125, 137).
      Point centre = new Point (Width / 2, Height - 40);

      // Radii as fractions of the dial radius: ticks start at 0.7, minor ticks end at 0.6, major
      // ticks end at 0.5 and labels sit at 0.9. A radius of 100 gives 70, 60, 50 and 90 px.
      int rayonPointGraduation = Convert.ToInt32 (RayonExt * 0.7);
      int rayonGraduation = Convert.ToInt32 (RayonExt * 0.6);
      int rayonGraduation5 = Convert.ToInt32 (RayonExt * 0.5);
      int rayonGraduation25 = Convert.ToInt32 (RayonExt * 0.9);


      // sert a calculer les coordonnées des extrémités du trait 
      // permettant de dessiner les graduations
      t_CoordonneeExterieur = new Point[21];
      // Index 0 is the right end (0 rad) and index 20 the left end. Both are set directly, and the
      // loop fills the 19 ticks between them.
      t_CoordonneeInterieur = new Point[21];

      // 180°
      t_CoordonneeExterieur [0].X = centre.X + rayonPointGraduation;
      t_CoordonneeExterieur [0].Y = centre.Y;
      t_CoordonneeInterieur [0].X = centre.X + rayonGraduation5;
      t_CoordonneeInterieur [0].Y = centre.Y;


      // 0°
      t_CoordonneeExterieur [20].X = centre.X - rayonPointGraduation;
      t_CoordonneeExterieur [20].Y = centre.Y;
      t_CoordonneeInterieur [20].X = centre.X - rayonGraduation5;
      t_CoordonneeInterieur [20].Y = centre.Y;


      for (int i = 1; i < 20; ++i) {
        // Tick i sits at i/20 of a half turn, turned into a table index in hundredths of a radian.
        // For i = 10 that is 157, straight up. Y is subtracted because screen Y grows downward.
        int angle = Convert.ToInt32 (Math.Round (3.14 * i / 20 * 100));
        t_CoordonneeExterieur [i].X = centre.X + Convert.ToInt32 (rayonPointGraduation * m_TableauCosinus [angle]);
        t_CoordonneeExterieur [i].Y = centre.Y - Convert.ToInt32 (rayonPointGraduation * m_TableauSinus [angle]);

        // Ticks 5, 10 and 15, like the two ends, reach further inward to mark the label angles.
        if (i % 5 == 0) {
          t_CoordonneeInterieur [i].X = centre.X + Convert.ToInt32 (rayonGraduation5 * m_TableauCosinus [angle]);
          t_CoordonneeInterieur [i].Y = centre.Y - Convert.ToInt32 (rayonGraduation5 * m_TableauSinus [angle]);
        }
        else {
          t_CoordonneeInterieur [i].X = centre.X + Convert.ToInt32 (rayonGraduation * m_TableauCosinus [angle]);
          t_CoordonneeInterieur [i].Y = centre.Y - Convert.ToInt32 (rayonGraduation * m_TableauSinus [angle]);
        }
      }


      // 180°
      t_CoordonneeGraduation [0].X = centre.X + rayonGraduation25;
      t_CoordonneeGraduation [0].Y = centre.Y;
      t_CoordonneeGraduation [0].X = centre.X + rayonGraduation25;
      t_CoordonneeGraduation [0].Y = centre.Y;


      // 0°
      t_CoordonneeGraduation [4].X = centre.X - rayonGraduation25;
      t_CoordonneeGraduation [4].Y = centre.Y;
      t_CoordonneeGraduation [4].X = centre.X - rayonGraduation25;
      t_CoordonneeGraduation [4].Y = centre.Y;

      // The five labels sit at quarter turns, the same angles as the major ticks. Index 0 (right)
      // gets ValeurHaute and index 4 (left) gets ValeurBasse when drawn.
      for (int i = 1; i < 4; ++i) {
        int angle = Convert.ToInt32 (Math.Round (3.14 * i / 4 * 100));

        // position des première extrémités des traits
        t_CoordonneeGraduation [i].X = centre.X + Convert.ToInt32 (rayonGraduation25 * m_TableauCosinus [angle]);
        t_CoordonneeGraduation [i].Y = centre.Y - Convert.ToInt32 (rayonGraduation25 * m_TableauSinus [angle]);
      }

    }


    /// <summary>
    /// Calcule la taille de la police la plus grande possible pour la grandeur par rapport à la taille du contrôle.
    /// </summary>
    private void CalculeTaillePolice ()
    {
      // CreateGraphics also forces the window handle to be created, and BeginInvoke in
      // SetValeurVueMetre needs that handle.
      Graphics g = this.CreateGraphics ();
      m_TaillePolice = 1;
      // The sample is the widest expected text: ValeurHaute with a minus sign, at the current
      // precision, plus the unit. This method runs only from the constructor and on resize, so
      // later changes to ValeurHaute, Unite or PrecisionValeur show up at the next resize.
      string s = "-" + m_ValeurHaute.ToString ("F" + m_PrecisionValeur.ToString ()) + " " + m_Unite;
      Font f = new Font (FontFamily.GenericSansSerif, m_TaillePolice);
      Size size = g.MeasureString (s, f).ToSize ();
      // The size grows by 2 points from 1 while the text stays more than 20 px narrower and
      // shorter than the control. The loop stops at the first size that fails this test.
      while (size.Width < (Size.Width - 20) && size.Height < (Size.Height - 20)) {
        m_TaillePolice += 2;
        f = new Font (FontFamily.GenericSansSerif, m_TaillePolice);
        size = g.MeasureString (s, f).ToSize ();
      }
    }



    /// <summary>
    /// Dessine le vu-mètre dès qu'il y a l'appel de la méthode Invalidate ou lors de l'affichage de la carte.
    /// </summary>
    /// <param name="_sender">L'objet ayant généré l'erreur.</param>
    /// <param name="_e">Les informations sur l'événement associé.</param>
    private void VueMetrePaint (object _sender, PaintEventArgs _e)
    {
      Graphics g = _e.Graphics;
      g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

      g.FillRectangle (new SolidBrush (m_CouleurFond), new Rectangle (new Point (0, 0), Size));

      // dessin standard vumètre
      if (m_StyleAffichage == E_StyleAffichage.Analogique) {

        // dessin des graduations
        int k = 6 + Size.Width / 100;
        // The label font gains one point per 100 px of width: 251 px gives 6 + 2 = 8 points.
        Font f = new Font (FontFamily.GenericSansSerif, k);
        Pen p = new Pen (m_Couleur);
        for (int i = 0; i < 21; i++) {
          g.DrawLine (p, t_CoordonneeExterieur [i], t_CoordonneeInterieur [i]);

        }

        // Four intervals separate five labels. With bounds 0 and 100 the labels read 100, 75, 50,
        // 25, 0 from right to left.
        double intervalle = (m_ValeurHaute - m_ValeurBasse) / 4;
        StringFormat sf = new StringFormat ();
        sf.LineAlignment = StringAlignment.Center;
        sf.Alignment = StringAlignment.Center;
        for (int i = 0; i < 5; ++i) {
          double value = m_ValeurHaute - (i * intervalle);
          g.DrawString (value.ToString ("F" + m_PrecisionValeur), f, new SolidBrush (m_Couleur), t_CoordonneeGraduation [i], sf);
        }

        // calcul de la position de l'aiguille
        Pen pen = new Pen (Color.Red, 2);

        // calcul de rayon du cercle
        int RayonExt = (Width - 20) / 2 > Height - 40 ? Height - 40 : Width / 2 - 20;
        // Same radius and center as in CalculePourDessin. Both must change together or the needle
        // leaves the dial.
        Point centre = new Point (Width / 2, Height - 40);

        //angle
        Point coo = new Point ();
        // The fraction of the range covered by Valeur: 0 at ValeurBasse, 1 at ValeurHaute.
        // ValeurHaute must exceed ValeurBasse, because equal bounds give 0/0 and Convert.ToInt32
        // throws on NaN.
        double pourcentage = Math.Max (0, Math.Min (1, 1 - ((ValeurHaute - Valeur) / (ValeurHaute - ValeurBasse))));

        // The scale is reversed so that ValeurHaute points right (index 0) and ValeurBasse points
        // left (index 314). With bounds 0..100, a value of 50 gives index 157, straight up. A
        // value outside the bounds pins the needle to the nearer end.
        int angle = Convert.ToInt32 (314 - (314 * pourcentage));
        coo.X = centre.X + Convert.ToInt32 (RayonExt * 0.75 * m_TableauCosinus [angle]);
        coo.Y = centre.Y - Convert.ToInt32 (RayonExt * 0.75 * m_TableauSinus [angle]);

        g.DrawLine (pen, centre, coo);

        // dessine le point rouge au centre de l'aiguille
        g.FillEllipse (new SolidBrush (Color.Red), centre.X - 4, centre.Y - 4, 8, 8);
        g.FillEllipse (new SolidBrush (Color.Black), centre.X - 2, centre.Y - 2, 4, 4);

        // affichage de la valeur et de l'unité
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        // m_Valeur uses default formatting rather than the "F" format of the labels, so trailing
        // zeros are dropped: 12.50 shows as 12.5. SetValeurVueMetre has already rounded the value.
        string value_aff = m_Valeur + " " + m_Unite;
        SizeF taille = g.MeasureString (value_aff, f);
        g.DrawString (value_aff, f, new SolidBrush (m_Couleur), new Point (centre.X - Convert.ToInt32 (taille.Width/2), centre.Y + 10));

      }


      // dessin du compteur numérique
      else {
        Font f = new Font (FontFamily.GenericSansSerif, m_TaillePolice);
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        string value_aff = m_Valeur + " " + m_Unite;
        SizeF taille = g.MeasureString (value_aff, f);
        // Right-aligned with a 20 px margin (x = width - text width - 20) and centered vertically.
        g.DrawString (value_aff, f, new SolidBrush (m_Couleur), new Point (20 + Size.Width - (taille.ToSize ().Width + 40), Size.Height / 2 - Convert.ToInt32 (taille.Height / 2)));
      }
    }


    /// <summary>
    /// Unité de la grandeur.
    /// </summary>
    public string Unite
    {
      get {
        return m_Unite;
      }
      set {
        m_Unite = value;
      }
    }


    /// <summary>
    /// Valeur maximum de la grandeur.
    /// </summary>
    public double ValeurHaute
    {
      get {
        return m_ValeurHaute;
      }
      set {
        m_ValeurHaute = value;
      }
    }


    /// <summary>
    /// Valeur minimum de la grandeur.
    /// </summary>
    public double ValeurBasse
    {
      get {
        return m_ValeurBasse;
      }
      set {
        m_ValeurBasse = value;
      }
    }


    /// <summary>
    /// Valeur actuelle de la grandeur.
    /// </summary>
    public double Valeur
    {
      get {
        return m_Valeur;
      }
      set {
        SetValeurVueMetre (value);
      }
    }


    /// <summary>
    /// Défini la couleur du vumètre. La couleur de fond est automatiquement changé en noir 
    /// si la couleur du vu-mètre est claire pour y apparaître plus claire.
    /// </summary>
    public Color Couleur
    {
      get {
        return m_Couleur;
      }
      set {
        m_Couleur = value;
        // When the average of the three channels is above 150, the background turns black; white
        // averages 255. This change is one-way: a darker colour set later keeps the black
        // background.
        if (Convert.ToByte ((m_Couleur.R + m_Couleur.G + m_Couleur.B) / 3) > 150)
          m_CouleurFond = Color.Black;
      }
    }


    /// <summary>
    /// Nombre de chiffres après la virgule de l'affichage de la grandeur.
    /// </summary>
    public int PrecisionValeur
    {
      get {
        return m_PrecisionValeur;
      }
      set {
        m_PrecisionValeur = value;
      }
    }


    /// <summary>
    /// Modifie la valeur associée au vumètre et rafraichie son affichage dans son propre thread. 
    /// </summary>
    /// <param name="_valeur">Valeur à afficher dans le vumètre. Elle doit être comprise entre la valeur maximal et la valeur minimum associé au vumètre.</param>
    /// <exception cref="System.ArgumentOutOfRangeException">La valeur en cours est supérieure à la valeur maximal du vumètre (ValeurHaute) ou inférieure à la valeur minimum du vumètre (ValeurBasse)</exception>
    /// 
    public void SetValeurVueMetre (double _valeur)
    {

      // Both bounds are inclusive. The value is then rounded with Math.Round, which rounds halves
      // to even and accepts only 0..15 digits, so PrecisionValeur must stay in that range. For
      // example, 12.345 with precision 1 gives 12.3.
      if (_valeur < m_ValeurBasse)
        throw (new ArgumentOutOfRangeException ("La valeur en cours est inférieure à ValeurBasse"));

      if (_valeur > m_ValeurHaute)
        throw (new ArgumentOutOfRangeException ("La valeur en cours est supérieure à ValeurHaute"));

      // modifie la valeur en l'arrondissant à la puissance près de PrecisionValeur
      m_Valeur = Math.Round (_valeur, m_PrecisionValeur);


      // demande le raffraichissement du controle dans son propre thread
      WOAction myfunction = () => {          
        // Invalidate(true) also covers the child buttons, and Update paints at once instead of
        // waiting for the next paint message.
        Invalidate (true);
        Update ();
      };
      // The checks and rounding run on the caller's thread; only the repaint is queued to the
      // thread that owns the control. BeginInvoke does not wait, and the exceptions above reach
      // the caller directly.
      BeginInvoke (myfunction);
    }


    /// <summary>
    /// Evenement appelé lorsque l'utilisateur clique sur le bouton du vue-mètre. Le vue-mètre passe alors du mode analogique
    /// au mode numérique ou inversement.
    /// </summary>
    /// <param name="_sender">L'objet ayant généré l'erreur.</param>
    /// <param name="_e">Les informations sur l'événement associé.</param>
    protected void EventBtnVuMetreClick (object _sender, EventArgs _e)
    {
      if (m_StyleAffichage == E_StyleAffichage.Numerique) {
        StyleAffichage = E_StyleAffichage.Analogique;
      }
      else {
        StyleAffichage = E_StyleAffichage.Numerique;
      }
    }


    /// <summary>
    /// Evenement lance lorsque l'utilisateur veut affiche l'interface de reglage du vu-mètre.
    /// </summary>
    /// <param name="_sender">L'objet ayant généré l'erreur.</param>
    /// <param name="_e">Les informations sur l'événement associé.</param>
    protected void EventBtnReglageClick (object _sender, EventArgs _e)
    {
      WODlgReglageVuMetre ctrl = new WODlgReglageVuMetre ();
      ctrl.Precision = m_PrecisionValeur;
      ctrl.Fluide = WOGestionnaireAppareil.Instance.VuMetreRafraichissement;
      ctrl.TopMost = true;

      // Cancel leaves both settings unchanged. Fluide is read from and stored on the
      // WOGestionnaireAppareil instance, not on this control. The new precision applies from the
      // next paint, and the font size is not recomputed.
      if (ctrl.ShowDialog () == DialogResult.OK) {
        m_PrecisionValeur = ctrl.Precision;
        WOGestionnaireAppareil.Instance.VuMetreRafraichissement = ctrl.Fluide;
      }
    }


    /// <summary>
    /// Défini le style de l'affichage des informations dans le vu-mètre.
    /// </summary>
    protected E_StyleAffichage StyleAffichage
    {
      get {
        return m_StyleAffichage;
      }
      set {
        // The setter only swaps the button face and tooltip. The dial changes at the next
        // Invalidate, such as the next value set.
        m_StyleAffichage = value;
        if (m_StyleAffichage == E_StyleAffichage.Analogique) {
          m_BtnVueMetre.Image = null;
          m_BtnVueMetre.Text = "123";
          m_ToolTipButton.SetToolTip (m_BtnVueMetre, "Affiche en mode numérique");          
        }
        else {
          m_BtnVueMetre.Image = RALBEREN.Resource1.vuMetreBouton;
          m_BtnVueMetre.Text = "";
          m_ToolTipButton.SetToolTip (m_BtnVueMetre, "Affiche en mode analogique");          
        }
      }
    }

  }
}
