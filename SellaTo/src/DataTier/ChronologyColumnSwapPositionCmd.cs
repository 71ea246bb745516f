/*
 * Wraps a position swap of two chronology columns as an undoable command tied to one
 * SolteniaKbAccess instance. The constructor rejects any null argument, and apply, undo and redo
 * all make the same swap call with the stored pair of keys.
 */
using System;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {

    public class ChronologyColumnSwapPositionCmd : SolteniaKbCmd {

        internal ChronologyColumnSwapPositionCmd(SolteniaKbAccess solteniaKb, ChronologyColumnId id1, ChronologyColumnId id2) {
            if (solteniaKb == null) {
                throw new ArgumentNullException(nameof(solteniaKb));
            }
            if (id1 == null) {
                throw new ArgumentNullException(nameof(id1));
            }
            if (id2 == null) {
                throw new ArgumentNullException(nameof(id2));
            }
            this.solteniaKb = solteniaKb;
            this.Id1 = id1;
            this.Id2 = id2;
        }

        public override string CmdLabel => "swap position of chronology columns";

        protected ChronologyColumnId Id1 { get; }
        protected ChronologyColumnId Id2 { get; }

        protected override bool PerformApply() {
            solteniaKb.SwapPositionChronologyColumn(Id1, Id2);
            // Reports success without checking any outcome of the swap call.
            return true;
        }

        /// <summary>
        /// Undo repeats the apply call because a swap is its own inverse: if column A holds
        /// position 0 and B holds 1, applying leaves A at 1 and B at 0, and swapping again restores
        /// A to 0 and B to 1.
        /// </summary>
        protected override void PerformUndo() {
            solteniaKb.SwapPositionChronologyColumn(Id1, Id2);
        }

        protected override void PerformRedo() {
            solteniaKb.SwapPositionChronologyColumn(Id1, Id2);
        }

        private readonly SolteniaKbAccess solteniaKb;

    }

}
