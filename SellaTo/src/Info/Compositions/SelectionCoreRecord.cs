/*
 * Pairs a SelectionId key with SelectionCoreData, which holds the label alone, without the
 * creation and modification times.
 */
namespace SellaTo.Info.Compositions
{
    using SellaTo.Info.Data;
    using SellaTo.Info.TypedKeys;
    
    public sealed class SelectionCoreRecord : Composition<SelectionId, SelectionCoreData>
	{
		public SelectionCoreRecord(SelectionId key, SelectionCoreData data) : base(key, data) { }
	}
}
