/*
 * Lets the user drag a rectangle on a graph with the left mouse button and keeps it twice: once as
 * a pixel rectangle for drawing and once as a float rectangle built from the base class Points.
 * Mouse down puts both corners at the click, and mouse move and mouse up replace the second
 * corner. Each handler then rebuilds the pixel rectangle, calls ChangeCoordonneesValeur, rebuilds
 * the value rectangle and asks for a refresh. Only mouse move also places the two coordinate
 * labels, and drawing shows them once they exist.
 */
using System.Drawing;
using System.Windows.Forms;

using Fensanix.AfficheGraphe;
using DaltaTec;
using BraveRen;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    /// <summary>
    /// Doc for POOutilLoupe<br></br>
    /// <b>POOutilLoupe</b><br></br>
    /// Zone pour les loupes.
    /// </summary>
    internal class POOutilLoupe : POBaseObjetDessin
    {
        /// <summary>
        /// Normalized rectangle in the units of Points, so its width and height are never negative,
        /// whatever the drag direction.
        /// </summary>
        private RectangleF m_ZoneLoupe = new RectangleF();

        /// <summary>
        /// Normalized rectangle in screen pixels, taken from m_PointsEcran; it is what gets filled
        /// and outlined.
        /// </summary>
        private Rectangle m_ZoneLoupeEcran = new Rectangle();

        /// <summary>
        /// Retourne la zone de la loupe
        /// </summary>
        public RectangleF ZoneLoupe
        {
            get { return m_ZoneLoupe; }
        }

        private POOutilEtiquette m_EtiquetteHaut = null;

        private POOutilEtiquette m_EtiquetteBas = null;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// 
        /// <param name="_echelle">Echelle</param>
        public POOutilLoupe(POEchelle _echelle) : base(2, _echelle)
        {
            // The tool is marked selected from the start, and DrawNonSelectionne draws the same
            // thing anyway.
            Selectionne = true;
        }

        #region Events
        /// <summary>
        /// DrawSelectionne
        /// </summary>
        /// <param name="_g">Graphe</param>
        internal override void DrawSelectionne(Graphics _g)
        {
            SolidBrush _Brush = new SolidBrush(Color.FromArgb(80, Color.Aqua));
            Pen _Pen = new Pen(Color.Aqua);

            // The fill uses alpha 80 out of 255, so the graph stays visible under the zone; each
            // corner point is also marked with a 2x2 square centred on it.
            _g.FillRectangle(_Brush, m_ZoneLoupeEcran);
            _g.DrawRectangle(_Pen, m_ZoneLoupeEcran);
            _g.DrawRectangle(_Pen, new Rectangle(m_PointsEcran[0].X - 1, m_PointsEcran[0].Y - 1, 2, 2));
            _g.DrawRectangle(_Pen, new Rectangle(m_PointsEcran[1].X - 1, m_PointsEcran[1].Y - 1, 2, 2));

            // Only the upper label is tested because SetEmplacementEtiquette always creates both
            // labels in the same call.
            if (m_EtiquetteHaut != null)
            {
                m_EtiquetteHaut.Draw(_g);
                m_EtiquetteBas.Draw(_g);
            }
        }

        /// <summary>
        /// DrawNonSelectionne
        /// </summary>
        /// <param name="_g">Graphe</param>
        internal override void DrawNonSelectionne(Graphics _g)
        {
            DrawSelectionne(_g);
        }
        #endregion
        #region Events Générés

        /// <summary>
        /// MouseDown
        /// </summary>
        /// <param name="_sender">Sender</param>
        /// <param name="_args">MouseEventArgs</param>
        public override void EventMouseDown(object _sender, MouseEventArgs _args)
        {
            if (_args.Button == MouseButtons.Left)
            {
                m_PointsEcran[0] = _args.Location;
                m_PointsEcran[1] = _args.Location;

                m_ZoneLoupeEcran.Location = _args.Location;
                // Both corners are the click point here, so the size works out to 0 x 0; a click
                // at (50,40) gives a rectangle at (50,40) with no area.
                m_ZoneLoupeEcran.Size = new Size(m_PointsEcran[1].X - m_PointsEcran[0].X
                    , m_PointsEcran[0].Y - m_PointsEcran[1].Y);
                // Each handler calls SetZoneLoupe only after ChangeCoordonneesValeur, because
                // SetZoneLoupe reads Points, not the screen corners.
                ChangeCoordonneesValeur();
                SetZoneLoupe();

                OnARafraichir();
            }
        }

        /// <summary>
        /// MouseMove
        /// </summary>
        /// <param name="_sender">Sender</param>
        /// <param name="_args">MouseEventArgs</param>
        public override void EventMouseMove(object _sender, MouseEventArgs _args)
        {
            if (_args.Button == MouseButtons.Left)
            {
                m_PointsEcran[1] = _args.Location;
                SetZoneLoupeEcran();
                ChangeCoordonneesValeur();
                SetZoneLoupe();
                // The labels are placed only while dragging, so a plain click does not move labels
                // left over from an earlier drag.
                SetEmplacementEtiquette();

                OnARafraichir();

                if (MessageOutil != null)
                {
                    string _Message = "";
                    // The message sent to listeners is always empty.
                    MessageOutil(this, new WOEventStringArgs(_Message));
                }
            }
        }

        /// <summary>
        /// MouseUp
        /// </summary>
        /// <param name="_sender">Sender</param>
        /// <param name="_args">MouseEventArgs</param>
        public override void EventMouseUp(object _sender, MouseEventArgs _args)
        {
            if (_args.Button == MouseButtons.Left)
            {
                m_PointsEcran[1] = _args.Location;
                SetZoneLoupeEcran();
                ChangeCoordonneesValeur();
                SetZoneLoupe();
                OnARafraichir();
            }
        }
        #endregion

        private void SetZoneLoupeEcran()
        {
            // Orders the two corners on each axis so the rectangle works for any drag direction; a
            // drag from (50,40) to (20,70) gives X=20, Width=30, Y=40, Height=30.
            if (m_PointsEcran[0].X <= m_PointsEcran[1].X)
            {
                m_ZoneLoupeEcran.X = m_PointsEcran[0].X;
                m_ZoneLoupeEcran.Width = m_PointsEcran[1].X - m_PointsEcran[0].X;
            }
            else
            {
                m_ZoneLoupeEcran.X = m_PointsEcran[1].X;
                m_ZoneLoupeEcran.Width = m_PointsEcran[0].X - m_PointsEcran[1].X;
            }
            if (m_PointsEcran[0].Y <= m_PointsEcran[1].Y)
            {
                m_ZoneLoupeEcran.Y = m_PointsEcran[0].Y;
                m_ZoneLoupeEcran.Height = m_PointsEcran[1].Y - m_PointsEcran[0].Y;
            }
            else
            {
                m_ZoneLoupeEcran.Y = m_PointsEcran[1].Y;
                m_ZoneLoupeEcran.Height = m_PointsEcran[0].Y - m_PointsEcran[1].Y;
            }
        }

        private void SetEmplacementEtiquette()
        {
            // A throwaway label, used only to measure the on-screen height of a coordinate label
            // in this font; both real labels reuse that height.
            POOutilEtiquette _Etiquette = new POOutilEtiquette(m_PointsEcran[0], m_Echelle);
            _Etiquette.FontTexte = new Font("Arial", 8);
            _Etiquette.Texte = RetourneCoordonnees(new DaltaTec.POPointDouble(m_ZoneLoupe.Left, m_ZoneLoupe.Bottom));

            Rectangle _CoordonneesEcran = _Etiquette.GetCoordonneesEcranEtiquette();

            if (m_EtiquetteHaut == null)
            {
                // The upper label sits just above the top edge. With a top of 100 and a label
                // height of 14, its point is at y = 100 - 14 - 2 = 84.
                m_EtiquetteHaut = new POOutilEtiquette(new Point(m_ZoneLoupeEcran.Left, m_ZoneLoupeEcran.Top - _CoordonneesEcran.Height - 2), m_Echelle);
                m_EtiquetteHaut.FontTexte = new Font("Arial", 8);
            }
            else
            {
                // Once a label exists, it is moved rather than rebuilt, so its font and object are
                // kept across moves.
                m_EtiquetteHaut.ChangePointCoordonnees(0, new Point(m_ZoneLoupeEcran.Left, m_ZoneLoupeEcran.Top - _CoordonneesEcran.Height - 2));
            }
            m_EtiquetteHaut.Texte = _Etiquette.Texte;

            // The lower label shows the Right and Y corner of the value rectangle, the upper one
            // the Left and Bottom corner.
            _Etiquette.Texte = RetourneCoordonnees(new DaltaTec.POPointDouble(m_ZoneLoupe.Right, m_ZoneLoupe.Y));

            if (m_EtiquetteBas == null)
            {
                // The lower label is placed below the bottom edge. With a bottom of 200 and a
                // height of 14, its point is at y = 200 + 7 + 6 = 213.
                m_EtiquetteBas = new POOutilEtiquette(new Point(m_ZoneLoupeEcran.Right, m_ZoneLoupeEcran.Bottom + _CoordonneesEcran.Height / 2 + 6), m_Echelle);
                m_EtiquetteBas.FontTexte = new Font("Arial", 8);
            }
            else
            {
                m_EtiquetteBas.ChangePointCoordonnees(0, new Point(m_ZoneLoupeEcran.Right, m_ZoneLoupeEcran.Bottom + _CoordonneesEcran.Height / 2 + 6));
            }
            m_EtiquetteBas.Texte = _Etiquette.Texte;
        }

        private void SetZoneLoupe()
        {
            // Same normalization as SetZoneLoupeEcran, but on the double coordinates of Points,
            // narrowed to float.
            if (Points[0].X <= Points[1].X)
            {
                m_ZoneLoupe.X = (float)Points[0].X;
                m_ZoneLoupe.Width = (float)(Points[1].X - Points[0].X);
            }
            else
            {
                m_ZoneLoupe.X = (float)Points[1].X;
                m_ZoneLoupe.Width = (float)(Points[0].X - Points[1].X);
            }
            if (Points[0].Y <= Points[1].Y)
            {
                m_ZoneLoupe.Y = (float)Points[0].Y;
                m_ZoneLoupe.Height = (float)(Points[1].Y - Points[0].Y);
            }
            else
            {
                m_ZoneLoupe.Y = (float)Points[1].Y;
                m_ZoneLoupe.Height = (float)(Points[0].Y - Points[1].Y);
            }
        }

        private string RetourneCoordonnees(POPointDouble _Point)
        {
            // F2 rounds to two decimals using the current culture, so (1.5, 2.25) gives
            // "X:1.50;Y:2.25" with a point as separator, or a comma under some cultures.
            string _Message = "X:" + _Point.X.ToString("F2");
            _Message = _Message + ";Y:" + _Point.Y.ToString("F2");

            return _Message;
        }
    }
}
