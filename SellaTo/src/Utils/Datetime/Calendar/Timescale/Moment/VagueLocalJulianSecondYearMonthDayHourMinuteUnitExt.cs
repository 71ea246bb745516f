/*
 * Turns a VagueLocalJulianSecond into its one-minute unit, pairing the year-to-minute fields of
 * its calendar unit info with its Minute-magnitude Julian-second interval; a null moment gives
 * null.
 */
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondYearMonthDayHourMinuteUnitExt
	{
		public static YearMonthDayHourMinuteUnit GetYearMonthDayHourMinuteUnit(this VagueLocalJulianSecond vljs)
		{
			if (vljs == null)
			{
				return null;
			}

			IDateTimeUnitInfo utci = vljs.GetDateTimeTimezoneCalendarUnitInfo();
			JulianSecondInterval jsi = vljs.GetMagnitudeInterval(DateTimeMagnitude.Minute);

			// Any seconds field is left out; the unit's span comes from the Minute interval alone.
			return new YearMonthDayHourMinuteUnit
			(
                utci.Year,                
				utci.Month,
				utci.Day,
				utci.Hour,
				utci.Minute,
				jsi.Begin,
				jsi.End,
				jsi.Median,
				vljs.Calendar
			);
		}
	}
}
