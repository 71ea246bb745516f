/*
 * Models one billion-year block of a calendar, numbered by a signed Value over a Julian-second
 * span that the TimescaleUnit base validates; EraSign, MinYear and MaxYear are all read off Value.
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
	public class GigenniumUnit : TimescaleUnit
	{
		#region Constructors

		public GigenniumUnit(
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
			this.Value = value;
			return;
		}

		#endregion

		public Int64 Value { get; }

		public override EraSign EraSign
		{
			get
			{
				Int64 val = this.Value;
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

		public override Int64 MinYear
		{
			get
			{
				// Value 1 starts at year 1 and Value -1 at -1000000000; the products fit in Int64
				// only while the magnitude of Value stays at or below 9223372036.
				Int64 val = this.Value;
				if (val < 0)
				{
					return val * 1000000000;
				}
				if (val == 0)
				{
					return 0;
				}
				Int64 _val = val;
				if (_val > 0)
				{
					return _val * 1000000000 - 999999999;
				}
				throw new NotImplementedException("Missing case for MinYear.");
			}
		}

		public override Int64 MaxYear
		{
			get
			{
				// Value 1 ends at 1000000000 and Value -1 at -1000000000 + 999999999 = -1, while
				// Value 0 covers year 0 alone.
				Int64 val = this.Value;
				if (val < 0)
				{
					return val * 1000000000 + 999999999;
				}
				if (val == 0)
				{
					return 0;
				}
				Int64 _val = val;
				if (_val > 0)
				{
					return _val * 1000000000;
				}
				throw new NotImplementedException("Missing case for MaxYear.");
			}
		}

		public override String ToString()
		{

			return this.Value.ToString();
		}

		public String ToStringAbsOrd(OrdLanguages language)
		{
			// Formats the magnitude without its sign, leaving EraSign as the only record of which
			// side of year 0 the block lies on.
			return Math.Abs(this.Value).ToStringOrd(language);
		}
	}
}
