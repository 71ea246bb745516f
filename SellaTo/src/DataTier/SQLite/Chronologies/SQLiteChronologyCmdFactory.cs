/*
 * Builds parameterized SQLite commands for the chronology table but never runs them: schema
 * creation, inserts, an update, a delete and lookups. No command has a connection attached, so the
 * caller sets one and executes it, and CreateTableCmd must have run on that database first.
 * InsertCmd lets SQLite pick the id, while InsertRedoCmd writes a record back under its known key.
 * Both store the language as its IETF tag.
 */
using System;
using System.Data.SQLite;
using SellaTo.Info.TypedKeys;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;

namespace SellaTo.DataTier.SQLite.Chronologies
{
    internal static class SQLiteChronologyCmdFactory
    {

        internal static SQLiteCommand CreateTableCmd()
        {
            // id as INTEGER PRIMARY KEY is the rowid alias, so inserts that omit it get a fresh
            // id. The CHECKs reject an empty language or label, while headline may be empty and
            // defaults to ''.
            return new SQLiteCommand(@"
        CREATE TABLE IF NOT EXISTS chronology (
          id INTEGER PRIMARY KEY NOT NULL,
          language TEXT NOT NULL CHECK(language <> ''),
          label TEXT NOT NULL CHECK(label <> ''),
          headline TEXT NOT NULL DEFAULT ''
        );
        ");
        }

        internal static SQLiteCommand InsertCmd(ChronologyData data)
        {
            if (data == null) { throw new ArgumentNullException("data"); }

            // The new key can be read afterwards from the connection's last inserted rowid.
            SQLiteCommand cmd = new SQLiteCommand(@"
        INSERT INTO chronology 
          (language, label, headline) 
        VALUES 
          (@language, @label, @headline)
        ");

            cmd.Parameters.AddRange(
                    new SQLiteParameter[] {
            new SQLiteParameter("@language", data.Language.IetfLanguageTag),
            new SQLiteParameter("@label", data.ChronologyLabel),
            new SQLiteParameter("@headline", data.Headline)
                    });

            return cmd;
        }

        internal static SQLiteCommand InsertRedoCmd(ChronologyRecord rec)
        {
            if (rec == null) { throw new ArgumentNullException("rec"); }

            // If a row with this id already exists, the primary key conflict aborts the statement
            // with an error instead of overwriting that row.
            SQLiteCommand cmd = new SQLiteCommand(@"
        INSERT INTO chronology 
          (id, language, label, headline) 
        VALUES 
          (@id, @language, @label, @headline)
        ");

            cmd.Parameters.AddRange(
                    new SQLiteParameter[] {
              new SQLiteParameter("@id", rec.Key),
              new SQLiteParameter("@language", rec.Data.Language.IetfLanguageTag),
              new SQLiteParameter("@label", rec.Data.ChronologyLabel),
              new SQLiteParameter("@headline", rec.Data.Headline)
                    });

            return cmd;
        }

        internal static SQLiteCommand DeleteCmd(ChronologyId id)
        {
            if (id == null) { throw new ArgumentNullException("id"); }

            SQLiteCommand cmd = new SQLiteCommand(@"
        PRAGMA foreign_keys = ON;
        DELETE FROM chronology WHERE id=@id;
        ");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@id", id) });
            return cmd;
        }

        internal static SQLiteCommand UpdateCmd(ChronologyRecord rec)
        {
            if (rec == null) { throw new ArgumentNullException("rec"); }

            // An unknown id changes no row and raises no error.
            SQLiteCommand cmd = new SQLiteCommand(@"
        UPDATE 
          chronology 
        SET
          language = @language,
          label = @label,
          headline = @headline
        WHERE 
          id = @id
        ");

            cmd.Parameters.AddRange(
                    new SQLiteParameter[] {
              new SQLiteParameter("@id", rec.Key),
              new SQLiteParameter("@language", rec.Data.Language.IetfLanguageTag),
              new SQLiteParameter("@label", rec.Data.ChronologyLabel),
              new SQLiteParameter("@headline", rec.Data.Headline)
                    });
            return cmd;

        }

        internal static SQLiteCommand SelectCmd()
        {
            // Columns come back in the order id, language, label, headline, sorted by label with
            // SQLite's default case-sensitive BINARY collation.
            SQLiteCommand cmd = new SQLiteCommand(@"
        SELECT
          id,
          language,
          label,
          headline
        FROM
          chronology
        ORDER BY
          label
        ");
            return cmd;
        }

        internal static SQLiteCommand ExistsByIdCmd(ChronologyId id)
        {
            if (id == null) { throw new ArgumentNullException("id"); }

            // Yields one scalar: 1 if the id exists, 0 otherwise.
            SQLiteCommand cmd = new SQLiteCommand("SELECT EXISTS(SELECT 1 FROM chronology WHERE id = @id  LIMIT 1)");
            cmd.Parameters.AddRange(
                new SQLiteParameter[]{
            new SQLiteParameter("@id", id) });
            return cmd;
        }

        internal static SQLiteCommand SelectByIdCmd(ChronologyId id)
        {
            if (id == null) { throw new ArgumentNullException("id"); }

            SQLiteCommand cmd = new SQLiteCommand(@"
        SELECT
          id,
          language,
          label,
          headline
        FROM
          chronology
        WHERE
          id=@id
        LIMIT 1
        ");
            cmd.Parameters.AddRange(
                 new SQLiteParameter[]{
                 new SQLiteParameter("@id", id) });
            return cmd;
        }

        internal static SQLiteCommand FindIdByLabelCmd(string label)
        {
            // label is not null-checked. The schema does not make labels unique, so when labels
            // are duplicated, LIMIT 1 with no ORDER BY returns one matching id with no promise
            // which.
            SQLiteCommand cmd = new SQLiteCommand("SELECT id FROM chronology WHERE label = @label LIMIT 1");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@label", label) });
            return cmd;
        }
    }
}
