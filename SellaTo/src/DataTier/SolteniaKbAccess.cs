/*
 * Declares the storage contract for a knowledge base of events, event GUIDs, event tags,
 * selections, selection entries, chronologies and chronology columns, and raises change
 * notifications for them. Subclasses implement every data operation. The base class supplies only
 * the On methods, which wrap a key or record in the matching argument object and raise the
 * matching event with this instance as sender. Commands such as the column swap command hold a
 * reference to an instance and call its abstract operations. Nothing in this class calls its own
 * On methods, so whatever performs a change must raise the notification itself.
 */
using System;
using System.Collections.Generic;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;
using SellaTo.Output;
using SellaTo.Utils;

namespace SellaTo.DataTier {

    public abstract class SolteniaKbAccess {

        /// <summary>
        /// New takes the language that a fresh knowledge base is to start with. Its setup and any
        /// reset of existing content are left to the subclass.
        /// </summary>
        public abstract void New(Language defaultLanguage);
        public abstract string GetConfigVersion();

        public abstract Language GetConfigLanguage();

        public abstract void UpdateConfigLanguage(Language language);

        /// <summary>
        /// Insert takes only data and returns a record, so the key is produced by the
        /// implementation and reaches the caller only through the returned record.
        /// </summary>
        public abstract EventRecord InsertEvent(EventData data);

        /// <summary>
        /// The Redo variant takes a record that already carries a key, unlike InsertEvent, which
        /// takes bare data. Other entity types have the same pairing.
        /// </summary>
        public abstract EventRecord InsertEventRedo(EventRecord rec);

        /// <summary>
        /// Delete operations return a bool instead of throwing; what true and false mean is set by
        /// each implementation.
        /// </summary>
        public abstract bool DeleteEvent(EventId id);

        public abstract void UpdateEvent(EventRecord rec);

        /// <summary>
        /// Select methods return nothing and take a table provider, so any rows they produce reach
        /// the caller only through that provider.
        /// </summary>
        public abstract void SelectEvents(EventTableProvider tableProvider);

        public abstract EventData FetchEvent(EventId id);
        public abstract long FetchEventCount();

        public abstract EventGuidRecord InsertEventGuid(EventGuidData data);

        public abstract EventGuidRecord InsertEventGuidRedo(EventGuidRecord rec);

        public abstract bool DeleteEventGuid(EventGuidId id);

        /// <summary>
        /// Internal members such as this one can be called only from within the same assembly,
        /// while the paired public fetch methods are open to any caller.
        /// </summary>
        internal abstract EventId FetchEventGuidEventId(EventGuidId id);

        /// <summary>
        /// The result is a nullable Guid, so callers must handle a null result.
        /// </summary>
        public abstract Guid? FetchEventGuidGuid(EventGuidId id);

        public abstract void SelectEventGuids(EventGuidTableProvider tableProvider);

        public abstract IEnumerable<EventGuidId> SelectEventGuidIdsByEventId(EventId eventId);

        public abstract EventTagRecord InsertEventTag(EventTagData data);

        public abstract EventTagRecord InsertEventTagRedo(EventTagRecord rec);

        public abstract bool DeleteEventTag(EventTagId id);

        internal abstract EventId FetchEventTagEventId(EventTagId id);

        public abstract string FetchEventTagTagLabel(EventTagId id);
        
        public abstract void SelectEventTags(EventTagTableProvider tableProvider);

        public abstract IEnumerable<EventTagId> FetchEventTagIdsByEventId(EventId eventId);

        /// <summary>
        /// A selection is inserted from SelectionCoreData, yet it is fetched back either as
        /// SelectionCoreData or as the wider SelectionData.
        /// </summary>
        public abstract SelectionRecord InsertSelection(SelectionCoreData data);

        public abstract SelectionRecord InsertSelectionRedo(SelectionRecord rec);

        public abstract bool DeleteSelection(SelectionId id);

        /// <summary>
        /// A label update takes a core record and returns a full SelectionRecord. Its Redo variant
        /// takes and returns the full record.
        /// </summary>
        public abstract SelectionRecord UpdateSelectionLabel(SelectionCoreRecord rec);

        public abstract SelectionRecord UpdateSelectionLabelRedo(SelectionRecord rec);

        public abstract void SelectSelections(SelectionTableProvider tableProvider);

        public abstract bool FetchSelectionExists(SelectionId id);

        public abstract SelectionData FetchSelectionData(SelectionId id);

        public abstract SelectionCoreData FetchSelectionCoreData(SelectionId id);

        /// <summary>
        /// Find-by-label methods return a key object, so callers must expect whatever the
        /// implementation returns when no label matches.
        /// </summary>
        public abstract SelectionId FindSelectionIdByLabel(string label);

        public abstract SelectionEntryRecord InsertSelectionEntry(SelectionEntryData data);

        public abstract SelectionEntryRecord InsertSelectionEntryRedo(SelectionEntryRecord rec);

        public abstract bool DeleteSelectionEntry(SelectionEntryId id);

