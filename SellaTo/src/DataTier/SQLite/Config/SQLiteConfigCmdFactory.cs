/*
 * Builds commands for config, a keyless table holding the database version and language.
 */
using System.Data.SQLite;
using SellaTo.Utils;

namespace SellaTo.DataTier.SQLite.Config
{
    internal static class SQLiteConfigCmdFactory
    {

        internal static SQLiteCommand CreateTableCmd()
        {
            // Nothing limits the table to one row. An insert that omits version or language gets
            // their defaults.
            return new SQLiteCommand(@"
        CREATE TABLE IF NOT EXISTS config (
          version TEXT NOT NULL DEFAULT 1.0 CHECK(version <> ''),
          language TEXT NOT NULL DEFAULT eng CHECK(language <> '')
        )
        ");
        }

        internal static SQLiteCommand InsertCmd(Language language)
        {
            // version takes its default, and each call adds another row.
            SQLiteCommand cmd = new SQLiteCommand(@"INSERT INTO config (language) VALUES (@language)");
            cmd.Parameters.AddRange(
                new SQLiteParameter[]{
          new SQLiteParameter("@language", language.IetfLanguageTag) });
            return cmd;
        }

        internal static SQLiteCommand UpdateLanguageCmd(Language language)
        {
            // Without a WHERE clause, every config row is updated.
            SQLiteCommand cmd = new SQLiteCommand(@"UPDATE config SET language = @language");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
              new SQLiteParameter("@language", language.IetfLanguageTag)
                });
            return cmd;
        }

        internal static SQLiteCommand SelectVersionCmd()
        {
            // Empty if the table is; among several rows, which one returns is undefined.
            SQLiteCommand cmd = new SQLiteCommand("SELECT version FROM config LIMIT 1");
            return cmd;
        }

        internal static SQLiteCommand SelectLanguageCmd()
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT language FROM config LIMIT 1");
            return cmd;
        }
    }
}
