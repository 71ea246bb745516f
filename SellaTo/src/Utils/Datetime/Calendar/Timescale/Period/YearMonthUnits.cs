namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last month units of an interval.
    /// </summary>
    public class YearMonthUnits
        : PeriodTimescaleUnits<YearMonthUnit>
    {
        public YearMonthUnits(
            YearMonthUnit beginUnit,
            YearMonthUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
