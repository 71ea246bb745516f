/*
 * Subclasses supply the SQL through NewCommand and the row mapping through Selector. Each fetch
 * method opens its own connection from ConnectionString, attaches a newly built command, reads
 * through a data reader, and disposes all three before returning. No connection or reader outlives
 * a call, so results must be fully built while the reader is still open. Only SQLiteException is
 * translated; anything else, including an exception thrown by Selector, passes through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SellaTo.LogicTier;


namespace SellaTo.DataTier.SQLite
{
    /// <summary>
    /// Runs the command built by a subclass on a fresh connection and maps each row with Selector;
    /// SQLite errors are rethrown as SolteniaKbException with the original as inner exception.
    /// </summary>
    public abstract class SQLiteQueryProvider<T>
    {
        protected string ConnectionString { get; }


        /// <summary>
        /// Called once per fetch, and the result is disposed afterwards, so each call must return a
        /// new command with no connection; the fetch methods assign the connection.
        /// </summary>
        protected abstract SQLiteCommand NewCommand();


        /// <summary>
        /// Receives the reader positioned on the current row; the reader is disposed when the fetch
        /// returns, so the mapping must copy out what it needs.
        /// </summary>
        protected abstract Func<IDataRecord, T> Selector { get; }


        public SQLiteQueryProvider(string connectionString)
        {
            this.ConnectionString = connectionString;
        }


        public T FetchFirstOrDefault()
        {
            T firstOrDefault;

            try
            {
                using (var connection = new SQLiteConnection(connectionString: this.ConnectionString))
                {
                    using (var command = this.NewCommand())
                    {
                        connection.Open();
                        command.Connection = connection;

                        using (var dataReader = command.ExecuteReader())
                        {
                            // An empty result yields default(T), which is null for reference
                            // types; rows after the first are never read.
                            if (!dataReader.Read())
                            {
                                firstOrDefault = default(T);
                            }
                            else
                            {
                                firstOrDefault = this.Selector(dataReader);
                            }
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {
                throw new SolteniaKbException(ex.Message, ex);
            }

            return firstOrDefault;
        }


        public IEnumerable<T> FetchAll()
        {
            try
            {
                using (var connection = new SQLiteConnection(connectionString: this.ConnectionString))
                {
                    using (var command = this.NewCommand())
                    {
                        connection.Open();
                        command.Connection = connection;

                        using (var dataReader = command.ExecuteReader())
                        {
                            // Rows are copied into a list before the reader is disposed, because a
                            // lazy sequence over dataReader could not be read once the using
                            // blocks close; an empty result gives an empty list.
                            var outputList = new List<T>();

                            while (dataReader.Read())
                            {
                                outputList.Add(this.Selector(dataReader));
                            }

                            return outputList;
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }
    }
}
