/*
 * Defines three calendar partitions. Each pairs the calendar system that supplies its earliest
 * date with the one that supplies its latest, and carries an int code and a char code. Each
 * instance registers itself in two static lookup tables as it is built. The implicit conversions
 * use those tables to turn codes back into the shared instances, so partitions can be compared by
 * reference.
 */
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using System;
using System.Collections.Generic;

namespace SellaTo.Utils.Datetime.Calendar
{
    public sealed class CalendarPartition
    {

        /// <summary>
        /// Must stay above the three instances. Static initializers run in textual order, and the
        /// constructors below write into these tables, which would still be null if they were
        /// declared later.
        /// </summary>
        private static readonly Dictionary<int , CalendarPartition> NumericMapping = new Dictionary<int, CalendarPartition>();
        private static readonly Dictionary<char, CalendarPartition> CharMapping    = new Dictionary<char, CalendarPartition>();

        public static readonly CalendarPartition Gregorian       = new CalendarPartition(CalendarSystem.Gregorian, CalendarSystem.Gregorian, 0, 'G');
        public static readonly CalendarPartition Julian          = new CalendarPartition(CalendarSystem.Julian   , CalendarSystem.Julian   , 1, 'J');
        /// <summary>
        /// The mixed partition takes its dates from the Julian minimum up to the Gregorian maximum.
        /// </summary>
        public static readonly CalendarPartition JulianGregorian = new CalendarPartition(CalendarSystem.Julian   , CalendarSystem.Gregorian, 2, 'C');

        private CalendarPartition(CalendarSystem lowerBoundCalendarSystem, CalendarSystem upperBoundCalendarSystem, int numericValue, char charValue)
        {

            if (lowerBoundCalendarSystem == null)
                throw new ArgumentNullException(nameof(lowerBoundCalendarSystem));

            if (upperBoundCalendarSystem == null)
                throw new ArgumentNullException(nameof(upperBoundCalendarSystem));

            LowerBoundCalendarSystem = lowerBoundCalendarSystem;
            UpperBoundCalendarSystem = upperBoundCalendarSystem;

            NumericValue = numericValue;
            CharValue    = charValue;

            // A later instance with the same code would replace the earlier one in the table.
            NumericMapping[numericValue] = this;
            CharMapping[charValue]       = this;

        }

        public CalendarSystem LowerBoundCalendarSystem { get; private set; }
        public CalendarSystem UpperBoundCalendarSystem { get; private set; }

        public int NumericValue { get; private set; }
        public char CharValue { get; private set; }

        public IDateUnitInfo DateMin { get { return LowerBoundCalendarSystem.DateMin; } }
        public IDateUnitInfo DateMax { get { return UpperBoundCalendarSystem.DateMax; } }

        public DayOfWeek DayOfWeek(IYearMonthDayInfo date)
        {

            if (date == null)
                throw new ArgumentNullException(nameof(date));

            // Only the lower-bound system is consulted, so the mixed partition computes the
            // weekday with the Julian calendar.
            if (LowerBoundCalendarSystem == CalendarSystem.Julian)
                return new DateTimeJulianCalendarWithoutYearZero(date.Year, date.MonthOfYear, date.DayOfMonth).DayOfWeek;
            else if (LowerBoundCalendarSystem == CalendarSystem.Gregorian)
                return new DateTimeGregorianCalendarWithoutYearZero(date.Year, date.MonthOfYear, date.DayOfMonth).DayOfWeek;
            else
                throw new NotImplementedException($"Missing code for a LowerBoundCalendarSystem value in the CalendarPartition.DayOfWeek function.");

        }

        public static implicit operator int(CalendarPartition calendarPartition)
        {
            return calendarPartition.NumericValue;
        }

        public static implicit operator CalendarPartition(int value)
        {
            // An unknown code makes the dictionary indexer throw KeyNotFoundException; for
            // example, 5 has no entry.
            return NumericMapping[value];
        }

        public static implicit operator char(CalendarPartition calendarPartition)
        {
            return calendarPartition.CharValue;
        }

        public static implicit operator CalendarPartition(char value)
        {
            return CharMapping[value];
        }

        public static implicit operator string(CalendarPartition calendarPartition)
        {
            return calendarPartition.CharValue.ToString();
        }
        
        public static implicit operator CalendarPartition(string value)
        {
            // Only the first character is looked up, so "Gx" yields Gregorian. An empty string
            // throws IndexOutOfRangeException and null throws NullReferenceException.
            return CharMapping[value[0]];
        }

    }
}
