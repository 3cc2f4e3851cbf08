/*
 * Holds the settings of one analog output of a device: a WOSignal, a WOGTensionElectrique
 * quantity, a value range and a connection number, each read and replaced through a property that
 * stores the value unchecked.
 */
namespace BraveRen
{
    /// <summary>
    /// Description résumée de WOSortieAnalogique.
    /// </summary>
    public class WOSortieAnalogique
    {
		private WOSignal m_Signal = new WOSignal();
		private BraveRen.BraveRenGrandeur m_Grandeur = new WOGTensionElectrique();
		/// <summary>
		/// The range starts at -5 to 5, and the setters do not keep ValeurMinimale below
		/// ValeurMaximale.
		/// </summary>
		private double m_ValeurMaximale = 5;
		private double m_ValeurMinimale = -5;
		private WOAppareil m_Appareil;
		private int m_NumeroConnexion;

		public WOSignal Signal
		{
			get
			{
				return m_Signal;
			}
			set
			{
				m_Signal = value;
			}
		}

		public BraveRen.BraveRenGrandeur Grandeur
		{
			get
			{
				return m_Grandeur;
			}
			set
			{
				m_Grandeur = value;
			}
		}

		public WOAppareil Appareil
		{
			get
			{
				return m_Appareil;
			}
			set
			{
				m_Appareil = value;
			}
		}

		public double ValeurMaximale
		{
			get
			{
				return m_ValeurMaximale;
			}
			set
			{
				m_ValeurMaximale = value;
			}
		}

		public double ValeurMinimale
		{
			get
			{
				return m_ValeurMinimale;
			}
			set
			{
				m_ValeurMinimale = value;
			}
		}

		public int NumeroConnexion
		{
			get
			{
				return m_NumeroConnexion;
			}
			set
			{
				m_NumeroConnexion = value;
			}
		}

		/// <summary>
		/// The device passed in is stored as Appareil.
		/// </summary>
		public WOSortieAnalogique(BraveRen.WOAppareil _appareil)
		{
			// Only the device is set here, and the other fields keep their initial values.
			m_Appareil = _appareil;
		}
    }
}
