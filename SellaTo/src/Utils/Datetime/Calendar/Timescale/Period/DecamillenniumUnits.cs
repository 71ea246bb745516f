namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last decamillennium units of an interval.
    /// </summary>
    public class DecamillenniumUnits
        : PeriodTimescaleUnits<DecamillenniumUnit>
    {
        public DecamillenniumUnits(
            DecamillenniumUnit beginUnit,
            DecamillenniumUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
