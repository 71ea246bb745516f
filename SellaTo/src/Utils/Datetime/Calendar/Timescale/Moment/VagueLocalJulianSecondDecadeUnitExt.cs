/*
 * Builds the DecadeUnit that holds a moment. The decade number comes from the moment's calendar
 * unit info, the bounds and median come from its decade interval, and the calendar is passed
 * through; a null moment gives null.
 */
namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondDecadeUnitExt
	{
		public static DecadeUnit GetDecadeUnit(
			this VagueLocalJulianSecond vljs)
		{
			if (vljs == null)
			{
				return null;
			}

            IDateTimeNullableTimezoneCalendarUnitInfo dtInfo =
                vljs.GetDateTimeTimezoneCalendarUnitInfo();

            JulianSecondInterval interval =
                vljs.GetMagnitudeInterval(DateTimeMagnitude.Decade);

            return new DecadeUnit(
                dtInfo.Decade,
                interval.Begin,
                interval.End,
                interval.Median,
                vljs.Calendar);
        }
    }
}
