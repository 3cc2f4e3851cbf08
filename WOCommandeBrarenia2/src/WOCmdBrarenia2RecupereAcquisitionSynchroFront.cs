/*
 * Builds the frame 0x6F followed by a Front input number from 0 to 3, otherwise throwing
 * ArgumentOutOfRangeException. Like the plain retrieval command, it passes the base twice the
 * measurement count and _nbByteTraitement.
 */
using System;
using BraveRen;

namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2RecupereAcquisitionSynchroFront : WOCommandeEtRetour
    {
        public WOCmdBrarenia2RecupereAcquisitionSynchroFront(WOAppareil _appareil, byte _entreeFront, long _nbMesures, long _nbByteTraitement) :
            base(new byte[] { }, _appareil, _nbMesures * 2, _nbByteTraitement, 0)
        {
            if ((_entreeFront < 0) || (_entreeFront > 3))
                throw new ArgumentOutOfRangeException();
            base.m_CommandeByte = new byte[2] { 0x6F, _entreeFront };
        }
    }
}
