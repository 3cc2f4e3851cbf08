/*
 * Draws a movable text label on the graph as a rectangle sized from the measured text plus a
 * 10-pixel margin, centred on the single screen point kept by POBaseObjetDessin, with optional
 * fill and border and the text inset 5 pixels. Every draw and every change to Texte or FontTexte
 * recomputes that size. The selection outline and the mouse hit test reuse the same centred
 * rectangle, so the visible box and the clickable area match. Double-clicking copies the settings
 * into PODlgProprietes and writes them back only on OK. Serialization stores the font as name,
 * style and size and rebuilds it on load, while the drawing-only fields keep their initial values.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    [Serializable]
    public class POOutilEtiquette:POBaseObjetDessin
    {

        //paramètres internes
        protected String m_Texte = "";
        private Color m_CouleurFond = Color.BlanchedAlmond;
        private Color m_CouleurTexte = Color.Black;
        private Color m_CouleurContour = Color.Black;
        /// <summary>
        /// Default font, replaced on deserialization by a new Font built from the stored name, size
        /// and style, since the Font object itself is not written.
        /// </summary>
        protected Font m_FontTexte = new Font(FontFamily.GenericSansSerif, 10);
        private int m_EpaisseurContour = 1;
        private bool m_DessineContour = true;
        private bool m_DessineFond = true;

        //paramètres de dessin
        [NonSerialized]
        protected Size m_TailleEtiquette = new Size(100, 20);
        /// <summary>
        /// Text origin, rewritten on each draw at 5 pixels right of and below the rectangle's
        /// top-left corner, which is half of the 10-pixel margin added in CalculeTailleEtiquette.
        /// </summary>
        [NonSerialized]
        protected float m_TexteX;
        [NonSerialized]
        protected float m_TexteY;

        //propriétés
        public String Texte
        {
            get { return m_Texte; }
            set
            {
                // The size is recomputed at once so that hit tests made before the next draw
                // already use the new text width.
                m_Texte = value;
                CalculeTailleEtiquette(); //mise à jour de la taille
            }
        }

        public Color CouleurFond
        {
            get { return m_CouleurFond; }
            set { m_CouleurFond = value; }
        }

        public Color CouleurTexte
        {
            get { return m_CouleurTexte; }
            set { m_CouleurTexte = value; }
        }

        public Color CouleurContour
        {
            get { return m_CouleurContour; }
            set { m_CouleurContour = value; }
        }

        public Font FontTexte
        {
            get { return m_FontTexte; }
            set 
            {
                m_FontTexte = value;
                CalculeTailleEtiquette(); //mise à jour de la taille
            }
        }

        public int EpaisseurContour
        {
            get { return m_EpaisseurContour; }
            set { m_EpaisseurContour = value; }
        }

        public Boolean DessineContour
        {
            get { return m_DessineContour; }
            set { m_DessineContour = value; }
        }

        public Boolean DessineFond
        {
            get { return m_DessineFond; }
            set { m_DessineFond = value; }
        }

        //constructeur
        public POOutilEtiquette(Point _pointAncrage,POEchelle _echelle):base(1, _echelle)
        {
            // The anchor is the label's centre, not its corner, because
            // GetCoordonneesEcranEtiquette centres the rectangle on m_PointsEcran[0].
            m_PointsEcran[0] = _pointAncrage;
            m_Texte = "Etiquette";
            ChangeCoordonneesValeur();
        }

        //constructeur de Deserialization
        public POOutilEtiquette(SerializationInfo _info, StreamingContext _context):base(_info, _context)
        {
            // Keys must match the names written in GetObjectData. m_TailleEtiquette is not
            // restored and keeps its initial 100 by 20 until CalculeTailleEtiquette runs, at the
            // next draw or the next change to Texte or FontTexte.
            m_Texte = _info.GetString("Texte");
            m_CouleurFond = (Color)_info.GetValue("CouleurFond", typeof(Color));
            m_CouleurContour = (Color)_info.GetValue("CouleurContour", typeof(Color));
            m_CouleurTexte = (Color)_info.GetValue("CouleurTexte", typeof(Color));

            String t_nomFont = _info.GetString("NomFont");
            FontStyle t_styleFont = (FontStyle)_info.GetValue("StyleFont", typeof(FontStyle));
            // The size was written as a decimal, so it is read back as a decimal and narrowed to
            // float for the Font constructor.
            float t_tailleFont = (float)_info.GetDecimal("TailleFont");
            m_FontTexte = new Font(t_nomFont, t_tailleFont, t_styleFont);

            m_EpaisseurContour = _info.GetInt32("EpaisseurContour");
            m_DessineContour = _info.GetBoolean("DessineContour");
            m_DessineFond = _info.GetBoolean("DessineFond");
        }

        //Méthode de sérialisation
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("Texte", m_Texte);
            _info.AddValue("CouleurFond", m_CouleurFond);
            _info.AddValue("CouleurContour", m_CouleurContour);
            _info.AddValue("CouleurTexte", m_CouleurTexte);
            // The font is split into name, style and size instead of being stored as an object,
            // and the deserialization constructor rebuilds it from these three keys.
            _info.AddValue("NomFont", m_FontTexte.Name);
            _info.AddValue("StyleFont", m_FontTexte.Style, typeof(FontStyle));
            _info.AddValue("TailleFont", Convert.ToDecimal(m_FontTexte.Size));
            _info.AddValue("EpaisseurContour", m_EpaisseurContour);
            _info.AddValue("DessineContour", m_DessineContour);
            _info.AddValue("DessineFond", m_DessineFond);
        }

        //dessin sélectionnée
        internal override void DrawSelectionne(Graphics _g)
        {
            DessinEtiquette(_g);
            Rectangle t_rectSelect = GetCoordonneesEcranEtiquette();
            // The selection frame grows 2 pixels on each side, so a 67 by 25 label at (167, 88)
            // gets an aqua frame 71 by 29 at (165, 86).
            t_rectSelect.Inflate(2, 2);
            _g.DrawRectangle(new Pen(Color.Aqua), t_rectSelect);
        }

        //dessin non sélectionnée
        internal override void DrawNonSelectionne(Graphics _g)
        {
            DessinEtiquette(_g);
        }

        //méthode de dessin par défaut
        protected void DessinEtiquette(Graphics _g)
        {
            // Measuring on every draw keeps the box in step with text or font changes that assign
            // the fields directly without recomputing, such as those made from the properties
            // dialog.
            CalculeTailleEtiquette();
            Rectangle t_rectEtiquette = GetCoordonneesEcranEtiquette();
            m_TexteX = t_rectEtiquette.X + 5;
            m_TexteY = t_rectEtiquette.Y + 5;

            // The fill is drawn before the border so the border is not covered, and the text goes
            // last, over both.
            if (m_DessineFond)
                _g.FillRectangle(new SolidBrush(m_CouleurFond), t_rectEtiquette);
            if (m_DessineContour)
                _g.DrawRectangle(new Pen(m_CouleurContour, m_EpaisseurContour), t_rectEtiquette);
            _g.DrawString(m_Texte, m_FontTexte, new SolidBrush(m_CouleurTexte), m_TexteX, m_TexteY);
        }

        //double clic souris
        public override void EventMouseDblClick(object _sender, MouseEventArgs _args)
        {
            PODlgProprietes t_dlg = new PODlgProprietes();
            t_dlg.PeutChangerLigne = false;
            t_dlg.CouleurContour = m_CouleurContour;
            t_dlg.CouleurFond = m_CouleurFond;
            t_dlg.CouleurTexte = m_CouleurTexte;
            t_dlg.DessineContour = m_DessineContour;
            t_dlg.DessineFond = m_DessineFond;
            t_dlg.EpaisseurContour = m_EpaisseurContour;
            t_dlg.FontTexte = m_FontTexte;
            t_dlg.Texte = m_Texte;
            // On cancel nothing is copied back and no refresh is asked for. On OK the size is not
            // recomputed here but at the next draw.
            if (t_dlg.ShowDialog() == DialogResult.OK)
            {
                m_CouleurContour = t_dlg.CouleurContour;
                m_CouleurFond = t_dlg.CouleurFond;
                m_CouleurTexte = t_dlg.CouleurTexte;
                m_DessineContour = t_dlg.DessineContour;
                m_DessineFond = t_dlg.DessineFond;
                m_EpaisseurContour = t_dlg.EpaisseurContour;
                m_FontTexte = t_dlg.FontTexte;
                m_Texte = t_dlg.Texte;
                OnARafraichir();//rafraichissement
            }
        }

        //détermination de la souris
        public override Boolean SiSourisAuDessus(Point _posSouris)
        {
            Rectangle t_rectEtiquette = GetCoordonneesEcranEtiquette();
            // Rectangle.Contains includes the left and top edges but not the right and bottom
            // ones, so a point at X + Width is outside.
            if (t_rectEtiquette.Contains(_posSouris))
                return true;
            return false;
        }

        //calcul de la taille de l'étiquette selon sa police de caractère et sa longueur
        internal void CalculeTailleEtiquette()
        {
            // Without an active form there is no Graphics to measure with, so the previous size is
            // kept, which is the initial 100 by 20 if no measure has run yet.
            if (Form.ActiveForm == null)
                return;
            SizeF t_size;
            using (Graphics t_g = Form.ActiveForm.CreateGraphics())
                t_size = t_g.MeasureString(m_Texte, m_FontTexte);
            // ToSize truncates, so a measured 57.6 by 15.4 becomes 57 by 15, then 67 by 25 after
            // the margins.
            m_TailleEtiquette = t_size.ToSize();
            m_TailleEtiquette.Width += 10; //pour marge
            m_TailleEtiquette.Height += 10; //pour marge
        }

        //calcul des coordonnées écran de l'étiquette
        internal Rectangle GetCoordonneesEcranEtiquette()
        {
            // Integer halving centres the box on the anchor: anchor (200, 100) with size 67 by 25
            // gives X = 200 - 33 = 167 and Y = 100 - 12 = 88.
            return new Rectangle(m_PointsEcran[0].X - m_TailleEtiquette.Width / 2,
                m_PointsEcran[0].Y - m_TailleEtiquette.Height / 2,
                m_TailleEtiquette.Width,
                m_TailleEtiquette.Height);
        }
    }
}
