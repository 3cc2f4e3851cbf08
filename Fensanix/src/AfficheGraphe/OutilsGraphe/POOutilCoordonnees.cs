/*
 * Draws a marker on a curve point: dashed lines run from point 0 to its two axis projections, and
 * a label placed at a pixel offset from the point shows its coordinates with the series units.
 * When point 0 moves on screen, the code converts it to values, rebuilds points 1 and 2 as (X, 0)
 * and (0, Y), converts them back to screen and rewrites the label text. The label goes through the
 * same conversions and uses the same scale as the tool. Nothing is drawn until a displayed curve
 * is attached. The curve itself is not serialized; only its series name is.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Fensanix.AfficheGraphe.Courbes;
using DaltaTec;
using AlvaTec;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    /// <summary>
    /// Three points: index 0 is the marked point, index 1 lies on the abscissa axis (Y = 0) and
    /// index 2 lies on the ordinate axis (X = 0).
    /// </summary>
    [Serializable]
    class POOutilCoordonnees : POBaseObjetDessin, POInterfaceOutilsCourbe
    {
        // Attributs
        [NonSerialized]
        private POBaseCourbe m_Courbe;
        /// <summary>
        /// The deserialization constructor does not read this field back, so it stays null after
        /// loading until MetAJour creates it; the null checks in the coordinate and scale overrides
        /// cover that window.
        /// </summary>
        private POOutilEtiquette m_Etiquette;
        private string m_NomSerie = "";
        /// <summary>
        /// Label position relative to point 0, in screen pixels; dragging the label changes this
        /// offset, not the point.
        /// </summary>
        private Point m_DeltaEtiquette = new Point(70, 4);

        // Attributs de style de dessin
        private Color m_CouleurStylo = Color.Black;
        private DashStyle m_StyleStylo = DashStyle.Dash;
        private int m_EpaisseurStylo = 1;

        public POBaseCourbe GetCourbe()
        {
            return m_Courbe;
        }

        public void SetCourbe(POBaseCourbe _courbe)
        {
            m_Courbe = _courbe;
        }

        public string GetNomSerie()
        {
            return m_NomSerie;
        }

        #region Accesseurs

        public Color CouleurStylo
        {
            get { return m_CouleurStylo; }
            set { m_CouleurStylo = value; }
        }

        public DashStyle StyleStylo
        {
            get { return m_StyleStylo; }
            set { m_StyleStylo = value; }
        }

        public int EpaisseurStylo
        {
            get { return m_EpaisseurStylo; }
            set { m_EpaisseurStylo = value; }
        }

        #endregion

        // Constructeurs
        public POOutilCoordonnees(Point _point, POBaseCourbe _courbe, POEchelle _echelle )
            :base(3, _echelle)
        {
            // Three slots, matching the count given to the base constructor; only the screen
            // position of point 0 is known at this stage.
            m_PointsEcran = new Point[3];
            m_Points = new POPointDouble[3];
            m_PointsEcran[0] = _point;
            m_Courbe = _courbe;

            if (_courbe != null)
            {
                // The series name is stored because the curve reference itself is not serialized.
                m_NomSerie = _courbe.SerieOrdonnee.NomUnique;
            }

            m_Etiquette = new POOutilEtiquette(new Point(_point.X + m_DeltaEtiquette.X, _point.Y + m_DeltaEtiquette.Y), _echelle);

            // Screen is converted to values first, because points 1 and 2 are built from the value
            // of point 0 and then converted back to screen; a point at value (2.5, 8) gives
            // projections (2.5, 0) and (0, 8).
            ChangeCoordonneesValeur();
            Points[1] = new POPointDouble(Points[0].X, 0);
            Points[2] = new POPointDouble(0, Points[0].Y);
            ChangeCoordonneesEcran();

            ModifieTexteEtiquette();
        }

        public POOutilCoordonnees(SerializationInfo _info, StreamingContext _context)
            :base(_info, _context)
        {
            // Only the label offset, series name and pen style are read back here, so the curve
            // stays null until SetCourbe and the label stays null until MetAJour.
            m_DeltaEtiquette = (Point)_info.GetValue("delta", typeof(Point));
            m_NomSerie = _info.GetString("NomSerie");
            LitStylo(_info, ref m_CouleurStylo, ref m_StyleStylo, ref m_EpaisseurStylo);
        }

        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            // These key names must match the ones read in the deserialization constructor.
            _info.AddValue("delta", m_DeltaEtiquette, typeof(Point));
            _info.AddValue("NomSerie", m_NomSerie);
            EcritStylo(_info, m_CouleurStylo, m_StyleStylo, m_EpaisseurStylo);
        }

        /// <summary>
        /// Méthode permettant de mettre à jour le texte de l'étiquette
        /// </summary>
        protected void ModifieTexteEtiquette()
        {
            // Defaults used when no curve or series is attached: three decimals and no unit.
            string formatAbscisse="F3", formatOrdonnee="F3", symboleAbscisse="", symboleOrdonnee="";

            //Si la courbe n'est pas null et que la série ordonnée n'est pas null on met à jour le format et le symbole
            if (m_Courbe != null && m_Courbe.SerieOrdonnee != null)
            {
                // The series precision becomes a fixed-point format, so a precision of 2 turns 1.5
                // into 1.50.
                formatOrdonnee = "F" + m_Courbe.SerieOrdonnee.Grandeur.Precision;
                symboleOrdonnee = m_Courbe.SerieOrdonnee.Grandeur.SymboleUnite;

                // The abscissa keeps the defaults when the curve has no abscissa series, even if
                // the ordinate has one.
                if (m_Courbe.SerieAbscisse != null)
                {
                    formatAbscisse = "F" + m_Courbe.SerieAbscisse.Grandeur.Precision;
                    symboleAbscisse = m_Courbe.SerieAbscisse.Grandeur.SymboleUnite;
                }
            }

            // Under a culture using a point as the decimal separator, abscissa precision 2 with
            // unit s and ordinate precision 3 with unit V give "( 1.50s ; 8.000V )".
            m_Etiquette.Texte = "( " + Points[0].X.ToString(formatAbscisse) + symboleAbscisse + " ; " + Points[0].Y.ToString(formatOrdonnee) + symboleOrdonnee + " )";
        }

        internal override void DrawSelectionne(Graphics _g)
        {
            // Nothing is drawn without a curve or while the curve is hidden, so the tool
            // disappears along with its curve.
            if (m_Courbe == null)
            {
                return;
            }

            if (!(m_Courbe.Affiche))
            {
                return;
            }
            
            // Dessin des lignes
            Pen p = new Pen(m_CouleurStylo, m_EpaisseurStylo);
            p.DashStyle = m_StyleStylo;
            _g.DrawLine(p, m_PointsEcran[0], m_PointsEcran[1]);
            _g.DrawLine(p, m_PointsEcran[0], m_PointsEcran[2]);
            
            // Dessin des carrés pour marquer les points
            base.DrawSelectionne(_g);

            // Dessin de l'étiquette
            m_Etiquette.DrawSelectionne(_g);
            // The cross is drawn last so that it sits over the squares and the label.
            DrawPoint(_g, m_PointsEcran[0]);
        }

        internal override void DrawNonSelectionne(Graphics _g)
        {
            if (m_Courbe == null)
            {
                return;
            }

            if (!(m_Courbe.Affiche))
            {
                return;
            }
            
            // Dessin des lignes
            Pen p = new Pen(m_CouleurStylo, m_EpaisseurStylo);
            p.DashStyle = m_StyleStylo;
            _g.DrawLine(p, m_PointsEcran[0], m_PointsEcran[1]);
            _g.DrawLine(p, m_PointsEcran[0], m_PointsEcran[2]);
            
            
            // Dessin des carrés pour marquer les points
            base.DrawNonSelectionne(_g);

            // Dessin de l'étiquette
            m_Etiquette.DrawNonSelectionne(_g);
        }

        public override void EventMouseMove(object _sender, MouseEventArgs _args)
        {
           if (ActionEnCours == E_ActionEnCours.PointMove && _args.Button == MouseButtons.Left)
            {
                // Only point 0 can be dragged; the projection points are rebuilt from it below.
                if (m_PointSelection != 0)
                {
                    return;
                }

                m_PointsEcran[m_PointSelection].X = _args.X;
                m_PointsEcran[m_PointSelection].Y = _args.Y;
                m_PointsEcran[1].X = _args.X;
                m_PointsEcran[2].Y = _args.Y;

                // The label moves with the point, so its offset stays the same.
                m_Etiquette.ChangePointCoordonnees(0, new Point(m_PointsEcran[0].X + m_DeltaEtiquette.X, m_PointsEcran[0].Y + m_DeltaEtiquette.Y));

                ChangeCoordonneesValeur();
                Points[1] = new POPointDouble(Points[0].X, 0);
                Points[2] = new POPointDouble(0, Points[0].Y);
                ChangeCoordonneesEcran();
                ModifieTexteEtiquette();
               
                OnARafraichir();
            }
            else if (ActionEnCours == E_ActionEnCours.OutilMove && _args.Button == MouseButtons.Left)
            {
                // Adds the mouse movement since the last event to the offset: with m_DeltaMove.X
                // at 100 and the mouse at 110, the offset X goes from 70 to 80.
                m_DeltaEtiquette.X -= m_DeltaMove.X - _args.X;
                m_DeltaEtiquette.Y -= m_DeltaMove.Y - _args.Y;

                m_Etiquette.ChangePointCoordonnees(0, new Point(m_PointsEcran[0].X + m_DeltaEtiquette.X, m_PointsEcran[0].Y + m_DeltaEtiquette.Y));

                ChangeCoordonneesValeur();
                ChangeCoordonneesEcran();

                // Saves this position so that the next move adds only the new movement.
                m_DeltaMove = _args.Location;

                OnARafraichir();
            }
            // Sinon, si le sender arrive jusqu'ici est un control, on vérifie si la souris est au dessus du point de départ.
            else if (_sender is Control)
            {
                Control ctrl = (_sender as Control);

                // Over the label or point 0 the move cursor is shown. The previous cursor is saved
                // only when it is not already SizeAll, so the move cursor never replaces the saved
                // one, and it is restored when the mouse leaves.
                if (SiSourisAuDessus(_args.Location))
                {
                    if (ctrl.Cursor != Cursors.SizeAll)
                        m_PanelCursor = ctrl.Cursor;

                    ctrl.Cursor = Cursors.SizeAll;
                }
                else if(ctrl.Cursor == Cursors.SizeAll)
                {
                    ctrl.Cursor = m_PanelCursor;
                }
            }
            
        }
        public override void EventMouseDblClick(object _sender, MouseEventArgs _args)
        {
            PODlgProprietes dlg = new PODlgProprietes();

            // The text is shown but not read back on OK, because ModifieTexteEtiquette rebuilds it
            // from the coordinates.
            dlg.Texte = m_Etiquette.Texte;
            dlg.FontTexte = m_Etiquette.FontTexte;
            dlg.CouleurContour = m_Etiquette.CouleurContour;
            dlg.CouleurFond = m_Etiquette.CouleurFond;
            dlg.CouleurTexte = m_Etiquette.CouleurTexte;
            dlg.EpaisseurContour = m_Etiquette.EpaisseurContour;
            dlg.DessineContour = m_Etiquette.DessineContour;
            dlg.DessineFond = m_Etiquette.DessineFond;

            // The arrow options do not apply to this tool.
            dlg.ChoixFleche = false;
            dlg.ChoixFlecheFin = false;

            dlg.LigneCouleur = m_CouleurStylo;
            dlg.LigneEpaisseur = m_EpaisseurStylo;
            dlg.LigneStyle = m_StyleStylo;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_Etiquette.FontTexte = dlg.FontTexte;
                m_Etiquette.CouleurContour = dlg.CouleurContour;
                m_Etiquette.CouleurFond = dlg.CouleurFond;
                m_Etiquette.CouleurTexte = dlg.CouleurTexte;
                m_Etiquette.EpaisseurContour = dlg.EpaisseurContour;
                m_Etiquette.DessineContour = dlg.DessineContour;
                m_Etiquette.DessineFond = dlg.DessineFond;

                m_CouleurStylo = dlg.LigneCouleur;
                m_EpaisseurStylo = dlg.LigneEpaisseur;
                m_StyleStylo = dlg.LigneStyle;

                OnARafraichir();
            }
        }

        protected override void DrawPoint(Graphics _g, Point _point)
        {
            Pen p = new Pen(Color.Aqua);

            // Draws a 9-pixel cross centred on the point.
            _g.DrawLine(p, _point.X - 4, _point.Y, _point.X + 4, _point.Y);
            _g.DrawLine(p, _point.X, _point.Y - 4, _point.X, _point.Y + 4);
        }

        public override bool SiSourisAuDessus(Point _posSouris)
        {
            if (m_Etiquette.SiSourisAuDessus(_posSouris))
            {
                return true;
            }
            else
            {
                // An 8-by-8 box around point 0; Rectangle.Contains excludes the right and bottom
                // edges, so X from x-4 to x+3 counts as a hit.
                Rectangle rect = new Rectangle(m_PointsEcran[0].X - 4, m_PointsEcran[0].Y - 4, 8, 8);
                if (rect.Contains(_posSouris))
                {
                    return true;
                }
            }

            return false;
        }

        public override void ChangeCoordonneesEcran()
        {
            base.ChangeCoordonneesEcran();
            // The label is null only between deserialization and MetAJour.
            if (m_Etiquette != null)
            {
                m_Etiquette.ChangeCoordonneesEcran();
            }
        }

        public override void ChangeCoordonneesValeur()
        {
            base.ChangeCoordonneesValeur();
            if (m_Etiquette != null)
            {
                m_Etiquette.ChangeCoordonneesValeur();
            }
        }

        protected override void AffecteEchelle()
        {
            // Keeps the label on the same scale as the tool.
            if (m_Etiquette != null)
            {
                m_Etiquette.Echelle = m_Echelle;
            }
        }

        public void MetAJour()
        {            
            // Screen points are recomputed from the values before the new label is placed, so the
            // label lands at the offset from the current position of point 0.
            ChangeCoordonneesEcran();
            m_Etiquette = new POOutilEtiquette(new Point(m_PointsEcran[0].X + m_DeltaEtiquette.X, m_PointsEcran[0].Y + m_DeltaEtiquette.Y), m_Echelle);

            ChangeCoordonneesValeur();
            ModifieTexteEtiquette();
            OnARafraichir();
        }
    }
}
