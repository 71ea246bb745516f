using System;

using SellaTo.Utils.Datetime.Calendar;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    /// <summary>
    /// Extension methods that render the day of the week of a date in English.
    /// </summary>
    public static class DayOfWeekEngExt
    {
        /// <summary>
        /// The prefix put before a date, e.g. "Mo., " or "on Monday, "; a non-empty prefix always
        /// ends in a space. The preposition "on" follows its own option, whether or not the day of
        /// the week is shown.
        /// </summary>
        public static string DayOfWeekPrefixEng(this IDayOfWeekInfo dayOfWeek, IDayOfWeekOptionsEng dayOfWeekOptions)
        {
            if (dayOfWeek == null) {
                throw new ArgumentNullException("dayOfWeek");
            }
            if (dayOfWeekOptions == null) {
                throw new ArgumentNullException("dayOfWeekOptions");
            }

            return (dayOfWeekOptions.ShowArticleWithDayOfWeek ? "on " : String.Empty)
                + (dayOfWeekOptions.ShowDayOfWeek ? dayOfWeek.RenderDayOfWeekEng(dayOfWeekOptions.DayOfWeekNamingStyle) + ", " : String.Empty);
        }

        /// <summary>
        /// The English name of the day of the week in the given style, e.g. "Monday", "Mo.",
        /// "MON".
        /// </summary>
        public static string RenderDayOfWeekEng(this IDayOfWeekInfo dayOfWeek, DayOfWeekNamingStyleEng style)
        {
            if (dayOfWeek == null) {
                throw new ArgumentNullException("dayOfWeek");
            }

            // The names of System.DayOfWeek are the English day names.
            var name = dayOfWeek.DayOfWeek.ToString();

            switch (style) {
            case DayOfWeekNamingStyleEng.Unabbreviated: return name;
            case DayOfWeekNamingStyleEng.AbbreviatedTwoLettersPlain: return name.Substring(0, 2);
            case DayOfWeekNamingStyleEng.AbbreviatedTwoLettersPeriod: return name.Substring(0, 2) + ".";
            case DayOfWeekNamingStyleEng.AbbreviatedTwoLettersUppercase: return name.Substring(0, 2).ToUpperInvariant();
            case DayOfWeekNamingStyleEng.AbbreviatedThreeLettersPlain: return name.Substring(0, 3);
            case DayOfWeekNamingStyleEng.AbbreviatedThreeLettersPeriod: return name.Substring(0, 3) + ".";
            case DayOfWeekNamingStyleEng.AbbreviatedThreeLettersUppercase: return name.Substring(0, 3).ToUpperInvariant();
            default:
                throw new NotImplementedException("Missing code for a DayOfWeekNamingStyleEng value in the DayOfWeekEngExt.RenderDayOfWeekEng extension method.");
            }
        }
    }
}
