namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last hectomegennium units of an interval.
    /// </summary>
    public class HectomegenniumUnits
        : PeriodTimescaleUnits<HectomegenniumUnit>
    {
        public HectomegenniumUnits(
            HectomegenniumUnit beginUnit,
            HectomegenniumUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