        public abstract void SelectSelectionEntries(SelectionEntryTableProvider tableProvider);

        public abstract SelectionEntryData FetchSelectionEntryDataById(SelectionEntryId selectionEntryId);

        internal abstract SelectionId FetchSelectionEntrySelectionId(SelectionEntryId selectionEntryId);
        internal abstract EventId FetchSelectionEntryEventId(SelectionEntryId selectionEntryId);

        public abstract bool ExistsSelectionEntryByEventId(EventId eventId);

        public abstract bool ExistsSelectionEntryBySelectionId(SelectionId selectionId);

        public abstract SelectionEntryId SelectSelectionEntryIdBySelectionIdAndEventId(SelectionId selectionId,
            EventId eventId);

        public abstract IEnumerable<SelectionEntryId> SelectSelectionEntryIdsByEventId(EventId eventId);

        public abstract IEnumerable<SelectionEntryId> SelectSelectionEntryIdsBySelectionId(SelectionId selectionId);

        public abstract ChronologyRecord InsertChronology(ChronologyData data);

        public abstract ChronologyRecord InsertChronologyRedo(ChronologyRecord rec);

        public abstract bool DeleteChronology(ChronologyId id);

        public abstract void UpdateChronology(ChronologyRecord rec);

        public abstract void SelectChronologies(ChronologyTableProvider tableProvider);
        
        public abstract Language? FetchChronologyLanguage(ChronologyId id);
        public abstract string FetchChronologyLabel(ChronologyId id);
        
        public abstract string FetchChronologyHeadline(ChronologyId id);

        public abstract ChronologyId FindChronologyIdByLabel(string label);

        /// <summary>
        /// Unlike the other insert operations, column inserts take the owning chronology and column
        /// data as separate arguments and return only the new key, not a record.
        /// </summary>
        public abstract ChronologyColumnId InsertChronologyColumn(ChronologyId chronologyId,
            IChronologyColumnDataInfo chronologyColumnData);

        /// <summary>
        /// The redo form takes the key and position index explicitly, so a column can be put back
        /// with the values it had before.
        /// </summary>
        public abstract ChronologyColumnId InsertChronologyColumnRedo(ChronologyColumnId id, ChronologyId chronologyId,
            long positionIndex, IChronologyColumnDataInfo chronologyColumnData);

        public abstract bool DeleteChronologyColumn(ChronologyColumnId id);

        public abstract void UpdateChronologyColumn(ChronologyColumnId id,
            IChronologyColumnDataInfo chronologyColumnData);

        /// <summary>
        /// Swapping the same two keys twice returns both columns to their starting positions, and
        /// the swap command's undo depends on this.
        /// </summary>
        public abstract void SwapPositionChronologyColumn(ChronologyColumnId id1, ChronologyColumnId id2);

        public abstract void SelectChronologyColumns(ChronologyColumnTableProvider tableProvider);

        public abstract ChronologyId FetchChronologyColumnChronologyId(ChronologyColumnId id);
        /// <summary>
        /// The position index and column data come back as nullable values, so callers must handle
        /// a null result.
        /// </summary>
        public abstract long? FetchChronologyColumnPositionIndex(ChronologyColumnId id);

        public abstract ChronologyColumnData? FetchChronologyColumnData(ChronologyColumnId id);

        public abstract bool ExistsChronologyColumnByChronologyId(ChronologyId chronologyId);

        public abstract bool ExistsChronologyColumnWithSelectionId(SelectionId selectionId);

        public abstract IEnumerable<ChronologyColumnId> SelectChronologyColumnIdsByChronologyId(
            ChronologyId chronologyId);

        public abstract IEnumerable<ChronologyColumnOutline> SelectChronologyColumnOutlineByChronologyId(
            ChronologyId chronologyId);

        public abstract IEnumerable<ChronologyColumnId> SelectChronologyColumnIdsWithSelectionId(
            SelectionId selectionId);

        /// <summary>
        /// Version is a fixed string on the type, separate from GetConfigVersion, which each
        /// subclass supplies.
        /// </summary>
        public static string Version => "1.0";

        /// <summary>
        /// With the null-conditional invoke, the argument object is built only when there is at
        /// least one subscriber. So a null record throws ArgumentNullException from the argument
        /// constructor only if someone is listening, and with no subscribers the call does nothing.
        /// </summary>
        public void OnEventInserted(EventRecord rec) {
            EventInserted?.Invoke(this, new EventInsertedEventArgs(rec));
        }

        public void OnEventDeleted(EventId id) {
            EventDeleted?.Invoke(this, new EventDeletedEventArgs(id));
        }

        public void OnEventUpdated(EventRecord rec) {
            EventUpdated?.Invoke(this, new EventUpdatedEventArgs(rec));
        }

        public void OnEventGuidInserted(EventGuidRecord rec) {
            EventGuidInserted?.Invoke(this, new EventGuidInsertedEventArgs(rec));
        }

        public void OnEventGuidDeleted(EventGuidId id) {
            EventGuidDeleted?.Invoke(this, new EventGuidDeletedEventArgs(id));
        }

