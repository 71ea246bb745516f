using System;
using System.Collections.Generic;

using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale.Period;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;


namespace SellaTo.Utils.Formatters
{
    /// <summary>
    /// The base class for formatters of date and time.
    /// It provides general token formatting.
    /// </summary>
    public abstract class DateTimeFormatter
    {
        /// <summary>
        /// The standard language for this implementation.
        /// </summary>
        public abstract Utils.Language StandardLanguage { get; }

        /// <summary>
        /// The phrase representing the verbatim "to" in the language.
        /// </summary>
        public abstract string VerbatimToPhrase { get; }

        /// <summary>
        /// A textual representation of a <see cref="VagueLocalJulianSecondInterval"/>, taking into account the options defined in this instance.
        /// </summary>
        public abstract string PeriodStr(VagueLocalJulianSecondInterval period);

        /// <summary>
        /// A textual representation of a <see cref="VagueLocalJulianSecondInterval"/> empty of content (the lack of a date).
        /// </summary>
        public abstract string NoDatePeriodStr();

        /// <summary>
        /// A text standing for the lack of a date.
        /// </summary>
        public abstract string NoDateStr();

        /// <summary>
        /// Whether a period of years may be rendered in a short form, e.g. "1–9 AD" as "1s",
        /// which can be ambiguous and misleading in some contexts.
        /// </summary>
        public bool AllowShortYearPeriod { get; set; }

        /// <summary>
        /// Whether to generate the first year (zero) of a decade as 10, 20, etc. and, consequently, the last year (9) as 0, 10, 20, etc.
        /// </summary>
        public bool UsePseudoDecade { get; set; } 

        #region Phrase rendering
        /// <summary>
        /// When using verbatim 'to', whether to use it always, never or when in doubt
        /// between a dash (depending on what dash is used) and the verbatim.
        /// </summary>
        public DateTimeFormatOption UseVerbatimToPhrase { get; set; } = DateTimeFormatOption.ContextDependant;
        
        /// <summary>
        /// When using the dash, whether to put spacing before and after it always, never or when in doubt
        /// between a dash (depending on what dash is used) and a verbatim.
        /// </summary>
        public DateTimeFormatOption UseDashSpacing { get; set; } = DateTimeFormatOption.ContextDependant;

        /// <summary>
        /// What to use as the 'minus' or '–' sign in a <see cref="VagueLocalJulianSecondInterval"/>.
        /// </summary>
        public char Dash { get; set; } = '–';
        #endregion Phrase rendering

        #region Other rendering
        /// <summary>
        /// What to use as the 'space' character in a context where a space is needed,
        /// notably when <see cref="UseDashSpacing" /> is set to Always.
        /// </summary>
        public char SpecialSpatium { get; set; } = '\u2009';

        /// <summary>
        /// When the timezone of a <see cref="VagueLocalJulianSecondInterval"/> should be displayed.
        /// </summary>
        public DisplayOption ShowTimezone { get; set; } = DisplayOption.NonStandard;

        /// <summary>
        /// A list of whitelisted <see cref="UtcOffset"/>, which are not shown when <see cref="ShowTimezone"/> is set to DisplayOption.NonStandard.
        /// </summary>
        public HashSet<UtcOffset> UtcOffsetWhitelist { get; } = new HashSet<UtcOffset>();

        /// <summary>
        /// What manner the timezones are formatted.
        /// </summary>
        public TimezoneFormatOption TimezoneStyle { get; set; } = TimezoneFormatOption.Comma;

        /// <summary>
        /// When the calendar of a <see cref="VagueLocalJulianSecondInterval" /> should be displayed.
        /// </summary>
        public DisplayOption ShowCalendar { get; set; } = DisplayOption.NonStandard;

        /// <summary>
        /// The "standard" calendar in formatting <see cref="VagueLocalJulianSecondInterval"/> instances.
        /// This defines the calendar that won't be displayed if <see cref="ShowCalendar"/> is set to NonStandard.
        /// </summary>
        public CalendarPartition StandardCalendar { get; set; } = CalendarPartition.Gregorian;

