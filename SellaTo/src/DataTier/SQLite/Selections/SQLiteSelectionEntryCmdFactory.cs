/*
 * Builds parameterized SQLite commands for selection_entry, the table linking selections to
 * events: schema with triggers, inserts, a delete, a listing joined with event data, and lookups
 * by entry, selection or event id. Commands come back without a connection, for the caller to
 * attach, run and dispose. Adding or removing an entry rewrites the parent selection's
 * last_modified_time through the triggers, so entry writes have that side effect even though no
 * command here writes to selection directly.
 */
using System;
using System.Data.SQLite;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;


namespace SellaTo.DataTier.SQLite.Selections
{
    internal class SQLiteSelectionEntryCmdFactory
    {
        internal static SQLiteCommand CreateTableCmd()
        {
            return new SQLiteCommand(
                @"
        CREATE TABLE IF NOT EXISTS selection_entry (
          id INTEGER PRIMARY KEY NOT NULL,
          selection_id INTEGER NOT NULL,
          event_id INTEGER NOT NULL,
          UNIQUE (selection_id, event_id) ON CONFLICT IGNORE,
          FOREIGN KEY(selection_id) REFERENCES selection(id),
          FOREIGN KEY(event_id) REFERENCES event(id)
        );

        CREATE TRIGGER 
          selection_entry_insert_trigger
        AFTER INSERT ON selection_entry
          BEGIN
            UPDATE selection SET last_modified_time = DATETIME('NOW', 'LOCALTIME') WHERE selection.id = NEW.selection_id;
          END;

        CREATE TRIGGER 
          selection_entry_delete_trigger
        AFTER DELETE ON selection_entry
          BEGIN
            UPDATE selection SET last_modified_time = DATETIME('NOW', 'LOCALTIME') WHERE selection.id = OLD.selection_id;
          END;
        ");
        }


        internal static SQLiteCommand InsertCmd(SelectionEntryData data)
        {
            if (data == null) { throw new ArgumentNullException(nameof(data)); }
            // SQLite assigns the id; a duplicate selection_id and event_id pair is skipped by the
            // table's conflict clause, so it adds no row instead of failing.
            var outputCmd = new SQLiteCommand(
                @"
        INSERT INTO selection_entry 
          (selection_id, event_id) 
        VALUES 
          (@selection_id, @event_id)
        ");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@selection_id", data.SelectionId),
          new SQLiteParameter("@event_id", data.EventId)
        });
            return outputCmd;
        }


