/*
 * Builds parameterized SQLite commands for the selection table: its schema, plain and replay
 * inserts, a delete, label and full updates, and row queries. Each method returns a command with
 * no connection, leaving the caller to attach one, run it and dispose it. Every value travels as a
 * parameter, never spliced into the SQL text. Methods taking a record or key throw
 * ArgumentNullException on null before building anything. The Redo variants write back an existing
 * record's id and timestamps, while the plain insert lets SQLite produce them.
 */
using System;
using System.Data.SQLite;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;


namespace SellaTo.DataTier.SQLite.Selections
{
    internal static class SQLiteSelectionCmdFactory
    {
        internal static SQLiteCommand CreateTableCmd()
        {
            // Rerunning leaves an existing table untouched because of IF NOT EXISTS. id is INTEGER
            // PRIMARY KEY, so it aliases the rowid and SQLite assigns it when omitted; NOT NULL
            // plus the CHECK reject a missing or empty label with a constraint error.
            return new SQLiteCommand(
                @"
        CREATE TABLE IF NOT EXISTS selection (
          id INTEGER PRIMARY KEY NOT NULL,
          label TEXT NOT NULL CHECK(label <> ''),
          creation_time DATETIME NOT NULL,
          last_modified_time DATETIME NOT NULL
        );
        ");
        }


        internal static SQLiteCommand InsertCmd(SelectionCoreData data)
        {
            if (data == null) { throw new ArgumentNullException(nameof(data)); }
            // Only the label comes from the caller: SQLite assigns the id, and both timestamps are
            // its local clock as text of the form YYYY-MM-DD HH:MM:SS, at one-second resolution.
            var outputCmd = new SQLiteCommand(
                @"
        INSERT INTO selection 
          (label, creation_time, last_modified_time) 
        VALUES 
          (@label, DATETIME('NOW', 'LOCALTIME'), DATETIME('NOW', 'LOCALTIME'))
        ");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@label", data.SelectionLabel)
        });
            return outputCmd;
        }


        internal static SQLiteCommand InsertRedoCmd(SelectionRecord rec)
        {
            if (rec == null) { throw new ArgumentNullException(nameof(rec)); }
            // Replays a stored record with its id and both timestamps as given, so the restored
            // row matches the removed one; because id aliases the rowid, an id still present fails
            // with a uniqueness error.
            var outputCmd = new SQLiteCommand(
                @"
        INSERT INTO selection 
          (id, label, creation_time, last_modified_time) 
        VALUES 
          (@id, @label, @creation_time, @last_modified_time)
        ");
            outputCmd.Parameters.AddRange(new[] {
        new SQLiteParameter("@id", rec.Key),
        new SQLiteParameter("@label", rec.Data.SelectionLabel),
          new SQLiteParameter("@creation_time", rec.Data.CreationTime),
          new SQLiteParameter("@last_modified_time", rec.Data.LastModifiedTime)
        });
            return outputCmd;
        }


        internal static SQLiteCommand DeleteCmd(SelectionId selectionId)
        {
            if (selectionId == null) { throw new ArgumentNullException(nameof(selectionId)); }
            var outputCmd = new SQLiteCommand(
                @"
        PRAGMA foreign_keys = ON;
        DELETE FROM selection WHERE id=@id;
        ");  // https://sqlite.org/foreignkeys.html#fk_cascade
            outputCmd.Parameters.AddRange(new[] { new SQLiteParameter("@id", selectionId) });
            return outputCmd;
        }


        internal static SQLiteCommand UpdateLabelCmd(SelectionCoreRecord rec)
        {
            if (rec == null) { throw new ArgumentNullException(nameof(rec)); }
            // Only label changes here; last_modified_time is left as it was, and is set by the
            // selection_entry triggers or by UpdateRedoCmd instead.
            var outputCmd = new SQLiteCommand(
                "UPDATE selection SET label = @label WHERE id = @id");

            outputCmd.Parameters.AddRange(new[] {
        new SQLiteParameter("@id", rec.Key),
          new SQLiteParameter("@label", rec.Data.SelectionLabel)
        });
            return outputCmd;
        }


        internal static SQLiteCommand UpdateRedoCmd(SelectionRecord rec)
        {
            if (rec == null) { throw new ArgumentNullException(nameof(rec)); }
            // Overwrites every column except id, restoring the timestamps exactly; an absent id
            // changes no row.
            var outputCmd = new SQLiteCommand(
                @"
        UPDATE 
          selection 
        SET
          label = @label,
          creation_time = @creation_time,
          last_modified_time = @last_modified_time
        WHERE 
          id = @id
        ");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@id", rec.Key),
          new SQLiteParameter("@label", rec.Data.SelectionLabel),
          new SQLiteParameter("@creation_time", rec.Data.CreationTime),
          new SQLiteParameter("@last_modified_time", rec.Data.LastModifiedTime)
        });
            return outputCmd;
        }


