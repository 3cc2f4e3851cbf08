using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.Serialization;
using AlvaTec;
using Fensanix;
using Fensanix.AfficheGraphe;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    /// <summary>
    ///  Class de base pour la gestion des objets de dessin
    /// </summary>
    [Serializable]
    public class POBaseObjetDessin : POBaseOutils
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public POBaseObjetDessin(int _NbPoints, POEchelle _echelle) :
            base(_NbPoints, _echelle)
        { }

        /// <summary>
        /// Constructeur par serialisation
        /// </summary>
        public POBaseObjetDessin(SerializationInfo _info, StreamingContext _context) : base(_info, _context)
        {}

        /// <summary>
        /// Square handle centred on the point: for (10, 10) the fill covers 7 to 12, and the
        /// outline reaches 13.
        /// </summary>
        protected override void DrawPoint(Graphics _g, Point _point)
        {
            _g.FillRectangle(new SolidBrush(Color.Aqua), new Rectangle(_point.X - 3, _point.Y - 3, 6, 6));
            // Drawn after the fill so the black border stays on top of it.
            _g.DrawRectangle(new Pen(Color.Black), new Rectangle(_point.X - 3, _point.Y - 3, 6, 6));
        }
    }

}
