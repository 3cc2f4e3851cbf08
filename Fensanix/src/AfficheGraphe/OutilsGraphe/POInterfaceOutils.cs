using System.Drawing;
using System.Windows.Forms;
using Fensanix.AfficheGraphe.Courbes;

namespace Fensanix.AfficheGraphe.OutilsGraphe
{
    /// <summary>
    /// Définit les actions d'un outil (utilisés comme signature de méthodes).
    /// Tous les outils doivent implanter cette interface.
    /// </summary>
    internal interface POInterfaceOutils
    {
        void EventMouseUp(object _sender, MouseEventArgs _args);
        void EventMouseDown(object _sender, MouseEventArgs _args);
        void EventMouseMove(object _sender, MouseEventArgs _args);
        void EventMouseDblClick(object _sender, MouseEventArgs _args);

        void Draw(Graphics _g);
    }

    /// <summary>
    /// Définit les actions d'un outil lié à une courbe.
    /// </summary>
    internal interface POInterfaceOutilsCourbe
    {
        /// <summary>
        /// A null curve means the tool draws nothing.
        /// </summary>
        POBaseCourbe GetCourbe();
        void SetCourbe(POBaseCourbe _courbe);
        /// <summary>
        /// Unique name of the ordinate series, kept so the curve can be found again after loading.
        /// </summary>
        string GetNomSerie();
        /// <summary>
        /// Recomputes the display after the linked curve changes.
        /// </summary>
        void MetAJour();
    }
}
