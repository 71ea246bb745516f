/*
 * Stands for one calendar hour as local year, month, day and hour on a Julian-second span
 * validated by the TimescaleUnit base, with the weekday looked up in the calendar and the era and
 * year bounds taken from Year.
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
    public class YearMonthDayHourUnit : TimescaleUnit, IYearMonthDayInfo, IDayOfWeekInfo, IHourInfo
	{
		#region Constructors

		public YearMonthDayHourUnit(
			Int64 year,
			Int32 monthOfYear,
			Int32 dayOfMonth,
			Int32 hourOfDay,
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
			return;
		}

		#endregion

		#region Members

		public Int64 Year { get; }

		public Int32 MonthOfYear { get; }

		public Int32 DayOfMonth { get; }

		/// <summary>
		/// Passes this unit to the calendar, which works out the weekday each time it is read.
		/// </summary>
		public System.DayOfWeek DayOfWeek => this.Calendar.DayOfWeek(this);

		public Int32 HourOfDay { get; }
	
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
		/// An hour never spans two years here, since both bounds are Year.
		/// </summary>
		public override Int64 MinYear => this.Year;

		public override Int64 MaxYear => this.Year;

		#endregion

		/// <summary>
		/// Year -3, month 2, day 8, hour 6 prints -3-02-08 06.
		/// </summary>
		public override String ToString() => this.Year.ToString() + @"-" + this.MonthOfYear.ToString("00") + @"-" + this.DayOfMonth.ToString("00") + @" " + this.HourOfDay.ToString("00");
    }
}
