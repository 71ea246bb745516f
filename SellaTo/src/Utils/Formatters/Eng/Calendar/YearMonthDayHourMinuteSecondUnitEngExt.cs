/*
 * Renders a date and time with seconds in English. The day and month terms come from the DayTerm
 * and MonthTerm helpers, and the year goes through a YearPhraseEng set from the caller's era
 * options. These parts are joined in the chosen order, a day-of-week prefix goes in front, and the
 * time follows after a comma.
 */
using System;

using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Eng.Time;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    // Examples:
    //
    // 1st March 1066, 00:00:00
    // 13 February 63 BCE, 13:47:58
    // March 1st, 1066, 00:00:00
    // February 13, 63 BCE, 13:47:58
    static class YearMonthDayHourMinuteSecondUnitEngExt
    {
        public static string
        RenderEng(
            this YearMonthDayHourMinuteSecondUnit
            yearMonthDayHourMinuteSecondUnit,
            DayNumberingStyleEng dayNumberingStyle,
            MonthNamingStyleEng monthNamingStyle,
            DateOrderEng dateOrder,
            HourDesignationEng hourDesignationStyle,
            IDayOfWeekOptionsEng dayOfWeekOptions,
            IEraDesignatorOptionsEng eraDesignatorOptions)
        {
            if (yearMonthDayHourMinuteSecondUnit == null) {
                throw new ArgumentNullException("yearMonthDayHourMinuteSecondUnit");
            }
            if (dayOfWeekOptions == null) {
                throw new ArgumentNullException("dayOfWeekOptions");
            }
            if (eraDesignatorOptions == null) {
                throw new ArgumentNullException("eraDesignatorOptions");
            }

            var day =
                YearMonthDayUnitEngExt.DayTerm(
                    yearMonthDayHourMinuteSecondUnit.DayOfMonth,
                    dayNumberingStyle);
            var month =
                YearMonthUnitEngExt.MonthTerm(
                    yearMonthDayHourMinuteSecondUnit.MonthOfYear,
                    monthNamingStyle);
            // Each With call sets one option on the same phrase object and returns it, so Render
            // sees all three. The phrase applies the limit itself, so whether "BCE" appears
            // depends on both the year and that limit.
            var year =
                yearMonthDayHourMinuteSecondUnit
                .ToYearPhraseEng()
                .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                .Render();

            // Any order other than DayMonthYear becomes month first, with a comma before the year.
            // Ordinal day 1 of March 1066 gives "1st March 1066" or "March 1st, 1066".
            var dateRaw =
                dateOrder == DateOrderEng.DayMonthYear
                ?
                day + " " + month + " " + year
                :
                month + " " + day + ", " + year;

            // The prefix is joined with nothing between it and the date, so any space after a
            // weekday has to come from DayOfWeekPrefixEng.
            var dateRawWithDOW = yearMonthDayHourMinuteSecondUnit
                .DayOfWeekPrefixEng(dayOfWeekOptions)
                    + dateRaw;

            // The time text is appended after ", ", so the DayMonthYear order yields two
            // comma-separated parts and the month-first order yields three.
            return dateRawWithDOW
                   + ", "
                   + yearMonthDayHourMinuteSecondUnit
                     .HourShortMinuteSecondToStringTwoDigitsWithDesignatorEng(
                         hourDesignationStyle);
        }
    }
}
