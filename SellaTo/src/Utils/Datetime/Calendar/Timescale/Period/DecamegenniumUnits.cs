/*
 * Typed pair of begin and end DecamegenniumUnit values; the base constructor rejects a null unit
 * at either end.
 */
namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    public class DecamegenniumUnits
        : PeriodTimescaleUnits<DecamegenniumUnit>
    {
        public DecamegenniumUnits(
            DecamegenniumUnit beginUnit,
            DecamegenniumUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
