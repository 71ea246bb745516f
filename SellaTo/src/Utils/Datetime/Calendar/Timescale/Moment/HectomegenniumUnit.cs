/*
 * Represents one hundred-million-year block of a calendar by a signed Value and a Julian-second
 * span checked in the TimescaleUnit base, which rejects a null calendar or a central second
 * outside the span before Value is stored.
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
	public class HectomegenniumUnit : TimescaleUnit
	{
		#region Constructors

		public HectomegenniumUnit(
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
				// Value 3 starts at 300000000 - 99999999 = 200000001 and Value -3 at -300000000;
				// year 0 forms block 0 by itself.
				Int64 val = this.Value;
				if (val < 0)
				{
					return val * 100000000;
				}
				if (val == 0)
				{
					return 0;
				}
				Int64 _val = val;
				if (_val > 0)
				{
					return _val * 100000000 - 99999999;
				}
				throw new NotImplementedException("Missing case for MinYear.");
			}
		}

		public override Int64 MaxYear
		{
			get
			{
				// Value 3 ends at 300000000 and Value -3 at -300000000 + 99999999 = -200000001,
				// mirroring the positive block.
				Int64 val = this.Value;
				if (val < 0)
				{
					return val * 100000000 + 99999999;
				}
				if (val == 0)
				{
					return 0;
				}
				Int64 _val = val;
				if (_val > 0)
				{
					return _val * 100000000;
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
			// Blocks 3 and -3 give the same text; EraSign is what still separates them.
			return Math.Abs(this.Value).ToStringOrd(language);
		}
	}
}
