/*
 * Sends the one-byte frame 20. Traitement then decodes the reply in m_ByteRetour through the
 * device's TraiteDonnees and keeps it, as an int, in NombreMesures, which reads 0 until then.
 */
using System;
using BraveRen;

namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2CODINCStop : WOCommandeEtRetour
    {
        public WOCmdBrarenia2CODINCStop(WOAppareil _appareil)
            : base(new byte[] { 20 }, _appareil, 2, 0, 0)
        {
            m_NombreMesures = 0;
        }
        protected override void Traitement()
        {
            m_NombreMesures = Convert.ToInt32(m_Appareil.TraiteDonnees(m_ByteRetour));
        }
        private int m_NombreMesures=0;
        public int NombreMesures
        {
            get {return m_NombreMesures;}
        }
    }
}
