using System;
using System.Collections.Generic;
using System.Data;

using SellaTo.Info.TypedKeys;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Utils;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;

using SellaTo.DataTier;

namespace SellaTo.LogicTier
{
    /// <summary>
    /// Manages the selection-entry table of a <see cref="SolteniaKbAccess"/>
    /// object.
    /// </summary>
    public class SelectionEntryTableProvider : BaseTableProvider
    {
        /// <summary>
        /// Column names and types here must match the names read back in RowToSelectionEntryView,
        /// or those casts and lookups fail.
        /// </summary>
        public SelectionEntryTableProvider(SolteniaKbAccess solteniaKb)
            : base(solteniaKb)
        {
            var colId = new DataColumn();
            colId.AllowDBNull = false;
            colId.ColumnName = "id";
            colId.DataType = typeof(long);

            var colSelectionId = new DataColumn();
            colSelectionId.AllowDBNull = false;
            colSelectionId.ColumnName = "selection_id";
            colSelectionId.DataType = typeof(long);

            var colEventId = new DataColumn();
            colEventId.AllowDBNull = false;
            colEventId.ColumnName = "event_id";
            colEventId.DataType = typeof(long);

            var colLanguage = new DataColumn();
            colLanguage.AllowDBNull = false;
            colLanguage.ColumnName = "language";
            colLanguage.DataType = typeof(string);

            var colLabel = new DataColumn();
            colLabel.AllowDBNull = false;
            colLabel.ColumnName = "label";
            colLabel.DataType = typeof(string);

            var colDateMagnitude = new DataColumn();
            // Every date column allows DBNull, because an entry may have no date; a null
            // date_magnitude or calendar yields a null date.
            colDateMagnitude.AllowDBNull = true;
            colDateMagnitude.ColumnName = "date_magnitude";
            colDateMagnitude.DataType = typeof(int);

            var colDateMagnitudeIntervalBeginJs = new DataColumn();
            colDateMagnitudeIntervalBeginJs.AllowDBNull = true;
            colDateMagnitudeIntervalBeginJs.ColumnName = "date_magnitude_interval_begin_js";
            colDateMagnitudeIntervalBeginJs.DataType = typeof(long);

            var colDateMagnitudeIntervalEndJs = new DataColumn();
            colDateMagnitudeIntervalEndJs.AllowDBNull = true;
            colDateMagnitudeIntervalEndJs.ColumnName = "date_magnitude_interval_end_js";
            colDateMagnitudeIntervalEndJs.DataType = typeof(long);

            var colBeginJs = new DataColumn();
            colBeginJs.AllowDBNull = true;
            colBeginJs.ColumnName = "begin_js";
            colBeginJs.DataType = typeof(long);

            var colBeginLeftBoundCalendar = new DataColumn();
            colBeginLeftBoundCalendar.AllowDBNull = true;
            colBeginLeftBoundCalendar.ColumnName = "begin_left_bound_calendar";
            colBeginLeftBoundCalendar.DataType = typeof(string);

            var colBeginLeftBoundUtcOffset = new DataColumn();
            colBeginLeftBoundUtcOffset.AllowDBNull = true;
            colBeginLeftBoundUtcOffset.ColumnName = "begin_left_bound_utc_offset";
            colBeginLeftBoundUtcOffset.DataType = typeof(int);

            var colBeginRightBoundCalendar = new DataColumn();
            colBeginRightBoundCalendar.AllowDBNull = true;
            colBeginRightBoundCalendar.ColumnName = "begin_right_bound_calendar";
            colBeginRightBoundCalendar.DataType = typeof(string);

            var colBeginRightBoundUtcOffset = new DataColumn();
            colBeginRightBoundUtcOffset.AllowDBNull = true;
            colBeginRightBoundUtcOffset.ColumnName = "begin_right_bound_utc_offset";
            colBeginRightBoundUtcOffset.DataType = typeof(int);

            var colEndJs = new DataColumn();
            colEndJs.AllowDBNull = true;
            colEndJs.ColumnName = "end_js";
            colEndJs.DataType = typeof(long);

            var colEndLeftBoundCalendar = new DataColumn();
            colEndLeftBoundCalendar.AllowDBNull = true;
            colEndLeftBoundCalendar.ColumnName = "end_left_bound_calendar";
            colEndLeftBoundCalendar.DataType = typeof(string);

            var colEndLeftBoundUtcOffset = new DataColumn();
            colEndLeftBoundUtcOffset.AllowDBNull = true;
            colEndLeftBoundUtcOffset.ColumnName = "end_left_bound_utc_offset";
            colEndLeftBoundUtcOffset.DataType = typeof(int);

            var colEndRightBoundCalendar = new DataColumn();
            colEndRightBoundCalendar.AllowDBNull = true;
            colEndRightBoundCalendar.ColumnName = "end_right_bound_calendar";
            colEndRightBoundCalendar.DataType = typeof(string);

            var colEndRightBoundUtcOffset = new DataColumn();
            colEndRightBoundUtcOffset.AllowDBNull = true;
            colEndRightBoundUtcOffset.ColumnName = "end_right_bound_utc_offset";
            colEndRightBoundUtcOffset.DataType = typeof(int);

            Table.Columns.AddRange(new DataColumn[]
            {
                colId,
                colSelectionId,
                colEventId,
                colLanguage,
                colLabel,
                colDateMagnitude,
                colDateMagnitudeIntervalBeginJs,
                colDateMagnitudeIntervalEndJs,
                colBeginJs,
                colBeginLeftBoundCalendar,
                colBeginLeftBoundUtcOffset,
                colBeginRightBoundCalendar,
                colBeginRightBoundUtcOffset,
                colEndJs,
                colEndLeftBoundCalendar,
                colEndLeftBoundUtcOffset,
                colEndRightBoundCalendar,
                colEndRightBoundUtcOffset
            });

            // Keyed on the entry ID, so a second fill row with the same ID replaces or collides
            // with the first rather than being added twice.
            Table.PrimaryKey = new DataColumn[] {colId};
        }

