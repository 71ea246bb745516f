/*
 * Read access to a knowledge base: its file name, one event by id, a selection's label, all
 * events, and the events within a selection.
 */
namespace SellaTo.LogicTier
{
    using System.Collections.Generic;
    using SellaTo.Info.Compositions;
    using SellaTo.Info.TypedKeys;

    public interface ISolteniaKbInfo
    {
        string KbFilename { get; }

        EventRecord GetEvent(EventId eventId);

        string GetSelectionLabel(SelectionId selectionId);

        IEnumerable<EventRecord> Events { get; }

        IEnumerable<EventRecord> EventsInSelection(SelectionId selectionId);
    }
}
