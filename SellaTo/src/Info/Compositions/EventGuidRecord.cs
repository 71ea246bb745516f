/*
 * Pairs an EventGuidId key with EventGuidData; Composition supplies the null checks and the
 * key-and-data equality.
 */
namespace SellaTo.Info.Compositions
{
	using SellaTo.Info.Data;
	using SellaTo.Info.TypedKeys;

	public sealed class EventGuidRecord : Composition<EventGuidId, EventGuidData>
	{
		public EventGuidRecord(EventGuidId key, EventGuidData data) : base(key, data) { }
	}
}
