/*
 * Builds the one-second unit of a VagueLocalJulianSecond: six local fields from its calendar unit
 * info, the bounds from its Second-magnitude interval, and its calendar.
 */
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondYearMonthDayHourMinuteSecondUnitExt
	{
		public static YearMonthDayHourMinuteSecondUnit GetYearMonthDayHourMinuteSecondUnit(this VagueLocalJulianSecond vljs)
		{
			if (vljs == null)
			{
				return null;
			}

			IDateTimeUnitInfo utci = vljs.GetDateTimeTimezoneCalendarUnitInfo();
			JulianSecondInterval jsi = vljs.GetMagnitudeInterval(DateTimeMagnitude.Second);

			// Order matters: year, month, day, hour, minute, second, then Begin, End and Median as
			// min, max and central seconds.
			return new YearMonthDayHourMinuteSecondUnit
			(
                utci.Year,                
				utci.Month,
				utci.Day,
				utci.Hour,
				utci.Minute,
				utci.Second,
				jsi.Begin,
				jsi.End,
				jsi.Median,
				vljs.Calendar
			);
		}
	}
}
