/*
 * Carries two ChronologyColumnId keys as event arguments by handing both to the generic
 * SwapPositionEventArgs base.
 */
namespace SellaTo.DataTier
{
    public class ChronologyColumnPositionSwappedArgs : Utils.SwapPositionEventArgs<Info.TypedKeys.ChronologyColumnId>
    {
        /// <summary>
        /// Adds no logic of its own; pk1 and pk2 reach the base in this order.
        /// </summary>
        public ChronologyColumnPositionSwappedArgs(Info.TypedKeys.ChronologyColumnId pk1, Info.TypedKeys.ChronologyColumnId pk2) : base(pk1, pk2)
        { }
    }
}
