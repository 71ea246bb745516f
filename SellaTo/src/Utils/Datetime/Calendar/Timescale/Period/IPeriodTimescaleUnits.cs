/*
 * Pairs begin and end units; out makes the interface covariant in T.
 */
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    public interface IPeriodTimescaleUnits <out T> where T : TimescaleUnit
    {
        T BeginUnit { get; }
        T EndUnit { get; }
    }
}
