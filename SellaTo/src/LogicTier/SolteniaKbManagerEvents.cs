/*
 * Event argument classes that carry the SolteniaKbManager raising an event, one of them also
 * carrying a progress percentage; values are fixed at construction.
 */
using SellaTo.Info.TypedKeys;
using SellaTo.Info.Compositions;

namespace SellaTo.LogicTier
{
    using System;

    public class SolteniaKbManagerEventArgs : EventArgs
    {
        public SolteniaKbManagerEventArgs(SolteniaKbManager solteniaKbManager)
        {
            this.SolteniaKbManager = solteniaKbManager;
        }

        public SolteniaKbManager SolteniaKbManager { get; private set; }
    }

    public class SolteniaKbManagerProgressEventArgs : EventArgs
    {
        public SolteniaKbManagerProgressEventArgs(
            SolteniaKbManager solteniaKbManager, int percentProgress)
        {
            this.SolteniaKbManager = solteniaKbManager;
            // Stored as given with no range check, so values outside 0 to 100 pass through
            // unchanged.
            this.PercentProgress = percentProgress;
        }

        public SolteniaKbManager SolteniaKbManager { get; private set; }
        public int PercentProgress { get; private set; }
    }
}
