using System;

using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Calendar.Timescale.Period;
using SellaTo.Utils.Formatters.Eng.Calendar;
using SellaTo.Utils.Formatters.Eng.Calendar.EraDesignators;


namespace SellaTo.Utils.Formatters.Eng
{
    /// <summary>
    /// A class that translates the date and times found in soltenia. Currently has its own verions of the English language.
    /// </summary>
    public class DateTimeFormatterEng : DateTimeFormatter
    {
        /// <summary>
        /// The standard language for this implementation, English.
        /// </summary>
        public override Utils.Language StandardLanguage { get { return Language.English; } }

        /// <summary>
        /// How the calendar tier is expressed textually.
        /// </summary>
        public CalendarNamingStyleEng CalendarNamingStyle { get; set; }

        /// <summary>
        /// Determines the order in which a day, month and year are typically displayed in a <see cref="SingleCalendarDateInterval"/>.
        /// Analogous to the short date format order in System.Globalization.DateTimeFormatInfo.
        /// </summary>
        public DateOrderEng DateOrder { get; set; }

        /// <summary>
        /// How the months will be displayed.
        /// </summary>
        public MonthNamingStyleEng MonthNamingStyle { get; set; }

        /// <summary>
        /// How the days will be displayed.
        /// </summary>
        public DayNumberingStyleEng DayNumberingStyle { get; set; }

        /// <summary>
        /// How the hours will be designated.
        /// </summary>
        public Time.HourDesignationEng HourDesignation { get; set; }

        /// <summary>
        /// Whether to display a day of week in the day object expressions.
        /// </summary>
        public bool ShowDayOfWeek { get; set; }

        /// <summary>
        /// Whether to display the preposition "on" preceding the day of week in every day object expressions, regardless whether <see cref="ShowDayOfWeek"/> is set to true or not.
        /// </summary>
        public bool ShowArticleWithDayOfWeek { get; set; }

        /// <summary>
        /// The phrase representing the verbatim "to" in the language.
        /// </summary>
        public override string VerbatimToPhrase { get { return "to"; } }

        /// <summary>
        ///  The string representing an era before the epoch.
        /// </summary>
        public string DesignatorBCStr { get { return EraDesignation.BeforeEpochTerm; } }

        /// <summary>
        ///  The string representing an era after (or in) the epoch.
        /// </summary>
        public string DesignatorADStr { get { return EraDesignation.AfterEpochTerm; } }

        #region Phrase rendering
        /// <summary>
        /// Returns whether this formatter supports a given language, based on its IETF language tag (BCP 47).
        /// "en" and "eng" select the generic English formatter.
        /// </summary>
        public static bool Supports(Language language)
        {
            // Only the primary subtag is examined, so "en-GB" and "en-US" both match; a null tag
            // would throw here.
            var tags = language.IetfLanguageTag
                .Split(new char[] { '-' });
            // Split always returns at least one element, so this check only guards against an
            // impossible case; an empty tag reaches the comparison as "".
            if (tags.Length == 0)
                return false;
            // Case-insensitive, accepting both the two-letter and the three-letter code for
            // English, so "EN" and "Eng" also match.
            return string.Compare(tags[0], "en", true) == 0 ||
                    string.Compare(tags[0], "eng", true) == 0;
        }

        /// <summary>
        /// A text standing for the lack of a date.
        /// </summary>
        public override string NoDateStr()
        {
            switch (NoDateStyle)
            {
                case NoDateStyleEng.Abbreviated:
                    // The abbreviation puts a narrow no-break space (U+202F) between the letters
                    // so "N. d." never wraps across lines.
                    return FirstLetterCase == CasingStyleEng.Uppercase ? "N.\u202Fd." : "n.\u202Fd.";
                case NoDateStyleEng.Verbatim:
                    return FirstLetterCase == CasingStyleEng.Uppercase ? "No date" : "no date";
                default:
                    // Any other style renders a missing date as an empty string.
                    return "";
            }
        }

        /// <summary>
        /// A month term in English according to the <see cref="MonthNamingStyle" /> property.
        /// </summary>
        /// <param name="month">The month number.</param>
        public string MonthTerm(int month)
        {
            return month.MonthTerm(MonthNamingStyle);
        }

        /// <summary>
        /// A day number in English according to the <see cref="DayNumberingStyle" /> property.
        /// </summary>
        public string DayTerm(int day)
        {
            return DayNumberingStyle == DayNumberingStyleEng.Cardinal ? day.ToString() : day.ToStringOrd(OrdLanguages.English);
        }

