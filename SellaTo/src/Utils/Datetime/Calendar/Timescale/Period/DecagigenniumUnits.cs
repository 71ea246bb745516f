/*
 * Typed pair of begin and end DecagigenniumUnit values; the base constructor rejects a null unit
 * at either end.
 */
namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    public class DecagigenniumUnits
        : PeriodTimescaleUnits<DecagigenniumUnit>
    {
        public DecagigenniumUnits(
            DecagigenniumUnit beginUnit,
            DecagigenniumUnit endUnit)
            : base(beginUnit, endUnit)
        {
        }
    }
}
