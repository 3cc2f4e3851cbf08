using System;
using System.Drawing;
using System.Windows.Forms;

using DaltaTec;

using BraveRen;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    /// <summary>
    /// Classe de base servant aux outils graphiques.
    /// </summary>
    [Serializable]
    public class POBaseOutils : POVersionClasse, POInterfaceOutils, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Méthode publique enum servant à connaître l'état de l'action courante
        /// </summary>
        public enum E_ActionEnCours
        {
            /// <summary>
            /// Aucune action en cours
            /// </summary>
            Aucune,
            /// <summary>
            /// On clique sur le point d'un outil
            /// </summary>
            PointMove,
            /// <summary>
            /// On clique sur l'outil
            /// </summary>
            OutilMove
        }


        /// <summary>
        /// Taille de clic sur le point d'un outil.
        /// </summary>
        public const int TAILLE_POINT_DETECTION = 12;

        /// <summary>
        /// Action de sélectionner l'outil.
        /// </summary>
        public System.EventHandler OutilSelectionne;
        /// <summary>
        /// Action de déselectionner l'outil.
        /// </summary>
        public System.EventHandler OutilDeselectionne;
        /// <summary>
        /// Message envoyé par l'outil.
        /// </summary>
        public System.EventHandler<BraveRen.WOEventStringArgs> MessageOutil;
        /// <summary>
        /// Action d'ajouter un outil à la liste.
        /// </summary>
        public System.EventHandler<POEventListeOutilArgs> AjouteOutilListe;
        /// <summary>
        /// Action de redessiner l'outil.
        /// </summary>
        public System.EventHandler OutilRedessine;

        /// <summary>
        /// Etat de l'action courante
        /// </summary>
        [NonSerialized]
        protected E_ActionEnCours m_ActionEnCours;
        /// <summary>
        /// Booléen qui détermine si l'outil est sélectionné ou pas.
        /// </summary>
        [NonSerialized]
        protected bool m_Selectionne;
        /// <summary>
        /// Point servant à tracer les lignes. En système de coordonnées numériques.
        /// </summary>
        protected POPointDouble[] m_Points;
        /// <summary>
        /// Points servant à tracer les lignes. En système en pixels.
        /// </summary>
        [NonSerialized]
        protected Point[] m_PointsEcran;
        /// <summary>
        /// Objet servant à contenir les informations nécessaires à la conversion en pixels depuis le Points
        /// </summary>
        [NonSerialized]
        protected POEchelle m_Echelle;
        /// <summary>
        /// Identifiant du point sélectionné.
        /// </summary>
        [NonSerialized]
        protected int m_PointSelection = -1;
        /// <summary>
        /// Curseur du panel.
        /// </summary>
        [NonSerialized]
        protected Cursor m_PanelCursor = Cursors.Default;
        /// <summary>
        /// Distance entre la souris et le point.
        /// </summary>
        [NonSerialized]
        protected Point m_DeltaMove = new Point();

        /// <summary>
        /// champs privé servant à connaître de quel côté sur l'echelle faut afficher
        /// </summary>
        private bool m_EchelleGauche = true;

        #region Propriétées
        /// <summary>
        /// Obtient l'état de l'action courante
        /// </summary>
        public E_ActionEnCours ActionEnCours
        {
            get { return m_ActionEnCours; }
        }
        /// <summary>
        /// Obtient ou définit que l'outil est sélectionné.
        /// </summary>
        public bool Selectionne
        {
            get
            {
                return m_Selectionne;
            }
            set
            {
                // Assigning the same value returns early, so the selection events and redraw fire
                // only on a real change.
                if (m_Selectionne == value)
                    return;
                ChangeSelectionne(value);
            }
        }
        /// <summary>
        /// Obtient ou définit les points en double.
        /// </summary>
        internal POPointDouble[] Points
        {
            get { return m_Points; }
            set { m_Points = value; }
        }
        /// <summary>
        /// Echelle sur laquelle se base l'outil pour dessiner ses courbes.
        /// </summary>
        public virtual POEchelle Echelle
        {
            get { return m_Echelle; }
            set
            {
                m_Echelle = value;
                // Subclasses react to the new scale through AffecteEchelle; assigning the field
                // directly would skip that hook.
                AffecteEchelle();
            }
        }
        /// <summary>
        /// Boléen qui indique si l'echelle est à gauche de la courbe ou à droite
        /// </summary>
        public bool EchelleGauche
        {
            get { return m_EchelleGauche; }
            set { m_EchelleGauche = value; }
        }
        #endregion

        #region Constructeur
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        /// <param name="_NbPoints">Nombre de points servant à initialiser la liste.</param>
        public POBaseOutils(int _NbPoints, POEchelle _echelle)
        {
            // A tool cannot convert between values and pixels without a scale, so a null scale is
            // refused at construction.
            if (_echelle == null)
            {
                throw new ArgumentNullException();
            }

            // Both arrays have the same length, and every index is the same point in value and
            // pixel form; subclasses index into them by position.
            m_Points = new POPointDouble[_NbPoints];
            m_PointsEcran = new Point[_NbPoints];
            for (int i = 0; i < m_Points.Length; i++)
            {
                m_Points[i] = new POPointDouble(0, 0);
                m_PointsEcran[i] = new Point(0, 0);
            }

            m_Echelle = _echelle;
        }
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        /// <param name="_info">Contenant les informations.</param>
        /// <param name="_context">Context de l'information.</param>
        public POBaseOutils(System.Runtime.Serialization.SerializationInfo _info, System.Runtime.Serialization.StreamingContext _context)
            : base(_info, _context)
        {
            // The stored value arrays give the point count; pixel points are not serialized and
            // start at the origin until ChangeCoordonneesEcran runs with a scale.
            m_Points = (POPointDouble[])_info.GetValue("Points", typeof(POPointDouble[]));
            m_EchelleGauche = _info.GetBoolean("SurEchelleGauche");
            // m_Echelle is not restored here, so a deserialized tool needs Echelle set before it
            // converts any points.
            m_PointsEcran = new Point[m_Points.Length];
            for (int i = 0; i < m_Points.Length; i++)
            {
                m_PointsEcran[i] = new Point(0, 0);
            }
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Méthode à redéfinir pour peupler SerializationInfo de telle sorte que l'objet soit sérialisé.
        /// </summary>
        /// <param name="_info">Contenant les informations.</param>
        /// <param name="_context">Context de l'information.</param>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo _info, System.Runtime.Serialization.StreamingContext _context)
        {
            base.GetObjectData(_info, _context);
            _info.AddValue("Points", m_Points, typeof(POPointDouble[]));
            // The side is read from the tool's own m_EchelleGauche flag, so saving does not
            // depend on m_Echelle being set.
            _info.AddValue("SurEchelleGauche", m_EchelleGauche);
        }
        /// <summary>
        /// Méthode virtuelle qui dessine lorsque l'outil est sélectionné.
        /// </summary>
        /// <param name="_g">Objet servant à dessiner.</param>
        internal virtual void DrawSelectionne(Graphics _g) { }
        /// <summary>
        /// Méthode virtuelle qui dessine lorsque l'outil est non sélectionné.
        /// </summary>
        /// <param name="_g">Objet servant à dessiner.</param>
        internal virtual void DrawNonSelectionne(Graphics _g) { }
        /// <summary>
        /// Méthode virtuelle servant à dessiner un point.
        /// </summary>
        /// <param name="_g">Objet servant à dessiner.</param>
        /// <param name="_point">Point en pixel.</param>
        protected virtual void DrawPoint(Graphics _g, Point _point) { }

        #region IOutilGraphique Members

        /// <summary>
        /// Méthode servant à dessiner les outils.
        /// </summary>
        /// <param name="_g">Objet servant à dessiner.</param>
        public void Draw(Graphics _g)
        {
            // Draw only dispatches on the selection state; subclasses supply the actual drawing.
            if (m_Selectionne)
                DrawSelectionne(_g);
            else
                DrawNonSelectionne(_g);
        }

        /// <summary>
        /// Méthode virutelle appelée lors d'un click sur le boutton ne la sourie.
        /// </summary>
        /// <param name="_sender">Objet appelant</param>
        /// <param name="_args">Click de sourie</param>
        public virtual void EventMouseUp(object _sender, MouseEventArgs _args)
        {
            // Releasing the button always ends any drag, so the next move is not taken as a drag.
            m_PointSelection = -1;
            m_ActionEnCours = E_ActionEnCours.Aucune;
        }
        /// <summary>
        /// Méthode virtuelle appelée lors ce la pression du boutton de la sourie.
        /// La méthode indique si le point est sur le point de l'oulils.
        /// </summary>
        /// <param name="_sender">Objet appelant</param>
        /// <param name="_args">Click de sourie</param>
        public virtual void EventMouseDown(object _sender, MouseEventArgs _args)
        {
            // A hit on a handle takes priority over a hit on the tool body, so a handle inside the
            // body moves that point alone.
            m_PointSelection = CurseurSurPoint(_args.Location);
            if (m_PointSelection != -1)
            {
                m_ActionEnCours = E_ActionEnCours.PointMove;
                this.Selectionne = true;
            }
            else if (SiSourisAuDessus(_args.Location))
            {
                // Any button selects the tool, but only the left button starts a whole-tool drag
                // and records the anchor.
                if (_args.Button == MouseButtons.Left)
                {
                    m_ActionEnCours = E_ActionEnCours.OutilMove;
                    m_DeltaMove = _args.Location;
                }
                this.Selectionne = true;
            }
            else
                this.Selectionne = false;
        }
        /// <summary>
        /// Méthode virtuelle appelée lors du mouvement de la sourie
        /// La méthode permet de déplacer le point sélectionné.
        /// </summary>
        /// <param name="_sender">Objet appelant</param>
        /// <param name="_args">Click de sourie</param>
        public virtual void EventMouseMove(object _sender, MouseEventArgs _args)
        {
            // Moving a single point follows the cursor directly; the value points are then
            // recomputed from the pixel points.
            if (m_PointSelection != -1 && _args.Button == MouseButtons.Left)
            {
                m_PointsEcran[m_PointSelection].X = _args.X;
                m_PointsEcran[m_PointSelection].Y = _args.Y;
                ChangeCoordonneesValeur();
                OnARafraichir();
            }
            else if (m_ActionEnCours == E_ActionEnCours.OutilMove && _args.Button == MouseButtons.Left)
            {
                // The whole tool is shifted by the cursor displacement since the last event. With
                // an anchor of (100,50) and a cursor at (110,45), each point moves by +10 in X and
                // -5 in Y.
                for (int i = 0; i < m_PointsEcran.Length; i++)
                {
                    m_PointsEcran[i].X -= (m_DeltaMove.X - _args.X);
                    m_PointsEcran[i].Y -= (m_DeltaMove.Y - _args.Y);
                }
                // The anchor is reset after every step, so the offsets stay relative and do not
                // add up twice.
                m_DeltaMove = _args.Location;
                ChangeCoordonneesValeur();
                OnARafraichir();
            }
            else
            {
                if (_sender is Control)
                {
                    Control old = _sender as Control;
                    if (SiSourisAuDessus(_args.Location))
                    {
                        // The panel's own cursor is saved before SizeAll replaces it, and it is
                        // restored only if SizeAll is still showing when the cursor leaves the
                        // tool.
                        if (old.Cursor != Cursors.SizeAll)
                            m_PanelCursor = old.Cursor;
                        old.Cursor = Cursors.SizeAll;
                    }
                    else if (old.Cursor == Cursors.SizeAll)
                        old.Cursor = m_PanelCursor;
                }
            }
        }
        /// <summary>
        /// Méthode virtuelle appelée lors du double clic de la sourie
        /// </summary>
        /// <param name="_sender">Objet appelant</param>
        /// <param name="_args">Click de sourie</param>
        public virtual void EventMouseDblClick(object _sender, MouseEventArgs _args)
        {
        }

        public virtual bool SiSourisAuDessus(Point _posSouris)
        {
            // The base tool has no body to hit, so only its handles respond to a click.
            return false;
        }

        #endregion

        public virtual void ChangeCoordonneesEcran()
        {
            // The pixel array is replaced by the converter's result, not updated element by
            // element.
            m_PointsEcran = m_Echelle.ConvertToFenetre(m_Points);
        }

        public virtual void ChangeCoordonneesValeur()
        {
            // The pixel points are the source of truth during a drag, and the value points are
            // derived from them.
            m_Points = m_Echelle.ConvertToGrandeur(m_PointsEcran);
        }
        /// <summary>
        /// Méthode virtuelle servant à changer la sélection du controle.
        /// </summary>
        /// <param name="_valeur">Nouvelle valeur.</param>
        protected virtual void ChangeSelectionne(bool _valeur)
        {
            m_Selectionne = _valeur;
            this.OnSelectionChanged();
            this.OnARafraichir();
        }
        /// <summary>
        /// Méthode indiquant si un curseur est au dessus d'un point
        /// </summary>
        /// <param name="_point">Localisation de la sourie.</param>
        /// <returns>Identifiant du point.</returns>
        protected int CurseurSurPoint(Point _point)
        {
            for (int i = 0; i < m_PointsEcran.Length; i++)
            {
                // The hit zone is an open square of TAILLE_POINT_DETECTION pixels on each side of
                // the point. A point at (50,50) answers for X and Y from 39 to 61. The first
                // matching index wins.
                if (m_PointsEcran[i].X - TAILLE_POINT_DETECTION < _point.X &&
                    m_PointsEcran[i].X + TAILLE_POINT_DETECTION > _point.X &&
                    m_PointsEcran[i].Y - TAILLE_POINT_DETECTION < _point.Y &&
                    m_PointsEcran[i].Y + TAILLE_POINT_DETECTION > _point.Y)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Méthode virtuelle appelée quand le système de sélection a été changé.
        /// </summary>
        protected virtual void OnSelectionChanged()
        {
            if (m_Selectionne)
            {
                if (OutilSelectionne != null)
                {
                    OutilSelectionne(this, new EventArgs());
                }
            }
            else
            {
                if (OutilDeselectionne != null)
                {
                    OutilDeselectionne(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Méthode appelée quand l'outil doit redessiner.
        /// </summary>
        protected void OnARafraichir()
        {
            if (OutilRedessine != null)
                OutilRedessine(this, new EventArgs());
        }
        /// <summary>
        /// S'il existe un évenement pour ajouter l'outil,
        /// la méthode le génère.
        /// </summary>
        /// <param name="_outil">Outil à ajouter.</param>
        protected void OnAjouteOutil(POBaseOutils _outil)
        {
            if (AjouteOutilListe != null)
                AjouteOutilListe(this, new POEventListeOutilArgs(_outil));
        }

        /// <summary>
        /// Méthode servant à changer les coordonnées d'un points.
        /// </summary>
        /// <param name="_index">Indice du point</param>
        /// <param name="_point">Point en pixel.</param>
        /// <exception cref="ArgumentOutOfRangeException">L'indice dépasse le nombre de points affichés.</exception>
        /// <exception cref="ArgumentException">Le point n'est pas instancier.</exception>
        internal void ChangePointCoordonnees(int _index, Point _point)
        {
            if (_index < 0 || _index >= m_PointsEcran.Length)
            {
                throw new ArgumentOutOfRangeException();
            }
            // The origin (0,0) is refused as an uninstantiated point, so a point can never be
            // placed at the exact top-left pixel.
            if (_point == Point.Empty)
            {
                throw new ArgumentException();
            }
            m_PointsEcran[_index] = _point;
            ChangeCoordonneesValeur();
            this.OnARafraichir();
        }
        /// <summary>
        /// Méthode indiquant les coordonnées d'un points.
        /// </summary>
        /// <param name="_index">Indice du point</param>
        /// <returns>Point en pixel.</returns>
        /// <exception cref="ArgumentOutOfRangeException">L'indice dépasse le nombre de points affichés.</exception>
        internal Point GetPointIndex(int _index)
        {
            if (_index < 0 || _index >= m_PointsEcran.Length)
            {
                throw new ArgumentOutOfRangeException();
            }
            return m_PointsEcran[_index];
        }
        /// <summary>
        /// Méthode indiquant les coordonnées d'un points.
        /// </summary>
        /// <param name="_index">Indice du point</param>
        /// <returns>Point en numérique</returns>
        /// <exception cref="ArgumentOutOfRangeException">L'indice dépasse le nombre de points affichés.</exception>
        internal POPointDouble GetPointValeur(int _index)
        {
            if (_index < 0 || _index >= m_Points.Length)
            {
                throw new ArgumentOutOfRangeException();
            }
            return m_Points[_index];
        }

        /// <summary>
        /// Méthode convertissant un double en string pour l'affichage
        /// </summary>
        /// <param name="_nombre">nombre à convertir</param>
        /// <returns>le nombre en string</returns>
        public static string ConversionString(double _nombre)
        {
            // The "###.###" pattern drops the leading zero, so 0.5 gives ".5" or ",5" depending on
            // culture, and a "0" is added back in front. Zero gives "", which is returned
            // unchanged.
            string nombre = _nombre.ToString("###.###");
            if (nombre != "" && (nombre.Substring(0, 1) == ","|| nombre.Substring(0, 1) == "."))
                nombre = "0" + nombre;
            return nombre;
        }        
        #endregion        
        /// <summary>
        /// Méthode permettant d'afficher les valeurs de l'échelle issu de l'axe x dans l'outils
        /// </summary>
        protected virtual void AffecteEchelle()
        {

        }
    }
}
