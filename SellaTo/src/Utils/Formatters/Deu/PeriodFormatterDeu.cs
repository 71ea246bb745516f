/*
 * Turns a local time interval of vague precision into German text, using a DateTimeFormatterDeu
 * owner for every option, word and separator. Render handles three cases: a null interval, a
 * single moment (one unit taken from the begin plus its UTC offsets), and a true period. For a
 * period, it takes the begin and end units at the interval's magnitude and dispatches on their
 * unit type to a builder that returns a (begin, separator, end) triple. Finer builders reuse
 * coarser ones: month and day builders take their year strings from the numeric year builder, and
 * the time builders reuse the day builder or RenderMoment for the shared day. Every single-unit
 * rendering goes through RenderAbsShortDeu or RenderLongDeu and then the type switch in
 * RenderMomentDeu.
 */
using System;
using SellaTo.LogicTier;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Calendar.Timescale.Period;
using SellaTo.Utils.Formatters.Deu.Calendar;
using SellaTo.Utils.Formatters.Deu.Time;


namespace SellaTo.Utils.Formatters.Deu
{

    /// <summary>
    /// Holds no state of its own besides Owner, so every option is read from the owner at call time
    /// and a change there affects the next Render call.
    /// </summary>
    public sealed class PeriodFormatterDeu
    {

        /// <summary>
        /// The owner is stored without a null check. A null owner only surfaces once a rendering
        /// method dereferences Owner, even for a null period.
        /// </summary>
        public PeriodFormatterDeu(DateTimeFormatterDeu owner)
        {
            Owner = owner;
        }


        /// <summary>
        /// Supplies the era, calendar, month, day, hour and separator strings as well as every
        /// abbreviation and display flag used below.
        /// </summary>
        public DateTimeFormatterDeu Owner { get; }


        /// <summary>
        /// Builds the final string by rendering each end separately and placing the UTC offsets of
        /// each end directly after that end's date.
        /// </summary>
        public string Render(VagueLocalJulianSecondInterval period)
        {
            // A missing interval becomes the owner's no-date text instead of an exception.
            if (period == null)
            {
                return Owner.NoDatePeriodStr();
            }

            // A moment-scoped interval is rendered from its begin alone; its end and separator are
            // never consulted.
            if (period.Scope == DateTimeScope.Moment)
            {
                // The magnitude picks the unit kind (century, year, day and so on) that the begin
                // point is cut down to.
                var momentUnit = period.Magnitude.GetTimescaleUnit(period.Begin);

                // The long form is used with the owner's era designator limit, followed by the
                // begin's UTC offsets.
                return RenderMoment(momentUnit) + Owner.RenderUtcOffsets(period.Begin.UtcOffsets);
            }
            // T of the generic builder is inferred from this result, and GetEraDateStrings then
            // branches on its runtime type.
            var periodUnits = period.Magnitude.GetPeriodTimescaleUnits(period);
            var (beginDateStr, separatorStr, endDateStr) = GetEraDateStrings(periodUnits);
            
            // Order matters: begin date, begin offsets, separator, end date, end offsets. Moving
            // the begin offsets after the separator would attach them to the end.
            return beginDateStr + Owner.RenderUtcOffsets(period.Begin.UtcOffsets) + separatorStr + endDateStr + Owner.RenderUtcOffsets(period.End.UtcOffsets);
        }


        /// <summary>
        /// Renders one unit in long form with the owner's era designator limit and appends the
        /// owner's calendar note for it. Used by Render for moments and by the time builders for a
        /// shared day.
        /// </summary>
        private string RenderMoment(TimescaleUnit momentUnit)
        {
            if (momentUnit == null)
            {
                throw new ArgumentNullException(nameof(momentUnit));
            }

            return RenderLongDeu(momentUnit, Owner.EraDesignatorLimit) + Owner.GetCalendarStr(momentUnit);
        }


