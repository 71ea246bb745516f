/*
 * Builds the DecagigenniumUnit that holds a moment. The number comes from the moment's calendar
 * unit info, the Julian-second bounds and median come from its Decagigennium interval, and the
 * calendar is passed through; a null moment gives null.
 */
namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondDecagigenniumUnitExt
	{
		public static DecagigenniumUnit GetDecagigenniumUnit(
			this VagueLocalJulianSecond vljs)
		{
			if (vljs == null)
			{
				return null;
			}

            IDateTimeNullableTimezoneCalendarUnitInfo dtInfo =
                vljs.GetDateTimeTimezoneCalendarUnitInfo();

            JulianSecondInterval interval =
                vljs.GetMagnitudeInterval(DateTimeMagnitude.Decagigennium);

            return new DecagigenniumUnit(
                dtInfo.Decagigennium,
                interval.Begin,
                interval.End,
                interval.Median,
                vljs.Calendar);
        }
    }
}
