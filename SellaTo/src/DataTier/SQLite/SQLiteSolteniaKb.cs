using SellaTo.DataTier.SQLite.Chronologies;
using SellaTo.DataTier.SQLite.Config;
using SellaTo.DataTier.SQLite.Events;
using SellaTo.DataTier.SQLite.Guids;
using SellaTo.DataTier.SQLite.Selections;
using SellaTo.DataTier.SQLite.Tags;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;
using SellaTo.Output;
using SellaTo.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace SellaTo.DataTier.SQLite {
    /// <summary>
    /// The SQLite implementation of the Soltenia knowledge base data-access
    /// layer.
    /// </summary>
    public class SQLiteSolteniaKb : SolteniaKbAccess {
        // constructors /////////////////////////////////////////////////////

        /// <summary>
        /// Constructs an SQLite Soltenia knowledge base data-access layer
        /// object that access the Soltenia knowledge base in the given file.
        /// </summary>
        /// <param name="filename">
        /// Name of the file containing the Soltenia knowledge base.
        /// </param>
        public SQLiteSolteniaKb(string filename) {
            Filename = filename;
        }
        // public properties ////////////////////////////////////////////////
        /// <summary>
        /// Retrieves the name of the file containing the Soltenia knowledge
        /// base as specified when the SQLite Soltenia knowledge base
        /// data-access layer object was constructed.
        /// </summary>
        public string Filename {
            get;
        }

        /// <summary>
        /// Retrieves the connection string for accessing the file containing
        /// the Soltenia knowledge base.
        /// </summary>
        public string ConnectionString {
            get {
                return "Data Source=" +
                    Filename +
                    ";BinaryGUID=False;";
            }
        }
        // public methods //////////////////////////////////////////////////

        /// <summary>
        /// Creates a new Soltenia knowledge base and stores it in a file whose
        /// name was specified when the SQLite Soltenia knowledge base
        /// data-access layer object was constructed.
        /// </summary>
        /// <param name="defaultLanguage">
        /// The language to be assigned to the new Soltenia knowledge base.
        /// </param>
        /// <exception cref="SolteniaKbException">
        /// An error occurred while the knowledge base was being created; the
        /// file is deleted in that case.
        /// </exception>
        /// <seealso href=
        ///     "https://www.sqlite.org/c3ref/c_open_autoproxy.html#sqliteopencreate"/>
        public override void New(Language defaultLanguage) {
            try {
                // CreateFile makes an empty database file at Filename, replacing any file already
                // there. Everything below builds the schema on it.
                SQLiteConnection.CreateFile(Filename);

                using (
                    SQLiteConnection conn =
                    new SQLiteConnection(ConnectionString)
                ) {
                    conn.Open();

                    // The config table is created and filled first, so a new knowledge base always
                    // carries its default language.
                    using (
                        SQLiteCommand cmd =
                        SQLiteConfigCmdFactory.CreateTableCmd()
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }

                    using (
                        SQLiteCommand cmd =
                        SQLiteConfigCmdFactory.InsertCmd(defaultLanguage)
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }

                    // event
                    using (
                        SQLiteCommand cmd =
                        SQLiteEventCmdFactory.CreateTableCmd()
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }

                    // event guid
                    using (
                        SQLiteCommand cmd =
                        SQLiteEventGuidCmdFactory.CreateTableCmd()
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }

                    // event tag
                    using (
                        SQLiteCommand cmd =
                        SQLiteEventTagCmdFactory.CreateTableCmd()
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }

                    // selection
                    using (
                        SQLiteCommand cmd =
                        SQLiteSelectionCmdFactory.CreateTableCmd()
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }

                    // selection entry
                    using (
                        SQLiteCommand cmd =
                        SQLiteSelectionEntryCmdFactory.CreateTableCmd()
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }

                    // chronology
                    using (
                        SQLiteCommand cmd =
                        SQLiteChronologyCmdFactory.CreateTableCmd()
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }

                    // chronology column
                    using (
                        SQLiteCommand cmd =
                        SQLiteChronologyColumnCmdFactory.CreateTableCmd()
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }
                }
            } catch (Exception ex) {
                // A failure to delete is ignored, so the creation error is what reaches the
                // caller.
                try {
                    File.Delete(Filename);
                } catch (Exception) {
                    // ignore
                }
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves the version of the configuration of the Soltenia
        /// knowledge base.
        /// </summary>
        /// <returns>
        /// The version of the configuration of the Soltenia knowledge base.
        /// </returns>
        public override string GetConfigVersion() {
            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteConfigCmdFactory.SelectVersionCmd()
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        object version = cmd.ExecuteScalar();

                        // ExecuteScalar yields null when the config table has no row, and DBNull
                        // when the row exists but the column is empty. Both count as a missing
                        // version.
                        if (version == null) {
                            throw new SolteniaKbException(
                                "Version not specified");
                        }
                        if (Convert.IsDBNull(version)) {
                            throw new SolteniaKbException(
                                "Version not specified");
                        }

                        return (string)version;
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves the language setting of the configuration of the
        /// Soltenia knowledge base.
        /// </summary>
        /// <returns>
        /// The language setting of the configuration of the Soltenia
        /// knowledge base.
        /// </returns>
        public override Language GetConfigLanguage() {
            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteConfigCmdFactory.SelectLanguageCmd()
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        object lang = cmd.ExecuteScalar();

                        // A missing row (null) and an empty column (DBNull) are both treated as an
                        // unset language.
                        if (lang == null) {
                            throw new SolteniaKbException(
                                "Language not specified");
                        }
                        if (Convert.IsDBNull(lang)) {
                            throw new SolteniaKbException(
                                "Language not specified");
                        }

                        return new Language((string)lang);
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Updates the configuration of the Soltenia knowledge base by setting
        /// the specified language.
        /// </summary>
        /// <param name="language">
        /// The language to be written to the configuration of the Soltenia
        /// knowledge base.
        /// </param>
        public override void UpdateConfigLanguage(Language language) {

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteConfigCmdFactory.UpdateLanguageCmd(language)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        cmd.ExecuteNonQuery();
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts event data into the Soltenia knowledge base.
        /// </summary>
        /// <param name="data">
        /// Event data that will be inserted.
        /// </param>
        /// <exception cref="SolteniaKbException">
        /// Problem with database.
        /// </exception>
        public override EventRecord InsertEvent(EventData data) {
            if (data == null) {
                throw new ArgumentNullException(nameof(data));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventCmdFactory.InsertCmd(data)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();

                        // LastInsertRowId belongs to this connection, which was just opened. A
                        // value of 0 means this connection inserted no row.
                        long id = conn.LastInsertRowId;

                        // When no row id was produced, null is returned and no listener is
                        // notified.
                        if (id == 0L) {
                            return null;
                        }

                        EventRecord rec =
                            new EventRecord(
                                new EventId(id),
                                data
                            );

                        // Listeners are told of the insert while the connection is still open.
                        // They receive the new id paired with the caller's data.
                        OnEventInserted(rec);

                        return rec;
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts the given event into the Soltenia knowledge base, using its
        /// stored identifier instead of creating a new one. This method exists
        /// for the Redo command only.
        /// </summary>
        /// <param name="rec">The event to insert.</param>
        public override EventRecord InsertEventRedo(EventRecord rec) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventCmdFactory.InsertRedoCmd(rec)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        // The record keeps its original id, so undo and redo round-trip the same
                        // key. Listeners are notified only if no SQLiteException was thrown.
                        cmd.ExecuteNonQuery();
                    }
                }

                OnEventInserted(rec);

                return rec;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Attempts to delete the event with the specified 
        /// <see cref="EventId"/> from the Soltenia knowledge base.
        /// </summary>
        /// <param name="id">
        /// The ID of the event to delete.
        /// </param>
        /// <returns>
        /// <c>true</c> if the event has been deleted, or <c>false</c> if the
        /// event could not be found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The specified ID is <c>null</c>.
        /// </exception>
        public override bool DeleteEvent(EventId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                int affectedRowCount;

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventCmdFactory.DeleteCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        affectedRowCount = cmd.ExecuteNonQuery();
                    }
                }

                // The notification is raised whether or not a row matched. The return value is
                // what tells the caller if anything was deleted.
                OnEventDeleted(id);

                return affectedRowCount > 0;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Updates the given event in the Soltenia knowledge base.
        /// </summary>
        /// <param name="rec">
        /// The event to be updated.
        /// </param>
        public override void UpdateEvent(EventRecord rec) {

            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventCmdFactory.UpdateCmd(rec)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }
                }

                // Listeners receive the caller's record as passed. It is not re-read from the
                // database.
                OnEventUpdated(rec);
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves all the events in the Soltenia knowledge base into the
        /// specified table provider.
        /// </summary>
        /// <param name="tableProvider">
        /// The table provider for falling back on when creating the table.
        /// </param>
        public override void SelectEvents(EventTableProvider tableProvider) {

            if (tableProvider == null) {
                throw new ArgumentNullException(nameof(tableProvider));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventCmdFactory.SelectCmd()
                    ) {
                        using (
                            SQLiteDataAdapter adapt =
                                new SQLiteDataAdapter(cmd)
                        ) {
                            conn.Open();

                            cmd.Connection = conn;

                            // The table is cleared before Fill so that a reload replaces the rows
                            // instead of appending to them.
                            tableProvider.Table.Clear();
                            adapt.Fill(tableProvider.Table);
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches event data by event ID.
        /// </summary>
        /// <param name="eventId">
        /// The event ID.
        /// </param>
        /// <returns>
        /// An event data composition corresponding to the specified event ID,
        /// or <c>null</c> if no such event exists.
        /// </returns>
        public override EventData FetchEvent(EventId eventId) {
            // Unlike most members, this does not check for null here and does not wrap exceptions
            // itself. It relies on the query object for both.
            return new SQLiteEventSelectByIdQry(ConnectionString, eventId)
                .FetchFirstOrDefault();
        }

        /// <summary>
        /// Retrieves the number of rows in the <c>Event</c> table of the
        /// Soltenia knowledge base.
        /// </summary>
        /// <returns>
        /// The number of rows in the <c>Event</c> table of the Soltenia
        /// knowledge base.
        /// </returns>
        public override long FetchEventCount() {
            return new SQLiteEventCountQry(ConnectionString)
                .FetchFirstOrDefault();
        }

        /// <summary>
        /// Inserts event Guid data into the Soltenia knowledge base.
        /// </summary>
        /// <param name="data">
        /// Event Guid data that will be inserted.
        /// </param>
        public override EventGuidRecord InsertEventGuid(EventGuidData data) {
            if (data == null) {
                throw new ArgumentNullException(nameof(data));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventGuidCmdFactory.InsertCmd(data)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();

                        long id = conn.LastInsertRowId;

                        if (id == 0L) {
                            return null;
                        }

                        EventGuidRecord rec =
                            new EventGuidRecord(
                                new EventGuidId(id),
                                data
                            );

                        OnEventGuidInserted(rec);

                        return rec;
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts the given event GUID into the Soltenia knowledge base,
        /// using its stored identifier instead of creating a new one. This
        /// method exists for the Redo command only.
        /// </summary>
        /// <param name="rec">The event GUID to insert.</param>
        public override EventGuidRecord InsertEventGuidRedo(
            EventGuidRecord rec
        ) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventGuidCmdFactory.InsertRedoCmd(rec)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();

                        // A zero row id means the redo insert added nothing on this connection. In
                        // that case null is returned and no notification is raised.
                        if (conn.LastInsertRowId == 0L) {
                            return null;
                        }
                    }
                }

                OnEventGuidInserted(rec);

                return rec;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Attempts to delete the event GUID with the specified 
        /// <see cref="EventGuidId"/> from the Soltenia knowledge base.
        /// </summary>
        /// <param name="id">
        /// The ID of the event GUID to delete.
        /// </param>
        /// <returns>
        /// <c>true</c> if the event GUID has been deleted, or <c>false</c> if 
        /// the event GUID could not be found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The specified ID is <c>null</c>.
        /// </exception>
        public override bool DeleteEventGuid(EventGuidId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                int affectedRowCount;

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventGuidCmdFactory.DeleteCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        affectedRowCount = cmd.ExecuteNonQuery();
                    }
                }

                OnEventGuidDeleted(id);

                return affectedRowCount > 0;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves the event ID of the event that the event GUID with the
        /// given ID belongs to.
        /// </summary>
        /// <param name="id">
        /// The event GUID ID of the event GUID.
        /// </param>
        /// <returns>
        /// The event ID of the event that the event GUID with the given ID
        /// belongs to, or <c>null</c> if the event GUID could not be found.
        /// </returns>
        internal override EventId FetchEventGuidEventId(EventGuidId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventGuidCmdFactory
                                .SelectEventGuidEventIdByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return null;
                            }

                            // The column is cast directly to long, so it must come back as an
                            // integer value and not as DBNull.
                            return new EventId(
                                (long)reader["event_id"]
                            );
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches an event GUID by its unique identifier.
        /// </summary>
        /// <param name="id">
        /// The unique identifier of the event GUID to fetch.
        /// </param>
        /// <returns>
        /// A <see cref="Nullable{Guid}"/> object that corresponds to the
        /// specified event GUID.
        /// </returns>
        public override Guid? FetchEventGuidGuid(EventGuidId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventGuidCmdFactory
                                .SelectEventGuidGuidByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return null;
                            }

                            // The GUID is stored as text (see BinaryGUID=False), so it is parsed
                            // back with the Guid string constructor.
                            return new Guid((string)reader["guid"]);
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves all the event GUIDs in the Soltenia knowledge base into
        /// the specified table provider.
        /// </summary>
        /// <param name="tableProvider">
        /// The table provider for falling back on when creating the table.
        /// </param>
        public override void SelectEventGuids(
            EventGuidTableProvider tableProvider
        ) {

            if (tableProvider == null) {
                throw new ArgumentNullException(nameof(tableProvider));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventGuidCmdFactory.SelectCmd()
                    ) {
                        using (
                            SQLiteDataAdapter adapt =
                                new SQLiteDataAdapter(cmd)
                        ) {
                            conn.Open();

                            cmd.Connection = conn;

                            tableProvider.Table.Clear();
                            adapt.Fill(tableProvider.Table);
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves all event Guids whose <see cref="EventGuidId"/>s are
        /// associated with the event with the given <see cref="EventId"/>.
        /// </summary>
        /// <param name="eventId">
        /// The event ID as per <see cref="EventId"/>.
        /// </param>
        /// <returns>
        /// Enumeration of all event Guids whose <see cref="EventGuidId"/>s are
        /// associated with the event with the given <see cref="EventId"/>.
        /// </returns>
        public override IEnumerable<EventGuidId>
        SelectEventGuidIdsByEventId(EventId eventId) {
            if (eventId == null) {
                throw new ArgumentNullException(nameof(eventId));
            }

            try {
                List<EventGuidId> rows = new List<EventGuidId>();

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventGuidCmdFactory
                                .SelectEventGuidIdsByEventIdCmd(eventId)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            // All matching ids are collected before the connection closes. The
                            // caller gets a list that needs no open reader.
                            while (reader.Read()) {
                                rows.Add(
                                    new EventGuidId((long)reader["id"])
                                );
                            }
                        }
                    }
                }

                return rows;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts event tag data into the Soltenia knowledge base.
        /// </summary>
        /// <param name="data">
        /// Event tag data that will be inserted.
        /// </param>
        public override EventTagRecord InsertEventTag(EventTagData data) {
            if (data == null) {
                throw new ArgumentNullException(nameof(data));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventTagCmdFactory.InsertCmd(data)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();

                        long id = conn.LastInsertRowId;

                        if (id == 0L) {
                            return null;
                        }

                        EventTagRecord rec =
                            new EventTagRecord(
                                new EventTagId(id),
                                data
                            );

                        OnEventTagInserted(rec);

                        return rec;
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts the given event tag into the Soltenia knowledge base, using
        /// its stored identifier instead of creating a new one. This method
        /// exists for the Redo command only.
        /// </summary>
        /// <param name="rec">The event tag to insert.</param>
        public override EventTagRecord InsertEventTagRedo(EventTagRecord rec) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventTagCmdFactory.InsertRedoCmd(rec)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();

                        if (conn.LastInsertRowId == 0L) {
                            return null;
                        }
                    }
                }

                OnEventTagInserted(rec);

                return rec;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Attempts to delete the event tag with the specified 
        /// <see cref="EventTagId"/> from the Soltenia knowledge base.
        /// </summary>
        /// <param name="id">
        /// The ID of the event tag to delete.
        /// </param>
        /// <returns>
        /// <c>true</c> if the event tag has been deleted, or <c>false</c> if 
        /// the event tag could not be found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The specified ID is <c>null</c>.
        /// </exception>
        public override bool DeleteEventTag(EventTagId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                int affectedRowCount;

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventTagCmdFactory.DeleteCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        affectedRowCount = cmd.ExecuteNonQuery();
                    }
                }

                OnEventTagDeleted(id);

                return affectedRowCount > 0;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves the event ID of the event that the event tag with
        /// the given ID contains.
        /// </summary>
        /// <param name="id">The event tag ID of the event tag.</param>
        /// <returns>The event ID of the event that the event tag with
        /// the given ID contains.</returns>
        internal override EventId FetchEventTagEventId(EventTagId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventTagCmdFactory
                                .SelectEventTagEventIdByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return null;
                            }

                            return new EventId(
                                (long)reader["event_id"]
                            );
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves the tag label of the event tag record with the given
        /// ID.
        /// </summary>
        /// <param name="id">The event tag ID of the requested event tag.</param>
        /// <returns>The tag label of the specified event tag record.</returns>
        public override string FetchEventTagTagLabel(EventTagId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventTagCmdFactory
                                .SelectEventTagTagByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            // A missing tag yields an empty string rather than null.
                            if (!reader.Read()) {
                                return String.Empty;
                            }

                            return (string)reader["tag"];
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves all the event tags in the Soltenia knowledge base into the
        /// specified table provider.
        /// </summary>
        /// <param name="tableProvider">
        /// The table provider for falling back on when creating the table.
        /// </param>
        public override void SelectEventTags(
            EventTagTableProvider tableProvider
        ) {

            if (tableProvider == null) {
                throw new ArgumentNullException(nameof(tableProvider));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventTagCmdFactory.SelectCmd()
                    ) {
                        using (
                            SQLiteDataAdapter adapt =
                                new SQLiteDataAdapter(cmd)
                        ) {
                            conn.Open();

                            cmd.Connection = conn;

                            tableProvider.Table.Clear();
                            adapt.Fill(tableProvider.Table);
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves all event tags whose <see cref="EventTagId"/>s are
        /// associated with the event with the given <see cref="EventId"/>.
        /// </summary>
        /// <param name="eventId">
        /// The event ID as per <see cref="EventId"/>.
        /// </param>
        /// <returns>
        /// Enumeration of all event tags whose <see cref="EventTagId"/>s are
        /// associated with the event with the given <see cref="EventId"/>.
        /// </returns>
        public override IEnumerable<EventTagId>
            FetchEventTagIdsByEventId(EventId eventId) {
            if (eventId == null) {
                throw new ArgumentNullException(nameof(eventId));
            }

            try {
                List<EventTagId> rows = new List<EventTagId>();

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteEventTagCmdFactory
                                .SelectEventTagIdsByEventIdCmd(eventId)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            while (reader.Read()) {
                                rows.Add(
                                    new EventTagId(
                                        (long)reader["id"]
                                    )
                                );
                            }
                        }
                    }
                }

                return rows;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts the given Selection event into the Soltenia knowledge
        /// base.
        /// </summary>
        /// <param name="data">
        /// The Selection event to be inserted.
        /// </param>
        /// <returns>
        /// A <see cref="SelectionRecord"/> instance that contain the
        /// <see cref="SelectionId"/> along with the Selection event.
        /// </returns>
        public override SelectionRecord InsertSelection(SelectionCoreData data)
        {
            if (data == null) {
                throw new ArgumentNullException(nameof(data));
            }

            try {
                SelectionRecord record;
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionCmdFactory.InsertCmd(data)
                    ) {
                        conn.Open();

                        // The insert and the two timestamp reads share one transaction. The reads
                        // therefore see the database-generated timestamps of the row just written,
                        // before anything else can change it.
                        SQLiteTransaction transaction =
                            conn.BeginTransaction();

                        cmd.Connection = conn;
                        cmd.Transaction = transaction;

                        try {
                            cmd.ExecuteNonQuery();

                            // The new id is taken on the same connection and transaction that ran
                            // the insert.
                            SelectionId selectionId =
                                new SelectionId(conn.LastInsertRowId);

                            DateTime? selectionCreationTime =
                                FetchSelectionCreationTime(
                                    selectionId,
                                    conn,
                                    transaction
                                );
                            DateTime? lastModifiedTime =
                                FetchSelectionLastModifiedTime(
                                    selectionId,
                                    conn,
                                    transaction
                                );

                            if (
                                selectionCreationTime == null &&
                                lastModifiedTime == null
                                ) {
                                throw new SolteniaKbException(
                                    "Inserting a Selection failed: "
                                    + "timestamps could not be read."
                                );
                            }

                            // The commit happens only after both timestamps were read. Any failure
                            // above rolls back the insert.
                            transaction.Commit();

                            record = new SelectionRecord(
                                selectionId,
                                new SelectionData(
                                    data.SelectionLabel,
                                    selectionCreationTime.Value,
                                    lastModifiedTime.Value
                                )
                            );
                        } catch (Exception) {
                            // A rollback failure is ignored, and the original exception is
                            // rethrown unchanged. An SQLiteException is then wrapped by the outer
                            // catch.
                            try {
                                transaction.Rollback();
                            } catch (Exception) {
                                // ignore exception
                            }

                            throw;
                        }
                    }
                }

                // The notification comes after the connection is disposed. It carries the label
                // plus the timestamps the database assigned.
                OnSelectionInserted(record);

                return record;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts the given Selection record into the Soltenia knowledge
        /// base, using its stored identifier instead of creating a new one.
        /// This method exists for the Redo command only.
        /// </summary>
        /// <param name="rec">The Selection record to insert.</param>
        public override SelectionRecord InsertSelectionRedo(
            SelectionRecord rec
        ) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionCmdFactory.InsertRedoCmd(rec)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }
                }

                OnSelectionInserted(rec);

                return rec;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Attempts to delete the Selection event with the given
        /// <see cref="SelectionId"/> from the Soltenia knowledge base.
        /// </summary>
        /// <param name="id">
        /// The Selection ID of the Selection event to delete.
        /// </param>
        /// <returns>
        /// <c>true</c> if the Selection event has been deleted, or
        /// <c>false</c> if the Selection event could not be found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The specified ID is <c>null</c>.
        /// </exception>
        public override bool DeleteSelection(SelectionId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                int affectedRowCount;

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionCmdFactory.DeleteCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        affectedRowCount = cmd.ExecuteNonQuery();
                    }
                }

                OnSelectionDeleted(id);

                return affectedRowCount > 0;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Updates a Selection record with new label data.
        /// </summary>
        /// <param name="rec">
        /// A Selection record that contains the new data and that identifies
        /// the Selection to be updated.
        /// </param>
        /// <returns>
        /// A <see cref="SelectionRecord"/> instance that contains the
        /// <see cref="SelectionId"/> along with the updated Selection event.
        /// </returns>
        public override SelectionRecord UpdateSelectionLabel(
            SelectionCoreRecord rec
        ) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }

            try {
                SelectionRecord record;

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionCmdFactory.UpdateLabelCmd(rec)
                    ) {
                        conn.Open();

                        // As in InsertSelection, the label update and the timestamp reads run in
                        // one transaction. The returned record then reflects the modification time
                        // the database set for this update.
                        SQLiteTransaction transaction =
                            conn.BeginTransaction();

                        cmd.Connection = conn;
                        cmd.Transaction = transaction;

                        try {
                            cmd.ExecuteNonQuery();

                            DateTime? creationTime =
                                FetchSelectionCreationTime(
                                    rec.Key,
                                    conn,
                                    transaction
                                );
                            DateTime? lastModifiedTime =
                                FetchSelectionLastModifiedTime(
                                    rec.Key,
                                    conn,
                                    transaction
                                );

                            if (
                                creationTime == null &&
                                lastModifiedTime == null
                                ) {
                                throw new SolteniaKbException(
                                    "Inserting a Selection failed: "
                                    + "timestamps could not be read."
                                );
                            }

                            transaction.Commit();

                            record = new SelectionRecord(
                                rec.Key,
                                new SelectionData(
                                    rec.Data.SelectionLabel,
                                    creationTime.Value,
                                    lastModifiedTime.Value
                                )
                            );
                        } catch (Exception) {
                            try {
                                transaction.Rollback();
                            } catch (Exception) {
                                // ignore exception
                            }

                            throw;
                        }
                    }
                }

                // Listeners get a record rebuilt from the caller's label and the freshly read
                // timestamps.
                OnSelectionUpdated(record);

                return record;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Updates the given Selection record in the Soltenia knowledge base,
        /// using its stored identifier instead of creating a new one. This
        /// method exists for the Redo command only.
        /// </summary>
        /// <param name="rec">
        /// The Selection record to be updated.
        /// </param>
        public override SelectionRecord UpdateSelectionLabelRedo(
            SelectionRecord rec
        ) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionCmdFactory.UpdateRedoCmd(rec)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }
                }

                // Redo writes the stored record, timestamps included, and notifies with it
                // unchanged.
                OnSelectionUpdated(rec);

                return rec;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves into the specified table provider all Selection events
        /// in the Soltenia knowledge base.
        /// </summary>
        /// <param name="tableProvider">
        /// The table provider for falling back on when creating the table.
        /// </param>
        public override void SelectSelections(
            SelectionTableProvider tableProvider
        ) {
            if (tableProvider == null) {
                throw new ArgumentNullException(nameof(tableProvider));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionCmdFactory.SelectCmd()
                    ) {
                        using (
                            SQLiteDataAdapter adapt =
                                new SQLiteDataAdapter(cmd)
                        ) {
                            conn.Open();

                            cmd.Connection = conn;

                            tableProvider.Table.Clear();
                            adapt.Fill(tableProvider.Table);
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Determines whether or not a Selection event with the given
        /// <see cref="SelectionId"/> exists or not in the Soltenia knowledge
        /// base.
        /// </summary>
        /// <param name="id">
        /// The Selection ID of the Selection event to check for existence.
        /// </param>
        /// <returns>
        /// A boolean that specifies whether or not a Selection event with
        /// the given Selection ID exists in the Soltenia knowledge base.
        /// </returns>
        public override bool FetchSelectionExists(SelectionId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionCmdFactory.ExistsByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        // The scalar is converted to bool, so any non-zero count or flag from the
                        // query means the selection exists.
                        return Convert.ToBoolean(cmd.ExecuteScalar());
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches the timestamp of the Selection event creation from the 
        /// Soltenia knowledge base using the given connection and transaction.
        /// This private method exists to couple a SELECT query with an INSERT
        /// query. Coupled execution makes sense when dealing with timestamps 
        /// that are generated at the database level.
        /// </summary>
        private DateTime? FetchSelectionCreationTime(
            SelectionId id,
            SQLiteConnection conn,
            SQLiteTransaction transaction
        ) {
            // Both helpers only run inside a caller's open transaction. They never open, commit or
            // dispose the connection.
            if (conn == null) {
                throw new ArgumentNullException(nameof(conn));
            }
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }
            if (transaction == null) {
                throw new ArgumentNullException(nameof(transaction));
            }

            using (
                SQLiteCommand cmd =
                    SQLiteSelectionCmdFactory
                        .SelectCreationTimeByIdCmd(id)
            ) {
                cmd.Connection = conn;
                cmd.Transaction = transaction;

                using (
                    SQLiteDataReader reader =
                        cmd.ExecuteReader()
                ) {
                    // No row yields null. The callers treat the case where both timestamps are
                    // null as a failure.
                    if (!reader.Read()) {
                        return null;
                    }

                    // The column is cast straight to DateTime, which relies on the provider
                    // converting the stored value to DateTime.
                    return (DateTime)reader["creation_time"];
                }
            }
        }
        /// <summary>
        /// Fetches the timestamp of the Selection event last modification from 
        /// the Soltenia knowledge base using the given connection and
        /// transaction. This private method exists to couple a SELECT query with
        /// an INSERT query. Coupled execution makes sense when dealing with
        /// timestamps that are generated at the database level.
        /// </summary>
        private DateTime? FetchSelectionLastModifiedTime(
            SelectionId id,
            SQLiteConnection conn,
            SQLiteTransaction transaction
        ) {
            if (conn == null) {
                throw new ArgumentNullException(nameof(conn));
            }
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }
            if (transaction == null) {
                throw new ArgumentNullException(nameof(transaction));
            }

            using (
                SQLiteCommand cmd =
                    SQLiteSelectionCmdFactory
                        .SelectLastModifiedTimeByIdCmd(id)
            ) {
                cmd.Connection = conn;
                cmd.Transaction = transaction;

                using (
                    SQLiteDataReader reader =
                        cmd.ExecuteReader()
                ) {
                    if (!reader.Read()) {
                        return null;
                    }

                    return (DateTime)reader["last_modified_time"];
                }
            }
        }

        /// <summary>
        /// Fetches Selection event data by Selection ID.
        /// </summary>
        /// <param name="id">
        /// The Selection ID containing the in the Soltenia knowledge base
        /// data.
        /// </param>
        /// <returns>
        /// The Selection event data that corresponds to the specified
        /// Selection ID, or <c>null</c> if no data could be found.
        /// </returns>
        public override SelectionData FetchSelectionData(SelectionId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionCmdFactory.SelectDataByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return null;
                            }

                            return new SelectionData(
                                (string)reader["label"],
                                (DateTime)reader["creation_time"],
                                (DateTime)reader["last_modified_time"]
                            );
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches Selection core data by Selection ID.
        /// </summary>
        /// <param name="id">
        /// The Selection ID of the Selection core data in the Soltenia
        /// knowledge base.
        /// </param>
        /// <returns>
        /// The Selection core data that corresponds to the specified
        /// Selection ID, or <c>null</c> if no data could be found.
        /// </returns>
        public override SelectionCoreData FetchSelectionCoreData(
            SelectionId id
        ) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionCmdFactory.SelectCoreDataByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return null;
                            }

                            return new SelectionCoreData(
                                (string)reader["label"]
                            );
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Searches for the <see cref="SelectionId"/> based on the Selection
        /// label as specified in the Soltenia knowledge base.
        /// </summary>
        /// <param name="label">The Selection label.</param>
        /// <returns>The <see cref="SelectionId"/> that corresponds to the 
        /// specified Selection label, or <c>null</c> if no Selection event
        /// could be found.</returns>
        public override SelectionId FindSelectionIdByLabel(string label) {
            // The label is passed through without a null check.
            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionCmdFactory.FindIdByLabelCmd(label)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        object selectionId = cmd.ExecuteScalar();

                        // No match gives null from ExecuteScalar, and a NULL id gives DBNull. Both
                        // map to "not found".
                        if (selectionId == null) {
                            return null;
                        }
                        if (Convert.IsDBNull(selectionId)) {
                            return null;
                        }

                        return new SelectionId((long)selectionId);
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Inserts the given Selection entry data into the Soltenia knowledge
        /// base.
        /// </summary>
        /// <param name="data">
        /// Selection entry data that will be inserted.
        /// </param>
        public override SelectionEntryRecord InsertSelectionEntry(
            SelectionEntryData data
        ) {
            if (data == null) {
                throw new ArgumentNullException(nameof(data));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionEntryCmdFactory.InsertCmd(data)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();

                        long id = conn.LastInsertRowId;

                        if (id == 0L) {
                            return null;
                        }

                        SelectionEntryRecord rec =
                            new SelectionEntryRecord(
                                new SelectionEntryId(id),
                                data
                            );

                        OnSelectionEntryInserted(rec);

                        return rec;
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts the given Selection event entry record into the
        /// Soltenia knowledge base, using its stored identifier instead
        /// of creating a new one. This method exists for the Redo command
        /// only.
        /// </summary>
        /// <param name="rec">The Selection event entry record to insert.</param>
        public override SelectionEntryRecord InsertSelectionEntryRedo(
            SelectionEntryRecord rec
        ) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionEntryCmdFactory.InsertRedoCmd(rec)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();

                        if (conn.LastInsertRowId == 0L) {
                            return null;
                        }
                    }
                }

                OnSelectionEntryInserted(rec);

                return rec;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Attempts to delete the Selection event entry with the specified 
        /// <see cref="SelectionEntryId"/> from the Soltenia knowledge base.
        /// </summary>
        /// <param name="id">
        /// The ID of the Selection event entry to delete.
        /// </param>
        /// <returns>
        /// <c>true</c> if the Selection event entry has been deleted, or
        /// <c>false</c> if the Selection event entry could not be found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database, or the Selection event entry does not exist.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The specified ID is <c>null</c>.
        /// </exception>
        public override bool DeleteSelectionEntry(SelectionEntryId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                // The entry is read before deletion so that its selection and event ids can go
                // into the notification. Without them the delete could not be undone.
                SelectionEntryData data = FetchSelectionEntryDataById(id);

                // Unlike the other delete methods, a missing entry throws instead of returning
                // false.
                if (data == null) {
                    throw new SolteniaKbException(
                        string.Format(
                            "Selection entry with ID {0} not found.",
                            id
                        )
                    );
                }

                int affectedRowCount;

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionEntryCmdFactory.DeleteCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        affectedRowCount = cmd.ExecuteNonQuery();
                    }
                }

                // The listener receives the full entry record captured before the row was removed.
                OnSelectionDeletedDeleted(
                    new SelectionEntryRecord(id, data)
                );

                return affectedRowCount > 0;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves all Selection entries from the Soltenia knowledge base
        /// into the specified table provider.
        /// </summary>
        /// <param name="tableProvider">
        /// The table provider for falling back on when creating the table.
        /// </param>
        public override void SelectSelectionEntries(
            SelectionEntryTableProvider tableProvider
        ) {
            if (tableProvider == null) {
                throw new ArgumentNullException(nameof(tableProvider));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionEntryCmdFactory.SelectCmd()
                    ) {
                        using (
                            SQLiteDataAdapter adapt =
                                new SQLiteDataAdapter(cmd)
                        ) {
                            conn.Open();

                            cmd.Connection = conn;

                            tableProvider.Table.Clear();
                            adapt.Fill(tableProvider.Table);
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches Selection event entry by Selection event entry ID.
        /// </summary>
        /// <param name="selectionEntryId">
        /// The Selection event entry ID.
        /// </param>
        /// <returns>
        /// A Selection entry composition corresponding to the specified
        /// Selection entry ID, or <c>null</c> if no such Selection
        /// event entry exists.
        /// </returns>
        public override SelectionEntryData FetchSelectionEntryDataById(
            SelectionEntryId selectionEntryId
        ) {
            if (selectionEntryId == null) {
                throw new ArgumentNullException(nameof(selectionEntryId));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionEntryCmdFactory
                                .SelectByIdCmd(selectionEntryId)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return null;
                            }

                            return new SelectionEntryData(
                                new SelectionId((long)reader["selection_id"]),
                                new EventId((long)reader["event_id"])
                            );
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Selects the Selection ID of the Selection event entry with the
        /// given Selection entry ID.
        /// </summary>
        /// <param name="selectionEntryId">
        /// The Selection entry ID of the Selection event entry that the Selection
        /// ID should be selected.
        /// </param>
        /// <returns>The Selection ID of the Selection event entry with the
        /// given Selection entry ID.</returns>
        internal override SelectionId FetchSelectionEntrySelectionId(
            SelectionEntryId selectionEntryId
        ) {
            if (selectionEntryId == null) {
                throw new ArgumentNullException(nameof(selectionEntryId));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionEntryCmdFactory
                                .SelectSelectionEntrySelectionIdByIdCmd(
                                    selectionEntryId
                                )
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return null;
                            }

                            return new SelectionId(
                                (long)reader["selection_id"]
                            );
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Selects the event ID of the Selection event entry with the
        /// given Selection entry ID.
        /// </summary>
        /// <param name="selectionEntryId">
        /// The Selection entry ID of the Selection event entry that the event
        /// ID should be selected.
        /// </param>
        /// <returns>The event ID of the Selection event entry with the
        /// given Selection entry ID.</returns>
        internal override EventId FetchSelectionEntryEventId(
            SelectionEntryId selectionEntryId
        ) {
            if (selectionEntryId == null) {
                throw new ArgumentNullException(nameof(selectionEntryId));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionEntryCmdFactory
                                .SelectSelectionEntryEventIdByIdCmd(
                                    selectionEntryId
                                )
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return null;
                            }

                            return new EventId((long)reader["event_id"]);
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Determines whether a Selection event entry with the given Selection
        /// event ID exists or not in the Soltenia knowledge base.
        /// </summary>
        /// <param name="eventId">
        /// The Selection event ID of the Selection event entry that will be
        /// checked for its existence.
        /// </param>
        /// <returns>
        /// A boolean that specifies whether a Selection event entry with the
        /// given Selection event ID exists in the Soltenia knowledge base.
        /// </returns>
        public override bool ExistsSelectionEntryByEventId(EventId eventId) {
            if (eventId == null) {
                throw new ArgumentNullException(nameof(eventId));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionEntryCmdFactory
                                .ExistsByEventIdCmd(eventId)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        // The existence query's scalar is interpreted as a boolean; non-zero means
                        // at least one entry references the event.
                        return Convert.ToBoolean(cmd.ExecuteScalar());
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Determines whether a Selection event entry with the given Selection
        /// ID exists or not in the Soltenia knowledge base.
        /// </summary>
        /// <param name="selectionId">
        /// The Selection ID of the Selection event entry that will be checked
        /// for its existence.
        /// </param>
        /// <returns>
        /// A boolean that specifies whether a Selection event entry with the
        /// given Selection ID exists in the Soltenia knowledge base.
        /// </returns>
        public override bool ExistsSelectionEntryBySelectionId(
            SelectionId selectionId
        ) {
            if (selectionId == null) {
                throw new ArgumentNullException(nameof(selectionId));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionEntryCmdFactory
                                .ExistsBySelectionIdCmd(selectionId)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        return Convert.ToBoolean(cmd.ExecuteScalar());
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Selects the Selection entry ID of the Selection entry with the specified
        /// Selection ID and event ID pair.
        /// </summary>
        /// <param name="selectionId">
        /// The Selection ID part of the pair.
        /// </param>
        /// <param name="eventId">
        /// The event ID part of the pair.
        /// </param>
        /// <returns>
        /// The Selection entry ID of the Selection entry with the specified
        /// Selection ID and event ID pair, or <c>null</c> if it could not be
        /// found.
        /// </returns>
        public override SelectionEntryId
        SelectSelectionEntryIdBySelectionIdAndEventId(
            SelectionId selectionId,
            EventId eventId
        ) {
            if (selectionId == null) {
                throw new ArgumentNullException(nameof(selectionId));
            }
            if (eventId == null) {
                throw new ArgumentNullException(nameof(eventId));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionEntryCmdFactory
                                .SelectSelectionEntryIdBySelectionIdAndEventIdCmd(
                                    selectionId,
                                    eventId
                                )
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        object selectionEntryId = cmd.ExecuteScalar();

                        // No match (null) and a NULL column (DBNull) both mean the pair has no
                        // entry.
                        if (selectionEntryId == null) {
                            return null;
                        }
                        if (Convert.IsDBNull(selectionEntryId)) {
                            return null;
                        }

                        return new SelectionEntryId((long)selectionEntryId);
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Selects the Selection entry IDs of the Selection event entry with the
        /// given Selection event ID.
        /// </summary>
        /// <param name="eventId">
        /// The Selection event ID of the Selection entry whose Selection entry IDs
        /// should be selected.
        /// </param>
        /// <returns>The Selection entry IDs of the Selection event entry with the
        /// given Selection event ID.</returns>
        public override IEnumerable<SelectionEntryId>
        SelectSelectionEntryIdsByEventId(EventId eventId) {
            if (eventId == null) {
                throw new ArgumentNullException(nameof(eventId));
            }

            try {
                List<SelectionEntryId> rows = new List<SelectionEntryId>();

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionEntryCmdFactory
                                .SelectSelectionEntryIdsByEventIdCmd(eventId)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            while (reader.Read()) {
                                rows.Add(
                                    new SelectionEntryId(
                                        (long)reader["id"]
                                    )
                                );
                            }
                        }
                    }
                }

                // The result is empty, not null, when nothing matches.
                return rows;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Selects the Selection entry IDs of the Selection event entries with
        /// the given Selection event ID.
        /// </summary>
        /// <param name="selectionId">
        /// The Selection event ID of the Selection entries whose Selection entry
        /// IDs should be selected.
        /// </param>
        /// <returns>The Selection entry IDs of the Selection event entries with
        /// the given Selection event ID. If no Selection entry IDs were found,
        /// the enumeration is empty.</returns>
        public override IEnumerable<SelectionEntryId>
        SelectSelectionEntryIdsBySelectionId(SelectionId selectionId) {
            if (selectionId == null) {
                throw new ArgumentNullException(nameof(selectionId));
            }

            try {
                List<SelectionEntryId> rows = new List<SelectionEntryId>();

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteSelectionEntryCmdFactory
                                .SelectSelectionEntryIdsBySelectionIdCmd(
                                    selectionId
                                )
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            while (reader.Read()) {
                                rows.Add(
                                    new SelectionEntryId((long)reader["id"])
                                );
                            }
                        }
                    }
                }

                return rows;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        // chronology
        /// <summary>
        /// Inserts the given Timeline event into the Soltenia knowledge base
        /// base.
        /// </summary>
        /// <param name="data">
        /// The Timeline event to be inserted.
        /// </param>
        /// <returns>
        /// A <see cref="ChronologyRecord"/> instance that contain the
        /// <see cref="ChronologyId"/> along with the Timeline event,
        /// or <c>null</c> if the insert failed.
        /// </returns>
        public override ChronologyRecord InsertChronology(ChronologyData data) {
            if (data == null) {
                throw new ArgumentNullException(nameof(data));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyCmdFactory.InsertCmd(data)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();

                        // A zero id means nothing was inserted on this fresh connection. In that
                        // case null is returned without notifying.
                        long id = conn.LastInsertRowId;

                        if (id == 0L) {
                            return null;
                        }

                        ChronologyRecord rec =
                            new ChronologyRecord(
                                new ChronologyId(id),
                                data
                            );

                        OnChronologyInserted(rec);

                        return rec;
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts the given Timeline event into the Soltenia knowledge base,
        /// using its stored identifier instead of creating a new one. This method
        /// exists for the Redo command only.
        /// </summary>
        /// <param name="rec">The chronology to insert.</param>
        public override ChronologyRecord InsertChronologyRedo(
            ChronologyRecord rec
        ) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyCmdFactory.InsertRedoCmd(rec)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }
                }

                // The timeline keeps its original id on redo, so columns that refer to it stay
                // valid.
                OnChronologyInserted(rec);

                return rec;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Attempts to delete the Timeline event with the given
        /// <see cref="ChronologyId"/> from the Soltenia knowledge base.
        /// </summary>
        /// <param name="id">
        /// The Timeline ID of the Timeline event to delete.
        /// </param>
        /// <returns>
        /// <c>true</c> if the Timeline event has been deleted, or
        /// <c>false</c> if the Timeline event could not be found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The specified ID is <c>null</c>.
        /// </exception>
        public override bool DeleteChronology(ChronologyId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                int affectedRowCount;

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyCmdFactory.DeleteCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        affectedRowCount = cmd.ExecuteNonQuery();
                    }
                }

                OnChronologyDeleted(id);

                return affectedRowCount > 0;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Updates a Chronology record.
        /// </summary>
        /// <param name="rec">A Chronology record that contains the new data
        /// and that identifies the Chronology to be updated.
        /// </param>
        public override void UpdateChronology(
            ChronologyRecord rec
        ) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyCmdFactory.UpdateCmd(rec)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }
                }

                OnChronologyUpdated(rec);
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves into the specified table provider all Timeline events
        /// in the Soltenia knowledge base.
        /// </summary>
        /// <param name="tableProvider">
        /// The table provider for falling back on when creating the table.
        /// </param>
        public override void SelectChronologies(
            ChronologyTableProvider tableProvider
        ) {
            if (tableProvider == null) {
                throw new ArgumentNullException(nameof(tableProvider));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyCmdFactory.SelectCmd()
                    ) {
                        using (
                            SQLiteDataAdapter adapt =
                                new SQLiteDataAdapter(cmd)
                        ) {
                            conn.Open();

                            cmd.Connection = conn;

                            tableProvider.Table.Clear();
                            adapt.Fill(tableProvider.Table);
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Fetches the Timeline event language from the Soltenia knowledge base
        /// as specified by the given <see cref="ChronologyId"/>.
        /// </summary>
        /// <param name="id">
        /// The Timeline ID requested Timeline event in the Soltenia knowledge
        /// base.
        /// </param>
        /// <returns>
        /// The language of the specified Timeline event, or <c>null</c> if the
        /// Timeline event could not be found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database query.
        /// </exception>
        public override Language? FetchChronologyLanguage(
            ChronologyId id
        ) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyCmdFactory.SelectByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return null;
                            }

                            // Three fetches below reuse SelectByIdCmd and each read one column.
                            // For a missing timeline this one returns null, while label and
                            // headline return an empty string.
                            return new Language((string)reader["language"]);
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches the Timeline event label from the Soltenia knowledge base
        /// as specified by the given <see cref="ChronologyId"/>.
        /// </summary>
        /// <param name="id">
        /// The Timeline ID requested Timeline event in the Soltenia knowledge
        /// base.
        /// </param>
        /// <returns>
        /// The <c>label</c> column value of the specified Timeline event,
        /// or empty string if the Timeline event could not be found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database query.
        /// </exception>
        public override string FetchChronologyLabel(ChronologyId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyCmdFactory.SelectByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return string.Empty;
                            }

                            return (string)reader["label"];
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches the Timeline event headline from the Soltenia knowledge base
        /// as specified by the given <see cref="ChronologyId"/>.
        /// </summary>
        /// <param name="id">
        /// The Timeline ID requested Timeline event in the Soltenia knowledge
        /// base.
        /// </param>
        /// <returns>
        /// The <c>headline</c> column value of the specified Timeline event,
        /// or empty string if the Timeline event could not be found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database query.
        /// </exception>
        public override string FetchChronologyHeadline(ChronologyId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyCmdFactory.SelectByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return "";
                            }

                            return (string)reader["headline"];
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Searches for the <see cref="ChronologyId"/> based on the 
        /// Chronology label as specified in the Soltenia knowledge base.
        /// </summary>
        /// <param name="label">The Chronology label.</param>
        /// <returns>The <see cref="ChronologyId"/> that corresponds to the
        /// specified Chronology label, or <c>null</c> if no Timeline event
        /// could be found.
        /// </returns>
        public override ChronologyId FindChronologyIdByLabel(string label) {
            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyCmdFactory.FindIdByLabelCmd(label)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        object chronologyId = cmd.ExecuteScalar();

                        if (chronologyId == null) {
                            return null;
                        }
                        if (Convert.IsDBNull(chronologyId)) {
                            return null;
                        }

                        return new ChronologyId((long)chronologyId);
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts new chronology column data
        /// into the Soltenia knowledge base.
        /// </summary>
        /// <param name="chronologyId">
        /// Refers to the chronology of the chronology column
        /// that will be inserted.
        /// </param>
        /// <param name="chronologyColumnData">
        /// Chronology column data that will be inserted.
        /// </param>
        /// <exception cref="SolteniaKbException">
        /// Problem with database.
        /// </exception>
        public override ChronologyColumnId InsertChronologyColumn(
            ChronologyId chronologyId,
            IChronologyColumnDataInfo chronologyColumnData
        ) {
            if (chronologyId == null) {
                throw new ArgumentNullException(nameof(chronologyId));
            }
            if (chronologyColumnData == null) {
                throw new ArgumentNullException(nameof(chronologyColumnData));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .InsertCmd(chronologyId, chronologyColumnData)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();

                        // Only the new column id is returned and announced. The caller has to
                        // fetch the position index and data if it needs them.
                        long id = conn.LastInsertRowId;

                        if (id == 0L) {
                            return null;
                        }

                        ChronologyColumnId recKey =
                            new ChronologyColumnId(id);

                        OnChronologyColumnInserted(recKey);

                        return recKey;
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts new chronology column data
        /// into the Soltenia knowledge base, using the given
        /// <see cref="ChronologyColumnId"/> instead of creating a new one.
        /// This method exists for the Redo command only.
        /// </summary>
        /// <param name="recKey">
        /// The <see cref="ChronologyColumnId"/> of the chronology column to be
        /// inserted.
        /// </param>
        /// <param name="chronologyId">
        /// Refers to the chronology of the chronology column
        /// that will be inserted.
        /// </param>
        /// <param name="positionIndex">
        /// The position index of the chronology column that will be inserted.
        /// </param>
        /// <param name="chronologyColumnData">
        /// Chronology column data that will be inserted.
        /// </param>
        /// <exception cref="SolteniaKbException">
        /// Problem with database.
        /// </exception>
        public override ChronologyColumnId InsertChronologyColumnRedo(
            ChronologyColumnId recKey,
            ChronologyId chronologyId,
            long positionIndex,
            IChronologyColumnDataInfo chronologyColumnData
        ) {
            if (chronologyId == null) {
                throw new ArgumentNullException(nameof(chronologyId));
            }

            // Redo takes the position index explicitly, so a restored column returns to its old
            // slot rather than wherever a fresh insert would place it.
            try {
                using (SQLiteConnection conn =
                    new SQLiteConnection(ConnectionString)) {

                    using (
                        SQLiteCommand cmd =
                        SQLiteChronologyColumnCmdFactory.InsertRedoCmd(
                            recKey,
                            chronologyId,
                            positionIndex,
                            chronologyColumnData
                        )
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        cmd.ExecuteNonQuery();

                        // A zero row id means nothing was inserted. Then null is returned and no
                        // notification is sent.
                        if (conn.LastInsertRowId == 0L) {
                            return null;
                        }
                    }
                }

                OnChronologyColumnInserted(recKey);

                return recKey;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Attempts to delete the Chronology column with the given
        /// <see cref="ChronologyColumnId"/> from the Soltenia knowledge base.
        /// </summary>
        /// <param name="id">
        /// The Chronology ID of the Chronology column to delete.
        /// </param>
        /// <returns>
        /// <c>true</c> if the Chronology column has been deleted, or
        /// <c>false</c> if the Chronology column could not be found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The specified ID is <c>null</c>.
        /// </exception>
        public override bool DeleteChronologyColumn(ChronologyColumnId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                int affectedRowCount;

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory.DeleteCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        affectedRowCount = cmd.ExecuteNonQuery();
                    }
                }

                // This is raised even when no row matched. Use the return value to learn whether a
                // column was actually removed.
                OnChronologyColumnDeleted(id);

                return affectedRowCount > 0;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Updates a Chronology column with the given chronology column data.
        /// </summary>
        /// <param name="id">
        /// The ID of the chronology column to be updated.
        /// </param>
        /// <param name="chronologyColumnData">
        /// Chronology column data that will be used to update the chronology
        /// column, i.e., that provides the update data.
        /// </param>
        public override void UpdateChronologyColumn(
            ChronologyColumnId id,
            IChronologyColumnDataInfo chronologyColumnData
        ) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory.UpdateCmd(
                                id,
                                chronologyColumnData
                            )
                    ) {
                        conn.Open();
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }
                }

                // Listeners receive only the id. The column data itself is not passed along.
                OnChronologyColumnUpdated(id);
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Swaps the position indices of Chronology columns with the given
        /// Chronology column IDs.
        /// </summary>
        /// <param name="id1">
        /// Chronology column ID of the first Chronology column.
        /// </param>
        /// <param name="id2">
        /// Chronology column ID of the second Chronology column.
        /// </param>
        public override void SwapPositionChronologyColumn(
            ChronologyColumnId id1,
            ChronologyColumnId id2
        ) {
            if (id1 == null) {
                throw new ArgumentNullException(nameof(id1));
            }
            if (id2 == null) {
                throw new ArgumentNullException(nameof(id2));
            }

            using (
                SQLiteConnection conn =
                    new SQLiteConnection(ConnectionString)
            ) {
                conn.Open();

                try {
                    long id1PositionIndex;
                    long id2PositionIndex;

                    // The transaction is opened with raw SQL on this one connection. That way both
                    // reads and all three writes of the swap commit or roll back together.
                    using (
                        SQLiteCommand cmd =
                             new SQLiteCommand("BEGIN TRANSACTION;")
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }

                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .SelectPositionIndexByIdCmd(id1)
                    ) {
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            // If either column is missing, the method returns before any update
                            // and before the swap notification. A missing column is not an error
                            // here.
                            if (!reader.Read()) {
                                return;
                            }

                            id1PositionIndex =
                                (long)reader["position_index"];
                        }
                    }

                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .SelectPositionIndexByIdCmd(id2)
                    ) {
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return;
                            }

                            id2PositionIndex =
                                (long)reader["position_index"];
                        }
                    }

                    // Parking the first column at -1 means the two columns never hold the same
                    // index while the swap is in progress. Example: id1 at 2 and id2 at 5 become
                    // id1 -1, then id2 2, then id1 5.
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .UpdatePositionIndexCmd(
                                    id1,
                                    -1L
                                )
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }

                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .UpdatePositionIndexCmd(
                                    id2,
                                    id1PositionIndex
                                )
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }

                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .UpdatePositionIndexCmd(
                                    id1,
                                    id2PositionIndex
                                )
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }

                    using (
                        SQLiteCommand cmd =
                            new SQLiteCommand("COMMIT;")
                    ) {
                        cmd.Connection = conn;
                        cmd.ExecuteNonQuery();
                    }
                } catch (Exception ex) {
                    // A failed rollback is swallowed so that the original failure is the one
                    // wrapped and rethrown. Unlike the other methods, any exception here is
                    // wrapped, not only an SQLiteException.
                    try {
                        using (
                            SQLiteCommand cmd =
                                new SQLiteCommand("ROLLBACK;")
                        ) {
                            cmd.Connection = conn;
                            cmd.ExecuteNonQuery();
                        }
                    } catch (Exception) {
                        //ignore
                    }

                    throw new SolteniaKbException(ex.Message, ex);
                }
            }

            // This is raised only after COMMIT succeeded and the connection has been disposed. No
            // rows are locked while listeners run.
            OnChronologyColumnPositionSwapped(
                id1,
                id2
            );
        }

        /// <summary>
        /// Retrieves into the specified table provider all chronology columns
        /// in the Soltenia knowledge base.
        /// </summary>
        /// <param name="tableProvider">
        /// The table provider for falling back on when creating the table.
        /// </param>
        public override void SelectChronologyColumns(
            ChronologyColumnTableProvider tableProvider
        ) {
            if (tableProvider == null) {
                throw new ArgumentNullException(nameof(tableProvider));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory.SelectCmd()
                    ) {
                        using (
                            SQLiteDataAdapter adapt =
                                new SQLiteDataAdapter(cmd)
                        ) {
                            conn.Open();

                            cmd.Connection = conn;

                            tableProvider.Table.Clear();
                            adapt.Fill(tableProvider.Table);
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves the Timeline ID give a Timeline column ID.
        /// </summary>
        /// <param name="id">
        /// The Timeline column ID of the Timeline event of interest.
        /// </param>
        /// <returns>
        /// The Timeline ID that corresponds to the given Timeline column ID, or
        /// <c>null</c> if the Timeline event with the given ID could not be
        /// found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database query.
        /// </exception>
        public override ChronologyId FetchChronologyColumnChronologyId(
            ChronologyColumnId id
        ) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .SelectChronologyIdByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return null;
                            }

                            return new ChronologyId(
                                (long)reader["chronology_id"]
                            );
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves the chronology column position index of the chronology
        /// column with the given <see cref="ChronologyColumnId"/>.
        /// </summary>
        /// <param name="id">
        /// The ID of the chronology column from which the position index is to
        /// be retrieved.
        /// </param>
        /// <returns>
        /// The chronology column position index of the chronology column with
        /// the given <see cref="ChronologyColumnId"/>, or <c>null</c> if the
        /// chronology column with the given ID could not be found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database query.
        /// </exception>
        public override long? FetchChronologyColumnPositionIndex(
            ChronologyColumnId id
        ) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .SelectPositionIndexByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return null;
                            }

                            return (long)reader["position_index"];
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves the chronology column data of the chronology column
        /// with the specified <see cref="ChronologyColumnId"/>.
        /// </summary>
        /// <param name="id">
        /// The ID of the chronology column from which the chronology column data
        /// are to be retrieved.
        /// </param>
        /// <returns>
        /// The chronology column data of the chronology column with the given
        /// <see cref="ChronologyColumnId"/>, or <c>null</c> if the chronology
        /// column with the given ID could not be found.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database query.
        /// </exception>
        public override ChronologyColumnData? FetchChronologyColumnData(
            ChronologyColumnId id
        ) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .SelectDataByIdCmd(id)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            if (!reader.Read()) {
                                return null;
                            }

                            // selection_id may be NULL, meaning the column is tied to no
                            // selection. That maps to a null SelectionId, while the other columns
                            // are cast directly.
                            return new ChronologyColumnData(
                                (
                                    Convert.IsDBNull(reader["selection_id"]) ?
                                        null :
                                        new SelectionId(
                                            (long)reader["selection_id"]
                                        )
                                ),
                                (string)reader["headline"],
                                (bool)reader["include_description"],
                                (bool)reader["include_note"]
                            );
                        }
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Determines whether chronology columns with the given
        /// <see cref="ChronologyId"/> exist.
        /// </summary>
        /// <param name="chronologyId">
        /// The ID of the chronology of interest.
        /// </param>
        /// <returns>
        /// <c>true</c> if chronology columns with the given
        /// <see cref="ChronologyId"/> exist, or <c>false</c> if not.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database query.
        /// </exception>
        public override bool ExistsChronologyColumnByChronologyId(
            ChronologyId chronologyId
        ) {
            if (chronologyId == null) {
                throw new ArgumentNullException(nameof(chronologyId));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .ExistsByChronologyIdCmd(chronologyId)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        // The scalar is read as a boolean; non-zero means the timeline has at
                        // least one column.
                        return Convert.ToBoolean(cmd.ExecuteScalar());
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Determines whether chronology columns with the specified 
        /// <see cref="SelectionId"/> exist.
        /// </summary>
        /// <param name="selectionId">
        /// The Selection event ID of interest.
        /// </param>
        /// <returns>
        /// <c>true</c> if chronology columns with the given
        /// <see cref="SelectionId"/> exist, or <c>false</c> if not.
        /// </returns>
        /// <exception cref="SolteniaKbException">
        /// Problem with database query.
        /// </exception>
        public override bool ExistsChronologyColumnWithSelectionId(
            SelectionId selectionId
        ) {
            if (selectionId == null) {
                throw new ArgumentNullException(nameof(selectionId));
            }

            try {
                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .ExistsWithSelectionIdCmd(selectionId)
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        // A selection still referenced by a column shows up here as true.
                        return Convert.ToBoolean(cmd.ExecuteScalar());
                    }
                }
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Selects the chronology column IDs of the chronology columns with
        /// the given chronology ID.
        /// </summary>
        /// <param name="chronologyId">
        /// The chronology ID of the chronology columns whose chronology column
        /// IDs should be selected.
        /// </param>
        /// <returns>Enumerable collection of the chronology column IDs of the
        /// chronology columns with the given chronology ID. The collection is
        /// empty if the requested data could not be found.</returns>
        public override IEnumerable<ChronologyColumnId>
            SelectChronologyColumnIdsByChronologyId(
            ChronologyId chronologyId
        ) {
            if (chronologyId == null) {
                throw new ArgumentNullException(nameof(chronologyId));
            }

            try {
                List<ChronologyColumnId> rows = new List<ChronologyColumnId>();

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .SelectChronologyColumnIdsByChronologyId(
                                    chronologyId
                                )
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            while (reader.Read()) {
                                rows.Add(
                                    new ChronologyColumnId(
                                        (long)reader["id"]
                                    )
                                );
                            }
                        }
                    }
                }

                return rows;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Each outline carries the position index alongside the column data. A NULL selection_id
        /// becomes a null SelectionId, as in FetchChronologyColumnData, and the list is empty if
        /// the timeline has no columns.
        /// </summary>
        public override IEnumerable<ChronologyColumnOutline>
            SelectChronologyColumnOutlineByChronologyId(
            ChronologyId chronologyId
        ) {
            if (chronologyId == null) {
                throw new ArgumentNullException(nameof(chronologyId));
            }

            try {
                List<ChronologyColumnOutline> rows =
                    new List<ChronologyColumnOutline>();

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .SelectChronologyColumnPositionIndexAndDataByChronologyId(
                                chronologyId
                                )
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            while (reader.Read()) {
                                rows.Add(
                                    new ChronologyColumnOutline(
                                        (long)reader["position_index"],
                                        (
                                            Convert.IsDBNull(reader["selection_id"]) ?
                                                null :
                                                new SelectionId(
                                                    (long)reader["selection_id"]
                                                )
                                        ),
                                        (string)reader["headline"],
                                        (bool)reader["include_description"],
                                        (bool)reader["include_note"]
                                   )
                               );
                            }
                        }
                    }
                }

                // The list is fully built before the connection closes, so callers can enumerate
                // it freely.
                return rows;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Selects the chronology column IDs of the chronology columns that
        /// have selections with the specified ID associated to them.
        /// </summary>
        /// <param name="selectionId">
        /// The ID of the selection whose chronology columns should be
        /// selected.
        /// </param>
        /// <returns>Enumerable collection of the chronology column IDs of the
        /// chronology columns with the given selection ID. The collection is
        /// empty if the requested data could not be found.</returns>
        public override IEnumerable<ChronologyColumnId>
            SelectChronologyColumnIdsWithSelectionId(
            SelectionId selectionId
        ) {
            if (selectionId == null) {
                throw new ArgumentNullException(nameof(selectionId));
            }

            try {
                List<ChronologyColumnId> rows =
                    new List<ChronologyColumnId>();

                using (
                    SQLiteConnection conn =
                        new SQLiteConnection(ConnectionString)
                ) {
                    using (
                        SQLiteCommand cmd =
                            SQLiteChronologyColumnCmdFactory
                                .SelectChronologyColumnIdsWithSelectionIdCmd(
                                    selectionId
                                )
                    ) {
                        conn.Open();
                        cmd.Connection = conn;

                        using (
                            SQLiteDataReader reader =
                                cmd.ExecuteReader()
                        ) {
                            while (reader.Read()) {
                                rows.Add(
                                    new ChronologyColumnId(
                                        (long)reader["id"]
                                    )
                                );
                            }
                        }
                    }
                }

                // An empty list means no column refers to the selection.
                return rows;
            } catch (SQLiteException ex) {
                throw new SolteniaKbException(ex.Message, ex);
            }
        }
    }
}