        /// <summary>
        /// Pattern matching on the closed generic interface picks the builder. Unit kinds from
        /// century upward share the default builder, while decade and finer units have dedicated
        /// builders that can shorten repeated parts.
        /// </summary>
        private (string beginDateStr, string separatorStr, string endDateStr) GetEraDateStrings<T>(IPeriodTimescaleUnits<T> periodUnits) where T : TimescaleUnit
        {
            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            switch (periodUnits)
            {
                // These nine coarse magnitudes render each end as a whole unit; no part is shared
                // between begin and end.
                case IPeriodTimescaleUnits<DecagigenniumUnit> _:
                case IPeriodTimescaleUnits<GigenniumUnit> _:
                case IPeriodTimescaleUnits<HectomegenniumUnit> _:
                case IPeriodTimescaleUnits<DecamegenniumUnit> _:
                case IPeriodTimescaleUnits<MegenniumUnit> _:
                case IPeriodTimescaleUnits<HectomillenniumUnit> _:
                case IPeriodTimescaleUnits<DecamillenniumUnit> _:
                case IPeriodTimescaleUnits<MillenniumUnit> _:
                case IPeriodTimescaleUnits<CenturyUnit> _:
                    return GetDefaultEraDateStrings(periodUnits);

                case IPeriodTimescaleUnits<DecadeUnit> _:
                    // With pseudo decades on, decades are handled like the coarse units; otherwise
                    // they are spelled as the nth decade of a century.
                    if (Owner.UsePseudoDecade)
                    {
                        return GetDefaultEraDateStrings(periodUnits);
                    }

                    return GetDecadeToCenturyEraDateStrings(periodUnits as IPeriodTimescaleUnits<DecadeUnit>);

                case IPeriodTimescaleUnits<YearUnit> _:
                    return GetYearEraDateStrings(periodUnits as IPeriodTimescaleUnits<YearUnit>);

                case IPeriodTimescaleUnits<YearMonthUnit> _:
                    return GetYearMonthEraDateStrings(periodUnits as IPeriodTimescaleUnits<YearMonthUnit>);

                case IPeriodTimescaleUnits<YearMonthDayUnit> _:
                    return GetYearMonthDayEraDateStrings(periodUnits as IPeriodTimescaleUnits<YearMonthDayUnit>);

                case IPeriodTimescaleUnits<YearMonthDayHourUnit> _:
                    // Both hour and minute builders receive true for date and time abridging, so a
                    // range within one day names the day once.
                    return GetYearMonthDayHourEraDateStrings(periodUnits as IPeriodTimescaleUnits<YearMonthDayHourUnit>, true, true);

                case IPeriodTimescaleUnits<YearMonthDayHourMinuteUnit> _:
                    return GetYearMonthDayHourMinuteEraDateStrings(periodUnits as IPeriodTimescaleUnits<YearMonthDayHourMinuteUnit>, true, true);

                case IPeriodTimescaleUnits<YearMonthDayHourMinuteSecondUnit> _:
                    // Seconds only take a date abridging flag; the begin time always carries its
                    // unit.
                    return GetYearMonthDayHourMinuteSecondEraDateStrings(periodUnits as IPeriodTimescaleUnits<YearMonthDayHourMinuteSecondUnit>, true);

                default:
                    // Any unit kind not listed above, including a new TimescaleUnit subclass, ends
                    // here with NotImplementedException.
                    throw new NotImplementedException("Missing code for a TimescaleUnit subclass in the PeriodFormatterDeu.GetEraDateStrings method."); // never happens
            }

        }


        /// <summary>
        /// Picks, by the era signs of both ends and the owner's EraDesignatorLimit, which end is
        /// rendered in the short absolute form and which era designator limit each end gets. The
        /// separator is the same spaced dash or phrase in every branch.
        /// </summary>
        private (string beginDateStr, string separatorStr, string endDateStr) GetDefaultEraDateStrings<T>(IPeriodTimescaleUnits<T> periodUnits) where T : TimescaleUnit
        {
            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            var beginUnit = periodUnits.BeginUnit;
            var endUnit = periodUnits.EndUnit;
            // The calendar notes are fetched once for both ends and appended after each rendered
            // unit.
            Owner.GetCalendarStrs(periodUnits, out var beginCalendarStr, out var endCalendarStr);

            // When both ends are before the era, the begin uses the absolute short form with limit
            // 0 and the end uses the long form with the owner's limit.
            if (beginUnit.EraSign == EraSign.Negative && endUnit.EraSign == EraSign.Negative)
            {
                return (RenderAbsShortDeu(beginUnit, 0) + beginCalendarStr, Owner.GetSpacedDashOrVerbatimToPhrase(true, true), RenderLongDeu(endUnit, Owner.EraDesignatorLimit) + endCalendarStr);
            }

            // When both ends are in the era, the owner's limit selects one of three renderings:
            // zero, negative, or a positive year threshold.
            if (beginUnit.EraSign == EraSign.Positive && endUnit.EraSign == EraSign.Positive)
            {
                if (Owner.EraDesignatorLimit == 0) // show designator for begin only
                {
                    return (RenderAbsShortDeu(beginUnit, 0) + beginCalendarStr, Owner.GetSpacedDashOrVerbatimToPhrase(true, true), RenderLongDeu(endUnit, Owner.EraDesignatorLimit) + endCalendarStr);
                }

                // A negative owner limit passes -1 to both ends instead of the owner's value.
                if (Owner.EraDesignatorLimit < 0) // always show designator
                {
                    return (RenderAbsShortDeu(beginUnit, -1) + beginCalendarStr, Owner.GetSpacedDashOrVerbatimToPhrase(true, true), RenderLongDeu(endUnit, -1) + endCalendarStr);
                }

                // if beginYear <= EraDesignatorLimit show designator for both, otherwise show for none
                if (beginUnit.MinYear <= Owner.EraDesignatorLimit)
                {
                    // Worked case: with limit 500 and a begin unit whose MinYear is 301, the begin
                    // gets limit 0 and the end gets 500; with MinYear 1901, the code falls through
                    // to the -1 form below.
                    return (RenderAbsShortDeu(beginUnit, 0) + beginCalendarStr, Owner.GetSpacedDashOrVerbatimToPhrase(true, true), RenderLongDeu(endUnit, Owner.EraDesignatorLimit) + endCalendarStr);
                }

                // Positive limit exceeded by the begin's MinYear: both ends get -1, the same as
                // the negative-limit branch.
                return (RenderAbsShortDeu(beginUnit, -1) + beginCalendarStr, Owner.GetSpacedDashOrVerbatimToPhrase(true, true), RenderLongDeu(endUnit, -1) + endCalendarStr);
            }

            // if beginEraSign == positive && endEraSign == historic then show both is simplest for user
            return (RenderLongDeu(beginUnit, Owner.EraDesignatorLimit) + beginCalendarStr, Owner.GetSpacedDashOrVerbatimToPhrase(true, true), RenderLongDeu(endUnit, Owner.EraDesignatorLimit) + endCalendarStr);
        }


