using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using System;
using SellaTo.Utils.Formatters.Deu.Time;
using SellaTo.Utils.Formatters.Deu.Calendar;

namespace SellaTo.Utils.Formatters.Deu
{
    /// <summary>
    /// A class to provide a methodology for formatting <see cref="CalendarDatetime"/> 
    /// objects into German strings.
    /// </summary>
    public class DateTimeFormatterDeu : DateTimeFormatter
    {

        #region Properties

        #region Language

        /// <summary>
        /// <para> The ISO 639 value for German. </para>
        /// </summary>
        public override Language StandardLanguage
        {
            // The value is fixed, so this formatter always reports German as its standard
            // language.
            get
            {
                return Language.German;
            }
        }

        #endregion Language

        #region Calendar

        /// <summary>
        /// <para> Determines what Calendar Naming Style structures the formatter uses, 
        /// with an output that will be something like 'Greg.' for the
        /// Gregorian calendar. </para>
        /// </summary>
        public CalendarNamingStyleDeu CalendarNamingStyle { get; set; }

        #endregion Calendar

        #region TimePeriod

        /// <summary>
        /// <para> A setting to determine what style of strings for day of week 
        /// values the formatter uses. </para>
        /// </summary>
        public DayOfWeekNamingStyleDeu DayOfWeekNamingStyle { get; set; } = DayOfWeekNamingStyleDeu.AbbreviatedPeriod;

        /// <summary>
        /// <para> The German word placed between the bounds of a period: 'bis'. </para>
        /// </summary>
        public override string VerbatimToPhrase
        {
            get
            {
                return "bis";
            }
        }

        #endregion TimePeriod

        #region TimeMonth

        /// <summary>
        /// <para> A setting to determine what style of strings for month number 
        /// values the formatter uses. </para>
        /// </summary>
        public MonthNamingStyleDeu MonthNamingStyle { get; set; }

        #endregion TimeMonth

        #region TimeDay

        /// <summary>
        /// <para> A setting to determine whether the formatter shows the days of 
        /// the week next to days. </para>
        /// </summary>
        public bool ShowDayOfWeek { get; set; } = false;

        /// <summary>
        /// <para> A setting to determine whether the formatter shows the article 
        /// 'der' next to days of the week. </para>
        /// </summary>
        public bool ShowArticleWithDayOfWeek { get; set; }

        #endregion TimeDay

        #region Era

        /// <summary>
        /// <para> The expression used for negative years: 'v. Chr.' </para>
        /// </summary>
        public string DesignatorBCStr => TimescaleUnitDeuExt.GetDesignatorBCDeuStr(EraDesignation, EraDesignatorWhitespace);

        /// <summary>
        /// <para> The expression used for positive years: 'n. Chr.' </para>
        /// </summary>
        public string DesignatorADStr => TimescaleUnitDeuExt.GetDesignatorADDeuStr(EraDesignation, EraDesignatorWhitespace);

        /// <summary>
        /// <para> A setting for which style of Era Designation system the formatter 
        /// should use for negative and positive years. 'Sacral' is the default. </para>
        /// </summary>
        public EraDesignationSystemDeu EraDesignation { get; set; } = EraDesignationSystemDeu.Sacral;

        /// <summary>
        /// <para> A setting to define how whitespace appears around Era designators 
        /// such as 'v. Chr.' or 'n. Chr.'. </para>
        /// </summary>
        /// <remarks>
        /// <para> The default setting is to use a narrow no break space, (U+202F). </para>
        /// </remarks>
        public EraDesignatorWhitespaceDeu EraDesignatorWhitespace { get; set; } = EraDesignatorWhitespaceDeu.NarrowNoBreakSpace;

        /// <summary>
        /// <para> A setting for which years formatted will include any Era Designators.
        /// <br />    The values are:
        /// <br />    a) -1: all year formatting will include a designator.
        /// <br />    b) 0: no year formatting will include a designator.
        /// <br />    c) >1: the year formatting will include designators only for dates before the limiting year number. </para>
        /// </summary>
        public int EraDesignatorLimit { get; set; } = -1;

        #endregion Era

        #region Century

        /// <summary>
        /// <para> A setting to determine whether decagigennia should be
        /// displayed with abbreviated designators. </para>
        /// </summary>
        public bool AbbreviateDecagigennium { get; set; } = true;

