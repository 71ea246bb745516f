namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// The first and last century units of an interval.
    /// </summary>
    public class CenturyUnits
        : PeriodTimescaleUnits<CenturyUnit>
    {
        public CenturyUnits(
            CenturyUnit beginUnit,
            CenturyUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