        /// <summary>
        /// Spells a decade range as ordinal decade, decade word, "des", ordinal century and century
        /// word, and drops the repeated century from the begin when both ends share it. Century
        /// numbers are made absolute because the era is carried by designators.
        /// </summary>
        private (string beginDateStr, string separatorStr, string endDateStr) GetDecadeToCenturyEraDateStrings(IPeriodTimescaleUnits<DecadeUnit> periodUnits)
        {
            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            var beginUnit = periodUnits.BeginUnit;
            var endUnit = periodUnits.EndUnit;
            // Calendar notes come from the owner for both ends at once; the begin note only
            // appears in the cross-era and cross-century forms.
            Owner.GetCalendarStrs(periodUnits, out var beginCalendarStr, out var endCalendarStr);

            // Local function over the captured begin unit; it produces the word that starts the
            // whole range, so it honours FirstLetterCase.
            string BeginDecadeOfCenturyToStr()
            {
                // german decade counting begins with 1, not 0, so last decade of century is 10
                if (beginUnit.IsLastDecadeInCentury)
                {
                    if (Owner.FirstLetterCase == CasingStyleDeu.Uppercase)
                    {
                        // Capitalised only for the begin, since it can open the text.
                        return "Letztes";
                    }

                    // lowercase optional (can be used after a date period textually preceded by "von")

                    return "letztes";

                }


                // Any other decade becomes its German ordinal via ToStringOrd.
                return beginUnit.DecadeInCentury.ToStringOrd(OrdLanguages.German);
            }
            
            // The end word always follows a separator, so the last decade is written in lower case
            // regardless of FirstLetterCase.
            string EndDecadeOfCenturyToStr()
            {
                // german decade counting begins with 1, not 0, so last decade of century is 10
                if (endUnit.IsLastDecadeInCentury)
                {
                    return "letztes";
                }

                // if year is last decade in century, must display "letztes" + (Jz. or Jahrzehnt) + "des" + centuryToString ... 

                return endUnit.DecadeInCentury.ToStringOrd(OrdLanguages.German);
            }

            // ... e.g. "letztes Jz. des 3. Jh." or "letztes Jahrzehnt des 3. Jahrhunderts" is valid, but this isn't


            var decade = Owner.AbbreviateDecade ? "Jz." : "Jahrzehnt";
            // Together with the decade word above, the abbreviation flags decide between the short
            // and full nouns for every side of the range.
            var century = Owner.AbbreviateCentury ? "Jh." : "Jahrhunderts";

            // From a decade before the era to one in the era: both sides are spelled in full, with
            // the BC designator on the begin and the AD designator on the end, each after the
            // special spacing.
            if (beginUnit.EraSign == EraSign.Negative && endUnit.EraSign == EraSign.Positive)
            {
                // The separator here is built by hand with single spaces around
                // GetDashOrVerbatimToPhrase(false), not taken from
                // GetSpacedDashOrVerbatimToPhrase.
                return (BeginDecadeOfCenturyToStr() + " " + decade + " des " + (Math.Abs(beginUnit.Century).ToStringOrd(OrdLanguages.German)) + " " + century + Owner.SpecialSpatium + Owner.DesignatorBCStr + beginCalendarStr, " " + Owner.GetDashOrVerbatimToPhrase(false) + " ", EndDecadeOfCenturyToStr() + " " + decade + " des " + (Math.Abs(endUnit.Century).ToStringOrd(OrdLanguages.German)) + " " + century + Owner.SpecialSpatium + Owner.DesignatorADStr + endCalendarStr);
            }

            // Same century and same calendar: the begin shrinks to its ordinal or "Letztes", and
            // only the end names the decade, century, era and calendar. Both conditions are needed
            // because equal century numbers in different calendars are not the same century.
            if (beginUnit.Century == endUnit.Century && beginUnit.Calendar == endUnit.Calendar)
            {

                // When the end is the last decade, the hand-built spaced separator is used instead
                // of the spaced form used in the branch below.
                if (endUnit.IsLastDecadeInCentury)
                {
                    return (BeginDecadeOfCenturyToStr(), " " + Owner.GetDashOrVerbatimToPhrase(false) + " ", EndDecadeOfCenturyToStr() + " " + decade + " des " + (Math.Abs(endUnit.Century).ToStringOrd(OrdLanguages.German)) + " " + century + Owner.SpecialSpatium + endUnit.GetEraDesignatorDeu(Owner.EraDesignation, Owner.EraDesignatorWhitespace) + endCalendarStr);
                }

                return (BeginDecadeOfCenturyToStr(), Owner.GetSpacedDashOrVerbatimToPhrase(true, true), EndDecadeOfCenturyToStr() + " " + decade + " des " + (Math.Abs(endUnit.Century).ToStringOrd(OrdLanguages.German)) + " " + century + Owner.SpecialSpatium + endUnit.GetEraDesignatorDeu(Owner.EraDesignation, Owner.EraDesignatorWhitespace) + endCalendarStr);

            }

            // Different centuries: both sides carry decade and century, but only the end carries
            // the era designator from GetEraDesignatorDeu. The begin receives its calendar note
            // directly after the century word.
            return ((BeginDecadeOfCenturyToStr() + " " + decade + " des " + Math.Abs(beginUnit.Century).ToStringOrd(OrdLanguages.German) + " " + century + beginCalendarStr), " " + Owner.GetDashOrVerbatimToPhrase(false) + " ", EndDecadeOfCenturyToStr() + " " + decade + " des " + Math.Abs(endUnit.Century).ToStringOrd(OrdLanguages.German) + " " + century + Owner.SpecialSpatium + endUnit.GetEraDesignatorDeu(Owner.EraDesignation, Owner.EraDesignatorWhitespace) + endCalendarStr);
            
        }


