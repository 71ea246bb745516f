/*
 * Operations an all-events panel calls: insert, edit, delete, copy and merge events, read them
 * with a long count, look up event data by id, and add event ids to a selection.
 * PromptForSelectionId returns a selection id together with a flag saying whether to jump to it.
 * Period formatting comes from IPeriodFormatter.
 */
namespace SellaTo.Controllers.Events
{
    using System.Collections.Generic;

    using SellaTo.Engine;
    using SellaTo.Info.Compositions;
    using SellaTo.Info.Data;
    using SellaTo.Info.TypedKeys;

    public interface IAllEventsPanelController : IPeriodFormatter
    {
        bool HasSelection();

        (SelectionId SelectionId, bool JumpToSelection) PromptForSelectionId(IEnumerable<EventId> eventIds);

        EventId InsertEvent(EventData eventData);

        void DeleteEvents(IEnumerable<EventId> eventIds);

        void EditEvent(EventId eventId);

        void MergeDuplicates();

        void CopyEvents(IEnumerable<EventId> eventId);

        IEnumerable<EventRecord> GetEvents();

        long GetEventCount();

        EventData GetEventDataById(EventId eventid);

        long AddToSelection(SelectionId selectionId, IEnumerable<EventId> eventIds);

        bool TryJumpToEventInSelection(SelectionId selectionId, EventId eventId);
    }
}
