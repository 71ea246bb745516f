/*
 * Converts each end of an interval to its DecagigenniumUnit and pairs them. A null interval gives
 * null, but a null Begin or End makes the unit lookup return null and the constructor throw
 * ArgumentNullException.
 */
namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    public static class VagueLocalJulianSecondIntervalDecagigenniumUnitsExt
    {
        public static DecagigenniumUnits GetDecagigenniumUnits(
            this VagueLocalJulianSecondInterval interval)
        {
            if (interval == null)
            {
                return null;
            }
            else
            {
                return new DecagigenniumUnits(
                    interval.Begin.GetDecagigenniumUnit(),
                    interval.End.GetDecagigenniumUnit());
            }
        }
    }
}
