/*
 * Pairs a ChronologyId key with ChronologyData; null checks and key-and-data equality come from
 * Composition.
 */
namespace SellaTo.Info.Compositions
{
	using SellaTo.Info.Data;
	using SellaTo.Info.TypedKeys;

	public sealed class ChronologyRecord : Composition<ChronologyId, ChronologyData>
	{
		public ChronologyRecord(ChronologyId key, ChronologyData data) : base(key, data) { }
	}
}