        /// <summary>
        /// Returns a string of a <see cref="UtcOffsetPair" /> according to our preferences.
        /// </summary>
        public string RenderUtcOffsets(UtcOffsetPair? utcOffsets)
        {
            // A missing pair renders as nothing, so callers can append the result unconditionally.
            if (utcOffsets == null)
                return string.Empty;
            // Visibility is decided before any styling, so a hidden offset never emits its
            // separator either.
            if (!CheckUtcOffsetsRender(utcOffsets.Value))
                return string.Empty;
            switch (TimezoneStyle)
            {
                case TimezoneFormatOption.Space:
                    // Each style returns its own leading separator, so the caller must not add a
                    // space before the result.
                    return " " + utcOffsets.Value.ToStringConcise();
                case TimezoneFormatOption.Comma:
                    return ", " + utcOffsets.Value.ToStringConcise();
                case TimezoneFormatOption.Brackets:
                    return " (" + utcOffsets.Value.ToStringConcise() + ")";
                default:
                    // Every enum value must have a case here; a new TimezoneFormatOption throws at
                    // render time until handled.
                    throw new NotImplementedException("Missing code for a TimezoneFormatOption value in the DateTimeFormatter.RenderUtcOffsets method.");
            }
        }

        /// <summary>
        /// Decides from ShowTimezone alone whether offsets appear; the pair's values matter only in
        /// the NonStandard case.
        /// </summary>
        private bool CheckUtcOffsetsRender(UtcOffsetPair utcOffsets)
        {
            switch(ShowTimezone)
            {
                case DisplayOption.Never:
                    return false;
                case DisplayOption.Always:
                    return true;
                default:
                    // In the NonStandard case, the offsets are shown only when neither entry is
                    // whitelisted; a single whitelisted entry hides the whole pair, even if the
                    // other entry differs.
                    return !UtcOffsetWhitelist.Contains(utcOffsets.FirstEntry) && !UtcOffsetWhitelist.Contains(utcOffsets.SecondEntry);
            }
        }
        #region helper methods for Phrase rendering

        /// <summary>
        /// Returns a dash or verbatim string based according to the user preferences.
        /// </summary>
        /// <param name="dashIsDefault">Whether a dash is the standard method for the implementation.</param>
        public string GetDashOrVerbatimToPhrase(bool dashIsDefault)
        {
            // Neither form carries surrounding spaces; the callers put spaces around it.
            switch (UseVerbatimToPhrase)
            {
                case Formatters.DateTimeFormatOption.Always:
                    return VerbatimToPhrase;
                case Formatters.DateTimeFormatOption.Never:
                    return Dash.ToString();
                default:
                    // ContextDependant defers to the caller's dashIsDefault hint, which decides
                    // between the dash and the word.
                    return dashIsDefault ? Dash.ToString() : VerbatimToPhrase;
            }
        }

        /// <summary>
        /// Returns a dash or verbatim string based according to the user preferences.
        /// </summary> 
        /// <param name="dashIsDefault">Whether a dash is the standard method for the implementation.</param>
        /// <param name="spacingIsDefault">Whether dash spacing is the standard method for the implementation.</param>
        public string GetSpacedDashOrVerbatimToPhrase(bool dashIsDefault, bool spacingIsDefault)
        {
            // Spacing is resolved first so that it only ever wraps the dash; the verbatim branches
            // below ignore it and always use plain spaces.
            string spacing;
            switch (UseDashSpacing)
            {
                case Formatters.DateTimeFormatOption.Always:
                    spacing = SpecialSpatium.ToString();
                    break;
                case Formatters.DateTimeFormatOption.Never:
                    spacing = string.Empty;
                    break;
                default:
                    // In context mode, spacing uses SpecialSpatium, a thin space by default, on
                    // both sides of the dash or nothing at all.
                    spacing = spacingIsDefault ? SpecialSpatium.ToString() : string.Empty;
                    break;
            }
            switch (UseVerbatimToPhrase)
            {
                case Formatters.DateTimeFormatOption.Always:
                    // Always wins over the dash settings: the spacing computed above is discarded
                    // here.
                    return " " + VerbatimToPhrase + " ";
                case Formatters.DateTimeFormatOption.Never:
                    return spacing + Dash.ToString() + spacing;
                default:
                    return dashIsDefault ? spacing + Dash.ToString() + spacing : " " + VerbatimToPhrase + " ";
            }
        }
        #endregion helper methods for Phrase rendering
        #endregion Other rendering
    }
}
