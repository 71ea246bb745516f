/*
 * Requests to jump to an event in one of three places: all events, filtered events, or a given
 * selection. Each reports success as a bool.
 */
namespace SellaTo.Controllers.Events
{
    using SellaTo.Info.TypedKeys;

    public interface IEventFinderController
    {
        bool TryJumpToEventInAllEvents(EventId eventId);

        bool TryJumpToEventInFilteredEvents(EventId eventId);

        bool TryJumpToEventInSelection(SelectionId selectionId, EventId eventId);
    }
}
