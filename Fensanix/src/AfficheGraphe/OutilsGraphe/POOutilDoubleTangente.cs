using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using Fensanix.AfficheGraphe.Courbes;
namespace Fensanix.AfficheGraphe.OutilsGraphe
{
	/// <summary>
	/// Class représentant un outil double tangente.
	/// </summary>
	
	[Serializable]
	public class POOutilDoubleTangente : POBaseObjetDessin,
		POInterfaceOutilsCourbe
	{
		/// <summary>
		/// Not serialized, so a restored tool has no curve until SetCourbe is called. Until then
		/// both draw methods return without drawing anything.
		/// </summary>
		[NonSerialized]
		private POBaseCourbe m_Courbe;
		private POOutilLigne m_AutreTangente;
		private POOutilLigne m_LigneMilieu;
		private POOutilEtiquette m_Etiquette;
		private string m_NomSerie="";
		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="_echelle">Echelle utilisée pour la courbe.</param>
		/// <param name="_courbe">Courbe sur laquelle l'outil s'applique.</param>
		public POOutilDoubleTangente(POEchelle _echelle, POBaseCourbe _courbe): base(2, _echelle)
		{
			this.Courbe=_courbe;
			m_NomSerie=_courbe.SerieOrdonnee.NomUnique;
			
			//On calcule les points de l'outil
			m_PointsEcran[0].X=_echelle.FenetreOrigine.X+_echelle.FenetreSize.Width/5;
			m_PointsEcran[1].X=_echelle.FenetreOrigine.X+_echelle.FenetreSize.Width-_echelle.FenetreSize.Width/5;
			m_PointsEcran[0].Y=m_PointsEcran[1].Y=_echelle.FenetreOrigine.Y-_echelle.FenetreSize.Height+_echelle.FenetreSize.Height/5;
			// Derives the value coordinates from the screen points just set, so both stay
			// consistent.
			base.ChangeCoordonneesValeur();
			
			//Les tangentes
			m_AutreTangente=new POOutilLigne(new Point(m_PointsEcran[0].X, -10),
				new Point(m_PointsEcran[1].X,-10),
				_echelle);
			
			m_LigneMilieu=new POOutilLigne(m_PointsEcran[0],m_PointsEcran[1],_echelle);
			m_LigneMilieu.CouleurStylo=Color.BlueViolet;
			m_LigneMilieu.EpaisseurStylo=2;
			
			//Les étiquettes
			m_Etiquette=new POOutilEtiquette(new Point(_echelle.FenetreOrigine.X+150,
				_echelle.FenetreOrigine.Y-_echelle.FenetreSize.Height+30),_echelle);
			m_Etiquette.CouleurTexte=Color.WhiteSmoke;
			m_Etiquette.CouleurFond=Color.DarkGray;
			m_Etiquette.Texte="Etape n°"+m_Etape.ToString()+" : Placer la première tangente.\n Valider en cliquant ici";
		}
		/// <summary>
		/// Field initializers run before the constructor body, so the label text built in the
		/// constructor already reads step 1.
		/// </summary>
		private int m_Etape=1;
		
		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="_info">Les données sauvegardées.</param>
		/// <param name="_context">Le contexte de la sauvegarde.</param>
		public POOutilDoubleTangente(SerializationInfo _info, StreamingContext _context): base(_info,_context)
		{
			m_NomSerie=_info.GetString("NomSerie");
			m_AutreTangente=(POOutilLigne)_info.GetValue("AutreTangente",typeof(POOutilLigne));
			m_LigneMilieu=(POOutilLigne)_info.GetValue("LigneMilieu",typeof(POOutilLigne));
			m_Etape=_info.GetInt32("Etape");
			// The label is read back only when the step is below 3. This must match the condition
			// in GetObjectData, or deserialization looks for a missing entry.
			if(m_Etape<3)
				m_Etiquette=(POOutilEtiquette)_info.GetValue("Etiquette",typeof(POOutilEtiquette));
		}
		
		/// <summary>
		/// Accesseur de la courbe.
		/// </summary>
		public POBaseCourbe Courbe
		{
			set
			{
				if(value==null)
					throw new ArgumentNullException();
				m_Courbe=value;
			}
			get
			{
				return m_Courbe;
			}
		}
		
		#region membres de POInterfaceOutilsCourbe
		
		/// <summary>
		/// Redonne le nom de la serie.
		/// </summary>
		/// <returns>Le nom de la serie en chaine de caractères.</returns>
		public string NomSerie
		{
			get
			{
				return m_NomSerie;
			}
		}
		public string GetNomSerie()
		{
			return m_NomSerie;
		}
		
		/// <summary>
		/// Redonne la courbe.
		/// </summary>
		/// <returns>La courbe associée à l'outil.</returns>
		public POBaseCourbe GetCourbe()
		{
			return m_Courbe;
		}
		
		/// <summary>
		/// Change la courbe associée à l'outil.
		/// </summary>
		/// <param name="_courbe">La nouvelle courbe associée à l'outil.</param>
		public void SetCourbe(POBaseCourbe _courbe)
		{
			m_Courbe=_courbe;
		}
		#endregion membres de POInterfaceOutilsCourbe
		
		/// <summary>
		/// Sauvegarde l'objet.
		/// </summary>
		/// <param name="_info">La strucure d'information à remplir</param>
		/// <param name="_context">La contexte de sauvegarde.</param>
		public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
		{
			base.GetObjectData(_info,_context);
			_info.AddValue("NomSerie",m_NomSerie);
			_info.AddValue("AutreTangente",m_AutreTangente,typeof(POOutilLigne));
			_info.AddValue("LigneMilieu",m_LigneMilieu,typeof(POOutilLigne));
			_info.AddValue("Etape",m_Etape);
			// The label is written only before the tool is validated, because the step 3 click
			// discards it.
			if(m_Etape<3)
				_info.AddValue("Etiquette",m_Etiquette,typeof(POOutilEtiquette));
		}
		
		/// <summary>
		/// Calcul la ligne du milieu.
		/// </summary>
		private void CalculLigneMilieu()
		{
			// The middle line has meaning only once both tangents are placed, in step 3.
			if(m_Etape<3)
				return;
			
			//Calcul du point de départ de la ligne du milieu
			m_LigneMilieu.Points[0].X=(m_Points[0].X+
				m_AutreTangente.GetPointValeur(0).X)/2;
			m_LigneMilieu.Points[0].Y=(m_Points[0].Y+
				m_AutreTangente.GetPointValeur(0).Y)/2;
			
			//Calcul du point d'arrivée de la ligne du milieu
			m_LigneMilieu.Points[1].X=(m_Points[1].X+
				m_AutreTangente.GetPointValeur(1).X)/2;
			m_LigneMilieu.Points[1].Y=(m_Points[1].Y+
				m_AutreTangente.GetPointValeur(1).Y)/2;
			
			m_LigneMilieu.ChangeCoordonneesEcran();
		}
		
		#region membres de POBaseOutils
		
		/// <summary>
		/// Méthode appelée lors d'un click.
		/// </summary>
		/// <param name="_sender">Object à l'origine de l'évènement.</param>
		/// <param name="_args">Les données de l'évènement.</param>
		public override void EventMouseDown(Object _sender, MouseEventArgs _args)
		{
			// The second tangent takes the click first, so it can be dragged even where it
			// overlaps the label or the main line.
			if(m_AutreTangente.SiSourisAuDessus(_args.Location))
			{
				m_AutreTangente.EventMouseDown(_sender,_args);
				return;
			}
			
			if(m_Etiquette!=null)
			{
				if(m_Etiquette.SiSourisAuDessus(_args.Location))
				{
					//Validation de l'étape
					if(m_Etape==1)
					{
						//On passe à l'étape deux
						m_Etape++;
						m_Etiquette.Texte="Etape n°"+m_Etape.ToString()+" : Placer la deuxième tangente.\n Valider en cliquant ici";
						// Puts the second tangent 20 pixels left of and 20 pixels below the first
						// one, so the two can be told apart.
						m_AutreTangente.ChangePointCoordonnees(0,new Point(m_PointsEcran[0].X-20,m_PointsEcran[0].Y+20));
						m_AutreTangente.ChangePointCoordonnees(1,new Point(m_PointsEcran[1].X-20,m_PointsEcran[1].Y+20));
						m_AutreTangente.ChangeCoordonneesValeur();
					}
					else if(m_Etape==2)
					{
						//On passe en dernière étape
						m_Etape++;
						
						//On calcul la ligne du milieu
						this.CalculLigneMilieu();
					}
					else if(m_Etape==3)
					{
						//On valide l'outil
						
						//On supprime l'étiquette
						m_Etiquette=null;
						
						// Once the label is null, clicks are no longer intercepted here. The step
						// stays at 3, so the middle line keeps being computed.
						this.CalculLigneMilieu();
						
					}
					OnARafraichir();
					return;
				}
			}
			
			
			
			base.EventMouseDown(_sender,_args);
		}
		
		/// <summary>
		/// Méthode appelée lors d'un déplacement de la souris.
		/// </summary>
		/// <param name="_sender">L'objet à l'origine de l'évènement.</param>
		/// <param name="_args">Les données de l'évènement.</param>
		public override void EventMouseMove(Object _sender, MouseEventArgs _args)
		{
			// While the second tangent is being dragged, the middle line follows it on every move.
			if(m_AutreTangente.ActionEnCours==E_ActionEnCours.OutilMove)
			{
				//On déplace l'autre tangente
				m_AutreTangente.EventMouseMove(_sender,_args);
				
				//On recalcul la ligne du milieu
				this.CalculLigneMilieu();
				
				OnARafraichir();
				return;
			}
			
			if(_args.Button==MouseButtons.Left)
			{
				if(m_PointSelection!=-1)
				{
					//Déplacement de la tangente
					Point ancienPoint=new Point(m_PointsEcran[m_PointSelection].X,m_PointsEcran[m_PointSelection].Y);
					int changeX=m_PointsEcran[m_PointSelection].X;
					int changeY=m_PointsEcran[m_PointSelection].Y;
					m_PointsEcran[m_PointSelection].X=_args.X;
					m_PointsEcran[m_PointSelection].Y=_args.Y;
					// The change is the old position minus the new one. It is subtracted later,
					// which moves the second tangent the same way as the dragged point.
					changeX-=_args.X;
					changeY-=_args.Y;
					
					//on ajoute une vérification sur la distance entre les deux points
					//pour ne pas qu'ils soient collés
					Point test1=new Point();
					Point test2=new Point();
					if(m_PointSelection==0 || m_PointSelection==1)
					{
						test1=new Point(m_PointsEcran[0].X,m_PointsEcran[0].Y);
						test2=new Point(m_PointsEcran[1].X,m_PointsEcran[1].Y);
					}
					// Below 40 pixels between the two points, the move is undone, so the points
					// cannot merge.
					int distance=Convert.ToInt32(Math.Sqrt((Math.Pow((test1.X-test2.X),2)+Math.Pow((test1.Y-test2.Y),2))));
					
					if(distance<40)
					{
						m_PointsEcran[m_PointSelection]=ancienPoint;
						base.ChangeCoordonneesValeur();
						OnARafraichir();
						return;
					}
					
					//Déplacement dans les autres points
					if(m_PointSelection>=0 && m_PointSelection<=1)
					{
						if(changeY!=0 || changeX!=0)
						{
							Point tmp=m_AutreTangente.GetPointIndex(m_PointSelection);
							// Moves the matching point of the second tangent by the same offset,
							// which keeps the two tangents at the same spacing.
							m_AutreTangente.ChangePointCoordonnees(m_PointSelection,new Point(tmp.X-changeX,tmp.Y-changeY));
							m_AutreTangente.ChangeCoordonneesValeur();
						}
						
						//Mise à jour de la ligne du milieu
						int tmp2=m_PointSelection;
						// The base conversion is run with no point selected, then the selection is
						// restored so the drag can continue.
						m_PointSelection=-1;
						base.ChangeCoordonneesValeur();
						m_PointSelection=tmp2;
						this.CalculLigneMilieu();
						
						OnARafraichir();
					}
					
					if(m_ActionEnCours==E_ActionEnCours.OutilMove)
					{
						//On déplace l'outil
						base.EventMouseMove(_sender,_args);
					}
					
					return;
				}
				
				//Déplacement de l'outil
				base.EventMouseMove(_sender,_args);
				
			}
			
			base.EventMouseMove(_sender,_args);
			
		}
		
		/// <summary>
		/// Méthode appelée lors d'un relâchement de souris.
		/// </summary>
		/// <param name="_sender">Object à l'origine de l'évènement.</param>
		/// <param name="_args">Les données de l'évènement.</param>
		public override void EventMouseUp(Object _sender, MouseEventArgs _args)
		{
			
			if(m_AutreTangente.SiSourisAuDessus(_args.Location))
			{
				m_AutreTangente.EventMouseUp(_sender,_args);
				return;
			}
			
			base.EventMouseUp(_sender,_args);
		}
		
		/// <summary>
		/// Méthode appelée lors d'un double-click.
		/// </summary>
		/// <param name="_sender">Objet à l'origine de l'évènement.</param>
		/// <param name="_args">Les données de l'évènement.</param>
		public override void EventMouseDblClick(Object _sender, MouseEventArgs _args)
		{
			base.EventMouseDblClick(_sender,_args);
			
		}
		
		/// <summary>
		/// Affichage selectionné.
		/// </summary>
		/// <param name="_g">Le graphisme à utiliser.</param>
		internal override void DrawSelectionne(Graphics _g)
		{
			//On vérifie si l'outil est affichable (courbe existante et sa visibilité)
			if(m_Courbe==null)
				return;
			if(!m_Courbe.Affiche)
				return;
			
			//La ligne centrale
			base.DrawSelectionne(_g);
			
			//La ligne de liaison
			Pen p=new Pen(Color.Black);
			_g.DrawLine(p,m_PointsEcran[0],m_PointsEcran[1]);
			
			//Les tangentes
			m_AutreTangente.CouleurStylo=Color.Cyan;
			if(m_Etape==1)
			{
				//L'étiquette en première étape
				m_Etiquette.DrawNonSelectionne(_g);
			}
			else if(m_Etape==2)
			{
				//L'étiquette et l'autre tangente secondaire
				m_Etiquette.DrawNonSelectionne(_g);
				m_AutreTangente.DrawNonSelectionne(_g);
			}
			else if(m_Etape==3)
			{
				//L'autre tangente secondaire et la ligne de calcul
				//du milieu
				m_AutreTangente.DrawNonSelectionne(_g);
				m_LigneMilieu.DrawNonSelectionne(_g);
			}
			
			//Les points de mesure
			for(int i=0;i<2;++i)
				this.DrawPoint(_g,m_PointsEcran[i]);
		}
		
		/// <summary>
		/// Affichage non selectionné.
		/// </summary>
		/// <param name="_g">Le graphisme à utiliser.</param>
		internal override void DrawNonSelectionne(Graphics _g)
		{
			//On vérifie si l'outil est affichable (courbe existante et sa visibilité)
			if(m_Courbe==null)
				return;
			if(!m_Courbe.Affiche)
				return;
			
			//La ligne centrale
			base.DrawNonSelectionne(_g);
			
			//La ligne de liaison
			Pen p=new Pen(Color.Black);
			_g.DrawLine(p,m_PointsEcran[0],m_PointsEcran[1]);
			
			//Les tangentes
			m_AutreTangente.CouleurStylo=Color.Black;
			if(m_Etape==1)
			{
				//L'étiquette en première étape
				m_Etiquette.DrawNonSelectionne(_g);
			}
			else if(m_Etape==2)
			{
				//L'étiquette et l'autre tangente secondaire
				m_Etiquette.DrawNonSelectionne(_g);
				m_AutreTangente.DrawNonSelectionne(_g);
			}
			else if(m_Etape==3)
			{
				//L'autre tangente secondaire et la ligne de calcul
				//du milieu
				m_AutreTangente.DrawNonSelectionne(_g);
				m_LigneMilieu.DrawNonSelectionne(_g);
			}
		}
		
		/// <summary>
		/// Test de position de la souris.
		/// </summary>
		/// <param name="_posSouris">Position de la souris</param>
		/// <returns>Vrai si la souris est au dessus.</returns>
		public override bool SiSourisAuDessus(Point _posSouris)
		{
			// The label exists only before step 3, so it is hit-tested only then.
			if((m_Etape<3)&&m_Etiquette.SiSourisAuDessus(_posSouris))
				return true;
				
			// The main line is hit-tested through a temporary line built from the two screen
			// points.
			POOutilLigne ligne=new POOutilLigne(m_PointsEcran[0],m_PointsEcran[1],m_Echelle);
			return (ligne.SiSourisAuDessus(_posSouris) || 
				m_AutreTangente.SiSourisAuDessus(_posSouris) ||
				m_LigneMilieu.SiSourisAuDessus(_posSouris));
		}
		
		#endregion membres de POBaseOutils
		

		/// <summary>
		/// Mise à jour de l'outil.
		/// </summary>
		public void MetAJour()
		{
			if(m_Etiquette!=null)
				m_Etiquette.Echelle=m_Echelle;
			m_AutreTangente.Echelle=m_Echelle;
			m_LigneMilieu.Echelle=m_Echelle;
			
			//On met à jour l'étiquette
			if(m_Etiquette!=null)
				m_Etiquette.ChangePointCoordonnees(0,new Point(m_Echelle.FenetreOrigine.X+100,m_Echelle.FenetreOrigine.Y-m_Echelle.FenetreSize.Height+40));
			
			this.OnARafraichir();
		}
		
		/// <summary>
		/// Calcul des points en coordonnées écran à partir
		/// des points en coordonnées valeur.
		/// </summary>
		public override void ChangeCoordonneesEcran()
		{
			base.ChangeCoordonneesEcran();
			m_AutreTangente.ChangeCoordonneesEcran();
			// The middle line may be null, so it is checked before use.
			if(m_LigneMilieu!=null)
			{
				m_LigneMilieu.ChangeCoordonneesEcran();
				
				//On calcul le point du milieu
				this.CalculLigneMilieu();
			}
			if(m_Etiquette!=null)
			{
				m_Etiquette.ChangeCoordonneesEcran();
			}
		}
		
		/// <summary>
		/// Calcul des points en coordonnées valeurs à partir des
		/// points en coordonnées écran.
		/// </summary>
		public override void ChangeCoordonneesValeur()
		{
			base.ChangeCoordonneesValeur();
			m_AutreTangente.ChangeCoordonneesValeur();
			if(m_LigneMilieu!=null)
			{
				m_LigneMilieu.ChangeCoordonneesValeur();
				
				//On calcul les coordonnées du milieu
				this.CalculLigneMilieu();
			}
			if(m_Etiquette!=null)
			{
				m_Etiquette.ChangeCoordonneesValeur();
				// The label's screen position is rebuilt straight from its new values, so it is
				// drawn where its values say.
				m_Etiquette.ChangeCoordonneesEcran();
			}
		}
	}
}
