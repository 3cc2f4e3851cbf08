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
        /// Saves a tool's pen as plain numbers under the Stylo* keys.
        /// </summary>
        protected static void EcritStylo(SerializationInfo _info, Color _couleur, System.Drawing.Drawing2D.DashStyle _style, int _epaisseur)
        {
            _info.AddValue("StyloCouleur", _couleur.ToArgb());
            _info.AddValue("StyloStyle", (int)_style);
            _info.AddValue("StyloEpaisseur", _epaisseur);
        }

        /// <summary>
        /// Reads back what EcritStylo saved. A file saved without them leaves the pen as it is.
        /// </summary>
        protected static void LitStylo(SerializationInfo _info, ref Color _couleur, ref System.Drawing.Drawing2D.DashStyle _style, ref int _epaisseur)
        {
            foreach (SerializationEntry entry in _info)
            {
                if (entry.Name == "StyloCouleur")
                    _couleur = Color.FromArgb(_info.GetInt32("StyloCouleur"));
                else if (entry.Name == "StyloStyle")
                    _style = (System.Drawing.Drawing2D.DashStyle)_info.GetInt32("StyloStyle");
                else if (entry.Name == "StyloEpaisseur")
                    _epaisseur = _info.GetInt32("StyloEpaisseur");
            }
        }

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
