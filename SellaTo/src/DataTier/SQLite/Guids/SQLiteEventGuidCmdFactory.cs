/*
 * Builds commands for event_guid, which links guid strings to event ids, one row per pair.
 * InsertCmd and InsertRedoCmd write pairs, DeleteCmd removes one by its own id, and the selects
 * read a row's event id or guid or list the rows of one event. Like the other factories here, it
 * only builds commands and leaves the connection and execution to the caller.
 */
using System;
using System.Data.SQLite;
using SellaTo.Info.TypedKeys;
using SellaTo.Info.Data;
using SellaTo.Info.Compositions;

namespace SellaTo.DataTier.SQLite.Guids
{

    internal static class SQLiteEventGuidCmdFactory
    {

        internal static SQLiteCommand CreateTableCmd()
        {
            // UNIQUE (guid, event_id) with ON CONFLICT IGNORE makes a repeated pair a silent
            // no-op. One guid may still link to several events, and one event to several guids.
            // The CHECK rejects empty guids, and the index speeds filters on guid alone.
            return new SQLiteCommand(@"
        CREATE TABLE IF NOT EXISTS event_guid (
          id INTEGER PRIMARY KEY NOT NULL,
          event_id INTEGER NOT NULL,
          guid TEXT NOT NULL CHECK(guid <> ''),
          UNIQUE (guid, event_id) ON CONFLICT IGNORE,
          FOREIGN KEY(event_id) REFERENCES event(id)
        );

        CREATE INDEX IF NOT EXISTS event_guid_index ON event_guid (guid);
        ");
        }

        internal static SQLiteCommand InsertCmd(EventGuidData data)
        {
            if (data == null) { throw new ArgumentNullException("data"); }

            // SQLite assigns id. An existing pair makes the insert change 0 rows and create no new
            // id.
            SQLiteCommand cmd = new SQLiteCommand(@"
        INSERT INTO event_guid 
          (event_id, guid)
        VALUES
          (@event_id, @guid)
        ");
            cmd.Parameters.AddRange(
            new SQLiteParameter[] {
        new SQLiteParameter("@event_id", data.EventId),
        new SQLiteParameter("@guid", data.Guid)
            });

            return cmd;
        }

        internal static SQLiteCommand InsertRedoCmd(EventGuidRecord rec)
        {
            if (rec == null) { throw new ArgumentNullException("rec"); }

            // If the pair is already stored under another id, IGNORE drops this row without error.
            // A taken id fails on the primary key.
            SQLiteCommand cmd = new SQLiteCommand(@"
        INSERT INTO event_guid 
          (id, event_id, guid) 
        VALUES 
          (@id, @event_id, @guid)
        ");
            cmd.Parameters.AddRange(
          new SQLiteParameter[] {
        new SQLiteParameter("@id", rec.Key),
        new SQLiteParameter("@event_id", rec.Data.EventId),
        new SQLiteParameter("@guid", rec.Data.Guid)
          });
            return cmd;
        }

        internal static SQLiteCommand DeleteCmd(EventGuidId eventGuidId)
        {
            if (eventGuidId == null) { throw new ArgumentNullException("eventGuidId"); }

            SQLiteCommand cmd = new SQLiteCommand(@"DELETE FROM event_guid WHERE id=@id;");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@id", eventGuidId) });
            return cmd;
        }

        internal static SQLiteCommand SelectCmd()
        {
            // All guids of one event come out adjacent, sorted by guid.
            SQLiteCommand cmd = new SQLiteCommand(@"
        SELECT
          id,
          event_id,
          guid
        FROM
          event_guid
        ORDER BY
          event_id, guid
        ");
            return cmd;
        }

        internal static SQLiteCommand SelectEventGuidEventIdByIdCmd(EventGuidId eventGuidId)
        {
            if (eventGuidId == null) { throw new ArgumentNullException("eventGuidId"); }

            // Returns one value, or an empty result for an unknown id.
            SQLiteCommand cmd = new SQLiteCommand("SELECT event_id FROM event_guid WHERE id = @id LIMIT 1");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@id", eventGuidId) });
            return cmd;
        }

        internal static SQLiteCommand SelectEventGuidGuidByIdCmd(EventGuidId eventGuidId)
        {
            if (eventGuidId == null) { throw new ArgumentNullException("eventGuidId"); }

            SQLiteCommand cmd = new SQLiteCommand("SELECT guid FROM event_guid WHERE id = @id LIMIT 1");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@id", eventGuidId) });
            return cmd;
        }

        internal static SQLiteCommand SelectEventGuidIdsByEventIdCmd(EventId eventId)
        {
            if (eventId == null) { throw new ArgumentNullException("eventId"); }

            // Returns the ids of every guid row for the event, in ascending order, or an empty
            // result when it has none.
            SQLiteCommand cmd = new SQLiteCommand("SELECT id FROM event_guid WHERE event_id = @event_id ORDER BY id");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@event_id", eventId) });
            return cmd;
        }
    }
}
