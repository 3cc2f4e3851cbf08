/*
 * Queries a Front input. The template frame 0xD4, 0, 1 gets the input number in byte 1, and
 * Traitement hands the decoded reply, cast to long, to that input's TraiteLecture.
 */
using System;
using BraveRen;

namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2EF_FREQ : WOCommandeEtRetour
    {
        public WOCmdBrarenia2EF_FREQ(WOEntreeCapteur _entreeCapteur,BraveRenStation _station)
            : base(new byte[] { 0xd4, 0, 1 }, _station, 2, 2, 2)
        {
            // Only a non-null input of type Front is accepted.
            if (_entreeCapteur == null)
                throw new ArgumentNullException();
            if (_entreeCapteur.TypeEntree != WOEntreeCapteur.E_TypeEntree.Front)
                throw new ArgumentException();
            base.m_CommandeByte[1] = Convert.ToByte(_entreeCapteur.NumeroEntree);

            m_EntreeCapteur = _entreeCapteur;
        }

        WOEntreeCapteur m_EntreeCapteur = null;
        protected override void  Traitement()
        {
            m_EntreeCapteur.TraiteLecture((long)(m_Appareil.TraiteDonnees(m_ByteRetour)));
        }
    }
}
