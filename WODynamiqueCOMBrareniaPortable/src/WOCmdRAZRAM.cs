/*
 * Command "ZRAZRAM" for this device, built from the command name alone.
 */
namespace WODynamiqueCOMBrareniaPortable
{
    class WOCmdRAZRAM : BraveRen.WOCommande
    {
        const string m_Commande = "ZRAZRAM";

        public WOCmdRAZRAM()
            : base(m_Commande)
        {
        }
    }
}
