/*
 * Represents a span of ten million years as a signed number with its Julian-second bounds. It
 * derives its first and last year the same way CenturyUnit does, but with a factor of 10,000,000.
 */
using System;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public class DecamegenniumUnit : TimescaleUnit
	{
		public DecamegenniumUnit(
			long value,
			JulianSecond minJulianSecond,
			JulianSecond maxJulianSecond,
			JulianSecond centralJulianSecond,
            CalendarPartition calendar)
			: base(
				  minJulianSecond,
				  maxJulianSecond,
				  centralJulianSecond,
                  calendar)
		{
			this.Value = value;
		}

        public long Value { get; }

        /// <summary>
        /// Only the sign of Value matters here. MinYear and MaxYear switch on the result, and zero
        /// maps both of them to year 0.
        /// </summary>
        public override EraSign EraSign
        {
            get
            {
                if (this.Value < 0)
                {
                    return EraSign.Negative;
                }
                else if (this.Value > 0)
                {
                    return EraSign.Positive;
                }
                else
                {
                    return EraSign.Neutral;
                }
            }
        }

        public override long MinYear
        {
            get
            {
                switch (this.EraSign)
                {
                    case EraSign.Negative:
                        // Value -2 covers -20,000,000 through -10,000,001, because MaxYear adds
                        // 9,999,999 to the same product.
                        return this.Value * 10000000L;

                    case EraSign.Neutral:
                        return 0L;

                    case EraSign.Positive:
                        // Value 1 covers 1 through 10,000,000, and Value 2 covers 10,000,001
                        // through 20,000,000.
                        return this.Value * 10000000L - 9999999L;

                    default:
                        throw new NotImplementedException(
                            "Missing case for MinYear.");
                }
            }
        }

        public override long MaxYear
        {
            get
            {

                switch (this.EraSign)
                {
                    case EraSign.Negative:
                        return this.Value * 10000000L + 9999999L;

                    case EraSign.Neutral:
                        return 0L;

                    case EraSign.Positive:
                        return this.Value * 10000000L;

                    default:
                        throw new NotImplementedException(
                            "Missing case for MaxYear.");
                }
            }
        }

        public override string ToString()
        {
            return this.Value.ToString();
        }

        /// <summary>
        /// The ordinal text drops the sign of Value, while ToString keeps it.
        /// </summary>
        public string ToStringAbsOrd(OrdLanguages language)
        {
            return Math.Abs(this.Value).ToStringOrd(language);
        }
    }
}
