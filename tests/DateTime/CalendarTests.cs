/*
 * Checks the Julian and Gregorian calendars, both without a year zero, against Julian day numbers:
 * a date's noon maps to its day's start in Julian seconds and back again. Other tests cover
 * refused dates, leap years, and moving a dated value between calendars under a UTC offset.
 */
using System;
using SellaTo.Utils;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using Xunit;

namespace Tests.DateTime
{
    public class CalendarTests
    {
        /// <summary>
        /// 'J' picks the Julian calendar and any other character picks the Gregorian; an impossible
        /// date throws from these constructors, which the refusal test relies on.
        /// </summary>
        internal static IDateTimeUnitInfo Date(char calendar, long year, int month, int day, int hour = 0, int minute = 0, int second = 0)
        {
            var notation = new YearMonthDayHourMinuteSecondNotation(year, month, day, hour, minute, second);
            if (calendar == 'J')
                return new DateTimeJulianCalendarWithoutYearZero(notation);
            return new DateTimeGregorianCalendarWithoutYearZero(notation);
        }

        /// <summary>
        /// Anything not Julian is cast to Gregorian, so only dates built by Date belong here.
        /// </summary>
        internal static long JulianSecondOf(IDateTimeUnitInfo date) =>
            date is DateTimeJulianCalendarWithoutYearZero j ? j.JulianSecond : ((DateTimeGregorianCalendarWithoutYearZero)date).JulianSecond;

        // Noon of each date is the start of its Julian day; the weekday follows from the day.
        [Theory]
        [InlineData('G', 2000, 1, 1, 2451545, DayOfWeek.Saturday)]
        [InlineData('J', 2000, 1, 1, 2451558, DayOfWeek.Friday)]
        [InlineData('G', 1, 1, 1, 1721426, DayOfWeek.Monday)]
        [InlineData('J', 1, 1, 1, 1721424, DayOfWeek.Saturday)]
        [InlineData('J', -1, 12, 31, 1721423, DayOfWeek.Friday)]
        [InlineData('G', -1, 12, 31, 1721425, DayOfWeek.Sunday)]
        [InlineData('J', -4713, 1, 1, 0, DayOfWeek.Monday)]
        [InlineData('G', -4714, 11, 24, 0, DayOfWeek.Monday)]
        [InlineData('J', -4714, 1, 1, -365, DayOfWeek.Sunday)]
        [InlineData('G', -10000, 3, 1, -1930940, DayOfWeek.Thursday)]
        public void DateGivesItsJulianDayAndBack(char calendar, long year, int month, int day, long julianDay, DayOfWeek dayOfWeek)
        {
            var date = Date(calendar, year, month, day, 12);
            // The Julian second is the day number times seconds per day: Gregorian 2000-01-01 at
            // noon is 2451545 * 86400, and the Julian-calendar 2000-01-01 falls 13 days later at
            // 2451558.
            Assert.Equal(julianDay * JulianSecond.SecondsPerDay, JulianSecondOf(date));
            // Julian -1-12-31 (1721423) and 1-1-1 (1721424) are consecutive days, so year -1 leads
            // straight to year 1; day 0 is a Monday and -365 = -52*7 - 1 lands one day earlier, a
            // Sunday.
            Assert.Equal(dayOfWeek, ((IDayOfWeekInfo)date).DayOfWeek);

            // The reverse direction starts from the same noon second and must give back the date
            // with hour 12.
            var back = calendar == 'J'
                ? (IDateTimeUnitInfo)new DateTimeJulianCalendarWithoutYearZero((JulianSecond)(julianDay * JulianSecond.SecondsPerDay))
                : new DateTimeGregorianCalendarWithoutYearZero((JulianSecond)(julianDay * JulianSecond.SecondsPerDay));
            Assert.Equal((year, month, day, 12), (back.Year, back.Month, back.Day, back.Hour));
        }

