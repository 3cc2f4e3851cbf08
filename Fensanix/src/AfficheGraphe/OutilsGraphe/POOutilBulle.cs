/*
 * Draws and edits a callout: a text label from POOutilEtiquette plus a two-segment leader line,
 * optionally ending in an arrow, from the label to a target point. m_PointsEcran[0] holds the
 * anchor and m_PointsEcran[1] the target. DrawTraits and SiSurLigne both use the label rectangle's
 * two diagonals to split the plane into top, right, left and bottom regions, and route the leader
 * from the label edge that faces the region. Mouse-down records whether the label, the leader or
 * the target handle was grabbed, and mouse-move uses that to turn a label drag into a move of
 * point 0. A double-click opens a property dialog whose values are applied only on OK, and the
 * arrow and pen settings are serialized after the base label data.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    [Serializable]
    class POOutilBulle : POOutilEtiquette
    {
        /// <summary>
        /// Records which part of the callout the mouse grabbed on mouse-down, so the following
        /// drags can be handled differently.
        /// </summary>
        private enum E_CURSEUR
        {
            Point = 0,
            Ligne,
            Etiquette
        }

        private bool m_Fleche = true;
        public bool Fleche
        {
            get { return m_Fleche; }
            set { m_Fleche = value; }
        }
        /// <summary>
        /// Passed as both width and height of the AdjustableArrowCap, which GDI+ scales by the pen
        /// width.
        /// </summary>
        private int m_TailleFleche = 4;
        public int TailleFleche
        {
            get { return m_TailleFleche; }
            set { m_TailleFleche = value; }
        }

        private Color m_CouleurStylo = Color.Black;
        public Color CouleurStylo
        {
            get { return m_CouleurStylo; }
            set { m_CouleurStylo = value; }
        }
        private DashStyle m_StyleStylo = DashStyle.Dash;
        public DashStyle StyleStylo
        {
            get { return m_StyleStylo; }
            set { m_StyleStylo = value; }
        }
        private int m_EpaisseurStylo = 1;
        public int EpaisseurStylo
        {
            get { return m_EpaisseurStylo; }
            set { m_EpaisseurStylo = value; }
        }

        /// <summary>
        /// Written by EventMouseDown and read by EventMouseMove while the left button is held.
        /// </summary>
        private E_CURSEUR m_EmplacementCurseur = E_CURSEUR.Point;

        public POOutilBulle(Point _pointAncrage, POEchelle _echelle)
            : base(_pointAncrage, _echelle)
        {
            // Index 0 is the anchor passed in; index 1 is the target the leader points to, set
            // below.
            m_PointsEcran = new Point[2];
            m_PointsEcran[0] = _pointAncrage;
            
            // Value points start at (0,0); ChangeCoordonneesValeur is called only after both
            // screen points exist.
            Points = new DaltaTec.POPointDouble[2];
            Points[0] = new DaltaTec.POPointDouble(0, 0);
            Points[1] = new DaltaTec.POPointDouble(0, 0);

            m_Texte = "Légende";

            CalculeTailleEtiquette();
            Rectangle rRect = GetCoordonneesEcranEtiquette();
            // The rectangle is read after CalculeTailleEtiquette has run on the default text. The
            // target is then placed 50 px left of and 20 px above the rectangle's top-left corner.
            m_PointsEcran[1] = new Point(rRect.X -50, rRect.Y -20);
            ChangeCoordonneesValeur();
        }

        /// <summary>
        /// The arrow flag and arrow size are read here. The pen colour, dash style and
        /// thickness are read when present, and otherwise keep their default values.
        /// </summary>
        public POOutilBulle(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            m_Fleche = _info.GetBoolean("Fleche");
            m_TailleFleche = _info.GetInt32("FlecheTaille");          
            LitStylo(_info, ref m_CouleurStylo, ref m_StyleStylo, ref m_EpaisseurStylo);
        }

        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);

            // These keys must match the ones read back in the deserialization constructor, or
            // loading a saved callout fails.
            _info.AddValue("Fleche", m_Fleche);
            _info.AddValue("FlecheTaille", m_TailleFleche);
            EcritStylo(_info, m_CouleurStylo, m_StyleStylo, m_EpaisseurStylo);

        }

        /// <summary>
        /// Unlike DrawNonSelectionne, this also draws a handle at the target and an aqua frame
        /// around the label.
        /// </summary>
        internal override void DrawSelectionne(Graphics _g)
        {
            DessinEtiquette(_g);

            DrawTraits(_g);

            DrawPoint(_g, m_PointsEcran[1]);
            Rectangle rRect = GetCoordonneesEcranEtiquette();
            // Grows the rectangle by 2 px on every side so the aqua frame sits outside the label's
            // own border.
            rRect.Inflate(2, 2);
            _g.DrawRectangle(new Pen(Color.Aqua), rRect);
        }

        internal override void DrawNonSelectionne(Graphics _g)
        {
            DessinEtiquette(_g);
            DrawTraits(_g);
        }

        /// <summary>
        /// The pen and its optional arrow cap are built fresh on each call from the current
        /// properties.
        /// </summary>
        public void DrawTraits(Graphics _g)
        {
            Pen pStylo = new Pen(CouleurStylo, (float)EpaisseurStylo);
            pStylo.DashStyle = StyleStylo;
            
            // DrawLines ends at m_PointsEcran[1], so the end cap puts the arrow head on the
            // target.
            if (m_Fleche == true)
                pStylo.CustomEndCap = new AdjustableArrowCap(m_TailleFleche, m_TailleFleche);

            Rectangle rRect = GetCoordonneesEcranEtiquette();

            // Chooses the region of the target. For example, with a label at X=100, Y=50,
            // Right=200, Bottom=90 and a target at (50,30): D1 gives y=30 at x=50, so the target
            // counts as above D1; D2 gives y=110, so it is above D2 too. That is the top region,
            // so the leader goes from (anchorX,50) up to (anchorX,40) and then to (50,30).
            if (AuDessusEquationD1(m_PointsEcran[1]) == true)
            {
                if (AuDessusEquationD2(m_PointsEcran[1]) == true)
                {
                    int iVX = m_PointsEcran[0].X;
                    int iVY = rRect.Top;
                    // The elbow lies halfway between the label top and the target Y. Integer
                    // division truncates toward zero, so an odd gap leaves the elbow one pixel
                    // nearer the label.
                    int iIY = iVY - ((iVY - m_PointsEcran[1].Y) / 2);
                    _g.DrawLines(pStylo, new Point[] { new Point(iVX, iVY), new Point(iVX, iIY), m_PointsEcran[1] });
                }
                else
                {
                    // Right region: a horizontal segment from the label's right edge at the
                    // anchor's Y to the midpoint X, then to the target.
                    int iVX = rRect.Right;
                    int iIX = iVX + ((m_PointsEcran[1].X - iVX) / 2);
                    int iVY = m_PointsEcran[0].Y;
                    _g.DrawLines(pStylo, new Point[] { new Point(iVX, iVY), new Point(iIX, iVY), m_PointsEcran[1] });
                }
            }
            else
            {
                if (AuDessusEquationD2(m_PointsEcran[1]) == true)
                {
                    // Left region: the same route mirrored from the label's left edge.
                    int iVX = rRect.X;
                    int iIX = iVX - ((iVX - m_PointsEcran[1].X) / 2);
                    int iVY = m_PointsEcran[0].Y;
                    _g.DrawLines(pStylo, new Point[] { new Point(iVX, iVY), new Point(iIX, iVY), m_PointsEcran[1] });
                }
                else
                {
                    // Bottom region: a vertical segment from the label bottom at the anchor's X,
                    // then to the target.
                    int iVX = m_PointsEcran[0].X;
                    int iVY = rRect.Bottom;
                    int iIY = iVY + ((m_PointsEcran[1].Y - iVY) / 2);
                    _g.DrawLines(pStylo, new Point[] { new Point(iVX, iVY), new Point(iVX, iIY), m_PointsEcran[1] });                   
                }
            }
        }

        /// <summary>
        /// The callout is hit when the mouse is inside the label rectangle or within about 2 px of
        /// the leader.
        /// </summary>
        public override bool SiSourisAuDessus(Point _posSouris)
        {
            if (GetCoordonneesEcranEtiquette().Contains(_posSouris) || SiSurLigne(_posSouris))
            {
				return true;
            }

            return false;
        }

        /// <summary>
        /// The dialog is filled from the current settings, so cancelling it changes nothing.
        /// </summary>
        public override void EventMouseDblClick(object _sender, MouseEventArgs _args)
        {
            PODlgProprietes frmPropriete = new PODlgProprietes();

            frmPropriete.CouleurContour = CouleurContour;
            frmPropriete.CouleurFond = CouleurFond;
            frmPropriete.CouleurTexte = CouleurTexte;
            frmPropriete.DessineContour = DessineContour;
            frmPropriete.DessineFond = DessineFond;
            frmPropriete.EpaisseurContour = EpaisseurContour;
            frmPropriete.FontTexte = FontTexte;
            frmPropriete.Texte = m_Texte;
            frmPropriete.LigneCouleur = CouleurStylo;
            frmPropriete.LigneEpaisseur = EpaisseurStylo;
            frmPropriete.LigneStyle = StyleStylo;
            frmPropriete.FlecheDebut = Fleche;
            frmPropriete.FlecheTaille = TailleFleche;
            frmPropriete.ChoixFlecheFin = false;

            // With null args, for example a call from code, the dialog opens on its default tab.
            // Otherwise it opens on the text tab when the click fell inside the label and on the
            // line tab otherwise.
            if (_args != null)
            {
                if (GetCoordonneesEcranEtiquette().Contains(_args.Location) == true)
                    frmPropriete.TabControl.SelectedTab = frmPropriete.TabPageTexte;
                else
                    frmPropriete.TabControl.SelectedTab = frmPropriete.TabPageLigne;
            }

            if (frmPropriete.ShowDialog() == DialogResult.OK)
            {
                CouleurStylo = frmPropriete.LigneCouleur;
                EpaisseurStylo = frmPropriete.LigneEpaisseur;
                StyleStylo = frmPropriete.LigneStyle;
                Fleche = frmPropriete.FlecheDebut;
                TailleFleche = frmPropriete.FlecheTaille;


                CouleurContour = frmPropriete.CouleurContour;
                CouleurFond = frmPropriete.CouleurFond;
                CouleurTexte = frmPropriete.CouleurTexte;
                DessineContour = frmPropriete.DessineContour;
                DessineFond = frmPropriete.DessineFond;
                EpaisseurContour = frmPropriete.EpaisseurContour;
                FontTexte = frmPropriete.FontTexte;
                m_Texte = frmPropriete.Texte;

                // Text or font may have changed, so the label size is recomputed before the
                // refresh is raised.
                CalculeTailleEtiquette();

                OnARafraichir();
            }
        }

        /// <summary>
        /// Picks the region from the mouse position _p, using the same diagonals that DrawTraits
        /// applies to the target. It then tests the two segments that DrawTraits draws in that
        /// region. Each test accepts offsets of -2 to +2 px, because both bounds are strict.
        /// </summary>
        private bool SiSurLigne(Point _p)
        {
            Rectangle rRect = GetCoordonneesEcranEtiquette();

            //m_PointsEcran[1]=destination

            if (AuDessusEquationD1(_p) == true)
            {
                if (AuDessusEquationD2(_p) == true)
                {
                    int iIY = rRect.Y - ((rRect.Y - m_PointsEcran[1].Y) / 2);
                    int iVX = m_PointsEcran[0].X;

                    // Si on est sur la deuxième portion de ligne
                    if (_p.Y <= iIY)
                    {
                        // Au dessus de l'étiquette...
                        if (_p.Y < m_PointsEcran[1].Y)
                            return false;
                      
                        // Cas spécial où le second point a un X = au premier de la seconde ligne
                        if (m_PointsEcran[1].X == iVX)
                        {
                            // When the second segment is vertical, the slope would need a division
                            // by zero, so only the horizontal distance is tested.
                            if (_p.X > iVX - 3 && _p.X < iVX + 3)
                                return true;
                            return false;
                        }

                        // Les tests sont à l'envers car axes inverse
                        double dPente = Convert.ToDouble(m_PointsEcran[1].Y - iIY) / Convert.ToDouble(m_PointsEcran[1].X - iVX);
                        double c = Convert.ToDouble(m_PointsEcran[1].Y) - (dPente * m_PointsEcran[1].X);
                        // Continuing the example in DrawTraits with anchorX=150: the slope is
                        // (30-40)/(50-150)=0.1 and c=30-0.1*50=25. At _p.X=100 the line gives
                        // Y=35, so Y from 33 to 37 counts as a hit. Only the vertical distance is
                        // measured.
                        int iPY = Convert.ToInt32((dPente * _p.X) + c);
                        if (_p.Y > iPY - 3 && _p.Y < iPY + 3)
                            return true;

                        return false ;
                    }

                    // Otherwise the mouse is between the label and the elbow, on the vertical
                    // first segment at the anchor's X.
                    if (_p.X > iVX - 3 && _p.X < iVX + 3)
                        return true;
                    return false;

                }

                // Right region: the elbow X is halfway between the label's right edge and the
                // target, matching DrawTraits.
                int iIX = rRect.Right;
                iIX += (m_PointsEcran[1].X - iIX) / 2;
                int iVY = m_PointsEcran[0].Y;

                // Si on est sur la deuxième portion de ligne
                if (_p.X >= iIX)
                {
                    // Au dessus de l'étiquette...
                    if (_p.X > m_PointsEcran[1].X)
                        return false;

                    // Cas spécial
                    if (m_PointsEcran[1].Y == iVY)
                    {
                        if (_p.Y > iVY - 3 && _p.Y < iVY + 3)
                            return true;
                        return false;
                    }

                    // Les tests sont à l'envers car axes inverse
                    double dPente = Convert.ToDouble(m_PointsEcran[1].Y - iVY) / Convert.ToDouble(m_PointsEcran[1].X - iIX);
                    double c = Convert.ToDouble(m_PointsEcran[1].Y) - (dPente * m_PointsEcran[1].X);
                    int iVX = Convert.ToInt32((dPente * _p.X) + c);
                    if (_p.Y > iVX - 3 && _p.Y < iVX + 3)
                        return true;

                    return false;
                }

                if (_p.Y > iVY - 3 && _p.Y < iVY + 3)
                    return true;
                return false;
            }

            if (AuDessusEquationD2(_p) == false)
            {
                // In the bottom region iIX holds a Y value: the elbow halfway between the label
                // bottom and the target.
                int iIX = rRect.Bottom;
                iIX += (m_PointsEcran[1].Y - iIX) / 2;
                int iVX = m_PointsEcran[0].X;

                // Si on est sur la deuxième portion de ligne
                if (_p.Y >= iIX)
                {
                    // Au dessus de l'étiquette...
                    if (_p.Y > m_PointsEcran[1].Y)
                        return false;

                    // Cas spécial
                    if (m_PointsEcran[1].X == iVX)
                    {
                        if (_p.X > iVX - 3 && _p.X < iVX + 3)
                            return true;
                        return false;
                    }

                    // Les tests sont à l'envers car axes inverse
                    double dPente = Convert.ToDouble(m_PointsEcran[1].Y - iIX) / Convert.ToDouble(m_PointsEcran[1].X - iVX);
                    double c = Convert.ToDouble(m_PointsEcran[1].Y) - (dPente * m_PointsEcran[1].X);
                    int iVY = Convert.ToInt32((dPente * _p.X) + c);
                    if (_p.Y > iVY - 3 && _p.Y < iVY + 3)
                        return true;

                    return false;
                }

                if (_p.X > iVX - 3 && _p.X < iVX + 3)
                    return true;
                return false;
            }

            // Left region, the last remaining case: the elbow X is halfway between the label's
            // left edge and the target.
            int iIIX = rRect.X - ((rRect.X - m_PointsEcran[1].X) / 2);
            int iVVY = m_PointsEcran[0].Y;

            // Si on est sur la deuxième portion de ligne
            if (_p.X <= iIIX)
            {
                // Au dessus de l'étiquette...
                if (_p.X < m_PointsEcran[1].X)
                    return false;

                // Cas spécial où le second point a un Y = au premier de la seconde ligne
                if (m_PointsEcran[1].Y == iVVY)
                {
                    if (_p.Y > iVVY - 3 && _p.Y < iVVY + 3)
                        return true;
                    return false;
                }

                // Les tests sont à l'envers car axes inverse
                double dPente1 = Convert.ToDouble(m_PointsEcran[1].Y - iVVY) / Convert.ToDouble(m_PointsEcran[1].X - iIIX);
                double c1 = Convert.ToDouble(m_PointsEcran[1].Y) - (dPente1 * m_PointsEcran[1].X);
                int iVVX = Convert.ToInt32((dPente1 * _p.X) + c1);
                if (_p.Y > iVVX - 3 && _p.Y < iVVX + 3)
                    return true;

                return false;
            }

            if (_p.Y > iVVY - 3 && _p.Y < iVVY + 3)
                return true;
            return false;
        }

        /// <summary>
        /// The base handler runs first and sets ActionEnCours; this method then records only which
        /// part was grabbed.
        /// </summary>
        public override void EventMouseDown(object _sender, MouseEventArgs _args)
        {
            base.EventMouseDown(_sender, _args);
            if (ActionEnCours == E_ActionEnCours.PointMove)
            {
                m_EmplacementCurseur = E_CURSEUR.Point;
                return;
            }

            if (ActionEnCours == E_ActionEnCours.OutilMove)
            {
                if (SiSurLigne(_args.Location))
                {
                    m_EmplacementCurseur = E_CURSEUR.Ligne;
                    return;
                }

                m_EmplacementCurseur = E_CURSEUR.Etiquette;
            }
        }

        public override void EventMouseMove(object _sender, MouseEventArgs _args)
        {
            if (_args.Button == MouseButtons.Left)
            {
                if (m_EmplacementCurseur == E_CURSEUR.Etiquette)
                {
                    // A drag that started on the label is turned into a move of point 0, the
                    // anchor, before the base handler runs. This replaces the OutilMove set on
                    // mouse-down.
                    m_PointSelection = 0;
                    m_ActionEnCours = E_ActionEnCours.PointMove;
                    base.EventMouseMove(_sender, _args);
                }
                else
                    base.EventMouseMove(_sender, _args);
                OnARafraichir();
            }
            else
            {
                // With no left button pressed, the cursor becomes SizeAll over the callout. The
                // previous cursor is saved only when it is not already SizeAll, so leaving the
                // callout restores the cursor the panel had before.
                if (_sender is Control)
                {
                    Control c = _sender as Control;

                    if (SiSourisAuDessus(_args.Location))
                    {
                        if(c.Cursor != Cursors.SizeAll)
                            m_PanelCursor = c.Cursor;
                        c.Cursor = Cursors.SizeAll;
                    }
                    else
                    {
                        if (c.Cursor == Cursors.SizeAll)
                            c.Cursor = m_PanelCursor;
                    }
                }
            }
        }





        /// <summary>
        /// Tests whether _p is on or above the diagonal from the top-left to the bottom-right
        /// corner. Screen Y grows downward, so "above" means a smaller or equal Y. With a
        /// zero-width rectangle the slope is not finite and Convert.ToInt32 throws.
        /// </summary>
        private bool AuDessusEquationD1(Point _p)
        {
            Rectangle rRect = GetCoordonneesEcranEtiquette();
            double a = Convert.ToDouble(rRect.Y - rRect.Bottom) / Convert.ToDouble(rRect.X - rRect.Right);
            double b = Convert.ToDouble(rRect.Y) - a * Convert.ToDouble(rRect.X);

            if (_p.Y <= (Convert.ToInt32(a * _p.X + b)))
                return true;

            return false;


        }

        /// <summary>
        /// Tests against the other diagonal, from the top-right to the bottom-left corner: its
        /// slope is negative and it passes through (Right, Y).
        /// </summary>
        private bool AuDessusEquationD2(Point _p)
        {
            Rectangle rRect = GetCoordonneesEcranEtiquette();
            double a = Convert.ToDouble(rRect.Bottom - rRect.Y) / Convert.ToDouble(rRect.X - rRect.Right);
            double b = Convert.ToDouble(rRect.Y) - a * Convert.ToDouble(rRect.Right);

            if (_p.Y <= (Convert.ToInt32(a * _p.X + b)))
                return true;

            return false;
        }
    }
}
