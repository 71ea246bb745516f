/*
 * Pairs a SelectionId key with SelectionData: the trimmed label and the creation and last-modified
 * times.
 */
namespace SellaTo.Info.Compositions
{
	using SellaTo.Info.Data;
	using SellaTo.Info.TypedKeys;

	public sealed class SelectionRecord : Composition<SelectionId, SelectionData>
	{
		public SelectionRecord(SelectionId key, SelectionData data) : base(key, data) { }
	}
}
