/*
 * Builds the 7-byte 0x6C frame that sets how an acquisition starts. A WOSynchronisationSeuil fills
 * in the trigger position, the direction and the threshold as a raw reading. Any other
 * synchronisation sends six zero bytes after the opcode.
 */
using System;
using WOCapsules;

namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2SynchronisationAcquisition : BraveRen.WOCommande
    {
        public WOCmdBrarenia2SynchronisationAcquisition(BraveRen.WOSynchronisation _synchro,
            WOCmdBrarenia2Acquisition _cmdAcquisition)
        {
            base.m_CommandeByte = new byte[7];
            base.m_CommandeByte[0] = (byte)(0x6C);
            if (_synchro is BraveRen.WOSynchronisationSeuil)
            {
                BraveRen.WOSynchronisationSeuil t_Seuil = (_synchro as BraveRen.WOSynchronisationSeuil);
                m_CommandeByte[1] = 1;
                // Byte 2 is the position of the trigger input within the acquisition's list, not
                // its number: with inputs 2 and 5, triggering on 5 gives 1. If the input is
                // absent, the byte stays 0.
                for (int i=0;i<_cmdAcquisition.ListeEntree.Count;i++)
                    if (_cmdAcquisition.ListeEntree[i].NumeroEntree == t_Seuil.EntreeSynchronisation.NumeroEntree)
                    {
                        m_CommandeByte[2]=Convert.ToByte(i);
                        break;
                    }
                // Byte 3 is 0 for a Montant threshold and 1 for anything else.
                m_CommandeByte[3] = Convert.ToByte(t_Seuil.TypeSeuil == BraveRen.WOSynchronisation.E_TypeSynchronisation.Montant?0:1);
                m_CommandeByte[4] = 0;

                int t_Val = 0;
                // The capsule entry turns the threshold into a reading point, which is then
                // written low byte first.
                if (t_Seuil.EntreeSynchronisation is BraveRenCapsuleEntree)
                    t_Val = (t_Seuil.EntreeSynchronisation as BraveRenCapsuleEntree).GetPointLectureSeuilSynchronisation(t_Seuil.Seuil);
                else
                    t_Val = (t_Seuil.EntreeSynchronisation as BraveRenCapsuleEntreeModifiable).GetPointLectureSeuilSynchronisation(t_Seuil.Seuil);
                
                byte[] t_TabVal = WOUtilBrarenia2.ConvertIntToByteArray(t_Val, 2);

                m_CommandeByte[5] = t_TabVal[0];
                m_CommandeByte[6] = t_TabVal[1];
            }
            else
                for (int i=1;i<7;i++)
                    m_CommandeByte[i]=0;
        }
    }
}
