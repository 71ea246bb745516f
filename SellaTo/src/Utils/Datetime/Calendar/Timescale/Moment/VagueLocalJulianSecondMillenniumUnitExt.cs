/*
 * Wraps the millennium number of a VagueLocalJulianSecond and its Millennium-magnitude
 * Julian-second interval into a MillenniumUnit, or returns null for a null moment.
 */
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondMillenniumUnitExt
	{
		public static MillenniumUnit GetMillenniumUnit(this VagueLocalJulianSecond vljs)
		{
			if (vljs == null)
			{
				return null;
			}

			IDateTimeNullableTimezoneCalendarUnitInfo utci = vljs.GetDateTimeTimezoneCalendarUnitInfo();
			JulianSecondInterval jsi = vljs.GetMagnitudeInterval(DateTimeMagnitude.Millennium);

			// The interval's Median serves as the central second; the base constructor throws
			// unless it lies within Begin..End.
			return new MillenniumUnit
			(
				utci.Millennium,
				jsi.Begin,
				jsi.End,
				jsi.Median,
				vljs.Calendar
			);
		}
	}
}
