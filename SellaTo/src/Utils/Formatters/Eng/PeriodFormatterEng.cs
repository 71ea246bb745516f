/*
 * Turns a vague local Julian-second interval into English text, either as a single moment or as a
 * begin, separator and end range, with the UTC offsets of each end appended. Render picks the
 * path. A moment goes through RenderMoment, which renders it in long form and adds its calendar
 * string. A period asks its magnitude for a pair of begin and end units, and GetEraDateStrings
 * switches on their unit type to one of the Get...EraDateStrings methods, each of which returns a
 * triple of begin text, separator and end text. Finer methods build on coarser ones: the month and
 * day methods call the year method with abridging off, and the hour, minute and second methods
 * fall back to the day method. Every setting and shared helper comes from the owning
 * DateTimeFormatterEng, and the class holds no other state.
 */
using System;
using SellaTo.LogicTier;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Calendar.Timescale.Period;
using SellaTo.Utils.Formatters.Eng.Calendar;
using SellaTo.Utils.Formatters.Eng.Calendar.EraDesignators;
using SellaTo.Utils.Formatters.Eng.Time;

namespace SellaTo.Utils.Formatters.Eng
{
    /// <summary>
    /// Renders periods for one DateTimeFormatterEng. Every private method reads its options through
    /// Owner at call time, so a change to the owner's settings shows up in the next Render call.
    /// </summary>
    public sealed class PeriodFormatterEng
    {
        /// <summary>
        /// Only stores the owner, without checking it for null. Every rendering path, including the
        /// null-period path of Render, dereferences Owner.
        /// </summary>
        public PeriodFormatterEng(DateTimeFormatterEng owner)
        {
            this.Owner = owner;
        }

        /// <summary>
        /// Supplies all formatting settings (era designation and limit, dashes, casing, date order,
        /// day-of-week options) and the shared helpers for calendar strings, UTC offsets and month
        /// and day terms. The property is get-only, so the owner is fixed for this formatter's
        /// life.
        /// </summary>
        public DateTimeFormatterEng Owner { get; }

        /// <summary>
        /// A null period returns the owner's no-date text. A Moment-scope period renders as one
        /// unit taken at Begin. Any other scope renders as begin text plus Begin's offsets, then
        /// the separator, then end text plus End's offsets.
        /// </summary>
        public string Render(VagueLocalJulianSecondInterval period)
        {
            if (period == null)
            {
                return this.Owner.NoDatePeriodStr();
            }

            TimescaleUnit momentUnit;

            string momentStr;

            string dateTimePeriodStr;

            // On the moment path only period.Begin is used: the unit, the rendered text and the
            // UTC offsets all come from Begin, and End is not read.
            if (period.Scope == DateTimeScope.Moment)
            {
                // The magnitude picks the unit granularity, such as year or day, and builds that
                // unit around the Begin moment.
                momentUnit = period.Magnitude.GetTimescaleUnit(period.Begin);
                momentStr = this.RenderMoment(momentUnit);
                return momentStr + this.Owner.RenderUtcOffsets(period.Begin.UtcOffsets);
            }

            // The magnitude returns a begin unit and an end unit of one unit type T.
            // GetEraDateStrings switches on T.
            IPeriodTimescaleUnits<TimescaleUnit> periodUnits = period.Magnitude.GetPeriodTimescaleUnits(period);

            (string beginDateTimePeriodStr, string dashOrVerbatimStr, string endDateTimePeriodStr) = GetEraDateStrings(periodUnits);

            // The begin calendar string is part of beginDateTimePeriodStr, so it comes before the
            // begin offsets. Each side's offsets come from its own end of the period, so differing
            // offsets at begin and end are both shown.
            dateTimePeriodStr = beginDateTimePeriodStr + this.Owner.RenderUtcOffsets(period.Begin.UtcOffsets) + dashOrVerbatimStr + endDateTimePeriodStr + this.Owner.RenderUtcOffsets(period.End.UtcOffsets);
            return dateTimePeriodStr;
        }

        /// <summary>
        /// Renders one unit in long form with the owner's era designation and era designator limit,
        /// then appends its calendar string. Render uses it for moments, and the hour, minute and
        /// second methods use it for the shared day when both ends fall on the same day.
        /// </summary>
        private string RenderMoment(TimescaleUnit momentUnit)
        {
            if (momentUnit == null)
            {
                throw new ArgumentNullException(nameof(momentUnit));
            }
            string dateTimePeriodStr = this.RenderLongEng(
                                   momentUnit, 
                                   this.Owner.EraDesignatorLimit
                               )
                                + this.Owner.GetCalendarStr(momentUnit);
            return dateTimePeriodStr;
        }

