/*
 * Implements an interactive graph tool that keeps a horizontal range, a start and an end bound, in
 * both value and screen coordinates, along with a movable text label, a series and a curve.
 * Mouse-down picks what gets dragged: the label first, then a point, then one of the two bound
 * handles. Mouse-move then updates screen positions, converts them back to values and recomputes
 * the curve. ChangeCoordonneesEcran and ChangeCoordonneesValeur keep the two coordinate sets in
 * step, and each refreshes the curve once one is attached. Serialization saves the bounds, the
 * label and the series name, and MetAJourApresLecture rebuilds the rest after reading.
 */
namespace Fensanix.AfficheGraphe.Fensanixations
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Runtime.Serialization;
	using System.Windows.Forms;

	using DaltaTec;
	using PODonnees;

	using Fensanix.AfficheGraphe.Courbes;
	using Fensanix.AfficheGraphe.OutilsGraphe;
	using Fensanix.Properties;
	

	/// <summary>
	/// Description résumée de POBaseFensanixationGraphique.
	/// </summary>
	[Serializable]
	public class POBaseFensanixationGraphique : POBaseOutils
	{
		#region delegate

		/// <summary>
		/// Raised through OnFensanixationModifiee, with this object as sender.
		/// </summary>
		public EventHandler	FensanixationModifiee;

		#endregion

		#region Interfaces

		public double XDepart
		{
			get { return m_XDepart; }
			set
			{ 
				// Keeps the invariant XDepart < XFin. Equal values are rejected too, so a
				// zero-width range can never be set.
				if (value >= this.XFin)
					throw new ArgumentOutOfRangeException();

				this.m_XDepart	= value;
				// Rebuilds the screen position of the bound from the new value.
				this.ChangeCoordonneesEcran();
			}
		}

		public double XFin
		{
			get { return m_XFin; }
			set
			{ 
				// Compares against the field, so the two setters together keep the bounds strictly
				// ordered.
				if (value <= this.m_XDepart)
					throw new ArgumentOutOfRangeException();
				
				this.m_XFin	= value;
				this.ChangeCoordonneesEcran();
			}
		}

		public string Expression
		{
			get { return m_Expression; }
			set 
			{
				m_Expression	= value;
				// The label always shows the current expression text.
				m_Etiquette.Texte	= m_Expression;
			}
		}

		// pour assurer la compatibilité de l'analyse syntaxique notamment UPDemosini
		public string Formule
		{
			// Converts decimal commas to dots so the formula text parses with a dot as separator.
			get { return this.m_Formule.Replace(',', '.'); }
		}

		public POOutilEtiquette Etiquette
		{
			get { return m_Etiquette; }
			set { m_Etiquette = value; }
		}

		public POSerieFensanixation Serie
		{
			get { return m_Serie; }
			set { this.m_Serie = value; }
		}

		public string NomSerie
		{
			get { return m_NomSerie; }
		}

		public POCourbeFensanixation Courbe
		{
			get { return m_Courbe; }
			set
			{ 
				this.m_Courbe	= value;
				// Assigning a curve recomputes its points at once and asks for a redraw.
				this.CalculePointsCourbe();
				OnARafraichir();
			}
		}

		#endregion

		#region Variables de stockage

		protected double							m_XDepart;
		/// <summary>
		/// Screen-coordinate fields are not serialized; ChangeCoordonneesEcran recomputes them from
		/// the value fields.
		/// </summary>
		[NonSerialized]
		protected int								m_XDepartEcran	= 0;
		protected double							m_XFin			= 0.1;
		[NonSerialized]		
		protected int								m_XFinEcran		= 1;
		[NonSerialized]
		private string								m_Expression	= "";

		[NonSerialized]
		protected string							m_Formule		= "";
		/// <summary>
		/// Filled only on deserialization, from the series name saved by GetObjectData.
		/// </summary>
		private string								m_NomSerie		= "";
		
		[NonSerialized]
		private E_Limite							m_LimiteSelection	= E_Limite.Aucune;

		private POOutilEtiquette					m_Etiquette;
		[NonSerialized]
		protected bool								m_BougeEtiquette;
		
		[NonSerialized]
		private POSerieFensanixation					m_Serie;
		[NonSerialized]
		private POCourbeFensanixation				m_Courbe;

		#endregion

		#region Constructeur

		public POBaseFensanixationGraphique(POSerieFensanixation _serie, int _nbPoints, POEchelle _echelle) : base(_nbPoints, _echelle)
		{
			// A series is required here, and GetObjectData later reads its name.
			if (_serie == null)
				throw new ArgumentNullException();

			m_Serie				= _serie;
			// The series takes the scale's vertical value range as its low and high values.
			m_Serie.ValeurBasse	= _echelle.GrandeurMin.Y;
			m_Serie.ValeurHaute	= _echelle.GrandeurMax.Y;

			// The bounds start at 10% and 90% of the X range. For example, a range of 0 to 100
			// gives 10 and 90.
			m_XDepart	= _echelle.GrandeurMin.X + (0.1) * (_echelle.GrandeurMax.X - _echelle.GrandeurMin.X);
			m_XFin		= _echelle.GrandeurMin.X + (0.9) * (_echelle.GrandeurMax.X - _echelle.GrandeurMin.X);

			m_Etiquette					= new POOutilEtiquette(new Point(200, 100), _echelle);
			m_Etiquette.FontTexte		= new Font("arial", 14, FontStyle.Bold);
			m_Etiquette.CouleurTexte	= Color.FromArgb(  0,  64,   0);
			m_Etiquette.CouleurFond		= Color.FromArgb(228, 228, 228);
			m_Etiquette.CouleurContour	= Color.FromArgb(128,  64,   0);
			m_Etiquette.EpaisseurContour = 1;
			// The label is placed in screen coordinates, so its value position is derived from the
			// screen point.
			m_Etiquette.ChangeCoordonneesValeur();

			this.ChangeCoordonneesEcran();
		}
		
		#endregion

		#region Serialisation/Deserialisation

		public POBaseFensanixationGraphique(SerializationInfo _info, StreamingContext _context) : base (_info, _context)
		{
			// Only these four entries are read back. The series, curve, expression and formula
			// stay unset until they are assigned again after loading.
			this.m_XDepart			= _info.GetDouble ("XDepart");
			this.m_XFin				= _info.GetDouble ("XFin");
			this.m_Etiquette		= (POOutilEtiquette)_info.GetValue("Etiquette", typeof(POOutilEtiquette));
			this.m_NomSerie			= _info.GetString ("NomSerie");
		}

		public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
		{
			base.GetObjectData(_info, _context);

			_info.AddValue("XDepart",		this.m_XDepart);
			_info.AddValue("XFin",			this.m_XFin);
			_info.AddValue("Etiquette",		this.m_Etiquette, typeof(POOutilEtiquette));
			// on ajoute la valeur du nom de la série
			_info.AddValue("NomSerie",		this.m_Serie.Nom);
		}

		public override void MetAJourApresLecture()
		{
			base.MetAJourApresLecture();

			// Puts the label back on this object's scale before any coordinates are recomputed.
			this.m_Etiquette.Echelle		= this.m_Echelle;
			this.CalculePointsCourbe();
			this.ChangeCoordonneesEcran();
		}

		#endregion

		#region Gestion évènements souris

		public override void EventMouseUp(object _sender, MouseEventArgs _args)
		{
			// si on bougeait l'étiquette on arrete de la bouger
			if (m_BougeEtiquette)
			{
				// Ending a label drag leaves point and bound selections as they are.
				m_BougeEtiquette			= false;
			}
			// sinon, on bougeait un point, etc., on met à jour les variables indiquant cela
			else
			{
				m_PointSelection		= -1;
				m_LimiteSelection		= E_Limite.Aucune;
			}
		}

		public override void EventMouseDown(object _sender, MouseEventArgs _args)
		{
			// si la souris est sur l'étiquette
			if (m_Etiquette.SiSourisAuDessus(_args.Location))
			{
				m_BougeEtiquette	= true;
				m_Etiquette.EventMouseDown(_sender, _args);
			}
			else
			{
				// si on est au dessus d'un point, on l'indique
				m_PointSelection	= this.CurseurSurPoint(_args.Location);
				if (m_PointSelection != -1)
				{
					this.m_ActionEnCours	= E_ActionEnCours.PointMove;
					OnARafraichir();	
				}
				else
				{
					m_LimiteSelection	= CurseurSurLimite(_args.Location);
					// si pas au dessus de points, si on est au dessus de limites, on l'indique
					if (m_LimiteSelection != E_Limite.Aucune)
					{
						this.m_ActionEnCours	= E_ActionEnCours.OutilMove;
						OnARafraichir();
					}
				}
			}
		}

		protected virtual void PointSelectionMove(Point _point)
		{
			// on a rien à faire pour la modélisation
		}

		protected virtual void LimiteSelectionMove(Point _point)
		{
			if (m_LimiteSelection == E_Limite.Droite)
			{
				if (_point.X >= m_XDepartEcran + 10)
				{
					// Remembers the old bound so points that were sitting on it move with it.
					int	valPrec	= m_XFinEcran;
					
					// The bound is placed 10 pixels left of the pointer, and only when it stays at
					// least 10 pixels right of the left bound. For example, with a left bound at
					// 50 and the pointer at 300, the right bound becomes 290. Points beyond 300,
					// or at the old bound, are then set to 290.
					m_XFinEcran		= _point.X - 10;
					for (int i=0 ; i<this.m_PointsEcran.Length ; i++)
					{
						if (m_PointsEcran[i].X > _point.X || m_PointsEcran[i].X == valPrec)
							m_PointsEcran[i].X = m_XFinEcran;
					}
				}
			}
			else if (m_LimiteSelection == E_Limite.Gauche)
			{
				if (_point.X <= m_XFinEcran - 10)
				{
					int	valPrec	= m_XDepartEcran;
					
					// This mirrors the right bound: the bound goes 10 pixels right of the pointer,
					// and points left of the pointer or on the old bound are clamped to it.
					m_XDepartEcran	= _point.X + 10;
					for (int i=0 ; i<this.m_PointsEcran.Length ; i++)
					{
						if (m_PointsEcran[i].X < _point.X || m_PointsEcran[i].X == valPrec)
							m_PointsEcran[i].X = m_XDepartEcran;
					}
				}
			}
		}

		public override void EventMouseMove(object _sender, MouseEventArgs _args)
		{
			// Dragging only happens while the left button is held. Otherwise only the cursor shape
			// is updated.
			if (_args.Button == MouseButtons.Left)
			{
				// si on bouge l'étiquette
				if (this.m_BougeEtiquette)
				{
					m_Etiquette.EventMouseMove(_sender, _args);
					OnARafraichir();
					return;
				}
				// sinon, si on est en train de bouger un point
				else if (this.m_PointSelection != -1)
				{
					// After a screen-space move, values are derived from screen coordinates, and
					// then the curve is recomputed from those values.
					this.PointSelectionMove(_args.Location);
					this.ChangeCoordonneesValeur();
					this.CalculePointsCourbe();
					OnARafraichir();
					return;
				}
				// sinon, si on est en train de bouger un limite
				else if (this.m_LimiteSelection != E_Limite.Aucune)
				{
					this.LimiteSelectionMove(_args.Location);
					this.ChangeCoordonneesValeur();
					this.CalculePointsCourbe();
					OnARafraichir();
					return;
				}
			}

			// on met la gestion de l'apparence de souris
			if (_sender is Control)
			{
				Control	panel	= _sender as Control;

				if ( this.SiSourisAuDessus(_args.Location) )
				{
					// The panel's own cursor is saved only when it is not already the hand, so the
					// one restored later is the original.
					if (panel.Cursor != Cursors.Hand)
						m_PanelCursor	= panel.Cursor;
					panel.Cursor	= Cursors.Hand;
				}
				else
				{
					if (panel.Cursor == Cursors.Hand)
						panel.Cursor	= m_PanelCursor;
				}
			}
		}

		
		public override void EventMouseDblClick(object _sender, MouseEventArgs _args)
		{
			this.m_Etiquette.EventMouseDblClick(_sender, _args);
		}

		#endregion

		#region Outils de gestion de sourirs

		public override bool SiSourisAuDessus(Point _posSouris)
		{
			// il faut renvoyer true si la souris est sur un point, sur une limite ou sur l'étiquette
			if (this.CurseurSurPoint(_posSouris) != -1)
				return true;
			if (this.CurseurSurLimite(_posSouris) != E_Limite.Aucune)
				return true;
			if (this.m_Etiquette.SiSourisAuDessus(_posSouris))
				return true;

			return false;
		}

		#endregion

		#region Graphisme

		internal override void DrawNonSelectionne(Graphics _g)
		{
			base.DrawNonSelectionne(_g);

			m_Etiquette.DrawNonSelectionne(_g);
		}

		internal override void DrawSelectionne(Graphics _g)
		{
			this.DrawLimites(_g);

			// Every point's handle is drawn only while the tool is selected.
			for (int i=0 ; i<m_PointsEcran.Length ; i++)
				this.DrawPoint(_g, m_PointsEcran[i]);	

			m_Etiquette.DrawSelectionne(_g);
		}
		
		protected override void DrawPoint(Graphics _g, Point _point)
		{
			// tracé du point
			_g.FillRectangle(Brushes.Purple, new Rectangle(_point.X-4, _point.Y-3, 8, 8));
			_g.DrawRectangle(Pens.Black, new Rectangle(_point.X-4, _point.Y-4, 8, 8));
		}

		protected virtual void DrawLimites(Graphics _g)
		{
			Pen	stylo;

			// ce trait est la limite survolée
			if (m_LimiteSelection == E_Limite.Gauche)
			{
				// The bound under selection gets a 2-pixel line first, and the 1-pixel default
				// lines are then drawn over both bounds.
				stylo	= new Pen(Color.Black, 2);
				_g.DrawLine(stylo, new Point(m_XDepartEcran, this.m_Echelle.FenetreOrigine.Y), new Point(m_XDepartEcran, this.m_Echelle.FenetreOrigine.Y - this.m_Echelle.FenetreSize.Height));
			}
			if (m_LimiteSelection == E_Limite.Droite)
			{
				stylo	= new Pen(Color.Black, 2);
				_g.DrawLine(stylo, new Point(m_XFinEcran, this.m_Echelle.FenetreOrigine.Y), new Point(m_XFinEcran, this.m_Echelle.FenetreOrigine.Y - this.m_Echelle.FenetreSize.Height));
			}

			// ces traits constituent les limites par défaut
			stylo	= new Pen(Color.Black, 1);
			_g.DrawLine(stylo, new Point(m_XDepartEcran, this.m_Echelle.FenetreOrigine.Y), new Point(m_XDepartEcran, this.m_Echelle.FenetreOrigine.Y - this.m_Echelle.FenetreSize.Height));
			_g.DrawLine(stylo, new Point(m_XFinEcran, this.m_Echelle.FenetreOrigine.Y), new Point(m_XFinEcran, this.m_Echelle.FenetreOrigine.Y - this.m_Echelle.FenetreSize.Height));

			// on trace des petits carré pour faire joli
			_g.DrawImage(Resources.LimiteGauche, new Rectangle(m_XDepartEcran - 25, this.m_Echelle.FenetreOrigine.Y - m_Echelle.FenetreSize.Height/2 - 10, 20, 20));
			_g.DrawImage(Resources.LimiteDroite, new Rectangle(m_XFinEcran + 5, this.m_Echelle.FenetreOrigine.Y - m_Echelle.FenetreSize.Height/2 - 10, 20, 20));
		}

		/// <summary>
		/// Does nothing here. Other code calls it whenever the bounds or the curve change.
		/// </summary>
		protected virtual void CalculePointsCourbe()
		{
		}

		public override void ChangeCoordonneesEcran()
		{
			base.ChangeCoordonneesEcran();

			// Only X is converted. The bounds are vertical lines; the scale's own minimum as Y keeps
			// a log ordinate finite.
			this.m_XDepartEcran = this.m_Echelle.ConvertToFenetre(new POPointDouble(m_XDepart ,m_Echelle.GrandeurMin.Y)).X;
			this.m_XFinEcran	= this.m_Echelle.ConvertToFenetre(new POPointDouble(m_XFin ,m_Echelle.GrandeurMin.Y)).X;

			// The label and the curve are kept in step with the new screen positions.
			m_Etiquette.ChangeCoordonneesEcran();
			if (m_Courbe != null)
				this.CalculePointsCourbe();
		}

		public override void ChangeCoordonneesValeur()
		{
			base.ChangeCoordonneesValeur();

			// Only X matters here, so the Y of 0 passed in has no effect on the bounds.
			this.m_XDepart	= this.m_Echelle.ConvertToGrandeur(new Point(m_XDepartEcran,0)).X;
			this.m_XFin		= this.m_Echelle.ConvertToGrandeur(new Point(m_XFinEcran,0)).X;
			
			m_Etiquette.ChangeCoordonneesValeur();
			if (m_Courbe != null)
				this.CalculePointsCourbe();
		}

		#endregion

		#region Outils de dessin

		#region Enum

		protected enum E_Limite
		{
			Aucune,
			Gauche,
			Droite
		}
		#endregion
		#endregion

		#region Outils calculs

		protected E_Limite CurseurSurLimite(Point _point)
		{
			// si on a pas le curseur au bon niveau, on s'en va de suite
			if (_point.Y > this.m_Echelle.FenetreOrigine.Y || _point.Y < this.m_Echelle.FenetreOrigine.Y - this.m_Echelle.FenetreSize.Height)
				return E_Limite.Aucune;

			Rectangle	rect;
			
			// rectangle de la limite gauche
			rect	= new Rectangle(m_XDepartEcran - 25, this.m_Echelle.FenetreOrigine.Y - m_Echelle.FenetreSize.Height/2 - 10, 20, 20);
			if (rect.Contains(_point))
				return E_Limite.Gauche;

			// rectangle de la limite droite
			rect	= new Rectangle(m_XFinEcran + 5, this.m_Echelle.FenetreOrigine.Y - m_Echelle.FenetreSize.Height/2 - 10, 20, 20);
			if (rect.Contains(_point))
				return E_Limite.Droite;

			return E_Limite.Aucune;
		}

		#endregion

		/// <summary>
		/// Returns NaN because the base tool has no formula to evaluate.
		/// </summary>
		public virtual double RetourneResultat(double _x)
		{
			// on ne peut pas le calculer dans le cas général
			return double.NaN;
		}


		public void OnFensanixationModifiee()
		{
			if (this.FensanixationModifiee != null)
				this.FensanixationModifiee(this, new EventArgs());
		}

		protected override void ChangeSelectionne(bool _valeur)
		{
			// The label is checked for null, so a selection change that happens before the label
			// exists only sets the tool's own flag.
			if (this.m_Etiquette != null)
				this.m_Etiquette.Selectionne	= _valeur;

			m_Selectionne	= _valeur;
			OnSelectionChanged();
			OnARafraichir();
		}

		protected override void AffecteEchelle()
		{ 
			base.AffecteEchelle();
			
			// Keeps the label on the same scale whenever the tool's scale is replaced.
			this.m_Etiquette.Echelle	= this.m_Echelle;
		}
	}
}
