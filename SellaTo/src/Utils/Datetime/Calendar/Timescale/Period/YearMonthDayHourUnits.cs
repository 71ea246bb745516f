namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last hour units of an interval.
    /// </summary>
    public class YearMonthDayHourUnits
        : PeriodTimescaleUnits<YearMonthDayHourUnit>
    {
        public YearMonthDayHourUnits(
            YearMonthDayHourUnit beginUnit,
            YearMonthDayHourUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