        /// <summary>
        /// Fills up the selection-entry table with the valid user records and
        /// marks it as non-outdated.
        /// </summary>
        public void Fill()
        {
            // The table is marked current only after the select returns; if the select throws, it
            // stays invalidated.
            this.SolteniaKb.SelectSelectionEntries(this);
            this.IsInvalidated = false;
        }

        /// <summary>
        /// Gets a value indicating whether the given event exists in the user
        /// table.
        /// </summary>
        /// <param name="eventId">Database ID of the event.</param>
        /// <returns>
        /// True, if the given event exists in the user table; otherwise,
        /// false.
        /// </returns>
        public bool ExistsSelectionEntryByEventId(
            EventId eventId)
        {
            // Only this lookup checks for null; the other lookups below pass their arguments
            // straight to SolteniaKb.
            if (eventId == null)
            {
                throw new ArgumentNullException(nameof(eventId));
            }

            return SolteniaKb.ExistsSelectionEntryByEventId(eventId);
        }

        /// <summary>
        /// Gets a value indicating whether the given selection has at least 
        /// one entry.
        /// </summary>
        /// <param name="selectionId">Database ID of the selection.</param>
        /// <returns>
        /// True, if the given selection has at least one entry in the table; 
        /// otherwise, false.
        /// </returns>
        public bool ExistsSelectionEntryBySelectionId(SelectionId selectionId)
        {
            return SolteniaKb.ExistsSelectionEntryBySelectionId(selectionId);
        }

        /// <summary>
        /// Gets a value indicating whether at least one chronology column is
        /// bound to the selection with the given id.
        /// </summary>
        /// <param name="selectionId">The id of the selection.</param>
        /// <returns>
        /// Returns true if there is at least one chronology column bound to the
        /// selection with the given id; otherwise, return false.
        /// </returns>
        public bool ExistsChronologyColumnWithSelectionId(SelectionId selectionId)
        {
            return SolteniaKb.ExistsChronologyColumnWithSelectionId(selectionId);
        }

        /// <summary>
        /// Gets the ID of the selection the selection entry with the given ID
        /// is contained in.
        /// </summary>
        /// <param name="id">ID of the selection entry.</param>
        /// <returns>ID of the selection.</returns>
        public SelectionId GetSelectionEntrySelectionIdById(SelectionEntryId id)
        {
            return this.SolteniaKb.FetchSelectionEntrySelectionId(id);
        }

        /// <summary>
        /// Gets the ID of the selection entry contained in the selection with
        /// the given id and represents the event with the given event id.
        /// </summary>
        /// <param name="selectionId">ID of the selection.</param>
        /// <param name="eventId">ID of the event.</param>
        /// <returns>ID of the selection entry.</returns>
        public SelectionEntryId GetSelectionEntryIdBySelectionIdAndEventId(
            SelectionId selectionId, EventId eventId)
        {
            return this.SolteniaKb.SelectSelectionEntryIdBySelectionIdAndEventId(
                selectionId, eventId);
        }

        /// <summary>
        /// Gets a sequence of IDs of all selection entries representing the
        /// given event.
        /// </summary>
        /// <param name="eventId">ID of the event.</param>
        /// <returns>Sequence of IDs of the selection entries.</returns>
        public IEnumerable<SelectionEntryId> GetSelectionEntryIdsByEventId(EventId eventId)
        {
            return this.SolteniaKb.SelectSelectionEntryIdsByEventId(eventId);
        }

        /// <summary>
        /// Gets a sequence of IDs of all selection entries contained in the
        /// selection with the given selection id.
        /// </summary>
        /// <param name="selectionId">ID of the selection.</param>
        /// <returns>Sequence of IDs of the selection entries.</returns>
        public IEnumerable<SelectionEntryId> GetSelectionEntryIdsBySelectionId(
            SelectionId selectionId)
        {
            return this.SolteniaKb.SelectSelectionEntryIdsBySelectionId(selectionId);
        }

