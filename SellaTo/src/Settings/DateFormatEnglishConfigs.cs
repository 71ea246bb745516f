/*
 * Bundles twelve English date and time formatting choices into one object whose values the
 * constructor fixes and get-only properties expose. The formatting types come from the English
 * formatter namespaces imported above. Default is a preset instance built once during type
 * initialization.
 */
using SellaTo.Utils.Formatters.Eng;
using SellaTo.Utils.Formatters.Eng.Calendar.EraDesignators;
using SellaTo.Utils.Formatters.Eng.Time;

namespace SellaTo.Settings
{

    /// <summary>
    /// Diese Klasse ist seit 15.11.2016 nicht mehr mutable, jede Änderung der Einstellungen muss durch einen neuen Eintrag in der Datenbank getätigt werden.
    /// </summary>
    public sealed class DateFormatEnglishConfigs
    {

        /// <summary>
        /// Every argument is stored as given with no validation or normalisation. showDayOfWeekEng
        /// and showArticleWithDayOfWeekEng are adjacent bools, so passing them in swapped order
        /// still compiles.
        /// </summary>
        public DateFormatEnglishConfigs(
            NoDateStyleEng noDateStyleEng,
            DateOrderEng dateOrderEng,
            EraDesignationSystemEng eraDesignationEng,
            int eraDesignatorLimitEng,
            bool abbreviateCenturyEng,
            MonthNamingStyleEng monthNamingStyleEng,
            DayNumberingStyleEng dayNumberingStyleEng,
            HourDesignationEng hourDesignationEng,
            CasingStyleEng firstLetterCaseEng,
            bool showDayOfWeekEng,
            bool showArticleWithDayOfWeekEng,
            DayOfWeekNamingStyleEng dayOfWeekNamingStyleEng)
        {
            NoDateStyleEng = noDateStyleEng;
            DateOrderEng = dateOrderEng;
            EraDesignationEng = eraDesignationEng;
            EraDesignatorLimitEng = eraDesignatorLimitEng;
            AbbreviateCenturyEng = abbreviateCenturyEng;
            MonthNamingStyleEng = monthNamingStyleEng;
            DayNumberingStyleEng = dayNumberingStyleEng;
            HourDesignationEng = hourDesignationEng;
            FirstLetterCaseEng = firstLetterCaseEng;
            ShowDayOfWeekEng = showDayOfWeekEng;
            ShowArticleWithDayOfWeekEng = showArticleWithDayOfWeekEng;
            DayOfWeekNamingStyleEng = dayOfWeekNamingStyleEng;
        }


        /// <summary>
        /// The values bind by position. For example, 500 fills eraDesignatorLimitEng, the first
        /// true fills abbreviateCenturyEng, and the two falses switch off both the day of week and
        /// its article. Inserting a constructor parameter means checking this list entry by entry.
        /// </summary>
        public static DateFormatEnglishConfigs Default = new DateFormatEnglishConfigs(
                        NoDateStyleEng.Abbreviated,
                        DateOrderEng.DayMonthYear,
                        EraDesignationSystemEng.Default,
                        500,
                        true,
                        MonthNamingStyleEng.Unabbreviated,
                        DayNumberingStyleEng.Cardinal,
                        HourDesignationEng.PlainUppercase,
                        CasingStyleEng.Uppercase,
                        false,
                        false,
                        DayOfWeekNamingStyleEng.AbbreviatedTwoLettersPeriod);


        public NoDateStyleEng NoDateStyleEng { get; }

        public DateOrderEng DateOrderEng { get; }

        public EraDesignationSystemEng EraDesignationEng { get; }

        /// <summary>
        /// Any int is accepted here, zero and negative values included, because the constructor
        /// performs no range check.
        /// </summary>
        public int EraDesignatorLimitEng { get; }

        public bool AbbreviateCenturyEng { get; }

        public MonthNamingStyleEng MonthNamingStyleEng { get; }

        public DayNumberingStyleEng DayNumberingStyleEng { get; }

        public HourDesignationEng HourDesignationEng { get; }

        public CasingStyleEng FirstLetterCaseEng { get; }

        /// <summary>
        /// This flag and ShowArticleWithDayOfWeekEng are stored independently; nothing in this
        /// class makes the article depend on the day of week being shown.
        /// </summary>
        public bool ShowDayOfWeekEng { get; }

        public bool ShowArticleWithDayOfWeekEng { get; }

        public DayOfWeekNamingStyleEng DayOfWeekNamingStyleEng { get; }


    }

}
