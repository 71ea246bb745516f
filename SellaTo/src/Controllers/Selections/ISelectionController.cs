/*
 * Manages selections: insert, update, delete and list them, test whether selection entries or
 * chronology columns refer to a selection id, add events to a selection, and compute event ids
 * from selection wizard parameters. Insert returns a SelectionId, and update reports success as a
 * bool.
 */
namespace SellaTo.Controllers.Selections
{
    using System.Collections.Generic;

    using SellaTo.Engine;
    using SellaTo.Info.Compositions;
    using SellaTo.Info.Data;
    using SellaTo.Info.TypedKeys;

    public interface ISelectionController
    {
        SelectionId TryInsertSelection(SelectionCoreData data);

        void DeleteSelection(SelectionId selectionId);

        bool TryUpdateSelection(SelectionCoreRecord rec);

        IEnumerable<SelectionRecord> SelectionRecords { get; }

        bool ExistsSelectionEntryBySelectionId(SelectionId selectionId);

        bool ExistsChronologyColumnWithSelectionId(SelectionId selectionId);

        long AddToSelection(SelectionId selectionId, IEnumerable<EventId> eventIds);

        IEnumerable<EventId> GetFilteredEventIdsFromSelectionWizard(SelectionWizardParams parameters);
    }
}
