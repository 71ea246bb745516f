/*
 * Holds one thousand-year block of a calendar as a signed Value over a Julian-second span checked
 * by the TimescaleUnit base; EraSign and the first and last years follow from Value, so
 * UseEraDesignator can judge it.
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
	public class MillenniumUnit : TimescaleUnit
	{
		#region Constructors

		public MillenniumUnit(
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
				// Value 3 starts at 3000 - 999 = 2001 and Value -3 at -3000; Value 0 is year 0
				// alone.
				Int64 val = this.Value;
				if (val < 0)
				{
					return val * 1000;
				}
				if (val == 0)
				{
					return 0;
				}
				Int64 _val = val;
				if (_val > 0)
				{
					return _val * 1000 - 999;
				}
				throw new NotImplementedException("Missing case for MinYear.");
			}
		}

		public override Int64 MaxYear
		{
			get
			{
				// Value 3 ends at 3000 and Value -3 at -3000 + 999 = -2001, so each nonzero block
				// spans 1000 years.
				Int64 val = this.Value;
				if (val < 0)
				{
					return val * 1000 + 999;
				}
				if (val == 0)
				{
					return 0;
				}
				Int64 _val = val;
				if (_val > 0)
				{
					return _val * 1000;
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
			// The sign is dropped here; EraSign still records which side of year 0 the block lies
			// on.
			return Math.Abs(this.Value).ToStringOrd(language);
		}
	}
}
