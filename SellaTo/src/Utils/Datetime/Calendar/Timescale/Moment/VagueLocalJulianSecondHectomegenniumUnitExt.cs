/*
 * Turns a VagueLocalJulianSecond into the hundred-million-year unit that holds it, or null for a
 * null moment.
 */
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondHectomegenniumUnitExt
	{
		public static HectomegenniumUnit GetHectomegenniumUnit(this VagueLocalJulianSecond vljs)
		{
			if (vljs == null)
			{
				return null;
			}

			IDateTimeNullableTimezoneCalendarUnitInfo utci = vljs.GetDateTimeTimezoneCalendarUnitInfo();
			JulianSecondInterval jsi = vljs.GetMagnitudeInterval(DateTimeMagnitude.Hectomegennium);

			// Median must lie within Begin..End and Calendar must be non-null, or the base
			// constructor throws.
			return new HectomegenniumUnit
			(
				utci.Hectomegennium,
				jsi.Begin,
				jsi.End,
				jsi.Median,
				vljs.Calendar
			);
		}
	}
}
