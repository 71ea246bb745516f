/*
 * Renders a date with an hour in English. Day and month come from the shared helpers, the year
 * from a YearPhraseEng carrying the caller's era options, then the parts are ordered, prefixed
 * with the day of week and followed by a comma and the hour.
 */
using System;

using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Eng.Time;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    // Examples:
    //
    // 1st March 1066, 00
    // 13 February 63 BCE, 13
    // March 1st, 1066, 00
    // February 13, 63 BCE, 13
    static class YearMonthDayHourUnitEngExt
    {
        public static string
        RenderEng(
            this YearMonthDayHourUnit yearMonthDayHourUnit,
            DayNumberingStyleEng dayNumberingStyle,
            MonthNamingStyleEng monthNamingStyle,
            DateOrderEng dateOrder,
            HourDesignationEng hourDesignationStyle,
            IDayOfWeekOptionsEng dayOfWeekOptions,
            IEraDesignatorOptionsEng eraDesignatorOptions)
        {
            if (yearMonthDayHourUnit == null) {
                throw new ArgumentNullException("yearMonthDayHourUnit");
            }
            if (dayOfWeekOptions == null) {
                throw new ArgumentNullException("dayOfWeekOptions");
            }
            if (eraDesignatorOptions == null) {
                throw new ArgumentNullException("eraDesignatorOptions");
            }

            var day =
                YearMonthDayUnitEngExt.DayTerm(
                    yearMonthDayHourUnit.DayOfMonth,
                    dayNumberingStyle);
            var month =
                YearMonthUnitEngExt.MonthTerm(
                    yearMonthDayHourUnit.MonthOfYear,
                    monthNamingStyle);
            // The phrase is configured and rendered in one chain. Render must come last, because
            // it reads the options that the With calls set on the same object.
            var year =
                yearMonthDayHourUnit
                .ToYearPhraseEng()
                .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                .Render();

            // With DayMonthYear and plain numbering, day 13 of February -63 under CE gives "13
            // February 63", the separator, then "BCE". Any other order gives "February 13, 63"
            // with the term after.
            var dateRaw =
                dateOrder == DateOrderEng.DayMonthYear
                ?
                day + " " + month + " " + year
                :
                month + " " + day + ", " + year;

            // Whatever DayOfWeekPrefixEng returns is prepended unchanged.
            var dateRawWithDOW = yearMonthDayHourUnit
                .DayOfWeekPrefixEng(dayOfWeekOptions)
                    + dateRaw;

            return dateRawWithDOW
                   + ", "
                   + yearMonthDayHourUnit.HourShortToStringSimpleWithDesignatorEng(
                         hourDesignationStyle);
        }
    }
}
