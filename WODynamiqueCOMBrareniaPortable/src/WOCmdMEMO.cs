/*
 * Command "ZMEMO" for this device; its 56 matches the block size that AffecteDonnees requires.
 */
using BraveRen;

namespace WODynamiqueCOMBrareniaPortable
{
    class WOCmdMEMO : BraveRen.WOCommandeEtRetour
    {
        public WOCmdMEMO(WOCOMBrareniaPortable _appareil)
            : base("ZMEMO", _appareil, -1, 56, 0)
        {
        }
        protected override void Traitement()
        { 
        }
    }
}