        /// <summary>
        /// Comparison is by reference, so StandardCalendar must be the same instance as the unit's
        /// calendar; an equal but distinct instance is treated as non-standard and shown.
        /// </summary>
        public string RenderCalendar(CalendarPartition calendar)
        {
            return ShowCalendar == DisplayOption.Always
                    || (ShowCalendar == DisplayOption.NonStandard && !ReferenceEquals(calendar, StandardCalendar))
                        ? calendar.ToPhraseEng().WithNamingStyle(CalendarNamingStyle).Render() : string.Empty;
        }

        /// <summary>
        /// A textual representation of a <see cref="VagueLocalJulianSecondInterval"/> according to the English formatter.
        /// </summary>
        public override string PeriodStr(VagueLocalJulianSecondInterval period)
        {
            // A null period is a missing date, not an error; a new period formatter is built on
            // each call and reads this instance's current options.
            return period == null
                ? NoDatePeriodStr() : new PeriodFormatterEng(this).Render(period);
        }

        /// <summary>
        /// A textual representation of <see cref="VagueLocalJulianSecondInterval" /> empty of content according to the default formatter.
        /// </summary>
        public override string NoDatePeriodStr()
        {
            return NoDateStr();
        }

        /// <summary>
        /// Fills separate calendar labels for the start and end of a period, each wrapped as a
        /// leading thin space plus parentheses, ready to append.
        /// </summary>
        public void GetCalendarStrs<T>(IPeriodTimescaleUnits<T> periodUnits, out string beginCalendarStr, out string endCalendarStr)
                where T : TimescaleUnit
        {
            if (periodUnits == null)
                throw new ArgumentNullException("periodUnits");
            // BeginUnit and EndUnit must be non-null; only the container itself is checked.
            beginCalendarStr = RenderCalendar(periodUnits.BeginUnit.Calendar);
            endCalendarStr = RenderCalendar(periodUnits.EndUnit.Calendar);
            // When both ends use the same calendar, it is shown once, after the end; two empty
            // strings also reach here and stay empty.
            if (beginCalendarStr == endCalendarStr)
                beginCalendarStr = string.Empty;
            // Wrapping happens after the equality test, so the raw names are compared, not the
            // decorated strings.
            if (beginCalendarStr != string.Empty)
                beginCalendarStr = SpecialSpatium + "(" + beginCalendarStr + ")";
            if (endCalendarStr != string.Empty)
                endCalendarStr = SpecialSpatium + "(" + endCalendarStr + ")";
        }

        public string GetCalendarStr(TimescaleUnit momentUnit)
        {
            if (momentUnit == null)
                throw new ArgumentNullException("momentUnit");
            // An empty render means the calendar is hidden; the wrapper is added only around a
            // visible name.
            var str = RenderCalendar(momentUnit.Calendar);
            if (str != string.Empty)
                str = SpecialSpatium + "(" + str + ")";
            return str;
        }
        #region Standard parameters for EraDesignation display

        /// <summary>
        /// The format styles for the era designations displayed in a <see cref="ISingleCalendarTime"/> instance.
        /// </summary>
        public EraDesignationSystemEng EraDesignation { get; set; } = EraDesignationSystemEng.ADPlainPrefixed;

        /// <summary>
        /// The maximum number of digits to display in era designations before replacing the whole number with an exponentiation.
        /// </summary>
        public int EraDesignatorLimit { get; set; } = -1;
        #endregion Standard parameters for EraDesignation display

        /// <summary>
        /// Whether to abbreviate the century term when displaying a timestamp.
        /// </summary>
        public bool AbbreviateCentury { get; set; } = true;

        /// <summary>
        /// The term to display when the a timestamp has no date.
        /// </summary>
        public NoDateStyleEng NoDateStyle { get; set; } = NoDateStyleEng.Abbreviated;

        /// <summary>
        /// How the name of the day of the week is shortened.
        /// </summary>
        public DayOfWeekNamingStyleEng DayOfWeekNamingStyle { get; set; } = DayOfWeekNamingStyleEng.AbbreviatedTwoLettersPeriod;

        /// <summary>
        /// How the first letter is rendered in each sentence (and the only letter in abbreviations).
        /// </summary>
        public CasingStyleEng FirstLetterCase { get; set; } = CasingStyleEng.Uppercase;
        #endregion Other rendering
    }
}
