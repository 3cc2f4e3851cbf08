/*
 * Draws a 2-pixel outline in the CouleurContour color each time the panel paints, and repaints at
 * once when that color changes. The default transparent color leaves no visible outline.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Fensanix.Controles
{
  /// <summary>
  /// Description résumée de POPanelAffectation.
  /// </summary>
  public class POPanelAffectation : Panel
  {
    private Color m_CouleurContour = Color.Transparent;

    //-------
    // Accesseurs
    //-------
    public Color CouleurContour
    {
      get
      {
        return m_CouleurContour;
      }
      set
      {
        m_CouleurContour = value;
        Invalidate() ;
        // Update makes the invalidated area repaint right away instead of waiting for the next
        // idle paint.
        Update() ;
      }
    }

    //-------
    // Constructeurs
    //-------
    public POPanelAffectation() : base()
    {
      // Gestion des événements
      Paint += new PaintEventHandler(this.EventPaint) ;
    }

    //---------
    // EventPaint
    //---------
    // Réception de l'événement pour dessiner ds le contrôle
    //--
    private void EventPaint(object _sender, PaintEventArgs _args)
    {
      Pen     l_pen       = new Pen(m_CouleurContour, 2) ;
      // The rectangle is inset by one pixel on each side. With Width 100, the sides fall at x 1
      // and x 99, so the centered 2-pixel pen lands on the panel's outermost pixels.
      Rectangle l_RectRef   = new Rectangle(new Point(1, 1), new Size((Width-2), (Height-2)));

      _args.Graphics.DrawRectangle(l_pen, l_RectRef) ;
    }
  }
}
