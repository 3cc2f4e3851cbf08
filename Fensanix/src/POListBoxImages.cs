using System;

using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace Fensanix
{
    /// <summary>
    /// Réprésente une liste d'images.
    /// </summary>
    public class POListBoxImages : ListBox
    {
        /// <summary>
        /// Liste d'images.
        /// </summary>
        private ImageList m_ListeImage = null;
        /// <summary>
        /// Liste d'images.
        /// </summary>
        public ImageList ListeImage
        {
            get { return m_ListeImage; }
            set { m_ListeImage = value; }
        }



        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public POListBoxImages()
        {
            //pour limiter le scintillement
            DoubleBuffered = true;

            // Owner drawing makes OnDrawItem paint each row as an image, so nothing appears unless
            // ListeImage is set and the index stays in range.
            DrawMode = DrawMode.OwnerDrawFixed;
        }
        /// <summary>
        /// Constructeur avec liste d'images en paramètre.
        /// </summary>
        /// <param name="_imageList">Liste d'image.</param>
        public POListBoxImages(ImageList _imageList)
        {
            //pour limiter le scintillement
            DoubleBuffered = true;

            DrawMode = DrawMode.OwnerDrawFixed;
            // Setting ListeImage only stores it: unlike InitialisationListe, no items are added
            // and ItemHeight is not changed.
            ListeImage = _imageList;
        }


        /// <summary>
        /// Each item is drawn as the image at the same index in ListeImage, not as the item itself,
        /// so Items and ListeImage must stay in the same order.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs _e)
        {
            //si pas de liste d'images, on quitte
            if (m_ListeImage == null)
                return;

            //si index de l'image hors de la liste, on quitte
            if (_e.Index < 0 || _e.Index >= m_ListeImage.Images.Count)
                return;

            //récupère l'objet graphique
            Graphics g = _e.Graphics;

            //dessine le fond
            _e.DrawBackground();
            //dessine l'item
            g.DrawImage(m_ListeImage.Images[_e.Index], _e.Bounds);
        }

        /// <summary>
        /// Initialisation de la liste avec un ImageList.
        /// </summary>
        /// <param name="_liste">Liste d'images à afficher dans la liste.</param>
        private void InitialisationListe(ImageList _liste)
        {
            // A null list throws on the next line; an empty list leaves the current items and size
            // untouched.
            m_ListeImage = _liste;

            //si pas d'images dans la liste d'image, on quitte
            if (m_ListeImage.Images.Count == 0)
                return;

            //on change la hauteur des items en fonction de la hauteur de l'image
            ItemHeight = m_ListeImage.Images[0].Height;

            //rafraichissement de l'affichage
            BeginUpdate();
    
            //pour chaque image, on l'ajoute en tant qu'item dans la liste
            for (int i = 0; i < m_ListeImage.Images.Count; i++)
                Items.Add(m_ListeImage.Images[i]);

            //changement de la hauteur de la boite pour n'afficher qu'une
            //colonne de valeurs
            Width = m_ListeImage.Images[0].Width + 4;
            // Room for one row more than the images, e.g. 5 images 16 pixels high give a height of
            // 96.
            Height = (m_ListeImage.Images.Count + 1) * m_ListeImage.Images[0].Height;

            //rafraichissement de l'affichage
            EndUpdate();
        }
    }
}
