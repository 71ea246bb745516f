/*
 * Represents a proleptic Gregorian date-time whose year numbering skips zero. It is stored as a
 * count of Julian seconds together with the calendar fields decoded from it. Each constructor runs
 * Setup, which derives Year through Second from the Julian second, so the fields and the second
 * agree. The notation constructor first encodes the input fields into a Julian second and then
 * validates them by comparing the decoded fields with the input. Add methods shift the Julian
 * second directly for fixed-length units and rebuild from adjusted fields for years and months;
 * GetDefaultMagnitudeInterval uses them to find the span of the unit that contains this value.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Datetime.Calendar
{
    /// <summary>
    /// Value type whose properties have private setters that only the constructors and Setup
    /// assign, so Add methods return new instances instead of changing this one.
    /// </summary>
    public struct DateTimeGregorianCalendarWithoutYearZero : IDateTimeUnitInfo, IDateUnitInfo, IDayOfWeekInfo // not a true gregorian calendar representation as year 0 is never used, the year before 1 is year -1
    {
        #region Constructor

        /// <param name="date"> Local YearMonthDayHourMinuteSecondNotation instance. </param>
        /// <exception cref="ArgumentException"> Given year, month and/or day number are invalid. </exception>
        public DateTimeGregorianCalendarWithoutYearZero( YearMonthDayHourMinuteSecondNotation date )
        {
            // use YearMonthDayHourMinuteSecondNotation, might throw ArgumentNullException & ArgumentException
            if ( date == null )
                throw new ArgumentNullException( "date" );
            else
            {
                // A struct constructor must assign every field before it can call an instance
                // method such as Setup; Setup overwrites all of these placeholders.
                this.Year = -4714;
                this.Month = 11;
                this.Day = 24;
                this.Hour = 0;
                this.Minute = 0;
                this.Second = 0;
                this.julianSecond = ( JulianSecond ) 0L;
            }

            // actual implementation taken from http://en.wikipedia.org/wiki/Julian_day#Converting_Gregorian_calendar_date_to_Julian_Day_Number
            var a = ( 14 - date.MonthOfYear ) / 12;
            // Integer division makes a equal to 1 for January and February and 0 otherwise, so
            // those two months count as the end of the previous year and the leap day falls last;
            // adding 4800 keeps y positive for years after -4800.
            var y = date.Year + 4800 - a;

            // take into account no year 0
            if ( date.Year < 0 )
                ++y;

            // m numbers months from March as 0 through February as 11.
            var m = date.MonthOfYear + 12 * a - 3;

            // Worked example for 2000-01-01 12:00:00: a=1, y=6799, m=10, so the day number is
            // 1+306+2481635+1699-67+16-32045 = 2451545, and the hour term is (12-12)*3600 = 0. The
            // result is 2451545 whole days of seconds, which means Julian seconds count from noon.
            var julianSecond = ( date.DayOfMonth + ( long ) Math.Floor( ( 153 * m + 2 ) / 5m ) + 365 * y + ( long ) Math.Floor( y / 4m ) - ( long ) Math.Floor( y / 100m ) + ( long ) Math.Floor( y / 400m ) - 32045 ) * JulianSecond.SecondsPerDay +
                ( date.HourOfDay - 12 ) * DateTimeMetricUnits.SecondsInHour + date.MinuteOfHour * DateTimeMetricUnits.SecondsInMinutes + date.SecondOfMinute;

            // Setup decodes the encoded second back into fields. An impossible input such as
            // February 30 encodes to a day in March, so the decoded fields differ from the input
            // and the check below throws.
            this.Setup( ( JulianSecond ) julianSecond );

            // have to do our own checks instead of comparing dates because of possible time discrepancies between local time and utc time
            if ( this.Year != date.Year || this.Month != date.MonthOfYear || this.Day != date.DayOfMonth || this.Hour != date.HourOfDay || this.Minute != date.MinuteOfHour || this.Second != date.SecondOfMinute )
                throw new ArgumentException( string.Format( "Invalid date-time specified: {0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}", date.Year, date.MonthOfYear, date.DayOfMonth, date.HourOfDay, date.MinuteOfHour, date.SecondOfMinute ) );
        }
        /// <exception cref="ArgumentException"> Given year, month and/or day are invalid. </exception>
        public DateTimeGregorianCalendarWithoutYearZero( long year, int month, int day ) : this( new YearMonthDayHourMinuteSecondNotation( year, month, day, 0, 0, 0 ) )
        {
        }
        /// <summary>
        /// Performs no validation; every long Julian second maps to a valid date.
        /// </summary>
        public DateTimeGregorianCalendarWithoutYearZero( JulianSecond julianSecond )
        {
            this.Year = -4714;
            this.Month = 11;
            this.Day = 24;
            this.Hour = 0;
            this.Minute = 0;
            this.Second = 0;
            this.julianSecond = ( JulianSecond ) 0L;

            this.Setup( julianSecond );
        }
        /// Setup the date-time with the given Julian Second.
        private void Setup( JulianSecond julianSecond )
        {
            // Stored first because every calendar field below is derived from this value alone.
            this.julianSecond = julianSecond;

            // actual implementation taken from http://en.wikipedia.org/wiki/Julian_day#Converting_Gregorian_calendar_date_to_Julian_Day_Number
            var j = ( long ) Math.Floor( ( ( long ) julianSecond + 12 * JulianSecond.SecondsPerHour ) / ( decimal ) JulianSecond.SecondsPerDay );
            // j is the whole day number. Adding 12 hours moves the day boundary from noon to
            // midnight, and Math.Floor sends negative seconds to the earlier day instead of toward
            // zero. f shifts j by a fixed offset before the cycle divisions below.
            var f = j + 32044;
            // g counts centuries of 146097/4 = 36524.25 days, and dg is the day within the current
            // century.
            var g = ( long ) Math.Floor( ( 4 * f + 3 ) / 146097m );
            var dg = f - Math.Floor( 146097 * g / 4m );
            // c counts years of 1461/4 = 365.25 days within the century, and dc is the day within
            // the year counted from March 1.
            var c = ( long ) Math.Floor( ( 4 * dg + 3 ) / 1461m );
            var dc = dg - Math.Floor( 1461 * c / 4m );
            // b is the month index from March (0) to February (11), using 153 days per five
            // months; Day is dc minus the days in the preceding months, plus 1.
            var b = ( long ) Math.Floor( ( 5 * dc + 2 ) / 153m );
            this.Day = Convert.ToInt32( dc - Math.Floor( ( 153 * b + 2 ) / 5m ) + 1 );
            // b of 10 or 11 is January or February, so 12 is subtracted from the month and 1 is
            // added to the year.
            this.Month = Convert.ToInt32( b + 3 - 12 * Math.Floor( b / 10m ) );
            // Year here is astronomical, so year 0 exists. The check below lowers Year for days
            // before 1721426, which is the day number the constructor's formula gives for
            // 0001-01-01, so astronomical 0 becomes -1 and -1 becomes -2.
            this.Year = 100 * g + c - 4800 + ( long ) Math.Floor( b / 10m );
            // s is the second of the day counted from midnight; the second modulo keeps it in
            // 0..86399 when the Julian second is negative.
            var s = Convert.ToInt32( ( ( ( long ) julianSecond + 12 * JulianSecond.SecondsPerHour ) % JulianSecond.SecondsPerDay + JulianSecond.SecondsPerDay ) % JulianSecond.SecondsPerDay );
            this.Hour = Convert.ToInt32( Math.Floor( s / ( decimal ) DateTimeMetricUnits.SecondsInHour ) );
            this.Minute = Convert.ToInt32( Math.Floor( ( s % DateTimeMetricUnits.SecondsInHour ) / ( decimal ) DateTimeMetricUnits.SecondsInMinutes ) );
            this.Second = s % DateTimeMetricUnits.SecondsInMinutes;

            // cope with the change from no year 0 to the change to year 0
            if ( j < 1721426 )
                --this.Year;
        }
        #endregion

        #region ITimescale members

        #region Unit

        /// <summary> The year in a sequence of 1 unit earlier than the year 1 were numbered from the year 1 down; in particular, the year before year 1 is year -1 </summary>
        public long Year
        {
            // Setup never produces 0, because astronomical year 0 is shifted to -1.
            readonly get;
            private set;
        }
        public int Month
        {
            readonly get;
            private set;
        }
        public int Day
        {
            readonly get;
            private set;
        }
        public int Hour
        {
            readonly get;
            private set;
        }
        public int Minute
        {
            readonly get;
            private set;
        }
        public int Second
        {
            readonly get;
            private set;
        }

        /// <summary>
        /// Backing store for JulianSecond; only Setup assigns it.
        /// </summary>
        JulianSecond julianSecond;

        #endregion

        #region Coherent units

        public JulianSecond JulianSecond
        {
            // This is the value the Add methods and GetDefaultMagnitudeInterval compute from.
            get { return this.julianSecond; }
        }
        public JulianDay JulianDay
        {
            // Uses plain long division, which truncates toward zero and omits the 12-hour shift
            // and flooring that Setup applies.
            get { return new JulianDay( ( long ) this.JulianSecond / JulianSecond.SecondsPerDay ); }
        }
        /// <summary>
        /// Example: for 2000-01-01 12:00:00 the shifted count is 2451544 days; adding 2 gives
        /// 2451546, and mod 7 that is 6.
        /// </summary>
        public DayOfWeek DayOfWeek
        {
            // Shifting back 12 hours aligns with midnight before dividing into days; the division
            // rounds down and Mod keeps the result in 0..6, so negative counts work too.
            get { return ( DayOfWeek ) MathUtils.Mod( MathUtils.FloorDiv( ( long ) this.JulianSecond - 12 * JulianSecond.SecondsPerHour, JulianSecond.SecondsPerDay ) + 2, DayInfo.DaysInWeek ); }
        }

        #endregion

        #region Non-coherent units based on decimal system

        public long Decade
        {
            // Rounds away from zero, so years 1 to 10 are decade 1 and years -1 to -10 are decade
            // -1. For example, 2000 gives 2009/10 = 200, 2001 gives 201, and -11 gives -20/10 =
            // -2. The larger units below follow the same pattern.
            get { return ( this.Year + Math.Sign( this.Year ) * 9 ) / 10; }
        }
        public long Century
        {
            get { return ( this.Year + Math.Sign( this.Year ) * 99 ) / 100; }
        }
        public long Millennium
        {
            get { return ( this.Year + Math.Sign( this.Year ) * 999 ) / 1000; }
        }
        public long Decamillennium
        {
            get { return ( this.Year + Math.Sign( this.Year ) * 9999 ) / 10000; }
        }
        public long Hectomillennium
        {
            get { return ( this.Year + Math.Sign( this.Year ) * 99999 ) / 100000; }
        }
        public long Megennium
        {
            get { return ( this.Year + Math.Sign( this.Year ) * 999999 ) / 1000000; }
        }
        public long Decamegennium
        {
            get { return ( this.Year + Math.Sign( this.Year ) * 9999999 ) / 10000000; }
        }
        public long Hectomegennium
        {
            get { return ( this.Year + Math.Sign( this.Year ) * 99999999 ) / 100000000; }
        }
        public long Gigennium
        {
            get { return ( this.Year + Math.Sign( this.Year ) * 999999999 ) / 1000000000; }
        }
        public long Decagigennium
        {
            // The long suffix is needed because 9999999999 does not fit in an int.
            get { return ( this.Year + Math.Sign( this.Year ) * 9999999999L ) / 10000000000; }
        }

        #endregion

        #endregion

        #region Methods

        /// <exception cref="ArgumentOutOfRangeException"> Month value out of range. </exception>
        public static int DaysInMonth( long year, int month )
        {
            // Only months 1 through 12 are accepted.
            if ( month < 1 || month > DateTimeMetricUnits.MonthsInYear )
                throw new ArgumentOutOfRangeException( string.Format( "Invalid month specified: {0}.", month ) );

            // The tables are indexed from 0, so month 1 reads index 0.
            return IsLeapYear( year ) ? DaysInMonthLeapYear[month - 1] : DaysInMonthNotLeapYear[month - 1];
        }
        /// <exception cref="ArgumentException"> Year 0 is specified. </exception>
        public static bool IsLeapYear( long year )
        {
            // Year 0 does not exist in this numbering, so it is rejected rather than mapped.
            if ( year == 0 )
                throw new ArgumentException( "Invalid year 0 specified." );
            else if ( year < 0 )
                ++year;

            // Negative years were shifted to astronomical numbering above, so -1 tests as 0 and is
            // leap, and -5 tests as -4 and is leap. C# % keeps the sign of the dividend, and -4 %
            // 4 is 0.
            return year % 4 == 0 && ( year % 100 != 0 || year % 400 == 0 );
        }

        public DateTimeGregorianCalendarWithoutYearZero AddYears( long value )
        {
            // The sum can land on or skip over 0. For example, 1 + (-1) gives 0, which becomes -1,
            // and -1 + 5 gives 4, which becomes 5 because year 0 is not counted.
            var year = this.Year + value;

            // no year 0 so we need to adjust if the current year is year 1 or year -1, and the new year is year 0
            if ( this.Year < 0 && year >= 0 )
                ++year;
            else if ( this.Year > 0 && year <= 0 )
                --year;

            var day = this.Day;

            // February 29 moved to a common year becomes February 28; otherwise the constructor
            // would reject the date.
            if ( this.Day == 29 && this.Month == 2 && !IsLeapYear( year ) )
                --day;

            // Goes through the validating constructor, so the time of day is kept unchanged.
            return new DateTimeGregorianCalendarWithoutYearZero( new YearMonthDayHourMinuteSecondNotation( year, this.Month, day, this.Hour, this.Minute, this.Second ) );
        }
        public DateTimeGregorianCalendarWithoutYearZero AddMonths( long value )
        {
            // Both quotient and remainder truncate toward zero, so negative values give a negative
            // month offset, which the branch below wraps.
            var years = value / DateTimeMetricUnits.MonthsInYear;
            var months = Convert.ToInt32( value % DateTimeMetricUnits.MonthsInYear );

            var month = this.Month + months;

            // Example: January plus -1 gives month 0, which becomes December of the previous year.
            if ( month > DateTimeMetricUnits.MonthsInYear )
            {
                month -= DateTimeMetricUnits.MonthsInYear;
                ++years;
            }
            else if ( month < 1 )
            {
                month += DateTimeMetricUnits.MonthsInYear;
                --years;
            }

            // The year-zero skip matches AddYears: December of year 1 minus one month becomes
            // December of year -1.
            var year = this.Year + years;

            // no year 0 so we need to adjust if the current year is year 1 or year -1, and the new year is year 0
            if ( this.Year < 0 && year >= 0 )
                ++year;
            else if ( this.Year > 0 && year <= 0 )
                --year;

            var day = this.Day;

            // the day may not exist in the new month
            if ( month == 2 )
            {
                // The day is clamped to the target month's length, so January 31 plus one month
                // gives February 28 or 29.
                if ( IsLeapYear( year ) )
                {
                    if ( day > 29 )
                        day = 29;
                }
                else if ( day > 28 )
                    day = 28;
            }
            else if ( day == 31 )
            {
                // Only day 31 needs clamping in the 30-day months, because every month has at
                // least 30 days apart from February, which is handled above.
                switch ( month )
                {
                case ( int ) DateTimeMonthOfYear.April:
                case ( int ) DateTimeMonthOfYear.June:
                case ( int ) DateTimeMonthOfYear.September:
                case ( int ) DateTimeMonthOfYear.November:
                    day = 30;
                    break;
                }
            }

            // Hour, minute and second are carried over unchanged.
            return new DateTimeGregorianCalendarWithoutYearZero( new YearMonthDayHourMinuteSecondNotation( year, month, day, this.Hour, this.Minute, this.Second ) );
        }
        public DateTimeGregorianCalendarWithoutYearZero AddDays( long value )
        {
            // Days, hours, minutes and seconds have a fixed length in Julian seconds, so no
            // calendar rules apply and no validation can fail.
            return new DateTimeGregorianCalendarWithoutYearZero( ( JulianSecond ) ( ( long ) this.julianSecond + value * JulianSecond.SecondsPerDay ) );
        }
        public DateTimeGregorianCalendarWithoutYearZero AddHours( long value )
        {
            return new DateTimeGregorianCalendarWithoutYearZero( ( JulianSecond ) ( ( long ) this.julianSecond + value * DateTimeMetricUnits.SecondsInHour ) );
        }
        public DateTimeGregorianCalendarWithoutYearZero AddMinutes( long value )
        {
            return new DateTimeGregorianCalendarWithoutYearZero( ( JulianSecond ) ( ( long ) this.julianSecond + value * DateTimeMetricUnits.SecondsInMinutes ) );
        }
        public DateTimeGregorianCalendarWithoutYearZero AddSeconds( long value )
        {
            return new DateTimeGregorianCalendarWithoutYearZero( ( JulianSecond ) ( ( long ) this.julianSecond + value ) );
        }

        /// <summary>
        /// Returns the inclusive span of seconds, from the start of the unit containing this value
        /// to one second before the next unit starts.
        /// </summary>
        public JulianSecondInterval GetDefaultMagnitudeInterval( DateTimeMagnitude accuracy )
        {
            DateTimeGregorianCalendarWithoutYearZero start, end;

            switch ( accuracy )
            {
            case DateTimeMagnitude.Decagigennium:
                // A positive count n starts at year n*size-(size-1), so decade 201 starts in 2001.
                // A negative count starts at n*size, so decade -1 starts in -10. In both cases
                // AddYears skips year 0, so -10 plus 10 years ends at year 1.
                start = Math.Sign( this.Decagigennium ) < 0 ? new DateTimeGregorianCalendarWithoutYearZero( this.Decagigennium * 10000000000L, 1, 1 ) : new( this.Decagigennium * 10000000000L - 9999999999L, 1, 1 );
                end = start.AddYears( 10000000000L );
                break;
            case DateTimeMagnitude.Gigennium:
                start = Math.Sign( this.Gigennium ) < 0 ? new DateTimeGregorianCalendarWithoutYearZero( this.Gigennium * 1000000000L, 1, 1 ) : new( this.Gigennium * 1000000000L - 999999999L, 1, 1 );
                end = start.AddYears( 1000000000L );
                break;
            case DateTimeMagnitude.Hectomegennium:
                start = Math.Sign( this.Hectomegennium ) < 0 ? new DateTimeGregorianCalendarWithoutYearZero( this.Hectomegennium * 100000000L, 1, 1 ) : new( this.Hectomegennium * 100000000L - 99999999L, 1, 1 );
                end = start.AddYears( 100000000L );
                break;
            case DateTimeMagnitude.Decamegennium:
                start = Math.Sign( this.Decamegennium ) < 0 ? new DateTimeGregorianCalendarWithoutYearZero( this.Decamegennium * 10000000L, 1, 1 ) : new( this.Decamegennium * 10000000L - 9999999L, 1, 1 );
                end = start.AddYears( 10000000L );
                break;
            case DateTimeMagnitude.Megennium:
                start = Math.Sign( this.Megennium ) < 0 ? new DateTimeGregorianCalendarWithoutYearZero( this.Megennium * 1000000L, 1, 1 ) : new( this.Megennium * 1000000L - 999999L, 1, 1 );
                end = start.AddYears( 1000000L );
                break;
            case DateTimeMagnitude.Hectomillennium:
                start = Math.Sign( this.Hectomillennium ) < 0 ? new DateTimeGregorianCalendarWithoutYearZero( this.Hectomillennium * 100000L, 1, 1 ) : new( this.Hectomillennium * 100000L - 99999L, 1, 1 );
                end = start.AddYears( 100000L );
                break;
            case DateTimeMagnitude.Decamillennium:
                start = Math.Sign( this.Decamillennium ) < 0 ? new DateTimeGregorianCalendarWithoutYearZero( this.Decamillennium * 10000L, 1, 1 ) : new( this.Decamillennium * 10000L - 9999L, 1, 1 );
                end = start.AddYears( 10000L );
                break;
            case DateTimeMagnitude.Millennium:
                start = Math.Sign( this.Millennium ) < 0 ? new DateTimeGregorianCalendarWithoutYearZero( this.Millennium * 1000L, 1, 1 ) : new( this.Millennium * 1000L - 999L, 1, 1 );
                end = start.AddYears( 1000L );
                break;
            case DateTimeMagnitude.Century:
                start = Math.Sign( this.Century ) < 0 ? new DateTimeGregorianCalendarWithoutYearZero( this.Century * 100L, 1, 1 ) : new( this.Century * 100L - 99L, 1, 1 );
                end = start.AddYears( 100L );
                break;
            case DateTimeMagnitude.Decade:
                start = Math.Sign( this.Decade ) < 0 ? new DateTimeGregorianCalendarWithoutYearZero( this.Decade * 10L, 1, 1 ) : new( this.Decade * 10L - 9L, 1, 1 );
                end = start.AddYears( 10L );
                break;
            case DateTimeMagnitude.Year:
                // The start of the year; AddYears(1) moves from year -1 to year 1.
                start = new DateTimeGregorianCalendarWithoutYearZero( this.Year, 1, 1 );
                end = start.AddYears( 1 );
                break;
            case DateTimeMagnitude.Month:
                // Day 1 always exists, so AddMonths never clamps here.
                start = new DateTimeGregorianCalendarWithoutYearZero( this.Year, ( int ) this.Month, 1 );
                end = start.AddMonths( 1 );
                break;
            case DateTimeMagnitude.Day:
                // Midnight of the current day.
                start = new DateTimeGregorianCalendarWithoutYearZero( this.Year, this.Month, this.Day );
                end = start.AddDays( 1 );
                break;
            case DateTimeMagnitude.Hour:
                // Minutes and seconds are zeroed to reach the start of the hour.
                start = new DateTimeGregorianCalendarWithoutYearZero( new YearMonthDayHourMinuteSecondNotation( this.Year, ( int ) this.Month, ( int ) this.Day, ( int ) this.Hour, 0, 0 ) );
                end = start.AddHours( 1 );
                break;
            case DateTimeMagnitude.Minute:
                start = new DateTimeGregorianCalendarWithoutYearZero( new YearMonthDayHourMinuteSecondNotation( this.Year, ( int ) this.Month, ( int ) this.Day, ( int ) this.Hour, ( int ) this.Minute, 0 ) );
                end = start.AddMinutes( 1 );
                break;
            case DateTimeMagnitude.Second:
                start = new DateTimeGregorianCalendarWithoutYearZero( new YearMonthDayHourMinuteSecondNotation( this.Year, ( int ) this.Month, ( int ) this.Day, ( int ) this.Hour, ( int ) this.Minute, ( int ) this.Second ) );
                end = start.AddSeconds( 1 );
                break;
            default:
                throw new NotImplementedException( "Missing code for accuracy in DateTimeGregorianCalendarWithoutYearZero.GetDefaultMagnitudeInterval()." );
            }

            // The end is made inclusive by stepping back one second from the next unit's start.
            return new JulianSecondInterval( start.JulianSecond, ( JulianSecond ) ( ( long ) end.JulianSecond - 1 ) );
        }

        #endregion

        #region Readonly fields

        /// <summary>
        /// Day counts per month, indexed by month minus 1 and read by DaysInMonth.
        /// </summary>
        static readonly int[] DaysInMonthNotLeapYear = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31, 30 };
        static readonly int[] DaysInMonthLeapYear = { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31, 30 };

        #endregion
    }
}
