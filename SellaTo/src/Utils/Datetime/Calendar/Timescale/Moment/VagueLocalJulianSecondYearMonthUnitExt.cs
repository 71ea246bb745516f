/*
 * Builds the month unit containing a VagueLocalJulianSecond from its year and month and its
 * Month-magnitude Julian-second interval.
 */
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondYearMonthUnitExt
	{
		public static YearMonthUnit GetYearMonthUnit(this VagueLocalJulianSecond vljs)
		{
			if (vljs == null)
			{
				return null;
			}

			IDateTimeUnitInfo utci = vljs.GetDateTimeTimezoneCalendarUnitInfo();
			JulianSecondInterval jsi = vljs.GetMagnitudeInterval(DateTimeMagnitude.Month);

			// Begin, End and Median map to min, max and central seconds; a Median outside the span
			// makes the constructor throw.
			return new YearMonthUnit
			(
                utci.Year,                
				utci.Month,
				jsi.Begin,
				jsi.End,
				jsi.Median,
				vljs.Calendar
			);
		}
	}
}
