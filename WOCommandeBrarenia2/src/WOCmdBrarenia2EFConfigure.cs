/*
 * Builds the 3-byte frame 0xCE, followed by the input number (0 to 3, otherwise
 * ArgumentOutOfRangeException) and 1 when _frontDescendant is set or 0 otherwise.
 */
using System;
using BraveRen;

namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2EFConfigure : BraveRen.WOCommande
    {
        public WOCmdBrarenia2EFConfigure(byte _numeroEntree, bool _frontDescendant)
        {
            if ((_numeroEntree < 0) || (_numeroEntree > 3))
                throw new System.ArgumentOutOfRangeException("_numeroEntree incorrect");
            base.m_CommandeByte = new byte[]
            {
                (byte)0xCE, _numeroEntree, Convert.ToByte(_frontDescendant?1:0)
            };
        }
    }
}
