/*
 * Represents a Julian-calendar instant with no year zero as a universal JulianSecond plus an
 * optional UTC offset, and exposes its calendar fields as read at that offset. The constructor
 * adds the offset once to build a local reading. Every field and magnitude getter reads from that
 * local reading, while JulianSecond, JulianDay and UniversalDateTime use the stored universal
 * second. The Add methods and GetDefaultMagnitudeInterval work on the local reading and then
 * subtract the same offset, so their results come back as universal seconds. Each Add returns a
 * new value with the same offset instead of changing this one.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Datetime.Calendar
{
    /// <summary>
    /// https://en.wikipedia.org/wiki/Julian_calendar
    /// https://en.wikipedia.org/wiki/Leap_year
    /// https://en.wikipedia.org/wiki/Universal_Time
    /// Same as DateTimeTimezoneJulianCalendarUnitInfo except that it doesn't have year zero as is in DateTimeTimezoneGregorianCalendarUnitInfo.
    /// Only works with input and output in BC/AD.
    /// </summary>
    public struct DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo : IDateTimeNullableTimezoneCalendarUnitInfo
    {
        /// <summary>
        /// Local reading, equal to the universal JulianSecond shifted by the offset. Year through
        /// Second and the large-unit getters read from here, so they show local values. Only the
        /// constructor assigns it.
        /// </summary>
        private DateTimeJulianCalendarWithoutYearZero internalDateTime;

        /// <summary>
        /// The date fields are turned straight into a JulianSecond, and that second is stored as
        /// the universal one; the offset is then applied on top. So a date whose fields read
        /// 12:00:00, given an offset of +3600 seconds, reports Hour 13.
        /// </summary>
        public DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo(YearMonthDayHourMinuteSecondNotation date, UtcOffset? utcOffset)
            : this(new DateTimeJulianCalendarWithoutYearZero(date), utcOffset) { }

        private DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo(DateTimeJulianCalendarWithoutYearZero utcDateTime, UtcOffset? utcOffset)
            : this(utcDateTime.JulianSecond, utcOffset) { }

        /// <summary>
        /// A null offset counts as zero. Example: an offset of +3600 seconds and JulianSecond J
        /// give a local reading at J+3600.
        /// </summary>
        public DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo(JulianSecond julianSecond, UtcOffset? utcOffset)
        {
            this.JulianSecond = julianSecond;
            this.UtcOffset = utcOffset;
            // The offset enters as a whole number of seconds, cast to int, and a null offset adds
            // nothing. UtcOffsetSecondsTotal follows the same rule so the Add methods can undo
            // this shift exactly.
            this.internalDateTime = new DateTimeJulianCalendarWithoutYearZero((JulianSecond)((long)julianSecond + (utcOffset == null ? 0 : (int)utcOffset.Value.SecondsTotal)));
        }

        #region IDateTimeNullableTimezoneUnitInfo implementation

        public long Year { get { return this.internalDateTime.Year; } }

        public int Month { get { return this.internalDateTime.Month; } }

        public int Day { get { return this.internalDateTime.Day; } }

        public int Hour { get { return this.internalDateTime.Hour; } }

        public int Minute { get { return this.internalDateTime.Minute; } }

        public int Second { get { return this.internalDateTime.Second; } }

        public UtcOffset? UtcOffset { get; }

        /// <summary>
        /// Callers that need a non-nullable offset through the interface get UtcOffset.Empty when
        /// no offset was given.
        /// </summary>
        UtcOffset IDateTimeTimezoneUnitInfo.UtcOffset
        {
            get
            {
                return this.UtcOffset ?? Utils.UtcOffset.Empty;
            }
        }

        /// <summary>
        /// Treats null as zero, matching the constructor. The Add methods and
        /// GetDefaultMagnitudeInterval subtract this value to turn a local second back into a
        /// universal one.
        /// </summary>
        private int UtcOffsetSecondsTotal
        {
            get
            {
                return this.UtcOffset == null ? 0 : (int)this.UtcOffset.Value.SecondsTotal;
            }
        }

        #endregion

        public CalendarPartition Calendar
        {
            get
            {
                return CalendarPartition.Julian;
            }
        }

        /// <summary>
        /// Built from the universal second with no offset, so its fields can differ from this
        /// value's own fields whenever the offset is non-zero. For example, with an offset of -7200
        /// at 01:00 universal, the local reading falls at 23:00 on the previous day, so Day here is
        /// one more than this value's Day.
        /// </summary>
        public DateTimeJulianCalendarWithoutYearZero UniversalDateTime
        {
            get
            {
                return new DateTimeJulianCalendarWithoutYearZero(this.JulianSecond);
            }
        }

        public JulianSecond JulianSecond { get; }

        public JulianDay JulianDay
        {
            get
            {
                // Whole days come from integer division of the universal second, which truncates
                // toward zero and ignores the offset. Every second from -(SecondsPerDay-1) to
                // SecondsPerDay-1 gives day 0.
                return new JulianDay((long)this.JulianSecond / JulianSecond.SecondsPerDay);
            }
        }

        public long Decade { get { return this.internalDateTime.Decade; } }

        public long Century { get { return this.internalDateTime.Century; } }

        public long Millennium { get { return this.internalDateTime.Millennium; } }

        public long Decamillennium { get { return this.internalDateTime.Decamillennium; } }

        public long Hectomillennium { get { return this.internalDateTime.Hectomillennium; } }

        public long Megennium { get { return this.internalDateTime.Megennium; } }

        public long Decamegennium { get { return this.internalDateTime.Decamegennium; } }

        public long Hectomegennium { get { return this.internalDateTime.Hectomegennium; } }

        public long Gigennium { get { return this.internalDateTime.Gigennium; } }

        public long Decagigennium { get { return this.internalDateTime.Decagigennium; } }

        #region IDateUnitInfo implementation

        /// <summary>
        /// Month lengths and leap years come from the no-year-zero Julian calendar and take no
        /// offset.
        /// </summary>
        public static int DaysInMonth(long year, int month)
        {
            return DateTimeJulianCalendarWithoutYearZero.DaysInMonth(year, month);
        }

        public static bool IsLeapYear(long year)
        {
            return DateTimeJulianCalendarWithoutYearZero.IsLeapYear(year);
        }

        /// <summary>
        /// The arithmetic runs on the local reading so that calendar steps follow local fields.
        /// Subtracting the offset turns the result into a universal second before the value is
        /// rebuilt with the same offset. This is the exact reverse of the addition in the
        /// constructor.
        /// </summary>
        public DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo AddYears(long value)
        {
            return new DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo((JulianSecond)((long)this.internalDateTime.AddYears(value).JulianSecond - this.UtcOffsetSecondsTotal), this.UtcOffset);
        }

        public DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo AddMonths(long value)
        {
            return new DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo((JulianSecond)((long)this.internalDateTime.AddMonths(value).JulianSecond - this.UtcOffsetSecondsTotal), this.UtcOffset);
        }

        public DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo AddDays(long value)
        {
            return new DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo((JulianSecond)((long)this.internalDateTime.AddDays(value).JulianSecond - this.UtcOffsetSecondsTotal), this.UtcOffset);
        }

        /// <summary>
        /// Example with offset +3600 and universal J: the local reading is J+3600. Adding 2 hours
        /// gives J+10800 local, and subtracting 3600 gives universal J+7200 with the offset kept.
        /// </summary>
        public DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo AddHours(long value)
        {
            return new DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo((JulianSecond)((long)this.internalDateTime.AddHours(value).JulianSecond - this.UtcOffsetSecondsTotal), this.UtcOffset);
        }

        public DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo AddMinutes(long value)
        {
            return new DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo((JulianSecond)((long)this.internalDateTime.AddMinutes(value).JulianSecond - this.UtcOffsetSecondsTotal), this.UtcOffset);
        }

        public DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo AddSeconds(long value)
        {
            return new DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo((JulianSecond)((long)this.internalDateTime.AddSeconds(value).JulianSecond - this.UtcOffsetSecondsTotal), this.UtcOffset);
        }

        /// <summary>
        /// The interval for a magnitude is found on the local reading, so its bounds follow local
        /// calendar units such as the local day. Both ends are then moved back by the offset into
        /// universal seconds. With an offset of +3600, each bound comes out 3600 seconds earlier
        /// than the local interval's.
        /// </summary>
        public JulianSecondInterval GetDefaultMagnitudeInterval(DateTimeMagnitude magnitude)
        {
            JulianSecondInterval interval = this.internalDateTime.GetDefaultMagnitudeInterval(magnitude);
            return new JulianSecondInterval((JulianSecond)((long)interval.Begin - this.UtcOffsetSecondsTotal), (JulianSecond)((long)interval.End - this.UtcOffsetSecondsTotal));
        }
        #endregion
    }
}
