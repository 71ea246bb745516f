/*
 * Models one ten-thousand-year block of a calendar by its signed number, Value, over a
 * Julian-second span checked by the TimescaleUnit base; EraSign and the year bounds all derive
 * from Value.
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
	public class DecamillenniumUnit : TimescaleUnit
	{
		#region Constructors

		public DecamillenniumUnit(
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
				// Blocks mirror each other about year 0, which alone makes up block 0: Value 2
				// starts at 20000 - 9999 = 10001, Value -2 at -20000.
				Int64 val = this.Value;
				if (val < 0)
				{
					return val * 10000;
				}
				if (val == 0)
				{
					return 0;
				}
				Int64 _val = val;
				if (_val > 0)
				{
					return _val * 10000 - 9999;
				}
				throw new NotImplementedException("Missing case for MinYear.");
			}
		}

		public override Int64 MaxYear
		{
			get
			{
				// Value 2 ends at 20000 and Value -2 at -20000 + 9999 = -10001, so every nonzero
				// block spans exactly 10000 years.
				Int64 val = this.Value;
				if (val < 0)
				{
					return val * 10000 + 9999;
				}
				if (val == 0)
				{
					return 0;
				}
				Int64 _val = val;
				if (_val > 0)
				{
					return _val * 10000;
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
			// The sign is dropped, so blocks 3 and -3 format alike and only EraSign still tells
			// them apart.
			return Math.Abs(this.Value).ToStringOrd(language);
		}
	}
}
