/*
 * Reads one event row by id from SQLite and turns it into EventData. NewCommand builds a
 * parameterised SELECT limited to one row, and Selector gives the base query provider a row
 * mapper. The mapper rebuilds the language, the texts and an optional date interval. The interval
 * comes from one shared date magnitude plus, for each of the begin and end points, a calendar
 * partition and an optional UTC offset pair, each read from separate left-bound and right-bound
 * columns.
 */
using System;
using System.Data;
using System.Data.SQLite;

using SellaTo.Utils;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier.SQLite.Events
{
  public class SQLiteEventSelectByIdQry : SQLiteQueryProvider<EventData>
  {
    public SQLiteEventSelectByIdQry(
      string connectionString,
      EventId eventId
      )
      : base(connectionString)
    {
      if (eventId == null)
      {
        throw new ArgumentNullException("eventId");
      }
      this.EventId = eventId;
    }

    public EventId EventId { get; }

    protected override SQLiteCommand NewCommand()
    {
      // Columns are selected by name because RowToEventData reads them by name; adding a field
      // means extending both this list and the mapper.
      var cmd = new SQLiteCommand(@"
        SELECT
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
        WHERE
          id=@id
        LIMIT 1
        ");
      cmd.Parameters.AddRange(
        new SQLiteParameter[] {
          new SQLiteParameter("@id", EventId),
        });
      return cmd;
    }

    protected override Func<IDataRecord, EventData> Selector
    {
      get
      {
        return RowToEventData;
      }
    }

    private static EventData RowToEventData(IDataRecord row)
    {
      // SQLite integers arrive as long, so each nullable column is read with "as long?" and
      // narrowed to int; a NULL value yields null.
      var dateMagnitudeInt32 =
        (int?)
          (row["date_magnitude"] as long?);
      var dateMagnitude = (DateTimeMagnitude?)dateMagnitudeInt32;
      var begLeftBoundCalendarStr = row["begin_left_bound_calendar"] as string;
      var begRightBoundCalendarStr = row["begin_right_bound_calendar"] as string;
      // Both calendar columns must be present, otherwise the partition is null. The pair left "J"
      // and right "G" maps to JulianGregorian. Any other pair uses only the left string's first
      // character, cast to CalendarPartition, so in that case the right value is ignored.
      var begBoundsCalendar =
        (begLeftBoundCalendarStr == null || begRightBoundCalendarStr == null) ? null
        : (begLeftBoundCalendarStr == "J" && begRightBoundCalendarStr == "G") ? CalendarPartition.JulianGregorian
        : (CalendarPartition)begLeftBoundCalendarStr[0];
      var begLeftBoundUtcOffsetInt32 =
        (int?)
          (row["begin_left_bound_utc_offset"] as long?);
      var begLeftBoundUtcOffset = (int?)begLeftBoundUtcOffsetInt32;
      var begRightBoundUtcOffsetInt32 =
        (int?)
          (row["begin_right_bound_utc_offset"] as long?);
      var begRightBoundUtcOffset = (int?)begRightBoundUtcOffsetInt32;
      // An offset pair exists only when both bounds are non-null; if either is missing, the pair
      // is dropped entirely.
      var begBoundsUtcOffset =
        (begLeftBoundUtcOffset != null && begRightBoundUtcOffset != null) ? new UtcOffsetPair(new UtcOffset((int)begLeftBoundUtcOffset), new UtcOffset((int)begRightBoundUtcOffset))
        : ((UtcOffsetPair?)null);
      var endLeftBoundCalendarStr = row["end_left_bound_calendar"] as string;
      var endRightBoundCalendarStr = row["end_right_bound_calendar"] as string;
      // Applies the same rule as the begin calendar, to the end columns.
      var endBoundsCalendar =
        (endLeftBoundCalendarStr == null || endRightBoundCalendarStr == null) ? null
        : (endLeftBoundCalendarStr == "J" && endRightBoundCalendarStr == "G") ? CalendarPartition.JulianGregorian
        : (CalendarPartition)endLeftBoundCalendarStr[0];
      var endLeftBoundUtcOffsetInt32 =
        (int?)
          (row["end_left_bound_utc_offset"] as long?);
      var endLeftBoundUtcOffset = (int?)endLeftBoundUtcOffsetInt32;
      var endRightBoundUtcOffsetInt32 =
        (int?)
          (row["end_right_bound_utc_offset"] as long?);
      var endRightBoundUtcOffset = (int?)endRightBoundUtcOffsetInt32;
      var endBoundsUtcOffset =
        (endLeftBoundUtcOffset != null && endRightBoundUtcOffset != null) ? new UtcOffsetPair(new UtcOffset((int)endLeftBoundUtcOffset), new UtcOffset((int)endRightBoundUtcOffset))
        : ((UtcOffsetPair?)null);
      // The interval stays null unless the magnitude and both calendar partitions are present.
      // Missing offsets do not prevent it; they only leave the offset pair null.
      VagueLocalJulianSecondInterval dateInterval = null;
      if (dateMagnitude != null && begBoundsCalendar != null && endBoundsCalendar != null)
      {
        // begin_js and end_js are cast straight to long, so whenever the conditions above hold,
        // these columns must contain integers.
        var begin =
          new VagueLocalJulianSecond(
            (long)row["begin_js"],
            new Utils.Datetime.DateTimePartitionUnit(
              (DateTimeMagnitude)dateMagnitude,
              begBoundsCalendar,
              begBoundsUtcOffset));
        var end =
          new VagueLocalJulianSecond(
            (long)row["end_js"],
            new Utils.Datetime.DateTimePartitionUnit(
              (DateTimeMagnitude)dateMagnitude,
              endBoundsCalendar,
              endBoundsUtcOffset));
        dateInterval = new VagueLocalJulianSecondInterval(begin, end);
      }
      // These four columns are cast directly to string, so each must be non-NULL for the row to
      // map.
      return new EventData(
        new Language((string)row["language"]),
        (string)row["label"],
        (string)row["description"],
        (string)row["note"],
        dateInterval);
    }
  }
}
