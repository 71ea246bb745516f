/*
 * Represents one calendar second through its local year, month, day, hour, minute and second, over
 * a Julian-second span that the TimescaleUnit base validates. The fields are stored as given with
 * no range check here, the weekday is asked of the calendar on each read, and the era sign and
 * year bounds all come from Year.
 */
using System;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Calendar.YearMonthDay;
using SellaTo.Utils.Datetime.Julian.Moment;
using SellaTo.Utils.Datetime.Time;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
    public class YearMonthDayHourMinuteSecondUnit : TimescaleUnit, IYearMonthDayInfo, IDayOfWeekInfo, IHourMinuteSecondInfo
	{
		#region Constructors

		public YearMonthDayHourMinuteSecondUnit(
			Int64 year,
			Int32 monthOfYear,
			Int32 dayOfMonth,
			Int32 hourOfDay,
			Int32 minuteOfHour,
			Int32 secondOfMinute,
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
			this.HourOfDay = hourOfDay;
			this.MinuteOfHour = minuteOfHour;
			this.SecondOfMinute = secondOfMinute;
			return;
		}

		#endregion

		#region Members

		public Int64 Year { get; }

		public Int32 MonthOfYear { get; }

		public Int32 DayOfMonth { get; }

		/// <summary>
		/// Computed by the calendar from this unit on every access; nothing is cached.
		/// </summary>
		public System.DayOfWeek DayOfWeek => this.Calendar.DayOfWeek(this);

		public Int32 HourOfDay { get; }

		public Int32 MinuteOfHour { get; }

		public Int32 SecondOfMinute { get; }
	
		#endregion

		#region TimescaleUnit implementation
	
		public override EraSign EraSign
		{
			get
			{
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

		/// <summary>
		/// Both bounds are Year, so UseEraDesignator compares Year itself with its limit.
		/// </summary>
		public override Int64 MinYear => this.Year;

		public override Int64 MaxYear => this.Year;

		#endregion

		/// <summary>
		/// Year keeps its sign and has no padding, other fields get at least two digits: 5, 3, 9,
		/// 14, 7, 2 prints 5-03-09 14:07:02.
		/// </summary>
		public override String ToString() => this.Year.ToString() + @"-" + this.MonthOfYear.ToString("00") + @"-" + this.DayOfMonth.ToString("00") + @" " + this.HourOfDay.ToString("00") + @":" + this.MinuteOfHour.ToString("00") + @":" + this.SecondOfMinute.ToString("00");
	}
}
