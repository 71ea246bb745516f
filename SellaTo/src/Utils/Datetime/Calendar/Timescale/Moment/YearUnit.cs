/*
 * Represents one calendar year, signed, over a Julian-second span checked by the TimescaleUnit
 * base, with a derived century and plain and unsigned text forms.
 */
using System;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;
using SellaTo.Utils.Extensions;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
    public class YearUnit : TimescaleUnit, IYearInfo
	{
		#region Constructors

		public YearUnit(
			Int64 value,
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
			this.Year = value;
			return;
		}

		#endregion

		/// <summary>
		/// Centuries start at 1 on each side of year 0: years 1 to 100 give 1, 101 gives 2, -100
		/// gives -1, and year 0 gives 0 since Math.Sign is 0.
		/// </summary>
		public Int64 Century => (Math.Sign(Year) * ((Math.Abs(Year) - 1) / 100 + 1));

		public Int64 Year { get; }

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

		public override Int64 MinYear => this.Year;

		public override Int64 MaxYear => this.Year;

		public override String ToString() => this.Year.ToString();

		/// <summary>
		/// Only the sign is dropped: years 44 and -44 print alike.
		/// </summary>
		public String ToStringAbs() => Math.Abs(this.Year).ToString();
	}
}
