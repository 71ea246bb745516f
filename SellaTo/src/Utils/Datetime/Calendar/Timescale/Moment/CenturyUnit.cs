/*
 * Represents a century as a signed number with its Julian-second bounds, and derives from the sign
 * of that number the first and last year it covers. Positive and negative centuries count away
 * from zero, and century 0 stands for year 0 alone.
 */
using System;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public class CenturyUnit : TimescaleUnit
	{
		public CenturyUnit(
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
                        // Negative centuries run upward from Value*100, so -1 covers -100 through
                        // -1 and -21 covers -2100 through -2001.
                        return this.Value * 100L;

                    case EraSign.Neutral:
                        return 0L;

                    case EraSign.Positive:
                        // Positive centuries end on the multiple of 100, so 21 covers 2001 through
                        // 2100.
                        return this.Value * 100L - 99L;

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
                        return this.Value * 100L + 99L;

                    case EraSign.Neutral:
                        return 0L;

                    case EraSign.Positive:
                        return this.Value * 100L;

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
        /// The sign is dropped before formatting, so centuries 21 and -21 give the same ordinal
        /// text.
        /// </summary>
        public string ToStringAbsOrd(OrdLanguages language)
        {
            return Math.Abs(this.Value).ToStringOrd(language);
        }
    }
}
