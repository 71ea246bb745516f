/*
 * Wraps a year in a new German year phrase whose era options start at their defaults.
 */
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    public static class YearDeuExt
    {
        public static IYearPhraseDeu ToYearPhraseDeu(this IYearInfo yearInfo)
        {
            return new YearPhraseDeu(yearInfo);
        }
    }
}
