/*
 * Defines the event table, with text fields and a nullable set of date columns, and loads it
 * through the access object. It turns cached rows back into event records. EventById only searches
 * the rows already loaded, so Fill must run before it can find anything. RowToEvent rebuilds an
 * optional vague date range from the magnitude, calendar, UTC offset and Julian second columns. If
 * any of the required parts is absent, the event gets a null range instead of a partial one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SellaTo.DataTier;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.Utils;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;

namespace SellaTo.LogicTier
{
	public class EventTableProvider : BaseTableProvider
	{
		public EventTableProvider(SolteniaKbAccess solteniaKb) : base(solteniaKb)
		{
			var id = new System.Data.DataColumn();
			id.AllowDBNull = false;
			id.ColumnName = "id";
			id.DataType = typeof(long);
			var language = new System.Data.DataColumn();
			language.AllowDBNull = false;
			language.ColumnName = "language";
			language.DataType = typeof(string);
			var label = new System.Data.DataColumn();
			label.AllowDBNull = false;
			label.ColumnName = "label";
			label.DataType = typeof(string);
			var description = new System.Data.DataColumn();
			description.AllowDBNull = false;
			description.ColumnName = "description";
			description.DataType = typeof(string);
			var note = new System.Data.DataColumn();
			note.AllowDBNull = false;
			note.ColumnName = "note";
			note.DataType = typeof(string);
			// Every date-related column from here on accepts DBNull, because an event can be
			// stored with no date at all.
			var dateMagnitude = new System.Data.DataColumn();
			dateMagnitude.AllowDBNull = true;
			dateMagnitude.ColumnName = "date_magnitude";
			dateMagnitude.DataType = typeof(int);
			var dateMagnitudeIntervalBeginJs = new System.Data.DataColumn();
			dateMagnitudeIntervalBeginJs.AllowDBNull = true;
			dateMagnitudeIntervalBeginJs.ColumnName = "date_magnitude_interval_begin_js";
			dateMagnitudeIntervalBeginJs.DataType = typeof(long);
			var dateMagnitudeIntervalEndJs = new System.Data.DataColumn();
			dateMagnitudeIntervalEndJs.AllowDBNull = true;
			dateMagnitudeIntervalEndJs.ColumnName = "date_magnitude_interval_end_js";
			dateMagnitudeIntervalEndJs.DataType = typeof(long);
			var beginJs = new System.Data.DataColumn();
			beginJs.AllowDBNull = true;
			beginJs.ColumnName = "begin_js";
			beginJs.DataType = typeof(long);
			var beginLeftBoundCalendar = new System.Data.DataColumn();
			beginLeftBoundCalendar.AllowDBNull = true;
			beginLeftBoundCalendar.ColumnName = "begin_left_bound_calendar";
			beginLeftBoundCalendar.DataType = typeof(string);
			var beginLeftBoundUtcOffset = new System.Data.DataColumn();
			beginLeftBoundUtcOffset.AllowDBNull = true;
			beginLeftBoundUtcOffset.ColumnName = "begin_left_bound_utc_offset";
			beginLeftBoundUtcOffset.DataType = typeof(int);
			var beginRightBoundCalendar = new System.Data.DataColumn();
			beginRightBoundCalendar.AllowDBNull = true;
			beginRightBoundCalendar.ColumnName = "begin_right_bound_calendar";
			beginRightBoundCalendar.DataType = typeof(string);
			var beginRightBoundUtcOffset = new System.Data.DataColumn();
			beginRightBoundUtcOffset.AllowDBNull = true;
			beginRightBoundUtcOffset.ColumnName = "begin_right_bound_utc_offset";
			beginRightBoundUtcOffset.DataType = typeof(int);
			var endJs = new System.Data.DataColumn();
			endJs.AllowDBNull = true;
			endJs.ColumnName = "end_js";
			endJs.DataType = typeof(long);
			var endLeftBoundCalendar = new System.Data.DataColumn();
			endLeftBoundCalendar.AllowDBNull = true;
			endLeftBoundCalendar.ColumnName = "end_left_bound_calendar";
			endLeftBoundCalendar.DataType = typeof(string);
			var endLeftBoundUtcOffset = new System.Data.DataColumn();
			endLeftBoundUtcOffset.AllowDBNull = true;
			endLeftBoundUtcOffset.ColumnName = "end_left_bound_utc_offset";
			endLeftBoundUtcOffset.DataType = typeof(int);
			var endRightBoundCalendar = new System.Data.DataColumn();
			endRightBoundCalendar.AllowDBNull = true;
			endRightBoundCalendar.ColumnName = "end_right_bound_calendar";
			endRightBoundCalendar.DataType = typeof(string);
			var endRightBoundUtcOffset = new System.Data.DataColumn();
			endRightBoundUtcOffset.AllowDBNull = true;
			endRightBoundUtcOffset.ColumnName = "end_right_bound_utc_offset";
			endRightBoundUtcOffset.DataType = typeof(int);
			this.Table.Columns.AddRange(new[]
			{
				id, language, label, description, note,
				dateMagnitude, dateMagnitudeIntervalBeginJs, dateMagnitudeIntervalEndJs, beginJs,
				beginLeftBoundCalendar, beginLeftBoundUtcOffset, beginRightBoundCalendar, beginRightBoundUtcOffset,
				endJs,
				endLeftBoundCalendar, endLeftBoundUtcOffset, endRightBoundCalendar, endRightBoundUtcOffset
			});
			this.Table.PrimaryKey = new[] {id};
		}

		public void Fill()
		{
			this.SolteniaKb.SelectEvents(this);
			this.IsInvalidated = false;
		}

		/// <summary>
		/// Searches only the loaded rows by primary key and makes no database call. It returns null
		/// when the id is absent, including when Fill has not run yet.
		/// </summary>
		public EventRecord EventById(EventId eventId)
		{
			if (eventId == null) throw new ArgumentNullException("eventId");
			// Find matches against the long id column that was set as the primary key in the
			// constructor.
			var row = this.Table.Rows.Find(eventId.ID);
			if (row == null) return null;
			return RowToEvent(row);
		}

		public static EventRecord RowToEvent(DataRow row)
		{
			if (row == null) throw new ArgumentNullException("row");
			// A DBNull cell is not an int, so the "as" conversion yields null instead of throwing.
			// The same pattern is used for every nullable column below.
			var dateMagnitudeColumnValue = row["date_magnitude"] as int?;
			DateTimeMagnitude? eventDateMagnitude = dateMagnitudeColumnValue != null
				? (DateTimeMagnitude?) dateMagnitudeColumnValue
				: (DateTimeMagnitude?) null;
			var beginLeftBoundCalendarColumnValue = row["begin_left_bound_calendar"] as string;
			var beginRightBoundCalendarColumnValue = row["begin_right_bound_calendar"] as string;
			// The partition is null if either calendar code is missing. For example, a left code
			// of "J" and a right code of "G" give JulianGregorian. Any other pair converts the
			// first character of the left code to a CalendarPartition, and the right code is then
			// not consulted.
			var eventBeginPartition = beginLeftBoundCalendarColumnValue == null || beginRightBoundCalendarColumnValue == null
				? null
				: (beginLeftBoundCalendarColumnValue == "J" && beginRightBoundCalendarColumnValue == "G"
					? CalendarPartition.JulianGregorian
					: (CalendarPartition) beginLeftBoundCalendarColumnValue[0]);
			var beginLeftBoundUtcOffsetColumnValue = row["begin_left_bound_utc_offset"] as int?;
			var beginRightBoundUtcOffsetColumnValue = row["begin_right_bound_utc_offset"] as int?;
			// A pair is built only when both offsets are present. A single missing offset gives a
			// null pair, never a half-filled one.
			UtcOffsetPair? eventBeginUtcOffsetPair = beginLeftBoundUtcOffsetColumnValue != null && beginRightBoundUtcOffsetColumnValue != null
				? (UtcOffsetPair?) new UtcOffsetPair(
					new UtcOffset(beginLeftBoundUtcOffsetColumnValue.Value),
					new UtcOffset(beginRightBoundUtcOffsetColumnValue.Value))
				: (UtcOffsetPair?) null;
			var endLeftBoundCalendarColumnValue = row["end_left_bound_calendar"] as string;
			var endRightBoundCalendarColumnValue = row["end_right_bound_calendar"] as string;
			var eventEndPartition = endLeftBoundCalendarColumnValue == null || endRightBoundCalendarColumnValue == null
				? null
				: (endLeftBoundCalendarColumnValue == "J" && endRightBoundCalendarColumnValue == "G"
					? CalendarPartition.JulianGregorian
					: (CalendarPartition) endLeftBoundCalendarColumnValue[0]);
			var endLeftBoundUtcOffsetColumnValue = row["end_left_bound_utc_offset"] as int?;
			var endRightBoundUtcOffsetColumnValue = row["end_right_bound_utc_offset"] as int?;
			UtcOffsetPair? eventEndUtcOffsetPair = endLeftBoundUtcOffsetColumnValue != null && endRightBoundUtcOffsetColumnValue != null
				? (UtcOffsetPair?) new UtcOffsetPair(
					new UtcOffset(endLeftBoundUtcOffsetColumnValue.Value),
					new UtcOffset(endRightBoundUtcOffsetColumnValue.Value))
				: (UtcOffsetPair?) null;
			// The range needs the magnitude and both partitions, while a null UTC offset pair is
			// still accepted. Both bounds share the same magnitude. Because begin_js and end_js
			// are unboxed directly, a row with those three parts must also hold both Julian second
			// values.
			VagueLocalJulianSecondInterval eventDateTimeRange = eventDateMagnitude == null || eventBeginPartition == null || eventEndPartition == null
				? null
				: new VagueLocalJulianSecondInterval(
					new VagueLocalJulianSecond(
						(long) row["begin_js"],
						new DateTimePartitionUnit(eventDateMagnitude.Value, eventBeginPartition, eventBeginUtcOffsetPair)),
					new VagueLocalJulianSecond(
						(long) row["end_js"],
						new DateTimePartitionUnit(eventDateMagnitude.Value, eventEndPartition, eventEndUtcOffsetPair))
				)
			;
			// The language column's text is wrapped in a Language object. Description and note are
			// non-nullable in the schema, so they are cast directly.
			return new EventRecord(
				new EventId((long) row["id"]),
				new EventData(
					new Language((string) row["language"]),
					(string) row["label"],
					(string) row["description"],
					(string) row["note"],
					eventDateTimeRange
				)
			);
		}
	}
}
