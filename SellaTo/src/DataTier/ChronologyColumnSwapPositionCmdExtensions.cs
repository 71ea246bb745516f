/*
 * Gives SolteniaKbAccess a public factory method for the swap command, whose own constructor is
 * internal to the assembly.
 */
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {

    public static class ChronologyColumnSwapPositionCmdExtensions {

        public static ChronologyColumnSwapPositionCmd CreateChronologyColumnSwapPositionCmd(this SolteniaKbAccess solteniaKb, ChronologyColumnId id1, ChronologyColumnId id2) {
            return new ChronologyColumnSwapPositionCmd(solteniaKb, id1, id2);
        }

    }

}
