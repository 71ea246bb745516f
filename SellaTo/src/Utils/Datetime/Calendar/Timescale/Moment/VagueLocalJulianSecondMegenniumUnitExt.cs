/*
 * Gets the million-year unit a VagueLocalJulianSecond falls in, taking the unit number from its
 * calendar unit info and the bounds from its Megennium interval.
 */
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public static class VagueLocalJulianSecondMegenniumUnitExt
	{
		public static MegenniumUnit GetMegenniumUnit(this VagueLocalJulianSecond vljs)
		{
			// A null moment short-circuits to null before either lookup runs.
			if (vljs == null)
			{
				return null;
			}

			IDateTimeNullableTimezoneCalendarUnitInfo utci = vljs.GetDateTimeTimezoneCalendarUnitInfo();
			JulianSecondInterval jsi = vljs.GetMagnitudeInterval(DateTimeMagnitude.Megennium);

			return new MegenniumUnit
			(
				utci.Megennium,
				jsi.Begin,
				jsi.End,
				jsi.Median,
				vljs.Calendar
			);
		}
	}
}