        /// <summary>
        /// Unpacks year, era sign and calendar notes from the units. Whether a range inside one
        /// century may be shortened is left to the owner's AllowShortYearPeriod.
        /// </summary>
        private (string beginDateStr, string separatorStr, string endDateStr) GetYearEraDateStrings(IPeriodTimescaleUnits<YearUnit> periodUnits)
        {

            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            var beginUnit = periodUnits.BeginUnit;
            var endUnit = periodUnits.EndUnit;
            Owner.GetCalendarStrs(periodUnits, out var beginCalendarStr, out var endCalendarStr);

            return GetYearEraDateStrings(beginUnit.Year, beginUnit.EraSign, beginCalendarStr,
                                         endUnit.Year, endUnit.EraSign, endCalendarStr, abridgeIfPossible: Owner.AllowShortYearPeriod);
        }

        
        /// <summary>
        /// Works on raw years so the month and day builders can reuse it with abridging off, taking
        /// only its begin and end strings and discarding the separator.
        /// </summary>
        private (string beginDateStr, string separatorStr, string endDateStr) GetYearEraDateStrings(long beginYear, EraSign beginEraSign, string beginCalendarStr,
                                                                                                     long endYear, EraSign endEraSign, string endCalendarStr,
                                                                                                     bool abridgeIfPossible)
        {
            // Signs are dropped because the era is expressed by the designator strings appended
            // later.
            string ToStringAbs(long year) => Math.Abs(year).ToString(); // keep local

            // Century by integer division: 1914 gives (1913/100)+1 = 20, 1900 gives 1899/100+1 =
            // 19, -50 gives -1*(49/100+1) = -1. Year 0 gives 0 because Math.Sign(0) is 0.
            var beginCentury = Math.Sign(beginYear) * ((Math.Abs(beginYear) - 1) / 100 + 1);
            var endCentury = Math.Sign(endYear) * ((Math.Abs(endYear) - 1) / 100 + 1);

            // Before the era on both ends: each year always gets the BC designator, and no
            // shortening is attempted.
            if (beginEraSign == EraSign.Negative && endEraSign == EraSign.Negative)
            {
                return (ToStringAbs(beginYear) + Owner.SpecialSpatium + Owner.DesignatorBCStr + beginCalendarStr, Owner.GetSpacedDashOrVerbatimToPhrase(true, true), ToStringAbs(endYear) + Owner.SpecialSpatium + Owner.DesignatorBCStr + endCalendarStr);
            }

            if (beginEraSign == EraSign.Positive && endEraSign == EraSign.Positive)
            {
                // Zero limit always shows the AD designator. Otherwise it is shown only when the
                // begin year is at most the limit, so a negative limit with a positive begin year
                // gives false.
                var showDesignator = Owner.EraDesignatorLimit == 0 || beginYear <= Owner.EraDesignatorLimit;

                // The non-short-circuit & evaluates every operand, which is harmless for bools.
                // Ranges inside one century shorten to the last two digits of the end year, e.g.
                // 1914 and 1918 become "1914–18". An end year ending in 00 keeps the full form.
                if (beginCentury == endCentury & abridgeIfPossible & endYear % 100 != 0)
                {
                    // The shortened form uses the owner's bare dash character with no surrounding
                    // spaces, and the designator, when shown, follows only the shortened end.
                    var beginDateStr = ToStringAbs(beginYear);
                    var separatorStr = Owner.Dash.ToString();
                    var endDateStr = (endYear % 100).ToString();

                    if (showDesignator)
                    {
                        endDateStr += Owner.SpecialSpatium + Owner.DesignatorADStr;
                    }
                    return (beginDateStr + beginCalendarStr, separatorStr, endDateStr + endCalendarStr);
                }

                // Full form: spaced dash or phrase, and the designator on both ends or on neither.
                var beginDateStr0 = ToStringAbs(beginYear);
                var separatorStr0 = Owner.GetSpacedDashOrVerbatimToPhrase(true, true);
                var endDateStr0 = ToStringAbs(endYear);

                if (showDesignator)
                {
                    beginDateStr0 += Owner.SpecialSpatium + Owner.DesignatorADStr;
                    endDateStr0 += Owner.SpecialSpatium + Owner.DesignatorADStr;
                }

                return (beginDateStr0 + beginCalendarStr, separatorStr0, endDateStr0 + endCalendarStr);
            }

            // Any other pairing of signs labels the begin with the BC designator and the end with
            // the AD designator.
            return (ToStringAbs(beginYear) + Owner.SpecialSpatium + Owner.DesignatorBCStr + beginCalendarStr, Owner.GetSpacedDashOrVerbatimToPhrase(true, true), ToStringAbs(endYear) + Owner.SpecialSpatium + Owner.DesignatorADStr + endCalendarStr);
        }


        /// <summary>
        /// Unlike years, month ranges always allow shortening; no owner option is consulted.
        /// </summary>
        private (string beginDateStr, string separatorStr, string endDateStr) GetYearMonthEraDateStrings(IPeriodTimescaleUnits<YearMonthUnit> periodUnits)
        {


            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            var beginUnit = periodUnits.BeginUnit;
            var endUnit = periodUnits.EndUnit;
            Owner.GetCalendarStrs(periodUnits, out var beginCalendarStr, out var endCalendarStr);

            return GetYearMonthEraDateStrings(beginUnit.Year, beginUnit.MonthOfYear, beginUnit.EraSign, beginUnit.Calendar, beginCalendarStr, endUnit.Year, endUnit.MonthOfYear, endUnit.EraSign, endUnit.Calendar, endCalendarStr, abridgeIfPossible: true);

        }


