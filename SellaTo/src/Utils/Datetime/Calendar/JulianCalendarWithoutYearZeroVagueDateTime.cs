/*
 * Turns a Julian-calendar date plus a magnitude into a window of Julian seconds, fixing a minimum,
 * maximum and mean once in the constructor and exposing them through the QualifiedDateTime
 * overrides. For Year and coarser units, the bounds start from the first day of the unit's first
 * year and of the next unit's first year. These are moved back by 21600 and 21601 seconds, and the
 * mean is JulianSecond.Mean of the two. There is no year zero, so unit -1 and year or month
 * rollovers need their own handling to keep windows gapless. For Day, Hour and Minute, the mean is
 * the date's own second and the bounds sit around it.
 */
namespace SellaTo.Utils.Datetime.Calendar {
	public class JulianCalendarWithoutYearZeroVagueDateTime : QualifiedDateTime {
		/// <summary>
		/// A magnitude with no case below leaves min, max and mean at their default values. Date is
		/// stored whatever the magnitude.
		/// </summary>
		public JulianCalendarWithoutYearZeroVagueDateTime(DateTimeMagnitude magnitude, DateTimeJulianCalendarWithoutYearZero date) {
			this.Magnitude = magnitude;
			this.Date = date;

			// In every coarse case, max is exactly one second before the min the next unit would
			// get. Both are taken from the same first-of-year second, minus 21601 and 21600
			// respectively.
			switch (magnitude) {
				case DateTimeMagnitude.Decagigennium:
					// Positive units count from 1: unit 1 runs from year 1 up to year 10000000001.
					if (date.Decagigennium > 0) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decagigennium - 1) * 10000000000L) + 1, 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decagigennium + 0) * 10000000000L) + 1, 1, 1)).JulianSecond - 21601);
					} else if (date.Decagigennium == -1) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decagigennium + 0) * 10000000000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decagigennium + 1) * 10000000000L) + 1, 1, 1)).JulianSecond - 21601);
					} else {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decagigennium + 0) * 10000000000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decagigennium + 1) * 10000000000L), 1, 1)).JulianSecond - 21601);
					}
					this.meanJulianSecond = JulianSecond.Mean(minJulianSecond, maxJulianSecond);
					break;
				case DateTimeMagnitude.Gigennium:
					// Same three-branch pattern with 1000000000-year units; Gigennium 2 spans year
					// 1000000001 up to year 2000000001.
					if (date.Gigennium > 0) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Gigennium - 1) * 1000000000L) + 1, 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Gigennium + 0) * 1000000000L) + 1, 1, 1)).JulianSecond - 21601);
					} else if (date.Gigennium == -1) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Gigennium + 0) * 1000000000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Gigennium + 1) * 1000000000L) + 1, 1, 1)).JulianSecond - 21601);
					} else {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Gigennium + 0) * 1000000000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Gigennium + 1) * 1000000000L), 1, 1)).JulianSecond - 21601);
					}
					this.meanJulianSecond = JulianSecond.Mean(minJulianSecond, maxJulianSecond);
					break;
				case DateTimeMagnitude.Hectomegennium:
					// With 100000000-year units, Hectomegennium -1 runs from year -100000000 up to
					// year 1.
					if (date.Hectomegennium > 0) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Hectomegennium - 1) * 100000000L) + 1, 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Hectomegennium + 0) * 100000000L) + 1, 1, 1)).JulianSecond - 21601);
					} else if (date.Hectomegennium == -1) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Hectomegennium + 0) * 100000000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Hectomegennium + 1) * 100000000L) + 1, 1, 1)).JulianSecond - 21601);
					} else {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Hectomegennium + 0) * 100000000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Hectomegennium + 1) * 100000000L), 1, 1)).JulianSecond - 21601);
					}
					this.meanJulianSecond = JulianSecond.Mean(minJulianSecond, maxJulianSecond);
					break;
				case DateTimeMagnitude.Decamegennium:
					// Decamegennium -3 falls to the last branch and runs from year -30000000 up to
					// year -20000000.
					if (date.Decamegennium > 0) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decamegennium - 1) * 10000000L) + 1, 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decamegennium + 0) * 10000000L) + 1, 1, 1)).JulianSecond - 21601);
					} else if (date.Decamegennium == -1) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decamegennium + 0) * 10000000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decamegennium + 1) * 10000000L) + 1, 1, 1)).JulianSecond - 21601);
					} else {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decamegennium + 0) * 10000000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decamegennium + 1) * 10000000L), 1, 1)).JulianSecond - 21601);
					}
					this.meanJulianSecond = JulianSecond.Mean(minJulianSecond, maxJulianSecond);
					break;
				case DateTimeMagnitude.Megennium:
					// Megennium 1 spans year 1 up to year 1000001.
					if (date.Megennium > 0) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Megennium - 1) * 1000000L) + 1, 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Megennium + 0) * 1000000L) + 1, 1, 1)).JulianSecond - 21601);
					} else if (date.Megennium == -1) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Megennium + 0) * 1000000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Megennium + 1) * 1000000L) + 1, 1, 1)).JulianSecond - 21601);
					} else {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Megennium + 0) * 1000000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Megennium + 1) * 1000000L), 1, 1)).JulianSecond - 21601);
					}
					this.meanJulianSecond = JulianSecond.Mean(minJulianSecond, maxJulianSecond);
					break;
				case DateTimeMagnitude.Hectomillennium:
					// Hectomillennium 2 spans year 100001 up to year 200001.
					if (date.Hectomillennium > 0) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Hectomillennium - 1) * 100000L) + 1, 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Hectomillennium + 0) * 100000L) + 1, 1, 1)).JulianSecond - 21601);
					} else if (date.Hectomillennium == -1) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Hectomillennium + 0) * 100000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Hectomillennium + 1) * 100000L) + 1, 1, 1)).JulianSecond - 21601);
					} else {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Hectomillennium + 0) * 100000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Hectomillennium + 1) * 100000L), 1, 1)).JulianSecond - 21601);
					}
					this.meanJulianSecond = JulianSecond.Mean(minJulianSecond, maxJulianSecond);
					break;
				case DateTimeMagnitude.Decamillennium:
					// Decamillennium -1 runs from year -10000 up to year 1.
					if (date.Decamillennium > 0) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decamillennium - 1) * 10000L) + 1, 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decamillennium + 0) * 10000L) + 1, 1, 1)).JulianSecond - 21601);
					} else if (date.Decamillennium == -1) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decamillennium + 0) * 10000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decamillennium + 1) * 10000L) + 1, 1, 1)).JulianSecond - 21601);
					} else {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decamillennium + 0) * 10000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decamillennium + 1) * 10000L), 1, 1)).JulianSecond - 21601);
					}
					this.meanJulianSecond = JulianSecond.Mean(minJulianSecond, maxJulianSecond);
					break;
				case DateTimeMagnitude.Millennium:
					// Millennium 3 spans year 2001 up to year 3001.
					if (date.Millennium > 0) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Millennium - 1) * 1000L) + 1, 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Millennium + 0) * 1000L) + 1, 1, 1)).JulianSecond - 21601);
					} else if (date.Millennium == -1) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Millennium + 0) * 1000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Millennium + 1) * 1000L) + 1, 1, 1)).JulianSecond - 21601);
					} else {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Millennium + 0) * 1000L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Millennium + 1) * 1000L), 1, 1)).JulianSecond - 21601);
					}
					this.meanJulianSecond = JulianSecond.Mean(minJulianSecond, maxJulianSecond);
					break;
				case DateTimeMagnitude.Century:
					// Century 20 takes min from 1 January 1901 and max from 1 January 2001, moved
					// back by 21600 and 21601 seconds.
					if (date.Century > 0) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Century - 1) * 100L) + 1, 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Century + 0) * 100L) + 1, 1, 1)).JulianSecond - 21601);
					} else if (date.Century == -1) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Century + 0) * 100L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Century + 1) * 100L) + 1, 1, 1)).JulianSecond - 21601);
					} else {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Century + 0) * 100L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Century + 1) * 100L), 1, 1)).JulianSecond - 21601);
					}
					this.meanJulianSecond = JulianSecond.Mean(minJulianSecond, maxJulianSecond);
					break;
				case DateTimeMagnitude.Decade:
					// Decade 199 spans year 1981 up to year 1991.
					if (date.Decade > 0) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decade - 1) * 10L) + 1, 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decade + 0) * 10L) + 1, 1, 1)).JulianSecond - 21601);
					} else if (date.Decade == -1) {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decade + 0) * 10L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decade + 1) * 10L) + 1, 1, 1)).JulianSecond - 21601);
					} else {
						minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decade + 0) * 10L), 1, 1)).JulianSecond - 21600);
						maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(((date.Decade + 1) * 10L), 1, 1)).JulianSecond - 21601);
					}
					this.meanJulianSecond = JulianSecond.Mean(minJulianSecond, maxJulianSecond);
					break;
				case DateTimeMagnitude.Year:
					// The window starts at the date's own year, not at a rounded boundary.
					minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(date.Year, 1, 1)).JulianSecond - 21600);
					long actualNextYear = date.Year + 1;
					// Year -1 is followed by year 1, because year 0 is skipped.
					if (actualNextYear == 0) actualNextYear += 1;
					maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(actualNextYear, 1, 1)).JulianSecond - 21601);
					this.meanJulianSecond = JulianSecond.Mean(minJulianSecond, maxJulianSecond);
					break;
				case DateTimeMagnitude.Month:
					minJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(date.Year, date.Month, 1)).JulianSecond - 21600);

					long actualNextMonthYear = date.Year;
					int nextMonth = date.Month + 1;
					// December rolls over to January of the next year; for year -1, that next year
					// is 1, not 0.
					if (nextMonth == 13) {
						actualNextMonthYear += 1;
						if (actualNextMonthYear == 0) actualNextMonthYear += 1;
						nextMonth = 1;
					}
					maxJulianSecond = (JulianSecond)((long)(new DateTimeJulianCalendarWithoutYearZero(actualNextMonthYear, nextMonth, 1)).JulianSecond - 21601);
					this.meanJulianSecond = JulianSecond.Mean(minJulianSecond, maxJulianSecond);
					break;
				case DateTimeMagnitude.Day:
					// From Day down, the mean is the date's exact second rather than a midpoint,
					// and the window is built around it.
					this.meanJulianSecond = date.JulianSecond;
					minJulianSecond = (JulianSecond)((long)meanJulianSecond - 21600);
					// Day span: 21600 + 21599 + 1 = 43200 seconds, the same window as the Gregorian one.
					maxJulianSecond = (JulianSecond)((long)meanJulianSecond + 21599);
					break;
				case DateTimeMagnitude.Hour:
					this.meanJulianSecond = date.JulianSecond;
					// 3600 seconds in total: 1800 before the mean, the mean itself and 1799 after.
					minJulianSecond = (JulianSecond)((long)meanJulianSecond - 1800);
					maxJulianSecond = (JulianSecond)((long)meanJulianSecond + 1799);
					break;
				case DateTimeMagnitude.Minute:
					this.meanJulianSecond = date.JulianSecond;
					// 60 seconds in total: 30 before the mean, the mean itself and 29 after.
					minJulianSecond = (JulianSecond)((long)meanJulianSecond - 30);
					maxJulianSecond = (JulianSecond)((long)meanJulianSecond + 29);
					break;
				case DateTimeMagnitude.Second:
					// The window is the date's own second: min, max and mean are all equal.
					this.meanJulianSecond = date.JulianSecond;
					minJulianSecond = meanJulianSecond;
					maxJulianSecond = meanJulianSecond;
					break;
			}
		}

		/// <summary>
		/// Set only by the constructor, where it chose which case built the bounds.
		/// </summary>
		public override SellaTo.Utils.DateTimeMagnitude Magnitude { get; }
		
		/// <summary>
		/// Always the date passed to the constructor; this constructor never leaves it null.
		/// </summary>
		public DateTimeJulianCalendarWithoutYearZero? Date { get; }

		/// <summary>
		/// Written once in the constructor and read through the overrides below.
		/// </summary>
		private readonly JulianSecond minJulianSecond;
		private readonly JulianSecond maxJulianSecond;
		private readonly JulianSecond meanJulianSecond;

		public override JulianSecond MinJulianSecond { get { return minJulianSecond; } }
		public override JulianSecond MaxJulianSecond { get { return maxJulianSecond; } }
		public override JulianSecond MeanJulianSecond { get { return meanJulianSecond; } }
	}
}
