using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    public static class YearEngExt
    {
        /// <summary>
        /// Wraps the year in a new phrase object with the default options. The With* calls then set
        /// it up.
        /// </summary>
        public static IYearPhraseEng ToYearPhraseEng(this IYearInfo yearInfo) =>
            new YearPhraseEng(yearInfo);
    }
}
