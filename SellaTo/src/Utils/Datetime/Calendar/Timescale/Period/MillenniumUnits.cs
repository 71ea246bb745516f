namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last millennium units of an interval.
    /// </summary>
    public class MillenniumUnits
        : PeriodTimescaleUnits<MillenniumUnit>
    {
        public MillenniumUnits(
            MillenniumUnit beginUnit,
            MillenniumUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
