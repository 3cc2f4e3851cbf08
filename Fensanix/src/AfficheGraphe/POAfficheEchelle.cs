/*
 * Draws and edits the axes of a plot whose one horizontal scale is shared by a left and a right
 * vertical scale, each a POEchelle that turns data values into window pixels. EchelleModifie must
 * run first, and again after any bound change. It recomputes tick steps from the parent control's
 * resolution, decides where the axes cross, builds the pixel zones used for hit tests, then raises
 * the right and left change events. AfficheEchelle draws ticks, labels and arrowed axes from that
 * state onto a given Graphics. Mouse code asks SiSourisAuDessus or SiSourisAuDessusExtremiteAxe
 * which axis is under the pointer, then passes that code to DilateEchelle or TranslateEchelle,
 * which change scale bounds and call EchelleModifie themselves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DaltaTec;
using POParametres;

namespace Fensanix.AfficheGraphe
{
	public class POAfficheEchelle
	{
		/// <summary>
		/// Half-thickness in pixels of each axis hit zone, so an axis answers to the pointer within
		/// 12 pixels on either side of its line.
		/// </summary>
		public const int TAILLE_DETECTION_AXES = 12;
		/// <summary>
		/// Factor applied to drag distances while Shift alone is held;
		/// COEF_MINIMISATION_DEPLACEMENT is used for Control alone.
		/// </summary>
		public const double COEF_AMPLIFICATION_DEPLACEMENT = 5;
		public const double COEF_MINIMISATION_DEPLACEMENT = 0.2;

		/// <summary>
		/// Axis numbers taken by DilateEchelle and TranslateEchelle, the same codes as
		/// SiSourisAuDessus returns.
		/// </summary>
		public enum E_Echelle
		{
			Abscisse = 1,
			Gauche = 2,
			Droite = 3
		}
		
		/// <summary>
		/// Display settings per axis, read for colour, visibility, automatic or fixed graduation,
		/// orthonormal correction and, on the abscissa, where the horizontal axis crosses.
		/// </summary>
		private POParametres.POEchelleParametres	m_ParametresAbscisse = new POParametres.POEchelleParametres ();
		private POParametres.POEchelleParametres	m_ParametresGauche = new POParametres.POEchelleParametres ();
		private POParametres.POEchelleParametres	m_ParametresDroite = new POParametres.POEchelleParametres ();

		private	POEchelle									m_EchelleGauche;
		private POEchelle									m_EchelleDroite;
		/// <summary>
		/// Value on the left vertical scale at which the horizontal axis is drawn; set only by
		/// EchelleModifie and zero until then.
		/// </summary>
		private double										m_ValeurAxeX;
		/// <summary>
		/// Horizontal values at which the left and right vertical axes stand, also set by
		/// EchelleModifie.
		/// </summary>
		private double										m_ValeurAxeYGauche;
		private double										m_ValeurAxeYDroite;
		/// <summary>
		/// Pixel zones around each axis line and each arrow tip, rebuilt by EchelleModifie and read
		/// by the two hit-test methods.
		/// </summary>
		private Rectangle									m_RectAxeX;
		private Rectangle									m_RectAxeYGauche;
		private Rectangle									m_RectAxeYDroite;
		/// <summary>
		/// Control whose Graphics supplies the screen ratio and resolution in EchelleModifie.
		/// </summary>
		private Control										m_Parent;
		private Rectangle									m_RectFlecheAxeGauche;
		private Rectangle									m_RectFlecheAxeDroite;
		private Rectangle									m_RectFlecheAxeAbscisse;
		
		/// <summary>
		/// Null is rejected; crossing values and zones for a new scale are only computed by the
		/// next EchelleModifie.
		/// </summary>
		public POEchelle EchelleGauche
		{
			get
			{
				return m_EchelleGauche;
			}

			set 
			{
				if (value == null)
				{
					throw new ArgumentNullException ();
				}
				m_EchelleGauche = value;
			}
		}

		public POEchelle EchelleDroite
		{
			get
			{
				return m_EchelleDroite;
			}

			set 
			{
				if (value == null)
				{
					throw new ArgumentNullException ();
				}
				m_EchelleDroite = value;
			}
		}

		public POEchelleParametres ParametresAbscisse
		{
			get
			{
				return m_ParametresAbscisse;
			}
			set
			{
				m_ParametresAbscisse = value;
			}
		}

		public POEchelleParametres ParametresGauche
		{
			get
			{
				return m_ParametresGauche;
			}
			set
			{
				m_ParametresGauche = value;
			}
		}

		public POEchelleParametres ParametresDroite
		{
			get
			{
				return m_ParametresDroite;
			}
			set
			{
				m_ParametresDroite = value;
			}
		}

		/// <summary>
		/// Both are raised at the end of every EchelleModifie, the right one first.
		/// </summary>
		public event EventHandler EchelleGaucheModifiee;
		public event EventHandler EchelleDroiteModifiee;
		
		/// <summary>
		/// The right scale comes before the left one in the parameters; any null argument throws.
		/// </summary>
		public POAfficheEchelle(Control _parent, POEchelle _echelleDroite, POEchelle _echelleGauche)
		{
			if (_parent == null || _echelleDroite == null || _echelleGauche == null) 
			{
				throw new ArgumentNullException ();
			}
			m_Parent = _parent;
			m_EchelleDroite = _echelleDroite;
			m_EchelleGauche =  _echelleGauche;
		}
		
		public void AfficheEchelle ( Graphics _g) 
		{
			// Uses the crossing values left by the last EchelleModifie; drawn before that call,
			// every axis sits at zero.
			double DelimiteXdepart; 
			Brush Brosse;
			Pen	Crayon, Crayon2;
			Font	LaPolice = new Font ( "Arial", 7);
			int DemiLongueurTrait = 3;
			string sNumero;
			SizeF TailleRepere;
			Point Point1;
			double offsetValeurDepart = 0;
			
			// Horizontal ticks start at the left scale's X offset, not at its minimum, and only
			// the left scale's X range is used for them.
			offsetValeurDepart = m_EchelleGauche.OffsetValeurDepartX;

			Brosse = new SolidBrush (m_ParametresAbscisse.Couleur);
			Crayon = new Pen ( Brosse, 2);
			Crayon2 = new Pen ( Brosse, 1.5f);
			//Debut Affichage Abscisse
			if ( m_EchelleGauche is POEchelleSemiLogAbscisse || m_EchelleGauche is POEchelleLog) 
			{ 
				//Affichage Echelle 
				DelimiteXdepart = offsetValeurDepart;
				// On a log abscissa ticks fall at the start value and then at each power of ten
				// above it: a start of 3 gives floor(log10 3) = 0, so ticks at 3, 10, 100 and so
				// on while not above GrandeurMax.X.
				double TestPuissance;
				TestPuissance = Math.Floor( Math.Log10(offsetValeurDepart));
				do 
				{
					Point1 = m_EchelleGauche.ConvertToFenetre ( DelimiteXdepart, m_ValeurAxeX);
					_g.DrawLine ( Crayon2, new Point ( Point1.X, Point1.Y - DemiLongueurTrait), new Point (Point1.X, Point1.Y + DemiLongueurTrait));
					//Affichage numero Echelle  
					double TestAffichage = 0;
					int Test = 1;
					// The start tick gets a label only when ScientificNotation sets TestAffichage
					// to 1 for the start value; every later power of ten is labelled.
					m_EchelleGauche.ScientificNotation ( offsetValeurDepart, ref TestAffichage, ref Test);
					if (DelimiteXdepart != offsetValeurDepart || TestAffichage == 1)
					{
						sNumero = SetNombreFormat ( DelimiteXdepart);
						TailleRepere = _g.MeasureString ( sNumero, LaPolice);
						// Labels are centred under their tick, 4 pixels below the axis.
						AfficheNombreEchelle ( _g, sNumero, Brosse, LaPolice, new Point (Point1.X - (int)TailleRepere.Width/2, Point1.Y + 4));
					}
					//FinAffichageNumero Echelle
					TestPuissance++;
					DelimiteXdepart = Math.Pow ( 10, TestPuissance);}
				while (DelimiteXdepart <= m_EchelleGauche.GrandeurMax.X);
			}	
			else
			{
				// On a linear abscissa ticks run from the start value by the step
				// CalculeGraduationsX set, up to and including GrandeurMax.X.
				for ( double i = offsetValeurDepart; i <= (m_EchelleGauche.GrandeurMax.X); i += m_EchelleGauche.PasGraduationValeurX)
				{
					Point1 = m_EchelleGauche.ConvertToFenetre ( i, m_ValeurAxeX);
					_g.DrawLine ( Crayon2, new Point ( Point1.X, Point1.Y - DemiLongueurTrait), new Point (Point1.X, Point1.Y + DemiLongueurTrait));
					//Affichage numero Echelle  
					sNumero = SetNombreFormat( i);
					TailleRepere = _g.MeasureString ( sNumero, LaPolice);
					AfficheNombreEchelle ( _g, sNumero, Brosse, LaPolice, new Point (Point1.X - (int)TailleRepere.Width/2, Point1.Y + 4));
					//FinAffichageNumero Echelle
				}
			}
			//FIN AFFICHAGE ABSCISSE
			
			//DEBUT AFFICHAGE ORDONNEE
			double ValeurDepart;
			double PasGraduationValeurY;
			POEchelle			EchelleAffiche;
			// Pass 0 draws the left vertical scale and pass 1 the right; a hidden side is skipped
			// entirely.
			for (int i = 0; i < 2; i++)
			{
				if ((m_ParametresGauche.Afficher && i ==0) || (m_ParametresDroite.Afficher && i == 1))
				{
					// Ticks sit on that side's own vertical axis, at the horizontal value
					// EchelleModifie chose for it.
					ValeurDepart = i == 0 ? m_ValeurAxeYGauche : m_ValeurAxeYDroite;
					offsetValeurDepart = i == 0? m_EchelleGauche.OffsetValeurDepartY : m_EchelleDroite.OffsetValeurDepartY;
					EchelleAffiche = i == 0 ? m_EchelleGauche : m_EchelleDroite;
					Brosse = new SolidBrush ( i == 0 ? m_ParametresGauche.Couleur : m_ParametresDroite.Couleur);
					Crayon = new Pen ( Brosse, 2);
					Crayon2 = new Pen ( Brosse, 1.5f);
					//Affichage Echelle
					if (EchelleAffiche is POEchelleSemiLogOrdonnee || EchelleAffiche is POEchelleLog)
					{
						// Same power-of-ten stepping as the log abscissa, here on Y up to
						// GrandeurMax.Y.
						double Dela1 = offsetValeurDepart;
						double TestPuissance;
						TestPuissance = Math.Floor( Math.Log10(offsetValeurDepart));
						do 
						{
							Point1 = EchelleAffiche.ConvertToFenetre ( ValeurDepart, Dela1);
							_g.DrawLine ( Crayon2, new Point ( Point1.X - DemiLongueurTrait, Point1.Y), new Point (Point1.X + DemiLongueurTrait, Point1.Y)); 
							sNumero = SetNombreFormat(Dela1);
							
							// Width is measured as if "_e" read "10", near the width of the
							// raised-exponent form AfficheNombreEchelle draws.
							TailleRepere = _g.MeasureString ( sNumero.Replace("_e", "10"), LaPolice);
							
							if (i ==0) 
							{
								double TestAffichage = 0;
								int Test = 1;
								// Only the left scale may hide its start label, and the test reads
								// the left scale's offset; right-scale labels are always drawn.
								m_EchelleGauche.ScientificNotation ( offsetValeurDepart, ref TestAffichage, ref Test);
								if (Dela1 != offsetValeurDepart || TestAffichage == 1)
								{
									// Left labels end 2 pixels left of the tick and right labels
									// start 1 pixel right of it, both centred vertically on it.
									AfficheNombreEchelle ( _g, sNumero, Brosse, LaPolice, new Point (Point1.X - DemiLongueurTrait - 2 - (int)TailleRepere.Width, Point1.Y - (int)TailleRepere.Height/2));
								}
							}
							else
							{
								AfficheNombreEchelle ( _g, sNumero, Brosse, LaPolice, new Point (Point1.X + DemiLongueurTrait + 1, Point1.Y-(int)TailleRepere.Height/2));
							}
							TestPuissance++;
							Dela1 = Math.Pow ( 10, TestPuissance);}
						while (Dela1 <= EchelleAffiche.GrandeurMax.Y);

					}
					else
					{
						double df;
						// Linear ordinate ticks use the side's own Y step and maximum.
						for( df = offsetValeurDepart; df <= (i == 0 ? m_EchelleGauche.GrandeurMax.Y : m_EchelleDroite.GrandeurMax.Y); df += (i == 0 ? m_EchelleGauche.PasGraduationValeurY : m_EchelleDroite.PasGraduationValeurY))
						{
							Point1 = EchelleAffiche.ConvertToFenetre ( ValeurDepart, df);
							_g.DrawLine ( Crayon2, new Point ( Point1.X - DemiLongueurTrait, Point1.Y), new Point (Point1.X + DemiLongueurTrait, Point1.Y));
							//Affichage numero Echelle  
							sNumero = SetNombreFormat(df);
							TailleRepere = _g.MeasureString (sNumero.Replace("_e", "10"), LaPolice);

							if (i ==0)
							{
								AfficheNombreEchelle ( _g, sNumero, Brosse, LaPolice, new Point (Point1.X - DemiLongueurTrait - 2 - (int)TailleRepere.Width, Point1.Y - (int)TailleRepere.Height/2));
							}
							else
							{
								AfficheNombreEchelle ( _g, sNumero, Brosse, LaPolice, new Point (Point1.X + DemiLongueurTrait  + 1, Point1.Y - (int)TailleRepere.Height/2));
							}
							//FinAffichageNumero Echelle
						}
					}
				}
			}
			//Fin Affichage Ordonnee
			
			//Debut Affichage des Axes
			Point1 = m_EchelleGauche.ConvertToFenetre( m_ValeurAxeYGauche, m_ValeurAxeX);
			// The horizontal axis takes its height from the left scale at the crossing value; X
			// and Y are the window's right and top edges, FenetreOrigine being its bottom-left
			// corner.
			int X;
			int Y;
			X = m_EchelleGauche.FenetreOrigine.X + m_EchelleGauche.FenetreSize.Width;
			Y = m_EchelleGauche.FenetreOrigine.Y - m_EchelleGauche.FenetreSize.Height;
			Brosse = new SolidBrush ( m_ParametresAbscisse.Couleur);     
			Crayon = new Pen ( Brosse, 2);	   
			Crayon2 = new Pen ( Brosse, 1.5f);	
			_g.DrawLine (Crayon, new Point (m_EchelleGauche.FenetreOrigine.X, Point1.Y), new Point (X, Point1.Y));
			// The arrowhead is two strokes running 5 pixels back and 5 pixels aside from the right
			// end.
			_g.DrawLine (Crayon, new Point (X, Point1.Y), new Point (X - DemiLongueurTrait - 2, Point1.Y - DemiLongueurTrait - 2));
			_g.DrawLine (Crayon, new Point (X, Point1.Y), new Point (X - DemiLongueurTrait - 2, Point1.Y + DemiLongueurTrait + 2));

			if (m_ParametresGauche.Afficher)
			{
				Brosse = new SolidBrush (m_ParametresGauche.Couleur);      
				Crayon = new Pen ( Brosse, 2);	   
				Crayon2 = new Pen ( Brosse, 1.5f);			
				Point1 = m_EchelleGauche.ConvertToFenetre (m_ValeurAxeYGauche, m_ValeurAxeX);  
				// The vertical axis spans the full window height with its arrowhead at the top.
				_g.DrawLine (Crayon, new Point (Point1.X, Y), new Point (Point1.X , m_EchelleGauche.FenetreOrigine.Y));
				_g.DrawLine (Crayon, new Point (Point1.X, Y), new Point (Point1.X - DemiLongueurTrait - 2, Y + DemiLongueurTrait + 2));
				_g.DrawLine (Crayon, new Point (Point1.X, Y), new Point (Point1.X  + DemiLongueurTrait + 2, Y + DemiLongueurTrait + 2));
			}
				
			if (m_ParametresDroite.Afficher)
			{
				Brosse = new SolidBrush (m_ParametresDroite.Couleur);
				Crayon = new Pen ( Brosse, 2);	   
				Crayon2 = new Pen ( Brosse, 1.5f);					
				// Only the X pixel is used here; the right scale's own minimum keeps a log right
				// scale finite.
				Point1 = m_EchelleDroite.ConvertToFenetre (m_ValeurAxeYDroite, m_EchelleDroite.GrandeurMin.Y);
				_g.DrawLine (Crayon, new Point (Point1.X, Y), new Point (Point1.X , m_EchelleGauche.FenetreOrigine.Y));
				_g.DrawLine (Crayon, new Point (Point1.X, Y), new Point (Point1.X - DemiLongueurTrait - 2, Y + DemiLongueurTrait + 2));
				_g.DrawLine (Crayon, new Point (Point1.X, Y), new Point (Point1.X  + DemiLongueurTrait + 2, Y + DemiLongueurTrait + 2));
			}
			//Fin Affichage des Axes
		}

		//Fonction de transformation des nombres pour affichage
		private string	SetNombreFormat( double _valeur)
		{
			// Zero is handled first, since it would otherwise fall under the small-value test
			// below.
			if ( _valeur == 0)
			{
				return "0";
			}
			// Very small or large magnitudes use exponent form, e.g. 250000 gives "2.5e5"; others
			// keep up to three decimals.
			if ( Math.Abs(_valeur) < 0.009 || Math.Abs(_valeur) >= 100000)
			{
				return _valeur.ToString ("#.#e0");
			}
			string nombre = _valeur.ToString("###.###");
			// "###.###" drops the leading zero, so 0.25 gives ".25", turned here into "0.25"; the
			// comma check covers cultures with a decimal comma.
			if  (nombre.Substring(0,1) == "." || nombre.Substring(0,1) == ",")
			{
				nombre = "0" + nombre;
			}
			return nombre; 
		}

		private void AfficheNombreEchelle ( Graphics _g, string _num, Brush _brush, Font _font, Point _point)
		{
			//Affichage etudie de chaine contenant _e
			int position = _num.IndexOf("_e");
			if ( position == -1)
			{
				_g.DrawString ( _num, _font, _brush, _point);
				return;
			}
			Font SmallFont = new Font("Arial", 6);
			_g.DrawString ( _num.Substring(0,position) + ".10", _font, _brush, _point);
			_g.DrawString ( _num.Substring(position+1, _num.Length - (position+1)), SmallFont, _brush,  new Point ( _point.X + (int)_g.MeasureString ( _num.Substring(0,position) + ".10", _font).Width+1, _point.Y-3));
		}

		public void EchelleModifie () 
		{
			// The Graphics is disposed once the screen ratio and resolutions have been read.
			Graphics g = m_Parent.CreateGraphics();
			//Modification Ratio Horizontale/Verticale  
			float Ratio;
			// g.VisibleClipBounds retourne un object RectangleF
			RectangleF rR = g.VisibleClipBounds;
			// Width over height of the visible area goes only to the left scale.
			Ratio = rR.Width / g.VisibleClipBounds.Height;
			m_EchelleGauche.RatioEcran = Ratio;
			//Calcul Pas Graduation X
			float ResolutionEcran;
			ResolutionEcran = g.DpiX;
			// Both scales take horizontal steps from the abscissa settings and DpiX; vertical
			// steps use DpiY and each side's own settings.
			m_EchelleGauche.CalculeGraduationsX ( ResolutionEcran,  m_ParametresAbscisse.Automatique, m_ParametresAbscisse.Graduation);
			m_EchelleDroite.CalculeGraduationsX (ResolutionEcran,  m_ParametresAbscisse.Automatique, m_ParametresAbscisse.Graduation);
			//Calcul Pas Graduation Y
			ResolutionEcran = g.DpiY;
			m_EchelleGauche.CalculeGraduationsY ( ResolutionEcran,  m_ParametresGauche.Automatique, m_ParametresGauche.Graduation);
			m_EchelleDroite.CalculeGraduationsY ( ResolutionEcran,  m_ParametresDroite.Automatique, m_ParametresDroite.Graduation);
			g.Dispose();
			//Calcul Valeur Passage Axe X
			m_ValeurAxeX = 0.0;
			if (m_ParametresAbscisse.Emplacement == POParametres.POEchelleParametres.E_Emplacement.Zero)
			{
				if (m_EchelleGauche.GrandeurMin.Y > 0)
				{
					m_ValeurAxeX = m_EchelleGauche.GrandeurMin.Y;
				}
				else
				{
					if (m_EchelleGauche.GrandeurMax.Y < 0)
					{
						m_ValeurAxeX = m_EchelleGauche.GrandeurMax.Y;
					}
				}
			}
			else
			{
				if (m_ParametresAbscisse.Emplacement == POParametres.POEchelleParametres.E_Emplacement.Haut)
				{
					m_ValeurAxeX = m_EchelleGauche.GrandeurMax.Y;
				}
				else
				{
					if (m_ParametresAbscisse.Emplacement == POParametres.POEchelleParametres.E_Emplacement.Bas)
					{
						m_ValeurAxeX = m_EchelleGauche.GrandeurMin.Y;
					}
				}
			}

			// A log ordinate has no zero: there the abscissa axis crosses at the lowest value, as
			// the vertical axis does for a log abscissa below.
			if ((m_EchelleGauche is POEchelleSemiLogOrdonnee || m_EchelleGauche is POEchelleLog) && m_ValeurAxeX <= 0)
			{
				m_ValeurAxeX = m_EchelleGauche.GrandeurMin.Y;
			}

			//Calcul Valeur Passage Axe Y
			if (m_EchelleGauche is POEchelleSemiLogAbscisse || m_EchelleGauche is POEchelleLog)
			{
				m_ValeurAxeYDroite = m_EchelleDroite.GrandeurMax.X;
				m_ValeurAxeYGauche = m_EchelleGauche.GrandeurMin.X;
			}
			// With both sides shown the same edge placement holds for any abscissa; with only the
			// left shown it follows the zero rule of the horizontal axis, replacing the log
			// placement; with only the right shown it goes to the right edge; with neither, values
			// stay as set above or by an earlier call.
			if (m_ParametresDroite.Afficher && m_ParametresGauche.Afficher)
			{
				m_ValeurAxeYDroite = m_EchelleDroite.GrandeurMax.X;
				m_ValeurAxeYGauche = m_EchelleGauche.GrandeurMin.X;
			}
			else
			{
				if (m_ParametresGauche.Afficher)
				{
					if (m_EchelleGauche.GrandeurMin.X > 0)
					{
						m_ValeurAxeYGauche = m_EchelleGauche.GrandeurMin.X;
					}
					else
					{
						if (m_EchelleGauche.GrandeurMax.X < 0)
						{
							m_ValeurAxeYGauche = m_EchelleGauche.GrandeurMax.X;
						}
						else
						{
							m_ValeurAxeYGauche = 0;
						}
					}
				}
				else
				{
					if (m_ParametresDroite.Afficher)
					{
						m_ValeurAxeYDroite = m_EchelleDroite.GrandeurMax.X;
					}
				}
			}

			//Calcul Zone Axe X
			Point PointZone;
			// Hit zones are 24-pixel bands centred on each axis line, plus arrow-tip boxes 20 wide
			// by 10 high for the abscissa and 10 by 20 for the vertical axes.
			PointZone = m_EchelleGauche.ConvertToFenetre (m_ValeurAxeYGauche, m_ValeurAxeX );
			m_RectAxeX = new Rectangle ( m_EchelleGauche.FenetreOrigine.X, PointZone.Y - TAILLE_DETECTION_AXES, m_EchelleGauche.FenetreOrigine.X + m_EchelleGauche.FenetreSize.Width, 2 * TAILLE_DETECTION_AXES);

			//Calcul Zone Extremité Axe Absisse
			m_RectFlecheAxeAbscisse= new Rectangle( m_EchelleGauche.FenetreOrigine.X + m_EchelleGauche.FenetreSize.Width - 20, PointZone.Y - 5, 20,10);

			//Calcul Zone Axe Y Gauche
			PointZone = m_EchelleGauche.ConvertToFenetre (m_ValeurAxeYGauche, m_ValeurAxeX );
			m_RectAxeYGauche = new Rectangle ( PointZone.X - TAILLE_DETECTION_AXES, m_EchelleGauche.FenetreOrigine.Y - m_EchelleGauche.FenetreSize.Height, 2 * TAILLE_DETECTION_AXES, m_EchelleGauche.FenetreSize.Height);

			//Calcul Zone Extremité Axe Gauche
			m_RectFlecheAxeGauche= new Rectangle( PointZone.X -5, m_EchelleGauche.FenetreOrigine.Y - m_EchelleGauche.FenetreSize.Height , 10,20);

			//Calcul Zone Axe Y Droite
			// Only X is read here; the right scale's own minimum keeps a log right scale finite.
			PointZone = m_EchelleDroite.ConvertToFenetre (m_ValeurAxeYDroite, m_EchelleDroite.GrandeurMin.Y );
			m_RectAxeYDroite = new Rectangle ( PointZone.X - TAILLE_DETECTION_AXES, m_EchelleDroite.FenetreOrigine.Y - m_EchelleGauche.FenetreSize.Height, 2 * TAILLE_DETECTION_AXES, m_EchelleDroite.FenetreSize.Height);

			//Calcul Zone Extremité Axe Droite
			m_RectFlecheAxeDroite= new Rectangle( PointZone.X -5, m_EchelleDroite.FenetreOrigine.Y - m_EchelleDroite.FenetreSize.Height, 10,20);
			// Listeners hear of the change only after bounds, steps and zones are up to date.
			OnEchelleDroiteModifiee ( new EventArgs());
			OnEchelleGaucheModifiee ( new EventArgs());
		}

		/// <summary>
		/// Returns the E_Echelle code of the axis whose band holds the point, or 0; the abscissa is
		/// tested first and wins where bands overlap, and a hidden vertical axis never matches.
		/// </summary>
		public int SiSourisAuDessus(Point _p)
		{
			if ( m_RectAxeX.Contains ( _p))
			{
				return 1;
			}
			else
			{
				if ( m_ParametresGauche.Afficher && m_RectAxeYGauche.Contains ( _p))
				{
					return 2;
				}
				else
				{
					if (m_ParametresDroite.Afficher && m_RectAxeYDroite.Contains ( _p))
					{
						return 3;
					}
					else
					{
						return 0;
					}
				}
			}
		}

		/// <summary>
		/// Same priority and codes as SiSourisAuDessus, tested against the arrow-tip boxes.
		/// </summary>
		public int SiSourisAuDessusExtremiteAxe( Point _p)
		{
			if ( m_RectFlecheAxeAbscisse.Contains ( _p))
			{
				return 1;
			}
			else
			{
				if ( m_ParametresGauche.Afficher && m_RectFlecheAxeGauche.Contains ( _p))
				{
					return 2;
				}
				else
				{
					if (m_ParametresDroite.Afficher && m_RectFlecheAxeDroite.Contains ( _p))
					{
						return 3;
					}
					else
					{
						return 0;
					}
				}
			}
		}

		public void DilateEchelle ( Point _p, Point _delta, int _numeroAxe)
		{
			// Axis 3 edits the right scale and any other code the left; axis 1 works on both
			// scales' horizontal bounds.
			POEchelle	Echelle = _numeroAxe == 3 ? m_EchelleDroite : m_EchelleGauche;
			double coef = 1;
			// ModifierKeys must equal one key exactly, so Shift with Control keeps the factor at
			// 1.
			Keys key = Control.ModifierKeys;
			if( key == Keys.Shift )
				coef = COEF_AMPLIFICATION_DEPLACEMENT;
			if( key == Keys.Control )
				coef = COEF_MINIMISATION_DEPLACEMENT;
			if (_numeroAxe == 1)
			{
				// Horizontal drags of one pixel or less are ignored.
				if (_delta.X > 1 || _delta.X < -1)
				{
					//CAS PARTICULIER POSTRAITEMENT AXE X
					m_EchelleGauche.ConvertToGrandeur ( _p);
					// t1 is the pixel of the left scale's minimum corner; the drag changes the
					// pointer's distance from it, and that ratio rescales the bounds.
					Point t1 = m_EchelleGauche.ConvertToFenetre ( m_EchelleGauche.GrandeurMin.X, m_EchelleGauche.GrandeurMin.Y);
					// The divisor is zero when the pointer lies exactly on the minimum pixel,
					// so the drag is ignored there.
					if (_p.X == t1.X)
					{
						return;
					}
					// Bounds are multiplied, so they scale about zero rather than about the
					// minimum: pointer 100 pixels right of t1, drag +10 with no key gives 110/100
					// = 1.1, turning 0..50 into 0..55; both scales get the same factor.
					double Div = Convert.ToDouble (Math.Abs( _p.X - t1.X + coef * _delta.X)) / Convert.ToDouble ( Math.Abs( _p.X  - t1.X));
					m_EchelleGauche.GrandeurMin = new POPointDouble ( m_EchelleGauche.GrandeurMin.X * Div, m_EchelleGauche.GrandeurMin.Y);
					m_EchelleGauche.GrandeurMax = new POPointDouble ( m_EchelleGauche.GrandeurMax.X * Div, m_EchelleGauche.GrandeurMax.Y);
					m_EchelleDroite.GrandeurMin = new POPointDouble ( m_EchelleDroite.GrandeurMin.X * Div, m_EchelleDroite.GrandeurMin.Y);
					m_EchelleDroite.GrandeurMax = new POPointDouble ( m_EchelleDroite.GrandeurMax.X * Div, m_EchelleDroite.GrandeurMax.Y);

					if (m_ParametresGauche.Orthonorme)
					{
						m_EchelleGauche.setVerticalPourOrthonorme();
					}
					EchelleModifie();
				}
			}
			else
			{
				if (_numeroAxe == 2 || _numeroAxe == 3)
				{
					if (_p.Y > 1 || _p.Y < -1)
					{
						Echelle.ConvertToGrandeur ( _p);
						Point t1 = Echelle.ConvertToFenetre ( Echelle.GrandeurMin.X, Echelle.GrandeurMin.Y);
						if (_p.Y == t1.Y)
						{
							return;
						}
						// Same ratio on pixel Y: a pointer 80 pixels above t1 dragged 8 more up
						// gives |-88|/|-80| = 1.1, multiplying both Y bounds of the chosen scale.
						double Div = Convert.ToDouble (Math.Abs(_p.Y - t1.Y + coef * _delta.Y)) / Convert.ToDouble ( Math.Abs( _p.Y - t1.Y));
						Echelle.GrandeurMin = new DaltaTec.POPointDouble ( Echelle.GrandeurMin.X, Div * Echelle.GrandeurMin.Y );
						Echelle.GrandeurMax = new DaltaTec.POPointDouble ( Echelle.GrandeurMax.X, Div * Echelle.GrandeurMax.Y);
						// With the abscissa at zero, the other scale is shifted so its zero lands
						// at the same height.
						if (m_ParametresAbscisse.Emplacement == POParametres.POEchelleParametres.E_Emplacement.Zero)
						{
							TranslateAutreEchelle ( Echelle == m_EchelleGauche ? m_EchelleDroite : m_EchelleGauche);
						}
						// Orthonormal correction follows only a left-scale vertical zoom here, as
						// it follows the horizontal zoom above.
						if (_numeroAxe == 2 && m_ParametresGauche.Orthonorme) 
						{
							m_EchelleGauche.setHorizontalPourOrthonorme();
						}
						EchelleModifie();
					}
					
				}
			}
		}

		public void TranslateEchelle ( Point _location, Point _oldLocation, int _numeroAxe)
		{
			POPointDouble L1;
			POPointDouble L2;
			POPointDouble LDelta;
			POEchelle	Echelle = _numeroAxe == 3 ? m_EchelleDroite : m_EchelleGauche;
			double coef = 1;
			Keys key = Control.ModifierKeys;
			if( key == Keys.Shift )
				coef = COEF_AMPLIFICATION_DEPLACEMENT;
			if( key == Keys.Control )
				coef = COEF_MINIMISATION_DEPLACEMENT;
			// LDelta is old minus new position in data units, so content follows the pointer:
			// dragging from 5 to 7 gives -2, and with Shift the range 0..100 becomes -10..90.
			L1 = Echelle.ConvertToGrandeur ( _location);
			L2 = Echelle.ConvertToGrandeur ( _oldLocation);
			LDelta = new POPointDouble ( L2.X - L1.X, L2.Y - L1.Y);
			if (_numeroAxe == 1)
			{
				//CAS PARTICULIER POSTRAITEMENT AXE X
				if (LDelta.X != 0)
				{
					// On the abscissa the drag distance is not applied; the right scale only takes
					// the left scale's current X bounds before the refresh.
					m_EchelleDroite.GrandeurMax = new POPointDouble ( m_EchelleGauche.GrandeurMax.X, m_EchelleDroite.GrandeurMax.Y);
					m_EchelleDroite.GrandeurMin = new POPointDouble ( m_EchelleGauche.GrandeurMin.X, m_EchelleDroite.GrandeurMin.Y);
					EchelleModifie();
				}
			}
			else
			{
				if (_numeroAxe == 2 || _numeroAxe == 3)
				{
					if (LDelta.Y != 0)
					{
						// Log vertical scales are not shifted, yet the zero alignment and refresh
						// below still run.
						if ( !(Echelle is POEchelleLog) && !(Echelle is POEchelleSemiLogOrdonnee))
						{
							Echelle.GrandeurMax = new POPointDouble ( Echelle.GrandeurMax.X, Echelle.GrandeurMax.Y + coef * LDelta.Y);
							Echelle.GrandeurMin = new POPointDouble ( Echelle.GrandeurMin.X, Echelle.GrandeurMin.Y + coef * LDelta.Y);
						}
						if (m_ParametresAbscisse.Emplacement == POParametres.POEchelleParametres.E_Emplacement.Zero)
						{
							TranslateAutreEchelle ( Echelle == m_EchelleGauche ? m_EchelleDroite : m_EchelleGauche);
						}
						EchelleModifie();
					}
					
				}
			}
		}

		private void TranslateAutreEchelle ( POEchelle _EchelleATranslater)
		{
			// Moves the given scale's Y range, keeping its span, so zero sits at the same fraction
			// of the height as on the other scale.
			POEchelle AutreEchelle = _EchelleATranslater == m_EchelleGauche ? m_EchelleDroite : m_EchelleGauche;
			// Div is minus the fraction of the other range lying below zero: other -20..80 gives
			// -0.2, so a target 0..50 becomes -10..40.
			double Div = AutreEchelle.GrandeurMin.Y / ( AutreEchelle.GrandeurMax.Y - AutreEchelle.GrandeurMin.Y);
			double Delta = _EchelleATranslater.GrandeurMax.Y - _EchelleATranslater.GrandeurMin.Y; 
			double OldMin = _EchelleATranslater.GrandeurMin.Y;
			_EchelleATranslater.GrandeurMin = new POPointDouble ( _EchelleATranslater.GrandeurMin.X, Div * Delta);
			Delta = OldMin - _EchelleATranslater.GrandeurMin.Y;
			_EchelleATranslater.GrandeurMax = new POPointDouble ( _EchelleATranslater.GrandeurMax.X, _EchelleATranslater.GrandeurMax.Y - Delta);
		}

		protected void OnEchelleGaucheModifiee( EventArgs _args)
		{
			// Raises the event only when a handler is attached.
			if (EchelleGaucheModifiee != null)
			{
				EchelleGaucheModifiee (this, _args);
			}
		}

		protected void OnEchelleDroiteModifiee ( EventArgs _args)
		{
			if (EchelleDroiteModifiee != null)
			{
				EchelleDroiteModifiee (this, _args);
			}
		}
	}
}
