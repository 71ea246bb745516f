namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last year units of an interval.
    /// </summary>
    public class YearUnits
        : PeriodTimescaleUnits<YearUnit>
    {
        public YearUnits(
            YearUnit beginUnit,
            YearUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
