using System;

namespace BraveRen
{
    /// <summary>
    /// The edge is detected by the hardware, so every call here returns true, whichever input is
    /// passed in.
    /// </summary>
    public class WOSynchronisationFrontMateriel : WOSynchronisation
    {
		/// <summary>
		/// Read-only after construction; the edge type is only kept for whoever sets up the
		/// hardware.
		/// </summary>
		private WOSynchronisation.E_TypeSynchronisation m_TypeFront;

		public WOSynchronisation.E_TypeSynchronisation TypeFront
		{
			get
			{
				return m_TypeFront;
			}
		}

		/// <summary>
		/// Constructeur de WOSynchronisationFrontMateriel.
		/// Entrée doit être une entrée de type FRONT
		/// </summary>
		/// <param name="_entree">Entree matérielle destinée à déclencher la synchronisation</param>
		/// <param name="_typeFront">Type de front à analyser</param>
		public WOSynchronisationFrontMateriel(WOEntreeCapteur _entree, WOSynchronisation.E_TypeSynchronisation _typeFront)
		{
		    if (_entree == null)
			    throw new ArgumentNullException("_entree");
		    m_EntreeSynchronisation = _entree;
		    m_TypeFront = _typeFront;
		}

		public override bool AttendSynchronisation(WOEntreeCapteur _entree)
		{
			    return true;
		}
    }
}
