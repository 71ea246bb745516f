/*
 * Edits the entries of selections: adds or deletes event ids for a selection id (both return a
 * long), lists entry view records per selection, inserts events and fetches event data. Period
 * formatting is inherited.
 */
namespace SellaTo.Controllers.Selections
{
    using System.Collections.Generic;

    using SellaTo.Engine;
    using SellaTo.Info.Compositions;
    using SellaTo.Info.Data;
    using SellaTo.Info.TypedKeys;

    public interface ISelectionEntryController : IPeriodFormatter
    {
        long AddToSelection(SelectionId selectionId, IEnumerable<EventId> eventIds);

        long DeleteSelectionEntries(SelectionId selectionId, IEnumerable<EventId> eventIds);

        EventId InsertEvent(EventData eventData);

        IEnumerable<SelectionEntryViewRecord> SelectionEntryViewsBySelectionId(SelectionId selectionId);

        EventData FetchEvent(EventId eventId);
    }
}
