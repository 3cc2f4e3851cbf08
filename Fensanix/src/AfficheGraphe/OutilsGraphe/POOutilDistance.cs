using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization;
using ImageComboBox;
using Fensanix.AfficheGraphe.Courbes;
namespace Fensanix.AfficheGraphe.OutilsGraphe
{
	/// <summary>
	/// Class représantant un outil de distance.
	/// </summary>

    [Serializable]
	internal class POOutilDistance : POOutilLigne,
		POInterfaceOutilsCourbe
	{
		#region Attributs

		/// <summary>
		/// Kept as a name so the curve, which is not serialized, can be matched again after
		/// loading.
		/// </summary>
		private string m_NomSerie="";
		
		/// <summary>
		/// Courbe associée.
		/// </summary>
		[NonSerialized]
		private POBaseCourbe m_Courbe;
		
		/// <summary>
		/// Une étiquette.
		/// </summary>
		[NonSerialized]
		private POOutilEtiquette m_Etiquette;
		
		/// <summary>
		/// Décalage de l'étiquette par rapport au premier point.
		/// </summary>
		private int m_DeltaX=5;
		private int m_DeltaY=70;
		
		/// <summary>
		/// Affiche les différences et les équations.
		/// </summary>
		private bool m_AfficheDistanceX=true;
		private bool m_AfficheDistanceY=true;
		private bool m_AfficheEquation=false;
		private bool m_AfficheCoordonneesPoints=false;
		private bool m_AfficheFrequence=false;
		
		/// <summary>
		/// Texte à afficher à partir de l'utilisateur.
		/// </summary>
		private string m_TextePerso="";
		
		/// <summary>
		/// Boolean pour gérer le déplacement de l'étiquette.
		/// </summary>
		[NonSerialized]
		private bool m_EtiquetteDeplacement=false;
		
		//Gérer l'affichage de l'equation et frequence pour pas à chaque niveau du graphique
		[NonSerialized]
		private double m_DistanceX=0;
		/// <summary>
		/// Not serialized. These values are recomputed from the points in MetAJour.
		/// </summary>
		[NonSerialized]
		private double m_DistanceY=0;
		#endregion Attributs
		
		#region Constructeurs
		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="_depart">Le point de départ de l'outil.</param>
		/// <param name="_echelle">L'echelle utilisée.</param>
		public POOutilDistance(Point _depart, POEchelle _echelle, POBaseCourbe _courbe) 
			: base(new Point (_depart.X,_depart.Y),
				_depart,_echelle)
		{
			if(_courbe==null)
				throw new ArgumentNullException();
			
			
			m_Courbe=_courbe;
			
			m_NomSerie=_courbe.SerieOrdonnee.NomUnique;
							
			//On met les fléches par défaut
			FlecheDebut=true;
			FlecheFin=true;
			TailleFleche=4;
			
			//On calcul les distances de départ
			m_DistanceX=Math.Abs(this.Points[0].X-this.Points[1].X);
			m_DistanceY=Math.Abs(this.Points[0].Y-this.Points[1].Y);
			
			//On met l'étiquette au dessus du premier point ?
			m_Etiquette=new POOutilEtiquette(new Point(_depart.X+m_DeltaX,_depart.Y+m_DeltaY),
				m_Echelle);
									
			//On le met en blocage de point par défaut'
			m_ActionEnCours=E_ActionEnCours.PointMove;
			// Starts with the arrival point held in point-move mode, so the first drag stretches
			// the line out from the start point.
			m_PointSelection=1;
			
			
			this.AfficheTexte();
		}
		
		/// <summary>
		/// Constructeur utilisé pour la restauration.
		/// </summary>
		/// <param name="_info">Les données sauvegardées.</param>
		/// <param name="_context">Le contexte de la sauvegarde.</param>
		public POOutilDistance(SerializationInfo _info, StreamingContext _context):
			base(_info,_context)
		{
			m_DeltaX=_info.GetInt32("DeltaX");
			m_DeltaY=_info.GetInt32("DeltaY");
			m_NomSerie=_info.GetString("NomSerie");
			m_TextePerso=_info.GetString("TextePerso");
			m_AfficheDistanceX=_info.GetBoolean("AfficheX");
			m_AfficheDistanceY=_info.GetBoolean("AfficheY");
			m_AfficheEquation=_info.GetBoolean("AfficheEquation");
			m_AfficheCoordonneesPoints=_info.GetBoolean("AfficheCoordonnees");
			m_AfficheFrequence=_info.GetBoolean("AfficheFrequence");
		}
		#endregion Constructeurs
		/// <summary>
		/// Sauvegarde l'objet.
		/// </summary>
		/// <param name="_info">Structure d'information à remplir.</param>
		/// <param name="_context">Contexte de sauvegarde.</param>
		public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
		{
			base.GetObjectData(_info,_context);
			_info.AddValue("DeltaX",m_DeltaX);
			_info.AddValue("DeltaY",m_DeltaY);
			_info.AddValue("NomSerie",m_NomSerie);
			_info.AddValue("TextePerso",m_TextePerso);
			_info.AddValue("AfficheX",m_AfficheDistanceX);
			_info.AddValue("AfficheY",m_AfficheDistanceY);
			_info.AddValue("AfficheEquation",m_AfficheEquation);
			_info.AddValue("AfficheCoordonnees",m_AfficheCoordonneesPoints);
			_info.AddValue("AfficheFrequence",m_AfficheFrequence);
		}
		#region Méthodes
		
		#region méthode de POInterfaceOutilsCourbe
		
		/// <summary>
		/// Redonne le nom de la série.
		/// </summary>
		/// <returns>Le nom de la série en chaine de caractères.</returns>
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
		#endregion méthode de POInterfaceOutilsCourbe
		
		#region Test
			/// <summary>
			/// Affichage de X.
			/// </summary>
			public bool AfficheDistanceX
			{
				get
				{
					return m_AfficheDistanceX;
				}
				set
				{
					m_AfficheDistanceX=value;
				}

			}

			/// <summary>
			/// Affichage de Y.
			/// </summary>
			public bool AfficheDistanceY
			{
				get
				{
					return m_AfficheDistanceY;
				}
				set
				{
					m_AfficheDistanceY=value;
				}
			}

			/// <summary>
			/// Affichage de l'équation.
			/// </summary>
			public bool AfficheEquation
			{
				get
				{
					return m_AfficheEquation;
				}
				set
				{
					m_AfficheEquation=value;
				}
			}
		
			/// <summary>
			/// Affichage des coordonnées des points.
			/// </summary>
			public bool AfficheCoordonneesPoints
			{
				get
				{
					return m_AfficheCoordonneesPoints;
				}				
				set
				{
					m_AfficheCoordonneesPoints=value;
				}
			}
		
			/// <summary>
			/// Affichage de la fréquence
			/// </summary>
			public bool AfficheFrequence
			{
				get
				{
					return m_AfficheFrequence;
				}
				set
				{
					m_AfficheFrequence=value;
				}
			}
		#endregion T
		
		/// <summary>
		/// Recalcul du texte.
		/// </summary>
		public void AfficheTexte()
		{
			string texte="";
			string precision="";
			string uniteX="";
			
			if(m_Courbe==null)
				return;
			if(m_Courbe.SerieAbscisse!=null){
				// Builds a fixed-point format from the quantity's precision. For example, a
				// precision of 3 gives "F3".
				precision="F"+m_Courbe.SerieAbscisse.Grandeur.Precision;
				uniteX=m_Courbe.SerieAbscisse.Grandeur.SymboleUnite;}
			else{
				// With no abscissa series, X values use three decimals and no unit.
				precision="F3";
			}

			string precisionY="F"+m_Courbe.SerieOrdonnee.Grandeur.Precision;
			string uniteY2=m_Courbe.SerieOrdonnee.Grandeur.SymboleUnite;
			string abciseString=(m_Courbe.SerieAbscisse!=null)?m_Courbe.SerieAbscisse.Nom:"x";
			
			//On affiche les coordonnées des deux points
			if(m_AfficheCoordonneesPoints)
			{
				texte+="Départ : ("+Points[0].X.ToString(precision)+uniteX+");("+Points[0].Y.ToString(precisionY)+uniteY2+")\n";
				texte+="Arrivée : ("+Points[1].X.ToString(precision)+uniteX+");("+Points[1].Y.ToString(precisionY)+uniteY2+")\n";
			}

			//On affiche la distance X
			if(m_AfficheDistanceX)
				texte+="Δ"+ abciseString +" : "+this.m_DistanceX.ToString(precision)+uniteX+"\n";
			
			//On affiche la distance Y
			if(m_AfficheDistanceY)
				texte+="Δ"+m_Courbe.SerieOrdonnee.Nom+" : "+this.m_DistanceY.ToString(precisionY)+uniteY2+"\n";
			
			//On affiche l'équation
			if(m_AfficheEquation)
			{
				string equation=m_Courbe.SerieOrdonnee.Nom+" = ";
				// A NaN slope marks a vertical line, so only the X of the start point is shown.
				if (Double.IsNaN(this.Coefficient))
					equation+=this.Points[0].X.ToString(precisionY);
				else
				{
					// A zero slope leaves out the X term. A negative intercept brings its own
					// minus sign from ToString.
					if(this.Coefficient!=0)
						equation+=( this.Coefficient).ToString(precisionY)+"*"+abciseString+" ";
					if (this.Ordonnee<0)
						equation+=this.Ordonnee.ToString(precisionY);
					else
						equation+=" + "+this.Ordonnee.ToString(precisionY);
				}

				texte+=equation;
			}

			//On affiche la fréquence
			if ((m_AfficheFrequence)&&(m_Courbe.SerieAbscisse!=null)&&(m_Courbe.SerieAbscisse.Grandeur is BraveRen.WOGDuree))
			{
				// A ΔX of zero gives positive infinity, which falls into the MHz branch.
				double frequence =1/(m_Courbe.SerieAbscisse.Grandeur.RetourneValeurFondamentale(this.m_DistanceX));
				texte+="\nFréquence : ";
				if(frequence>1000000)                        //Plus de Mhz
				{
					frequence=frequence/1000000;//Conversion en Mhz
					texte+=frequence.ToString(precision)+"MHz";
				}
				else if(frequence>2000)                      //Plus de Khz
				{
					frequence=frequence/1000;   //Conversion en kHz
					texte+=frequence.ToString(precision)+"kHz";
				}
				else                                         //Sinon on affiche en Hz
					texte+=frequence.ToString(precision)+"Hz";

			}

			// The user's own text goes on a separate line, after the computed values.
			if(m_TextePerso!="")
				texte+="\n"+m_TextePerso;
			
			m_Etiquette.Texte=texte;
		}
		
		#region Membres POBaseOutils
		
		/// <summary>
		/// Affichage de l'objet selectionné.
		/// </summary>
		/// <param name="_g">Le graphisme à utiliser.</param>
		internal override void DrawSelectionne(Graphics _g)
		{
			//On vérifie si l'outil est affichable (courbe existante et sa visibilité et
			//l'outil non effacé)
			if(m_Courbe==null)
				return;
			if(!m_Courbe.Affiche)
				return;
			
			//On affiche la ligne
			base.DrawSelectionne(_g);
			
			//On selectionne l'étiquette
			m_Etiquette.Selectionne=true;
			
			//On affiche l'étiquette
			m_Etiquette.Draw(_g);
			
		}
		
		/// <summary>
		/// Affichage de l'objet non selectionné.
		/// </summary>
		/// <param name="_g">Le graphisme à utiliser.</param>
		internal override void DrawNonSelectionne(Graphics _g)
		{
			//On vérifie si l'outil est affichable (courbe existante et sa visibilité et
			//l'outil non effacé)
			if(m_Courbe==null)
				return;
			if(!m_Courbe.Affiche)
				return;
			
			//On affiche la ligne
			base.DrawNonSelectionne(_g);
			
			//On selectionne l'étiquette
			m_Etiquette.Selectionne=false;
			
			//On affiche l'étiquette
			m_Etiquette.Draw(_g);
		}
		
		//Gestion commune des evenements
		
		/// <summary>
		/// Gestion de l'evenement MouseDown.
		/// </summary>	
		/// <param name="_sender">L'objet à l'origine de l'évènement.</param>
		/// <param name="_args">Les données de l'évènement.</param>
		public override void EventMouseDown(Object _sender, MouseEventArgs _args)
		{
			// The flag is reset on every press, so a label drag never carries over from an earlier
			// press.
			m_EtiquetteDeplacement=false;
			
			//On agit comme d'habitude
			if(m_Etiquette.SiSourisAuDessus(_args.Location))
			{
				//On deplace l'étiquette
				m_Etiquette.EventMouseDown(_sender,_args);
				
				m_EtiquetteDeplacement=true;
				this.Selectionne=true;
			}
			
			// The base still receives the press when the label is hit, which keeps the tool's own
			// selection state up to date.
			base.EventMouseDown(_sender,_args);
		}
		
		/// <summary>
		/// Gestion de l'evenement MouseMove.
		/// </summary>
		/// <param name="_sender">L'objet à l'origine de l'évènement.</param>
		/// <param name="_args">Les données de l'évènement.</param>
		public override void EventMouseMove(Object _sender, MouseEventArgs _args)
		{
			//On déplace l'étiquette ?
			if(m_EtiquetteDeplacement)
			{
				//On met à jour les décalages
				Point ancienEtiquettePoint=m_Etiquette.GetCoordonneesEcranEtiquette().Location;
				
				//On bouge l'étiquette
				m_Etiquette.EventMouseMove(_sender,_args);
				
				//On met à jour dans l'outil les décalages
				m_DeltaX=m_Etiquette.GetPointIndex(0).X-m_PointsEcran[0].X;
				m_DeltaY=m_Etiquette.GetPointIndex(0).Y-m_PointsEcran[0].Y;
				
				OnARafraichir();
				return;
			}
			else
			{
				//On agit comme d'habitude
				Point ancienPoint1=m_PointsEcran[0];
				base.EventMouseMove(_sender,_args);
				
				//On récupère les anciennes coordonnées des points d'aprés l'ancien déplacement
				if(ActionEnCours==E_ActionEnCours.OutilMove)
				{
  					 // When the whole tool moves, the label is shifted by the same amount as the
  					 // start point.
  					 Point pt1=m_PointsEcran[0];
					Point pt2=m_Etiquette.GetPointIndex(0);
					pt2.X=pt2.X+(pt1.X-ancienPoint1.X);
					pt2.Y=pt2.Y+(pt1.Y-ancienPoint1.Y);
					m_Etiquette.ChangePointCoordonnees(0,pt2);
				}
				if(ActionEnCours==E_ActionEnCours.PointMove)
				{
					// Distances change only when a single point moves, so they are recomputed only
					// in that mode.
					this.m_DistanceX=Math.Abs(this.Points[0].X-this.Points[1].X);
					this.m_DistanceY=Math.Abs(this.Points[0].Y-this.Points[1].Y);
				}
			}

			this.AfficheTexte();
		}
		
		/// <summary>
		/// Gestion de l'evenement MouseUp.
		/// </summary>
		/// <param name="_sender">L'objet à l'origine de l'évènement.</param>
		/// <param name="_args">Les données de l'évènement.</param>
		public override void EventMouseUp(Object _sender, MouseEventArgs _args)
		{
			if(m_EtiquetteDeplacement)
			{
				//On agit comme d'habitude
				m_Etiquette.EventMouseUp(_sender,_args);
			}
			else
			{
				base.EventMouseUp(_sender,_args);
			}
			// Cleared after every release, so the next move is treated as a normal move, not a
			// label drag.
			m_EtiquetteDeplacement=false;
		}
		
		/// <summary>
		/// Gestion de l'evenement MouseDblClick.
		/// </summary>
		/// <param name="_sender">L'objet à l'origine de l'évènement.</param>
		/// <param name="_args">Les données de l'évènement.</param>
		public override void EventMouseDblClick(Object _sender, MouseEventArgs _args)
		{
			PODlgProprietes doubleClick=new PODlgProprietes();
			
			//On initialise les paramètres de la boite de dialogue
			doubleClick.PeutChangerAffichage=true;
			
			// The frequency option is offered only for a duration abscissa, the same condition
			// AfficheTexte uses.
			if(m_Courbe.SerieAbscisse!=null && m_Courbe.SerieAbscisse.Grandeur is BraveRen.WOGDuree)
				doubleClick.PeutChangerFrequence=true;

			//On définit les paramètres de la ligne
			doubleClick.LigneCouleur=this.CouleurStylo;
			doubleClick.LigneEpaisseur=this.EpaisseurStylo;
			doubleClick.LigneStyle=this.StyleStylo;
			doubleClick.FlecheDebut=this.FlecheDebut;
			doubleClick.FlecheFin=this.FlecheFin;
			doubleClick.FlecheTaille=this.TailleFleche;
			
			//Variables de l'étiquette
			doubleClick.CouleurContour=m_Etiquette.CouleurContour;
			doubleClick.CouleurFond=m_Etiquette.CouleurFond;
			doubleClick.CouleurTexte=m_Etiquette.CouleurTexte;
			doubleClick.DessineContour=m_Etiquette.DessineContour;
			doubleClick.DessineFond=m_Etiquette.DessineFond;
			doubleClick.EpaisseurContour=m_Etiquette.EpaisseurContour;
			doubleClick.FontTexte=m_Etiquette.FontTexte;
			// Only the custom text is edited here. The computed part is rebuilt by AfficheTexte.
			doubleClick.Texte=(string)m_TextePerso;
			
			//Variables spécifiques à POOutilDistance
			doubleClick.AfficheCoordonnees=(bool) m_AfficheCoordonneesPoints;
			doubleClick.AfficheEcartX=(bool) m_AfficheDistanceX;
			doubleClick.AfficheEcartY=(bool) m_AfficheDistanceY;
			doubleClick.AfficheEquation=(bool)m_AfficheEquation;
			doubleClick.AfficheFrequence=(bool)m_AfficheFrequence;
			
			//On affiche la boite de dialogue
			if(doubleClick.ShowDialog()==DialogResult.OK)
			{
				//On change les paramètres de la ligne
				this.CouleurStylo=doubleClick.LigneCouleur;
				this.EpaisseurStylo=doubleClick.LigneEpaisseur;
				this.StyleStylo=doubleClick.LigneStyle;
				this.FlecheDebut=doubleClick.FlecheDebut;
				this.FlecheFin=doubleClick.FlecheFin;
				this.TailleFleche=doubleClick.FlecheTaille;
				
				//On change les valeurs de l'étiquette
				m_Etiquette.CouleurContour=doubleClick.CouleurContour;
				m_Etiquette.CouleurFond=doubleClick.CouleurFond;
				m_Etiquette.CouleurTexte=doubleClick.CouleurTexte;
				m_Etiquette.DessineContour=doubleClick.DessineContour;
				m_Etiquette.DessineFond=doubleClick.DessineFond;
				m_Etiquette.EpaisseurContour=doubleClick.EpaisseurContour;
				m_Etiquette.FontTexte=doubleClick.FontTexte;
				
				//même chose pour les paramètres spécifiques à POOutilDistance
				m_AfficheCoordonneesPoints=doubleClick.AfficheCoordonnees;
				m_AfficheDistanceX=doubleClick.AfficheEcartX;
				m_AfficheDistanceY=doubleClick.AfficheEcartY;
				m_AfficheEquation=doubleClick.AfficheEquation;
				m_AfficheFrequence=doubleClick.AfficheFrequence;
				
				//et le texte perso
				m_TextePerso=doubleClick.Texte;
				
				//On met en place les nouvelles informations
				this.AfficheTexte();
				
				OnARafraichir();
			}
		}
		
		/// <summary>
		/// Calcul des points en coordonnées écran à partir
		/// des points en coordonnées valeur.
		/// </summary>
		public override void ChangeCoordonneesEcran()
		{
			base.ChangeCoordonneesEcran();
			if(m_Etiquette!=null)
				m_Etiquette.ChangeCoordonneesEcran();
		}
		
		/// <summary>
		/// Calcul des points en coordonnées valeurs à partir des
		/// points en coordonnées écran.
		/// </summary>
		public override void ChangeCoordonneesValeur()
		{
			base.ChangeCoordonneesValeur();
			if(m_Etiquette!=null)
				m_Etiquette.ChangeCoordonneesValeur();
		}
		
		/// <summary>
		/// Vérification du survol de la souris.
		/// </summary>
		/// <param name="_posSouris">Position de la souris sur l'écran.</param>
		/// <returns>Vrai si le curseur est au dessus.</returns>
		public override bool SiSourisAuDessus(Point _posSouris)
		{
			if(m_Etiquette.SiSourisAuDessus(_posSouris))
				return true;
			else
				return base.SiSourisAuDessus(_posSouris);
		}
		#endregion Membres POBaseOutils

		/// <summary>
		/// Change l'échelle utilisée pour la mise à l'échelle.
		/// </summary>
		protected override void AffecteEchelle()
		{
			// Passes the new scale on to the label when there is one.
			if(m_Etiquette!=null)
				m_Etiquette.Echelle=m_Echelle;
		}
		
		/// <summary>
		/// Mise à jour de l'outil.
		/// </summary>
		public void MetAJour()
		{
			// Order matters. Screen points come from the values first, then the label is rebuilt
			// at its saved offset, then its values are derived from that position.
			ChangeCoordonneesEcran();
			m_Etiquette=new POOutilEtiquette(new Point(m_PointsEcran[0].X+m_DeltaX,m_PointsEcran[0].Y+m_DeltaY),
				m_Echelle);
			ChangeCoordonneesValeur();
			// The equation is recomputed because it is shown by AfficheTexte.
			CalculeEquation();
			
			// The distances are not serialized, so they are recomputed here from the points.
			this.m_DistanceX=Math.Abs(this.Points[0].X-this.Points[1].X);
			this.m_DistanceY=Math.Abs(this.Points[0].Y-this.Points[1].Y);
			this.AfficheTexte();
			
			this.OnARafraichir();
		}


		#endregion Méthodes
	}
}
