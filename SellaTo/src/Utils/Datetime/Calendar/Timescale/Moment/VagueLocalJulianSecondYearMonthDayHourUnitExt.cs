/*
 * Produces the one-hour unit around a VagueLocalJulianSecond from its year, month, day and hour
 * and its Hour-magnitude interval, or null when the moment is null.
 */
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondYearMonthDayHourUnitExt
	{
		public static YearMonthDayHourUnit GetYearMonthDayHourUnit(this VagueLocalJulianSecond vljs)
		{
			if (vljs == null)
			{
				return null;
			}

			IDateTimeUnitInfo utci = vljs.GetDateTimeTimezoneCalendarUnitInfo();
			JulianSecondInterval jsi = vljs.GetMagnitudeInterval(DateTimeMagnitude.Hour);

			// The base constructor rejects a Median outside Begin..End or a null calendar.
			return new YearMonthDayHourUnit
			(
                utci.Year,                
				utci.Month,
				utci.Day,
				utci.Hour,
				jsi.Begin,
				jsi.End,
				jsi.Median,
				vljs.Calendar
			);
		}
	}
}
