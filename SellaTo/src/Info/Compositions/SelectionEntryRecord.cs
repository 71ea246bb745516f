/*
 * Pairs a SelectionEntryId key with SelectionEntryData, which links one selection id to one event
 * id.
 */
namespace SellaTo.Info.Compositions
{
    using SellaTo.Info.Data;
    using SellaTo.Info.TypedKeys;

    public sealed class SelectionEntryRecord : Composition<SelectionEntryId, SelectionEntryData>
	{
		public SelectionEntryRecord(SelectionEntryId key, SelectionEntryData data) : base(key, data) { }
	}
}
