namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last day units of an interval.
    /// </summary>
    public class YearMonthDayUnits
        : PeriodTimescaleUnits<YearMonthDayUnit>
    {
        public YearMonthDayUnits(
            YearMonthDayUnit beginUnit,
            YearMonthDayUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