        /// <summary>
        /// <para> A setting to determine whether gigennia should be
        /// displayed with abbreviated designators. </para>
        /// </summary>
        public bool AbbreviateGigennium { get; set; } = true;

        /// <summary>
        /// <para> A setting to determine whether hectomegennia should 
        /// be displayed with abbreviated designators. </para>
        /// </summary>
        public bool AbbreviateHectomegennium { get; set; } = true;

        /// <summary>
        /// <para> A setting to determine whether decamegennia should be
        /// displayed with abbreviated designators. </para>
        /// </summary>
        public bool AbbreviateDecamegennium { get; set; } = true;

        /// <summary>
        /// <para> A setting to determine whether megennia should be
        /// displayed with abbreviated designators. </para>
        /// </summary>
        public bool AbbreviateMegennium { get; set; } = true;

        /// <summary>
        /// <para> A setting to determine whether hectomillennia should be
        /// displayed with abbreviated designators. </para>
        /// </summary>
        public bool AbbreviateHectomillennium { get; set; } = true;

        /// <summary>
        /// <para> A setting to determine whether decamillennia should be
        /// displayed with abbreviated designators. </para>
        /// </summary>
        public bool AbbreviateDecamillennium { get; set; } = true;

        /// <summary>
        /// <para> A setting to determine whether millennia should be
        /// displayed with abbreviated designators. </para>
        /// </summary>
        public bool AbbreviateMillennium { get; set; } = true;

        /// <summary>
        /// <para> A setting to determine whether centuries should be
        /// displayed with 'Jh.' or 'Jahrhundert' designators. </para>
        /// </summary>
        public bool AbbreviateCentury { get; set; } = true;

        #endregion Century

        #region Decade

        /// <summary>
        /// <para> A setting to determine whether Decades should be
        /// displayed with 'Jz.' or 'Jahrzehnt' designators. </para>
        /// </summary>
        public bool AbbreviateDecade { get; set; } = true;

        #endregion Decade

        #region Unspecified Date

        /// <summary>
        /// <para> A setting to determine whether the formatter strings for CalendarDatetime 
        /// instances that do not hold a date use 'Ohne Jahr' or 'O. J.' as formatted output.
        /// <br /> The default value is <c>NoDateStyleDeu.Abbreviated</c>. </para>
        /// </summary>
        public NoDateStyleDeu NoDateStyle { get; set; } = NoDateStyleDeu.Abbreviated;

        #endregion Unspecified Date

        #region Casing

        /// <summary>
        /// <para> A setting to determine whether German phrases are spelt with first 
        /// letter lower or upper cased. </para>
        /// <para> The default value is <c>CasingStyleDeu.Uppercase</c>. </para>
        /// </summary>
        public CasingStyleDeu FirstLetterCase { get; set; } = CasingStyleDeu.Uppercase;

        #endregion Casing

        #endregion Properties

        #region Methods

        #region Language

        /// <summary>
        /// <para> Determines whether a language is German, judged by the first 
        /// part of its IETF language tag. </para>
        /// </summary>
        /// <returns>
        /// <c>true</c> when the language is German, <c>false</c> otherwise.
        /// </returns>
        public static bool Supports(Language language)
        {
            // Only the primary subtag before the first hyphen is checked, so regional tags such as
            // "de-AT" or "de-CH" also count as German.
            string[] labelParts = language.IetfLanguageTag.Split('-');
            if(labelParts.Length == 0)
            {
                return false;
            }

            // The comparison ignores case, so "DE" and "Deu" pass. The two-letter code and both
            // three-letter codes are accepted, and any other primary subtag returns false.
            return (string.Compare(labelParts[0], "de", true) == 0) ||
                (string.Compare(labelParts[0], "deu", true) == 0) ||
                (string.Compare(labelParts[0], "ger", true) == 0);

        }

        #endregion Language

        #region Time General

        /// <summary>
        /// <para> A method to obtain the output for a CalendarDatetime with no date 
        /// as determined by the language and casing settings. </para>
        /// </summary>
        public override string NoDateStr()
        {
            // Only the first letter follows FirstLetterCase. A NoDateStyle value outside the two
            // cases below yields an empty string rather than an exception.
            switch(NoDateStyle)
            {
                case NoDateStyleDeu.Abbreviated:
                    // The two abbreviated parts are joined by a narrow no-break space (U+202F), so
                    // "O." and "J." stay together on one line.
                    return FirstLetterCase == CasingStyleDeu.Uppercase ? "O.\u202FJ." : "o.\u202FJ.";

                case NoDateStyleDeu.Verbatim:
                    return FirstLetterCase == CasingStyleDeu.Uppercase ? "Ohne Jahr" : "ohne Jahr";

                default:
                    return string.Empty;
            }
        }

