/*
 * Describes one hundred-thousand-year block of a calendar: a signed Value plus the Julian-second
 * bounds and calendar kept by the TimescaleUnit base, which UseEraDesignator reads through EraSign
 * and MinYear.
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
	public class HectomillenniumUnit : TimescaleUnit
	{
		#region Constructors

		public HectomillenniumUnit(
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
				// Value 1 starts at year 1 and Value 2 at 200000 - 99999 = 100001; Value -1 starts
				// at -100000.
				Int64 val = this.Value;
				if (val < 0)
				{
					return val * 100000;
				}
				if (val == 0)
				{
					return 0;
				}
				Int64 _val = val;
				if (_val > 0)
				{
					return _val * 100000 - 99999;
				}
				throw new NotImplementedException("Missing case for MinYear.");
			}
		}

		public override Int64 MaxYear
		{
			get
			{
				// Value 1 ends at 100000 and Value -1 at -100000 + 99999 = -1, so the negative and
				// positive blocks leave only year 0 between them, held by block 0.
				Int64 val = this.Value;
				if (val < 0)
				{
					return val * 100000 + 99999;
				}
				if (val == 0)
				{
					return 0;
				}
				Int64 _val = val;
				if (_val > 0)
				{
					return _val * 100000;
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
			// Drops the sign before formatting; EraSign keeps the side of year 0.
			return Math.Abs(this.Value).ToStringOrd(language);
		}
	}
}
