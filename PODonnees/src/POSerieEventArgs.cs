/*
 * Event arguments that carry the series an event refers to.
 */
using System;

namespace PODonnees
{
    public class POSerieEventArgs :EventArgs
    {
        public readonly POSerie Serie;
        public POSerieEventArgs(POSerie _arg)
        {
            Serie = _arg;
        }
    }
}
