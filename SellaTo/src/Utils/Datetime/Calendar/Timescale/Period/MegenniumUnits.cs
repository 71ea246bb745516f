namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last megennium units of an interval.
    /// </summary>
    public class MegenniumUnits
        : PeriodTimescaleUnits<MegenniumUnit>
    {
        public MegenniumUnits(
            MegenniumUnit beginUnit,
            MegenniumUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
