/*
 * Undoable commands that insert, relabel and delete selections, and insert and delete selection
 * entries, through SolteniaKbAccess. Each command has an extension method that builds it from the
 * access object. During PerformApply, every command captures what it needs to reverse itself: the
 * new id and timestamps on insert, and the prior data on update or delete. Undo and redo replay
 * the inverse or the original change from that captured state, so they depend on apply having run
 * first on the same instance. Redo of an insert and undo of a delete go through the ...Redo insert
 * methods, which reuse the captured id instead of creating a new one.
 */
namespace SellaTo.DataTier.SQLite.Cmds
{
    using System;
    using SellaTo.DataTier.SQLite.Util;
    using SellaTo.Info.Compositions;
    using SellaTo.Info.Data;
    using SellaTo.Info.TypedKeys;

    public class SelectionInsertCmd : SolteniaKbCmd
    {
        private readonly SolteniaKbAccess solteniaKb;
        private SelectionId id;
        /// <summary>
        /// The timestamps come from the inserted record, not from the caller's data, so redo
        /// restores the same creation and modification times instead of producing new ones.
        /// </summary>
        private DateTime? newCreationTime;
        private DateTime? newLastModifiedTime;

        internal SelectionInsertCmd(SolteniaKbAccess solteniaKb, SelectionCoreData data)
        {
            if (solteniaKb == null)
                throw new ArgumentNullException(nameof(solteniaKb));
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            this.solteniaKb = solteniaKb;

            this.Data = data;
        }

        protected SelectionCoreData Data { get; }

        public override string CmdLabel => "insert selection";

        /// <summary>
        /// This holds no id until PerformApply sets it from the inserted record.
        /// </summary>
        public SelectionId SelectionId => this.id;

        protected string SelectionLabel => this.Data.SelectionLabel;

        protected override bool PerformApply()
        {
            // The key and timestamps are read back from the record returned by the access layer,
            // because the caller's SelectionCoreData does not carry them.
            var selection = this.solteniaKb.InsertSelection(this.Data);
            this.id = selection.Key;
            this.newCreationTime = selection.Data.CreationTime;
            this.newLastModifiedTime = selection.Data.LastModifiedTime;
            return true;
        }

        protected override void PerformUndo()
        {
            this.solteniaKb.DeleteSelection(this.id);
        }

        protected override void PerformRedo()
        {
            // Rebuilds the full record from the captured id and times; calling .Value throws if
            // apply never ran, because both timestamps are still null.
            this.solteniaKb.InsertSelectionRedo(new SelectionRecord(this.id,
                                                                     new SelectionData(this.SelectionLabel,
                                                                                       this.newCreationTime.Value,
                                                                                       this.newLastModifiedTime.Value)));
        }
    }

    public static class SelectionInsertCmdExtensions
    {
        /// <summary>
        /// These public factories let callers holding a SolteniaKbAccess create commands whose
        /// constructors are internal.
        /// </summary>
        public static SelectionInsertCmd CreateSelectionInsertCmd(this SolteniaKbAccess solteniaKb,
                                                                  SelectionCoreData data)
        {
            return new SelectionInsertCmd(solteniaKb, data);
        }
    }

    public class SelectionUpdateCmd : SolteniaKbCmd
    {
        private readonly SolteniaKbAccess solteniaKb;
        /// <summary>
        /// Set only in PerformApply; undo relies on it holding the data as it was before the label
        /// changed.
        /// </summary>
        private SelectionCoreData oldData;

        protected SelectionId Id => this.Record.Key;

        protected string Label => this.Record.Data.SelectionLabel;

        public SelectionCoreRecord Record { get; }

        public override string CmdLabel => "update selection";

        internal SelectionUpdateCmd(SolteniaKbAccess solteniaKb, SelectionCoreRecord rec)
        {
            if (solteniaKb == null)
                throw new ArgumentNullException(nameof(solteniaKb));
            if (rec == null)
                throw new ArgumentNullException(nameof(rec));

            this.solteniaKb = solteniaKb;

            this.Record = rec;
        }

        protected override bool PerformApply()
        {
            // The current data is fetched before the update, so it still holds the old label;
            // swapping these two calls would make undo write back the new label.
            this.oldData = this.solteniaKb.FetchSelectionCoreData(this.Id);
            this.solteniaKb.UpdateSelectionLabel(this.Record);
            return true;
        }

        protected override void PerformUndo()
        {
            // Undo writes the pre-update data under the same id, using the same label update call
            // that apply uses.
            this.solteniaKb.UpdateSelectionLabel(new SelectionCoreRecord(this.Id,
                                                                          this.oldData));
        }

        protected override void PerformRedo()
        {
            this.solteniaKb.UpdateSelectionLabel(this.Record);
        }
    }

    public static class SelectionUpdateCmdExtensions
    {
        public static SelectionUpdateCmd CreateSelectionUpdateCmd(this SolteniaKbAccess solteniaKb,
                                                                  SelectionCoreRecord rec)
        {
            return new SelectionUpdateCmd(solteniaKb, rec);
        }
    }

    public class SelectionDeleteCmd : SolteniaKbCmd
    {
        private readonly SolteniaKbAccess solteniaKb;
        /// <summary>
        /// Captured in apply before the delete, so undo can reinsert the selection with its label
        /// and both timestamps.
        /// </summary>
        private SelectionData oldData;

        protected SelectionId Id { get; }

        public override string CmdLabel => "delete selection";

        internal SelectionDeleteCmd(SolteniaKbAccess solteniaKb,
                                    SelectionId id)
        {
            if (solteniaKb == null)
                throw new ArgumentNullException(nameof(solteniaKb));
            if (id == null)
                throw new ArgumentNullException(nameof(id));

            this.solteniaKb = solteniaKb;

            this.Id = id;
        }

