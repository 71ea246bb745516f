/*
 * Widens a vague interval to a standard range of a given magnitude, and tests whether a period
 * belongs directly to a partition interval.
 */
namespace SellaTo.Output
{
    using SellaTo.Utils;

    public interface IChronologyPartition
    {
        VagueLocalJulianSecondInterval GetStandardVagueDateRange(
            VagueLocalJulianSecondInterval value,
            DateTimeMagnitude dateRangeMagnitude);

        bool IsDirectlyAssignedTo(
            VagueLocalJulianSecondInterval period,
            VagueLocalJulianSecondInterval partition);
    }
}