        /// <summary>
        /// Dispatches on the runtime type of periodUnits. Units of century size and coarser all go
        /// to GetDefaultEraDateStrings. Year and finer units each get a dedicated method. A case
        /// matches when the object implements that closed interface, so each cast below follows a
        /// pattern that has just matched. Any other unit type throws NotImplementedException.
        /// </summary>
        private (string, string, string) GetEraDateStrings<T>(IPeriodTimescaleUnits<T> periodUnits) where T : TimescaleUnit
        {
            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            switch (periodUnits)
            {
                case IPeriodTimescaleUnits<DecagigenniumUnit> _:
                case IPeriodTimescaleUnits<GigenniumUnit> _:
                case IPeriodTimescaleUnits<HectomegenniumUnit> _:
                case IPeriodTimescaleUnits<DecamegenniumUnit> _:
                case IPeriodTimescaleUnits<MegenniumUnit> _:
                case IPeriodTimescaleUnits<HectomillenniumUnit> _:
                case IPeriodTimescaleUnits<DecamillenniumUnit> _:
                case IPeriodTimescaleUnits<MillenniumUnit> _:
                case IPeriodTimescaleUnits<CenturyUnit> _:
                    return this.GetDefaultEraDateStrings(periodUnits);
                // The guarded case must come before the unguarded decade case. With
                // UsePseudoDecade off, decades are rendered as decade-of-century phrases. With it
                // on, this guard fails and the next case sends them down the generic coarse path.
                case IPeriodTimescaleUnits<DecadeUnit> _ when !this.Owner.UsePseudoDecade:
                    return this.GetDecadeToCenturyEraDateStrings((IPeriodTimescaleUnits<DecadeUnit>)periodUnits);
                case IPeriodTimescaleUnits<DecadeUnit> _:
                    return this.GetDefaultEraDateStrings(periodUnits);
                case IPeriodTimescaleUnits<YearUnit> _:
                    return this.GetYearEraDateStrings((IPeriodTimescaleUnits<YearUnit>)periodUnits);
                case IPeriodTimescaleUnits<YearMonthUnit> _:
                    return this.GetYearMonthEraDateStrings((IPeriodTimescaleUnits<YearMonthUnit>)periodUnits);
                case IPeriodTimescaleUnits<YearMonthDayUnit> _:
                    return this.GetYearMonthDayEraDateStrings((IPeriodTimescaleUnits<YearMonthDayUnit>)periodUnits);
                case IPeriodTimescaleUnits<YearMonthDayHourUnit> _:
                    // Hour and minute periods may abridge both the repeated date and the repeated
                    // hour designator. Second periods, below, may abridge only the date.
                    return this.GetYearMonthDayHourEraDateStrings((IPeriodTimescaleUnits<YearMonthDayHourUnit>)periodUnits, abridgeDateIfPossible: true, abridgeTimeIfPossible: true);
                case IPeriodTimescaleUnits<YearMonthDayHourMinuteUnit> _:
                    return this.GetYearMonthDayHourMinuteEraDateStrings((IPeriodTimescaleUnits<YearMonthDayHourMinuteUnit>)periodUnits, abridgeDateIfPossible: true, abridgeTimeIfPossible: true);
                case IPeriodTimescaleUnits<YearMonthDayHourMinuteSecondUnit> _:
                    return this.GetYearMonthDayHourMinuteSecondEraDateStrings((IPeriodTimescaleUnits<YearMonthDayHourMinuteSecondUnit>)periodUnits, abridgeDateIfPossible: true);
                default:
                    throw new NotImplementedException("Missing code for a " + nameof(TimescaleUnit) + " subclass in the " + nameof(PeriodFormatterEng) + "." + nameof(this.GetEraDateStrings) + " method.");
            }
        }

        /// <summary>
        /// Builds range text for coarse units and pseudo decades. The end is always rendered in
        /// long form. The begin is rendered either long, or through RenderAbsShortEng, which uses
        /// the Absolute designation system. The choice of limit depends on the era signs and on the
        /// owner's EraDesignatorLimit. The separator is always the spaced default dash or verbatim
        /// phrase.
        /// </summary>
        private (string, string, string) GetDefaultEraDateStrings<T>(IPeriodTimescaleUnits<T> periodUnits) where T : TimescaleUnit
        {

            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            TimescaleUnit periodBeginUnit = periodUnits.BeginUnit;
            TimescaleUnit periodEndUnit = periodUnits.EndUnit;

            // Writes the begin and end calendar strings into the out variables. Each side appends
            // its own string.
            this.Owner.GetCalendarStrs(periodUnits, out string beginCalendarStr, out string endCalendarStr);

            // Both ends are before the epoch. The begin is rendered absolute with limit 0, and the
            // end in long form with the owner's limit.
            if (periodBeginUnit.EraSign == EraSign.Negative
                && periodEndUnit.EraSign == EraSign.Negative
            )
            {
                return (RenderAbsShortEng(periodBeginUnit, 0) + beginCalendarStr, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), RenderLongEng(periodEndUnit, this.Owner.EraDesignatorLimit) + endCalendarStr);
            }