        #endregion Time General

        #region Year Month

        /// <summary>
        /// <para> A method to obtain the term that a month number (between 1 and 12) 
        /// will be rendered with by the formatter, consistent with the settings for 
        /// Abbreviation. </para>
        /// </summary>
        public string MonthTerm(int month) => month.MonthTerm(MonthNamingStyle);

        #endregion Year Month

        #region Month Day

        /// <summary>
        /// <para> A method to obtain the term that a day count term will be rendered 
        /// with by the formatter. </para>
        /// </summary>
        public string DayTerm(int day) => day.ToStringOrd(OrdLanguages.German);

        #endregion Month Day

        #region CalendarPartitions

        /// <summary>
        /// <para> A method to determine whether the format determines to show the 
        /// value for a Calendar, and if so, how to format it as a string. </para>
        /// </summary>
        public string RenderCalendar(CalendarPartition calendar) => 
            ShowCalendar == DisplayOption.Always || (ShowCalendar == DisplayOption.NonStandard && !ReferenceEquals(calendar, StandardCalendar))
                ? calendar.ToPhraseDeu().WithNamingStyle(CalendarNamingStyle).Render()
                : string.Empty;

        #endregion CalendarPartitions

        #region Julian Second Amplitudes

        /// <summary>
        /// <para> A method to obtain the format output for a period. </para>
        /// </summary>
        public override string PeriodStr(VagueLocalJulianSecondInterval period)
        {
            // A null period is treated as undated and gets the same text as NoDateStr instead of
            // an exception.
            return period == null ? NoDatePeriodStr() : new PeriodFormatterDeu(this).Render(period);
        }

        /// <summary>
        /// <para> A method to return the output for a DTPeriod with no time values. </para>
        /// </summary>
        public override string NoDatePeriodStr() => NoDateStr();

        #endregion Julian Second Amplitudes

        #region Timescale Units

        /// <summary>
        /// <para> A method to obtain the calendar strings for the begin and end of a period of Timescale Units. </para>
        /// </summary>
        public void GetCalendarStrs<T>(SellaTo.Utils.Datetime.Calendar.Timescale.Period.IPeriodTimescaleUnits<T> periodUnits, out string beginCalendarStr, out string endCalendarStr)
            where T : SellaTo.Utils.Datetime.Calendar.Timescale.Moment.TimescaleUnit
        {
            if(periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            // Both ends follow the ShowCalendar rule of RenderCalendar, so either may come back
            // empty when its calendar need not be shown.
            beginCalendarStr = RenderCalendar(periodUnits.BeginUnit.Calendar);
            endCalendarStr = RenderCalendar(periodUnits.EndUnit.Calendar);

            // When both ends give the same label, only the end keeps it, so the calendar is named
            // once, after the period. Two empty strings also land here and stay empty.
            if(beginCalendarStr == endCalendarStr)
            {
                beginCalendarStr = string.Empty;
            }

            if (beginCalendarStr != string.Empty)
            {
                // A non-empty label is wrapped in parentheses and led by SpecialSpatium so it can
                // be appended straight after a date, e.g. "{SpecialSpatium}(Greg.)".
                beginCalendarStr = $"{SpecialSpatium.ToString()}({beginCalendarStr})";
            }

            if (endCalendarStr != string.Empty)
            {
                endCalendarStr = $"{SpecialSpatium.ToString()}({endCalendarStr})";
            }

        }


        /// <summary>
        /// <para> A method to obtain the calendar string for a TimescaleUnit. </para>
        /// </summary>
        public string GetCalendarStr(SellaTo.Utils.Datetime.Calendar.Timescale.Moment.TimescaleUnit momentUnit)
        {
            if(momentUnit == null)
            {
                throw new ArgumentNullException(nameof(momentUnit));
            }

            // This follows the same rule as GetCalendarStrs for a single unit and returns an empty
            // string when the calendar is hidden.
            string text = RenderCalendar(momentUnit.Calendar);

            if (text != string.Empty)
            {
                text = $"{SpecialSpatium.ToString()}({text})";
            }

            return text;
        }

        #endregion Timescale Units


        #endregion Methods
    }
}