        internal static SQLiteCommand InsertRedoCmd(SelectionEntryRecord rec)
        {
            if (rec == null) { throw new ArgumentNullException(nameof(rec)); }
            // Restores an entry under its original id; the insert trigger still fires, so the
            // parent selection's last_modified_time becomes the current local time, not an earlier
            // value.
            var outputCmd = new SQLiteCommand(
                @"
        INSERT INTO selection_entry 
          (id, selection_id, event_id) 
        VALUES 
          (@id, @selection_id, @event_id)
        ");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@id", rec.Key),
          new SQLiteParameter("@selection_id", rec.Data.SelectionId),
          new SQLiteParameter("@event_id", rec.Data.EventId)
        });
            return outputCmd;
        }


        internal static SQLiteCommand DeleteCmd(SelectionEntryId selectionEntryId)
        {
            if (selectionEntryId == null) { throw new ArgumentNullException(nameof(selectionEntryId)); }
            // The delete trigger updates the parent selection's last_modified_time; an unknown id
            // deletes nothing and fires no trigger.
            var outputCmd = new SQLiteCommand("DELETE FROM selection_entry WHERE id=@id;");
            outputCmd.Parameters.AddRange(new[] { new SQLiteParameter("@id", selectionEntryId) });
            return outputCmd;
        }


        internal static SQLiteCommand SelectCmd()
        {
            // The LEFT OUTER JOIN keeps entries whose event row is missing, with NULL in every
            // event column. The unqualified sort columns resolve to event, the only table that has
            // them. Rows are grouped by selection and then ordered by the event's time columns;
            // SQLite sorts NULL first in ascending order, so an entry with no event row comes
            // first within its selection.
            var outputCmd = new SQLiteCommand(
                @"
        SELECT
          selection_entry.id,
          selection_entry.selection_id,
          selection_entry.event_id,
          event.language,
          event.label,
          event.date_magnitude, 
          event.date_magnitude_interval_begin_js, 
          event.date_magnitude_interval_end_js, 
          event.begin_js, 
          event.begin_left_bound_calendar, 
          event.begin_left_bound_utc_offset, 
          event.begin_right_bound_calendar, 
          event.begin_right_bound_utc_offset, 
          event.end_js, 
          event.end_left_bound_calendar, 
          event.end_left_bound_utc_offset, 
          event.end_right_bound_calendar, 
          event.end_right_bound_utc_offset
        FROM
          selection_entry
        LEFT OUTER JOIN
          event ON event.id = selection_entry.event_id
        ORDER BY
          selection_entry.selection_id, 
          date_magnitude_interval_begin_js,
          begin_js, 
          end_js, 
          date_magnitude_interval_end_js
        ");
            return outputCmd;
        }


        internal static SQLiteCommand SelectByIdCmd(SelectionEntryId selectionEntryId)
        {
            if (selectionEntryId == null) { throw new ArgumentNullException(nameof(selectionEntryId)); }
            // Unqualified id means selection_entry.id, since no other table is involved; an
            // unknown id returns no row.
            var outputCmd = new SQLiteCommand(
                @"
        SELECT
          selection_entry.selection_id,
          selection_entry.event_id
        FROM
          selection_entry
        WHERE
          id = @id
        LIMIT 1
        ");
            outputCmd.Parameters.AddRange(new[] { new SQLiteParameter("@id", selectionEntryId) });
            return outputCmd;
        }


        internal static SQLiteCommand SelectSelectionEntrySelectionIdByIdCmd(SelectionEntryId selectionEntryId)
        {
            if (selectionEntryId == null) { throw new ArgumentNullException(nameof(selectionEntryId)); }
            var outputCmd = new SQLiteCommand(
                "SELECT selection_id FROM selection_entry WHERE id = @id LIMIT 1");
            outputCmd.Parameters.AddRange(new[] { new SQLiteParameter("@id", selectionEntryId) });
            return outputCmd;
        }


        internal static SQLiteCommand SelectSelectionEntryEventIdByIdCmd(SelectionEntryId selectionEntryId)
        {
            if (selectionEntryId == null) { throw new ArgumentNullException(nameof(selectionEntryId)); }
            var outputCmd = new SQLiteCommand(
                "SELECT event_id FROM selection_entry WHERE id = @id LIMIT 1");
            outputCmd.Parameters.AddRange(new[] { new SQLiteParameter("@id", selectionEntryId) });
            return outputCmd;
        }


        internal static SQLiteCommand ExistsByEventIdCmd(EventId eventId)
        {
            if (eventId == null) { throw new ArgumentNullException(nameof(eventId)); }
            // Always yields one row holding 1 or 0; ExistsBySelectionIdCmd has the same shape.
            var outputCmd = new SQLiteCommand(
                "SELECT EXISTS(SELECT 1 FROM selection_entry WHERE event_id = @event_id  LIMIT 1)");
            outputCmd.Parameters.AddRange(new[] {
      new SQLiteParameter("@event_id", eventId)
      });
            return outputCmd;
        }


        internal static SQLiteCommand ExistsBySelectionIdCmd(SelectionId selectionId)
        {
            if (selectionId == null) { throw new ArgumentNullException(nameof(selectionId)); }
            var outputCmd = new SQLiteCommand(
                "SELECT EXISTS(SELECT 1 FROM selection_entry WHERE selection_id = @selection_id  LIMIT 1)");
            outputCmd.Parameters.AddRange(new[] {
      new SQLiteParameter("@selection_id", selectionId)
      });
            return outputCmd;
        }


        internal static SQLiteCommand SelectSelectionEntryIdBySelectionIdAndEventIdCmd(SelectionId selectionId, EventId eventId)
        {
            if (selectionId == null) { throw new ArgumentNullException(nameof(selectionId)); }
            if (eventId == null) { throw new ArgumentNullException(nameof(eventId)); }
            // The UNIQUE pair constraint allows at most one match, so LIMIT 1 never hides a second
            // row.
            var outputCmd = new SQLiteCommand(
                "SELECT id FROM selection_entry WHERE (selection_id = @selection_id) AND (event_id = @event_id) LIMIT 1");
            outputCmd.Parameters.AddRange(new[] {
      new SQLiteParameter("@selection_id", selectionId),
      new SQLiteParameter("@event_id", eventId)
      });
            return outputCmd;
        }


        internal static SQLiteCommand SelectSelectionEntryIdsByEventIdCmd(EventId eventId)
        {
            if (eventId == null) { throw new ArgumentNullException(nameof(eventId)); }
            // Ascending id order keeps results repeatable; an event with no entries gives an empty
            // result.
            var outputCmd = new SQLiteCommand(
                "SELECT id FROM selection_entry WHERE event_id = @event_id ORDER BY id");
            outputCmd.Parameters.AddRange(new[] {
      new SQLiteParameter("@event_id", eventId)
      });
            return outputCmd;
        }


        internal static SQLiteCommand SelectSelectionEntryIdsBySelectionIdCmd(SelectionId selectionId)
        {
            if (selectionId == null) { throw new ArgumentNullException(nameof(selectionId)); }
            var outputCmd = new SQLiteCommand(
                "SELECT id FROM selection_entry WHERE selection_id = @selection_id ORDER BY id");
            outputCmd.Parameters.AddRange(new[] {
      new SQLiteParameter("@selection_id", selectionId)
      });
            return outputCmd;
        }
    }
}
