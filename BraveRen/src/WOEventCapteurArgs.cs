using System;

namespace BraveRen
{
    /// <summary>
    /// Carries the sensor plugged into or removed from a station.
    /// </summary>
    public class WOEventCapteurArgs : EventArgs
    {
        public WOEventCapteurArgs(BraveRenCapteurStation _capteur)
        {
            m_Capteur = _capteur;
        }

        public BraveRenCapteurStation m_Capteur;
    }
}