        protected override bool PerformApply()
        {
            this.oldData = this.solteniaKb.FetchSelectionData(this.Id);
            // Apply's result is whatever DeleteSelection returns, unlike insert and update, which
            // always return true.
            return this.solteniaKb.DeleteSelection(this.Id);
        }

        protected override void PerformUndo()
        {
            // Reinserts the selection under its original id rather than creating a new one.
            this.solteniaKb.InsertSelectionRedo(new SelectionRecord(this.Id, this.oldData));
        }

        protected override void PerformRedo()
        {
            this.solteniaKb.DeleteSelection(this.Id);
        }
    }

    public static class SelectionDeleteCmdExtensions
    {
        public static SelectionDeleteCmd CreateSelectionDeleteCmd(this SolteniaKbAccess solteniaKb,
                                                                  SelectionId id)
        {
            return new SelectionDeleteCmd(solteniaKb, id);
        }
    }

    public class SelectionEntryInsertCmd : SolteniaKbCmd
    {
        private readonly SolteniaKbAccess solteniaKb;
        /// <summary>
        /// Separates "not yet applied" from "applied but no entry was created", and
        /// InsertionSuccessful depends on this distinction.
        /// </summary>
        private bool hasBeenApplied;
        private SelectionEntryId id;
        protected SelectionEntryData Data { get; }

        protected SelectionId SelectionId => this.Data.SelectionId;
        protected EventId EventId => this.Data.EventId;

        public override string CmdLabel => "insert selection entry";

        public SelectionEntryId SelectionEntryId => this.id;

        /// <summary>
        /// The value is null before apply and afterwards true or false; for example, a null result
        /// from InsertSelectionEntry leaves id null, so this gives false.
        /// </summary>
        public bool? InsertionSuccessful
            => this.hasBeenApplied
                   ? this.id != null
                   : (bool?)null;

        internal SelectionEntryInsertCmd(SolteniaKbAccess solteniaKb,
                                         SelectionEntryData data)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            this.solteniaKb = solteniaKb;

            this.Data = data;
        }

        protected override bool PerformApply()
        {
            // The null-conditional turns a null return into a null id instead of throwing, and
            // apply then reports that as failure.
            this.id = this.solteniaKb.InsertSelectionEntry(this.Data)?.Key;
            this.hasBeenApplied = true;
            return this.id != null;
        }

        protected override void PerformUndo()
        {
            // Undo is skipped when the insert produced no entry; calling .Value throws
            // InvalidOperationException if apply never ran, because InsertionSuccessful is then
            // null.
            if (!this.InsertionSuccessful.Value) return;
            this.solteniaKb.DeleteSelectionEntry(this.id);
        }

        protected override void PerformRedo()
        {
            if (!this.InsertionSuccessful.Value) return;
            // Recreates the entry with the id obtained at apply time and the original data.
            this.solteniaKb.InsertSelectionEntryRedo(new SelectionEntryRecord(this.id,
                                                                               this.Data));
        }
    }

    public static class SelectionEntryInsertCmdExtensions
    {
        public static SelectionEntryInsertCmd CreateSelectionEntryInsertCmd(this SolteniaKbAccess solteniaKb,
                                                                            SelectionEntryData data)
        {
            return new SelectionEntryInsertCmd(solteniaKb, data);
        }
    }

    public class SelectionEntryDeleteCmd : SolteniaKbCmd
    {
        private readonly SolteniaKbAccess solteniaKb;
        /// <summary>
        /// Both parts of the entry are fetched separately in apply and recombined on undo.
        /// </summary>
        private SelectionId oldSelectionId;
        private EventId oldEventId;

        protected SelectionEntryId Id { get; }

        public override string CmdLabel => "delete selection entry";

        internal SelectionEntryDeleteCmd(SolteniaKbAccess solteniaKb,
                                         SelectionEntryId id)
        {
            if (solteniaKb == null)
                throw new ArgumentNullException(nameof(solteniaKb));

            this.solteniaKb = solteniaKb;

            this.Id = id;
        }

        protected override bool PerformApply()
        {
            // The selection and event ids are read before the deletion, so undo can rebuild the
            // SelectionEntryData from them.
            this.oldSelectionId = this.solteniaKb.FetchSelectionEntrySelectionId(this.Id);
            this.oldEventId = this.solteniaKb.FetchSelectionEntryEventId(this.Id);
            return this.solteniaKb.DeleteSelectionEntry(this.Id);
        }

        protected override void PerformUndo()
        {
            // Reinserts the entry under the same id with the captured selection and event ids.
            this.solteniaKb.InsertSelectionEntryRedo(new SelectionEntryRecord(this.Id, new SelectionEntryData(this.oldSelectionId, this.oldEventId)));
        }

        protected override void PerformRedo()
        {
            this.solteniaKb.DeleteSelectionEntry(this.Id);
        }
    }

    public static class SelectionEntryDeleteCmdExtensions
    {
        public static SelectionEntryDeleteCmd CreateSelectionEntryDeleteCmd(this SolteniaKbAccess solteniaKb,
                                                                            SelectionEntryId id)
        {
            return new SelectionEntryDeleteCmd(solteniaKb, id);
        }
    }

    /// <summary>
    /// An extension factory for EventUpdateCmd, following the same pattern as the selection command
    /// factories above.
    /// </summary>
    public static class EventUpdateCmdExtensions
    {
        public static EventUpdateCmd CreateEventUpdateCmd(this SolteniaKbAccess solteniaKb,
                                                          EventRecord rec)
        {
            return new EventUpdateCmd(solteniaKb, rec);
        }
    }
}
