/*
 * Derives the hundred-thousand-year unit around a VagueLocalJulianSecond, pairing its
 * Hectomillennium number with the Julian-second interval asked for at the same magnitude.
 */
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondHectomillenniumUnitExt
	{
		public static HectomillenniumUnit GetHectomillenniumUnit(this VagueLocalJulianSecond vljs)
		{
			if (vljs == null)
			{
				// Null in, null out; callers must handle a null unit.
				return null;
			}

			IDateTimeNullableTimezoneCalendarUnitInfo utci = vljs.GetDateTimeTimezoneCalendarUnitInfo();
			// Begin, End and Median become the unit's min, max and central seconds.
			JulianSecondInterval jsi = vljs.GetMagnitudeInterval(DateTimeMagnitude.Hectomillennium);

			return new HectomillenniumUnit
			(
				utci.Hectomillennium,
				jsi.Begin,
				jsi.End,
				jsi.Median,
				vljs.Calendar
			);
		}
	}
}