        /// <summary>
        /// Prepends month names to the year strings from the numeric year builder. That builder is
        /// called with abridging off, so each year string is complete and already carries its
        /// designator and calendar note.
        /// </summary>
        private (string beginDateStr, string separatorStr, string endDateStr) GetYearMonthEraDateStrings(long beginYear, int beginMonthOfYear, EraSign beginEraSign, CalendarPartition beginCalendar, string beginCalendarStr, long endYear, int endMonthOfYear, EraSign endEraSign, CalendarPartition endCalendar, string endCalendarStr, bool abridgeIfPossible)
        {
            var (yearBeginDateStr, _, yearEndDateStr) = GetYearEraDateStrings(beginYear, beginEraSign, beginCalendarStr, endYear, endEraSign, endCalendarStr, abridgeIfPossible: false);

            // Across the era boundary, both sides keep their month and full year.
            if (beginEraSign == EraSign.Negative && endEraSign == EraSign.Positive)
            {
                return (Owner.MonthTerm(beginMonthOfYear) + " " + yearBeginDateStr, Owner.GetSpacedDashOrVerbatimToPhrase(false, true), Owner.MonthTerm(endMonthOfYear) + " " + yearEndDateStr);
            }

            // Same year and calendar: the begin is just the month name, and the shared year is
            // written once after the end month. The begin calendar note is dropped, which is
            // harmless here because both ends share the calendar.
            if (beginYear == endYear && beginCalendar == endCalendar && abridgeIfPossible)
            {
                return (Owner.MonthTerm(beginMonthOfYear), Owner.GetSpacedDashOrVerbatimToPhrase(false, true), Owner.MonthTerm(endMonthOfYear) + " " + yearEndDateStr);
            }

            return (Owner.MonthTerm(beginMonthOfYear) + " " + yearBeginDateStr, Owner.GetSpacedDashOrVerbatimToPhrase(false, true), Owner.MonthTerm(endMonthOfYear) + " " + yearEndDateStr);
        }


        /// <summary>
        /// The day unit is passed twice because it serves both as the date and as the source of the
        /// weekday.
        /// </summary>
        private (string beginDateStr, string separatorStr, string endDateStr) GetYearMonthDayEraDateStrings(IPeriodTimescaleUnits<YearMonthDayUnit> periodUnits)
        {


            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            var beginUnit = periodUnits.BeginUnit;
            var endUnit = periodUnits.EndUnit;
            Owner.GetCalendarStrs(periodUnits, out var beginCalendarStr, out var endCalendarStr);

            return GetYearMonthDayEraDateStrings(beginUnit, beginUnit, beginUnit.Calendar, beginCalendarStr, endUnit, endUnit, endUnit.Calendar, endCalendarStr, abridgeDateIfPossible: true);

        }


        /// <summary>
        /// Builds day-month-year strings, each optionally prefixed with a weekday. Within one
        /// month, only the end names month and year; within one year, only the end names the year.
        /// The time builders call it with abridging off and discard its separator.
        /// </summary>
        private (string beginDateStr, string separatorStr, string endDateStr) GetYearMonthDayEraDateStrings(IYearMonthDayInfo beginYearMonthDay, IDayOfWeekInfo beginDayOfWeek, CalendarPartition beginCalendar, string beginCalendarStr,
                                                                                                            IYearMonthDayInfo endYearMonthDay, IDayOfWeekInfo endDayOfWeek, CalendarPartition endCalendar, string endCalendarStr, bool abridgeDateIfPossible)
        {

            // One options object is built and shared by both ends, so both use identical weekday
            // settings.
            var dayOfWeekOptionsDeu = new DayOfWeekOptionsDeu(Owner.ShowDayOfWeek, Owner.ShowArticleWithDayOfWeek, Owner.DayOfWeekNamingStyle);
            var (yearBeginDateStr, _, yearEndDateStr) = GetYearEraDateStrings(beginYearMonthDay.Year, beginYearMonthDay.EraSign, beginCalendarStr, endYearMonthDay.Year, endYearMonthDay.EraSign, endCalendarStr, abridgeIfPossible: false);

            // Shortening is skipped whenever either end is before the era, so BC dates always keep
            // their full year and designator.
            if (abridgeDateIfPossible && beginYearMonthDay.EraSign != EraSign.Negative && endYearMonthDay.EraSign != EraSign.Negative)
            {

                // Equal calendars are required as well as equal numbers, since the same year and
                // month in another calendar is a different month.
                if (beginYearMonthDay.Year == endYearMonthDay.Year && beginYearMonthDay.MonthOfYear == endYearMonthDay.MonthOfYear && beginCalendar == endCalendar)
                {
                    return (beginDayOfWeek.DayOfWeekPrefixDeu(dayOfWeekOptionsDeu) + Owner.DayTerm(beginYearMonthDay.DayOfMonth), Owner.GetSpacedDashOrVerbatimToPhrase(false, true), endDayOfWeek.DayOfWeekPrefixDeu(dayOfWeekOptionsDeu) + Owner.DayTerm(endYearMonthDay.DayOfMonth) + " " + Owner.MonthTerm(endYearMonthDay.MonthOfYear) + " " + yearEndDateStr);
                }

                if (beginYearMonthDay.Year == endYearMonthDay.Year && beginCalendar == endCalendar)
                {
                    return (beginDayOfWeek.DayOfWeekPrefixDeu(dayOfWeekOptionsDeu) + Owner.DayTerm(beginYearMonthDay.DayOfMonth) + " " + Owner.MonthTerm(beginYearMonthDay.MonthOfYear), Owner.GetSpacedDashOrVerbatimToPhrase(false, true), endDayOfWeek.DayOfWeekPrefixDeu(dayOfWeekOptionsDeu) + Owner.DayTerm(endYearMonthDay.DayOfMonth) + " " + Owner.MonthTerm(endYearMonthDay.MonthOfYear) + " " + yearEndDateStr);
                }
            }

            // Full form: every part on both sides, with the year strings already carrying their
            // designators and calendar notes.
            return (beginDayOfWeek.DayOfWeekPrefixDeu(dayOfWeekOptionsDeu) + Owner.DayTerm(beginYearMonthDay.DayOfMonth) + " " + Owner.MonthTerm(beginYearMonthDay.MonthOfYear) + " " + yearBeginDateStr, Owner.GetSpacedDashOrVerbatimToPhrase(false, true), endDayOfWeek.DayOfWeekPrefixDeu(dayOfWeekOptionsDeu) + Owner.DayTerm(endYearMonthDay.DayOfMonth) + " " + Owner.MonthTerm(endYearMonthDay.MonthOfYear) + " " + yearEndDateStr);

        }


