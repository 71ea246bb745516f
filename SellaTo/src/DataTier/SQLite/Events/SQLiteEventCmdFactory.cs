/*
 * Builds parameterized SQLite commands for the event table: creating it, inserting a row with an
 * id chosen by SQLite or with a given id, updating, deleting, and selecting every row in
 * chronological order. Each method returns a new command with no connection, so the caller must
 * attach a connection, execute it and dispose it. The two inserts and the update bind the same
 * seventeen data columns the same way. They bind four text fields, then either all-null date
 * columns when the event has no date, or values taken from the date, where a calendar code 'C' is
 * split into 'J' for the left bound and 'G' for the right. CreateTableCmd has to have run on a
 * database before the other commands can find the event table.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using SellaTo.Utils;
using SellaTo.Info.Data;
using SellaTo.Info.Compositions;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier.SQLite.Events {
  /// <summary>
  /// Stateless factory: nothing is cached, so every call builds a separate command and parameter
  /// set.
  /// </summary>
  internal static class SQLiteEventCmdFactory {
    /// <summary>
    /// IF NOT EXISTS makes this safe to run on every start, but an existing event table is left
    /// unchanged even if its columns differ. INTEGER PRIMARY KEY makes id the rowid, so SQLite
    /// assigns it when an insert omits it. The CHECK constraints are the rules the insert and
    /// update commands must keep: language and label non-empty, date_magnitude NULL or 0 to 15, and
    /// each calendar column NULL, 'G' or 'J'.
    /// </summary>
    internal static SQLiteCommand CreateTableCmd() {
        return new SQLiteCommand(
@"
        CREATE TABLE IF NOT EXISTS event (
          id INTEGER PRIMARY KEY NOT NULL,
          language TEXT NOT NULL CHECK(language <> ''),
          label TEXT NOT NULL CHECK(label <> ''),
          description TEXT NOT NULL,
          note TEXT NOT NULL,
          date_magnitude INTEGER CHECK ((date_magnitude IS NULL) OR ((date_magnitude >= 0 ) AND (date_magnitude <=15))),
          date_magnitude_interval_begin_js INTEGER,
          date_magnitude_interval_end_js INTEGER,
          begin_js INTEGER,
          begin_left_bound_calendar CHAR(1) CHECK ((begin_left_bound_calendar IS NULL) OR (begin_left_bound_calendar = 'G' ) OR (begin_left_bound_calendar = 'J')), 
          begin_left_bound_utc_offset INTEGER,  
          begin_right_bound_calendar CHAR(1) CHECK ((begin_right_bound_calendar IS NULL) OR (begin_right_bound_calendar = 'G' ) OR (begin_right_bound_calendar = 'J')), 
          begin_right_bound_utc_offset INTEGER,  
          end_js INTEGER,
          end_left_bound_calendar CHAR(1) CHECK ((end_left_bound_calendar IS NULL) OR (end_left_bound_calendar = 'G' ) OR (end_left_bound_calendar = 'J')), 
          end_left_bound_utc_offset INTEGER, 
          end_right_bound_calendar CHAR(1) CHECK ((end_right_bound_calendar IS NULL) OR (end_right_bound_calendar = 'G' ) OR (end_right_bound_calendar = 'J')), 
          end_right_bound_utc_offset INTEGER
        )
        ");
    }

    /// <summary>
    /// Omits id so SQLite assigns the next rowid. Only data itself is checked here; a broken row,
    /// such as an empty label or an out-of-range magnitude, is rejected by the table's CHECK
    /// constraints when the command executes, not when it is built.
    /// </summary>
    internal static SQLiteCommand InsertCmd(EventData data) {
      if (data == null) { throw new ArgumentNullException("data"); }
      var cmd = new SQLiteCommand(
        @"
        INSERT INTO event (

          language, 
          label, 
          description, 
          note, 
          date_magnitude, 
          date_magnitude_interval_begin_js, 
          date_magnitude_interval_end_js, 
          begin_js, 
          begin_left_bound_calendar, 
          begin_left_bound_utc_offset, 
          begin_right_bound_calendar, 
          begin_right_bound_utc_offset, 
          end_js, 
          end_left_bound_calendar, 
          end_left_bound_utc_offset, 
          end_right_bound_calendar, 
          end_right_bound_utc_offset

        ) VALUES (

          @language, 
          @label,
          @description,
          @note, 
          @date_magnitude, 
          @date_magnitude_interval_begin_js,
          @date_magnitude_interval_end_js, 
          @begin_js, 
          @begin_left_bound_calendar, 
          @begin_left_bound_utc_offset, 
          @begin_right_bound_calendar, 
          @begin_right_bound_utc_offset,
          @end_js, 
          @end_left_bound_calendar, 
          @end_left_bound_utc_offset, 
          @end_right_bound_calendar, 
          @end_right_bound_utc_offset

        )
        ");
      // Text columns are NOT NULL, so a null description or note passed here fails at execution
      // with a constraint error.
      cmd.Parameters.AddRange(new SQLiteParameter[] {
        new SQLiteParameter("@language" , data.Language.IetfLanguageTag), 
        new SQLiteParameter("@label" , data.EventLabel), 
        new SQLiteParameter("@description" , data.Description), 
        new SQLiteParameter("@note" , data.Note),
      });
      // An undated event stores NULL in all thirteen date columns; the CHECK constraints on
      // magnitude and calendar columns explicitly allow NULL, so this row is valid.
      if (data.Date == null) {
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude", null));
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude_interval_begin_js", null));
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude_interval_end_js", null));
        cmd.Parameters.Add(new SQLiteParameter("@begin_js", null)); 
        cmd.Parameters.Add(new SQLiteParameter("@begin_left_bound_calendar", null));
        cmd.Parameters.Add(new SQLiteParameter("@begin_left_bound_utc_offset", null));
        cmd.Parameters.Add(new SQLiteParameter("@begin_right_bound_calendar", null));
        cmd.Parameters.Add(new SQLiteParameter("@begin_right_bound_utc_offset", null));
        cmd.Parameters.Add(new SQLiteParameter("@end_js", null)); 
        cmd.Parameters.Add(new SQLiteParameter("@end_left_bound_calendar", null));
        cmd.Parameters.Add(new SQLiteParameter("@end_left_bound_utc_offset", null)); 
        cmd.Parameters.Add(new SQLiteParameter("@end_right_bound_calendar", null));
        cmd.Parameters.Add(new SQLiteParameter("@end_right_bound_utc_offset", null));
      }
      else {
        // The table only accepts 'G' or 'J', so a 'C' calendar is stored as two bounds. For
        // example, a begin calendar 'C' gives left bound 'J' and right bound 'G', while 'G' gives
        // 'G' for both. Any code other than 'C', 'G' or 'J' passes through and fails the CHECK on
        // execution.
        char beginLeftBoundCalendar = (data.Date.Begin.Calendar.CharValue == 'C')
          ? 'J' : data.Date.Begin.Calendar.CharValue;
        char beginRightBoundCalendar = (data.Date.Begin.Calendar.CharValue == 'C')
          ? 'G' : data.Date.Begin.Calendar.CharValue;
        char endLeftBoundCalendar = (data.Date.End.Calendar.CharValue == 'C')
          ? 'J' : data.Date.End.Calendar.CharValue;
        char endRightBoundCalendar = (data.Date.End.Calendar.CharValue == 'C')
          ? 'G' : data.Date.End.Calendar.CharValue;
        // Magnitude is stored as its integer value; the column CHECK requires 0 to 15, so a larger
        // value is rejected on execution.
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude", (int)data.Date.Magnitude));
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude_interval_begin_js", data.Date.DefaultMagnitudeInterval.Begin));
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude_interval_end_js", data.Date.DefaultMagnitudeInterval.End)); 
        cmd.Parameters.Add(new SQLiteParameter("@begin_js", data.Date.Begin.JulianSecond)); 
        cmd.Parameters.Add(new SQLiteParameter("@begin_left_bound_calendar", beginLeftBoundCalendar.ToString()));
        // The null-conditional yields null when UtcOffsets is null, which is stored as NULL.
        // Otherwise the first entry feeds the left bound and the second the right bound, as total
        // minutes.
        cmd.Parameters.Add(new SQLiteParameter("@begin_left_bound_utc_offset", data.Date.Begin.UtcOffsets?.FirstEntry.MinutesTotal));
        cmd.Parameters.Add(new SQLiteParameter("@begin_right_bound_calendar", beginRightBoundCalendar.ToString()));
        cmd.Parameters.Add(new SQLiteParameter("@begin_right_bound_utc_offset", data.Date.Begin.UtcOffsets?.SecondEntry.MinutesTotal));
        cmd.Parameters.Add(new SQLiteParameter("@end_js", data.Date.End.JulianSecond)); 
        cmd.Parameters.Add(new SQLiteParameter("@end_left_bound_calendar", endLeftBoundCalendar.ToString()));
        cmd.Parameters.Add(new SQLiteParameter("@end_left_bound_utc_offset", data.Date.End.UtcOffsets?.FirstEntry.MinutesTotal)); 
        cmd.Parameters.Add(new SQLiteParameter("@end_right_bound_calendar", endRightBoundCalendar.ToString()));
        cmd.Parameters.Add(new SQLiteParameter("@end_right_bound_utc_offset", data.Date.End.UtcOffsets?.SecondEntry.MinutesTotal));
      }
      // The caller owns the returned command and its parameters, and should dispose it after
      // execution.
      return cmd;
    }

    /// <summary>
    /// Reinserts a record under its existing key by binding id explicitly instead of letting SQLite
    /// choose one. If a row with that id is still present, the PRIMARY KEY makes the execution fail
    /// rather than overwrite it. Only rec is null-checked; a null rec.Data throws when its members
    /// are read below.
    /// </summary>
    internal static SQLiteCommand InsertRedoCmd(EventRecord rec) {
      if (rec == null) { throw new ArgumentNullException("rec"); }
      var cmd = new SQLiteCommand(
        @"
        INSERT INTO event (

          id, 
          language, 
          label,
          description,
          note, 
          date_magnitude,
          date_magnitude_interval_begin_js, 
          date_magnitude_interval_end_js,
          begin_js, 
          begin_left_bound_calendar, 
          begin_left_bound_utc_offset, 
          begin_right_bound_calendar, 
          begin_right_bound_utc_offset,
          end_js, 
          end_left_bound_calendar,
          end_left_bound_utc_offset,
          end_right_bound_calendar, 
          end_right_bound_utc_offset

        ) VALUES (

          @id,
          @language,
          @label,
          @description, 
          @note, 
          @date_magnitude, 
          @date_magnitude_interval_begin_js, 
          @date_magnitude_interval_end_js, 
          @begin_js, 
          @begin_left_bound_calendar, 
          @begin_left_bound_utc_offset,
          @begin_right_bound_calendar,
          @begin_right_bound_utc_offset,
          @end_js, 
          @end_left_bound_calendar, 
          @end_left_bound_utc_offset,
          @end_right_bound_calendar, 
          @end_right_bound_utc_offset

        )
        ");
      // Unlike InsertCmd, @id comes first and is bound from rec.Key, so the row keeps the identity
      // it had before.
      cmd.Parameters.AddRange(new SQLiteParameter[] {
        new SQLiteParameter("@id" , rec.Key),
        new SQLiteParameter("@language" , rec.Data.Language.IetfLanguageTag), 
        new SQLiteParameter("@label" , rec.Data.EventLabel), 
        new SQLiteParameter("@description" , rec.Data.Description), 
        new SQLiteParameter("@note" , rec.Data.Note),
      });
      // Same null-date handling as InsertCmd: all date columns NULL, which the constraints allow.
      if (rec.Data.Date == null) {
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude", null));
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude_interval_begin_js", null));
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude_interval_end_js", null));
        cmd.Parameters.Add(new SQLiteParameter("@begin_js", null)); 
        cmd.Parameters.Add(new SQLiteParameter("@begin_left_bound_calendar", null));
        cmd.Parameters.Add(new SQLiteParameter("@begin_left_bound_utc_offset", null));
        cmd.Parameters.Add(new SQLiteParameter("@begin_right_bound_calendar", null));
        cmd.Parameters.Add(new SQLiteParameter("@begin_right_bound_utc_offset", null));
        cmd.Parameters.Add(new SQLiteParameter("@end_js", null)); 
        cmd.Parameters.Add(new SQLiteParameter("@end_left_bound_calendar", null));
        cmd.Parameters.Add(new SQLiteParameter("@end_left_bound_utc_offset", null)); 
        cmd.Parameters.Add(new SQLiteParameter("@end_right_bound_calendar", null));
        cmd.Parameters.Add(new SQLiteParameter("@end_right_bound_utc_offset", null));
      }
      else {
        // Same 'C' split as in InsertCmd: 'C' becomes 'J' on the left bound and 'G' on the right,
        // so the stored row matches one built by InsertCmd from equal data.
        char beginLeftBoundCalendar = (rec.Data.Date.Begin.Calendar.CharValue == 'C')
          ? 'J' : rec.Data.Date.Begin.Calendar.CharValue;
        char beginRightBoundCalendar = (rec.Data.Date.Begin.Calendar.CharValue == 'C')
          ? 'G' : rec.Data.Date.Begin.Calendar.CharValue;
        char endLeftBoundCalendar = (rec.Data.Date.End.Calendar.CharValue == 'C')
          ? 'J' : rec.Data.Date.End.Calendar.CharValue;
        char endRightBoundCalendar = (rec.Data.Date.End.Calendar.CharValue == 'C')
          ? 'G' : rec.Data.Date.End.Calendar.CharValue;
        // The interval begin and end written here are the first two ORDER BY keys in SelectCmd, so
        // they decide where the row appears in listings.
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude", (int)rec.Data.Date.Magnitude));
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude_interval_begin_js", rec.Data.Date.DefaultMagnitudeInterval.Begin));
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude_interval_end_js", rec.Data.Date.DefaultMagnitudeInterval.End)); 
        cmd.Parameters.Add(new SQLiteParameter("@begin_js", rec.Data.Date.Begin.JulianSecond)); 
        cmd.Parameters.Add(new SQLiteParameter("@begin_left_bound_calendar", beginLeftBoundCalendar.ToString()));
        cmd.Parameters.Add(new SQLiteParameter("@begin_left_bound_utc_offset", rec.Data.Date.Begin.UtcOffsets?.FirstEntry.MinutesTotal));
        cmd.Parameters.Add(new SQLiteParameter("@begin_right_bound_calendar", beginRightBoundCalendar.ToString()));
        cmd.Parameters.Add(new SQLiteParameter("@begin_right_bound_utc_offset", rec.Data.Date.Begin.UtcOffsets?.SecondEntry.MinutesTotal));
        cmd.Parameters.Add(new SQLiteParameter("@end_js", rec.Data.Date.End.JulianSecond)); 
        cmd.Parameters.Add(new SQLiteParameter("@end_left_bound_calendar", endLeftBoundCalendar.ToString()));
        cmd.Parameters.Add(new SQLiteParameter("@end_left_bound_utc_offset", rec.Data.Date.End.UtcOffsets?.FirstEntry.MinutesTotal)); 
        cmd.Parameters.Add(new SQLiteParameter("@end_right_bound_calendar", endRightBoundCalendar.ToString()));
        cmd.Parameters.Add(new SQLiteParameter("@end_right_bound_utc_offset", rec.Data.Date.End.UtcOffsets?.SecondEntry.MinutesTotal));
      }
      return cmd;
    }

    /// <summary>
    /// The EventId is bound directly as the parameter value. An id with no matching row deletes
    /// nothing and raises no error at execution.
    /// </summary>
    internal static SQLiteCommand DeleteCmd(EventId id) {
      if (id == null) { throw new ArgumentNullException("id"); } 
      var cmd = new SQLiteCommand("DELETE FROM event WHERE id=@id");
      cmd.Parameters.AddRange(new SQLiteParameter[] { 
        new SQLiteParameter("@id", id)
      });
      return cmd;
    }

    /// <summary>
    /// Overwrites every stored column of the row whose id equals rec.Key, so any field left unset
    /// in rec.Data is written as given, not kept from the old row. If no row has that id, execution
    /// changes zero rows without failing.
    /// </summary>
    internal static SQLiteCommand UpdateCmd(EventRecord rec) {
      if (rec == null) { throw new ArgumentNullException("rec"); }
      var cmd = new SQLiteCommand(
        @"
        UPDATE 
          event 
        SET
          language = @language,
          label = @label,
          description = @description,
          note = @note,
          date_magnitude = @date_magnitude, 
          date_magnitude_interval_begin_js = @date_magnitude_interval_begin_js, 
          date_magnitude_interval_end_js = @date_magnitude_interval_end_js, 
          begin_js = @begin_js, 
          begin_left_bound_calendar = @begin_left_bound_calendar, 
          begin_left_bound_utc_offset = @begin_left_bound_utc_offset, 
          begin_right_bound_calendar = @begin_right_bound_calendar, 
          begin_right_bound_utc_offset = @begin_right_bound_utc_offset, 
          end_js = @end_js, 
          end_left_bound_calendar = @end_left_bound_calendar, 
          end_left_bound_utc_offset = @end_left_bound_utc_offset, 
          end_right_bound_calendar = @end_right_bound_calendar, 
          end_right_bound_utc_offset = @end_right_bound_utc_offset
        WHERE 
          id = @id
        ");
      // @id only selects the row in the WHERE clause; the id itself is never changed.
      cmd.Parameters.AddRange(new SQLiteParameter[] {
        new SQLiteParameter("@id", rec.Key), 
        new SQLiteParameter("@language" , rec.Data.Language.IetfLanguageTag), 
        new SQLiteParameter("@label" , rec.Data.EventLabel), 
        new SQLiteParameter("@description" , rec.Data.Description), 
        new SQLiteParameter("@note" , rec.Data.Note),
      });
      // A record whose date was removed clears all thirteen date columns of the existing row to
      // NULL.
      if (rec.Data.Date == null) {
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude", null));
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude_interval_begin_js", null));
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude_interval_end_js", null));
        cmd.Parameters.Add(new SQLiteParameter("@begin_js", null)); 
        cmd.Parameters.Add(new SQLiteParameter("@begin_left_bound_calendar", null));
        cmd.Parameters.Add(new SQLiteParameter("@begin_left_bound_utc_offset", null));
        cmd.Parameters.Add(new SQLiteParameter("@begin_right_bound_calendar", null));
        cmd.Parameters.Add(new SQLiteParameter("@begin_right_bound_utc_offset", null));
        cmd.Parameters.Add(new SQLiteParameter("@end_js", null)); 
        cmd.Parameters.Add(new SQLiteParameter("@end_left_bound_calendar", null));
        cmd.Parameters.Add(new SQLiteParameter("@end_left_bound_utc_offset", null)); 
        cmd.Parameters.Add(new SQLiteParameter("@end_right_bound_calendar", null));
        cmd.Parameters.Add(new SQLiteParameter("@end_right_bound_utc_offset", null));
      }
      else {
        // Same 'C' split as the inserts, so updating a row with unchanged data writes back the
        // same calendar codes.
        char beginLeftBoundCalendar = (rec.Data.Date.Begin.Calendar.CharValue == 'C')
          ? 'J' : rec.Data.Date.Begin.Calendar.CharValue;
        char beginRightBoundCalendar = (rec.Data.Date.Begin.Calendar.CharValue == 'C')
          ? 'G' : rec.Data.Date.Begin.Calendar.CharValue;
        char endLeftBoundCalendar = (rec.Data.Date.End.Calendar.CharValue == 'C')
          ? 'J' : rec.Data.Date.End.Calendar.CharValue;
        char endRightBoundCalendar = (rec.Data.Date.End.Calendar.CharValue == 'C')
          ? 'G' : rec.Data.Date.End.Calendar.CharValue;
        // Magnitude and both interval ends are rewritten together with the bounds, keeping them
        // consistent with the current date.
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude", (int)rec.Data.Date.Magnitude));
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude_interval_begin_js", rec.Data.Date.DefaultMagnitudeInterval.Begin));
        cmd.Parameters.Add(new SQLiteParameter("@date_magnitude_interval_end_js", rec.Data.Date.DefaultMagnitudeInterval.End)); 
        cmd.Parameters.Add(new SQLiteParameter("@begin_js", rec.Data.Date.Begin.JulianSecond)); 
        cmd.Parameters.Add(new SQLiteParameter("@begin_left_bound_calendar", beginLeftBoundCalendar.ToString()));
        cmd.Parameters.Add(new SQLiteParameter("@begin_left_bound_utc_offset", rec.Data.Date.Begin.UtcOffsets?.FirstEntry.MinutesTotal));
        cmd.Parameters.Add(new SQLiteParameter("@begin_right_bound_calendar", beginRightBoundCalendar.ToString()));
        cmd.Parameters.Add(new SQLiteParameter("@begin_right_bound_utc_offset", rec.Data.Date.Begin.UtcOffsets?.SecondEntry.MinutesTotal));
        cmd.Parameters.Add(new SQLiteParameter("@end_js", rec.Data.Date.End.JulianSecond)); 
        cmd.Parameters.Add(new SQLiteParameter("@end_left_bound_calendar", endLeftBoundCalendar.ToString()));
        cmd.Parameters.Add(new SQLiteParameter("@end_left_bound_utc_offset", rec.Data.Date.End.UtcOffsets?.FirstEntry.MinutesTotal)); 
        cmd.Parameters.Add(new SQLiteParameter("@end_right_bound_calendar", endRightBoundCalendar.ToString()));
        cmd.Parameters.Add(new SQLiteParameter("@end_right_bound_utc_offset", rec.Data.Date.End.UtcOffsets?.SecondEntry.MinutesTotal));
      }
      return cmd;
    }
 
    /// <summary>
    /// Reads every event with no filter. Rows are sorted by interval begin, then begin_js, end_js,
    /// interval end, magnitude and language. id comes last, and because it is unique, two rows
    /// never tie, so the order is the same on every run. In ascending order SQLite sorts NULL
    /// before any value, so undated events, whose date columns are all NULL, come first and are
    /// ordered by language and id.
    /// </summary>
    internal static SQLiteCommand SelectCmd() {
      var cmd = new SQLiteCommand(
        @"
        SELECT
          id,
          language,
          label,
          description,
          note,
          date_magnitude,
          date_magnitude_interval_begin_js, 
          date_magnitude_interval_end_js,
          begin_js, 
          begin_left_bound_calendar, 
          begin_left_bound_utc_offset, 
          begin_right_bound_calendar, 
          begin_right_bound_utc_offset, 
          end_js, 
          end_left_bound_calendar, 
          end_left_bound_utc_offset, 
          end_right_bound_calendar, 
          end_right_bound_utc_offset
        FROM
          event
        ORDER BY
          date_magnitude_interval_begin_js, 
          begin_js, 
          end_js, 
          date_magnitude_interval_end_js, 
          date_magnitude, 
          language, 
          id
        ");
      // The select takes no parameters; the caller attaches a connection and reads the columns in
      // the order listed above.
      return cmd;
    }
  }
}
