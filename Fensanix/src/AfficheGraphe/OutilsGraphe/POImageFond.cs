/*
 * Shows a bitmap as a background object of a graph that can be resized and cropped. The image is
 * drawn in a screen rectangle whose opposite corners are handles 0 and 4 of eight handles. It
 * follows either its own fixed scale or the graph's mobile scale. ChangeCoordonneesValeur turns
 * screen rectangles into graph values and ChangeCoordonneesEcran turns them back; most edits call
 * them in that order and then refresh. The current command decides whether a mouse drag resizes
 * the whole image or moves a crop rectangle kept inside it. After deserialization,
 * MetAJourApresLecture must run to rebuild the scales and the screen geometry.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Windows.Forms;

using DaltaTec ;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
	[Serializable]
	public class POImageFond : POBaseObjetDessin
	{
		#region Types

		/// <summary>
		/// Selects which scale m_Echelle points to: ImageFixe uses m_EchelleFixe, while
		/// DependEchelle uses m_EchelleMobile, so the image follows the graph's other objects.
		/// </summary>
		public enum E_TypeEchelle
		{
			ImageFixe = 0,
			DependEchelle,
		}

		/// <summary>
		/// Dimension lets drags resize and move the image, and Rognage lets drags crop it. Retour
		/// is transient: the Commande setter restores the full image and immediately falls back to
		/// Aucune.
		/// </summary>
		public enum E_Commande
		{
			Aucune = 0,
			Dimension,
			Rognage,
			Retour,
		}
		#endregion

		#region Champs

		public const int NB_PIXELS_STANDARD = 1000000;

		[NonSerialized]
		private Panel				m_ParentPanel;				// Panel contenant cet objet
		/// <summary>
		/// Serialized under the key "Image". OptimiseImage may replace it with a smaller copy, so
		/// its pixel size can change after reading.
		/// </summary>
		private Bitmap				m_ImageSource = null;		// Image à afficher
		[NonSerialized]
		private Bitmap				m_ImageOriginale = null;	// Image optimisée en taille
		private	E_TypeEchelle		m_TypeEchelle;				// Type de l'échelle : Fixe (ne dépend pas des échelles) ou Mobile (dépend des échelles)
		private POEchelle			m_EchelleFixe;				// Echelle indépendante (Origine en haut à gauche, et la largeur dépend du ratio de l'image, log(x,y)=(x,y)
		private POEchelle			m_EchelleMobile;			// Echelle attachée aux autres objets du graphe
		private int					m_Transparence = 100;		// Transparence de l'image (100 = Opaque, 0 = transparent)
		// En double car en cours d'opération le rectangle peut sortir de la feuille de dépot
		private Rectangle			m_RectDestination;			// Rectangle dans lequel on affiche l'image à l'écran
		private Rectangle			m_RectDestinationSerialise;
		private	RectangleF			m_RectDestinationGrandeurSerialise;
		private Rectangle			m_RectRognageSerialise;
		private Rectangle			m_RectSourceImageSerialise;
		private Boolean				m_ImageRogneeSerialise;
		private Size				m_TailleMinimumSerialise;
		private int					m_TransparenceSerialise;

		/// <summary>
		/// In cropped mode, when the command is not Dimension, ChangeCoordonneesEcran rebuilds the
		/// destination rectangle from this rectangle so the whole image keeps its place in graph
		/// units.
		/// </summary>
		private RectangleF			m_RectDestinationGrandeur;	// Idem en coordonnées du graphe
		/// <summary>
		/// Only meaningful while m_ImageRognee is true; the handles, the hit test and the drawing
		/// then follow this rectangle instead of m_RectDestination.
		/// </summary>
		private Rectangle			m_RectRognage;				// Partie visible de l'image
		/// <summary>
		/// Given in source image pixels, and recomputed from the crop's position relative to the
		/// destination rectangle whenever the screen coordinates change.
		/// </summary>
		private Rectangle			m_RectSourceImage;			// Partie de l'image retenue pour affichage
		private Boolean				m_ImageRognee = false;		// True si l'image est rognée
		/// <summary>
		/// A drag is accepted only if the new width and height are strictly greater than this size.
		/// </summary>
		private Size				m_TailleMinimum;			// Taille minimum de l'image (idem en grandeur)
		private	E_Commande			m_Commande;					// Commande en cours

		public event EventHandler ImageChargee;
		public event EventHandler ImageDechargee;

		#endregion

		#region Propriètés

		public Panel	ParentPanel
		{
			get { return m_ParentPanel ; }
			set	{ m_ParentPanel = value ; }
		}
		public E_TypeEchelle	TypeEchelle
		{
			get { return m_TypeEchelle ; }
			set	{ m_TypeEchelle = value ; }
		}
		public POEchelle		EchelleFixe
		{
			get { return m_EchelleFixe ; }
			set	{ m_EchelleFixe = value ; }
		}
		public POEchelle		EchelleMobile
		{
			get { return m_EchelleMobile ; }
			set	{ m_EchelleMobile = value ; }
		}
		public Size	TailleMinimum
		{
			get { return m_TailleMinimum ; }
			set	{ m_TailleMinimum = value ; }
		}
		/// <summary>
		/// Assigning the current value does nothing. Any other value recomputes the handles and
		/// refreshes, so a new command immediately changes the handle colours and drag behaviour.
		/// </summary>
		public E_Commande	Commande
		{
			get { return m_Commande; }
			set
			{
				if (m_Commande != value)
				{
					m_Commande = value;
					if (m_Commande == E_Commande.Retour)
					{
						RestoreImage();
						m_Commande = E_Commande.Aucune;
					}
					else if (m_Commande == E_Commande.Rognage
						&& m_ImageRognee == false)
					{
						m_ImageRognee = true;
						// Entering crop mode for the first time starts with a crop equal to the
						// whole destination, so nothing is hidden until the user drags a handle.
						m_RectRognage = new Rectangle (m_RectDestination.Location, m_RectDestination.Size);
					}
					CalculePositionPoints();
					OnARafraichir();
				}
			}
		}

		/// <summary>
		/// Percentage used as the alpha factor when drawing: 100 is opaque, 0 is invisible, and 50
		/// gives a factor of 0.5.
		/// </summary>
		public int				Transparence
		{
			get { return m_Transparence ; }
			set
			{ 
				if ( (m_Transparence<0)||(m_Transparence>100) )
				{
					throw new System.ArgumentException();
				}
				m_Transparence = value;

				OnARafraichir();
			}
		}
		#endregion

		#region Constructeur/destrucuteur
	
		/// <summary>
		/// The scale held by the base after construction becomes the fixed scale. It takes its
		/// graph range from _echelle, so the fixed and mobile scales start with the same extent.
		/// </summary>
		public POImageFond (POEchelle _echelle, Panel _parentPanel) : base(8,new POEchelle() )
		{
			m_VersionEnCours = 2;
			m_ImageSource = null;
			m_EchelleFixe = m_Echelle;
			m_EchelleMobile = _echelle;
			m_ParentPanel = _parentPanel;
			m_EchelleFixe.GrandeurMin = _echelle.GrandeurMin;
			m_EchelleFixe.GrandeurMax = _echelle.GrandeurMax;
			// Handles go clockwise from top-left: 0 top-left, 1 top-middle, 2 top-right, 3
			// right-middle, 4 bottom-right, 5 bottom-middle, 6 bottom-left, 7 left-middle. Here
			// they are in graph values and span the whole range.
			m_Points[0].X = m_EchelleFixe.GrandeurMin.X;
			m_Points[0].Y = m_EchelleFixe.GrandeurMin.Y;
			m_Points[1].X = (m_EchelleFixe.GrandeurMin.X + m_EchelleFixe.GrandeurMax.X) / 2;
			m_Points[1].Y = m_EchelleFixe.GrandeurMin.Y;
			m_Points[2].X = m_EchelleFixe.GrandeurMax.X;
			m_Points[2].Y = m_EchelleFixe.GrandeurMin.Y;
			m_Points[3].X = m_EchelleFixe.GrandeurMax.X;
			m_Points[3].Y = (m_EchelleFixe.GrandeurMin.Y + m_EchelleFixe.GrandeurMax.Y) / 2;
			m_Points[4].X = m_EchelleFixe.GrandeurMax.X;
			m_Points[4].Y = m_EchelleFixe.GrandeurMax.Y;
			m_Points[5].X = (m_EchelleFixe.GrandeurMin.X + m_EchelleFixe.GrandeurMax.X) / 2;
			m_Points[5].Y = m_EchelleFixe.GrandeurMax.Y;
			m_Points[6].X = m_EchelleFixe.GrandeurMin.X;
			m_Points[6].Y = m_EchelleFixe.GrandeurMax.Y;
			m_Points[7].X = m_EchelleFixe.GrandeurMin.X;
			m_Points[7].Y = (m_EchelleFixe.GrandeurMin.Y + m_EchelleFixe.GrandeurMax.Y) / 2;
			// Copies the window position and size of the mobile scale into the fixed scale, which
			// computes screen coordinates for the handles.
			if (m_Echelle != m_EchelleMobile)
			{
				ChangeTailleFenetre(_echelle.FenetreOrigine, _echelle.FenetreSize);
			}
			m_TailleMinimum = new Size(30,30);
		}
		/// <summary>
		/// Files of version 1 or less hold only the image, the transparency and the crop flag. The
		/// scale mode and the rectangles are then left at their defaults until MetAJourApresLecture
		/// resets them.
		/// </summary>
		public POImageFond (SerializationInfo _info, StreamingContext _context) : base(_info, _context)
		{
			m_VersionEnCours = 2;
			m_ImageSource = (Bitmap)_info.GetValue("Image",typeof(Bitmap));
			m_Transparence = (int)_info.GetUInt32("Transparence");
			m_ImageRognee = _info.GetBoolean("ImageRognee");
			if (m_VersionFichier > 1)
			{
				// Stored as a boolean rather than the enum, so only the two E_TypeEchelle values
				// can round-trip.
				bool imageFixe = _info.GetBoolean("ImageFixe");
				if (imageFixe)
				{
					m_TypeEchelle = E_TypeEchelle.ImageFixe;
				}
				else
				{
					m_TypeEchelle = E_TypeEchelle.DependEchelle;
				}

				m_RectDestination = (Rectangle)_info.GetValue("RectDestination", typeof(Rectangle));
				m_RectDestinationGrandeur = (RectangleF)_info.GetValue("RectDestinationGrandeur", typeof(RectangleF));
				m_RectRognage = (Rectangle)_info.GetValue("RectRognage", typeof(Rectangle));
				m_RectSourceImage = (Rectangle)_info.GetValue("RectSourceImage", typeof(Rectangle));
				m_TailleMinimum = (Size)_info.GetValue("TailleMinimum", typeof(Size));
				m_Commande = (E_Commande)_info.GetValue("Commande",typeof(E_Commande));
			}
		}
		/// <summary>
		/// Always writes every key read by the deserialization constructor, so a saved object is
		/// read back through the version-2 branch.
		/// </summary>
		public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
		{
			base.GetObjectData (_info, _context);
			_info.AddValue("Image",m_ImageSource,typeof(Bitmap));
			_info.AddValue("Transparence",m_Transparence);
			_info.AddValue("ImageRognee",m_ImageRognee);

			bool imageFixe;
			if (m_TypeEchelle == E_TypeEchelle.ImageFixe)
			{
				imageFixe = true;
			}
			else
			{
				imageFixe = false;
			}
			_info.AddValue("ImageFixe",imageFixe);
			_info.AddValue("RectDestination",m_RectDestination,typeof(Rectangle));
			_info.AddValue("RectDestinationGrandeur",m_RectDestinationGrandeur,typeof(RectangleF));
			_info.AddValue("RectRognage",m_RectRognage,typeof(Rectangle));
			_info.AddValue("RectSourceImage",m_RectSourceImage,typeof(Rectangle));
			_info.AddValue("TailleMinimum",m_TailleMinimum,typeof(Size));
			_info.AddValue("Commande",m_Commande,typeof(E_Commande));
		}


		#endregion	

		#region Gestion de la version des fichiers
		/// <summary>
		/// Throws if the base has no scale. For older files it optimises the image and places it on
		/// a fixed 0..1000 scale. Otherwise it aligns the fixed scale with the mobile one and
		/// switches to the mobile scale if needed. ParentPanel and EchelleMobile are not taken from
		/// the stream, so they must be set before this call.
		/// </summary>
		public override void MetAJourApresLecture()
		{
			if (m_Echelle == null)
			{
				throw new System.InvalidOperationException();
			}
			if (m_VersionFichier < m_VersionEnCours)
			{
				OptimiseImage();
				// Older files have no saved command or rectangles, so the object restarts without
				// an active command on a fixed square range from 0 to 1000.
				m_Commande = E_Commande.Aucune;
				m_TypeEchelle = E_TypeEchelle.ImageFixe;
				m_Echelle.GrandeurMin = new POPointDouble(0, 0);
				m_Echelle.GrandeurMax = new POPointDouble(1000, 1000);
				ChangeTailleFenetre(m_Echelle.FenetreOrigine,m_Echelle.FenetreSize);
				return;
			}
			// The fixed scale copies the mobile scale's range and window, so both scales map the
			// same screen area before any switch.
			m_Echelle.GrandeurMin = m_EchelleMobile.GrandeurMin;
			m_Echelle.GrandeurMax = m_EchelleMobile.GrandeurMax;
			ChangeTailleFenetre(m_EchelleMobile.FenetreOrigine,m_EchelleMobile.FenetreSize);
			if (m_TypeEchelle == E_TypeEchelle.DependEchelle)
			{
				// The saved screen rectangle is converted to graph values and back against the
				// mobile scale, so the image lands where the graph now places those values.
				m_Echelle = m_EchelleMobile;
				ChangeCoordonneesValeur();
				ChangeCoordonneesEcran();
			}
		}
		#endregion
		#region Méthodes publiques
		/// <summary>
		/// Replaces the image, clears any crop and fits the new image into the window. It enters
		/// Dimension mode directly through the field, which skips the Commande setter's side
		/// effects. Image.FromFile throws if the file cannot be read.
		/// </summary>
		public void ChargeImage(string _nomFichier)
		{
			m_ImageSource = (Bitmap)Image.FromFile(_nomFichier);
			m_Commande = E_Commande.Dimension;
			m_ImageRognee = false;
			CalculeTailleImage();
			Selectionne = true;
		}

		public void ChargeImageDepuisPressePapiers()
		{
			// Does nothing when the clipboard holds no image; the current image and command stay
			// unchanged.
			if (Clipboard.ContainsImage() == true)
			{
				m_ImageSource = (Bitmap)Clipboard.GetImage();
				m_Commande = E_Commande.Dimension;
				m_ImageRognee = false;
				CalculeTailleImage();
				Selectionne = true;
			}
		}

		/// <summary>
		/// Updates the window of the active scale and recomputes screen positions from the stored
		/// graph values.
		/// </summary>
		public void ChangeTailleFenetre(Point _origine, Size _taille)
		{
			E_Commande cmdSauvee = m_Commande;

			// Clearing the command makes a cropped image go through the graph-value branch of
			// ChangeCoordonneesEcran instead of the proportional resize used during Dimension. The
			// saved command is restored afterwards.
			m_Commande = E_Commande.Aucune;
			m_Echelle.FenetreOrigine = _origine;
			m_Echelle.FenetreSize = _taille;
			ChangeCoordonneesEcran();
			m_Commande = cmdSauvee;
			OnARafraichir();
		}
		#endregion

		#region Méthodes privées
		/// <summary>
		/// Drops the crop and fits the full image back into the window, just as a fresh load does.
		/// </summary>
		private void RestoreImage()
		{
			m_ImageRognee = false;
			CalculeTailleImage();
			OnARafraichir();
		}
		#endregion

		#region Méthodes publiques

		/// <summary>
		/// Converts the current screen rectangle to graph values on the mobile scale, then back to
		/// screen, so the image keeps its place now but moves with the graph afterwards.
		/// </summary>
		public void PasseAEchelleMobile()
		{
			m_TypeEchelle = E_TypeEchelle.DependEchelle;
			m_Echelle = m_EchelleMobile;
			ChangeCoordonneesValeur();
			ChangeCoordonneesEcran();
			OnARafraichir();
		}
		/// <summary>
		/// Recomputes graph values against the fixed scale from the current screen rectangle, so
		/// the image stays where it is on screen.
		/// </summary>
		public void PasseAEchelleFixe()
		{
			m_TypeEchelle = E_TypeEchelle.ImageFixe;
			m_Echelle = m_EchelleFixe;
			ChangeCoordonneesValeur();
			OnARafraichir();
		}
		#region POObjetDessin

		/// <summary>
		/// After the base call, screen handles 0 and 4 define the rectangle being edited: the
		/// destination rectangle when uncropped, otherwise the crop rectangle.
		/// </summary>
		public override void ChangeCoordonneesEcran()
		{
			base.ChangeCoordonneesEcran ();

			if (m_ImageRognee == false)
			{
				m_RectDestination = new Rectangle(m_PointsEcran[0],
					new Size((m_PointsEcran[4].X - m_PointsEcran[0].X),(m_PointsEcran[4].Y - m_PointsEcran[0].Y)));
			}
			else
			{
				Rectangle rectOld = new Rectangle(m_RectRognage.Location, m_RectRognage.Size);
				m_RectRognage = new Rectangle(m_PointsEcran[0],
					new Size((m_PointsEcran[4].X - m_PointsEcran[0].X),(m_PointsEcran[4].Y - m_PointsEcran[0].Y)));
				if (m_Commande == E_Commande.Dimension)
				{
					// Scales the destination around the crop. For example, with an old crop x=50
					// w=100, a new crop x=50 w=200 and a destination x=0 w=200, ratioX is 2,
					// destination x becomes 50-(50-0)*2=-50 and its width becomes 400.
					double    ratioX = (double)m_RectRognage.Width / (double)rectOld.Width;
					double    ratioY = (double)m_RectRognage.Height / (double)rectOld.Height;
					m_RectDestination.X = m_RectRognage.X - Convert.ToInt32((rectOld.X - m_RectDestination.X) * ratioX);
					m_RectDestination.Y = m_RectRognage.Y - Convert.ToInt32((rectOld.Y - m_RectDestination.Y) * ratioY);
					m_RectDestination.Width = Convert.ToInt32(m_RectDestination.Width * ratioX);
					m_RectDestination.Height = Convert.ToInt32(m_RectDestination.Height * ratioY);
				}
				else
				{
					// Outside Dimension, the crop edit leaves the full image where its graph-value
					// rectangle says.
					Point posGauche = m_Echelle.ConvertToFenetre(new POPointDouble(m_RectDestinationGrandeur.X, m_RectDestinationGrandeur.Y));
					Point posDroit = m_Echelle.ConvertToFenetre(new POPointDouble(m_RectDestinationGrandeur.Right, m_RectDestinationGrandeur.Bottom));
					m_RectDestination.Location = posGauche;
					m_RectDestination.Width = posDroit.X - posGauche.X;
					m_RectDestination.Height = posDroit.Y - posGauche.Y;
				}
			}
			CalculePositionPoints();
			// Without an image there is no source rectangle to compute, but the handles are
			// already positioned.
			if (m_ImageSource == null)
			{
				return;
			}
			if (m_ImageRognee == false)
			{
				m_RectSourceImage = new Rectangle(new Point(0,0), 
					new Size(m_ImageSource.Width,m_ImageSource.Height));

			}
			else
			{
				double rx, ry, rw, rh;
				// Maps the crop's relative position onto the image pixels. For example, with a
				// destination x=0 w=400, a crop x=100 w=200 and an image 1000 px wide, rx=0.25
				// gives source x=250 and rw=0.5 gives width 500.
				rx = (double)(m_RectRognage.Location.X - m_RectDestination.Location.X) / (double)m_RectDestination.Width;
				ry = (double)(m_RectRognage.Location.Y - m_RectDestination.Location.Y) / (double)m_RectDestination.Height;
				rw = (double)m_RectRognage.Width / (double)m_RectDestination.Width;
				rh = (double)m_RectRognage.Height / (double)m_RectDestination.Height;
				m_RectSourceImage = new Rectangle(new Point(Convert.ToInt32(rx*m_ImageSource.Width),Convert.ToInt32(ry*m_ImageSource.Height)),
					new Size(Convert.ToInt32(rw*m_ImageSource.Width), Convert.ToInt32(rh*m_ImageSource.Height)));
			}
		}

		/// <summary>
		/// Stores the destination rectangle in graph units through the active scale. Its width and
		/// height are the differences between the converted corners, so they can be negative if the
		/// scale flips an axis.
		/// </summary>
		public override void ChangeCoordonneesValeur()
		{
			base.ChangeCoordonneesValeur ();

			POPointDouble	local = m_Echelle.ConvertToGrandeur(m_RectDestination.Location);
			POPointDouble	local2 = m_Echelle.ConvertToGrandeur(new Point(m_RectDestination.Right, m_RectDestination.Bottom));
			m_RectDestinationGrandeur.Location = new PointF((float)local.X, (float)local.Y);
			m_RectDestinationGrandeur.Width = (float)(local2.X - local.X);
			m_RectDestinationGrandeur.Height = (float)(local2.Y - local.Y);
		}
		#endregion
		#endregion

		#region Gestion de la taille de l'image
		/// <summary>
		/// Small images keep their source and get a copy in m_ImageOriginale. Images with at least
		/// as many pixels as the panel are redrawn with bicubic interpolation to about one million
		/// pixels, keeping their aspect ratio. m_ParentPanel must be set.
		/// </summary>
		public void OptimiseImage()
		{
			if (m_ImageSource == null)
			{
				return;
			}
			if ( (m_ImageSource.Width * m_ImageSource.Height) < m_ParentPanel.Width*m_ParentPanel.Height)
			{
				m_ImageOriginale = new Bitmap(m_ImageSource);
				return;
			}
			double pRatioImage = (double)m_ImageSource.Width/(double)m_ImageSource.Height;
			// For a 4000x2000 image the ratio is 2, so the width is sqrt(2,000,000)=1414 and the
			// height is 1414/2=707, about one million pixels.
			int pWidthThumbNail = Convert.ToInt32(Math.Sqrt(1000000 * pRatioImage));
			int pHeightThumbNail = Convert.ToInt32(pWidthThumbNail / pRatioImage);
			Bitmap myThumbnail = new Bitmap(pWidthThumbNail, pHeightThumbNail);

			Graphics gr = Graphics.FromImage(myThumbnail);
			// The new bitmap is cleared to transparent first, so any area the draw leaves
			// uncovered stays transparent.
			gr.FillRectangle(new SolidBrush(Color.Transparent), new Rectangle(new Point(0,0), new Size(pWidthThumbNail, pHeightThumbNail)));
			gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
			gr.DrawImage(m_ImageSource, new Rectangle(new Point(0,0), new Size(pWidthThumbNail, pHeightThumbNail)), 
				new Rectangle(new Point(0,0), new Size(m_ImageSource.Width, m_ImageSource.Height)), GraphicsUnit.Pixel);
			m_ImageSource = myThumbnail;
			gr.Dispose();
		}
		/// <summary>
		/// Fits the image inside the panel by the limiting side. For example, an image with ratio 2
		/// in an 800x600 panel with ratio 1.33 gets 800x400. Only screen handles 0 and 4 are set;
		/// the caller must run the coordinate conversions.
		/// </summary>
		public void AdapteTailleImageAuPanel()
		{
			double pRatioImage = (double)m_ImageSource.Width/(double)m_ImageSource.Height;
			double pRatioPanel = (double)m_ParentPanel.Width/(double)m_ParentPanel.Height;
			int newWidth = 0;
			int newHeight = 0;
			if (pRatioImage < pRatioPanel)
			{
				newHeight = m_ParentPanel.Height;
				newWidth = Convert.ToInt32(newHeight*pRatioImage);
			}
			else
			{
				newWidth = m_ParentPanel.Width;
				newHeight = Convert.ToInt32(newWidth/pRatioImage);

			}
			m_PointsEcran[0] = new Point(0,0);
			m_PointsEcran[4] = new Point(newWidth,newHeight);
		}

		#endregion

		#region POBaseObjectDessin

		/// <summary>
		/// The dashed outline is yellow while resizing and green otherwise. It follows the crop
		/// rectangle when the image is cropped, and every handle is drawn over the image.
		/// </summary>
		internal override void DrawSelectionne(Graphics _g)
		{
			DrawNonSelectionne(_g);
			Pen	penToUse;
			if (m_Commande == E_Commande.Dimension)
			{
				penToUse = new Pen(new SolidBrush(Color.Yellow),3);
			}
			else
			{
				penToUse = new Pen(new SolidBrush(Color.Green),3);
			}
			penToUse.DashStyle = DashStyle.Dash;
			if (m_ImageRognee == false)
			{
				_g.DrawRectangle(penToUse, m_RectDestination);
			}
			else
			{
				_g.DrawRectangle(penToUse, m_RectRognage);
			}
			for (int i=0;i< m_PointsEcran.Length;i++)
			{
				DrawPoint(_g,m_PointsEcran[i]);
			}
		}

		internal override void DrawNonSelectionne(Graphics _g)
		{
			if (m_ImageSource == null)
			{
				return;
			}
			ColorMatrix myColorMatrix = new ColorMatrix();
			// Matrix33 scales the alpha channel, so the transparency percentage becomes an opacity
			// factor between 0 and 1.
			myColorMatrix.Matrix33 = m_Transparence/100.0f;

			ImageAttributes imageAttributes = new ImageAttributes();
			imageAttributes.SetColorMatrix(myColorMatrix,
				ColorMatrixFlag.Default,
				ColorAdjustType.Bitmap);
			if (m_ImageRognee == false)
			{
				_g.DrawImage(m_ImageSource,m_RectDestination,
					m_RectSourceImage.Location.X,
					m_RectSourceImage.Location.Y,
					m_RectSourceImage.Width,
					m_RectSourceImage.Height,
					GraphicsUnit.Pixel,
					imageAttributes);
			}
			else
			{
				// When cropped, only the source pixel rectangle is drawn, stretched into the crop
				// rectangle.
				_g.DrawImage(m_ImageSource,m_RectRognage,
					m_RectSourceImage.Location.X,
					m_RectSourceImage.Location.Y,
					m_RectSourceImage.Width,
					m_RectSourceImage.Height,
					GraphicsUnit.Pixel,
					imageAttributes);
			}

		}
		/// <summary>
		/// Handles are 8x8 squares centred on the point, drawn only during Dimension or Rognage, so
		/// they are invisible when no command is active.
		/// </summary>
		protected override void DrawPoint(Graphics _g, Point _point)
		{
			if (m_Commande == E_Commande.Dimension)
			{
				_g.FillRectangle(new SolidBrush(Color.Yellow), new Rectangle(_point.X-4, _point.Y-4,8,8));
				_g.DrawRectangle(new Pen(Color.Black), new Rectangle(_point.X-4, _point.Y-4,8,8));
				
			}
			else if (m_Commande == E_Commande.Rognage)
			{
				_g.FillRectangle(new SolidBrush(Color.Green), new Rectangle(_point.X-4, _point.Y-4,8,8));
				_g.DrawRectangle(new Pen(Color.Black), new Rectangle(_point.X-4, _point.Y-4,8,8));
			}
		}
		#endregion

		#region POBaseObjetGraphe
		/// <summary>
		/// Dragging a selected handle with the left button reshapes the rectangle. Otherwise,
		/// moving in Dimension mode drags the whole image. In every other case the cursor is
		/// updated to match the handle or area under the mouse.
		/// </summary>
		public override void EventMouseMove(object _sender, MouseEventArgs _args)
		{
			if ((m_PointSelection != -1) && (_args.Button == MouseButtons.Left))
			{
				Point pos1, pos2;
				pos1 = m_PointsEcran[0];
				pos2 = m_PointsEcran[4];
				// Each handle moves only the edges it sits on: top and left edges belong to corner
				// pos1 (handle 0), bottom and right edges to pos2 (handle 4).
				switch (m_PointSelection)
				{
					case 0:
						pos1 = _args.Location;
						break;
					case 1:
						pos1.Y = _args.Y;
						break;
					case 2:
						pos1.Y = _args.Y;
						pos2.X = _args.X;
						break;
					case 3:
						pos2.X = _args.X;
						break;
					case 4:
						pos2 = _args.Location;
						break;
					case 5:
						pos2.Y = _args.Y;
						break;
					case 6:
						pos2.Y = _args.Y;
						pos1.X = _args.X;
						break;
					case 7:
						pos1.X = _args.X;
						break;
				}
				if (m_Commande == E_Commande.Dimension)
				{
					// Invalid sizes are ignored: the handles stay put, and control falls through
					// to the move and cursor logic below.
					if ( ((pos2.X - pos1.X) > m_TailleMinimum.Width) &&
						((pos2.Y - pos1.Y) > m_TailleMinimum.Height) )
					{
						m_PointsEcran[0]= pos1;
						m_PointsEcran[4] = pos2;
						ChangeCoordonneesValeur();
						ChangeCoordonneesEcran();
						OnARafraichir();
						return;
					}
				}
				else if (m_Commande == E_Commande.Rognage)
				{
					// A crop must also stay inside the full image's destination rectangle, so it
					// can never show area outside the picture.
					if ( ((pos2.X - pos1.X) > m_TailleMinimum.Width) &&
						((pos2.Y - pos1.Y) > m_TailleMinimum.Height) 
						&& (pos1.X >= m_RectDestination.X) 
						&& (pos1.Y >= m_RectDestination.Y) 
						&& (pos2.X <= m_RectDestination.Right) 
						&& (pos2.Y <= m_RectDestination.Bottom))
					{
						m_PointsEcran[0]= pos1;
						m_PointsEcran[4] = pos2;
						ChangeCoordonneesValeur();
						ChangeCoordonneesEcran();
						OnARafraichir();
						return;
					}
				}
			}
			if ( (ActionEnCours == POBaseOutils.E_ActionEnCours.OutilMove)
				&& (m_Commande == E_Commande.Dimension)
				&& (_args.Button == MouseButtons.Left))
			{
				// Shifts both corners by the mouse travel since the last event. For example, with
				// m_DeltaMove (10,10) and the mouse at (15,12), X grows by 5 and Y by 2.
				m_PointsEcran[0].X -= m_DeltaMove.X - _args.X;
				m_PointsEcran[0].Y -= m_DeltaMove.Y - _args.Y;
				m_PointsEcran[4].X -= m_DeltaMove.X - _args.X;
				m_PointsEcran[4].Y -= m_DeltaMove.Y - _args.Y;
				m_DeltaMove = _args.Location;
				ChangeCoordonneesValeur();
				ChangeCoordonneesEcran();
				OnARafraichir();
				return;
			}
			if (_sender is Control)
			{
				Control ctrl = _sender as Control;
				// A result of -1 means no handle is under the mouse; the move cursor then shows
				// only if the mouse is inside the visible rectangle.
				int pt = CurseurSurPoint(_args.Location);
				switch (pt)
				{
					case 0:
					case 4:
						ctrl.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
						break;
					case 1:
					case 5:
						ctrl.Cursor = System.Windows.Forms.Cursors.SizeNS;
						break;
					case 2:
					case 6:
						ctrl.Cursor = System.Windows.Forms.Cursors.SizeNESW;
						break;
					case 3:
					case 7:
						ctrl.Cursor = System.Windows.Forms.Cursors.SizeWE;
						break;
					default:
						if ( (pt == -1) && (SiSourisAuDessus(_args.Location) == true) )
						{
							ctrl.Cursor = System.Windows.Forms.Cursors.SizeAll;
						}
						else
						{
							ctrl.Cursor = System.Windows.Forms.Cursors.Default;
						}
						break;
				}
			}
		}
		/// <summary>
		/// Hit-tests the visible area, which is the crop rectangle when cropped, so clicks on
		/// hidden parts of the image are ignored.
		/// </summary>
		public override Boolean SiSourisAuDessus(Point _posSouris)
		{
			if (m_ImageRognee)
			{
				return (m_RectRognage.Contains(_posSouris));
			}
			else
			{
				return (m_RectDestination.Contains(_posSouris));
			}

		}

		#endregion

		/// <summary>
		/// Places the eight screen handles on the corners and edge midpoints of the visible
		/// rectangle, in the same clockwise order as the constructor. Integer halving rounds the
		/// midpoints down.
		/// </summary>
		private void CalculePositionPoints()
		{
			if (m_ImageRognee == false)
			{
				m_PointsEcran[0].X = m_RectDestination.X;
				m_PointsEcran[0].Y = m_RectDestination.Top;
				m_PointsEcran[1].X = m_RectDestination.X + m_RectDestination.Width/2;
				m_PointsEcran[1].Y = m_RectDestination.Top;
				m_PointsEcran[2].X = m_RectDestination.Right;
				m_PointsEcran[2].Y = m_RectDestination.Top;
				m_PointsEcran[3].X = m_RectDestination.Right;
				m_PointsEcran[3].Y = m_RectDestination.Top + m_RectDestination.Height/2;
				m_PointsEcran[4].X = m_RectDestination.Right;
				m_PointsEcran[4].Y = m_RectDestination.Bottom;
				m_PointsEcran[5].X = m_PointsEcran[1].X;
				m_PointsEcran[5].Y = m_RectDestination.Bottom;
				m_PointsEcran[6].X = m_RectDestination.X;
				m_PointsEcran[6].Y = m_RectDestination.Bottom;
				m_PointsEcran[7].X = m_RectDestination.X;
				m_PointsEcran[7].Y = m_PointsEcran[3].Y;
			}
			else
			{
				m_PointsEcran[0].X = m_RectRognage.X;
				m_PointsEcran[0].Y = m_RectRognage.Top;
				m_PointsEcran[1].X = m_RectRognage.X + m_RectRognage.Width/2;
				m_PointsEcran[1].Y = m_RectRognage.Top;
				m_PointsEcran[2].X = m_RectRognage.Right;
				m_PointsEcran[2].Y = m_RectRognage.Top;
				m_PointsEcran[3].X = m_RectRognage.Right;
				m_PointsEcran[3].Y = m_RectRognage.Top + m_RectRognage.Height/2;
				m_PointsEcran[4].X = m_RectRognage.Right;
				m_PointsEcran[4].Y = m_RectRognage.Bottom;
				m_PointsEcran[5].X = m_PointsEcran[1].X;
				m_PointsEcran[5].Y = m_RectRognage.Bottom;
				m_PointsEcran[6].X = m_RectRognage.X;
				m_PointsEcran[6].Y = m_RectRognage.Bottom;
				m_PointsEcran[7].X = m_RectRognage.X;
				m_PointsEcran[7].Y = m_PointsEcran[3].Y;
			}
		}

		/// <summary>
		/// Fits the whole image in the window by the smaller ratio. For example, a 1600x800 image
		/// in an 800x600 window gives ratios 0.5 and 0.75, so 0.5 is kept and the image becomes
		/// 800x400.
		/// </summary>
		private void CalculeTailleImage()
		{
			double	ratioWidth, ratioHeight, ratio;
			ratioWidth = 
				(double)m_Echelle.FenetreSize.Width/(double)m_ImageSource.Width;
			ratioHeight = 
				(double)m_Echelle.FenetreSize.Height/(double)m_ImageSource.Height;
			if (ratioWidth <= ratioHeight)
			{
				ratio = ratioWidth;
			}
			else
			{
				ratio = ratioHeight;
			}
			m_PointsEcran[0].X = m_Echelle.FenetreOrigine.X;
			// Takes the top edge as the window origin's Y minus the window height, so the image's
			// top-left sits at that corner of the window.
			m_PointsEcran[0].Y = m_Echelle.FenetreOrigine.Y - m_Echelle.FenetreSize.Height;
			m_PointsEcran[4].X = m_PointsEcran[0].X + Convert.ToInt32(m_ImageSource.Width*ratio);
			m_PointsEcran[4].Y = m_PointsEcran[0].Y + Convert.ToInt32(m_ImageSource.Height*ratio);

			// Graph values must be computed from the new corners before converting back; the
			// reverse order would rebuild the rectangle from stale values.
			ChangeCoordonneesValeur();
			ChangeCoordonneesEcran();
		}

		/// <summary>
		/// Raises ImageChargee only if handlers are attached, with empty event arguments.
		/// </summary>
		private void OnImageChargee()
		{
			if (ImageChargee != null)
			{
				ImageChargee(this,new EventArgs());
			}
		}
		private void OnImageDechargee()
		{
			if (ImageDechargee != null)
			{
				ImageDechargee(this,new EventArgs());
			}
		}
	}
}
