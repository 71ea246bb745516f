namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    using Moment;

    /// <summary>
    /// Converts each end of an interval into its decade unit.
    /// </summary>
    public static class VagueLocalJulianSecondIntervalDecadeUnitsExt
    {
        public static DecadeUnits GetDecadeUnits(
            this VagueLocalJulianSecondInterval intf)
        {
            // A null interval gives null, but a null end makes the base constructor throw.
            if (intf == null)
            {
                return null;
            }
            else
            {
                return new DecadeUnits(
                    intf.Begin.GetDecadeUnit(),
                    intf.End.GetDecadeUnit());
            }
        }
    }
}
