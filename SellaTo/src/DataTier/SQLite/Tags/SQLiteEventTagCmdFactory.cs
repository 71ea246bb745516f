/*
 * Builds parameterized SQLite commands for event_tag, which attaches text tags to events: table
 * and index creation, plain and replay inserts, a delete, a full listing, and lookups by tag id or
 * event id. Each command is returned without a connection; a null key or record raises
 * ArgumentNullException before any SQL is built.
 */
using System;
using System.Data.SQLite;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier.SQLite.Tags
{
    internal static class SQLiteEventTagCmdFactory
    {
        internal static SQLiteCommand CreateTableCmd()
        {
            // The table statement has no IF NOT EXISTS, so this command succeeds only on a
            // database that lacks event_tag. ON CONFLICT IGNORE silently discards a repeated tag
            // and event_id pair, the CHECK rejects an empty tag, and the extra index covers tag on
            // its own.
            return new SQLiteCommand(
                @"
        CREATE TABLE event_tag (
          id INTEGER PRIMARY KEY NOT NULL,
          event_id INTEGER NOT NULL,
          tag TEXT NOT NULL CHECK(tag <> ''),
          UNIQUE (tag, event_id) ON CONFLICT IGNORE,
          FOREIGN KEY(event_id) REFERENCES event(id)
        );

        CREATE INDEX IF NOT EXISTS event_tag_index ON event_tag (tag);
        "
            );
        }


        internal static SQLiteCommand InsertCmd(EventTagData data)
        {
            if (data == null) { throw new ArgumentNullException(nameof(data)); }
            var outputCmd = new SQLiteCommand(@"
        INSERT INTO event_tag
          (event_id, tag) 
        VALUES 
          (@event_id, @tag)
        ");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@event_id", data.EventId),
          new SQLiteParameter("@tag", data.TagLabel)
        });
            return outputCmd;
        }


        internal static SQLiteCommand InsertRedoCmd(EventTagRecord rec)
        {
            if (rec == null) { throw new ArgumentNullException(nameof(rec)); }
            // Here the id is bound as rec.Key.ID, not the key object. The original id is restored,
            // and an id still in use fails as a primary-key conflict, which the IGNORE clause on
            // the UNIQUE pair does not cover.
            var outputCmd = new SQLiteCommand(@"
        INSERT INTO event_tag
          (id, event_id, tag) 
        VALUES 
          (@id, @event_id, @tag)
        ");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@id", rec.Key.ID),
          new SQLiteParameter("@event_id", rec.Data.EventId),
          new SQLiteParameter("@tag", rec.Data.TagLabel)
        });
            return outputCmd;
        }


        internal static SQLiteCommand DeleteCmd(EventTagId eventTagId)
        {
            if (eventTagId == null) { throw new ArgumentNullException(nameof(eventTagId)); }
            // SQLite table names are case-insensitive, so event_Tag refers to the event_tag table.
            var outputCmd = new SQLiteCommand("DELETE FROM event_Tag WHERE id=@id;");
            outputCmd.Parameters.AddRange(new[] { new SQLiteParameter("@id", eventTagId) });
            return outputCmd;
        }


        internal static SQLiteCommand SelectCmd()
        {
            // Ordered by event_id and then tag under BINARY collation, so each event's tags come
            // out together.
            var outputCmd = new SQLiteCommand(
                @"
        SELECT
          id,
          event_id,
          tag
        FROM
          event_tag
        ORDER BY
          event_id, tag
        ");
            return outputCmd;
        }


        // Returns the event ID corresponding to the specified event-tag ID
        internal static SQLiteCommand SelectEventTagEventIdByIdCmd(EventTagId eventTagId)
        {
            if (eventTagId == null) { throw new ArgumentNullException(nameof(eventTagId)); }
            var outputCmd = new SQLiteCommand(
                "SELECT event_id FROM event_tag WHERE id = @id LIMIT 1");
            outputCmd.Parameters.AddRange(new[] { new SQLiteParameter("@id", eventTagId) });
            return outputCmd;
        }


        // Returns the tag corresponding to the specified event-tag ID
        internal static SQLiteCommand SelectEventTagTagByIdCmd(EventTagId eventTagId)
        {
            if (eventTagId == null) { throw new ArgumentNullException(nameof(eventTagId)); }
            var outputCmd = new SQLiteCommand(
                "SELECT tag FROM event_tag WHERE id = @id LIMIT 1");
            outputCmd.Parameters.AddRange(new[] { new SQLiteParameter("@id", eventTagId) });
            return outputCmd;
        }


        // Returns the event-tag IDs corresponding to the specified event ID
        internal static SQLiteCommand SelectEventTagIdsByEventIdCmd(EventId eventId)
        {
            if (eventId == null) { throw new ArgumentNullException(nameof(eventId)); }
            // Ascending id order; an event without tags gives an empty result.
            var outputCmd = new SQLiteCommand(
                "SELECT id FROM event_tag WHERE event_id = @event_id ORDER BY id");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@event_id", eventId)
        });
            return outputCmd;
        }
    }
}
