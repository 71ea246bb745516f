/*
 * Declares English date formatting enums for casing, day-month order, day numbering, weekday and
 * month naming, and missing-date style; each defaults to its first member, such as Lowercase or
 * DayMonthYear.
 */
namespace SellaTo.Utils.Formatters.Eng
{
    /// <summary>
    /// This options affects the name of week days and month names.
    /// </summary>
    public enum CasingStyleEng
    {
        Lowercase,

        Uppercase
    }

    public enum DateOrderEng
    {
        DayMonthYear,

        MonthDayYear
    }

    public enum DayNumberingStyleEng
    {
        Cardinal,

        Ordinal
    }

    /// <summary>
    /// Unlike the German enum, abbreviations come in two- and three-letter forms, each plain, with
    /// period or uppercase.
    /// </summary>
    public enum DayOfWeekNamingStyleEng
    {
        Unabbreviated,

        AbbreviatedTwoLettersPlain,

        AbbreviatedTwoLettersPeriod,

        AbbreviatedTwoLettersUppercase,
        
        AbbreviatedThreeLettersPlain,
        
        AbbreviatedThreeLettersPeriod,
        
        AbbreviatedThreeLettersUppercase
    }

    public enum MonthNamingStyleEng
    {
        Unabbreviated,

        Abbreviated,

        AbbreviatedUppercase
    }

    public enum NoDateStyleEng
    {
        Blank,

        Abbreviated,

        Verbatim
    }
}
