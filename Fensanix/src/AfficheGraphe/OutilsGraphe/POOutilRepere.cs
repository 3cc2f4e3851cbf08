/*
 * Draws a vertical or horizontal marker line across a graph window at one point of a curve, with a
 * second small label that shows the curve's abscissa or ordinate value at that point. The base
 * class keeps the point as screen coordinates (m_PointsEcran[0]) and as value coordinates
 * (Points[0]). Every move converts between the two and then rebuilds the value label's text and
 * position. A mouse press decides, through m_CurseurSurRepere, whether the following moves and
 * release go to the value label or to the base tool. m_RafraichissementEffectif blocks drawing
 * while a drag recomputes coordinates and text. Only the curve's ordinate series name is
 * serialized with the tool, so after loading, the curve must be given back through SetCourbe
 * before anything is drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.Serialization;

using Fensanix.AfficheGraphe.Courbes;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
	/// <summary>
	/// Summary description for POOutilRepere.
	/// Cet outil est à utiliser avec les courbes graduées.
	/// </summary>
	[Serializable()]
	internal class POOutilRepere : POOutilEtiquette, POInterfaceOutilsCourbe
    {
        /// <summary>
        /// Taken from the ordinate series' unique name at construction and saved with the tool. It
        /// is the only trace of the curve that survives serialization.
        /// </summary>
        private string m_NomSerie = "";

        /// <summary>
        /// Not serialized, so it is null after deserialization, and both draw methods return early
        /// until SetCourbe supplies a curve.
        /// </summary>
        [NonSerialized]
        private POBaseCourbe m_Courbe = null;

        /// <summary>
        /// Nom de la série
        /// </summary>
        public string GetNomSerie()
        {
            return m_NomSerie;
        }

        /// <summary>
        /// Element graphique
        /// </summary>
        public POBaseCourbe GetCourbe() 
        { 
            return m_Courbe; 
        }
        /// <summary>
        /// Neither m_NomSerie nor the value label's text is updated here. The text changes only on
        /// the next drag or on MetAJour.
        /// </summary>
        public void SetCourbe(POBaseCourbe _courbe)
        {
            m_Courbe = _courbe;
        }

        /// <summary>
        /// Etiquette du repère
        /// </summary>
        private POOutilEtiquette m_EtiquetteRepere;

        public enum E_Orientation { Vertical, Horizontal };
        /// <summary>
        /// Not set in the main constructor, so a new tool is Vertical, the enum's first value.
        /// </summary>
        private E_Orientation m_Orientation;

        /// <summary>
        /// Couleur du stylo dessinant l'outil repère
        /// </summary>
        private Color m_CouleurStylo = Color.Black;

        /// <summary>
        /// Style de la ligne du stylo dessinant l'outil repère
        /// </summary>
        private DashStyle m_StyleStylo = DashStyle.Dash;

        /// <summary>
        /// Epaisseur du stylo dessinant l'outil repère
        /// </summary>
        private int m_EpaisseurStylo = 1;

        /// <summary>
        /// Set by EventMouseDown when the press lands on the visible value label. It sends the
        /// following left-button moves and the release to that label instead of the base tool, and
        /// EventMouseUp clears it.
        /// </summary>
        private bool m_CurseurSurRepere;

        /// <summary>
        /// Flag d'affichage du repère numérique
        /// </summary>
        private bool m_AfficheRepere = true;

        /// <summary>
        /// Flag autorisant le tracé de l'outil
        /// </summary>
        private bool m_RafraichissementEffectif = true;

        /// <summary>
        /// Constructeur
        /// </summary>
        public POOutilRepere(Point _pointAncrage, POEchelle _echelle, POBaseCourbe _courbe) : base(_pointAncrage, _echelle)
		{
            // The curve is dereferenced right below to read its series, so a null curve is
            // rejected at once.
            if (_courbe == null)
            {
                throw new ArgumentNullException();
            }
            m_Texte = "Repère";
            m_Courbe = _courbe;
            // SerieOrdonnee is dereferenced without a check, so a curve without an ordinate series
            // fails here.
            m_NomSerie = m_Courbe.SerieOrdonnee.NomUnique;

            // Must run before the text is built, because the text reads Points[0].
            // m_EtiquetteRepere is still null at this point, so the override only updates the base
            // tool.
            ChangeCoordonneesValeur();

            // The value label starts 50 pixels below the anchor. For example, an anchor at (120,
            // 80) puts it at (120, 130).
            m_EtiquetteRepere = new POOutilEtiquette(new Point(_pointAncrage.X, _pointAncrage.Y + 50), _echelle);
            m_EtiquetteRepere.FontTexte = new Font(FontFamily.GenericSansSerif, 8);
            m_EtiquetteRepere.CouleurFond = Color.BlanchedAlmond;

            if (m_Courbe.SerieAbscisse != null)
            {
                // The format is "f" followed by the series precision. For example, precision 2 and
                // X = 3.14159 give "3.14", and the unit symbol follows with no space.
                m_EtiquetteRepere.Texte = m_Courbe.SerieAbscisse.Nom + " = " +
                    Points[0].X.ToString("f" + m_Courbe.SerieAbscisse.Grandeur.Precision) + m_Courbe.SerieAbscisse.Grandeur.SymboleUnite;
            }
            else
            {
                // Without an abscissa series a fixed three-decimal format is used, so X = 3.14159
                // shows "x = 3.142".
                m_EtiquetteRepere.Texte = "x = " + Points[0].X.ToString("f3");
            }
            // Called after m_Texte is set, as the double-click handler also does after changing
            // the text and font.
            CalculeTailleEtiquette();
        }

        #region Sérialisation

        /// <summary>
        /// m_Courbe stays null here. m_AfficheRepere is not saved, so its initializer makes a
        /// reloaded tool show its value label again.
        /// </summary>
        public POOutilRepere(SerializationInfo _info, StreamingContext _context) : base(_info, _context)
        {
            // The value label is restored as a whole object. Every key read here must match a key
            // written by GetObjectData.
            m_EtiquetteRepere = (POOutilEtiquette)_info.GetValue("Etiquette", typeof(POOutilEtiquette));
            m_CouleurStylo = (Color)_info.GetValue("StyloCouleur", typeof(Color));
            m_StyleStylo = (DashStyle)_info.GetValue("StyloStyle", typeof(DashStyle));
            m_EpaisseurStylo = _info.GetInt32("StyloEpaisseur");
            m_NomSerie = _info.GetString("NomSerie");
            m_Orientation = (E_Orientation)_info.GetValue("Orientation", typeof(E_Orientation));
        }

        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            // The base data is written first, under its own keys, and the keys below must match
            // the deserialization constructor.
            base.GetObjectData(_info, _context);
            _info.AddValue("Etiquette", m_EtiquetteRepere, typeof(POOutilEtiquette));
            _info.AddValue("StyloCouleur", m_CouleurStylo, typeof(Color));
            _info.AddValue("StyloStyle", m_StyleStylo, typeof(DashStyle));
            _info.AddValue("StyloEpaisseur", m_EpaisseurStylo);
            _info.AddValue("NomSerie", m_NomSerie);
            _info.AddValue("Orientation", m_Orientation, typeof(E_Orientation));
        }
        #endregion

        #region Propriétés

        /// <summary>
        /// Indique la couleur du stylo
        /// </summary>
        public Color CouleurStylo
        {
            get { return m_CouleurStylo; }
            // Pen setters do not redraw. The double-click handler calls OnARafraichir after
            // changing them.
            set { m_CouleurStylo = value; }
        }

        /// <summary>
        /// Indique le style de la ligne du stylo
        /// </summary>
        public DashStyle StyleStylo
        {
            get { return m_StyleStylo; }
            set { m_StyleStylo = value; }
        }

        /// <summary>
        /// Indique l'épaisseur du stylo
        /// </summary>
        public int EpaisseurStylo
        {
            get { return m_EpaisseurStylo; }
            set { m_EpaisseurStylo = value; }
        }

        public bool AfficheRepere
        {
            get { return m_AfficheRepere; }
            // When false, the value label is neither drawn nor hit-tested in SiSourisAuDessus and
            // EventMouseDown.
            set { m_AfficheRepere = value; }
        }

        public E_Orientation Orientation
        {
            get { return m_Orientation; }
            // Only the field changes. The value label's position and text follow the new
            // orientation after MetAJour, as the double-click handler does.
            set { m_Orientation = value; }
        }
        
        #endregion

        #region Dessins

        /// <summary>
        /// Dessin de l'outil sélectionné
        /// </summary>
        internal override void DrawSelectionne(Graphics _g)
        {
            if (m_Courbe == null)
            {
                return;
            }
            // Tracé uniquement si la courbe est active ...
            if (!m_Courbe.Affiche)
            {
                return;
            }
            // False only while a left-button drag in EventMouseMove is rebuilding coordinates and
            // text.
            if (!m_RafraichissementEffectif)
            {
                return;
            }

            // The pen is built on every draw from the three pen settings, which the properties and
            // the dialog can change.
            Pen pen = new Pen(m_CouleurStylo, m_EpaisseurStylo);
            pen.DashStyle = m_StyleStylo;

            if (m_Orientation == E_Orientation.Vertical)
            {
                // A vertical line runs from FenetreOrigine.Y up by the window height. For example,
                // origin Y = 400 and height 300 draw from Y = 400 to Y = 100.
                _g.DrawLine(pen, m_PointsEcran[0].X, m_Echelle.FenetreOrigine.Y, m_PointsEcran[0].X, m_Echelle.FenetreOrigine.Y - m_Echelle.FenetreSize.Height);
            }
            else
            {
                // A horizontal line spans the window width from FenetreOrigine.X, at the anchor's
                // screen Y.
                _g.DrawLine(pen, m_Echelle.FenetreOrigine.X, m_PointsEcran[0].Y, m_Echelle.FenetreOrigine.X + m_Echelle.FenetreSize.Width, m_PointsEcran[0].Y);
            }
            // The tool's own label is drawn after the line so it sits on top of it, and the value
            // label is drawn last.
            base.DrawSelectionne(_g);

            if (m_AfficheRepere)
            {
                m_EtiquetteRepere.DrawSelectionne(_g);
            }
        }

        /// <summary>
        /// Dessin de l'outil non sélectionné
        /// </summary>
        internal override void DrawNonSelectionne(Graphics _g)
        {
            if (m_Courbe == null)
            {
                return;
            }
            // Tracé uniquement si la courbe est active ...
            if (!m_Courbe.Affiche)
            {
                return;
            }

            if (!m_RafraichissementEffectif)
            {
                return;
            }

            Pen pen = new Pen(m_CouleurStylo, m_EpaisseurStylo);
            pen.DashStyle = m_StyleStylo;

            // Same line geometry as DrawSelectionne. A change in one draw method must be made in
            // the other.
            if (m_Orientation == E_Orientation.Vertical)
            {
                _g.DrawLine(pen, m_PointsEcran[0].X, m_Echelle.FenetreOrigine.Y, m_PointsEcran[0].X, m_Echelle.FenetreOrigine.Y - m_Echelle.FenetreSize.Height);
            }
            else
            {
                _g.DrawLine(pen, m_Echelle.FenetreOrigine.X, m_PointsEcran[0].Y, m_Echelle.FenetreOrigine.X + m_Echelle.FenetreSize.Width, m_PointsEcran[0].Y);
            }
            base.DrawNonSelectionne(_g);

            if (m_AfficheRepere)
            {
                m_EtiquetteRepere.DrawNonSelectionne(_g);
            }
        }

        #endregion

        #region Gestion des évènements souris

        /// <summary>
        /// Traitement de l'évènement Souris cliqué
        /// </summary>
        public override void EventMouseDown(Object _sender, MouseEventArgs _args)
        {
            // Reset on every press so an earlier label drag cannot route new moves to the label.
            m_CurseurSurRepere = false;

            if (m_AfficheRepere && m_EtiquetteRepere.SiSourisAuDessus(_args.Location))
            {
                m_EtiquetteRepere.EventMouseDown(_sender, _args);
                m_CurseurSurRepere = true;
            }
            else
            {
                // A press anywhere else goes to the base tool, which then moves the anchor and
                // with it the line.
                base.EventMouseDown(_sender, _args);
            }
        }// fin MouseDown

        /// <summary>
        /// Traitement de l'évènement Souris déplacée
        /// </summary>
        public override void EventMouseMove(Object _sender, MouseEventArgs _args)
        {
            // Only a left-button move drags. Other moves only change the cursor shape.
            if (_args.Button == MouseButtons.Left)
			{
				// Stops both draw methods from painting a half-updated state until the flag is set
				// back below.
				m_RafraichissementEffectif = false;

                if (m_CurseurSurRepere)
                {
                    m_EtiquetteRepere.EventMouseMove(_sender, _args);
                    if (m_Orientation == E_Orientation.Vertical)
                    {
                        // The label's screen position is copied to the line before value
                        // coordinates are recomputed, and the label text is built from them.
                        m_PointsEcran[0].X = m_EtiquetteRepere.GetPointIndex(0).X;
                    }
                    else
                    {
                        // Only the coordinate across the line is copied, so dragging the value
                        // label along a horizontal line moves the line vertically while the label
                        // keeps its own X.
                        m_PointsEcran[0].Y = m_EtiquetteRepere.GetPointIndex(0).Y;
                    }
                    // Converts the new screen point to values for both the tool and the label,
                    // through the override below.
                    ChangeCoordonneesValeur();

                    if (m_Courbe != null)
                    {
                        if (m_Orientation == E_Orientation.Vertical)
                        {
                            // Unlike the constructor, this branch does not check SerieOrdonnee
                            // for null before using it.
                            if (m_Courbe.SerieAbscisse != null)
                            {
                                m_EtiquetteRepere.Texte = m_Courbe.SerieAbscisse.Nom + " = " +
                                    Points[0].X.ToString("f" + m_Courbe.SerieAbscisse.Grandeur.Precision) + m_Courbe.SerieAbscisse.Grandeur.SymboleUnite;
                            }
                            else
                            {
                                m_EtiquetteRepere.Texte = "x = " + Points[0].X.ToString("f3");
                            }
                        }
                        else
                        {
                            // A horizontal line shows the ordinate value, using the ordinate
                            // series' precision and unit.
                            m_EtiquetteRepere.Texte = m_Courbe.SerieOrdonnee.Nom + " = " +
                                Points[0].Y.ToString("f" + m_Courbe.SerieOrdonnee.Grandeur.Precision) + m_Courbe.SerieOrdonnee.Grandeur.SymboleUnite;
                        }
                    }
                    else
                    {
                        // Without a curve both orientations fall back to a three-decimal value
                        // with a generic name.
                        if (m_Orientation == E_Orientation.Vertical)
                        {
                            m_EtiquetteRepere.Texte = "x = " + Points[0].X.ToString("f3");
                        }
                        else
                        {
                            m_EtiquetteRepere.Texte = "y = " + Points[0].Y.ToString("f3");
                        }
                    }
                    m_RafraichissementEffectif = true;
                    // Called after the flag is back to true so the redraw actually paints.
                    OnARafraichir();
                }
                else
				{
					// The base tool moves first. The value label is then realigned onto the line
					// and its text rebuilt from the new Points[0].
					base.EventMouseMove(_sender, _args);

                    if (m_Orientation == E_Orientation.Vertical)
                    {
                        ChangeAbscisseRepere();
                    }
                    else
                    {
                        ChangeOrdonneeRepere();
                    }
					m_RafraichissementEffectif = true;
					OnARafraichir();
				}
			}
			else
			{
				if (_sender is Control)
                {
					Control ctrl = _sender as Control;

					if (SiSourisAuDessus(_args.Location))
					{
						if (ctrl.Cursor != Cursors.SizeAll)
						{
							// The control's cursor is saved only when it is not already SizeAll,
							// so m_PanelCursor keeps the cursor to restore, not SizeAll.
							m_PanelCursor = ctrl.Cursor;
						}
						ctrl.Cursor = Cursors.SizeAll;
					}
					else
					{
						if (ctrl.Cursor == Cursors.SizeAll)
						{
							// The cursor is restored only if this tool set SizeAll, leaving other
							// cursors alone.
							ctrl.Cursor = m_PanelCursor;
						}// fin de si (ctrl.Cursor == Cursors.SizeAll)
					}
				}// fin de si (_sender is Control)
			}
        }// fin MouseMove

        /// <summary>
        /// Traitement de l'évènement Souris arrêtée de cliqué
        /// </summary>
		public override void EventMouseUp(Object _sender, MouseEventArgs _args)
        {
            // The release goes to whichever object received the press, as m_CurseurSurRepere
            // records.
            if (m_CurseurSurRepere)
            {
                m_EtiquetteRepere.EventMouseUp(_sender, _args);
                m_CurseurSurRepere = false;
            }
            else
            {
				base.EventMouseUp(_sender, _args);
            }
        }// fin de MouseUp

        /// <summary>
        /// Traitement de l'évènement double-clic Souris
        /// </summary>
        public override void EventMouseDblClick(Object _sender, MouseEventArgs _args)
        {
            // The dialog shows the value label's look, but the tool's own text in its text field.
            PODlgProprietes dialog = new PODlgProprietes();
            dialog.CouleurContour = m_EtiquetteRepere.CouleurContour;
            dialog.CouleurFond = m_EtiquetteRepere.CouleurFond;
            dialog.CouleurTexte = m_EtiquetteRepere.CouleurTexte;
            dialog.DessineContour = m_EtiquetteRepere.DessineContour;
            dialog.DessineFond = m_EtiquetteRepere.DessineFond;
            dialog.EpaisseurContour = m_EtiquetteRepere.EpaisseurContour;
            dialog.FontTexte = m_EtiquetteRepere.FontTexte;
            dialog.Texte = m_Texte;

            dialog.LigneCouleur = CouleurStylo;
            dialog.LigneEpaisseur = EpaisseurStylo;
            dialog.LigneStyle = StyleStylo;

            // A marker line has no arrow heads, so both arrow choices are turned off.
            dialog.ChoixFleche = false;
            dialog.ChoixFlecheFin = false;

            dialog.PeutChangerOrientation = true;
            dialog.OrientationVertical = (m_Orientation == E_Orientation.Vertical ? true : false);

            // A double-click on the tool's own label opens the text tab. A double-click anywhere
            // else opens the line tab.
            if (GetCoordonneesEcranEtiquette().Contains(_args.Location))
            {
                dialog.TabControl.SelectedTab = dialog.TabPageTexte;
            }
            else
            {
                dialog.TabControl.SelectedTab = dialog.TabPageLigne;
            }
           
            // Cancelling leaves the tool and both labels unchanged.
            if (dialog.ShowDialog() == DialogResult.OK)
            {                                
                CouleurStylo = dialog.LigneCouleur;
                EpaisseurStylo = dialog.LigneEpaisseur;
                StyleStylo = dialog.LigneStyle;

                m_EtiquetteRepere.CouleurContour = dialog.CouleurContour;
                m_EtiquetteRepere.CouleurFond = dialog.CouleurFond;
                m_EtiquetteRepere.CouleurTexte = dialog.CouleurTexte;
                m_EtiquetteRepere.DessineContour = dialog.DessineContour;
                m_EtiquetteRepere.DessineFond = dialog.DessineFond;
                m_EtiquetteRepere.FontTexte = dialog.FontTexte;

                // The same colours, outline flags and font go to the tool's own label as to the
                // value label, so the two look alike.
                CouleurContour = dialog.CouleurContour;
                CouleurFond = dialog.CouleurFond;
                CouleurTexte = dialog.CouleurTexte;
                DessineContour = dialog.DessineContour;
                DessineFond = dialog.DessineFond;
                FontTexte = dialog.FontTexte;
                m_Texte = dialog.Texte;

                // MetAJour then moves the value label and rebuilds its text for the chosen
                // orientation. CalculeTailleEtiquette follows the change of text and font.
                m_Orientation = (dialog.OrientationVertical == true ? E_Orientation.Vertical : E_Orientation.Horizontal);
                MetAJour();
                CalculeTailleEtiquette();
                OnARafraichir();
            }// fin de si (dialog.ShowDialog() == DialogResult.OK)
        }// fin EventDblClick
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Déterminer la valeur du repère horizontal
        /// </summary>
        private void ChangeAbscisseRepere()
        {
            // Without a curve the value label is neither relabelled nor moved.
            if (m_Courbe == null)
            {
                return; 
            }
            if (m_Courbe.SerieAbscisse != null)
            {
                m_EtiquetteRepere.Texte = m_Courbe.SerieAbscisse.Nom + " = " +
                    Points[0].X.ToString("f" + m_Courbe.SerieAbscisse.Grandeur.Precision) + m_Courbe.SerieAbscisse.Grandeur.SymboleUnite;
            }
            else
            {
                m_EtiquetteRepere.Texte = "x = " + Points[0].X.ToString("f3");
            }
            // The label keeps its Y and takes the line's X, so it stays on the line. For example,
            // a line at X = 240 moves a label at (100, 130) to (240, 130).
            Point pt = m_EtiquetteRepere.GetPointIndex(0);
            m_EtiquetteRepere.ChangePointCoordonnees(0, new Point(m_PointsEcran[0].X, pt.Y));
            // The label's value coordinates are recomputed from its new screen point.
            m_EtiquetteRepere.ChangeCoordonneesValeur();
        }

        /// <summary>
        /// Determiner la valeur du repère vertical
        /// </summary>
        private void ChangeOrdonneeRepere()
        {
            if (m_Courbe == null)
            {
                return;
            }
            if (m_Courbe.SerieOrdonnee != null)
            {
                m_EtiquetteRepere.Texte = m_Courbe.SerieOrdonnee.Nom + " = " +
                    Points[0].Y.ToString("f" + m_Courbe.SerieOrdonnee.Grandeur.Precision) + m_Courbe.SerieOrdonnee.Grandeur.SymboleUnite;
            }
            else
            {
                m_EtiquetteRepere.Texte = "y = " + Points[0].Y.ToString("f3");
            }

            Point pt = m_EtiquetteRepere.GetPointIndex(0);
            // The horizontal counterpart keeps the label's X and takes the line's Y.
            m_EtiquetteRepere.ChangePointCoordonnees(0, new Point(pt.X, m_PointsEcran[0].Y));
            m_EtiquetteRepere.ChangeCoordonneesValeur();
        }

        #endregion

        #region Interface Base

        public override void ChangeCoordonneesEcran()
        {
            base.ChangeCoordonneesEcran();

            // Guards the same case as ChangeCoordonneesValeur, when the value label does not exist
            // yet.
            if (m_EtiquetteRepere != null)
            {
                m_EtiquetteRepere.ChangeCoordonneesEcran();
            }
        }// fin ChangeCoordonneesEcran
        
		public override void ChangeCoordonneesValeur()
        {
            base.ChangeCoordonneesValeur();

            // Null while the main constructor runs, because it calls this method before creating
            // the value label.
            if (m_EtiquetteRepere != null)
            {
                m_EtiquetteRepere.ChangeCoordonneesValeur();
            }
        }// fin méthode ChangeCoordonneesValeur

        /// <summary>
        /// Détermine si la souris est au dessus de l'outil
        /// </summary>
        public override bool SiSourisAuDessus(Point _posSouris)
        {
            // A hidden value label cannot be hit. Otherwise a hit on the tool's label, the line or
            // the value label counts.
            if (!m_AfficheRepere)
            {
                return (base.SiSourisAuDessus(_posSouris) || SiSourisSurLigne(_posSouris));
            }
            else
            {
                return (base.SiSourisAuDessus(_posSouris) || SiSourisSurLigne(_posSouris) || m_EtiquetteRepere.SiSourisAuDessus(_posSouris));
            }
        }

        /// <summary>
        /// A vertical line is tested on the X coordinate, a horizontal line on the Y coordinate. For
        /// a vertical line the label's half-height is excluded around the anchor. For example, with
        /// a label 20 pixels high and the anchor at Y=100, clicks from Y=90 to Y=109 do not count
        /// as hits on the line.
        /// </summary>
        private bool SiSourisSurLigne(Point _posSouris)
        {
            if (m_Orientation == E_Orientation.Horizontal)
            {
                int y = m_PointsEcran[0].Y;
                // The band is strict. For example, y = 200 accepts Y from 198 to 202, and X must
                // lie within the window width.
                return (_posSouris.Y > y - 3 && _posSouris.Y < y + 3 &&
                    _posSouris.X >= m_Echelle.FenetreOrigine.X &&
                    _posSouris.X <= m_Echelle.FenetreOrigine.X + m_Echelle.FenetreSize.Width);
            }
            int x = m_PointsEcran[0].X;
            // The half-height is taken from the tool's own label size, m_TailleEtiquette, not from
            // the value label.
            int incert = m_TailleEtiquette.Height / 2;

            if (_posSouris.X > x - 3 && _posSouris.X < x + 3)
            {
                // The part above the excluded band counts from the control's top edge, Y = 0.
                if (_posSouris.Y >= 0 && _posSouris.Y < m_PointsEcran[0].Y - incert)
                {
                    return true;
                }
                else if (_posSouris.Y >= m_PointsEcran[0].Y + incert)
                {
                    if (_posSouris.Y < m_Echelle.FenetreOrigine.Y - m_Echelle.FenetreSize.Height)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Affecte l'échelle de l'outil.
        /// </summary>
        protected override void AffecteEchelle()
        {
            // Keeps the value label on the same scale as the tool, so its screen and value
            // conversions agree with the line.
            if (m_EtiquetteRepere != null)
            {
                m_EtiquetteRepere.Echelle = m_Echelle;
            }
        }

        /// <summary>
        /// Met à jour les coordonnées et le texte du repère
        /// </summary>
        public void MetAJour()
        {
            // Screen coordinates are refreshed first, because the realignment below reads
            // m_PointsEcran[0].
            ChangeCoordonneesEcran();

            if (m_Orientation == E_Orientation.Vertical)
            {
                ChangeAbscisseRepere();
            }
            else
            {
                ChangeOrdonneeRepere();
            }
        }// fin méthode MetAJour
        #endregion
    }// fin classe POOutilRepere
}// fin namespace
