/*
 * A line tool kept tangent to a curve at an anchor point, with a movable text label that shows the
 * line's equation. The slope and intercept define y = m_Coefficient * x + m_Ordonnee in value
 * units. Dragging an endpoint moves it along that line, while a vertical tangent, held as NaN,
 * lets the endpoint move only vertically. Every change of screen or value coordinates is passed on
 * to the label, so both stay in the same frame, and OnEvenementAffiche rewrites the label text
 * after the line changes. The curve reference is not serialized: after loading, only the series
 * name is kept, both draw methods skip drawing until SetCourbe supplies a curve, and the slope is
 * rebuilt from the stored endpoints.
 */
using System;
using System.Text;
using DaltaTec;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Fensanix.AfficheGraphe.Courbes;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    [Serializable]
    class POOutilTangenteAncree : POOutilLigne, POInterfaceOutilsCourbe
    {
        // #########################################
        // Attributs
        // #########################################

        #region Attributs d'instances

        [NonSerialized]
        private POBaseCourbe m_Courbe = null;
      
        /// <summary>
        /// Screen position of the anchor on the curve. A dragged endpoint is kept more than 3
        /// pixels away from it along the axis it moves on.
        /// </summary>
        private Point m_PointCourbe;

        /// <summary>
        /// Slope in value units. NaN marks a vertical tangent, and the deserialization constructor
        /// sets it that way when both endpoints share the same X.
        /// </summary>
        private double m_Coefficient;
        /// <summary>
        /// Intercept at x = 0. It is NaN whenever the slope is NaN.
        /// </summary>
        private double m_Ordonnee;
        
        /// <summary>
        /// Label that shows the equation. Its coordinates and scale follow the tool's.
        /// </summary>
        private POOutilEtiquette m_Etiquette;

        /// <summary>
        /// True from a mouse-down on the label until the next mouse-up, so that mouse moves drag
        /// the label instead of the line.
        /// </summary>
        [NonSerialized]
        private bool m_BougeEtiquette;

        #endregion

        #region Attributs de classe
        #endregion

        // #########################################
        // Accesseurs
        // #########################################

        string m_NomSerie="";

        /// <summary>
        /// The series unique name is the only link to the curve that is written by serialization.
        /// </summary>
        public string GetNomSerie()
        {
            return m_NomSerie;
        }



        public POBaseCourbe GetCourbe()
        {
            return m_Courbe;
        }




        public void SetCourbe(POBaseCourbe _courbe)
        {
            m_Courbe = _courbe;
        }

        

        #region Accesseurs de classe
        #endregion

        // #########################################
        // Constructeurs
        // #########################################

        #region Constructeurs d'instance
        /// <summary>
        /// Définit un outil tangente ancré sur une courbe
        /// </summary>
        /// <param name="_point1"> Coordonnées du premier point de l'outil</param>
        /// <param name="_point2"> Coordonnées du deuxieme point de l'outil</param>
        /// <param name="_pointCourbe"> Point d'ancrage sur la courbe</param>
        /// <param name="_courbe"> Courbe à laquelle l'outil est lié</param>
        /// <param name="_coeff"> Coefficient directeur de la tangente</param>
        /// <param name="_ordonnee"> Ordonnée à l'origine de la tangente</param>
        public POOutilTangenteAncree(Point _point1, Point _point2,
            Point _pointCourbe, POBaseCourbe _courbe, double _coeff, double _ordonnee) : 
            base(_point1, _point2, _courbe.Echelle)
        {
            if (_courbe == null)
            {
                throw new ArgumentNullException();
            }
            m_Courbe = _courbe;
            m_NomSerie= _courbe.SerieOrdonnee.NomUnique;
            m_PointCourbe = _pointCourbe;
            // Runs before the label exists, so the null check in the override skips the label and
            // converts only the line's endpoints.
            ChangeCoordonneesValeur();

            m_Coefficient = _coeff;
            m_Ordonnee = _ordonnee;

            // création d'une étiquette
            m_Etiquette = new POOutilEtiquette(new Point(_pointCourbe.X, _pointCourbe.Y + 40), _courbe.Echelle);
            m_Etiquette.FontTexte = new Font("Arial", 8);

            // Must come last, because it reads the curve, the slope, the intercept and the label.
            OnEvenementAffiche();
        }
        #endregion

        #region Constructeurs de classe
        #endregion



        // #########################################
        // Méthodes d'interface
        // #########################################

        #region Méthodes d'instances

        #region Méthodes héritées de ISerializable

        public POOutilTangenteAncree(SerializationInfo _info, StreamingContext _context) : base(_info, _context)
        {
            m_NomSerie = _info.GetString("NomSerie");
            m_Etiquette = (POOutilEtiquette)_info.GetValue("Etiquette", typeof(POOutilEtiquette));
            // calcule le coef de l'équation y= m_Coefficient * x + m_Ordonnee
            DaltaTec.POPointDouble p1 = m_Points[0];
            DaltaTec.POPointDouble p2 = m_Points[1];
            // The slope is not serialized, so it is recomputed from the two value endpoints. For
            // example, (1, 3) and (3, 7) give slope (3 - 7) / (1 - 3) = 2 and intercept 3 - 2 * 1
            // = 1.
            if (p1.X != p2.X) 
            { 
                // x1 différent de x2 : pente non infinie.
                m_Coefficient = (p1.Y - p2.Y) / (p1.X - p2.X);
                m_Ordonnee = p1.Y - (m_Coefficient * p1.X);
            }
            else
            {
                // Equal X values mean a vertical line. NaN switches both the drag logic and the
                // label text to the vertical case.
                m_Coefficient = double.NaN;
                m_Ordonnee = double.NaN;
            }
           
        }

        /// <summary>
        /// Sérialise les données
        /// </summary>
        /// <param name="_info">Donnees sérialisées</param>
        /// <param name="_context">Contexte de la sérialisation</param>
        public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
        {
            base.GetObjectData(_info, _context);

            // Besides the base data, only the series name and the label are written. The curve,
            // slope and intercept are left out.
            _info.AddValue("NomSerie", m_NomSerie);
            _info.AddValue("Etiquette", m_Etiquette, typeof(POOutilEtiquette));

        }




        #endregion Méthode héritée de ISerializable



        #region POOutils

        internal override void DrawNonSelectionne(Graphics _g)
        {
          	//si courbe n'existe pas : outil inexistant.
			if (m_Courbe == null)
			{
				// No curve bound, for example right after deserialization: nothing is drawn.
				return;
			}

       
            // A hidden curve also hides its tangent and label.
            if (m_Courbe.Affiche)
            {
                base.DrawNonSelectionne(_g);
                m_Etiquette.DrawNonSelectionne(_g);
            }
        }

        internal override void DrawSelectionne(Graphics _g)
        {
           	//si courbe n'existe pas : pas d'outil.
			if (m_Courbe == null)
			{
				return;
			}

            if (m_Courbe.Affiche)
            {
                base.DrawSelectionne(_g);
                m_Etiquette.DrawSelectionne(_g);
            }
        }


        public override void EventMouseDown(object _sender, MouseEventArgs _args)
        {
            // The label is tested first, so a click where the label overlaps the line moves the
            // label.
            if (m_Etiquette.SiSourisAuDessus(_args.Location) == true)
            {
                m_BougeEtiquette = true;
                m_Etiquette.EventMouseDown(_sender, _args);
            }
            else
            {
                base.EventMouseDown(_sender, _args);
                // When the base starts moving the whole tool, the label text is refreshed.
                if (ActionEnCours == POBaseOutils.E_ActionEnCours.OutilMove)
                {
                    // mise à jour de l'affichage
                    OnEvenementAffiche();
                }
            }

        }

        public override void EventMouseMove(object _sender, MouseEventArgs _args)
        {
            // A left-button drag that began on the label moves only the label, then asks for a
            // redraw.
            if ((_args.Button == MouseButtons.Left) && (m_BougeEtiquette == true))
            {
                m_Etiquette.EventMouseMove(_sender, _args);
                OnARafraichir();
            }
            
         
            else
            {
                
                
                    // -1 means no endpoint is grabbed. Only a left-button drag moves an endpoint.
                    if ((m_PointSelection != -1) && (_args.Button == MouseButtons.Left))
                    {


						if (!double.IsNaN(m_Coefficient))
                        {
							// On either side of the anchor, the endpoint follows the cursor only
							// when the cursor is more than 3 pixels left or right of the anchor.
							// With the anchor at X = 100, a cursor X from 97 to 103 leaves the
							// point where it is.
							if ((m_PointsEcran[0].X) < (m_PointCourbe.X))
							{
								if (_args.X < (m_PointCourbe.X - 3))
								{
									m_PointsEcran[m_PointSelection].X = _args.X;
									ChangeCoordonneesValeur();
									// Only X follows the cursor. Y is recomputed from the equation
									// in value units and converted back to screen, which keeps the
									// point on the tangent. With slope 2 and intercept 1, x = 4
									// gives y = 9.
									Points[m_PointSelection].Y = (m_Coefficient * Points[m_PointSelection].X) + (m_Ordonnee);
									ChangeCoordonneesEcran();
								}
								else
								{
									if (_args.X > (m_PointCourbe.X + 3))
									{
									   
										m_PointsEcran[m_PointSelection].X = _args.X;
										ChangeCoordonneesValeur();
										Points[m_PointSelection].Y = (m_Coefficient * Points[m_PointSelection].X) + (m_Ordonnee);
										ChangeCoordonneesEcran();
									}
								}
							}
							else
							{
								if (_args.X < (m_PointCourbe.X - 3))
								{
									
									m_PointsEcran[m_PointSelection].X = _args.X;
									ChangeCoordonneesValeur();
									Points[m_PointSelection].Y = (m_Coefficient * Points[m_PointSelection].X) + (m_Ordonnee);
									ChangeCoordonneesEcran();
								}
								else
								{
									if (_args.X > (m_PointCourbe.X + 3))
									{
										
										m_PointsEcran[m_PointSelection].X = _args.X;
										ChangeCoordonneesValeur();
										Points[m_PointSelection].Y = (m_Coefficient * Points[m_PointSelection].X) + (m_Ordonnee);
										ChangeCoordonneesEcran();
									}
								}
							}
						}
						else
						{
							// Vertical tangent: only screen Y follows the cursor, with the same
							// 3-pixel dead zone around the anchor, and X stays unchanged.
							if (m_PointsEcran[m_PointSelection].Y > m_PointCourbe.Y)
							{
								if (_args.Y > (m_PointCourbe.Y + 3))
								{
									m_PointsEcran[m_PointSelection].Y = _args.Y;
									
								}
								else
								{
									if (_args.Y < (m_PointCourbe.Y - 3))
									{
										m_PointsEcran[m_PointSelection].Y = _args.Y;
										
									}
								}
							}
							else
							{
								
								if (_args.Y > (m_PointCourbe.Y + 3))
								{
									m_PointsEcran[m_PointSelection].Y = _args.Y;
									
								}
								else
								{
									if (_args.Y < (m_PointCourbe.Y - 3))
									{
										m_PointsEcran[m_PointSelection].Y = _args.Y;
										
									}
								}
							}
						}

						
						// Brings the value coordinates in line with the new screen position. In
						// the vertical case this is the only conversion.
						ChangeCoordonneesValeur();
                        // mise à jour de l'affichage
                        OnARafraichir();  
                        // The label text is rebuilt so that it matches the moved line.
                        OnEvenementAffiche();
                        

                    }
                
                
            }
        }

        public override void EventMouseUp(object _sender, MouseEventArgs _args)
        {
            if (m_BougeEtiquette)
            {
                m_Etiquette.EventMouseUp(_sender, _args);
                m_BougeEtiquette = false;
            }
            // The base always receives the mouse-up, even after a label drag.
            base.EventMouseUp(_sender, _args);
           
        }

        #endregion

        #endregion Méthodes d'instances

        #region Méthodes de classe
        #endregion


        // #########################################
        // Méthodes internes
        // #########################################

		#region Méthodes d'instances internes

        private void OnEvenementAffiche()
        {
            // The number of rounding digits comes from the precision of the ordinate series'
            // quantity.
            int precision = m_Courbe.SerieOrdonnee.Grandeur.Precision;

            string dessin = "";

            if (!double.IsNaN(m_Coefficient))
            {
                dessin = m_Courbe.SerieOrdonnee.Nom + " = ";

                // With a zero slope, the x term is left out. An intercept of 4 then gives "v = +
                // 4".
                if (m_Coefficient != 0)
                {
                    dessin += Math.Round(m_Coefficient, precision) + "*";
                    if ( m_Courbe.SerieAbscisse != null)
                    {
                        dessin += m_Courbe.SerieAbscisse.Nom+" ";
                    }
                    else
                        dessin += "x" ;

                }


                // With series v and t, slope 2 and intercept -3, the text is "v = 2*t -3". An
                // intercept of 3 gives "v = 2*t + 3", and an intercept of zero adds nothing.
                if (m_Ordonnee < 0)
                {
                    dessin += Math.Round(m_Ordonnee, precision);
                }
                else
                {
                    if (m_Ordonnee > 0)
                    {
                        dessin += "+ " + Math.Round(m_Ordonnee, precision);
                    }
                }
            }
            else
            {
                // A vertical line is labelled with its first endpoint's X value.
                dessin = ("y = " + Math.Round(Points[0].X, precision));
            }

            m_Etiquette.Texte = dessin;
        }

        public override void ChangeCoordonneesEcran()
        {
            base.ChangeCoordonneesEcran();
            // The label may not exist yet while the tool is being built.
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

        /// <summary>
        /// A hit on either the line or its label counts as being over the tool.
        /// </summary>
        public override bool SiSourisAuDessus(Point _posSouris)
		{
			if (base.SiSourisAuDessus(_posSouris) == true)
			{
				return true;
			}

			return m_Etiquette.SiSourisAuDessus(_posSouris);
		}

		/// <summary>
		/// Gives the label the tool's scale so that its coordinate conversions match.
		/// </summary>
		protected override void AffecteEchelle()
		{
			if (m_Etiquette != null)
			{
				m_Etiquette.Echelle = m_Echelle;
			}
		}

        /// <summary>
        /// Recomputes the screen positions from the stored values, then rewrites the label text.
        /// </summary>
        public void MetAJour()
        {
            ChangeCoordonneesEcran();
            OnEvenementAffiche();
        }

		#endregion

		#region Méthodes de classe internes
		#endregion
	}
}
