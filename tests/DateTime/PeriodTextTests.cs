/*
 * Checks that the date formatters render periods as the expected English and German text, with the
 * settings loaded and applied as for a publication. Begin and end moments come either from "y-m-d[
 * h:mi:s]" strings, turned into Julian seconds by the calendar test helpers and shifted to
 * universal time by an optional offset, or from a unit number for decades and larger. A third path
 * formats a single moment through the engine instead of the local Formatter helper. Settings load
 * once in the static constructor, before any formatter applies them, and Readable swaps the two
 * invisible spaces for marks the expected strings can show.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using SellaTo.Engine;
using SellaTo.Settings;
using SellaTo.Utils;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Formatters;
using SellaTo.Utils.Formatters.Deu;
using SellaTo.Utils.Formatters.Eng;
using Xunit;

namespace Tests.DateTime
{
    /// <summary>
    /// Period texts in the formats of the default settings. In the expected texts "_" stands for
    /// the thin space and "^" for the narrow no-break space.
    /// </summary>
    public class PeriodTextTests
    {
        /// <summary>
        /// Runs once before the first test of the class, so every formatter below applies loaded
        /// settings.
        /// </summary>
        static PeriodTextTests()
        {
            UserData.LoadSettings();
        }

        /// <summary>
        /// The formatter as HtmlPublicationDlg.OkBtn_Click sets it up from the settings.
        /// </summary>
        static DateTimeFormatter Formatter(string language)
        {
            // The factory is called for every test case.
            var formatter = DateTimeFormatterFactory.CreateFormatter(new Language(language));
            // Without this step the formatter would keep the factory's formats rather than those
            // of the settings.
            UserData.ApplyDateTimeFormatSettings(formatter);
            return formatter;
        }

        /// <summary>
        /// A local date-time "y-m-d[ h:mi:s]" in the calendar 'G' or 'J', stored as universal time.
        /// </summary>
        static VagueLocalJulianSecond Moment(string date, char calendar, DateTimeMagnitude magnitude, int? offsetMinutes)
        {
            // The year may be negative, as in "-44-3-15", and the time part is optional, leaving
            // groups 4 to 6 unmatched for a plain date.
            var m = Regex.Match(date, @"^(-?\d+)-(\d+)-(\d+)(?: (\d+):(\d+):(\d+))?$");
            // An unmatched group reads as 0, so "2000-1-1" means midnight.
            int Part(int i) => m.Groups[i].Success ? int.Parse(m.Groups[i].Value) : 0;
            // The year is parsed as a long, while month, day and time go through Part.
            var local = CalendarTests.JulianSecondOf(CalendarTests.Date(calendar, long.Parse(m.Groups[1].Value), Part(2), Part(3), Part(4), Part(5), Part(6)));
            // A null offset shifts by zero minutes, but the unit below carries no offset pair, so
            // no offset is written.
            var offset = new UtcOffset(offsetMinutes ?? 0);
            // Subtracting the offset stores universal time: with 345 minutes, local "2000-1-1
            // 0:30:00" is stored as 18:45 on the previous day, yet the expected text is still "1
            // January 2000, +05:45". 'J' picks the Julian partition and any other letter the
            // Gregorian one.
            return new VagueLocalJulianSecond(local - offset.SecondsTotal, new DateTimePartitionUnit(
                magnitude, calendar == 'J' ? CalendarPartition.Julian : CalendarPartition.Gregorian,
                offsetMinutes == null ? (UtcOffsetPair?)null : new UtcOffsetPair(offset, offset)));
        }

        /// <summary>
        /// U+2009 becomes "_" and U+202F becomes "^", matching the marks in the class summary.
        /// </summary>
        static string Readable(string text) => text.Replace('\u2009', '_').Replace('\u202F', '^');

        /// <summary>
        /// Each row gives language, magnitude, begin, end, calendar letter, offset in minutes or
        /// null, and the expected text. The Year rows differ in how the range is written: "1914–18"
        /// against "1950_–_2000".
        /// </summary>
        [Theory]
        [InlineData("eng", DateTimeMagnitude.Second, "2000-1-1 10:20:30", "2000-1-1 10:20:45", 'G', null, "1 January 2000, 10:20:30 AM_–_10:20:45 AM")]
        [InlineData("deu", DateTimeMagnitude.Second, "2000-1-1 10:20:30", "2000-1-1 10:20:45", 'G', null, "1. Januar 2000, 10:20:30 Uhr_–_10:20:45 Uhr")]
        [InlineData("eng", DateTimeMagnitude.Minute, "1999-12-31 23:59:00", "2000-1-1 0:01:00", 'G', null, "31 December 1999, 11:59 PM to 1 January 2000, 12:01 AM")]
        [InlineData("eng", DateTimeMagnitude.Hour, "2000-1-1 9:00:00", "2000-1-1 11:00:00", 'G', null, "1 January 2000, 9_–_11 AM")]
        [InlineData("deu", DateTimeMagnitude.Hour, "2000-1-1 9:00:00", "2000-1-1 11:00:00", 'G', null, "1. Januar 2000, 9_–_11 Uhr")]
        [InlineData("eng", DateTimeMagnitude.Day, "2000-1-1", "2000-1-1", 'G', null, "1 January 2000")]
        [InlineData("deu", DateTimeMagnitude.Day, "2000-1-3", "2000-1-7", 'G', null, "3. bis 7. Januar 2000")]
        [InlineData("eng", DateTimeMagnitude.Day, "-44-3-15", "-44-3-15", 'J', null, "15 March 44_BC_(J)")]
        [InlineData("deu", DateTimeMagnitude.Day, "-44-3-15", "-44-3-15", 'J', null, "15. März 44_v.^Chr._(J)")]
        [InlineData("eng", DateTimeMagnitude.Month, "1066-10-1", "1066-12-1", 'J', null, "October to December 1066_(J)")]
        [InlineData("deu", DateTimeMagnitude.Month, "1066-10-1", "1066-12-1", 'J', null, "Oktober bis Dezember 1066_(J)")]
        [InlineData("eng", DateTimeMagnitude.Year, "1914-6-1", "1918-6-1", 'G', null, "1914–18")]
        [InlineData("eng", DateTimeMagnitude.Year, "301-6-1", "305-6-1", 'G', null, "AD_301–5")]
        [InlineData("eng", DateTimeMagnitude.Year, "1950-6-1", "2000-6-1", 'G', null, "1950_–_2000")]
        [InlineData("deu", DateTimeMagnitude.Year, "1950-6-1", "2000-6-1", 'G', null, "1950_–_2000")]
        [InlineData("deu", DateTimeMagnitude.Year, "-100-6-1", "300-6-1", 'G', null, "100_v.^Chr._–_300_n.^Chr.")]
        [InlineData("eng", DateTimeMagnitude.Day, "2000-1-1 0:30:00", "2000-1-1 0:30:00", 'G', 345, "1 January 2000, +05:45")]
        [InlineData("deu", DateTimeMagnitude.Day, "2000-1-1 23:30:00", "2000-1-1 23:30:00", 'G', -570, "1. Januar 2000, -09:30")]
        [InlineData("eng", DateTimeMagnitude.Hour, "2000-1-1 0:00:00", "2000-1-1 2:00:00", 'G', 345, "1 January 2000, 12, +05:45_–_2 AM, +05:45")]
        public void DateIsWrittenForTheReader(string language, DateTimeMagnitude magnitude, string begin, string end, char calendar, int? offsetMinutes, string expected)
        {
            // Both ends share the calendar, magnitude and offset of the row.
            var period = new VagueLocalJulianSecondInterval(Moment(begin, calendar, magnitude, offsetMinutes), Moment(end, calendar, magnitude, offsetMinutes));
            Assert.Equal(expected, Readable(Formatter(language).PeriodStr(period)));
        }

        /// <summary>
        /// Units from the decade up, entered by their number as the date editors do.
        /// </summary>
        [Theory]
        [InlineData("eng", DateTimeMagnitude.Decade, 200, 200, "Last decade of the 20th c.")]
        [InlineData("deu", DateTimeMagnitude.Decade, 199, 201, "9. Jz. des 20. Jh. bis 1. Jz. des 21. Jh._n.^Chr.")]
        [InlineData("eng", DateTimeMagnitude.Decade, -1, 3, "Last decade of the 1st c. BC to 3rd decade of the 1st c. AD")]
        [InlineData("eng", DateTimeMagnitude.Century, -5, 1, "5th c._BC_–_1st c._AD")]
        [InlineData("deu", DateTimeMagnitude.Century, 20, 21, "20. Jh._–_21. Jh.")]
        [InlineData("eng", DateTimeMagnitude.Millennium, -2, -1, "2nd millennium_–_1st millennium_BC")]
        [InlineData("deu", DateTimeMagnitude.Millennium, 3, 3, "3. Jtsd.")]
        [InlineData("eng", DateTimeMagnitude.Decamillennium, -3, -3, "3rd decamillennium_BC")]
        [InlineData("deu", DateTimeMagnitude.Hectomillennium, -2, -1, "2. Jhtsd._–_1. Jhtsd._v.^Chr.")]
        [InlineData("eng", DateTimeMagnitude.Megennium, -66, -66, "66th myr._BC")]
        [InlineData("deu", DateTimeMagnitude.Decamegennium, -7, -7, "7. Jzmio._v.^Chr.")]
        [InlineData("eng", DateTimeMagnitude.Hectomegennium, -5, -4, "5th hectomegennium_–_4th hectomegennium_BC")]
        [InlineData("deu", DateTimeMagnitude.Gigennium, -4, -4, "4. Jmrd._v.^Chr.")]
        [InlineData("eng", DateTimeMagnitude.Decagigennium, -1, -1, "1st decagigennium_BC")]
        [InlineData("deu", DateTimeMagnitude.Decade, -1, -1, "Letztes Jz. des 1. Jh._v.^Chr.", 0)]
        [InlineData("deu", DateTimeMagnitude.Decade, 1, 1, "1. Jz. des 1. Jh.", -1)]
        public void HighMagnitudeIsWrittenForTheReader(string language, DateTimeMagnitude magnitude, long begin, long end, string expected, int? eraDesignatorLimitDeu = null)
        {
            // Maps a unit number to its moment in the Gregorian partition without an offset. By
            // the rows, decade 200 is the last decade of the 20th century and decade -1 the last
            // of the 1st century BC.
            VagueLocalJulianSecond Unit(long value) => CalendarTransposition.GetVagueLocalJulianSecondForHighMagnitude(value, null, magnitude, CalendarPartition.Gregorian);
            var formatter = Formatter(language);
            // The cast holds only for German rows, the only ones giving this value: with 0, decade
            // -1 ends in "v. Chr."; with -1, decade 1 gets no era designator.
            if (eraDesignatorLimitDeu != null)
                ((DateTimeFormatterDeu)formatter).EraDesignatorLimit = eraDesignatorLimitDeu.Value;
            // Equal begin and end numbers give a single unit, as in "3. Jtsd.".
            Assert.Equal(expected, Readable(formatter.PeriodStr(new VagueLocalJulianSecondInterval(Unit(begin), Unit(end)))));
        }

        /// <summary>
        /// The event lists go through the engine, which formats with the settings as the publications do.
        /// </summary>
        [Theory]
        [InlineData("eng", DateTimeMagnitude.Day, 0, "1 January 2000")]
        [InlineData("deu", DateTimeMagnitude.Day, 0, "1. Januar 2000")]
        [InlineData("eng", DateTimeMagnitude.Century, -5, "5th c._BC")]
        [InlineData("deu", DateTimeMagnitude.Century, -5, "5. Jh._v.^Chr.")]
        [InlineData("deu", DateTimeMagnitude.Century, 20, "20. Jh.")]
        [InlineData("eng", DateTimeMagnitude.Millennium, 2, "2nd millennium")]
        public void EventListWritesTheDate(string language, DateTimeMagnitude magnitude, long unit, string expected)
        {
            // Day rows ignore the unit number and use 2000-1-1; the other rows build the moment
            // from the unit number.
            var day = magnitude == DateTimeMagnitude.Day
                ? Moment("2000-1-1", 'G', magnitude, null)
                : CalendarTransposition.GetVagueLocalJulianSecondForHighMagnitude(unit, null, magnitude, CalendarPartition.Gregorian);
            // One moment serves as both ends, and the engine, not the Formatter helper, chooses
            // and sets up the formatter.
            var text = new SolteniaEngine().GetEventPeriodStr(new VagueLocalJulianSecondInterval(day, day), new Language(language), OptionSource.Event, Language.English);
            // The engine's text holds the same invisible spaces, so it is made readable too.
            Assert.Equal(expected, Readable(text));
        }
    }
}
