/*
 * Represents one calendar day as local year, month and day over a Julian-second span checked by
 * the TimescaleUnit base, with the weekday computed by the calendar and the era sign and year
 * bounds taken from Year. DayOf copies a finer unit's date fields, bounds and calendar into a new
 * day unit, so the result keeps the source unit's span instead of one for the whole day, and the
 * base checks run again.
 */
using System;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Calendar.YearMonthDay;
using SellaTo.Utils.Datetime.Julian.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
    public class YearMonthDayUnit : TimescaleUnit, IYearMonthDayInfo, IDayOfWeekInfo
	{
		#region Constructors

		public YearMonthDayUnit(
			Int64 year,
			Int32 monthOfYear,
			Int32 dayOfMonth,
			JulianSecond minJulianSecond,
			JulianSecond maxJulianSecond,
			JulianSecond centralJulianSecond,
			CalendarPartition calendar):
			base(
			minJulianSecond,
			maxJulianSecond,
			centralJulianSecond,
			calendar)
		{
			this.Year = year;
			this.MonthOfYear = monthOfYear;
			this.DayOfMonth = dayOfMonth;
			return;
		}

		#endregion

		#region Members

		public Int64 Year { get; }

		public Int32 MonthOfYear { get; }

		public Int32 DayOfMonth { get; }

		/// <summary>
		/// Asked of the calendar on every read, with this day unit as input.
		/// </summary>
		public System.DayOfWeek DayOfWeek => this.Calendar.DayOfWeek(this);
	
		#endregion

		#region TimescaleUnit implementation
	
		public override EraSign EraSign
		{
			get
			{
				// Year 0 gives Neutral, so UseEraDesignator always shows a designator for such a
				// day.
				Int64 val = this.Year;
				if (val < 0)
				{
					return EraSign.Negative;
				}
				if (val > 0)
				{
					return EraSign.Positive;
				}
				return EraSign.Neutral;
			}
		}

		public override Int64 MinYear => this.Year;

		public override Int64 MaxYear => this.Year;

		#endregion

		/// <summary>
		/// Year -3, month 1, day 7 prints -3-01-07; only the month and day are padded to two
		/// digits.
		/// </summary>
		public override String ToString() => this.Year.ToString() + @"-" + this.MonthOfYear.ToString("00") + @"-" + this.DayOfMonth.ToString("00");

		/// <summary>
		/// The day of a finer unit (an hour, a minute, a second) with that unit's local fields and
		/// seconds, so that a period within one day can write the date once.
		/// </summary>
		public static YearMonthDayUnit DayOf<T>(T unit) where T : TimescaleUnit, IYearMonthDayInfo =>
			new YearMonthDayUnit(unit.Year, unit.MonthOfYear, unit.DayOfMonth, unit.MinJulianSecond, unit.MaxJulianSecond, unit.CentralJulianSecond, unit.Calendar);
	}
}
