/*
 * Builds English year labels such as "1066", "44 BC", "AD 1066" or "-44", and holds its own era
 * options, so it also serves as IEraDesignatorOptionsEng. The With methods change this same
 * instance and return it, so chained calls configure one object before Render reads it. Render
 * drops the sign from the digits and lets ApplyEraDesignator add a minus or a term.
 */
using System;

using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Eng.Calendar.EraDesignators;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    // Examples:
    //
    // 1066
    // 1066 BC  1066 BCE  1066 A.D.  AD 1066
    // -1066

    public sealed class YearPhraseEng : IYearPhraseEng, IEraDesignatorOptionsEng
    {
        internal YearPhraseEng(IYearInfo year)
        {
            Year = year;
        }

        public IYearInfo Year {
            get;
        }

        /// <summary>
        /// Year 0 is Neutral, so it renders as plain "0" with no term in any system.
        /// </summary>
        public EraSign EraSign {
            get
            {
                var year = Year.Year;
                if (year < 0) {
                    return EraSign.Negative;
                }
                if (year > 0) {
                    return EraSign.Positive;
                }
                return EraSign.Neutral;
            }
        }


        public IYearPhraseEng WithEraDesignationSystem(
            EraDesignationSystemEng system)
        {
            EraDesignationSystem = system;
            return this;
        }
        public EraDesignationSystemEng EraDesignationSystem {
            get;
            private set;
        } = EraDesignationSystemEng.Default;


        public IYearPhraseEng WithEraSeparator(char c)
        {
            EraSeparator = c;
            return this;
        }
        public char EraSeparator {
            get;
            private set;
        } = '\u2009';


        public IYearPhraseEng WithEraDesignatorLimit(int limit)
        {
            EraDesignatorLimit = limit;
            return this;
        }
        /// <summary>
        /// The default of -1 means only negative years get the chosen system until a limit is set.
        /// </summary>
        public int EraDesignatorLimit {
            get;
            private set;
        } = -1;


        /// <summary>
        /// This follows the same rule as for decades but compares the year itself. With a limit of
        /// 1000 and the default system, 800 becomes "AD 800" while 1066 stays "1066".
        /// </summary>
        private bool UseEraDesignator {
            get {
                if (EraSign == EraSign.Negative) {
                    return true;
                }
                if (EraDesignatorLimit == 0) {
                    return true;
                }
                if (EraDesignatorLimit < 0) {
                    return false;
                }
                return Year.Year <= EraDesignatorLimit;
            }
        }


        /// <summary>
        /// Passing true marks the value as year-sized, which is what lets prefixed systems put AD
        /// in front.
        /// </summary>
        public String Render()
            => Math.Abs(Year.Year).ToString().ApplyEraDesignator(
                   EraSign,
                   true,
                   UseEraDesignator ?
                       EraDesignationSystem :
                       EraDesignationSystemEng.Absolute,
                   EraSeparator);
    }
}
