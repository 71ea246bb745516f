namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last minute units of an interval.
    /// </summary>
    public class YearMonthDayHourMinuteUnits
        : PeriodTimescaleUnits<YearMonthDayHourMinuteUnit>
    {
        public YearMonthDayHourMinuteUnits(
            YearMonthDayHourMinuteUnit beginUnit,
            YearMonthDayHourMinuteUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
