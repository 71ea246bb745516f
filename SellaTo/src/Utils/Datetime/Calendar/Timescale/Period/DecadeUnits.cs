/*
 * Typed pair of begin and end DecadeUnit values, with all null checks made by
 * PeriodTimescaleUnits.
 */
namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    public class DecadeUnits
        : PeriodTimescaleUnits<DecadeUnit>
    {
        public DecadeUnits(
            DecadeUnit beginUnit,
            DecadeUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
