/*
 * Builds the DecamegenniumUnit that holds a moment. The number comes from the moment's calendar
 * unit info, the Julian-second bounds and median come from its Decamegennium interval, and the
 * calendar is passed through; a null moment gives null.
 */
namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondDecamegenniumUnitExt
	{
		public static DecamegenniumUnit GetDecamegenniumUnit(
			this VagueLocalJulianSecond vljs)
		{
			if (vljs == null)
			{
				return null;
			}

            IDateTimeNullableTimezoneCalendarUnitInfo dtInfo =
                vljs.GetDateTimeTimezoneCalendarUnitInfo();

            JulianSecondInterval interval =
                vljs.GetMagnitudeInterval(DateTimeMagnitude.Decamegennium);

            return new DecamegenniumUnit(
                dtInfo.Decamegennium,
                interval.Begin,
                interval.End,
                interval.Median,
                vljs.Calendar);
        }
    }
}
