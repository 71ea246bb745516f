/*
 * Represents a decade as a signed number with its Julian-second bounds. From that number it
 * derives the enclosing century, the decade's position within that century, and the years it
 * covers. Year bounds follow CenturyUnit with a factor of 10, and decade 0 stands for year 0
 * alone.
 */
using System;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
	public class DecadeUnit : TimescaleUnit, IDecadeInfo
	{
		public DecadeUnit(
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
			this.Decade = value;
		}

        /// <summary>
        /// Rounds the absolute value up to the next multiple of ten, divides by ten and restores
        /// the sign. For example, 203 gives 21, 210 gives 21 and -1 gives -1, while 0 gives 0
        /// because Math.Sign is 0.
        /// </summary>
        public long Century
        {
            get
            {
                return (Math.Sign(this.Decade) * (
                    (Math.Abs(this.Decade) - 1) / 10 + 1));
            }
        }

        /// <summary>
        /// Counts the decade's position from 1 to 10 within its century. For positive decades, 203
        /// in century 21 gives 10-(210-203)=3. Negative decades count from the far end, so -10
        /// gives 1 and -1 gives 10. Decade 0 takes the negative branch and gives 1.
        /// </summary>
        public long DecadeInCentury
        {
            get
            {
                if (Math.Sign(this.Decade) != 1)
                {
                    return 1 - ((10 * this.Century) - this.Decade);
                }
                else
                {
                    return 10 - ((10 * this.Century) - this.Decade);
                }
            }
        }

        public bool IsLastDecadeInCentury
        {
            get { return this.DecadeInCentury == 10; }
        }

        public long Decade { get; }

        public override EraSign EraSign
        {
            get
            {
                if (this.Decade < 0)
                {
                    return EraSign.Negative;
                }
                else if (this.Decade > 0)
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
                        // Decade 203 covers 2021 through 2030, and decade -3 covers -30 through
                        // -21.
                        return this.Decade * 10L;

                    case EraSign.Neutral:
                        return 0L;

                    case EraSign.Positive:
                        return this.Decade * 10L - 9L;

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
                        return this.Decade * 10L + 9L;

                    case EraSign.Neutral:
                        return 0L;

                    case EraSign.Positive:
                        return this.Decade * 10L;

                    default:
                        throw new NotImplementedException(
                            "Missing case for MaxYear.");
                }
            }
        }

        public override string ToString()
        {
            return this.Decade.ToString();
        }

        /// <summary>
        /// The ordinal is formatted from the absolute value, so decades 3 and -3 print alike.
        /// </summary>
        public string ToStringAbsOrd(OrdLanguages language)
        {
            return Math.Abs(this.Decade).ToStringOrd(language);
        }
    }
}
