/*
 * Renders a date and time with minutes in English, built like the seconds variant. It uses the
 * shared day and month helpers, a YearPhraseEng set from the caller's era options, a day-of-week
 * prefix in front, and a time suffix after a comma.
 */
using System;

using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Eng.Time;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    // Examples:
    //
    // 1st March 1066, 00:00
    // 13 February 63 BCE, 13:47
    // March 1st, 1066, 00:00
    // February 13, 63 BCE, 13:47
    static class YearMonthDayHourMinuteUnitEngExt
    {
        public static string
        RenderEng(
            this YearMonthDayHourMinuteUnit
            yearMonthDayHourMinuteUnit,
            DayNumberingStyleEng dayNumberingStyle,
            MonthNamingStyleEng monthNamingStyle,
            DateOrderEng dateOrder,
            HourDesignationEng hourDesignationStyle,
            IDayOfWeekOptionsEng dayOfWeekOptions,
            IEraDesignatorOptionsEng eraDesignatorOptions)
        {
            if (yearMonthDayHourMinuteUnit == null) {
                throw new ArgumentNullException("yearMonthDayHourMinuteUnit");
            }
            if (dayOfWeekOptions == null) {
                throw new ArgumentNullException("dayOfWeekOptions");
            }
            if (eraDesignatorOptions == null) {
                throw new ArgumentNullException("eraDesignatorOptions");
            }

            var day =
                YearMonthDayUnitEngExt.DayTerm(
                    yearMonthDayHourMinuteUnit.DayOfMonth,
                    dayNumberingStyle);
            var month =
                YearMonthUnitEngExt.MonthTerm(
                    yearMonthDayHourMinuteUnit.MonthOfYear,
                    monthNamingStyle);
            // The era system, separator and limit are copied onto a new phrase, so changing
            // eraDesignatorOptions afterwards does not affect this result.
            var year =
                yearMonthDayHourMinuteUnit
                .ToYearPhraseEng()
                .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                .Render();

            // Only DayMonthYear puts the day first. Every other order gives month, day, a comma,
            // then the year, as in "February 13, 63 BCE".
            var dateRaw =
                dateOrder == DateOrderEng.DayMonthYear
                ?
                day + " " + month + " " + year
                :
                month + " " + day + ", " + year;

            // There is no separator between the prefix and the date; any spacing must be in the
            // prefix text itself.
            var dateRawWithDOW = yearMonthDayHourMinuteUnit
                .DayOfWeekPrefixEng(dayOfWeekOptions)
                    + dateRaw;

            // The enum arguments are value types and are not checked. The hour style is passed
            // straight to the time formatter.
            return dateRawWithDOW
                   + ", "
                   + yearMonthDayHourMinuteUnit
                     .HourShortMinuteToStringMixedWithDesignatorEng(
                         hourDesignationStyle);
        }
    }
}
