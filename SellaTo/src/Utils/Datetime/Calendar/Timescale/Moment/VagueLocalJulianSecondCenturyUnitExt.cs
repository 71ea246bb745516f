/*
 * Builds the CenturyUnit that holds a moment. The number comes from the moment's calendar unit
 * info, the bounds and median come from its century interval, and the calendar is passed through
 * unchanged; a null moment gives null.
 */
namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondCenturyUnitExt
	{
		public static CenturyUnit GetCenturyUnit(
			this VagueLocalJulianSecond vljs)
		{
			if (vljs == null)
			{
				return null;
			}

            IDateTimeNullableTimezoneCalendarUnitInfo dtInfo =
                vljs.GetDateTimeTimezoneCalendarUnitInfo();

            JulianSecondInterval interval =
                vljs.GetMagnitudeInterval(DateTimeMagnitude.Century);

            return new CenturyUnit(
                dtInfo.Century,
                interval.Begin,
                interval.End,
                interval.Median,
                vljs.Calendar);
        }
    }
}
