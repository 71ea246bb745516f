/*
 * Turns a day-of-week value into German text. DayOfWeekPrefixDeu builds the optional lead-in for a
 * rendered date: it asks RenderDayOfWeekDeu for the name in the options' naming style, then adds
 * ", " and, if requested, the article "der ". RenderDayOfWeekDeu chooses the word with a nested
 * switch, first on the day and then on the style. A day or style value with no matching case
 * throws NotImplementedException instead of falling back to another form.
 */
using SellaTo.Utils.Datetime.Calendar;
using System;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// <para> Extension methods to DayOfWeek values and associated objects such as
    /// <see cref="IDayOfWeekInfo"/>, converting them to German language
    /// representations. </para>
    /// </summary>
    public static class DayOfWeekDeuExt
    {

        #region Extension Methods

        /// <summary>
        /// <para> A method to provide a DayOfWeek prefix to a date that is being rendered
        /// in German, such that the formatter obeys options on the naming style of
        /// the DayOfWeek and on the article. </para>
        /// </summary>
        public static string DayOfWeekPrefixDeu(this IDayOfWeekInfo dayOfWeek, IDayOfWeekOptionsDeu dayOfWeekOptions)
        {

            // Both null checks run before the ShowDayOfWeek flag is read, so a null day or null
            // options throws even when no prefix would be produced.
            if (dayOfWeek == null)
            {
                throw new ArgumentNullException(nameof(dayOfWeek));
            }
            if (dayOfWeekOptions == null)
            {
                throw new ArgumentNullException(nameof(dayOfWeekOptions));
            }

            // Caller wants to exclude the DayOfWeek output expression
            if (!dayOfWeekOptions.ShowDayOfWeek)
            {
                // An empty string means the result can be put in front of the date in every case
                // and adds nothing when the day is hidden.
                return string.Empty;
            }

            // Caller wants to include the DayOfWeek output expression
            string dayOfWeekPrefix = $"{dayOfWeek.RenderDayOfWeekDeu(dayOfWeekOptions.DayOfWeekNamingStyle)}, ";

            // Caller wants an article after the day of the week
            if (dayOfWeekOptions.ShowArticleWithDayOfWeek)
            {
                // The article comes after the comma and space. For example, Monday with
                // AbbreviatedPeriod and the article gives "Mo., der ", and the trailing space
                // keeps it apart from the date that follows.
                dayOfWeekPrefix += "der ";
            }

            // Without the article the prefix still ends in a comma and a space, for example
            // "Montag, ", so the caller can append the date directly.
            return dayOfWeekPrefix;
        }

        /// <summary>
        /// <para> Method to provide strings representing DayOfWeek values that are appropriate
        /// for output in the German Language, in the naming style denoted by the
        /// style argument. </para>
        /// </summary>
        public static string RenderDayOfWeekDeu(this IDayOfWeekInfo dayOfWeek, DayOfWeekNamingStyleDeu style)
        {

            // The style argument is not checked up front; an unsupported style only fails inside
            // the inner switch of whichever day is being rendered.
            if (dayOfWeek == null)
            {
                throw new ArgumentNullException(nameof(dayOfWeek));
            }

            // Every outer case either returns from its inner switch or throws, so control never
            // falls through from one day into the next.
            switch(dayOfWeek.DayOfWeek)
            {
                case System.DayOfWeek.Monday:
                    // Each day offers the same four forms: the full name, the first two letters,
                    // two letters with a period, and two uppercase letters.
                    switch(style)
                    {
                        case DayOfWeekNamingStyleDeu.Unabbreviated:
                            return "Montag";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPlain:
                            return "Mo";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPeriod:
                            return "Mo.";

                        case DayOfWeekNamingStyleDeu.AbbreviatedUppercase:
                            return "MO";

                        default:
                            // If a member is added to DayOfWeekNamingStyleDeu, each of the seven
                            // inner switches needs a matching case, or rendering that day in the
                            // new style throws here.
                            throw new NotImplementedException("Missing code for a DayOfWeekNamingStyleDeu value in the DayOfWeekDeuExt.RenderDayOfWeekDeu extension methodfor DayOfWeek.Monday.");
                    }

                case System.DayOfWeek.Tuesday:
                    switch(style)
                    {
                        case DayOfWeekNamingStyleDeu.Unabbreviated:
                            return "Dienstag";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPlain:
                            return "Di";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPeriod:
                            return "Di.";

                        case DayOfWeekNamingStyleDeu.AbbreviatedUppercase:
                            return "DI";

                        default:
                            throw new NotImplementedException("Missing code for a DayOfWeekNamingStyleDeu value in the DayOfWeekDeuExt.RenderDayOfWeekDeu extension methodfor DayOfWeek.Tuesday.");
                    }
                    
                // Wednesday follows the same four-form pattern; "Mittwoch" shortens to "Mi" like
                // the other days.
                case System.DayOfWeek.Wednesday:
                    switch (style)
                    {
                        case DayOfWeekNamingStyleDeu.Unabbreviated:
                            return "Mittwoch";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPlain:
                            return "Mi";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPeriod:
                            return "Mi.";

                        case DayOfWeekNamingStyleDeu.AbbreviatedUppercase:
                            return "MI";

                        default:
                            throw new NotImplementedException("Missing code for a DayOfWeekNamingStyleDeu value in the DayOfWeekDeuExt.RenderDayOfWeekDeu extension methodfor DayOfWeek.Wednesday.");
                    }

                case System.DayOfWeek.Thursday:
                    switch (style)
                    {
                        case DayOfWeekNamingStyleDeu.Unabbreviated:
                            return "Donnerstag";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPlain:
                            return "Do";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPeriod:
                            return "Do.";

                        case DayOfWeekNamingStyleDeu.AbbreviatedUppercase:
                            return "DO";

                        default:
                            throw new NotImplementedException("Missing code for a DayOfWeekNamingStyleDeu value in the DayOfWeekDeuExt.RenderDayOfWeekDeu extension methodfor DayOfWeek.Thursday.");
                    }

                case System.DayOfWeek.Friday:
                    switch (style)
                    {
                        case DayOfWeekNamingStyleDeu.Unabbreviated:
                            return "Freitag";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPlain:
                            return "Fr";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPeriod:
                            return "Fr.";

                        case DayOfWeekNamingStyleDeu.AbbreviatedUppercase:
                            return "FR";

                        default:
                            throw new NotImplementedException("Missing code for a DayOfWeekNamingStyleDeu value in the DayOfWeekDeuExt.RenderDayOfWeekDeu extension methodfor DayOfWeek.Friday.");
                    }
                    
                // Saturday is rendered with the "Samstag" form and its abbreviations "Sa", "Sa."
                // and "SA".
                case System.DayOfWeek.Saturday:
                    switch (style)
                    {
                        case DayOfWeekNamingStyleDeu.Unabbreviated:
                            return "Samstag";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPlain:
                            return "Sa";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPeriod:
                            return "Sa.";

                        case DayOfWeekNamingStyleDeu.AbbreviatedUppercase:
                            return "SA";

                        default:
                            throw new NotImplementedException("Missing code for a DayOfWeekNamingStyleDeu value in the DayOfWeekDeuExt.RenderDayOfWeekDeu extension methodfor DayOfWeek.Saturday.");
                    }
                    
                // Sunday has the value zero in System.DayOfWeek but is listed last. Case order
                // does not affect matching, so the days may appear in any order.
                case System.DayOfWeek.Sunday:
                    switch (style)
                    {
                        case DayOfWeekNamingStyleDeu.Unabbreviated:
                            return "Sonntag";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPlain:
                            return "So";

                        case DayOfWeekNamingStyleDeu.AbbreviatedPeriod:
                            return "So.";

                        case DayOfWeekNamingStyleDeu.AbbreviatedUppercase:
                            return "SO";

                        default:
                            throw new NotImplementedException("Missing code for a DayOfWeekNamingStyleDeu value in the DayOfWeekDeuExt.RenderDayOfWeekDeu extension methodfor DayOfWeek.Sunday.");
                    }

                default:
                    // This case is reached only for values outside the seven named DayOfWeek
                    // members, for example an integer cast such as (DayOfWeek)7.
                    throw new NotImplementedException("Missing code for a DayOfWeek value in the DayOfWeekDeuExt.RenderDayOfWeekDeu extension method.");
            }
        }

        #endregion Extension Methods
    }
}
