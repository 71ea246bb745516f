/*
 * Renders a date without a time in English. DayTerm chooses between ordinal and plain day numbers
 * and is shared by the date-and-time renderers. The month name comes from MonthTerm, the year from
 * a YearPhraseEng with the caller's era options, and a day-of-week prefix goes in front.
 */
using System;

using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    // Examples:
    //
    // 1st March 1066
    // 13th February 63 BCE
    // March 1st, 1066
    // February 13, 63 BCE
    static class YearMonthDayUnitEngExt
    {
        public static string
        RenderEng(
            this YearMonthDayUnit yearMonthDayUnit,
            DayNumberingStyleEng dayNumberingStyle,
            MonthNamingStyleEng monthNamingStyle,
            DateOrderEng dateOrder,
            IDayOfWeekOptionsEng dayOfWeekOptions,
            IEraDesignatorOptionsEng eraDesignatorOptions)
        {
            if (yearMonthDayUnit == null) {
                throw new ArgumentNullException("yearMonthDayUnit");
            }
            if (dayOfWeekOptions == null) {
                throw new ArgumentNullException("dayOfWeekOptions");
            }
            if (eraDesignatorOptions == null) {
                throw new ArgumentNullException("eraDesignatorOptions");
            }

            var day =
                DayTerm(
                    yearMonthDayUnit.DayOfMonth,
                    dayNumberingStyle);
            var month =
                YearMonthUnitEngExt.MonthTerm(
                    yearMonthDayUnit.MonthOfYear,
                    monthNamingStyle);
            // All three era options are taken from eraDesignatorOptions, so with its limit below
            // zero only negative years show a term.
            var year =
                yearMonthDayUnit.ToYearPhraseEng()
                .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                .Render();

            // Only DayMonthYear puts the day first; month first adds a comma before the year, as
            // in "March 1st, 1066".
            var dateRaw =
                dateOrder == DateOrderEng.DayMonthYear
                ?
                day + " " + month + " " + year
                :
                month + " " + day + ", " + year;

            // The prefix and the date are joined directly, without a space.
            return
                yearMonthDayUnit.DayOfWeekPrefixEng(dayOfWeekOptions)
                    + dateRaw;
        }


        /// <summary>
        /// Ordinal style gives the English ordinal, e.g. 13 becomes "13th". Every other style gives
        /// the plain number.
        /// </summary>
        public static String DayTerm(
            int day,
            DayNumberingStyleEng dayNumberingStyle)
        {
            return dayNumberingStyle == DayNumberingStyleEng.Ordinal ?
                       day.ToStringOrd(OrdLanguages.English) :
                       day.ToString();
        }
    }
}
