/*
 * Declares calendar unit-info contracts: IDateUnitInfo splits a date into long-valued magnitudes
 * from Decagigennium down to Year plus int Month and Day, IDateTimeUnitInfo adds the time of day,
 * the timezone interfaces add a UtcOffset, and IPeriodUnitInfos pairs a begin and an end that also
 * carry a CalendarPartition.
 */
using SellaTo.Utils.Datetime.Calendar.Timescale.Period;
using System;
using System.Globalization;

namespace SellaTo.Utils.Datetime.Calendar

{
    public enum CalendarTranspositionMode
    {
        Switch,

        Convert
    }

    public interface IDateTimeNullableTimezoneCalendarUnitInfo : IDateTimeNullableTimezoneUnitInfo
    {
        CalendarPartition Calendar { get; }
    }

    public interface IDateTimeUnitInfo : IDateUnitInfo
    {
        int Hour { get; }
        int Minute { get; }
        int Second { get; }
    }

    public interface IDateTimeTimezoneUnitInfo : IDateTimeUnitInfo, IDateUnitInfo
    {
        UtcOffset UtcOffset { get; }
    }

    public interface IDateTimeNullableTimezoneUnitInfo : IDateTimeTimezoneUnitInfo
    {
        /// <summary>
        /// The new modifier hides the base UtcOffset, so which value a caller reads depends on the
        /// static type used; an implementing class must supply both the plain and the nullable
        /// version, so at least one must be implemented explicitly.
        /// </summary>
        new UtcOffset? UtcOffset { get; }
    }

    public interface IDateUnitInfo
    {
        long Decagigennium { get; }
        long Gigennium { get; }
        long Hectomegennium { get; }
        long Decamegennium { get; }
        long Megennium { get; }
        long Hectomillennium { get; }
        long Decamillennium { get; }
        long Millennium { get; }
        long Century { get; }
        long Decade { get; }
        long Year { get; }
        int Month { get; }
        int Day { get; }
    }

    public interface IDayOfWeekInfo
    {
        DayOfWeek DayOfWeek { get; }
    }

    public interface IPeriodUnitInfos
    {
        IDateTimeNullableTimezoneCalendarUnitInfo BeginUnitInfo { get; }
        IDateTimeNullableTimezoneCalendarUnitInfo EndUnitInfo { get; }
    }
}
