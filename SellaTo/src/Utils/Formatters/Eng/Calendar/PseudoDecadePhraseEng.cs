/*
 * Builds English decade labels such as "120s" or "120s BC" from an IDecadeInfo and holds its own
 * era options, so it also serves as IEraDesignatorOptionsEng. The With methods change this same
 * instance and return it, so they can be chained before Render. The sign comes from the decade
 * number, while both the digits and the limit test use the decade's MinYear.
 */
using System;

using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Eng.Calendar.EraDesignators;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    // Examples: 120s
    //           120s BC
    //           120s AD

    public sealed class PseudoDecadePhraseEng : IPseudoDecadePhraseEng, IEraDesignatorOptionsEng
    {
        internal PseudoDecadePhraseEng(IDecadeInfo decade)
        {
            if (decade == null) {
                throw new ArgumentNullException("decade");
            }
            Decade = decade;
        }

        public IDecadeInfo Decade {
            get;
        }


        /// <summary>
        /// This is taken from Decade.Decade, not from MinYear. Zero gives Neutral, for which
        /// ApplyEraDesignator adds no term.
        /// </summary>
        public EraSign EraSign {
            get
            {
                var d = Decade.Decade;
                if (d < 0) {
                    return EraSign.Negative;
                }
                if (d > 0) {
                    return EraSign.Positive;
                }
                return EraSign.Neutral;
            }
        }


        public IPseudoDecadePhraseEng WithEraDesignationSystem(
            EraDesignationSystemEng system)
        {
            EraDesignationSystem = system;
            return this;
        }
        public EraDesignationSystemEng EraDesignationSystem {
            get;
            private set;
        } = EraDesignationSystemEng.Default;


        public IPseudoDecadePhraseEng WithEraSeparator(char c)
        {
            EraSeparator = c;
            return this;
        }
        /// <summary>
        /// The default is U+2009, a thin space, placed between the number and the era term.
        /// </summary>
        public char EraSeparator {
            get;
            private set;
        } = '\u2009';


        public IPseudoDecadePhraseEng WithEraDesignatorLimit(int limit)
        {
            EraDesignatorLimit = limit;
            return this;
        }
        /// <summary>
        /// The default of -1 means that only negative decades get the chosen system.
        /// </summary>
        public int EraDesignatorLimit {
            get;
            private set;
        } = -1;


        /// <summary>
        /// Negative decades always get the chosen system. Otherwise a limit of 0 means always, a
        /// limit below 0 means never, and a positive limit means only when MinYear is at or below
        /// it. With a limit of 1000, MinYear 990 gets a term and 1060 does not.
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
                return Decade.MinYear <= EraDesignatorLimit;
            }
        }


        /// <summary>
        /// Abs comes before the integer division, so MinYear -129 gives 129 / 10 * 10 = 120, which
        /// renders as "120s".
        /// </summary>
        public String Render()
            => ((Math.Abs(Decade.MinYear) / 10 * 10).ToString() +
               "s")
               .ApplyEraDesignator(
                   EraSign,
                   false,
                   UseEraDesignator ?
                       EraDesignationSystem :
                       EraDesignationSystemEng.Absolute,
                   EraSeparator);
    }
}
