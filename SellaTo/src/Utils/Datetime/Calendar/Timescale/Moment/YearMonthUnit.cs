/*
 * Represents one calendar month by its local year and month over a Julian-second span checked by
 * the TimescaleUnit base; unlike the day-based units it has no weekday, and Year alone fixes the
 * era sign and both year bounds.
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
    public class YearMonthUnit : TimescaleUnit, IYearMonthInfo
    {
        #region Constructors

        public YearMonthUnit(
			Int64 year,
			Int32 monthOfYear,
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
			return;
		}

		#endregion

		#region Members

		public Int64 Year { get; }

		public Int32 MonthOfYear { get; }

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
		/// A month lies in a single year here, so both bounds are Year.
		/// </summary>
		public override Int64 MinYear => this.Year;

		public override Int64 MaxYear => this.Year;

		#endregion

		/// <summary>
		/// Year 40, month 12 prints 40-12; year 0 with month 1 prints 0-01.
		/// </summary>
		public override String ToString() => this.Year.ToString() + @"-" + this.MonthOfYear.ToString("00");
	}
}
