/*
 * Renders a month and year in English and provides MonthTerm, which the day-level renderers share.
 * The month name comes from the en-GB culture's date formats. The year comes from a YearPhraseEng
 * configured with the caller's era options.
 */
using System;
using System.Globalization;

using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    // Examples:
    //
    // March 1066
    // February 63 BCE
    static class YearMonthUnitEngExt
    {
        public static string RenderEng(
            this YearMonthUnit yearMonthUnit,
            MonthNamingStyleEng monthNamingStyle,
            IEraDesignatorOptionsEng eraDesignatorOptions)
        {
            if (yearMonthUnit == null) {
                throw new ArgumentNullException("yearMonthUnit");
            }
            if (eraDesignatorOptions == null) {
                throw new ArgumentNullException("eraDesignatorOptions");
            }

            // Month 2 of year -63 under CE gives "February 63", the separator, then "BCE", because
            // negative years always get the chosen system.
            return
                MonthTerm(yearMonthUnit.MonthOfYear, monthNamingStyle)
                + " "
                + yearMonthUnit.ToYearPhraseEng()
                .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                .Render();
        }

        // Not rendering ordinal suffixes
        //
        public static String MonthTerm(
            this int month,
            MonthNamingStyleEng monthNamingStyle)
        {
            // A new en-GB culture is built on each call, so month names do not depend on the
            // thread's culture. GetMonthName accepts 1 to 13 and throws
            // ArgumentOutOfRangeException otherwise.
            var dtf = new CultureInfo("en-gb").DateTimeFormat;

            switch (monthNamingStyle) {
            case MonthNamingStyleEng.Abbreviated:
                return dtf.GetAbbreviatedMonthName(month);
            case MonthNamingStyleEng.AbbreviatedUppercase:
                // ToUpper uses the current culture's casing rules.
                return dtf.GetAbbreviatedMonthName(month).ToUpper();
            default:
                return dtf.GetMonthName(month);
            }
        }
    }
}
