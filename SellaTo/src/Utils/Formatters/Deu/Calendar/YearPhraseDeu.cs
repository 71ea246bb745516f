/*
 * Formats a year as German text with an optional era designator. The With methods change this
 * instance and return it, so a fluent chain configures one object and Render then reads the
 * resulting options. The sign of Year.Year drives the era term, and together with
 * EraDesignatorLimit it also decides whether a term is shown at all.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    public sealed class YearPhraseDeu : IYearPhraseDeu, IEraDesignatorOptionsDeu
    {
        /// <summary>
        /// Until the With methods are called, the defaults apply: Sacral terms, a narrow no-break
        /// space inside the term, a thin space before it, and limit -1.
        /// </summary>
        public EraDesignationSystemDeu EraDesignationSystem { get; private set; } = EraDesignationSystemDeu.Sacral;

        public EraDesignatorWhitespaceDeu EraDesignatorWhitespace { get; private set; } = EraDesignatorWhitespaceDeu.NarrowNoBreakSpace;

        public char EraSeparator { get; private set; } = '\u2009'; //THIN SPACE

        public int EraDesignatorLimit { get; private set; } = -1;

        internal YearPhraseDeu(IYearInfo year)
        {
            Year = year;
        }

        public IYearInfo Year { get; }

        public EraSign EraSign
        {
            get
            {
                // Year 0 counts as Neutral, which maps to an empty era term.
                long year = Year.Year;
                if (year < 0)
                    return EraSign.Negative;
                if (year > 0)
                    return EraSign.Positive;
                return EraSign.Neutral;
            }
        }

        public IYearPhraseDeu WithEraDesignationSystem(EraDesignationSystemDeu system)
        {
            this.EraDesignationSystem = system;
            return this;
        }

        public IYearPhraseDeu WithEraDesignatorWhitespace(EraDesignatorWhitespaceDeu opt)
        {
            this.EraDesignatorWhitespace = opt;
            return this;
        }

        public IYearPhraseDeu WithEraSeparator(char c)
        {
            this.EraSeparator = c;
            return this;
        }

        public IYearPhraseDeu WithEraDesignatorLimit(int limit)
        {
            this.EraDesignatorLimit = limit;
            return this;
        }

        private bool UseEraDesignator
        {
            get
            {
                // With limit -1 only negative years get a designator. With limit 1000, year 800
                // gets one and year 1990 does not. Limit 0 marks every year.
                if (this.EraSign == EraSign.Negative) return true;
                if (this.EraDesignatorLimit == 0) return true;
                if (this.EraDesignatorLimit < 0) return false;
                return Year.Year <= this.EraDesignatorLimit;
            }
        }

        public string Render()
        {
            // Only the absolute value is printed; -44 becomes "44" plus the BC term, or "-44"
            // under Signed.
            return Math.Abs(Year.Year).ToString().ApplyEraDesignator(
                this.EraSign,
                this.UseEraDesignator ? this.EraDesignationSystem : EraDesignationSystemDeu.Absolute,
                this.EraDesignatorWhitespace,
                this.EraSeparator);
        }
    }
}
