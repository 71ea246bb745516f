/*
 * Builds a German decade label such as "1990er" and decorates it with an era designator. The With
 * methods set options on this same instance and return it, so a chain configures one shared object
 * before Render reads those options. Render takes the number from the decade's MinYear and the era
 * sign from the decade's Decade value. Whether a designator appears at all is decided by
 * UseEraDesignator.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    public sealed class PseudoDecadePhraseDeu : IPseudoDecadePhraseDeu, IEraDesignatorOptionsDeu
    {
        public EraDesignationSystemDeu EraDesignationSystem { get; private set; } = EraDesignationSystemDeu.Sacral;

        public EraDesignatorWhitespaceDeu EraDesignatorWhitespace { get; private set; } = EraDesignatorWhitespaceDeu.NarrowNoBreakSpace;

        public char EraSeparator { get; private set; } = '\u2009'; //THIN SPACE

        /// <summary>
        /// The default of -1 means that only decades with a negative sign get a designator; see
        /// UseEraDesignator.
        /// </summary>
        public int EraDesignatorLimit { get; private set; } = -1;

        internal PseudoDecadePhraseDeu(IDecadeInfo decade)
        {
            if (decade == null) throw new ArgumentNullException(nameof(decade));
            Decade = decade;
        }

        public IDecadeInfo Decade { get; }

        public EraSign EraSign
        {
            get
            {
                long decade = Decade.Decade;
                if (decade < 0)
                    return EraSign.Negative;
                if (decade > 0)
                    return EraSign.Positive;
                return EraSign.Neutral;
            }
        }

        public IPseudoDecadePhraseDeu WithEraDesignationSystem(EraDesignationSystemDeu system)
        {
            this.EraDesignationSystem = system;
            return this;
        }

        public IPseudoDecadePhraseDeu WithEraDesignatorWhitespace(EraDesignatorWhitespaceDeu opt)
        {
            this.EraDesignatorWhitespace = opt;
            return this;
        }

        public IPseudoDecadePhraseDeu WithEraSeparator(char c)
        {
            this.EraSeparator = c;
            return this;
        }

        public IPseudoDecadePhraseDeu WithEraDesignatorLimit(int limit)
        {
            this.EraDesignatorLimit = limit;
            return this;
        }

        private bool UseEraDesignator
        {
            get
            {
                // With limit 500, a decade whose MinYear is 300 gets the designator and one with
                // MinYear 1990 does not. A negative sign is always marked, whatever the limit.
                if (this.EraSign == EraSign.Negative) return true;
                if (this.EraDesignatorLimit == 0) return true;
                if (this.EraDesignatorLimit < 0) return false;
                return Decade.MinYear <= this.EraDesignatorLimit;
            }
        }

        public string Render()
        {
            // Integer division truncates before the multiply. MinYear 1995 gives 1990. MinYear -45
            // becomes 45 and then 40, so the label is "40er" and the era term carries the sign.
            string decadeStr = (Math.Abs(Decade.MinYear) / 10*10).ToString() + "er";
            return decadeStr.ApplyEraDesignator(
                this.EraSign,
                this.UseEraDesignator ? this.EraDesignationSystem : EraDesignationSystemDeu.Absolute,
                this.EraDesignatorWhitespace,
                this.EraSeparator);
        }
    }
}
