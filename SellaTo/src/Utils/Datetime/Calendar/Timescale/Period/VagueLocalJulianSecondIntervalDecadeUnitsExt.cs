/*
 * Converts each end of an interval to its DecadeUnit and pairs them. A null interval gives null,
 * but a null Begin or End makes GetDecadeUnit return null and the constructor throw
 * ArgumentNullException.
 */
namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    public static class VagueLocalJulianSecondIntervalDecadeUnitsExt
    {
        public static DecadeUnits GetDecadeUnits(
            this VagueLocalJulianSecondInterval interval)
        {
            if (interval == null)
            {
                return null;
            }
            else
            {
                return new DecadeUnits(
                    interval.Begin.GetDecadeUnit(),
                    interval.End.GetDecadeUnit());
            }
        }
    }
}
