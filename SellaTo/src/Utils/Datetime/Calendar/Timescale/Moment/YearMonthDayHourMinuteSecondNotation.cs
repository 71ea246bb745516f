/*
 * Holds the six fields of a date and time as read-only values set once in the constructor. None of
 * the fields is range-checked, and only Year is a long, so it can hold years beyond the int range.
 */
namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public class YearMonthDayHourMinuteSecondNotation
	{
		public YearMonthDayHourMinuteSecondNotation(
			long year,
			int monthOfYear,
			int dayOfMonth,
			int hourOfDay,
			int minuteOfHour,
			int secondOfMinute)
		{
			this.Year = year;
			this.MonthOfYear = monthOfYear;
			this.DayOfMonth = dayOfMonth;
			this.HourOfDay = hourOfDay;
			this.MinuteOfHour = minuteOfHour;
			this.SecondOfMinute = secondOfMinute;
		}

		public long Year { get; }
		public int MonthOfYear { get; }
		public int DayOfMonth { get; }
		public int HourOfDay { get; }
		public int MinuteOfHour { get; }
		public int SecondOfMinute { get; }
	}
}