        [Theory]
        [InlineData('G', 1900, 2, 29)]
        [InlineData('G', 2001, 4, 31)]
        [InlineData('J', 1900, 2, 30)]
        [InlineData('J', 1, 13, 1)]
        [InlineData('G', 0, 1, 1)]
        [InlineData('J', 0, 6, 15)]
        public void DateThatDoesNotExistIsRefused(char calendar, long year, int month, int day)
        {
            // February 29 of 1900 (not a Gregorian leap year), April 31, Julian February 30, month
            // 13, and year 0 in either calendar.
            Assert.ThrowsAny<ArgumentException>(() => Date(calendar, year, month, day));
        }

        [Fact]
        public void LeapDayOf1900ExistsOnlyInTheJulianCalendar()
        {
            Assert.Equal(29, Date('J', 1900, 2, 29).Day);
            // Year -1 comes right before year 1, so it holds the place of year 0 in a count with a
            // zero, which divides by 4 and gives a Julian leap year.
            Assert.Equal(29, DateTimeJulianCalendarWithoutYearZero.DaysInMonth(-1, 2));
            Assert.Equal(28, DateTimeGregorianCalendarWithoutYearZero.DaysInMonth(1900, 2));
        }

        // The stored second is universal time; local fields = universal + offset. Switch keeps
        // the written local date and time, Convert keeps the instant.
        [Theory]
        [InlineData(CalendarTranspositionMode.Switch, DateTimeMagnitude.Day, 0, 1582, 10, 5)]
        [InlineData(CalendarTranspositionMode.Switch, DateTimeMagnitude.Minute, 14, 1582, 10, 5)]
        [InlineData(CalendarTranspositionMode.Convert, DateTimeMagnitude.Day, 0, 1582, 10, 15)]
        public void JulianDateWithOffsetIsSwitchedOrConvertedToGregorian(CalendarTranspositionMode mode, DateTimeMagnitude magnitude, int hour, long year, int month, int day)
        {
            // (-9, -30) is -570 minutes or -34200 seconds; subtracting that from the local second
            // stores universal time 34200 seconds later.
            var offset = new UtcOffset(-9, -30);
            var local = JulianSecondOf(Date('J', 1582, 10, 5, hour));
            var vljs = new VagueLocalJulianSecond(local - offset.SecondsTotal, new DateTimePartitionUnit(magnitude, CalendarPartition.Julian, new UtcOffsetPair(offset, offset)));
            Assert.Equal((1582L, 10, 5, hour), Fields(vljs.GetDateTimeTimezoneCalendarUnitInfo()));

            // Julian 1582-10-05 is the same day as Gregorian 1582-10-15, so Convert moves the
            // fields by ten days, while Switch keeps 1582-10-05 as a Gregorian date at both Minute
            // and Day magnitude.
            var result = CalendarTransposition.Transpose(vljs, new CalendarTransposition(CalendarPartition.Gregorian, mode));

            Assert.Same(CalendarPartition.Gregorian, result.Calendar);
            Assert.Equal((year, month, day, hour), Fields(result.GetDateTimeTimezoneCalendarUnitInfo()));
            // The expected begin is built from the Gregorian fields in the same way, so under
            // Switch the instant moves by ten days while under Convert it stays put.
            Assert.Equal(JulianSecondOf(Date('G', year, month, day, hour)) - offset.SecondsTotal, (long)result.DefaultMagnitudeInterval.Begin);
        }

        [Fact]
        public void DecamillenniumDateTakesTheJulianGregorianCalendar()
        {
            // Decamillennium -3 with no offset; the JulianGregorian calendar that is asked for is
            // kept on the result.
            var result = CalendarTransposition.GetVagueLocalJulianSecondForHighMagnitude(-3, null, DateTimeMagnitude.Decamillennium, CalendarPartition.JulianGregorian);

            Assert.Same(CalendarPartition.JulianGregorian, result.Calendar);
            Assert.Equal(-3, result.GetDateTimeTimezoneCalendarUnitInfo().Decamillennium);
        }

        /// <summary>
        /// Year, month, day and hour are compared as one tuple, so a failure shows all four.
        /// </summary>
        static (long, int, int, int) Fields(IDateTimeUnitInfo info) => (info.Year, info.Month, info.Day, info.Hour);
    }
}
