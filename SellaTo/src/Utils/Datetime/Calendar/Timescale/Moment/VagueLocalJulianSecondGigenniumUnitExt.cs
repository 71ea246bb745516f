/*
 * Builds the billion-year unit containing a VagueLocalJulianSecond from two views of the moment:
 * its Gigennium number and its Julian-second interval at that magnitude.
 */
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondGigenniumUnitExt
	{
		public static GigenniumUnit GetGigenniumUnit(this VagueLocalJulianSecond vljs)
		{
			if (vljs == null)
			{
				return null;
			}

			IDateTimeNullableTimezoneCalendarUnitInfo utci = vljs.GetDateTimeTimezoneCalendarUnitInfo();
			JulianSecondInterval jsi = vljs.GetMagnitudeInterval(DateTimeMagnitude.Gigennium);

			// Begin, End and Median become min, max and central seconds, so the base constructor
			// throws if Median falls outside them.
			return new GigenniumUnit
			(
				utci.Gigennium,
				jsi.Begin,
				jsi.End,
				jsi.Median,
				vljs.Calendar
			);
		}
	}
}
