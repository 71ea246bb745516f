/*
 * Gets the day unit of a VagueLocalJulianSecond: year, month and day from its calendar unit info
 * and the bounds from its Day-magnitude interval.
 */
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondYearMonthDayUnitExt
	{
		public static YearMonthDayUnit GetYearMonthDayUnit(this VagueLocalJulianSecond vljs)
		{
			// A null moment gives null instead of throwing, so no lookup is made.
			if (vljs == null)
			{
				return null;
			}

			IDateTimeUnitInfo utci = vljs.GetDateTimeTimezoneCalendarUnitInfo();
			JulianSecondInterval jsi = vljs.GetMagnitudeInterval(DateTimeMagnitude.Day);

			return new YearMonthDayUnit
			(
                utci.Year,                
				utci.Month,
				utci.Day,
				jsi.Begin,
				jsi.End,
				jsi.Median,
				vljs.Calendar
			);
		}
	}
}
