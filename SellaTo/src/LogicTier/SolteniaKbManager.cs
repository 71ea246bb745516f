/*
 * Fronts a SQLite knowledgebase of events with their guids and tags, selections and their entries,
 * chronologies and chronology columns, and holds one in-memory table cache for each kind of
 * record. Every change is built as a command by the knowledgebase access object and applied
 * through a command manager, which also offers undo, redo and labelled command sequences. The
 * knowledgebase's change events mark the matching cache invalid. Event, guid, tag, selection and
 * entry changes are then re-raised to this class's own subscribers, while chronology and column
 * changes are instead remembered by id. When the command manager reports a finished sequence,
 * Update refills the invalidated caches and ProcessedCmdSequence passes on the last chronology and
 * column touched. Queries mostly read the caches and the Fetch methods read the knowledgebase
 * directly, while duplicate-event merging and HTML or PDF output models are built on both.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SellaTo.LogicTier;
using SellaTo.DataTier.SQLite;
using SellaTo.DataTier.SQLite.Cmds;
using SellaTo.DataTier;
using SellaTo.Info.Compositions;
using SellaTo.Output;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.Output.Html;
using SellaTo.Output.Pdf;
using SellaTo.Utils;
using SellaTo.Utils.Formatters;
using System.IO;

namespace SellaTo.LogicTier
{
	/// <summary>
	/// Owns the knowledgebase access object, its seven table caches and the command manager. Data
	/// changes made through this class are passed through ApplyCmd to that manager, which also
	/// exposes the Undo, Redo and sequence members forwarded further below.
	/// </summary>
	public class SolteniaKbManager : ISolteniaKbInfo
	{
		#region Logic Attributes
		/// <summary>
		/// Applies the commands built by the knowledgebase and groups them into sequences. Its
		/// ProcessingCmdSequence and ProcessedCmdSequence events are what reset the remembered
		/// chronology ids and trigger the cache refill in Update.
		/// </summary>
		private readonly SolteniaKbCmdManager solteniaKbCmdManager;

		/// <summary>
		/// Set by chronology and column insert, update and swap handlers during a sequence, set to
		/// null at its start, and cleared when the remembered item is deleted. ProcessedCmdSequence
		/// subscribers receive both values, and either may be null.
		/// </summary>
		private ChronologyId lastUsedChronologyId;
		private ChronologyColumnId lastUsedChronologyColumnId;

		/// <summary>
		/// ProcessingCmdSequence is raised before a sequence's commands run. ProcessedCmdSequence
		/// is raised after the caches have been refilled and carries the two remembered ids.
		/// </summary>
		public event EventHandler ProcessingCmdSequence;
		public event EventHandler<ProcessedCmdSequenceArgs> ProcessedCmdSequence;
		#endregion

		#region Construction
		/// <summary>
		/// The access object must exist before the providers, because each provider is built over
		/// it. Subscribing to its change events here ties every later change, including those made
		/// by undo and redo, to cache invalidation.
		/// </summary>
		public SolteniaKbManager(string filename)
		{
			KbFilename = filename;

			// Each table provider below wraps this same access object, so the caches and the
			// commands read and write one knowledgebase file.
			solteniaKb = new SQLiteSolteniaKb(KbFilename);

			solteniaKb.EventInserted += solteniaKb_EventInserted;
			solteniaKb.EventDeleted += solteniaKb_EventDeleted;
			solteniaKb.EventUpdated += solteniaKb_EventUpdated;

			solteniaKb.EventGuidInserted += solteniaKb_EventGuidInserted;
			solteniaKb.EventGuidDeleted += solteniaKb_EventGuidDeleted;

			solteniaKb.EventTagInserted += solteniaKb_EventTagInserted;
			solteniaKb.EventTagDeleted += solteniaKb_EventTagDeleted;

			solteniaKb.SelectionInserted += solteniaKb_SelectionInserted;
			solteniaKb.SelectionDeleted += solteniaKb_SelectionDeleted;
			solteniaKb.SelectionUpdated += solteniaKb_SelectionUpdated;

			solteniaKb.SelectionEntryInserted += solteniaKb_SelectionEntryInserted;
			solteniaKb.SelectionEntryDeleted += solteniaKb_SelectionEntryDeleted;

			solteniaKb.ChronologyInserted += solteniaKb_ChronologyInserted;
			solteniaKb.ChronologyDeleted += solteniaKb_ChronologyDeleted;
			solteniaKb.ChronologyUpdated += solteniaKb_ChronologyUpdated;
			solteniaKb.ChronologyColumnInserted += solteniaKb_ChronologyColumnInserted;
			solteniaKb.ChronologyColumnDeleted += solteniaKb_ChronologyColumnDeleted;
			solteniaKb.ChronologyColumnUpdated += solteniaKb_ChronologyColumnUpdated;
			solteniaKb.ChronologyColumnPositionSwapped += solteniaKb_ChronologyColumnPositionSwapped;

			events = new EventTableProvider(solteniaKb);
			eventGuids = new EventGuidTableProvider(solteniaKb);
			eventTags = new EventTagTableProvider(solteniaKb);
			selections = new SelectionTableProvider(solteniaKb);
			selectionEntries = new SelectionEntryTableProvider(solteniaKb);
			chronologies = new ChronologyTableProvider(solteniaKb);
			chronologyColumns = new ChronologyColumnTableProvider(solteniaKb);

			// The command manager is independent of the knowledgebase object. Cache refresh is
			// coupled to it only through the sequence handlers subscribed next.
			solteniaKbCmdManager = new SolteniaKbCmdManager();

			solteniaKbCmdManager.ProcessingCmdSequence += solteniaKbCmdManager_ProcessingCmdSequence;
			solteniaKbCmdManager.ProcessedCmdSequence	+= solteniaKbCmdManager_ProcessedCmdSequence;

			solteniaKbCmdManager.ApplyingCmd		+= solteniaKbCmdManager_ApplyingCmd;
			solteniaKbCmdManager.AppliedCmd		+= solteniaKbCmdManager_AppliedCmd;
			solteniaKbCmdManager.UndoingCmd		+= solteniaKbCmdManager_UndoingCmd;
			solteniaKbCmdManager.UndoneCmd			+= solteniaKbCmdManager_UndoneCmd;
			solteniaKbCmdManager.RedoingCmd		+= solteniaKbCmdManager_RedoingCmd;
			solteniaKbCmdManager.RedoneCmd			+= solteniaKbCmdManager_RedoneCmd;

			PrimaryEventView = EventView.AllEvents;
		}

		public EventView PrimaryEventView { get; set; }
		#endregion

		#region Events Handling
		/// <summary>
		/// Marks the event cache for refilling by the next Update rather than refilling at once, so
		/// a sequence that inserts many events refills the cache a single time. The inserted record
		/// is then forwarded unchanged to this class's EventInserted subscribers.
		/// </summary>
		private void solteniaKb_EventInserted(object sender, EventInsertedEventArgs e)
		{
			events.Invalidate();

			OnEventInserted(e.Record);
		}

		/// <summary>
		/// Like the insert handler: invalidates the event cache, then forwards only the deleted id,
		/// since the record no longer exists to pass on.
		/// </summary>
		private void solteniaKb_EventDeleted(object sender, EventDeletedEventArgs e)
		{
			events.Invalidate();

			OnEventDeleted(e.ID);
		}

		private void solteniaKb_EventUpdated(object sender, EventUpdatedEventArgs e)
		{
			events.Invalidate();

			OnEventUpdated(e.Record);
		}

		/// <summary>
		/// Guid changes invalidate only the guid cache. The event cache is left as it is, so an
		/// event's own rows are not refilled because of them.
		/// </summary>
		private void solteniaKb_EventGuidInserted(object sender, EventGuidInsertedEventArgs e)
		{
			eventGuids.Invalidate();

			OnEventGuidInserted(e.Record);
		}

		private void solteniaKb_EventGuidDeleted(object sender, EventGuidDeletedEventArgs e)
		{
			eventGuids.Invalidate();

			OnEventGuidDeleted(e.ID);
		}

		/// <summary>
		/// Tag changes invalidate only the tag cache and are forwarded to EventTagInserted or
		/// EventTagDeleted subscribers.
		/// </summary>
		private void solteniaKb_EventTagInserted(object sender, EventTagInsertedEventArgs e)
		{
			eventTags.Invalidate();

			OnEventTagInserted(e.Record);
		}

		private void solteniaKb_EventTagDeleted(object sender, EventTagDeletedEventArgs e)
		{
			eventTags.Invalidate();

			OnEventTagDeleted(e.ID);
		}

		/// <summary>
		/// Selection changes invalidate the selection cache, which serves SelectionRecords,
		/// Selections and the label lookups.
		/// </summary>
		private void solteniaKb_SelectionInserted(object sender, SelectionInsertedArgs e)
		{
			selections.Invalidate();

			OnSelectionInserted(e.Record);
		}

		private void solteniaKb_SelectionDeleted(object sender, SelectionDeletedArgs e)
		{
			selections.Invalidate();

			OnSelectionDeleted(e.ID);
		}

		private void solteniaKb_SelectionUpdated(object sender, SelectionUpdatedArgs e)
		{
			selections.Invalidate();

			OnSelectionUpdated(e.Record);
		}

		/// <summary>
		/// Both the entry cache and the selection cache are invalidated here, so the next Update
		/// refills the selections as well as the entries whenever an entry is added or removed.
		/// </summary>
		private void solteniaKb_SelectionEntryInserted(object sender, SelectionEntryInsertedArgs e)
		{
			selectionEntries.Invalidate();
			selections.Invalidate();

			OnSelectionEntryInserted(e.Record);
		}

		/// <summary>
		/// Mirrors the insert handler. The deleted entry's full record is forwarded rather than
		/// just its id.
		/// </summary>
		private void solteniaKb_SelectionEntryDeleted(object sender, SelectionEntryDeletedArgs e)
		{
			selectionEntries.Invalidate();
			selections.Invalidate();

			OnSelectionEntryDeleted(e.Record);
		}

		/// <summary>
		/// Chronology changes are not re-raised as their own events. The id is kept, and it reaches
		/// subscribers only through ProcessedCmdSequence at the end of the sequence.
		/// </summary>
		private void solteniaKb_ChronologyInserted(object sender, ChronologyInsertedArgs e)
		{
			chronologies.Invalidate();

			lastUsedChronologyId = e.ID;
		}

		private void solteniaKb_ChronologyDeleted(object sender, ChronologyDeletedArgs e)
		{
			chronologies.Invalidate();

			// Clears the remembered id only when the deleted chronology is the remembered one. A
			// sequence that inserts chronology 5 and then deletes chronology 3 still reports 5,
			// while deleting 5 itself reports null.
			if (lastUsedChronologyId != null && lastUsedChronologyId == e.ID)
			{
				lastUsedChronologyId = null;
			}
		}

		/// <summary>
		/// An update counts as use as well, so the last chronology inserted or updated in a
		/// sequence is the one reported.
		/// </summary>
		private void solteniaKb_ChronologyUpdated(object sender, ChronologyUpdatedArgs e)
		{
			chronologies.Invalidate();

			lastUsedChronologyId = e.ID;
		}

		/// <summary>
		/// Column inserts and updates are remembered the same way as chronologies, through their
		/// own field.
		/// </summary>
		private void solteniaKb_ChronologyColumnInserted(object sender, ChronologyColumnInsertedArgs e)
		{
			chronologyColumns.Invalidate();

			lastUsedChronologyColumnId = e.ID;
		}

		private void solteniaKb_ChronologyColumnDeleted(object sender, ChronologyColumnDeletedArgs e)
		{
			chronologyColumns.Invalidate();

			// Same rule as for chronologies: only the deletion of the remembered column clears it.
			if (lastUsedChronologyColumnId != null && lastUsedChronologyColumnId == e.ID)
			{
				lastUsedChronologyColumnId = null;
			}
		}

		private void solteniaKb_ChronologyColumnUpdated(object sender, ChronologyColumnUpdatedArgs e)
		{
			chronologyColumns.Invalidate();

			lastUsedChronologyColumnId = e.ID;
		}

		/// <summary>
		/// A swap changes two columns, but only the first key of the pair is remembered as the last
		/// used column.
		/// </summary>
		private void solteniaKb_ChronologyColumnPositionSwapped(object sender, ChronologyColumnPositionSwappedArgs e)
		{
			chronologyColumns.Invalidate();

			lastUsedChronologyColumnId = e.PrimaryKey1;
		}
		#endregion

		#region SolteniaKbCmdController Events Handling
		/// <summary>
		/// Subscribers are notified first, then both remembered ids are reset to null. The ids
		/// later reported therefore come only from changes made within this sequence.
		/// </summary>
		private void solteniaKbCmdManager_ProcessingCmdSequence(object sender, EventArgs e)
		{
			OnProcessingCmdSequence();

			lastUsedChronologyId = null;
			lastUsedChronologyColumnId = null;
		}

		/// <summary>
		/// Update runs before the ProcessedCmdSequence event so that subscribers read refilled
		/// caches. If Update throws, the exception leaves this handler and ProcessedCmdSequence is
		/// not raised for that sequence.
		/// </summary>
		private void solteniaKbCmdManager_ProcessedCmdSequence(object sender, EventArgs e)
		{
			Update();

			OnProcessedCmdSequence(lastUsedChronologyId, lastUsedChronologyColumnId);
		}

		private void solteniaKbCmdManager_ApplyingCmd(object sender, SolteniaKbCmdEventArgs e)
		{
		}

		private void solteniaKbCmdManager_AppliedCmd(object sender, SolteniaKbCmdEventArgs e) { }

		private void solteniaKbCmdManager_UndoingCmd(object sender, SolteniaKbCmdEventArgs e) { }

		private void solteniaKbCmdManager_UndoneCmd(object sender, SolteniaKbCmdEventArgs e) { }

		private void solteniaKbCmdManager_RedoingCmd(object sender, SolteniaKbCmdEventArgs e) { }

		private void solteniaKbCmdManager_RedoneCmd(object sender, SolteniaKbCmdEventArgs e) { }
		#endregion

		#region SolteniaKb Access
		/// <summary>
		/// Declared as the general access type but always assigned the SQLite implementation by the
		/// constructor. Every command and every direct Fetch goes through it.
		/// </summary>
		private SolteniaKbAccess solteniaKb { get; set; }

		/// <summary>
		/// Static, so the version text of the access layer can be read without opening a
		/// knowledgebase. GetKbVersion instead reads the version stored in the open file.
		/// </summary>
		public static string Version { get { return SolteniaKbAccess.Version; } }

		/// <summary>
		/// Set once by the constructor. New checks this path for an existing file, and the output
		/// models receive it.
		/// </summary>
		public string KbFilename { get; private set; }
		#endregion

		#region Events Access
		private EventTableProvider events { get; }

		/// <summary>
		/// Yields records lazily from the cached table, converting each row as it is reached. The
		/// results reflect the last Fill, not writes made since, and each enumeration converts the
		/// rows again.
		/// </summary>
		public IEnumerable<EventRecord> Events { get { foreach (DataRow row in events.Table.Rows) yield return EventTableProvider.RowToEvent(row); } }

		public IEnumerable<Language> EventLanguages
		{
			get
			{
				// Collapses the events' languages to one Language per IETF tag, keeping the first
				// event's instance for each tag. Events in en, fr and en give two entries.
				var distinctLangList = (from evt in Events
										select evt.Data.Language
										into lang
										group lang by lang.IetfLanguageTag
										into grp
										select grp.First());
				// The result is sorted by display name and evaluated lazily, so each enumeration
				// walks all events again.
				var sortedDistinctLangList = from lang in distinctLangList
											 orderby lang.DisplayName
											 select lang;
				return sortedDistinctLangList;
			}
		}

		/// <summary>
		/// Counts cached rows, which can lag behind FetchEventCount until the next Update refills
		/// an invalidated cache.
		/// </summary>
		public long GetEventCount()
		{
			return events.Table.Rows.Count;
		}

		/// <param name="eventId"> Argument must not be null. </param>
		public EventRecord GetEvent(EventId eventId)
		{
			if (eventId == null)
				throw new ArgumentNullException(nameof(eventId));

			return events.EventById(eventId);
		}
		#endregion

		#region Event Guids Access

		private EventGuidTableProvider eventGuids { get; }

		/// <summary>
		/// Converts cached guid rows on each enumeration, in the same way as Events.
		/// </summary>
		public IEnumerable<EventGuidRecord> EventGuidRecords { get { foreach (DataRow row in eventGuids.Table.Rows) yield return EventGuidTableProvider.RowToEventGuidRecord(row); } }
		#endregion

		#region Event Tags Access
		private EventTagTableProvider eventTags { get; }

		/// <summary>
		/// Unlike the guid and event properties, tags come from a provider method rather than from
		/// converting rows here.
		/// </summary>
		public IEnumerable<EventTagRecord> EventTagRecords { get { return eventTags.GetAllCachedEventTagRecords(); } }
		#endregion

		#region Selections Access
		private SelectionTableProvider selections { get; }

		public IEnumerable<SelectionRecord> SelectionRecords { get { return selections.SelectionRecords; } }

		public IEnumerable<Selection> Selections { get { return selections.Selections; } }

		/// <param name="selectionId"> Argument must not be null. </param>
		public SelectionRecord TryGetSelectionRecordById(SelectionId selectionId)
		{
			if (selectionId == null)
				throw new ArgumentNullException(nameof(selectionId));

			return selections.TryGetSelectionRecordById(selectionId);
		}

		/// <param name="selectionId"> Argument must not be null. </param>
		public IEnumerable<EventRecord> EventsInSelection(SelectionId selectionId)
		{
			if (selectionId == null)
				throw new ArgumentNullException(nameof(selectionId));

			// For each entry of the selection, this finds its event with First over a fresh walk
			// of Events. That costs entries times events row conversions, and an entry whose event
			// is missing from the cache makes First throw InvalidOperationException. The null
			// check runs at call time, but the query itself runs only when the result is
			// enumerated.
			var events = (from selectionEntry in SelectionEntryViewsBySelectionId(selectionId)
						  select this.Events.First(evt => evt.Key == selectionEntry.Data.EventId));

			return events;
		}

		/// <param name="eventId"> Argument must not be null. </param>
		public IEnumerable<Selection> SelectionsContainingEventId(EventId eventId)
		{
			if (eventId == null)
				throw new ArgumentNullException(nameof(eventId));

			// Keeps every selection that has at least one entry for the event. The group on Id
			// then keeps only the first of any selections that share an id, and the entry query is
			// walked again for each selection tested.
			var distinctSelectionList = (from selection in Selections
										 where (from selectionEntry in SelectionEntryViewsByEventId(eventId)
												where selectionEntry.Data.SelectionId == selection.Id
												select selectionEntry).Any()
										 group selection by selection.Id into grp
										 select grp.First());

			return distinctSelectionList;
		}

		/// <param name="eventIds"> Argument must not be null. </param>
		public IEnumerable<Selection> SelectionsNotContainingAllEventIds(IEnumerable<EventId> eventIds)
		{
			if (eventIds == null)
				throw new ArgumentNullException(nameof(eventIds));

			// Keeps the selections that lack at least one of the given events. With ids {1, 2}, a
			// selection holding only event 1 is kept and one holding both is dropped. An empty
			// eventIds makes All true for every selection, so nothing is returned. eventIds is
			// enumerated once per selection, and the result is ordered by label.
			var distinctSelectionList = (from selection in Selections
										 where !eventIds.All(eventId => (from entry in SelectionEntryViews
																		 where selection.Id == entry.Data.SelectionId && entry.Data.EventId == eventId
																		 select entry).Any())
										 group selection by selection.Id into grp
										 select grp.First()).OrderBy(selection => selection.Label);

			return distinctSelectionList;
		}
		#endregion

		#region Selection Entries Access
		private SelectionEntryTableProvider selectionEntries { get; }

		/// <summary>
		/// The base sequence for all entry queries below. It is re-read from the cached table on
		/// every enumeration.
		/// </summary>
		public IEnumerable<SelectionEntryViewRecord> SelectionEntryViews { get { foreach (DataRow row in selectionEntries.Table.Rows) yield return SelectionEntryTableProvider.RowToSelectionEntryView(row); } }

		/// <param name="selectionId"> Argument must not be null. </param>
		public IEnumerable<SelectionEntryViewRecord> SelectionEntryViewsBySelectionId(SelectionId selectionId)
		{
			if (selectionId == null)
				throw new ArgumentNullException(nameof(selectionId));

			// The filters are deferred. They run against whatever the entry cache holds when the
			// result is enumerated, not when this method is called.
			return SelectionEntryViews.Where(entry => entry.Data.SelectionId == selectionId);
		}

		/// <param name="eventId"> Argument must not be null. </param>
		public IEnumerable<SelectionEntryViewRecord> SelectionEntryViewsByEventId(EventId eventId)
		{
			if (eventId == null)
				throw new ArgumentNullException(nameof(eventId));

			return SelectionEntryViews.Where(entry => entry.Data.EventId == eventId);
		}

		/// <param name="eventId"> Argument must not be null. </param>
		public bool SelectionEntryAnyByEventId(EventId eventId)
		{
			if (eventId == null)
				throw new ArgumentNullException(nameof(eventId));

			// Stops at the first matching entry instead of materialising the filtered sequence.
			return SelectionEntryViews.Any(entry => entry.Data.EventId == eventId);
		}
		#endregion

		#region Chronologies Access
		private ChronologyTableProvider chronologies { get; }

		/// <summary>
		/// DefaultView is one shared object per table, so a Sort or RowFilter set by one caller
		/// applies to every other user of this property.
		/// </summary>
		public DataView AllChronologiesView { get { return chronologies.Table.DefaultView; } }
		#endregion

		#region Chronology Columns Access
		private ChronologyColumnTableProvider chronologyColumns { get; }

		public DataView AllChronologyColumnsView
		{ get { return chronologyColumns.Table.DefaultView; } }
		#endregion

		#region KB Access
		public string GetKbVersion()
		{
			// Reads the version stored in the knowledgebase itself, not the cached tables and not
			// the static Version of the access layer.
			return solteniaKb.GetConfigVersion();
		}

		public Language GetKbLanguage()
		{
			return solteniaKb.GetConfigLanguage();
		}

		/// <summary>
		/// The language is written straight through the access object and does not go through
		/// ApplyCmd or the command manager, and no cache is invalidated here.
		/// </summary>
		public void UpdateKbLanguage(Language language)
		{
			solteniaKb.UpdateConfigLanguage(language);
		}
        #endregion

        #region Kb Management
        /// <summary>
        /// Returns false and touches nothing when the file exists and overwrite is false. Otherwise
        /// the knowledgebase is created through the access object. This method does not itself
        /// clear or invalidate any cache.
        /// </summary>
        public bool New(Language defaultLanguage, bool overwrite)
        {
            if (!overwrite && File.Exists(KbFilename))
                return false;

            solteniaKb.New(defaultLanguage);
            return true;
        }

        /// <summary>
        /// Empties every cache. Update's failure path is its only caller in this class.
        /// </summary>
        private void ClearInternalTables()
        {
            events.Clear();
            eventGuids.Clear();
            eventTags.Clear();
            selections.Clear();
            selectionEntries.Clear();
            chronologies.Clear();
            chronologyColumns.Clear();
        }

        /// <summary>
        /// Refills only the caches that were invalidated since the last successful fill. KbUpdating
        /// is raised before the refill, and KbUpdated is raised afterwards from the finally block,
        /// even when a fill failed and the caches were cleared.
        /// </summary>
        public void Update()
        {
            OnKbUpdating();

            try
            {
                // Refilling events also refills the selection entries, whether or not the entry
                // cache was itself invalidated.
                if (events.IsInvalidated)
                {
                    events.Fill();
                    selectionEntries.Fill();
                }

                // The remaining caches are checked one at a time. A failure in any fill skips the
                // fills after it and goes to the catch block below.
                if (eventTags.IsInvalidated)
                {
                    eventTags.Fill();
                }

                if (eventGuids.IsInvalidated)
                {
                    eventGuids.Fill();
                }

                if (selections.IsInvalidated)
                {
                    selections.Fill();
                }

                if (selectionEntries.IsInvalidated)
                {
                    selectionEntries.Fill();
                }

                if (chronologies.IsInvalidated)
                {
                    chronologies.Fill();
                }

                if (chronologyColumns.IsInvalidated)
                {
                    chronologyColumns.Fill();
                }
            }
            catch (Exception e)
            {
                // When any fill fails, every cache is emptied so that no table is left mixing old
                // and new rows. The error is rethrown as SolteniaKbException, carrying only the
                // message.
                ClearInternalTables();

                throw new SolteniaKbException(e.Message);
            }
            finally
            {
                // Raised after a failure as well, so KbUpdated subscribers must cope with empty
                // caches and an exception that is still propagating.
                OnKbUpdated();
            }
        }

        /// <summary>
        /// Undo state, label and the actions below are forwarded from the command manager.
        /// </summary>
        public bool CanUndo { get { return solteniaKbCmdManager.CanUndo; } }
        public string UndoLabel { get { return solteniaKbCmdManager.UndoLabel; } }

        /// <summary>
        /// Guarded by CanUndo, so calling Undo with nothing to undo does nothing. Undone changes
        /// still reach the caches through the knowledgebase change events.
        /// </summary>
        public void Undo()
        {
            if (solteniaKbCmdManager.CanUndo)
            {
                solteniaKbCmdManager.Undo();
            }
        }

        public bool CanRedo { get { return solteniaKbCmdManager.CanRedo; } }
        public string RedoLabel { get { return solteniaKbCmdManager.RedoLabel; } }

        /// <summary>
        /// Same guard as Undo: calling Redo with nothing to redo does nothing.
        /// </summary>
        public void Redo()
        {
            if (solteniaKbCmdManager.CanRedo)
            {
                solteniaKbCmdManager.Redo();
            }
        }

        public bool InCmdSequence { get { return solteniaKbCmdManager.InCmdSequence; } }
        public string CmdSequenceLabel { get { return solteniaKbCmdManager.CmdSequenceLabel; } }
        /// <summary>
        /// Each BeginCmdSequence must be paired with EndCmdSequence. InsertEvents shows the
        /// pattern, ending the sequence in a finally block so that an exception does not leave it
        /// open.
        /// </summary>
        public void BeginCmdSequence(string label = "")
        {
            solteniaKbCmdManager.BeginCmdSequence(label);
        }
        public void EndCmdSequence()
        {
            solteniaKbCmdManager.EndCmdSequence();
        }

        /// <param name="cmd"> Argument must not be null. </param>
        private bool ApplyCmd(SolteniaKbCmd cmd)
        {
            if (cmd == null)
                throw new ArgumentNullException(nameof(cmd));

            return solteniaKbCmdManager.Apply(cmd);
        }
        #endregion

        #region Event Management
        /// <param name="eventData"> Argument must not be null. </param>
        public EventId InsertEvent(EventData eventData)
        {
            if (eventData == null)
                throw new ArgumentNullException(nameof(eventData));

            // The access object builds the command, and the new id is read from the command only
            // after ApplyCmd has applied it.
            var cmd = solteniaKb.CreateEventInsertCmd(eventData);

            ApplyCmd(cmd);

            return cmd.EventId;
        }

        /// <summary>
        /// Copies the input to a list first, so the source is enumerated once before any insert
        /// runs. All inserts share one sequence labelled "insert events". A null input makes ToList
        /// throw ArgumentNullException before the try. The count covers each event processed, and
        /// if one insert throws, the sequence is still ended and no count is returned.
        /// </summary>
        public Int32 InsertEvents(IEnumerable<EventDeepData> events)
        {
		    BeginCmdSequence("insert events");

		    try
			{
				int count = 0;

				// Because evt is typed EventDeepData, this call resolves to the private overload
				// below, which also adds guids and tags.
				foreach (var evt in events.ToList())
				{
					InsertEvent(evt);

					++count;
				}

				return count;
			}
			finally
			{
				EndCmdSequence();
			}
        }

        /// <param name="evtDeepData"> Argument must not be null. </param>
        private EventId InsertEvent(EventDeepData evtDeepData)
        {
            if (evtDeepData == null)
                throw new ArgumentNullException(nameof(evtDeepData));

            // Only the five core fields are copied into EventData. Guids and tags are kept in
            // separate tables and are added after the event exists.
            var cmd = solteniaKb.CreateEventInsertCmd(new EventData(evtDeepData.Language, evtDeepData.EventLabel, evtDeepData.Description, evtDeepData.Note, evtDeepData.Date));

            ApplyCmd(cmd);

            // Guids and tags need the new event's id, so they are skipped when the command did not
            // yield one.
            if (cmd.EventId != null)
            {
                foreach (var guid in evtDeepData.Guids)
                {
                    InsertEventGuid(new EventGuidData(cmd.EventId, guid));
                }

                foreach (var tag in evtDeepData.Tags)
                {
                    InsertEventTag(new EventTagData(cmd.EventId, tag));
                }
            }

            return cmd.EventId;
        }

        /// <param name="eventId"> Argument must not be null. </param>
        public void DeleteEvent(EventId eventId)
        {
            if (eventId == null)
                throw new ArgumentNullException(nameof(eventId));

            var cmd = solteniaKb.CreateEventDeleteCmd(eventId);

            ApplyCmd(cmd);
        }

        /// <param name="rec"> Argument must not be null. </param>
        public void UpdateEvent(EventRecord rec)
        {
            if (rec == null)
                throw new ArgumentNullException(nameof(rec));

            var cmd = solteniaKb.CreateEventUpdateCmd(rec);

            ApplyCmd(cmd);
        }

        /// <param name="eventId"> Argument must not be null. </param>
        public EventData FetchEvent(EventId eventId)
        {
            // Reads the knowledgebase directly rather than the cache, so the result reflects
            // commands applied since the last Update. MergeEvents relies on this.
            return solteniaKb.FetchEvent(eventId);
        }

        /// <summary>
        /// Counts rows in the knowledgebase, unlike GetEventCount, which counts cached rows.
        /// </summary>
        public long FetchEventCount()
        {
            return solteniaKb.FetchEventCount();
        }
        #endregion

        #region Event Guid Management
        /// <param name="data"> Argument must not be null. </param>
        public EventGuidId InsertEventGuid(EventGuidData data)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            var cmd = solteniaKb.CreateEventGuidInsertCmd(data);

            ApplyCmd(cmd);

            return cmd.EventGuidId;
        }

        public void DeleteEventGuid(EventGuidId eventGuidId)
        {
            var cmd = solteniaKb.CreateEventGuidDeleteCmd(eventGuidId);

            ApplyCmd(cmd);
        }

        public Guid? GetEventGuidGuidById(EventGuidId eventGuidId)
        {
            // Reads the guid cache. The nullable result lets MergeEvents skip moving a guid that
            // cannot be found.
            return eventGuids.GetEventGuidGuidById(eventGuidId);
        }

        /// <param name="eventId"> Argument must not be null. </param>
        public IEnumerable<EventGuidId> GetEventGuidIdsByEventId(EventId eventId)
        {
            if (eventId == null)
                throw new ArgumentNullException(nameof(eventId));

            return eventGuids.GetEventGuidIdsByEventId(eventId);
        }

        /// <param name="eventId"> Argument must not be null. </param>
        public bool AnyCachedEventGuidByEventId(EventId eventId)
        {
            if (eventId == null)
                throw new ArgumentNullException(nameof(eventId));

            return eventGuids.AnyCachedEventGuidByEventId(eventId);
        }
        #endregion

        #region Event Tag Management
        /// <param name="data"> Argument must not be null. </param>
        public EventTagId InsertEventTag(EventTagData data)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            var cmd = solteniaKb.CreateEventTagInsertCmd(data);

            ApplyCmd(cmd);

            return cmd.EventTagId;
        }

        public void DeleteEventTag(EventTagId eventTagId)
        {
            var cmd = solteniaKb.CreateEventTagDeleteCmd(eventTagId);

            ApplyCmd(cmd);
        }

        public string GetEventTagTagLabelById(EventTagId eventTagId)
        {
            // Reads the tag cache. MergeEvents treats a null or empty label as nothing to copy.
            return eventTags.FetchEventTagTagLabelById(eventTagId);
        }

        /// <param name="eventId"> Argument must not be null. </param>
        public IEnumerable<EventTagId> GetEventTagIdsByEventId(EventId eventId)
        {
            if (eventId == null)
                throw new ArgumentNullException(nameof(eventId));

            return eventTags.FetchEventTagIdsByEventId(eventId);
        }

        /// <param name="eventId"> Argument must not be null. </param>
        public bool AnyCachedEventTagAnyByEventId(EventId eventId)
        {
            if (eventId == null)
                throw new ArgumentNullException(nameof(eventId));

            return eventTags.AnyCachedEventTagByEventId(eventId);
        }

        /// <param name="eventId"> Argument must not be null. </param>
        public IEnumerable<string> GetCachedDistinctEventTagsExceptInEventId(EventId eventId)
        {
            if (eventId == null)
                throw new ArgumentNullException(nameof(eventId));

            return eventTags.GetCachedDistinctEventTagsExceptInEventId(eventId);
        }
        #endregion

        #region Selection Management
        public SelectionId InsertSelection(SelectionCoreData data)
        {
            var cmd = solteniaKb.CreateSelectionInsertCmd(data);

            ApplyCmd(cmd);

            return cmd.SelectionId;
        }

        public void DeleteSelection(SelectionId id)
        {
            var cmd = solteniaKb.CreateSelectionDeleteCmd(id);

            ApplyCmd(cmd);
        }

        public void UpdateSelection(SelectionCoreRecord rec)
        {
            var cmd = solteniaKb.CreateSelectionUpdateCmd(rec);

            ApplyCmd(cmd);
        }

        public bool GetSelectionExists(SelectionId selectionId)
        {
            return solteniaKb.FetchSelectionExists(selectionId);
        }

        public SelectionData FetchSelection(SelectionId selectionId)
        {
            return solteniaKb.FetchSelectionData(selectionId);
        }

        /// <summary>
        /// These lookups run against the cached selection table, not the knowledgebase.
        /// </summary>
        public bool HasSelection() { return selections.HasSelection(); }

        /// <param name="label"> This function tolerates a null argument. </param>
        public SelectionId FindSelectionIdByLabel(string label)
        {
            // Null is passed straight to the provider, which is documented to tolerate it.
            return selections.FindSelectionIdByLabel(label);
        }

        /// <param name="selectionId"> Argument must not be null. </param>
        public string GetSelectionLabel(SelectionId selectionId)
        {
            if (selectionId == null)
                throw new ArgumentNullException(nameof(selectionId));

            return selections.LabelById(selectionId);
        }
        #endregion

        #region Selection Entry Management
        /// <param name="data"> Argument must not be null. </param>
        public SelectionEntryId InsertSelectionEntry(SelectionEntryData data)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            var cmd = solteniaKb.CreateSelectionEntryInsertCmd(data);

            ApplyCmd(cmd);

            return cmd.SelectionEntryId;
        }

        /// <summary>
        /// Looks up the entry id in the entry cache for the selection and event pair. It returns
        /// false without applying any command when no such entry is cached, and true after applying
        /// the delete otherwise.
        /// </summary>
        public bool DeleteSelectionEntry(SelectionId selectionId, EventId eventId)
        {
            var id = selectionEntries.GetSelectionEntryIdBySelectionIdAndEventId(selectionId, eventId);

            if (id == null)
                return false;

            DeleteSelectionEntry(id);

            return true;
        }

        public void DeleteSelectionEntry(SelectionEntryId id)
        {
            var cmd = solteniaKb.CreateSelectionEntryDeleteCmd(id);

            ApplyCmd(cmd);
        }

        /// <param name="eventId"> Argument must not be null. </param>
        public bool ExistsSelectionEntryByEventId(EventId eventId)
        {
            if (eventId == null)
                throw new ArgumentNullException(nameof(eventId));

            return selectionEntries.ExistsSelectionEntryByEventId(eventId);
        }

        public bool ExistsSelectionEntryBySelectionId(SelectionId selectionId)
        {
            return selectionEntries.ExistsSelectionEntryBySelectionId(selectionId);
        }

        /// <summary>
        /// Despite the name, this question is answered by the selection entry provider, not the
        /// column provider.
        /// </summary>
        public bool ExistsChronologyColumnWithSelectionId(SelectionId selectionId)
        {
            return selectionEntries.ExistsChronologyColumnWithSelectionId(selectionId);
        }

        public SelectionId GetSelectionEntrySelectionIdById(SelectionEntryId id)
        {
            return selectionEntries.GetSelectionEntrySelectionIdById(id);
        }

        public IEnumerable<SelectionEntryId> GetSelectionEntryIdsByEventId(EventId eventId)
        {
            return selectionEntries.GetSelectionEntryIdsByEventId(eventId);
        }

        public IEnumerable<SelectionEntryId> GetSelectionEntryIdsBySelectionId(SelectionId selectionId)
        {
            return selectionEntries.GetSelectionEntryIdsBySelectionId(selectionId);
        }
        #endregion

        #region Chronology Management
        /// <summary>
        /// Chronology commands follow the same pattern as the others. Their ids come back through
        /// the command, and the change handlers remember them for ProcessedCmdSequence.
        /// </summary>
        public ChronologyId InsertChronology(ChronologyData data)
        {
            var cmd = solteniaKb.CreateChronologyInsertCmd(data);

            ApplyCmd(cmd);

            return cmd.ChronologyId;
        }

        public void DeleteChronology(ChronologyId id)
        {
            var cmd = solteniaKb.CreateChronologyDeleteCmd(id);

            ApplyCmd(cmd);
        }

        public void UpdateChronology(ChronologyRecord rec)
        {
            var cmd = solteniaKb.CreateChronologyUpdateCmd(rec);

            ApplyCmd(cmd);
        }

        /// <param name="label"> This method tolerates a null argument. </param>
        public ChronologyId FindChronologyIdByLabel(string label)
        {
            return chronologies.FindChronologyIdByLabel(label);
        }
        #endregion

        #region Chronology Column Management
        /// <param name="data"> Argument must not be null. </param>
        public ChronologyColumnId InsertChronologyColumn(ChronologyId chronologyId, IChronologyColumnDataInfo data)
        {
            var cmd = solteniaKb.CreateChronologyColumnInsertCmd(chronologyId, data);

            ApplyCmd(cmd);

            return cmd.ChronologyColumnId;
        }

        public void DeleteChronologyColumn(ChronologyColumnId id)
        {
            var cmd = solteniaKb.CreateChronologyColumnDeleteCmd(id);

            ApplyCmd(cmd);
        }

        /// <param name="data"> Argument must not be null. </param>
        public void UpdateChronologyColumn(ChronologyColumnId id, IChronologyColumnDataInfo data)
        {
            var cmd = solteniaKb.CreateChronologyColumnUpdateCmd(id, data);

            ApplyCmd(cmd);
        }

        /// <summary>
        /// The knowledgebase reports a swap with both keys, and the swap handler remembers the
        /// first of them as the last used column.
        /// </summary>
        public void SwapPositionChronologyColumn(ChronologyColumnId id1, ChronologyColumnId id2)
        {
            var cmd = solteniaKb.CreateChronologyColumnSwapPositionCmd(id1, id2);

            ApplyCmd(cmd);
        }

        /// <summary>
        /// Column queries read the cached column table, which can lag behind applied commands until
        /// the next Update.
        /// </summary>
        public bool ExistsChronologyColumnByChronologyId(ChronologyId chronologyId)
        {
            return chronologyColumns.ExistsChronologyColumnByChronologyId(chronologyId);
        }

        public IEnumerable<ChronologyColumnId> GetChronologyColumnIdsByChronologyId(ChronologyId chronologyId)
        {
            return chronologyColumns.GetChronologyColumnIdsByChronologyId(chronologyId);
        }

        public IEnumerable<ChronologyColumnOutline> GetChronologyColumnOutlineByChronologyId(ChronologyId chronologyId)
        {
            return chronologyColumns.GetChronologyColumnOutlineByChronologyId(chronologyId);
        }

        public IEnumerable<ChronologyColumnId> GetChronologyColumnIdsWithSelectionId(SelectionId selectionId)
        {
            return chronologyColumns.GetChronologyColumnIdsWithSelectionId(selectionId);
        }
        #endregion

        #region Event Management
        /// <summary>
        /// Finds duplicate events in two phases. First it scans the cached events in date order and
        /// collects mergeable pairs without changing anything, so the scan sees a stable cache.
        /// Then it merges the pairs one at a time. It returns how many pairs were actually merged,
        /// and progress events report integer percentages for each phase.
        /// </summary>
        public int MergeAllEvents(MergeRequirementOption guidOption)
        {
            OnEventMergeStarted();

            var mergeablePairList = new List<Tuple<EventId, EventId>>();

            // Sorting by begin and end seconds puts events with identical dates next to each
            // other, which lets the inner loop stop at the first row with different dates.
            var eventIdTableView = new DataView(events.Table, "", "begin_js, end_js", DataViewRowState.CurrentRows);

            // The bound lastRowIndex is the row count. With no rows the loop does not run, and the
            // progress division below is never reached.
            for (int rowIndex_i = 0, lastRowIndex = eventIdTableView.Count; rowIndex_i < lastRowIndex; ++rowIndex_i)
            {
                var eventId_i = new EventId(Convert.ToInt64(eventIdTableView[rowIndex_i]["id"]));
                var eventData_i = EventTableProvider.RowToEvent(eventIdTableView[rowIndex_i].Row).Data;

                for (int rowIndex_j = rowIndex_i + 1; rowIndex_j < lastRowIndex; ++rowIndex_j)
                {
                    var eventId_j = new EventId(Convert.ToInt64(eventIdTableView[rowIndex_j]["id"]));
                    var eventData_j = EventTableProvider.RowToEvent(eventIdTableView[rowIndex_j].Row).Data;

                    // Ends the inner scan at the first row whose begin or end differs. For rows
                    // A(10–20), B(10–20) and C(10–30), A is compared with B and the scan stops at
                    // C. Two events without a date compare equal here, because both sides are
                    // null.
                    if (eventData_i.Date?.Begin.JulianSecond != eventData_j.Date?.Begin.JulianSecond
                     || eventData_i.Date?.End.JulianSecond != eventData_j.Date?.End.JulianSecond)
                        break;

                    // Same dates are not enough: the whole event data must be equal before the
                    // guid rule is checked.
                    if (!eventData_i.Equals(eventData_j))
                        continue;

                    // Each case applies the guid rule chosen by the caller, using the cached guids
                    // of both events. An option value that matches none of the cases adds no guid
                    // requirement.
                    switch (guidOption)
                    {
                        case MergeRequirementOption.OneGuidInCommon:
                            if (!eventGuids.CachedEventGuidsAreExistantAndIntersecting(eventId_i, eventId_j))
                                continue;
                            break;
                        case MergeRequirementOption.OneGuidInCommonOrBothWithoutGuids:
                            if (!eventGuids.CachedEventGuidsAreInexistantOrIntersecting(eventId_i, eventId_j))
                                continue;
                            break;
                        case MergeRequirementOption.AllGuidsInCommon:
                            if (!eventGuids.CachedEventGuidsAreExistantAndIdentical(eventId_i, eventId_j))
                                continue;
                            break;
                        case MergeRequirementOption.AllGuidsInCommonOrBothWithoutGuids:
                            if (!eventGuids.CachedEventGuidsAreInexistantOrIdentical(eventId_i, eventId_j))
                                continue;
                            break;
                    }

                    // The earlier event in sort order is listed first and survives, and the later
                    // one is merged into it. Three identical events give the pairs (A,B), (A,C)
                    // and (B,C).
                    mergeablePairList.Add(new Tuple<EventId, EventId>(eventId_i, eventId_j));
                }

                // Integer percentage after each outer row. With 3 rows this reports 33, 66 and
                // 100.
                OnEventMergePreparationProgress(100 * (rowIndex_i + 1) / lastRowIndex);
            }

            int mergedCount = 0;
            int mergeProcessedCount = 0;

            foreach (var pair in mergeablePairList)
            {
                // MergeEvents returns false for a pair whose event has already been merged away,
                // so (B,C) after (A,B) is not counted.
                if (MergeEvents(pair.Item1, pair.Item2))
                    mergedCount++;

                // Pre-increments before dividing, so the last pair reports 100. The loop body
                // never runs when the list is empty, so the division cannot be by zero.
                OnEventMergeExecutionProgress(100 * (++mergeProcessedCount) / mergeablePairList.Count);
            }

            OnEventMergeCompleted();

            return mergedCount;
        }

        /// <param name="eventId_1"> Argument must not be null. </param>
        /// <param name="eventId_2"> Argument must not be null. </param>
        protected bool MergeEvents(EventId eventId_1, EventId eventId_2)
        {
            if (eventId_1 == null)
                throw new ArgumentNullException(nameof(eventId_1));
            if (eventId_2 == null)
                throw new ArgumentNullException(nameof(eventId_2));

            // Both events are read from the knowledgebase, not from the cached table, which the
            // merge's command sequence refills only at its end. An event already merged away by an
            // earlier pair thus reads as null, and the pair is not merged again.
            var event_1 = FetchEvent(eventId_1);
            var event_2 = FetchEvent(eventId_2);

            if (event_1 == null || event_2 == null)
                return false;

            // The guid ids come from the guid cache. A guid that can no longer be resolved is
            // deleted without being copied.
            foreach (var guidId in GetEventGuidIdsByEventId(eventId_2))
            {
                var guid = GetEventGuidGuidById(guidId);

                if (guid != null)
                    InsertEventGuid(new EventGuidData(eventId_1, guid.Value));

                DeleteEventGuid(guidId);
            }
            
            // Tags are moved the same way. A null or empty label is deleted without being copied.
            foreach (var tagId in GetEventTagIdsByEventId(eventId_2))
            {
                var tag = GetEventTagTagLabelById(tagId);

                if (!string.IsNullOrEmpty(tag))
                    InsertEventTag(new EventTagData(eventId_1, tag));

                DeleteEventTag(tagId);
            }

            // Event 2's selection memberships are transferred to event 1, so event 1 ends up in
            // every selection that held event 2.
            foreach (var selEntryId in GetSelectionEntryIdsByEventId(eventId_2))
            {
                var selId = GetSelectionEntrySelectionIdById(selEntryId);

                if (selId != null)
                    InsertSelectionEntry(new SelectionEntryData(selId, eventId_1));

                DeleteSelectionEntry(selEntryId);
            }

            // Event 2 is deleted last, after all rows that reference it have been moved or
            // deleted.
            DeleteEvent(eventId_2);

            return true;
        }
        #endregion

        #region Output
        /// <param name="chronologyOutline">    Argument must not be null. </param>
        /// <param name="dateTimeFormatter">    Argument must not be null. </param>
        /// <param name="options">              Argument must not be null. </param>
        public void GenerateHtml(ChronologyOutline chronologyOutline, DateTimeFormatter dateTimeFormatter, HtmlRendererOptions options, bool insertGeneratedWithSoltenia)
        {
            if (chronologyOutline == null)
                throw new ArgumentNullException(nameof(chronologyOutline));
            if (dateTimeFormatter == null)
                throw new ArgumentNullException(nameof(dateTimeFormatter));
            if (options == null)
                throw new ArgumentNullException(nameof(options));

            var htmlOutputModel = new HtmlOutputModel(chronologyOutline.Title,
                                                      KbFilename,
                                                      dateTimeFormatter,
                                                      options,
                                                      insertGeneratedWithSoltenia);

            foreach (var chronologyCol in chronologyOutline.Columns.OrderBy(x => x.PositionIndex))
            {
                // A column without a selection publishes every event, and otherwise only that
                // selection's events. The cast gives both branches of the conditional a common
                // type. Both collections receive this manager.
                htmlOutputModel.AddColumn(chronologyCol.SelectionId == null
                    ? (EventPublicationCollection)new EverythingEventPublicationCollection(this, chronologyCol.Headline, chronologyCol.IncludeDescription, chronologyCol.IncludeNote)
                    : new SelectionEventPublicationCollection(this, chronologyCol.SelectionId, chronologyCol.Headline, chronologyCol.IncludeDescription, chronologyCol.IncludeNote)
                    );
            }

            OnGenerateHtmlRequest(htmlOutputModel);
        }

        /// <param name="chronologyOutline">    Argument must not be null. </param>
        /// <param name="dateTimeFormatter">    Argument must not be null. </param>
        /// <param name="options">              Argument must not be null. </param>
        public void GeneratePdf(ChronologyOutline chronologyOutline, DateTimeFormatter dateTimeFormatter, PdfRendererOptions options, bool insertGeneratedWithSoltenia)
        {
            if (chronologyOutline == null)
                throw new ArgumentNullException(nameof(chronologyOutline));
            if (dateTimeFormatter == null)
                throw new ArgumentNullException(nameof(dateTimeFormatter));
            if (options == null)
                throw new ArgumentNullException(nameof(options));

            var htmlOutputModel = new PdfOutputModel(chronologyOutline.Title,
                                                     KbFilename,
                                                     dateTimeFormatter,
                                                     options,
                                                     insertGeneratedWithSoltenia);

            foreach (var chronologyCol in chronologyOutline.Columns.OrderBy(x => x.PositionIndex))
            {
                htmlOutputModel.AddColumn(chronologyCol.SelectionId == null
                    ? (EventPublicationCollection)new EverythingEventPublicationCollection(this, chronologyCol.Headline, chronologyCol.IncludeDescription, chronologyCol.IncludeNote)
                    : new SelectionEventPublicationCollection(this, chronologyCol.SelectionId, chronologyCol.Headline, chronologyCol.IncludeDescription, chronologyCol.IncludeNote)
                    );
            }

            OnGeneratePdfRequest(htmlOutputModel);
        }
        #endregion

        #region Event Raising Methods
        /// <summary>
        /// Each raiser uses ?.Invoke, so raising an event without subscribers does nothing. The
        /// handlers run synchronously on the caller's thread.
        /// </summary>
        protected void OnProcessingCmdSequence()
        {
            ProcessingCmdSequence?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Either id may be null when the sequence touched no chronology or column, or when the
        /// remembered one was deleted.
        /// </summary>
        protected void OnProcessedCmdSequence(ChronologyId lastUsedChronologyId, ChronologyColumnId lastUsedChronologyColumnId)
        {
            ProcessedCmdSequence?.Invoke(this, new ProcessedCmdSequenceArgs(lastUsedChronologyId, lastUsedChronologyColumnId));
        }

        public event EventHandler KbUpdating;
        protected void OnKbUpdating()
        {
            KbUpdating?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler KbUpdated;
        protected void OnKbUpdated()
        {
            KbUpdated?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler EventMergeStarted;
        protected void OnEventMergeStarted()
        {
            EventMergeStarted?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<IntEventArgs> EventMergePreparationProgress;
        /// <summary>
        /// Receives an integer percentage from 0 to 100, computed in MergeAllEvents.
        /// </summary>
        protected void OnEventMergePreparationProgress(int percentProgress)
        {
            EventMergePreparationProgress?.Invoke(this, new IntEventArgs(percentProgress));
        }

        public event EventHandler<IntEventArgs> EventMergeExecutionProgress;
        protected void OnEventMergeExecutionProgress(int percentProgress)
        {
            EventMergeExecutionProgress?.Invoke(this, new IntEventArgs(percentProgress));
        }

        public event EventHandler EventMergeCompleted;
        protected void OnEventMergeCompleted()
        {
            EventMergeCompleted?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<EventInsertedEventArgs> EventInserted;
        /// <summary>
        /// Creates new argument objects around the record received from the knowledgebase, so
        /// subscribers see this manager as the sender.
        /// </summary>
        protected void OnEventInserted(EventRecord rec)
        {
            EventInserted?.Invoke(this, new EventInsertedEventArgs(rec));
        }

        public event EventHandler<EventDeletedEventArgs> EventDeleted;
        protected void OnEventDeleted(EventId id)
        {
            EventDeleted?.Invoke(this, new EventDeletedEventArgs(id));
        }

        public event EventHandler<EventUpdatedEventArgs> EventUpdated;
        protected void OnEventUpdated(EventRecord rec)
        {
            EventUpdated?.Invoke(this, new EventUpdatedEventArgs(rec));
        }

        public event EventHandler<EventGuidInsertedEventArgs> EventGuidInserted;
        protected void OnEventGuidInserted(EventGuidRecord rec)
        {
            EventGuidInserted?.Invoke(this, new EventGuidInsertedEventArgs(rec));
        }

        public event EventHandler<EventGuidDeletedEventArgs> EventGuidDeleted;
        protected void OnEventGuidDeleted(EventGuidId id)
        {
            EventGuidDeleted?.Invoke(this, new EventGuidDeletedEventArgs(id));
        }

        public event EventHandler<EventTagInsertedEventArgs> EventTagInserted;
        protected void OnEventTagInserted(EventTagRecord rec)
        {
            EventTagInserted?.Invoke(this, new EventTagInsertedEventArgs(rec));
        }

        public event EventHandler<EventTagDeletedEventArgs> EventTagDeleted;
        protected void OnEventTagDeleted(EventTagId id)
        {
            EventTagDeleted?.Invoke(this, new EventTagDeletedEventArgs(id));
        }

        public event EventHandler<SelectionInsertedArgs> SelectionInserted;
        protected void OnSelectionInserted(SelectionRecord rec)
        {
            SelectionInserted?.Invoke(this, new SelectionInsertedArgs(rec));
        }

        public event EventHandler<SelectionDeletedArgs> SelectionDeleted;
        protected void OnSelectionDeleted(SelectionId id)
        {
            SelectionDeleted?.Invoke(this, new SelectionDeletedArgs(id));
        }

        public event EventHandler<SelectionUpdatedArgs> SelectionUpdated;
        protected void OnSelectionUpdated(SelectionRecord rec)
        {
            SelectionUpdated?.Invoke(this, new SelectionUpdatedArgs(rec));
        }

        public event EventHandler<SelectionEntryInsertedArgs> SelectionEntryInserted;
        protected void OnSelectionEntryInserted(SelectionEntryRecord rec)
        {
            SelectionEntryInserted?.Invoke(this, new SelectionEntryInsertedArgs(rec));
        }

        public event EventHandler<SelectionEntryDeletedArgs> SelectionEntryDeleted;
        /// <summary>
        /// Like the selection entry insert event, this passes the full record rather than just an
        /// id.
        /// </summary>
        protected void OnSelectionEntryDeleted(SelectionEntryRecord rec)
        {
            SelectionEntryDeleted?.Invoke(this, new SelectionEntryDeletedArgs(rec));
        }

        public event EventHandler<HtmlOutputModelEventArgs> GenerateHtmlRequest;
        /// <summary>
        /// Raised by GenerateHtml with a fully built model. Rendering is left to the subscriber.
        /// </summary>
        protected void OnGenerateHtmlRequest(HtmlOutputModel htmlOutputModel)
        {
            GenerateHtmlRequest?.Invoke(this, new HtmlOutputModelEventArgs(htmlOutputModel));
        }

        public event EventHandler<PdfOutputModelEventArgs> GeneratePdfRequest;
        /// <summary>
        /// Raised by GeneratePdf. The subscriber receives the PDF model and renders it.
        /// </summary>
        protected void OnGeneratePdfRequest(PdfOutputModel pdfOutputModel)
        {
            GeneratePdfRequest?.Invoke(this, new PdfOutputModelEventArgs(pdfOutputModel));
        }
        #endregion
    }
}
