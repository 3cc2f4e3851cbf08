/*
 * Reads one analog input at once. The frame is the single byte 0x40 plus the input number (input 3
 * gives 0x43), and Traitement passes the decoded reply, as a long, to that input's TraiteLecture.
 */
using System;
using BraveRen;

namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2EntreeAnalogiqueImmediat : WOCommandeEtRetour
    {
        public WOCmdBrarenia2EntreeAnalogiqueImmediat(BraveRenStation _station, WOEntreeCapteur _entree) 
            : base(new byte[]{}, _station, 2, 0, 0)
        {
            base.m_CommandeByte = new byte[] { Convert.ToByte(0x40 + _entree.NumeroEntree) };
            m_EntreeCapteur = _entree;
        }

        WOEntreeCapteur m_EntreeCapteur = null;
        protected override void Traitement()
        {
            m_EntreeCapteur.TraiteLecture((long)(m_Appareil.TraiteDonnees(m_ByteRetour)));
        }
    }
}
