/*
 * Extends VagueLocalJulianSecond with a way to get the ten-thousand-year unit it falls in: the
 * unit number comes from its calendar unit info and the bounds from its Decamillennium interval.
 */
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondDecamillenniumUnitExt
	{
		public static DecamillenniumUnit GetDecamillenniumUnit(this VagueLocalJulianSecond vljs)
		{
			// A null moment gives null, not an exception.
			if (vljs == null)
			{
				return null;
			}

			IDateTimeNullableTimezoneCalendarUnitInfo utci = vljs.GetDateTimeTimezoneCalendarUnitInfo();
			JulianSecondInterval jsi = vljs.GetMagnitudeInterval(DateTimeMagnitude.Decamillennium);

			return new DecamillenniumUnit
			(
				utci.Decamillennium,
				jsi.Begin,
				jsi.End,
				jsi.Median,
				vljs.Calendar
			);
		}
	}
}
