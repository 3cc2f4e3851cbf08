/*
 * Builds the two-byte frame 0x6F followed by the given input number.
 */
namespace WOCommandeBrarenia2
{
    public class WOCmdBrarenia2AcquisitionSynchroMaterielle : BraveRen.WOCommande
    {
        public WOCmdBrarenia2AcquisitionSynchroMaterielle(byte _numeroEntree)
        {
            base.m_CommandeByte = new byte[2] { 0x6F, _numeroEntree };
        }
    }
}
