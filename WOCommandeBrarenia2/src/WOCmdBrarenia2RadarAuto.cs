/*
 * Builds an acquisition command over the given sensor inputs and number of measurement points,
 * fixing the interval at 32770.
 */
namespace WOCommandeBrarenia2 {
    using System.Collections.Generic;
    using BraveRen;
    public class WOCmdBrarenia2RadarAuto : WOCmdBrarenia2Acquisition {
        public WOCmdBrarenia2RadarAuto(List<WOEntreeCapteur> _entrees, int _nbPointsMesure)
            : base(_entrees, _nbPointsMesure, 32770) {
            // Stores the same 32770 passed to the base constructor in the measurement interval
            // field.
            m_IntervalleMesure = 32770;
        }
    }
}