        /// <summary>
        /// If both ends fall on the same day in the same era and calendar, the day is named once
        /// and the end shows only an hour. Otherwise both sides get a full date followed by an
        /// hour.
        /// </summary>
        private (string beginDateStr, string separatorStr, string endDateStr) GetYearMonthDayHourEraDateStrings(IPeriodTimescaleUnits<YearMonthDayHourUnit> periodUnits, bool abridgeDateIfPossible, bool abridgeTimeIfPossible)
        {

            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            var beginUnit = periodUnits.BeginUnit;
            var endUnit = periodUnits.EndUnit;

            var beginYear = beginUnit.Year;
            var beginMonthOfYear = beginUnit.MonthOfYear;
            var beginDayOfMonth = beginUnit.DayOfMonth;
            var beginEraSign = beginUnit.EraSign;
            var beginCalendarPartition = beginUnit.Calendar;
            var endYear = endUnit.Year;
            var endMonthOfYear = endUnit.MonthOfYear;
            var endDayOfMonth = endUnit.DayOfMonth;
            var endEraSign = endUnit.EraSign;
            var endCalendarPartition = endUnit.Calendar;

            Owner.GetCalendarStrs(periodUnits, out var beginCalendarStr, out var endCalendarStr);

            // Era sign and calendar partition are compared too, because equal day, month and year
            // numbers alone do not identify the same day.
            if (abridgeDateIfPossible && beginYear == endYear && beginMonthOfYear == endMonthOfYear && beginDayOfMonth == endDayOfMonth && beginEraSign == endEraSign && beginCalendarPartition == endCalendarPartition)
            {
                // The begin's day is taken at day magnitude so that RenderMoment prints only the
                // date, with its own era designator and calendar note. The time is appended
                // separately.
                var beginCalendarDay = YearMonthDayUnit.DayOf(beginUnit);

                // The begin hour is written without a unit and the end hour with one, so the unit
                // appears once after the range.
                return (RenderMoment(beginCalendarDay) + beginCalendarStr + ", " + beginUnit.HourToStringSimpleDeu(), Owner.GetSpacedDashOrVerbatimToPhrase(true, true), endUnit.HourToStringSimpleWithUnitDeu());
            }

            // Different days: full dates come from the day builder with abridging off, and its
            // separator is discarded in favour of the one below.
            var (beginYearMonthDayHourStr, _, endYearMonthDayHourStr) = GetYearMonthDayEraDateStrings(beginUnit, beginUnit, beginCalendarPartition, beginCalendarStr, endUnit, endUnit, endCalendarPartition, endCalendarStr, abridgeDateIfPossible: false);

            // Both hours carry their unit here, since each belongs to a separate date.
            return (beginYearMonthDayHourStr + ", " + beginUnit.HourToStringSimpleWithUnitDeu(), Owner.GetSpacedDashOrVerbatimToPhrase(false, true), endYearMonthDayHourStr + ", " + endUnit.HourToStringSimpleWithUnitDeu());
        }


