/*
 * Pairs a SelectionEntryId key with SelectionEntryViewData, which joins the entry's ids with the
 * event's language, label and date.
 */
namespace SellaTo.Info.Compositions
{
    using SellaTo.Info.Data;
    using SellaTo.Info.TypedKeys;

    public sealed class SelectionEntryViewRecord : Composition<SelectionEntryId, SelectionEntryViewData>
	{
		public SelectionEntryViewRecord(SelectionEntryId key, SelectionEntryViewData data) : base(key, data) { }
	}
}