        public void OnEventTagInserted(EventTagRecord rec) {
            EventTagInserted?.Invoke(this, new EventTagInsertedEventArgs(rec));
        }

        public void OnEventTagDeleted(EventTagId id) {
            EventTagDeleted?.Invoke(this, new EventTagDeletedEventArgs(id));
        }

        public void OnSelectionInserted(SelectionRecord rec) {
            SelectionInserted?.Invoke(this, new SelectionInsertedArgs(rec));
        }

        public void OnSelectionDeleted(SelectionId id) {
            SelectionDeleted?.Invoke(this, new SelectionDeletedArgs(id));
        }

        public void OnSelectionUpdated(SelectionRecord rec) {
            SelectionUpdated?.Invoke(this, new SelectionUpdatedArgs(rec));
        }

        public void OnSelectionEntryInserted(SelectionEntryRecord rec) {
            SelectionEntryInserted?.Invoke(this, new SelectionEntryInsertedArgs(rec));
        }

        /// <summary>
        /// Raises SelectionEntryDeleted and passes the whole entry record, while the other delete
        /// notifications in this class pass only a key.
        /// </summary>
        public void OnSelectionDeletedDeleted(SelectionEntryRecord rec) {
            SelectionEntryDeleted?.Invoke(this, new SelectionEntryDeletedArgs(rec));
        }

        public void OnChronologyInserted(ChronologyRecord rec) {
            ChronologyInserted?.Invoke(this, new ChronologyInsertedArgs(rec));
        }

        public void OnChronologyDeleted(ChronologyId id) {
            ChronologyDeleted?.Invoke(this, new ChronologyDeletedArgs(id));
        }

        public void OnChronologyUpdated(ChronologyRecord rec) {
            ChronologyUpdated?.Invoke(this, new ChronologyUpdatedArgs(rec));
        }

        /// <summary>
        /// A null key is ignored here, so no event is raised and no exception is thrown. The other
        /// column notifications pass a null key to argument constructors that throw.
        /// </summary>
        public void OnChronologyColumnInserted(ChronologyColumnId id) {
            if (id == null) {
                return;
            }
            ChronologyColumnInserted?.Invoke(this, new ChronologyColumnInsertedArgs(id));
        }

        public void OnChronologyColumnDeleted(ChronologyColumnId id) {
            ChronologyColumnDeleted?.Invoke(this, new ChronologyColumnDeletedArgs(id));
        }

        public void OnChronologyColumnUpdated(ChronologyColumnId id) {
            ChronologyColumnUpdated?.Invoke(this, new ChronologyColumnUpdatedArgs(id));
        }

        /// <summary>
        /// Both keys are checked before the invoke, so a null key throws even when no handler is
        /// attached. The other On methods throw only through their argument constructors, which run
        /// only when there is a subscriber.
        /// </summary>
        public void OnChronologyColumnPositionSwapped(ChronologyColumnId id1, ChronologyColumnId id2) {
            if (id1 == null) {
                throw new ArgumentNullException(nameof(id1));
            }
            if (id2 == null) {
                throw new ArgumentNullException(nameof(id2));
            }
            ChronologyColumnPositionSwapped?.Invoke(this, new ChronologyColumnPositionSwappedArgs(id1, id2));
        }

        /// <summary>
        /// Each event below is raised by exactly one On method, and handlers receive the access
        /// object as sender.
        /// </summary>
        public event EventHandler<EventInsertedEventArgs> EventInserted;
        public event EventHandler<EventDeletedEventArgs> EventDeleted;
        public event EventHandler<EventUpdatedEventArgs> EventUpdated;
        public event EventHandler<EventGuidInsertedEventArgs> EventGuidInserted;
        public event EventHandler<EventGuidDeletedEventArgs> EventGuidDeleted;
        public event EventHandler<EventTagInsertedEventArgs> EventTagInserted;
        public event EventHandler<EventTagDeletedEventArgs> EventTagDeleted;
        public event EventHandler<SelectionInsertedArgs> SelectionInserted;
        public event EventHandler<SelectionDeletedArgs> SelectionDeleted;
        public event EventHandler<SelectionUpdatedArgs> SelectionUpdated;
        public event EventHandler<SelectionEntryInsertedArgs> SelectionEntryInserted;
        public event EventHandler<SelectionEntryDeletedArgs> SelectionEntryDeleted;
        public event EventHandler<ChronologyInsertedArgs> ChronologyInserted;
        public event EventHandler<ChronologyDeletedArgs> ChronologyDeleted;
        public event EventHandler<ChronologyUpdatedArgs> ChronologyUpdated;
        public event EventHandler<ChronologyColumnInsertedArgs> ChronologyColumnInserted;
        public event EventHandler<ChronologyColumnDeletedArgs> ChronologyColumnDeleted;
        public event EventHandler<ChronologyColumnUpdatedArgs> ChronologyColumnUpdated;
        public event EventHandler<ChronologyColumnPositionSwappedArgs> ChronologyColumnPositionSwapped;

    }

}
