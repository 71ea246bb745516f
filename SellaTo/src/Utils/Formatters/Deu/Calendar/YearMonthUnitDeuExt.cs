/*
 * Renders a month and year in German as the month name followed by the year phrase, and provides
 * the month-name lookup that the day-level renderers reuse.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Deu.Time;
using SellaTo.Utils.Formatters.Ordinal;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    internal static class YearMonthUnitDeuExt
    {
        public static string RenderDeu(this YearMonthUnit yearMonthUnit, MonthNamingStyleDeu monthNamingStyle, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {
            if (yearMonthUnit == null) throw new ArgumentNullException(nameof(yearMonthUnit));
            if (eraDesignatorOptions == null) throw new ArgumentNullException(nameof(eraDesignatorOptions));
            // There is no weekday or day part here; the result is the month term, a space and the
            // rendered year.
            return MonthTerm(yearMonthUnit.MonthOfYear, monthNamingStyle)+" "
                +yearMonthUnit.ToYearPhraseDeu()
                    .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                    .WithEraDesignatorWhitespace(eraDesignatorOptions.EraDesignatorWhitespace)
                    .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                    .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                    .Render();
        }

        /// <summary>
        /// month is 1-based, as DateTimeFormatInfo expects; values outside 1 to 13 make the lookup
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public static string MonthTerm(this int month, MonthNamingStyleDeu monthNamingStyle)
        {
            // A new de-de CultureInfo is built on every call, and its DateTimeFormat supplies the
            // German month names.
            var germanDateTimeFormat = new System.Globalization.CultureInfo("de-de").DateTimeFormat;
            // AbbreviatedPeriod appends "." to the culture's abbreviation, and
            // AbbreviatedUppercase upper-cases it using the current culture's rules. Any other
            // style returns the full month name.
            switch (monthNamingStyle)
            {
                case MonthNamingStyleDeu.AbbreviatedPlain:
                    return germanDateTimeFormat.GetAbbreviatedMonthName(month);
                case MonthNamingStyleDeu.AbbreviatedPeriod:
                    return germanDateTimeFormat.GetAbbreviatedMonthName(month) + ".";
                case MonthNamingStyleDeu.AbbreviatedUppercase:
                    return germanDateTimeFormat.GetAbbreviatedMonthName(month).ToUpper();
                default:
                    return germanDateTimeFormat.GetMonthName(month);
            }
        }
    }

}
