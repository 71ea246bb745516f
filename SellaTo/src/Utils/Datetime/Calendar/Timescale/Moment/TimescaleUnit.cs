using System;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Julian.Moment;
using SellaTo.Utils.Datetime.Time;
using SellaTo.Utils.Extensions;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	/// <summary>
	/// Base for every precision: holds the Julian-second bounds and midpoint, and leaves year range
	/// and era to subclasses.
	/// </summary>
	public abstract class TimescaleUnit
	{
		#region Constructors

		public TimescaleUnit(
			JulianSecond minJulianSecond,
			JulianSecond maxJulianSecond,
			JulianSecond centralJulianSecond,
			CalendarPartition calendar)
		{
			// Calendar is required, since subclasses such as the day-of-week members call into it.
			if (calendar == null)
			{
				throw new ArgumentNullException(nameof(calendar));
			}
			// Equal bounds are allowed, so a zero-length unit is valid.
			if (minJulianSecond > maxJulianSecond)
			{
				throw new ArgumentException(String.Format(
					@"The minimum Julian second ({0}) must not be greater than the maximum Julian second ({1}).",
					minJulianSecond.Value,
					maxJulianSecond.Value));
			}
			// The central second may sit exactly on either bound.
			if (centralJulianSecond < minJulianSecond || centralJulianSecond > maxJulianSecond)
			{
				throw new ArgumentException(String.Format(
					@"The central Julian second ({0}) must lie in the interval starting with the minimum Julian second ({1}) and ending with the maximum Julian second ({2}).",
					centralJulianSecond,
					minJulianSecond.Value,
					maxJulianSecond.Value));
			}
			this.MinJulianSecond = minJulianSecond;
			this.MaxJulianSecond = maxJulianSecond;
			this.CentralJulianSecond = centralJulianSecond;
			this.Calendar = calendar;
		}

		#endregion

		public CalendarPartition Calendar { get; }

		public JulianSecond MinJulianSecond { get; }

		public JulianSecond MaxJulianSecond { get; }

		public JulianSecond CentralJulianSecond { get; }

		public abstract EraSign EraSign { get; }

		public abstract Int64 MinYear { get; }

		public abstract Int64 MaxYear { get; }

		/// <summary>
		/// Decides whether an era designator is shown: a limit of 0 means always, a negative limit
		/// means never after the epoch. Units before the epoch always get one, as years do, so
		/// that their sign never disappears.
		/// </summary>
		public Boolean UseEraDesignator(Int32 eraDesignatorLimit)
		{
			// Year zero, a unit numbered zero and a unit before the epoch always get a designator.
			if (this.EraSign == EraSign.Neutral || this.EraSign == EraSign.Negative)
			{
				return true;
			}
			if (eraDesignatorLimit == 0)
			{
				return true;
			}
			if (eraDesignatorLimit < 0)
			{
				return false;
			}
			// For positive limits, a unit gets a designator only if its first year is at or below
			// the limit. With limit 1000, a millennium with Value 2 (MinYear 1001) gets none.
			if (this.MinYear <= eraDesignatorLimit)
			{
				return true;
			}
		    return false;
		}
	}
}
