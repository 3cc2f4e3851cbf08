/*
 * Fires only once SynchronisationPresente is set from outside, since the override just defers to
 * the base.
 */
namespace BraveRen
{
    public class WOSynchronisationClavier : WOSynchronisation
    {
		/// <summary>
		/// Constructeur de WOSynchronisationClavier.
		/// </summary>
		public WOSynchronisationClavier()
		{
		}

		public override bool AttendSynchronisation(WOEntreeCapteur _entree)
		{
			return base.AttendSynchronisation(_entree);
		}
    }
}
