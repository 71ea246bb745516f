namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last gigennium units of an interval.
    /// </summary>
    public class GigenniumUnits
        : PeriodTimescaleUnits<GigenniumUnit>
    {
        public GigenniumUnits(
            GigenniumUnit beginUnit,
            GigenniumUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
