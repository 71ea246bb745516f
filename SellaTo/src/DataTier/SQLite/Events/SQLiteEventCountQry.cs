using System.Data;
using System.Data.SQLite;

namespace SellaTo.DataTier.SQLite.Events
{
    /// <summary>
    /// Select number of events in database.
    /// </summary>
    /// <remarks>NOTE: overly rigid design, but sufficient for the purpose.</remarks>
    public class SQLiteEventCountQry : SQLiteQueryProvider<long>
    {
        /// <inheritdoc/>
        public SQLiteEventCountQry(string connectionString) : base(connectionString)
        {
        }

        /// <inheritdoc/>
        protected override SQLiteCommand NewCommand()
        {
            // COUNT(*) without a WHERE clause counts every row in the event table, including an
            // empty table, which yields 0.
            SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM event;");
            return cmd;
        }

        /// <inheritdoc/>
        protected override System.Func<IDataRecord, long> Selector
        { get { return RowToLong; } }

        private static long RowToLong(IDataRecord row)
        {
            // SQLite returns integer values as Int64, so the boxed result unboxes directly to
            // long; a different boxed type would throw InvalidCastException.
            return ((long)row[0]);
        }
    }
}