            if (periodBeginUnit.EraSign == EraSign.Positive
                && periodEndUnit.EraSign == EraSign.Positive
            )
            {
                // A limit of 0 is passed through unchanged: the begin is absolute with 0, and the
                // end is long with 0.
                if (this.Owner.EraDesignatorLimit == 0)
                {
                    return (RenderAbsShortEng(periodBeginUnit, 0) + beginCalendarStr, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), RenderLongEng(periodEndUnit, this.Owner.EraDesignatorLimit) + endCalendarStr);
                }
                else if (this.Owner.EraDesignatorLimit < 0)
                {
                    return (RenderAbsShortEng(periodBeginUnit, -1) + beginCalendarStr, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), RenderLongEng(periodEndUnit, -1) + endCalendarStr);
                }
                else
                {
                    // Positive limit: the begin unit's MinYear decides. With limit 1000, a begin
                    // whose MinYear is 500 passes (500 ≤ 1000), so the begin is absolute with 0
                    // and the end is long with 1000. A MinYear of 1500 fails, so both sides render
                    // with -1.
                    if (periodBeginUnit.MinYear <= this.Owner.EraDesignatorLimit)
                    {
                        return (RenderAbsShortEng(periodBeginUnit, 0) + beginCalendarStr, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), RenderLongEng(periodEndUnit, this.Owner.EraDesignatorLimit) + endCalendarStr);
                    }
                    else
                    {
                        return (RenderAbsShortEng(periodBeginUnit, -1) + beginCalendarStr, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), RenderLongEng(periodEndUnit, -1) + endCalendarStr);
                    }
                }
            }
            else
            {
                // Every sign pairing not handled above, such as a negative begin with a positive
                // end, renders both sides in long form with the owner's limit.
                return (RenderLongEng(periodBeginUnit, this.Owner.EraDesignatorLimit) + beginCalendarStr, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), RenderLongEng(periodEndUnit, this.Owner.EraDesignatorLimit) + endCalendarStr);
            }
        }

        /// <summary>
        /// Builds phrases of the form "&lt;ordinal&gt; decade of the &lt;ordinal&gt; century", with
        /// "c." in place of "century" when AbbreviateCentury is set. Three layouts exist. A span
        /// from before to after the epoch names both centuries with their designators. A span
        /// within one century and calendar shortens the begin to its ordinal. Any other span gives
        /// the begin its full phrase without an era designator and gives the end its full phrase
        /// with one.
        /// </summary>
        private (string, string, string) GetDecadeToCenturyEraDateStrings(IPeriodTimescaleUnits<DecadeUnit> periodUnits)
        {
            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            DecadeUnit periodBeginUnit = periodUnits.BeginUnit;
            DecadeUnit periodEndUnit = periodUnits.EndUnit;

            this.Owner.GetCalendarStrs(periodUnits, out string beginCalendarStr, out string endCalendarStr);

            // The era designators are looked up for both ends with the owner's designation system.
            // Only the end's designator is used outside the epoch-crossing case.
            string beginEraDesignatorStr = TimescaleUnitEngExt.GetEraDesignatorEng(periodBeginUnit, this.Owner.EraDesignation);

            string endEraDesignatorStr = TimescaleUnitEngExt.GetEraDesignatorEng(periodEndUnit, this.Owner.EraDesignation);

            // Only the begin ordinal follows FirstLetterCase, because it opens the whole text.
            // "Last" is capitalised only for Uppercase, and numeric ordinals are unaffected. The
            // end ordinal always stays lowercase.
            string beginDecadeOrdinalStr = (periodBeginUnit.IsLastDecadeInCentury ? (this.Owner.FirstLetterCase == CasingStyleEng.Uppercase ? "Last" : "last") : periodBeginUnit.DecadeInCentury.ToStringOrd(OrdLanguages.English));

            string endDecadeOrdinalStr = periodEndUnit.IsLastDecadeInCentury ? "last" : periodEndUnit.DecadeInCentury.ToStringOrd(OrdLanguages.English);

            string decadeStr = "decade";

            string centuryAbbr = this.Owner.AbbreviateCentury ? "c." : "century";

            if (periodBeginUnit.EraSign == EraSign.Negative
                && periodEndUnit.EraSign == EraSign.Positive
            )
            {
                // The decade span crosses from before to after the epoch, so both sides carry
                // their own designator. Math.Abs drops the century's sign, since the designator
                // shows the era. Trim removes the trailing space when a designator is empty. The
                // separator is the non-default dash or verbatim phrase with spaces added around
                // it.
                return (beginDecadeOrdinalStr + " " + decadeStr + " of the " + (Math.Abs(periodBeginUnit.Century).ToStringOrd(OrdLanguages.English) + " " + centuryAbbr + " " + beginEraDesignatorStr).Trim() + beginCalendarStr, " " + this.Owner.GetDashOrVerbatimToPhrase(dashIsDefault: false) + " ", endDecadeOrdinalStr + " " + decadeStr + " of the " + (Math.Abs(periodEndUnit.Century).ToStringOrd(OrdLanguages.English) + " " + centuryAbbr + " " + endEraDesignatorStr).Trim() + endCalendarStr);
            }
            else if (periodBeginUnit.Century == periodEndUnit.Century
                          && periodBeginUnit.Calendar == periodEndUnit.Calendar
             )
            {
                // When the end ordinal is "last", the separator is the spaced non-default dash or
                // verbatim phrase. Otherwise the owner's spaced default separator is used.
                if (periodEndUnit.IsLastDecadeInCentury)
                {
                    return (beginDecadeOrdinalStr, " " + this.Owner.GetDashOrVerbatimToPhrase(dashIsDefault: false) + " ", endDecadeOrdinalStr + " " + decadeStr + " of the " + (Math.Abs(periodEndUnit.Century).ToStringOrd(OrdLanguages.English) + " " + centuryAbbr + " " + endEraDesignatorStr).Trim() + endCalendarStr);
                }
                else
                {
                    return (beginDecadeOrdinalStr, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), endDecadeOrdinalStr + " " + decadeStr + " of the " + (Math.Abs(periodEndUnit.Century).ToStringOrd(OrdLanguages.English) + " " + centuryAbbr + " " + endEraDesignatorStr).Trim() + endCalendarStr);
                }
            }
            else
            {
                // Different centuries, or a different calendar. The begin phrase has no era
                // designator and is not trimmed, so only the end names the era.
                return (beginDecadeOrdinalStr + " " + decadeStr + " of the " + Math.Abs(periodBeginUnit.Century).ToStringOrd(OrdLanguages.English) + " " + centuryAbbr + beginCalendarStr, " " + this.Owner.GetDashOrVerbatimToPhrase(dashIsDefault: false) + " ", endDecadeOrdinalStr + " " + decadeStr + " of the " + (Math.Abs(periodEndUnit.Century).ToStringOrd(OrdLanguages.English) + " " + centuryAbbr + " " + endEraDesignatorStr).Trim() + endCalendarStr);
            }
        }

        /// <summary>
        /// Extracts the years, era signs and calendar strings from the period's year units. Whether
        /// the short "1914–18" form may be used comes from the owner's AllowShortYearPeriod.
        /// </summary>
        private (string, string, string) GetYearEraDateStrings(IPeriodTimescaleUnits<YearUnit> periodUnits)
        {
            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            YearUnit periodBeginUnit = periodUnits.BeginUnit;
            YearUnit periodEndUnit = periodUnits.EndUnit;

            this.Owner.GetCalendarStrs(periodUnits, out string beginCalendarStr, out string endCalendarStr);

            return GetYearEraDateStrings(periodBeginUnit.Year, periodBeginUnit.EraSign, beginCalendarStr, periodEndUnit.Year, periodEndUnit.EraSign, endCalendarStr, this.Owner.AllowShortYearPeriod);

        }

        /// <summary>
        /// Core year formatter, also called by the month and day methods with abridgeIfPossible
        /// false. Those callers use only its begin and end texts.
        /// </summary>
        private (string, string, string) GetYearEraDateStrings(long beginYear, EraSign beginEraSign, string beginCalendarStr, long endYear, EraSign endEraSign, string endCalendarStr, bool abridgeIfPossible)
        {
            // This is a 1-based century with the sign of the year. 1914 gives (1913 / 100) + 1 =
            // 20, 2000 gives 20, 2001 gives 21, and -44 gives -1 × ((43 / 100) + 1) = -1. Year 0
            // gives Math.Sign 0, so its century is 0.
            long beginCentury = Math.Sign(beginYear) * (((Math.Abs(beginYear) - 1) / 100) + 1);
            long endCentury = Math.Sign(endYear) * (((Math.Abs(endYear) - 1) / 100) + 1);

            // Signs are dropped from printed years, because the BC or AD designator shows the era.
            string ToStringAbs(long year) => Math.Abs(year).ToString();

            if (beginEraSign == EraSign.Negative
                && endEraSign == EraSign.Negative
            )
            {
                // Both years are before the epoch. Each gets SpecialSpatium and the BC designator,
                // followed by its calendar string.
                return ((ToStringAbs(beginYear) + this.Owner.SpecialSpatium + this.Owner.DesignatorBCStr + beginCalendarStr), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), (ToStringAbs(endYear) + this.Owner.SpecialSpatium + this.Owner.DesignatorBCStr + endCalendarStr));
            }
            else if (beginEraSign == EraSign.Positive
                && endEraSign == EraSign.Positive
            )
            {
                // Decides whether AD is printed. A limit of 0 always prints it. With limit 1000, a
                // begin of 800 prints it and a begin of 1200 does not. A negative limit never
                // prints it for these positive years, because beginYear ≤ a negative value is
                // false.
                bool isAfterEpoch = this.Owner.EraDesignatorLimit == 0 || beginYear <= this.Owner.EraDesignatorLimit;

                // The short "1914–18" form is used only when both years fall in the same century
                // and the caller allows it. 1999 and 2000 are both in century 20, but an end year
                // ending in 00 keeps the full form, because the short end keeps only year % 100.
                if (beginCentury == endCentury
                    && abridgeIfPossible
                    && endYear % 100 != 0
                )
                {
                    string beginYearStr = ToStringAbs(beginYear);
                    // The short form joins the two parts with the bare Dash character and no
                    // spacing. This differs from the spaced separator of the full form.
                    string spacedDashOrVerbatimToPhrase = this.Owner.Dash.ToString();
                    // Only the last two digits of the end year survive. 1914 to 1918 gives "1914"
                    // and "18", and 1901 to 1905 gives "1901" and "5", because the remainder is
                    // printed without padding.
                    long endYearLastTwoDigits = endYear % 100;
                    string endYearMinorStr = endYearLastTwoDigits.ToString();
                    if (isAfterEpoch)
                    {
                        // A single AD designator covers the whole short range. In prefix style it
                        // goes before the begin year, and otherwise it goes after the two-digit
                        // end.
                        if (this.Owner.EraDesignation.PrefixYearsIfAfterEpoch)
                        {
                            beginYearStr = (this.Owner.DesignatorADStr + this.Owner.SpecialSpatium + beginYearStr);
                        }
                        else
                        {
                            endYearMinorStr = (endYearMinorStr + this.Owner.SpecialSpatium + this.Owner.DesignatorADStr);
                        }
                    }

                    return (beginYearStr + beginCalendarStr, spacedDashOrVerbatimToPhrase, endYearMinorStr + endCalendarStr);
                }
                else
                {
                    // The full form prints both years completely and puts the owner's spaced
                    // separator between them.
                    string formattedOutputBegin = ToStringAbs(beginYear);
                    string spacedDashOrVerbatimToPhrase = (this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true));
                    string formattedOutputEnd = ToStringAbs(endYear);
                    if (isAfterEpoch)
                    {
                        // Unlike the short form, both sides carry the designator here, each before
                        // or after its year according to PrefixYearsIfAfterEpoch.
                        if (this.Owner.EraDesignation.PrefixYearsIfAfterEpoch)
                        {
                            formattedOutputBegin = (this.Owner.DesignatorADStr + this.Owner.SpecialSpatium + formattedOutputBegin);
                            formattedOutputEnd = (this.Owner.DesignatorADStr + this.Owner.SpecialSpatium + formattedOutputEnd);
                        }
                        else
                        {
                            formattedOutputBegin = (formattedOutputBegin + this.Owner.SpecialSpatium + this.Owner.DesignatorADStr);
                            formattedOutputEnd = (formattedOutputEnd + this.Owner.SpecialSpatium + this.Owner.DesignatorADStr);
                        }
                    }

                    return (formattedOutputBegin + beginCalendarStr, spacedDashOrVerbatimToPhrase, formattedOutputEnd + endCalendarStr);
                }
            }
            else
            {
                // Every sign pairing not handled above takes this branch. The begin always gets BC
                // after it. The end gets AD before or after it according to
                // PrefixYearsIfAfterEpoch, and isAfterEpoch is not consulted.
                return (ToStringAbs(beginYear) + this.Owner.SpecialSpatium + this.Owner.DesignatorBCStr + beginCalendarStr, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), this.Owner.EraDesignation.PrefixYearsIfAfterEpoch ? this.Owner.DesignatorADStr + this.Owner.SpecialSpatium + ToStringAbs(endYear) + endCalendarStr : ToStringAbs(endYear) + this.Owner.SpecialSpatium + this.Owner.DesignatorADStr + endCalendarStr);
            }
        }

        /// <summary>
        /// Passes the year, month, era sign and calendar of each end to the core month formatter,
        /// always with abridging allowed.
        /// </summary>
        private (string, string, string) GetYearMonthEraDateStrings(IPeriodTimescaleUnits<YearMonthUnit> periodUnits)
        {
            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            YearMonthUnit periodBeginUnit = periodUnits.BeginUnit;
            YearMonthUnit periodEndUnit = periodUnits.EndUnit;

            this.Owner.GetCalendarStrs(periodUnits, out string beginCalendarStr, out string endCalendarStr);

            return GetYearMonthEraDateStrings(
                      periodBeginUnit.Year, 
                      periodBeginUnit.MonthOfYear, 
                      periodBeginUnit.EraSign, 
                      periodBeginUnit.Calendar,
                      beginCalendarStr, 
                      periodEndUnit.Year, 
                      periodEndUnit.MonthOfYear, 
                      periodEndUnit.EraSign, 
                      periodEndUnit.Calendar, 
                      endCalendarStr, 
                      true
                 );
        }
            

        /// <summary>
        /// Prefixes month terms to the full year texts. It asks the year method for those texts
        /// with abridging off, so years are never shortened to two digits here. The calendar string
        /// sits inside each year text. Every layout uses the spaced non-default dash or verbatim
        /// separator.
        /// </summary>
        private (string, string, string) GetYearMonthEraDateStrings(long beginYear, int beginMonthOfYear, EraSign beginEraSign, CalendarPartition beginCalendar, string beginCalendarStr, long endYear, int endMonthOfYear, EraSign endEraSign, CalendarPartition endCalendar, string endCalendarStr, bool abridgeIfPossible)
        {
            var (yearEraDateStrBegin, yearEraDateStrSeparator, yearEraDateStrEnd) = GetYearEraDateStrings(beginYear, beginEraSign, beginCalendarStr, endYear, endEraSign, endCalendarStr, false);

            if (beginEraSign == EraSign.Negative
                     && endEraSign == EraSign.Positive
            )
            {
                // The period runs from before to after the epoch, so both sides show month and
                // year.
                return (this.Owner.MonthTerm(beginMonthOfYear) + " " + yearEraDateStrBegin, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), this.Owner.MonthTerm(endMonthOfYear) + " " + yearEraDateStrEnd);
            }
            else if (beginYear == endYear
                          && beginCalendar == endCalendar
                          && abridgeIfPossible
            )
            {
                // Same year and calendar: the begin is only its month term, and the year is
                // printed once on the end. March to July 1914 keeps "1914" on the end only. The
                // begin calendar string is dropped with the begin year.
                return (this.Owner.MonthTerm(beginMonthOfYear), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), this.Owner.MonthTerm(endMonthOfYear) + " " + yearEraDateStrEnd);
            }
            else
            {
                // Different years or calendars, or abridging not allowed: both sides show month
                // and year.
                return (this.Owner.MonthTerm(beginMonthOfYear) + " " + yearEraDateStrBegin, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), this.Owner.MonthTerm(endMonthOfYear) + " " + yearEraDateStrEnd);
            }
        }

        /// <summary>
        /// Each day unit is passed twice, once as its date and once as its day of week. Abridging
        /// is always allowed from this entry point.
        /// </summary>
        private (string, string, string) GetYearMonthDayEraDateStrings(IPeriodTimescaleUnits<YearMonthDayUnit> periodUnits)
        {
            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            YearMonthDayUnit periodBeginUnit = periodUnits.BeginUnit;
            YearMonthDayUnit periodEndUnit = periodUnits.EndUnit;

            this.Owner.GetCalendarStrs(periodUnits, out string beginCalendarStr, out string endCalendarStr);

            return GetYearMonthDayEraDateStrings(periodBeginUnit, periodBeginUnit, periodBeginUnit.Calendar, beginCalendarStr, periodEndUnit, periodEndUnit, periodEndUnit.Calendar, endCalendarStr, true);
        }

        /// <summary>
        /// Builds day-level range text in the owner's DateOrder. Day-month-year order is used for
        /// DayMonthYear, and month-day-year for any other value. Each side starts with its
        /// day-of-week prefix and ends with the full year text from the year method, called with
        /// abridging off. When abridging is allowed, a repeated year, and in day-first order a
        /// repeated month, is printed once, on the end.
        /// </summary>
        private (string, string, string) GetYearMonthDayEraDateStrings(IYearMonthDayInfo beginYearMonthDay, IDayOfWeekInfo beginDayOfWeek, CalendarPartition beginCalendar, string beginCalendarStr, IYearMonthDayInfo endYearMonthDay, IDayOfWeekInfo endDayOfWeek, CalendarPartition endCalendar, string endCalendarStr, bool abridgeIfPossible)
        {
            // The day-of-week options are built fresh on each call from the owner's show, article
            // and naming-style settings.
            IDayOfWeekOptionsEng dayOfWeekOptions = new DayOfWeekOptionsEng(this.Owner.ShowDayOfWeek, this.Owner.ShowArticleWithDayOfWeek, this.Owner.DayOfWeekNamingStyle);

            var (yearEraDateStrBegin, yearEraDateStrSeparator, yearEraDateStrEnd) = GetYearEraDateStrings(beginYearMonthDay.Year, beginYearMonthDay.EraSign, beginCalendarStr, endYearMonthDay.Year, endYearMonthDay.EraSign, endCalendarStr, false);

            // A before-to-after-epoch span is never shortened, because each side needs its own era
            // designator.
            if (beginYearMonthDay.EraSign == EraSign.Negative
                    && endYearMonthDay.EraSign == EraSign.Positive
            )
            {
                if (this.Owner.DateOrder == DateOrderEng.DayMonthYear)
                {
                    return (beginDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.DayTerm(beginYearMonthDay.DayOfMonth) + " " + this.Owner.MonthTerm(beginYearMonthDay.MonthOfYear) + " " + yearEraDateStrBegin, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), endDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.DayTerm(endYearMonthDay.DayOfMonth) + " " + this.Owner.MonthTerm(endYearMonthDay.MonthOfYear) + " " + yearEraDateStrEnd);
                }

                return (beginDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.MonthTerm(beginYearMonthDay.MonthOfYear) + " " + this.Owner.DayTerm(beginYearMonthDay.DayOfMonth) + " " + yearEraDateStrBegin, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), endDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.MonthTerm(endYearMonthDay.MonthOfYear) + " " + this.Owner.DayTerm(endYearMonthDay.DayOfMonth) + " " + yearEraDateStrEnd);
            }
            else
            {
                if (abridgeIfPossible)
                {
                    // Same year, month and calendar in day-first order: the begin is only its day.
                    // The 3rd to the 7th of March 1914 becomes day 3 against "7 March 1914".
                    if (beginYearMonthDay.Year == endYearMonthDay.Year
                        && beginYearMonthDay.MonthOfYear == endYearMonthDay.MonthOfYear
                        && beginCalendar == endCalendar
                        && this.Owner.DateOrder == DateOrderEng.DayMonthYear
                    )
                    {
                        return (beginDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.DayTerm(beginYearMonthDay.DayOfMonth), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), endDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.DayTerm(endYearMonthDay.DayOfMonth) + " " + this.Owner.MonthTerm(endYearMonthDay.MonthOfYear) + " " + yearEraDateStrEnd);
                    }
                    else if (beginYearMonthDay.Year == endYearMonthDay.Year
                                  && beginCalendar == endCalendar
                    )
                    {
                        if (this.Owner.DateOrder == DateOrderEng.DayMonthYear)
                        {
                            return (beginDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.DayTerm(beginYearMonthDay.DayOfMonth) + " " + this.Owner.MonthTerm(beginYearMonthDay.MonthOfYear), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), endDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.DayTerm(endYearMonthDay.DayOfMonth) + " " + this.Owner.MonthTerm(endYearMonthDay.MonthOfYear) + " " + yearEraDateStrEnd);
                        }
                        else
                        {
                            return (beginDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.MonthTerm(beginYearMonthDay.MonthOfYear) + " " + this.Owner.DayTerm(beginYearMonthDay.DayOfMonth), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), endDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.MonthTerm(endYearMonthDay.MonthOfYear) + " " + this.Owner.DayTerm(endYearMonthDay.DayOfMonth) + " " + yearEraDateStrEnd);
                        }
                    }
                }

                // Reached when abridging is off or the years or calendars differ. Both sides carry
                // a full date.
                if (this.Owner.DateOrder == DateOrderEng.DayMonthYear)
                {
                    return (beginDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.DayTerm(beginYearMonthDay.DayOfMonth) + " " + this.Owner.MonthTerm(beginYearMonthDay.MonthOfYear) + " " + yearEraDateStrBegin, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), endDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.DayTerm(endYearMonthDay.DayOfMonth) + " " + this.Owner.MonthTerm(endYearMonthDay.MonthOfYear) + " " + yearEraDateStrEnd);
                }
                else
                {
                    return (beginDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.MonthTerm(beginYearMonthDay.MonthOfYear) + " " + this.Owner.DayTerm(beginYearMonthDay.DayOfMonth) + " " + yearEraDateStrBegin, this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), endDayOfWeek.DayOfWeekPrefixEng(dayOfWeekOptions) + this.Owner.MonthTerm(endYearMonthDay.MonthOfYear) + " " + this.Owner.DayTerm(endYearMonthDay.DayOfMonth) + " " + yearEraDateStrEnd);
                }
            }
        }

        /// <summary>
        /// Formats hour ranges. When abridgeDateIfPossible is set and both ends share year, month,
        /// day, era sign and calendar, the date is printed once before the begin hour and the end
        /// is only an hour. Otherwise each side is a full day date from the day method with its
        /// hour appended after ", ".
        /// </summary>
        private (string, string, string) GetYearMonthDayHourEraDateStrings(IPeriodTimescaleUnits<YearMonthDayHourUnit> periodUnits, bool abridgeDateIfPossible, bool abridgeTimeIfPossible)
        {
            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            YearMonthDayHourUnit periodBeginUnit = periodUnits.BeginUnit;
            YearMonthDayHourUnit periodEndUnit = periodUnits.EndUnit;

            long beginYear = periodBeginUnit.Year;
            int beginMonthOfYear = periodBeginUnit.MonthOfYear;
            int beginDayOfMonth = periodBeginUnit.DayOfMonth;
            var beginEraSign = periodBeginUnit.EraSign;
            CalendarPartition beginCalendar = periodBeginUnit.Calendar;
            // The hour designators are compared to decide whether the begin hour may omit its own
            // designator.
            string beginHourDesignator = periodBeginUnit.HourDesignator(this.Owner.HourDesignation);

            long endYear = periodEndUnit.Year;
            int endMonthOfYear = periodEndUnit.MonthOfYear;
            int endDayOfMonth = periodEndUnit.DayOfMonth;
            var endEraSign = periodEndUnit.EraSign;
            CalendarPartition endCalendar = periodEndUnit.Calendar;
            string endHourDesignator = periodEndUnit.HourDesignator(this.Owner.HourDesignation);

            this.Owner.GetCalendarStrs(periodUnits, out string beginCalendarStr, out string endCalendarStr);

            if (abridgeDateIfPossible
                 && beginYear == endYear
                 && beginMonthOfYear == endMonthOfYear
                 && beginDayOfMonth == endDayOfMonth
                 && beginEraSign == endEraSign
                 && beginCalendar == endCalendar
               )
            {
                // The begin's day is shown once via RenderMoment. If both hours share a designator
                // and time abridging is allowed, only the end hour carries it. For example, 9 and
                // 11 with the same designator print that designator only after 11.
                if (abridgeTimeIfPossible
                    && beginHourDesignator == endHourDesignator
                )
                {
                    // The begin's day is rendered as a day-level moment, so the date part renders
                    // without the hour. The calendar string is appended before the time.
                    return (this.RenderMoment(YearMonthDayUnit.DayOf(periodBeginUnit)) + beginCalendarStr + ", " + periodBeginUnit.HourShortToStringSimpleEng(), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), periodEndUnit.HourShortToStringSimpleWithDesignatorEng(this.Owner.HourDesignation));
                }
                else
                {
                    // The designators differ, or time abridging is off, so each hour carries its
                    // own.
                    return (this.RenderMoment(YearMonthDayUnit.DayOf(periodBeginUnit)) + beginCalendarStr + ", " + periodBeginUnit.HourShortToStringSimpleWithDesignatorEng(this.Owner.HourDesignation), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), periodEndUnit.HourShortToStringSimpleWithDesignatorEng(this.Owner.HourDesignation));
                }
            }

            (string yearMonthDayHourSimpleEraDateStrBegin, string yearMonthDayHourSimpleEraDateStrSeparator, string yearMonthDayHourSimpleEraDateStrEnd) = GetYearMonthDayEraDateStrings(periodBeginUnit, periodBeginUnit, beginCalendar, beginCalendarStr, periodEndUnit, periodEndUnit, endCalendar, endCalendarStr, false);

            // Different days: the day method's separator is not used. The spaced non-default dash
            // or verbatim separator goes between the two full date-and-hour texts.
            return (yearMonthDayHourSimpleEraDateStrBegin + ", " + periodBeginUnit.HourShortToStringSimpleWithDesignatorEng(this.Owner.HourDesignation), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), yearMonthDayHourSimpleEraDateStrEnd + ", " + periodEndUnit.HourShortToStringSimpleWithDesignatorEng(this.Owner.HourDesignation));
        }

        /// <summary>
        /// Same structure as the hour method, with hour-and-minute texts. Within one day, the begin
        /// drops its designator only when it matches the end's and time abridging is allowed.
        /// </summary>
        private (string, string, string) GetYearMonthDayHourMinuteEraDateStrings(IPeriodTimescaleUnits<YearMonthDayHourMinuteUnit> periodUnits, bool abridgeDateIfPossible, bool abridgeTimeIfPossible)
        {
            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            YearMonthDayHourMinuteUnit periodBeginUnit = periodUnits.BeginUnit;
            YearMonthDayHourMinuteUnit periodEndUnit = periodUnits.EndUnit;
            
            long beginYear = periodBeginUnit.Year;
            int beginMonthOfYear = periodBeginUnit.MonthOfYear;
            int beginDayOfMonth = periodBeginUnit.DayOfMonth;
            var beginEraSign = periodBeginUnit.EraSign;
            CalendarPartition beginCalendar = periodBeginUnit.Calendar;
            string beginHourDesignator = periodBeginUnit.HourDesignator(this.Owner.HourDesignation);

            long endYear = periodEndUnit.Year;
            int endMonthOfYear = periodEndUnit.MonthOfYear;
            int endDayOfMonth = periodEndUnit.DayOfMonth;
            var endEraSign = periodEndUnit.EraSign;
            CalendarPartition endCalendar = periodEndUnit.Calendar;
            string endHourDesignator = periodEndUnit.HourDesignator(this.Owner.HourDesignation);

            this.Owner.GetCalendarStrs(periodUnits, out string beginCalendarStr, out string endCalendarStr);

            if (abridgeDateIfPossible
                 && beginYear == endYear
                 && beginMonthOfYear == endMonthOfYear
                 && beginDayOfMonth == endDayOfMonth
                 && beginEraSign == endEraSign
                 && beginCalendar == endCalendar
               )
            {
                if (abridgeTimeIfPossible
                    && beginHourDesignator == endHourDesignator
                )
                {
                    // Same day and same designator. The end carries the only designator, and the
                    // date comes once from the begin's day-level moment plus the begin calendar
                    // string.
                    return (this.RenderMoment(YearMonthDayUnit.DayOf(periodBeginUnit)) + beginCalendarStr + ", " + periodBeginUnit.HourShortMinuteToStringMixedEng(), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), periodEndUnit.HourShortMinuteToStringMixedWithDesignatorEng(this.Owner.HourDesignation));
                }
                else
                {
                    return (this.RenderMoment(YearMonthDayUnit.DayOf(periodBeginUnit)) + beginCalendarStr + ", " + periodBeginUnit.HourShortMinuteToStringMixedWithDesignatorEng(this.Owner.HourDesignation), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), periodEndUnit.HourShortMinuteToStringMixedWithDesignatorEng(this.Owner.HourDesignation));
                }
            }

            (string yearMonthDayHourMinuteSimpleEraDateStrBegin, string yearMonthDayHourMinuteSimpleEraDateStrSeparator, string yearMonthDayHourMinuteSimpleEraDateStrEnd) = GetYearMonthDayEraDateStrings(periodBeginUnit, periodBeginUnit, beginCalendar, beginCalendarStr, periodEndUnit, periodEndUnit, endCalendar, endCalendarStr, false);

            // Different days, or date abridging off: each side is a full day date followed by its
            // own hour and minute with designator.
            return (yearMonthDayHourMinuteSimpleEraDateStrBegin + ", " + periodBeginUnit.HourShortMinuteToStringMixedWithDesignatorEng(this.Owner.HourDesignation), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), yearMonthDayHourMinuteSimpleEraDateStrEnd + ", " + periodEndUnit.HourShortMinuteToStringMixedWithDesignatorEng(this.Owner.HourDesignation));
        }

        /// <summary>
        /// Same structure as the hour and minute methods, except that the time is never abridged.
        /// Both sides always print two-digit time with their designator, so no designator
        /// comparison is needed.
        /// </summary>
        private (string, string, string) GetYearMonthDayHourMinuteSecondEraDateStrings(IPeriodTimescaleUnits<YearMonthDayHourMinuteSecondUnit> periodUnits, bool abridgeDateIfPossible)
        {
            if (periodUnits == null)
            {
                throw new ArgumentNullException(nameof(periodUnits));
            }

            YearMonthDayHourMinuteSecondUnit periodBeginUnit = periodUnits.BeginUnit;
            YearMonthDayHourMinuteSecondUnit periodEndUnit = periodUnits.EndUnit;

            long beginYear = periodBeginUnit.Year;
            int beginMonthOfYear = periodBeginUnit.MonthOfYear;
            int beginDayOfMonth = periodBeginUnit.DayOfMonth;
            var beginEraSign = periodBeginUnit.EraSign;
            CalendarPartition beginCalendar = periodBeginUnit.Calendar;

            long endYear = periodEndUnit.Year;
            int endMonthOfYear = periodEndUnit.MonthOfYear;
            int endDayOfMonth = periodEndUnit.DayOfMonth;
            var endEraSign = periodEndUnit.EraSign;
            CalendarPartition endCalendar = periodEndUnit.Calendar;

            this.Owner.GetCalendarStrs(periodUnits, out string beginCalendarStr, out string endCalendarStr);

            if (abridgeDateIfPossible
                 && beginYear == endYear
                 && beginMonthOfYear == endMonthOfYear
                 && beginDayOfMonth == endDayOfMonth
                 && beginEraSign == endEraSign
                 && beginCalendar == endCalendar
               )
            {
                // Same day and calendar: the date is printed once from the begin, and the end is
                // only its time.
                return (this.RenderMoment(YearMonthDayUnit.DayOf(periodBeginUnit)) + beginCalendarStr + ", " + periodBeginUnit.HourShortMinuteSecondToStringTwoDigitsWithDesignatorEng(this.Owner.HourDesignation), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: true, spacingIsDefault: true), periodEndUnit.HourShortMinuteSecondToStringTwoDigitsWithDesignatorEng(this.Owner.HourDesignation));
            }

            (string yearMonthDayHourMinuteSecondSimpleEraDateStrBegin, string yearMonthDayHourMinuteSecondSimpleEraDateStrSeparator, string yearMonthDayHourMinuteSecondSimpleEraDateStrEnd) = GetYearMonthDayEraDateStrings(periodBeginUnit, periodBeginUnit, beginCalendar, beginCalendarStr, periodEndUnit, periodEndUnit, endCalendar, endCalendarStr, false);

            return (yearMonthDayHourMinuteSecondSimpleEraDateStrBegin + ", " + periodBeginUnit.HourShortMinuteSecondToStringTwoDigitsWithDesignatorEng(this.Owner.HourDesignation), this.Owner.GetSpacedDashOrVerbatimToPhrase(dashIsDefault: false, spacingIsDefault: true), yearMonthDayHourMinuteSecondSimpleEraDateStrEnd + ", " + periodEndUnit.HourShortMinuteSecondToStringTwoDigitsWithDesignatorEng(this.Owner.HourDesignation));
        }

        /// <summary>
        /// Renders a unit with the Absolute era designation system in place of the owner's, using
        /// the limit given by the caller. GetDefaultEraDateStrings uses it for begin texts.
        /// </summary>
        private string RenderAbsShortEng(TimescaleUnit momentUnit, int eraDesignatorLimit)
        {
            IDayOfWeekOptionsEng dayOfWeekOptions = new DayOfWeekOptionsEng(this.Owner.ShowDayOfWeek, this.Owner.ShowArticleWithDayOfWeek, this.Owner.DayOfWeekNamingStyle);
            IEraDesignatorOptionsEng eraDesignatorOptions = new EraDesignatorOptionsEng(EraDesignationSystemEng.Absolute, this.Owner.SpecialSpatium, eraDesignatorLimit);

            return RenderMomentEng(momentUnit, dayOfWeekOptions, eraDesignatorOptions);
        }

        /// <summary>
        /// Renders a unit with the owner's era designation system and the limit given by the
        /// caller, so callers can override the owner's limit with 0 or -1.
        /// </summary>
        private string RenderLongEng(TimescaleUnit momentUnit, int eraDesignatorLimit)
        {
            IDayOfWeekOptionsEng dayOfWeekOptions = new DayOfWeekOptionsEng(this.Owner.ShowDayOfWeek, this.Owner.ShowArticleWithDayOfWeek, this.Owner.DayOfWeekNamingStyle);
            IEraDesignatorOptionsEng eraDesignatorOptions = new EraDesignatorOptionsEng(this.Owner.EraDesignation, this.Owner.SpecialSpatium, eraDesignatorLimit);

            return RenderMomentEng(momentUnit, dayOfWeekOptions, eraDesignatorOptions);
        }

        /// <summary>
        /// Sends each concrete unit type to its own RenderEng overload, passing only the owner
        /// settings that type takes. Centuries get AbbreviateCentury. Decades get the pseudo-decade
        /// or decade-of-century rendering. Year-month units add month naming. Day units and finer
        /// add day numbering, date order and day-of-week options, and hour units and finer add hour
        /// designation. A null unit matches no type pattern and reaches the throw below.
        /// </summary>
        private string RenderMomentEng(TimescaleUnit momentUnit, IDayOfWeekOptionsEng dayOfWeekOptions, IEraDesignatorOptionsEng eraDesignatorOptions)
        {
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
                case DecagigenniumUnit unit:
                    return (momentUnit as DecagigenniumUnit).RenderEng(eraDesignatorOptions);
                case GigenniumUnit unit:
                    return (momentUnit as GigenniumUnit).RenderEng(eraDesignatorOptions);
                case HectomegenniumUnit unit:
                    return (momentUnit as HectomegenniumUnit).RenderEng(eraDesignatorOptions);
                case DecamegenniumUnit unit:
                    return (momentUnit as DecamegenniumUnit).RenderEng(eraDesignatorOptions);
                case MegenniumUnit unit:
                    return (momentUnit as MegenniumUnit).RenderEng(eraDesignatorOptions);
                case HectomillenniumUnit unit:
                    return (momentUnit as HectomillenniumUnit).RenderEng(eraDesignatorOptions);
                case DecamillenniumUnit unit:
                    return (momentUnit as DecamillenniumUnit).RenderEng(eraDesignatorOptions);
                case MillenniumUnit unit:
                    return (momentUnit as MillenniumUnit).RenderEng(eraDesignatorOptions);
                case CenturyUnit unit:
                    return (momentUnit as CenturyUnit).RenderEng(this.Owner.AbbreviateCentury, eraDesignatorOptions);
                // The guarded pseudo-decade case must stay ahead of the unguarded decade case,
                // which would otherwise take every decade.
                case DecadeUnit unit when this.Owner.UsePseudoDecade:
                    return (momentUnit as DecadeUnit).RenderPseudoDecadeEng(eraDesignatorOptions);
                case DecadeUnit unit:
                    return (momentUnit as DecadeUnit).RenderDecadeToCenturyAbsEng(this.Owner.FirstLetterCase, this.Owner.AbbreviateCentury, eraDesignatorOptions);
                case YearUnit unit:
                    return (momentUnit as YearUnit).RenderEng(eraDesignatorOptions);
                case YearMonthUnit unit:
                    return (momentUnit as YearMonthUnit).RenderEng(this.Owner.MonthNamingStyle, eraDesignatorOptions);
                case YearMonthDayUnit unit:
                    return (momentUnit as YearMonthDayUnit).RenderEng(this.Owner.DayNumberingStyle, this.Owner.MonthNamingStyle, this.Owner.DateOrder, dayOfWeekOptions, eraDesignatorOptions);
                case YearMonthDayHourUnit unit:
                    return (momentUnit as YearMonthDayHourUnit).RenderEng(this.Owner.DayNumberingStyle, this.Owner.MonthNamingStyle, this.Owner.DateOrder, this.Owner.HourDesignation, dayOfWeekOptions, eraDesignatorOptions);
                case YearMonthDayHourMinuteUnit unit:
                    return (momentUnit as YearMonthDayHourMinuteUnit).RenderEng(this.Owner.DayNumberingStyle, this.Owner.MonthNamingStyle, this.Owner.DateOrder, this.Owner.HourDesignation, dayOfWeekOptions, eraDesignatorOptions);
                case YearMonthDayHourMinuteSecondUnit unit:
                    return (momentUnit as YearMonthDayHourMinuteSecondUnit).RenderEng(this.Owner.DayNumberingStyle, this.Owner.MonthNamingStyle, this.Owner.DateOrder, this.Owner.HourDesignation, dayOfWeekOptions, eraDesignatorOptions);
            }
            // Reached for a null unit or for any unit type not listed above.
            throw new NotImplementedException("Missing code for a " + nameof(TimescaleUnit) + " subclass in the " + nameof(PeriodFormatterEng) + "." + nameof(this.RenderMomentEng) + " method.");
        }
    }
}