        /// <summary>
        /// Transforms a <see cref="DataRow"/> table row to a <see
        /// cref="SelectionEntryViewRecord"/>.
        /// 
        /// <para>The input row is retrieved from a query against this table
        /// provider and is expected to have the same structure.</para>
        /// </summary>
        /// <param name="row">Valid table row with this table format.</param>
        /// <returns>
        /// A <see cref="SelectionEntryViewRecord"/> that holds all the data of
        /// the table row.
        /// </returns>
        public static SelectionEntryViewRecord RowToSelectionEntryView(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            // The "as int?" test is false for DBNull, so a missing magnitude leaves dateMagnitude
            // null rather than throwing.
            var dateMagnitudeExists = row["date_magnitude"] as int? != null;
            DateTimeMagnitude? dateMagnitude = null;

            if (dateMagnitudeExists)
            {
                dateMagnitude = (DateTimeMagnitude) ((int) row["date_magnitude"]);
            }

            string beginLeftBoundCalendar = row["begin_left_bound_calendar"] as string;
            string beginRightBoundCalendar = row["begin_right_bound_calendar"] as string;
            CalendarPartition beginCalendarRange = null;

            // A calendar range is built only when both bounds are present; if either is null, the
            // begin date is dropped.
            if (beginLeftBoundCalendar != null && beginRightBoundCalendar != null)
            {
                // The mixed pair left "J", right "G" maps to JulianGregorian. Any other pair is
                // taken from the first character of the left bound alone, so the right bound is
                // ignored there.
                if (beginLeftBoundCalendar == "J" && beginRightBoundCalendar == "G")
                {
                    beginCalendarRange = CalendarPartition.JulianGregorian;
                }
                else
                {
                    beginCalendarRange = (CalendarPartition) beginLeftBoundCalendar[0];
                }
            }

            int? beginLeftBoundUtcOffset = row["begin_left_bound_utc_offset"] as int?;
            int? beginRightBoundUtcOffset = row["begin_right_bound_utc_offset"] as int?;
            UtcOffsetPair? beginUtcOffsetRange = null;

            // A UTC offset pair needs both bounds; if either is missing, the pair stays null and
            // the date is still built without it.
            if (beginLeftBoundUtcOffset != null && beginRightBoundUtcOffset != null)
            {
                beginUtcOffsetRange = new UtcOffsetPair(
                    new UtcOffset((int) beginLeftBoundUtcOffset),
                    new UtcOffset((int) beginRightBoundUtcOffset));
            }

            string endLeftBoundCalendar = row["end_left_bound_calendar"] as string;
            string endRightBoundCalendar = row["end_right_bound_calendar"] as string;
            CalendarPartition endCalendarRange = null;

            // Decoded by the same rule as the begin calendar, so the two blocks must be kept in
            // step.
            if (endLeftBoundCalendar != null && endRightBoundCalendar != null)
            {
                if (endLeftBoundCalendar == "J" && endRightBoundCalendar == "G")
                {
                    endCalendarRange = CalendarPartition.JulianGregorian;
                }
                else
                {
                    endCalendarRange = (CalendarPartition) endLeftBoundCalendar[0];
                }
            }

            int? endLeftBoundUtcOffset = row["end_left_bound_utc_offset"] as int?;
            int? endRightBoundUtcOffset = row["end_right_bound_utc_offset"] as int?;
            UtcOffsetPair? endUtcOffsetRange = null;

            if (endLeftBoundUtcOffset != null && endRightBoundUtcOffset != null)
            {
                endUtcOffsetRange = new UtcOffsetPair(
                    new UtcOffset((int) endLeftBoundUtcOffset),
                    new UtcOffset((int) endRightBoundUtcOffset));
            }

            VagueLocalJulianSecondInterval date;

            // Only the magnitude and the two calendar ranges gate the date. If begin_js or end_js
            // is DBNull while these are set, the unboxing casts below throw InvalidCastException.
            if (dateMagnitude == null
                || beginCalendarRange == null
                || endCalendarRange == null)
            {
                date = null;
            }
            else
            {
                // Both ends share one magnitude, but each keeps its own calendar range and offset
                // pair.
                date = new VagueLocalJulianSecondInterval(
                    new VagueLocalJulianSecond(
                        (long) row["begin_js"],
                        new DateTimePartitionUnit(
                            (DateTimeMagnitude) dateMagnitude,
                            beginCalendarRange,
                            beginUtcOffsetRange)),
                    new VagueLocalJulianSecond(
                        (long) row["end_js"],
                        new DateTimePartitionUnit(
                            (DateTimeMagnitude) dateMagnitude,
                            endCalendarRange,
                            endUtcOffsetRange)));
            }

            // id, selection_id and event_id must be at least 1, since the typed key constructors
            // reject lower values.
            return new SelectionEntryViewRecord(
                new SelectionEntryId((long) row["id"]),
                new SelectionEntryViewData(
                    new SelectionId((long) row["selection_id"]),
                    new EventId((long) row["event_id"]),
                    new Language((string) row["language"]),
                    (string) row["label"],
                    date
                ));
        }
    }
}
