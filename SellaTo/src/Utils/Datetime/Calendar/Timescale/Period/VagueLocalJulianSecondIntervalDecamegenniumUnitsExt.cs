/*
 * Converts each end of an interval to its DecamegenniumUnit and pairs them. A null interval gives
 * null, but a null Begin or End makes the unit lookup return null and the constructor throw
 * ArgumentNullException.
 */
namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    public static class VagueLocalJulianSecondIntervalDecamegenniumUnitsExt
    {
        public static DecamegenniumUnits GetDecamegenniumUnits(
            this VagueLocalJulianSecondInterval interval)
        {
            if (interval == null)
            {
                return null;
            }
            else
            {
                return new DecamegenniumUnits(
                    interval.Begin.GetDecamegenniumUnit(),
                    interval.End.GetDecamegenniumUnit());
            }
        }
    }
}