        /// <summary>
        /// Follows the hour builder, but uses two-digit hour and minute, and can drop the unit from
        /// the begin time when abridgeTimeIfPossible is set.
        /// </summary>
        private (string beginDateStr, string separatorStr, string endDateStr) GetYearMonthDayHourMinuteEraDateStrings(IPeriodTimescaleUnits<YearMonthDayHourMinuteUnit> periodUnits, bool abridgeDateIfPossible, bool abridgeTimeIfPossible)
        {

            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            var beginUnit = periodUnits.BeginUnit;
            var endUnit = periodUnits.EndUnit;

            var beginYear = beginUnit.Year;
            var beginMonthOfYear = beginUnit.MonthOfYear;
            var beginDayOfMonth = beginUnit.DayOfMonth;
            var beginEraSign = beginUnit.EraSign;
            var beginCalendarPartition = beginUnit.Calendar;
            var endYear = endUnit.Year;
            var endMonthOfYear = endUnit.MonthOfYear;
            var endDayOfMonth = endUnit.DayOfMonth;
            var endEraSign = endUnit.EraSign;
            var endCalendarPartition = endUnit.Calendar;

            Owner.GetCalendarStrs(periodUnits, out var beginCalendarStr, out var endCalendarStr);

            if (abridgeDateIfPossible && beginYear == endYear && beginMonthOfYear == endMonthOfYear && beginDayOfMonth == endDayOfMonth && beginEraSign == endEraSign && beginCalendarPartition == endCalendarPartition)
            {
                // As for hours: the shared day is rendered once as a day-magnitude moment.
                var beginCalendarDay = YearMonthDayUnit.DayOf(beginUnit);

                // When true, the begin time is written without a unit so the unit appears only
                // after the end time.
                if (abridgeTimeIfPossible)
                {
                    return (RenderMoment(beginCalendarDay) + beginCalendarStr + ", " + beginUnit.HourMinuteToStringTwoDigitsDeu(), Owner.GetSpacedDashOrVerbatimToPhrase(true, true), endUnit.HourMinuteToStringTwoDigitsWithUnitDeu());
                }

                // Same shared-day layout, but the unit is repeated on the begin time.
                return (RenderMoment(beginCalendarDay) + beginCalendarStr + ", " + beginUnit.HourMinuteToStringTwoDigitsWithUnitDeu(), Owner.GetSpacedDashOrVerbatimToPhrase(true, true), endUnit.HourMinuteToStringTwoDigitsWithUnitDeu());
            }

            // Full dates on both sides, each followed by its time with unit.
            var (beginYearMonthDayHourStr, _, endYearMonthDayHourStr) = GetYearMonthDayEraDateStrings(beginUnit, beginUnit, beginCalendarPartition, beginCalendarStr, endUnit, endUnit, endCalendarPartition, endCalendarStr, abridgeDateIfPossible: false);

            return (beginYearMonthDayHourStr + ", " + beginUnit.HourMinuteToStringTwoDigitsWithUnitDeu(), Owner.GetSpacedDashOrVerbatimToPhrase(false, true), endYearMonthDayHourStr + ", " + endUnit.HourMinuteToStringTwoDigitsWithUnitDeu());

        }


        /// <summary>
        /// Same structure as the minute builder, except that both time strings always carry their
        /// unit, so there is no time abridging flag.
        /// </summary>
        private (string beginDateStr, string separatorStr, string endDateStr) GetYearMonthDayHourMinuteSecondEraDateStrings(IPeriodTimescaleUnits<YearMonthDayHourMinuteSecondUnit> periodUnits, bool abridgeDateIfPossible)
        {

            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            var beginUnit = periodUnits.BeginUnit;
            var endUnit = periodUnits.EndUnit;

            var beginYear = beginUnit.Year;
            var beginMonthOfYear = beginUnit.MonthOfYear;
            var beginDayOfMonth = beginUnit.DayOfMonth;
            var beginEraSign = beginUnit.EraSign;
            var beginCalendarPartition = beginUnit.Calendar;
            var endYear = endUnit.Year;
            var endMonthOfYear = endUnit.MonthOfYear;
            var endDayOfMonth = endUnit.DayOfMonth;
            var endEraSign = endUnit.EraSign;
            var endCalendarPartition = endUnit.Calendar;

            Owner.GetCalendarStrs(periodUnits, out var beginCalendarStr, out var endCalendarStr);

            // The day is shared only when year, month, day, era sign and calendar all match.
            if (abridgeDateIfPossible && beginYear == endYear && beginMonthOfYear == endMonthOfYear && beginDayOfMonth == endDayOfMonth && beginEraSign == endEraSign && beginCalendarPartition == endCalendarPartition)
            {
                var beginCalendarDay = YearMonthDayUnit.DayOf(beginUnit);

                // RenderMoment names the shared day once; the end side is only its time.
                return (RenderMoment(beginCalendarDay) + beginCalendarStr  + ", " + beginUnit.HourMinuteSecondToStringTwoDigitsWithUnitDeu(), Owner.GetSpacedDashOrVerbatimToPhrase(true, true), endUnit.HourMinuteSecondToStringTwoDigitsWithUnitDeu());

            }

            // Different days: both dates come from the day builder without abridging.
            var (beginYearMonthDayHourStr, _, endYearMonthDayHourStr) = GetYearMonthDayEraDateStrings(beginUnit, beginUnit, beginCalendarPartition, beginCalendarStr, endUnit, endUnit, endCalendarPartition, endCalendarStr, abridgeDateIfPossible: false);

            return (beginYearMonthDayHourStr + ", " + beginUnit.HourMinuteSecondToStringTwoDigitsWithUnitDeu(), Owner.GetSpacedDashOrVerbatimToPhrase(false, true), endYearMonthDayHourStr + ", " + endUnit.HourMinuteSecondToStringTwoDigitsWithUnitDeu());

        }


        /// <summary>
        /// Forces the absolute designation system regardless of the owner's EraDesignation, and
        /// takes the era designator limit from the caller instead of the owner.
        /// </summary>
        private string RenderAbsShortDeu(TimescaleUnit momentUnit, int eraDesignatorLimit)
        {

            var dayOfWeekOptionsDeu = new DayOfWeekOptionsDeu(Owner.ShowDayOfWeek, Owner.ShowArticleWithDayOfWeek, Owner.DayOfWeekNamingStyle);
            var eraDesignatorOptionsDeu = new EraDesignatorOptionsDeu(EraDesignationSystemDeu.Absolute, Owner.EraDesignatorWhitespace, Owner.SpecialSpatium, eraDesignatorLimit);

            return RenderMomentDeu(momentUnit, dayOfWeekOptionsDeu, eraDesignatorOptionsDeu);
        }


