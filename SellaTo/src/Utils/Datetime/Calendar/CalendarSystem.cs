/*
 * Describes a calendar system by a short name, a descriptive name, and the earliest and latest
 * dates it can express, both built from the Julian-second range limits. The constructor is
 * private, so only the two static instances exist, and CalendarPartition compares systems by
 * reference.
 */
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Datetime.Calendar
{
    public sealed class CalendarSystem
    {

        /// <summary>
        /// The minimum and maximum are the Julian-second limits written as Gregorian dates, while
        /// the Julian instance writes the same instants as Julian dates.
        /// </summary>
        public static readonly CalendarSystem Gregorian = new CalendarSystem(
            "Gregorian",
            "Proleptic Gregorian calendar without year zero",
            new DateTimeGregorianCalendarWithoutYearZero(JulianSecond.MinValue),
            new DateTimeGregorianCalendarWithoutYearZero(JulianSecond.MaxValue));
        
        public static readonly CalendarSystem Julian    = new CalendarSystem(
            "Julian",
            "Proleptic Julian calendar without year zero",
            new DateTimeJulianCalendarWithoutYearZero(JulianSecond.MinValue),
            new DateTimeJulianCalendarWithoutYearZero(JulianSecond.MaxValue));
        
        private CalendarSystem(string calendarSystemName, string calendarSystemNameSpecific, IDateUnitInfo dateMin, IDateUnitInfo dateMax)
        {
            CalendarSystemName = calendarSystemName;
            CalendarSystemNameSpecific = calendarSystemNameSpecific;
            DateMin = dateMin;
            DateMax = dateMax;
        }

        public string CalendarSystemName { get; }

        public string CalendarSystemNameSpecific { get; }

        public IDateUnitInfo DateMin { get; }

        public IDateUnitInfo DateMax { get; }
        
    }
}
