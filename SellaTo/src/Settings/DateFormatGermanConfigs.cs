/*
 * Bundles nineteen German date formatting choices into one object: date style, era system, era
 * designator spacing and limit, ten per-unit abbreviation flags, month naming, casing and
 * day-of-week display. The constructor fixes every value and get-only properties expose them.
 * Default is a preset instance built once during type initialization.
 */
using SellaTo.Utils.Formatters.Deu;
using SellaTo.Utils.Formatters.Deu.Calendar;

namespace SellaTo.Settings
{

    /// <summary>
    /// Diese Klasse ist seit 15.11.2016 nicht mehr mutable, jede Änderung der Einstellungen muss durch einen neuen Eintrag in der Datenbank getätigt werden.
    /// </summary>
    public sealed class DateFormatGermanConfigs
    {

        /// <summary>
        /// All arguments are stored unchecked. The ten abbreviate flags run in a fixed order from
        /// decagigennium down to decade, so a caller that shifts one position misassigns every flag
        /// after it without a compile error.
        /// </summary>
        public DateFormatGermanConfigs(
            NoDateStyleDeu noDateStyleDeu,
            EraDesignationSystemDeu eraDesignationDeu,
            EraDesignatorWhitespaceDeu eraDesignatorWhitespaceDeu,
            int eraDesignatorLimitDeu,
            bool abbreviateDecagigenniumDeu,
            bool abbreviateGigenniumDeu,
            bool abbreviateHectomegenniumDeu,
            bool abbreviateDecamegenniumDeu,
            bool abbreviateMegenniumDeu,
            bool abbreviateHectomillenniumDeu,
            bool abbreviateDecamillenniumDeu,
            bool abbreviateMillenniumDeu,
            bool abbreviateCenturyDeu,
            bool abbreviateDecadeDeu,
            MonthNamingStyleDeu monthNamingStyleDeu,
            CasingStyleDeu firstLetterCaseDeu,
            bool showDayOfWeekDeu,
            bool showArticleWithDayOfWeekDeu,
            DayOfWeekNamingStyleDeu dayOfWeekNamingStyleDeu)
        {
            NoDateStyleDeu = noDateStyleDeu;
            EraDesignationDeu = eraDesignationDeu;
            EraDesignatorWhitespaceDeu = eraDesignatorWhitespaceDeu;
            EraDesignatorLimitDeu = eraDesignatorLimitDeu;
            AbbreviateDecagigenniumDeu = abbreviateDecagigenniumDeu;
            AbbreviateGigenniumDeu = abbreviateGigenniumDeu;
            AbbreviateHectomegenniumDeu = abbreviateHectomegenniumDeu;
            AbbreviateDecamegenniumDeu = abbreviateDecamegenniumDeu;
            AbbreviateMegenniumDeu = abbreviateMegenniumDeu;
            AbbreviateHectomillenniumDeu = abbreviateHectomillenniumDeu;
            AbbreviateDecamillenniumDeu = abbreviateDecamillenniumDeu;
            AbbreviateMillenniumDeu = abbreviateMillenniumDeu;
            AbbreviateCenturyDeu = abbreviateCenturyDeu;
            AbbreviateDecadeDeu = abbreviateDecadeDeu;
            MonthNamingStyleDeu = monthNamingStyleDeu;
            FirstLetterCaseDeu = firstLetterCaseDeu;
            ShowDayOfWeekDeu = showDayOfWeekDeu;
            ShowArticleWithDayOfWeekDeu = showArticleWithDayOfWeekDeu;
            DayOfWeekNamingStyleDeu = dayOfWeekNamingStyleDeu;
        }

        /// <summary>
        /// Positional trace: Sacral sets the era system, NarrowNoBreakSpace the designator spacing,
        /// and 500 the limit. The ten trues that follow switch on every abbreviation from
        /// decagigennium to decade. Unabbreviated and Uppercase then set month naming and casing,
        /// and the two falses hide the day of week and its article.
        /// </summary>
        public static DateFormatGermanConfigs Default = new DateFormatGermanConfigs(
                        NoDateStyleDeu.Abbreviated,
                        EraDesignationSystemDeu.Sacral,
                        EraDesignatorWhitespaceDeu.NarrowNoBreakSpace,
                        500,
                        true,
                        true,
                        true,
                        true,
                        true,
                        true,
                        true,
                        true,
                        true,
                        true,
                        MonthNamingStyleDeu.Unabbreviated,
                        CasingStyleDeu.Uppercase,
                        false,
                        false,
                        DayOfWeekNamingStyleDeu.AbbreviatedPeriod);


        public NoDateStyleDeu NoDateStyleDeu { get; }

        public EraDesignationSystemDeu EraDesignationDeu { get; }

        public EraDesignatorWhitespaceDeu EraDesignatorWhitespaceDeu { get; }

        /// <summary>
        /// Any int is stored, zero or negative included; this class does no range check on the
        /// limit.
        /// </summary>
        public int EraDesignatorLimitDeu { get; }

        /// <summary>
        /// The ten Abbreviate properties below keep the same largest-to-smallest unit order as the
        /// constructor parameters.
        /// </summary>
        public bool AbbreviateDecagigenniumDeu { get; }

        public bool AbbreviateGigenniumDeu { get; }

        public bool AbbreviateHectomegenniumDeu { get; }

        public bool AbbreviateDecamegenniumDeu { get; }

        public bool AbbreviateMegenniumDeu { get; }

        public bool AbbreviateHectomillenniumDeu { get; }

        public bool AbbreviateDecamillenniumDeu { get; }

        public bool AbbreviateMillenniumDeu { get; }

        public bool AbbreviateCenturyDeu { get; }

        public bool AbbreviateDecadeDeu { get; }

        public MonthNamingStyleDeu MonthNamingStyleDeu { get; }

        public CasingStyleDeu FirstLetterCaseDeu { get; }

        /// <summary>
        /// Stored independently of ShowArticleWithDayOfWeekDeu; this class does not link the two
        /// flags.
        /// </summary>
        public bool ShowDayOfWeekDeu { get; }

        public bool ShowArticleWithDayOfWeekDeu { get; }

        public DayOfWeekNamingStyleDeu DayOfWeekNamingStyleDeu { get; }


    }

}
