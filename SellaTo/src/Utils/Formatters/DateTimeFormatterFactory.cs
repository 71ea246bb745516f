using SellaTo.Utils.Formatters.Eng;
using SellaTo.Utils.Formatters.Deu;


namespace SellaTo.Utils.Formatters
{
    /// <summary>
    /// A factory method generates the appropriate instance of <see cref="DateTimeFormatter"/> based on a <see cref="Language"/> instance.
    /// </summary>
    public static class DateTimeFormatterFactory
    {
        /// <summary>
        /// Creates a <see cref="DateTimeFormatter"/> instance based on the language in a <see cref="Language"/> instance.
        /// </summary>
        public static DateTimeFormatter CreateFormatter(Language language)
        {
            // English is tested before German, so a language tag accepted by both formatters
            // yields the English formatter.
            if (DateTimeFormatterEng.Supports(language))
                return CreateFormatterEng();
            if (DateTimeFormatterDeu.Supports(language))
                return CreateFormatterDeu();            
            // Unsupported languages fall back to English rather than failing, so callers always
            // receive a formatter.
            return CreateFormatterDefault();
        }

        /// <summary>
        /// Creates a <see cref="DateTimeFormatter"/> instance based on the `default' implementation.
        /// </summary>
        private static DateTimeFormatter CreateFormatterDefault()
        {
            // The default is the English formatter with the same preset properties, not a
            // separately configured one.
            return CreateFormatterEng();
        }

        /// <summary>
        /// Creates a <see cref="DateTimeFormatter"/> instance based on English implementation.
        /// </summary>
        private static DateTimeFormatter CreateFormatterEng()
        {
            // Only format-specific properties are preset; the base options such as dash, spacing,
            // time zone and calendar display keep their declared defaults.
            return new DateTimeFormatterEng()
            {
                DateOrder = DateOrderEng.MonthDayYear,
                EraDesignation = Eng.Calendar.EraDesignators.EraDesignationSystemEng.ADPlainPrefixed,
                EraDesignatorLimit = -1,
                MonthNamingStyle = MonthNamingStyleEng.Abbreviated,
                DayNumberingStyle = DayNumberingStyleEng.Ordinal,
                HourDesignation = Eng.Time.HourDesignationEng.DottedLowercase,
                FirstLetterCase = CasingStyleEng.Uppercase
            };
        }

        /// <summary>
        /// Creates a <see cref="DateTimeFormatter"/> instance based on German implementation.
        /// </summary>
        private static DateTimeFormatter CreateFormatterDeu()
        {
            // Presets the German era, whitespace, month and casing style; properties not listed
            // keep their defaults from DateTimeFormatterDeu.
            return new DateTimeFormatterDeu()
            {
                EraDesignation = Deu.Calendar.EraDesignationSystemDeu.Sacral,
                EraDesignatorWhitespace = Deu.Calendar.EraDesignatorWhitespaceDeu.NarrowNoBreakSpace,
                EraDesignatorLimit = -1,
                MonthNamingStyle = MonthNamingStyleDeu.Unabbreviated,
                FirstLetterCase = CasingStyleDeu.Uppercase
            };
        }
    }
}
