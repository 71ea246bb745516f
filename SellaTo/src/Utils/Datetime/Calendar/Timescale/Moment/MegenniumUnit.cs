/*
 * Stands for one million-year block of a calendar, identified by a signed Value over a
 * Julian-second span validated by the TimescaleUnit base; every year figure and the era sign come
 * from Value alone.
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
	public class MegenniumUnit : TimescaleUnit
	{
		#region Constructors

		public MegenniumUnit(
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
				// With limit 1000, UseEraDesignator shows a designator for Value 1 (MinYear 1) but
				// not for Value 2 (MinYear 2000000 - 999999 = 1000001).
				Int64 val = this.Value;
				if (val < 0)
				{
					return val * 1000000;
				}
				if (val == 0)
				{
					return 0;
				}
				Int64 _val = val;
				if (_val > 0)
				{
					return _val * 1000000 - 999999;
				}
				throw new NotImplementedException("Missing case for MinYear.");
			}
		}

		public override Int64 MaxYear
		{
			get
			{
				// Value -2 spans -2000000 to -2000000 + 999999 = -1000001, the mirror of Value 2.
				Int64 val = this.Value;
				if (val < 0)
				{
					return val * 1000000 + 999999;
				}
				if (val == 0)
				{
					return 0;
				}
				Int64 _val = val;
				if (_val > 0)
				{
					return _val * 1000000;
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
			// Magnitude only: blocks 2 and -2 format alike, and EraSign must be consulted to tell
			// them apart.
			return Math.Abs(this.Value).ToStringOrd(language);
		}
	}
}
