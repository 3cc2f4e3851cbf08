using System;
using System.Drawing;
using System.Collections.Generic;
using PODonnees;
using POParametres;

namespace Fensanix.AfficheGraphe.Courbes
{
	///<summary>
	///Courbe de base pour les courbes du graphique
	///</summary>
	public class POBaseCourbe
	{
		/// <summary>
		/// Half-width in pixels of the hit box around the nearest point: a mouse within 16 px on
		/// each axis, a 33 x 33 px square, counts as on the curve.
		/// </summary>
		public const int TAILLE_POINT_DETECTION=16;

		///<summary>
		///Evenement appelé quand les paramètres de la courbe ont été modifiés
		///</summary>
		public event EventHandler ParametresGraphiquesAffectes;

		///<summary>
		///Indique si la courbe doit être affichée ou non
		///</summary>
		public bool Affiche {
			get { return m_Affiche; }
			set {
				m_Affiche=value;
				//si la courbe devient affichée, il faut recalculer les points
				if(value) {
					CalculePoints(true);
				}
			}
		}
		///<summary>
		///Indique si la courbe est sélectionnée en tête
		///</summary>
		public bool Selectionne {
			get { return m_Selectionne; }
			set { ChangeSelectionne(value); }
		}

		///<summary>
		///Série associée aux ordonnées
		///</summary>
		public POSerie SerieOrdonnee {
			get { return m_SerieOrdonnee; }
			set { m_SerieOrdonnee = value; }
		}
		///<summary>
		///Série associée aux absices
		///</summary>
		public POSerie SerieAbscisse {
			get { return m_SerieAbscisse; }
			set { m_SerieAbscisse=value; }
		}
		///<summary>
		///Echelle associée à la courbe
		///</summary>
		public POEchelle Echelle {
			get { return m_Echelle; }
			set {
				if(value==null) {
					throw new ArgumentNullException();
				}
				m_Echelle=value;
			}
		}
		///<summary>
		///les points de la courbe
		///</summary>
		public System.Collections.Generic.List<System.Drawing.Point> Points {
			get { return GetPoints(); }
		}
		///<summary>
		///les points triés
		///</summary>
		public Point[] PointsTries {
			get {
				// The sorted array is built on first read and kept until CalculePoints or
				// RangePoints resets it.
				if(m_PointsTries==null) {
					RangePoints();
				}
				return m_PointsTries;
			}
		}
		///<summary>
		///Paramètres graphiques de la courbe
		///</summary>
		public POParametresGraphiquesCourbe ParametresGraphiques {
			get {
				//traite les noms d'absices et d'ordonnées
				m_ParametresGraphiques.NomAbscisse=(m_SerieAbscisse!=null) ? m_SerieAbscisse.Nom : "";
				m_ParametresGraphiques.NomOrdonnee=m_SerieOrdonnee.Nom;
				m_ParametresGraphiques.Affiche=m_Affiche;
				return (m_ParametresGraphiques);
			}
			set {
				m_ParametresGraphiques=value;
				// This sets the field directly rather than going through Affiche, so no point
				// recalculation happens here. Only the event is raised.
				m_Affiche=m_ParametresGraphiques.Affiche;
				OnParametresGraphiqueAffecte();
			}
		}
		///<summary>
		///Indique si la courbe est affichée ou non
		///</summary>
		protected bool m_Affiche=true;
		///<summary>
		///Est sélectionnée en tête
		///</summary>
		protected bool m_Selectionne;
		///<summary>
		///Serie des ordonnées
		///</summary>
		protected POSerie m_SerieOrdonnee;
		///<summary>
		///Serie des absices
		///</summary>
		protected POSerie m_SerieAbscisse;
		///<summary>
		///Liste des points de la courbe à l'affichage
		///</summary>
		protected List<Point> m_Points=new List<Point>();
		private POEchelle m_Echelle;
		///<summary>
		///Tableau des points indexés et recalculés lorsque c'est nécessaire
		///</summary>
		protected System.Drawing.Point[] m_PointsTries;
		///<summary>
		///Paramètres graphiques de la courbe
		///</summary>
		protected POParametresGraphiquesCourbe m_ParametresGraphiques;

		//algo de recherche
		protected bool m_Chasse;
		/// <summary>
		/// Index returned by the last search. The hunting search starts from it when the next X is
		/// near the previous one.
		/// </summary>
		protected int m_IndexPrecedent;
		/// <summary>
		/// Half the mean gap in X between points. It offsets the midpoint test in the binary
		/// search.
		/// </summary>
		protected float m_MoyenneIntervalle;

		///<summary>
		///Constructeur avec l'échelle associée
		///</summary>
		///<param name="_echelle">Echelle associée à la courbe</param>
		public POBaseCourbe(POEchelle _echelle) {
			if(_echelle==null) {
				throw new ArgumentNullException();
			}
			m_Echelle=_echelle;
		}



