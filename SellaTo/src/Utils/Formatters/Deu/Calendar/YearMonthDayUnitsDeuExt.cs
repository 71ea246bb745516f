/*
 * Renders date and date-time units as one German phrase: a weekday prefix, the German ordinal day,
 * the month name, and the year with its era designator. The three time-bearing units add a comma
 * and the hour, hour-minute or hour-minute-second text. The four classes share this layout and
 * differ only in that trailing time part. The month name comes from YearMonthUnitDeuExt.MonthTerm,
 * and the year goes through ToYearPhraseDeu with all four era options copied in before Render.
 */
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Deu.Time;
using SellaTo.Utils.Formatters.Ordinal;
using System;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    internal static class YearMonthDayHourUnitDeuExt
    {
        public static string RenderDeu(this YearMonthDayHourUnit yearMonthDayHourUnit, MonthNamingStyleDeu monthNamingStyle, IDayOfWeekOptionsDeu dayOfWeekOptions, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {
            // All three reference arguments are checked before any part is built; monthNamingStyle
            // is an enum and needs no check.
            if (yearMonthDayHourUnit == null) throw new ArgumentNullException(nameof(yearMonthDayHourUnit));
            if (dayOfWeekOptions == null) throw new ArgumentNullException(nameof(dayOfWeekOptions));
            if (eraDesignatorOptions == null) throw new ArgumentNullException(nameof(eraDesignatorOptions));
            // The weekday prefix is concatenated directly, so any spacing after it must come from
            // DayOfWeekPrefixDeu itself. Day, month and year are joined with single spaces.
            return yearMonthDayHourUnit.DayOfWeekPrefixDeu(dayOfWeekOptions)
                + yearMonthDayHourUnit.DayOfMonth.ToStringOrd(OrdLanguages.German)+" "
                + YearMonthUnitDeuExt.MonthTerm(yearMonthDayHourUnit.MonthOfYear, monthNamingStyle)+" "
                +yearMonthDayHourUnit.ToYearPhraseDeu()
                    .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                    .WithEraDesignatorWhitespace(eraDesignatorOptions.EraDesignatorWhitespace)
                    .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                    .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                    .Render()
                +", "+yearMonthDayHourUnit.HourToStringSimpleWithUnitDeu();
        }
    }

    internal static class YearMonthDayUnitDeuExt
    {
        public static string RenderDeu(this YearMonthDayUnit yearMonthDayUnit, MonthNamingStyleDeu monthNamingStyle, IDayOfWeekOptionsDeu dayOfWeekOptions, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {
            if (yearMonthDayUnit == null) throw new ArgumentNullException(nameof(yearMonthDayUnit));
            if (dayOfWeekOptions == null) throw new ArgumentNullException(nameof(dayOfWeekOptions));
            if (eraDesignatorOptions == null) throw new ArgumentNullException(nameof(eraDesignatorOptions));
            // Same layout as the hour variant without a time part; the phrase ends with the year
            // and its designator.
            return yearMonthDayUnit.DayOfWeekPrefixDeu(dayOfWeekOptions)
                + yearMonthDayUnit.DayOfMonth.ToStringOrd(OrdLanguages.German)+" "
                + YearMonthUnitDeuExt.MonthTerm(yearMonthDayUnit.MonthOfYear, monthNamingStyle)+" "
                +yearMonthDayUnit.ToYearPhraseDeu()
                    .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                    .WithEraDesignatorWhitespace(eraDesignatorOptions.EraDesignatorWhitespace)
                    .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                    .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                    .Render();
        }
    }

    internal static class YearMonthDayHourMinuteUnitDeuExt
    {
        public static string RenderDeu(this YearMonthDayHourMinuteUnit yearMonthDayHourMinuteUnit, MonthNamingStyleDeu monthNamingStyle, IDayOfWeekOptionsDeu dayOfWeekOptions, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {
            if (yearMonthDayHourMinuteUnit == null) throw new ArgumentNullException(nameof(yearMonthDayHourMinuteUnit));
            if (dayOfWeekOptions == null) throw new ArgumentNullException(nameof(dayOfWeekOptions));
            if (eraDesignatorOptions == null) throw new ArgumentNullException(nameof(eraDesignatorOptions));
            // Only the time part differs from the hour variant:
            // HourMinuteToStringTwoDigitsWithUnitDeu supplies the text after the comma.
            return yearMonthDayHourMinuteUnit.DayOfWeekPrefixDeu(dayOfWeekOptions)
                + yearMonthDayHourMinuteUnit.DayOfMonth.ToStringOrd(OrdLanguages.German)+" "
                + YearMonthUnitDeuExt.MonthTerm(yearMonthDayHourMinuteUnit.MonthOfYear, monthNamingStyle)+" "
                +yearMonthDayHourMinuteUnit.ToYearPhraseDeu()
                    .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                    .WithEraDesignatorWhitespace(eraDesignatorOptions.EraDesignatorWhitespace)
                    .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                    .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                    .Render()
                    +", "+yearMonthDayHourMinuteUnit.HourMinuteToStringTwoDigitsWithUnitDeu();
        }
    }

    internal static class YearMonthDayHourMinuteSecondUnitDeuExt
    {
        public static string RenderDeu(this YearMonthDayHourMinuteSecondUnit yearMonthDayHourMinuteSecondUnit, MonthNamingStyleDeu monthNamingStyle, IDayOfWeekOptionsDeu dayOfWeekOptions, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {
            if (yearMonthDayHourMinuteSecondUnit == null) throw new ArgumentNullException(nameof(yearMonthDayHourMinuteSecondUnit));
            if (dayOfWeekOptions == null) throw new ArgumentNullException(nameof(dayOfWeekOptions));
            if (eraDesignatorOptions == null) throw new ArgumentNullException(nameof(eraDesignatorOptions));
            // Adds seconds through HourMinuteSecondToStringTwoDigitsWithUnitDeu; the day, month
            // and year parts match the other three classes.
            return yearMonthDayHourMinuteSecondUnit.DayOfWeekPrefixDeu(dayOfWeekOptions)
                + yearMonthDayHourMinuteSecondUnit.DayOfMonth.ToStringOrd(OrdLanguages.German)+" "
                + YearMonthUnitDeuExt.MonthTerm(yearMonthDayHourMinuteSecondUnit.MonthOfYear, monthNamingStyle)+" "
                +yearMonthDayHourMinuteSecondUnit.ToYearPhraseDeu()
                    .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                    .WithEraDesignatorWhitespace(eraDesignatorOptions.EraDesignatorWhitespace)
                    .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                    .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                    .Render()
                    +", "+yearMonthDayHourMinuteSecondUnit.HourMinuteSecondToStringTwoDigitsWithUnitDeu();
        }
    }
}
