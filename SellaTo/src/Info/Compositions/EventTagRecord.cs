/*
 * Pairs an EventTagId key with EventTagData, which holds an event id and a tag label.
 */
namespace SellaTo.Info.Compositions
{
	using SellaTo.Info.Data;
	using SellaTo.Info.TypedKeys;

	public sealed class EventTagRecord : Composition<EventTagId, EventTagData>
	{
		public EventTagRecord(EventTagId key, EventTagData data) : base(key, data) { }
	}
}