		#region Méthodes
		///<summary>
		///Calcule les points de la courbe en coordonnées fenâtre à partir des valeurs de la série
		///</summary>
		///<param name="_toutCalculer">Indique s'il faut tout calculer à nouveau ou ajouter les points non calculés</param>
		public virtual void CalculePoints(bool _toutCalculer) {
			// Both series are required, and each X value is paired with the Y value at the same
			// index. Mismatched counts leave the points as they were.
			if(m_SerieAbscisse==null || m_SerieOrdonnee==null) {
				return;
			}
			if(!m_Affiche) {
				return;
			}
			if(m_SerieAbscisse.Valeurs.Count!=m_SerieOrdonnee.Valeurs.Count) {
				return;
			}
			if(_toutCalculer) {
				m_Points=new List<Point>(m_Echelle.ConvertToFenetre(m_SerieAbscisse.Grandeur.RetourneValeurs(m_SerieAbscisse.Valeurs), m_SerieOrdonnee.Grandeur.RetourneValeurs(m_SerieOrdonnee.Valeurs)));
			} else {
				//ajoute les points non calculés
				if(m_Points.Count<m_SerieOrdonnee.IndexRecuperation) {
					for(int i=m_Points.Count;i<m_SerieOrdonnee.IndexRecuperation;i++) {
						m_Points.Add(m_Echelle.ConvertToFenetre(m_SerieAbscisse.Grandeur.RetourneValeur(m_SerieAbscisse.Valeurs[i]), m_SerieOrdonnee.Grandeur.RetourneValeur(m_SerieOrdonnee.Valeurs[i])));
					}
				}
			}
			//réinitialise le tableau des points triés
			m_PointsTries=null;
		}

		///<summary>
		///Retourne les points à représenter
		///</summary>
		///<returns></returns>
		protected virtual List<Point> GetPoints() {
			return (m_Points);
		}
		///<summary>
		///Trace la courbe sur le graphique
		///</summary>
		///<param name="_g"></param>
		public virtual void AfficheCourbe(System.Drawing.Graphics _g) {}
		///<summary>
		///Remets à zéro les points de la courbe
		///</summary>
		public virtual void Reset() {
			m_Points.Clear();
		}
		///<summary>
		///Indique si la souris se trouve sur la courbe
		///</summary>
		///<param name="_p">Position de la souris</param>
		///<returns>Si la souris se trouve sur la courbe</returns>
		public virtual bool SiSourisDessus(System.Drawing.Point _p) {
			if(m_Points==null || !m_Affiche) {
				return (false);
			}
			if(m_Points.Count==0) {
				return (false);
			}
			// At least two points are needed so that DonneIndexPoint never returns -1 below.
			if(m_Points.Count<2) {
				return (false);
			}
			//tri le tableau des points
			RangePoints();
			//en-dehors des limites
			if(_p.X < m_PointsTries[0].X || _p.X > m_PointsTries[m_PointsTries.Length-1].X) {
				return (false);
			} else {
				int i=-1;
				//obtient l'index pour le point
				i=DonneIndexPoint(_p.X);
				//vérifie que le point est proche du point trouvé
				if(_p.X>=m_PointsTries[i].X-TAILLE_POINT_DETECTION
					&& _p.X<=m_PointsTries[i].X+TAILLE_POINT_DETECTION
					&& _p.Y>=m_PointsTries[i].Y-TAILLE_POINT_DETECTION
					&& _p.Y<=m_PointsTries[i].Y+TAILLE_POINT_DETECTION) {
						return (true);
				}
				return (false);
			}
		}

