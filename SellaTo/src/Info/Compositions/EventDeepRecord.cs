/*
 * Pairs an EventId key with EventDeepData, which holds the event together with its GUIDs and tags.
 */
namespace SellaTo.Info.Compositions
{
	using Data;
	using TypedKeys;
	
	public sealed class EventDeepRecord : Composition<EventId, EventDeepData>
	{
		public EventDeepRecord(EventId key, EventDeepData data) : base(key, data) { }
	}
}
