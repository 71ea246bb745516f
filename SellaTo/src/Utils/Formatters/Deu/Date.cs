namespace SellaTo.Utils.Formatters.Deu
{
    /// <summary>
    /// This options affects the name of week days and month names.
    /// </summary>
    public enum CasingStyleDeu
    {
        Lowercase,

        Uppercase
    }

    /// <summary>
    /// Same member names and order as MonthNamingStyleDeu, unlike the English day and month styles.
    /// </summary>
    public enum DayOfWeekNamingStyleDeu
    {
        Unabbreviated,

        AbbreviatedPlain,
        
        AbbreviatedPeriod,
        
        AbbreviatedUppercase
    }

    public enum MonthNamingStyleDeu
    {
        Unabbreviated,

        AbbreviatedPlain,

        AbbreviatedPeriod,

        AbbreviatedUppercase
    }

    public enum NoDateStyleDeu
    {
        Blank,

        Abbreviated,

        Verbatim
    }
}