        internal static SQLiteCommand SelectCmd()
        {
            // Sorted with SQLite's default BINARY collation, which compares bytes
            // case-sensitively, so 'Zeta' comes before 'alpha'.
            var outputCmd = new SQLiteCommand(
                @"
        SELECT
          id,
          label,
          creation_time,
          last_modified_time
        FROM
          selection
        ORDER BY
          label
        ");
            return outputCmd;
        }


        internal static SQLiteCommand ExistsByIdCmd(SelectionId selectionId)
        {
            if (selectionId == null) { throw new ArgumentNullException(nameof(selectionId)); }
            // Always returns one row with a single column: 1 if the id exists, 0 otherwise.
            var outputCmd = new SQLiteCommand(
                "SELECT EXISTS(SELECT 1 FROM selection WHERE id = @id  LIMIT 1)");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@id", selectionId)
      });
            return outputCmd;
        }


        internal static SQLiteCommand SelectCreationTimeByIdCmd(SelectionId selectionId)
        {
            if (selectionId == null) { throw new ArgumentNullException(nameof(selectionId)); }
            var outputCmd = new SQLiteCommand(
                "SELECT creation_time FROM selection WHERE id = @id LIMIT 1");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@id", selectionId)
        });
            return outputCmd;
        }


        internal static SQLiteCommand SelectLastModifiedTimeByIdCmd(SelectionId selectionId)
        {
            if (selectionId == null) { throw new ArgumentNullException(nameof(selectionId)); }
            var outputCmd = new SQLiteCommand(
                "SELECT last_modified_time FROM selection WHERE id = @id LIMIT 1");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@id", selectionId)
        });
            return outputCmd;
        }


        internal static SQLiteCommand SelectDataByIdCmd(SelectionId selectionId)
        {
            if (selectionId == null) { throw new ArgumentNullException(nameof(selectionId)); }
            // An unknown id yields no row at all rather than a row of NULLs.
            var outputCmd = new SQLiteCommand(
                @"
        SELECT 
          label,
          creation_time,
          last_modified_time 
        FROM 
          selection 
        WHERE 
          id = @id 
        LIMIT 1
        ");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@id", selectionId)
        });
            return outputCmd;
        }


        internal static SQLiteCommand SelectCoreDataByIdCmd(SelectionId selectionId)
        {
            if (selectionId == null) { throw new ArgumentNullException(nameof(selectionId)); }
            var outputCmd = new SQLiteCommand(
                @"
        SELECT 
          label 
        FROM 
          selection 
        WHERE 
          id = @id 
        LIMIT 1
        ");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@id", selectionId)
        });
            return outputCmd;
        }


        internal static SQLiteCommand FindIdByLabelCmd(string label)
        {
            // label has no UNIQUE constraint, so several rows can match, and without ORDER BY it
            // is unspecified which matching id LIMIT 1 returns.
            var outputCmd = new SQLiteCommand(
                "SELECT id FROM selection WHERE label = @label LIMIT 1");
            outputCmd.Parameters.AddRange(new[] {
          new SQLiteParameter("@label", label)
        });
            return outputCmd;
        }
    }
}
