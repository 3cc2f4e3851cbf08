/*
 * Exception that records the WOAppareil passed to its constructor and exposes it through the
 * read-only Appareil property.
 */
using System;

namespace BraveRen
{
    public class WOAppareilInterruptException : Exception
    {
        public WOAppareil Appareil
        {
            get { return m_Appareil; }
        }

        public WOAppareilInterruptException(WOAppareil _appareil)
        {
            m_Appareil = _appareil;
        }

        private WOAppareil m_Appareil;
    }
}
