using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Fensanix
{
    /// <summary>
    /// Classe permettant de calculer les bordures d'impression en fonction des offsets XY.
    /// </summary>
    internal class POPrinterBounds
    {
        #region Constantes privées
        /// <summary>
        /// GetDeviceCaps indices for the physical offsets of the printable area, in device units.
        /// </summary>
        private const int PHYSICALOFFSETX = 112;
        private const int PHYSICALOFFSETY = 113;
        #endregion

        #region Variables privées
        /// <summary>
        /// La bordure qui tient compte des offsets XY.
        /// </summary>
        public readonly Rectangle Bounds;
        
        /// <summary>
        /// L'offset en X.
        /// </summary>
        public readonly int PhysicalOffsetX;
        
        /// <summary>
        /// L'offset en Y.
        /// </summary>
        public readonly int PhysicalOffsetY; 
        #endregion


        #region Fonctions publiques
        /// <summary>
        /// Constructeur.
        /// Renseigne toutes les variables membres.
        /// </summary>
        /// <param name="e">
        /// L'object PrintPageEventArgs que l'on nous envoi lors du OnPrintPage.
        /// </param>
        public POPrinterBounds(System.Drawing.Printing.PrintPageEventArgs e) 
        {
            // The HDC must be released before e.Graphics is used again, since GDI+ calls fail
            // while it is held.
            IntPtr hdc = e.Graphics.GetHdc();
            PhysicalOffsetX = GetDeviceCaps(hdc, PHYSICALOFFSETX);
            PhysicalOffsetY = GetDeviceCaps(hdc, PHYSICALOFFSETY);
            e.Graphics.ReleaseHdc(hdc);
            // MarginBounds is measured from the paper edge, while drawing starts at the
            // printable-area corner; shifting back by the offsets lines the two up. Example:
            // margin at 100 with offset 25 gives 75. Offsets are in device units and are
            // converted to hundredths of an inch before being subtracted.
            Bounds = e.MarginBounds;
            Bounds.Offset(-(int)Math.Round(PhysicalOffsetX * 100f / e.Graphics.DpiX),
                          -(int)Math.Round(PhysicalOffsetY * 100f / e.Graphics.DpiY));
        } 
        #endregion


        #region Fonctions statiques privées importées
        /// <summary>
        /// Retrieves device-specific information for a specified device. </summary>
        /// <param name="hdc">Handle to the DC (device context).</param>
        /// <param name="capindex">Index of capability.</param>
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int capindex); 
        #endregion
    }
}
