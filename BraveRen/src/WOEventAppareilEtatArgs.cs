/*
 * Event arguments holding one E_EtatAppareil, set once by the constructor and kept in a public
 * field.
 */
using System;

namespace BraveRen
{
    public class WOEventAppareilEtatArgs : EventArgs
    {
        public WOEventAppareilEtatArgs(E_EtatAppareil _etatAppareil)
        {
            m_EtatAppareil = _etatAppareil;
        }

        public E_EtatAppareil m_EtatAppareil;
    }
}