        /// <summary>
        /// Same as RenderAbsShortDeu, but uses the owner's own designation system; only the limit
        /// comes from the caller.
        /// </summary>
        private string RenderLongDeu(TimescaleUnit momentUnit, int eraDesignatorLimit)
        {
            var dayOfWeekOptionsDeu = new DayOfWeekOptionsDeu(Owner.ShowDayOfWeek, Owner.ShowArticleWithDayOfWeek, Owner.DayOfWeekNamingStyle);
            var eraDesignatorOptionsDeu = new EraDesignatorOptionsDeu(Owner.EraDesignation, Owner.EraDesignatorWhitespace, Owner.SpecialSpatium, eraDesignatorLimit);

            return RenderMomentDeu(momentUnit, dayOfWeekOptionsDeu, eraDesignatorOptionsDeu);
        }


        /// <summary>
        /// Dispatches one unit to its own German renderer, passing the abbreviation flag that
        /// matches its magnitude. Only the day-based units use the weekday options.
        /// </summary>
        private string RenderMomentDeu(TimescaleUnit momentUnit, IDayOfWeekOptionsDeu dayOfWeekOptions, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {

            // The option objects are checked here, but a null momentUnit matches no type pattern
            // and ends in the default branch's NotImplementedException.
            if (dayOfWeekOptions == null)
            {
                throw new ArgumentNullException(nameof(dayOfWeekOptions));
            }

            if (eraDesignatorOptions == null)
            {
                throw new ArgumentNullException(nameof(eraDesignatorOptions));
            }

            switch (momentUnit)
            {
                case DecagigenniumUnit _:
                    return (momentUnit as DecagigenniumUnit).RenderDeu(Owner.AbbreviateDecagigennium, eraDesignatorOptions);
                case GigenniumUnit _:
                    return (momentUnit as GigenniumUnit).RenderDeu(Owner.AbbreviateGigennium, eraDesignatorOptions);
                case HectomegenniumUnit _:
                    return (momentUnit as HectomegenniumUnit).RenderDeu(Owner.AbbreviateHectomegennium, eraDesignatorOptions);
                case DecamegenniumUnit _:
                    return (momentUnit as DecamegenniumUnit).RenderDeu(Owner.AbbreviateDecamegennium, eraDesignatorOptions);
                case MegenniumUnit _:
                    return (momentUnit as MegenniumUnit).RenderDeu(Owner.AbbreviateMegennium, eraDesignatorOptions);
                case HectomillenniumUnit _:
                    return (momentUnit as HectomillenniumUnit).RenderDeu(Owner.AbbreviateHectomillennium, eraDesignatorOptions);
                case DecamillenniumUnit _:
                    return (momentUnit as DecamillenniumUnit).RenderDeu(Owner.AbbreviateDecamillennium, eraDesignatorOptions);
                case MillenniumUnit _:
                    return (momentUnit as MillenniumUnit).RenderDeu(Owner.AbbreviateMillennium, eraDesignatorOptions);
                case CenturyUnit _:
                    return (momentUnit as CenturyUnit).RenderDeu(Owner.AbbreviateCentury, eraDesignatorOptions);
                case DecadeUnit _:
                    // Mirrors the decade choice in GetEraDateStrings, so single decades and decade
                    // ranges follow the same UsePseudoDecade setting.
                    if (Owner.UsePseudoDecade)
                    {
                        return (momentUnit as DecadeUnit).RenderPseudoDecadeDeu(eraDesignatorOptions);
                    }

                    // The decade-of-century form needs the letter case and both century and decade
                    // abbreviation flags, because it spells decade and century words itself.
                    return (momentUnit as DecadeUnit).RenderDecadeToCenturyAbsDeu(Owner.FirstLetterCase, Owner.AbbreviateCentury, Owner.AbbreviateDecade, eraDesignatorOptions);
                case YearUnit _:
                    return (momentUnit as YearUnit).RenderDeu(eraDesignatorOptions);
                case YearMonthUnit _:
                    // From months downward, the owner's month naming style is passed on.
                    return (momentUnit as YearMonthUnit).RenderDeu(Owner.MonthNamingStyle, eraDesignatorOptions);
                case YearMonthDayUnit _:
                    // Day-based units also receive the weekday options built by the caller.
                    return (momentUnit as YearMonthDayUnit).RenderDeu(Owner.MonthNamingStyle, dayOfWeekOptions, eraDesignatorOptions);
                case YearMonthDayHourUnit _:
                    return (momentUnit as YearMonthDayHourUnit).RenderDeu(Owner.MonthNamingStyle, dayOfWeekOptions, eraDesignatorOptions);
                case YearMonthDayHourMinuteUnit _:
                    return (momentUnit as YearMonthDayHourMinuteUnit).RenderDeu(Owner.MonthNamingStyle, dayOfWeekOptions, eraDesignatorOptions);
                case YearMonthDayHourMinuteSecondUnit _:
                    return (momentUnit as YearMonthDayHourMinuteSecondUnit).RenderDeu(Owner.MonthNamingStyle, dayOfWeekOptions, eraDesignatorOptions);
                default:
                    // Reached by any unlisted unit kind and by a null unit.
                    throw new NotImplementedException("Missing code for a TimescaleUnit subclass in the PeriodFormatterDeu.RenderMomentDeu method."); // never happens
            }
        }

    }
}
