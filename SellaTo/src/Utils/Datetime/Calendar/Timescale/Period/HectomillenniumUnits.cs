namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last hectomillennium units of an interval.
    /// </summary>
    public class HectomillenniumUnits
        : PeriodTimescaleUnits<HectomillenniumUnit>
    {
        public HectomillenniumUnits(
            HectomillenniumUnit beginUnit,
            HectomillenniumUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
