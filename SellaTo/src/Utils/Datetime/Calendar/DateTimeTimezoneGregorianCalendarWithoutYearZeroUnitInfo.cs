/*
 * Wraps a Gregorian date and time as a stored universal instant plus an optional offset. It
 * exposes the local reading through an inner Gregorian value built from the instant plus the
 * offset. Field and large-unit getters read that inner value, while JulianSecond, JulianDay and
 * UniversalDateTime read the stored instant. The Add methods and the interval method work in local
 * time and return to universal time by subtracting the same offset, so each Add result keeps the
 * caller's offset.
 */
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Datetime.Calendar
{
    /// <summary>
    /// A Gregorian date shown in local time. JulianSecond holds the stored instant in universal
    /// time, and the fields show that instant after adding the offset.
    /// </summary>
    public struct DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo : IDateTimeNullableTimezoneCalendarUnitInfo
    {

        /// <summary>
        /// Holds the local wall-clock value, meaning the stored instant already shifted by the
        /// offset; only the public instant constructor sets it.
        /// </summary>
        private DateTimeGregorianCalendarWithoutYearZero internalDateTime;

        /// <summary>
        /// The notation is taken as universal time, not local: it becomes the stored instant, and
        /// the fields then show it shifted. For example, 12:00 with +3600 reads 13:00.
        /// </summary>
        public DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo(
            YearMonthDayHourMinuteSecondNotation date, 
            UtcOffset? utcOffset) : 
            this(new DateTimeGregorianCalendarWithoutYearZero(date), utcOffset) { }

        private DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo(DateTimeGregorianCalendarWithoutYearZero utcDateTime, UtcOffset? utcOffset) : 
            this(utcDateTime.JulianSecond, utcOffset) { }

        public DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo(JulianSecond julianSecond, UtcOffset? utcOffset)
        {

            JulianSecond                = julianSecond;
            UtcOffset                   = utcOffset;
            
            // Adding the offset turns the stored instant into the local wall-clock fields; a null
            // offset counts as zero.
            internalDateTime            = new DateTimeGregorianCalendarWithoutYearZero((JulianSecond)(julianSecond + (utcOffset?.SecondsTotal ?? 0)));

        }

        public long Year        { get { return internalDateTime.Year;   } }
        public int  Month       { get { return internalDateTime.Month;  } }
        public int  Day         { get { return internalDateTime.Day;    } }
        public int  Hour        { get { return internalDateTime.Hour;   } }
        public int  Minute      { get { return internalDateTime.Minute; } }
        public int  Second      { get { return internalDateTime.Second; } }

        public UtcOffset? UtcOffset { get; }

        /// <summary>
        /// Through the interface, a missing offset is reported as UtcOffset.Empty instead of null.
        /// </summary>
        UtcOffset IDateTimeTimezoneUnitInfo.UtcOffset { get { return this.UtcOffset ?? SellaTo.Utils.UtcOffset.Empty; } }

        /// <summary>
        /// Treats a missing offset as zero seconds in the Add and interval arithmetic.
        /// </summary>
        private int UtcOffsetSecondsTotal { get { return this.UtcOffset?.SecondsTotal ?? 0; } }

        public CalendarPartition Calendar { get { return CalendarPartition.Gregorian; } }
        
        /// <summary>
        /// Built without the offset, so with +3600 and a local reading of 13:00 this shows 12:00.
        /// </summary>
        public DateTimeGregorianCalendarWithoutYearZero UniversalDateTime { get { return new DateTimeGregorianCalendarWithoutYearZero(this.JulianSecond); } }
        
        public JulianSecond JulianSecond { get; }
        /// <summary>
        /// Uses the stored universal second, so the offset has no effect on it.
        /// </summary>
        public JulianDay    JulianDay    { get { return new JulianDay(this.JulianSecond / JulianSecond.SecondsPerDay); } }

        /// <summary>
        /// Large units come from the local reading, so an instant near a year boundary can fall in
        /// a different decade or century than its universal time would.
        /// </summary>
        public long Decade              { get { return internalDateTime.Decade;              } }
        public long Century             { get { return internalDateTime.Century;             } }
        public long Millennium          { get { return internalDateTime.Millennium;          } }
        public long Decamillennium      { get { return internalDateTime.Decamillennium;      } }
        public long Hectomillennium     { get { return internalDateTime.Hectomillennium;     } }
        public long Megennium           { get { return internalDateTime.Megennium;           } }
        public long Decamegennium       { get { return internalDateTime.Decamegennium;       } }
        public long Hectomegennium      { get { return internalDateTime.Hectomegennium;      } }
        public long Gigennium           { get { return internalDateTime.Gigennium;           } }
        public long Decagigennium       { get { return internalDateTime.Decagigennium;       } }

        /// <summary>
        /// These static helpers delegate to the plain Gregorian type and ignore any offset.
        /// </summary>
        public static int DaysInMonth(long year, int month)
        {
            return DateTimeGregorianCalendarWithoutYearZero.DaysInMonth(year, month);
        }

        public static bool IsLeapYear(long year)
        {
            return DateTimeGregorianCalendarWithoutYearZero.IsLeapYear(year);
        }

        public DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo AddYears(long value)
        {
            // Arithmetic happens on the local fields, and the offset is subtracted again so the
            // constructor's addition restores the same local reading.
            return new DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo((JulianSecond)(internalDateTime.AddYears(value).JulianSecond - UtcOffsetSecondsTotal), this.UtcOffset);
        }

        public DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo AddMonths(long value)
        {
            return new DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo((JulianSecond)(internalDateTime.AddMonths(value).JulianSecond - UtcOffsetSecondsTotal), this.UtcOffset);
        }

        public DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo AddDays(long value)
        {
            // Example with offset +7200: local 31 January 23:00 plus one day is local 1 February
            // 23:00, stored as 21:00 universal.
            return new DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo((JulianSecond)(internalDateTime.AddDays(value).JulianSecond - UtcOffsetSecondsTotal), this.UtcOffset);
        }

        public DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo AddHours(long value)
        {
            return new DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo((JulianSecond)(internalDateTime.AddHours(value).JulianSecond - UtcOffsetSecondsTotal), this.UtcOffset);
        }

        public DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo AddMinutes(long value)
        {
            return new DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo((JulianSecond)(internalDateTime.AddMinutes(value).JulianSecond - UtcOffsetSecondsTotal), this.UtcOffset);
        }

        public DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo AddSeconds(long value)
        {
            return new DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo((JulianSecond)(internalDateTime.AddSeconds(value).JulianSecond - UtcOffsetSecondsTotal), this.UtcOffset);
        }

        public JulianSecondInterval GetDefaultMagnitudeInterval(DateTimeMagnitude magnitude)
        {
            JulianSecondInterval tempInterval = internalDateTime.GetDefaultMagnitudeInterval(magnitude);
            // The interval bounds come from the local reading and are shifted into universal time.
            // For example, with +3600 a local day starting at 00:00 begins at 23:00 universal on
            // the previous day.
            return new JulianSecondInterval((JulianSecond)(tempInterval.Begin - UtcOffsetSecondsTotal), (JulianSecond)(tempInterval.End - UtcOffsetSecondsTotal));
        }

    }
}
