namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last second units of an interval.
    /// </summary>
    public class YearMonthDayHourMinuteSecondUnits
        : PeriodTimescaleUnits<YearMonthDayHourMinuteSecondUnit>
    {
        public YearMonthDayHourMinuteSecondUnits(
            YearMonthDayHourMinuteSecondUnit beginUnit,
            YearMonthDayHourMinuteSecondUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
