/*
 * A smaller counterpart of IAllEventsPanelController for filtered events. It keeps the selection
 * prompt, the event reads, lookup by id, add-to-selection and jump members, and drops insert,
 * delete, edit, copy, merge and count.
 */
namespace SellaTo.Controllers.Events
{
    using System.Collections.Generic;

    using SellaTo.Engine;
    using SellaTo.Info.Compositions;
    using SellaTo.Info.Data;
    using SellaTo.Info.TypedKeys;

    public interface IFilteredEventsPanelController : IPeriodFormatter
    {
        bool HasSelection();

        (SelectionId SelectionId, bool JumpToSelection) PromptForSelectionId(IEnumerable<EventId> eventIds);

        IEnumerable<EventRecord> GetEvents();

        EventData GetEventDataById(EventId eventid);

        long AddToSelection(SelectionId selectionId, IEnumerable<EventId> eventIds);

        bool TryJumpToEventInSelection(SelectionId selectionId, EventId eventId);
    }
}