		///<summary>
		///Compare deux points pour le tri du tableau
		///</summary>
		///<param name="_p1"></param>
		///<param name="_p2"></param>
		///<returns>Si _p1.X est inférieur à _p2.X</returns>
		protected int ComparePoints(Point _p1,Point _p2) {
			if(_p1.X>_p2.X) {
				return (1);
			} else if(_p1.X==_p2.X) {
				return (0);
			} else {
				return (-1);
			}
		}
		///<summary>
		///Trie le tableau de points par rapport à X
		///</summary>
		protected void RangePoints() {
			//ne fait rien si le tableau existe déjà
			if(m_PointsTries!=null) {
				return;
			}
			//récupère le tableau des points
			m_PointsTries=this.Points.ToArray();
			//tri des points
			Array.Sort(m_PointsTries,(p1,p2) => p1.X>p2.X ? 1 : p1.X==p2.X ? 0 : -1);
			//calcule la moyenne des intervalles pour l'algo de recherche
			CalculeMoyenneIntervalle();
			m_Chasse=false;
		}
		///<summary>
		///Calcule la moyenne des intervalles des points pour l'algo de recherche
		///</summary>
		private void CalculeMoyenneIntervalle() {
			if(m_Points.Count<2) {
				return;
			}
			m_MoyenneIntervalle=0;
			for(int i=1;i<m_PointsTries.Length;i++) {
				// Example: X values 0, 10, 20, 30 give a sum of 30, divided by the count of 4
				// gives 7.5, then halved gives 3.75.
				m_MoyenneIntervalle+=m_PointsTries[i].X-m_PointsTries[i-1].X;
			}
			m_MoyenneIntervalle/=m_PointsTries.Length;
			//divise par deux
			m_MoyenneIntervalle/=2;
		}
		///<summary>
		///Obtient l'index d'un point à partir de son X
		///</summary>
		///<param name="_x"></param>
		///<returns>la valeur de l'index pour cet X, la méthode garantie que la valeur retournée est comprise dans les limites du tableau de points</returns>
		public int DonneIndexPoint(int _x) {
			int i=0;
			//trie le tableau des points si ce dernier n'est pas déjà trié
			RangePoints();
			//cas limite taille tableau inférieure à 2
			if(m_PointsTries.Length<2) {
				return (-1);
			}
			//obtient l'index
			//cherche d'abord si X se trouve en-dehors du tableau, sur les bords
			if(_x>=m_PointsTries[m_PointsTries.Length-1].X) {
				return (m_PointsTries.Length-1);
			}
			if(_x<=m_PointsTries[0].X) {
				return (0);
			}
			//algo de recherche
			//si l'algo chasse le tableau, c'est que le fonctionnement est parfait
			//il devient rapide, si le point après arrêt de la chasse ne se trouve toujours pas dans la bonne plage
			//alors un algo dichotomique se démarre
			int gainIn,indexDebut,indexFin;
			// The first search after sorting scans the whole array. Later searches gallop from the
			// previous index, doubling the step (1, 2, 4...) until X is bracketed, then
			// binary-search only that bracket. This is fast when the mouse moves steadily.
			if(!m_Chasse) {
				i=AlgoRecherchePoint(_x,0,m_PointsTries.Length);
				m_Chasse=true;
			} else {
				//initialise l'algo de chasse
				gainIn=1;
				indexDebut=m_IndexPrecedent;
				indexFin=m_IndexPrecedent;
				if(_x>m_PointsTries[m_IndexPrecedent].X) {
					indexFin+=gainIn;
					// The step is clamped to the last index. X below the last point's X is already
					// guaranteed, so the loop ends.
					while(_x>m_PointsTries[indexFin].X) {
						//décale en ajoutant gainIn,gainIn se multiplie par deux à chaque boucle
						gainIn*=2;
						indexDebut=indexFin;
						//vérifie que le point n'est pas hors des limites
						if(gainIn+m_IndexPrecedent<m_PointsTries.Length) {
							indexFin=m_IndexPrecedent+gainIn;
						} else {
							indexFin=m_PointsTries.Length-1;
						}
					}
				} else {
					//même algo mais inversé
					indexDebut-=gainIn;
					// Mirror of the loop above, clamped to index 0. X above the first point's X is
					// guaranteed.
					while(_x<m_PointsTries[indexDebut].X) {
						gainIn*=2;
						indexFin=indexDebut;
						//vérifie aussi si le point n'est pas hors des limites
						if((gainIn-m_IndexPrecedent)>0) {
							indexDebut=m_IndexPrecedent-gainIn;
						} else {
							indexDebut=0;
						}
					}
				}
				//utilisation de l'algo de recherche dichotomique
				i=AlgoRecherchePoint(_x,indexDebut,indexFin);
			}
			//mémorise l'index actuel
			m_IndexPrecedent=i;
			return (i);
		}

		///<summary>
		///Retourne l'index du point trouvé après un algo de recherche binaire
		///</summary>
		///<param name="_x">Valeur du X à l'écran</param>
		///<param name="_debut">Index de départ</param>
		///<param name="_fin">Index de fin</param>
		public int AlgoRecherchePoint(int _x,int _debut,int _fin) {
			//vérifie si le délimiteur actuel est égal
			if(_debut==_fin) {
				return (_debut);
			}
			//vérifie si le point se trouve à droite ou à gauche
			//si le point est à une position plus grande que le X du point actuel, il est à droite...
			if(_x>m_PointsTries[(_debut+_fin)/2].X+Convert.ToInt32(m_MoyenneIntervalle)) {
				return (AlgoRecherchePoint(_x,((_debut+_fin)/2)+1,_fin));
			} else {
				return (AlgoRecherchePoint(_x,_debut,((_debut+_fin)/2)));
			}
		}
		///<summary>
		///Méthode appelé lors du changement de la sélection d'une courbe
		///</summary>
		///<param name="_select">Indique si la courbe est sélectionnée</param>
		protected virtual void ChangeSelectionne(bool _select) { m_Selectionne=_select; }
		///<summary>
		///Méthode appelée quand les paramètres graphiques des courbes sont affectées
		///</summary>
		protected void OnParametresGraphiqueAffecte() {
			// The event is raised only when the parameters are replaced through the setter, not
			// when they are read.
			if(ParametresGraphiquesAffectes!=null) {
				ParametresGraphiquesAffectes(this,new System.EventArgs());
			}
		}
		#endregion
	}
}
