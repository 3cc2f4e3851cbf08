namespace BraveRen
{
    /// <summary>
    /// Always passes: the flag is set at construction, so the base AttendSynchronisation returns
    /// true at once.
    /// </summary>
    public class WOSynchronisationNulle : WOSynchronisation
    {
		/// <summary>
		/// Constructeur de WOSynchronisationNulle.
		/// </summary>
		public WOSynchronisationNulle()
		{
			m_SynchronisationPresente = true;
		}
    }
}
