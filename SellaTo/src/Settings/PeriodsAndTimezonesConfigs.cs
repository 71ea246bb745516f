/*
 * Holds five period and timezone display options that the constructor fixes and get-only
 * properties expose, including the standard UTC offset.
 */
using SellaTo.Utils;
using SellaTo.Utils.Formatters;

namespace SellaTo.Settings
{
    /// <summary>
    /// Diese Klasse ist seit 15.11.2016 nicht mehr mutable, jede Änderung der Einstellungen muss durch einen neuen Eintrag in der Datenbank getätigt werden.
    /// </summary>
    public sealed class PeriodsAndTimezonesConfigs
    {
        public PeriodsAndTimezonesConfigs(
            bool allowShortYearPeriod,
            DisplayOption showTimezone,
            UtcOffset standardUtcOffset,
            TimezoneFormatOption timezoneStyle,
            bool usePseudoDecade)
        {
            AllowShortYearPeriod = allowShortYearPeriod;
            ShowTimezone = showTimezone;
            StandardUtcOffset = standardUtcOffset;
            TimezoneStyle = timezoneStyle;
            UsePseudoDecade = usePseudoDecade;
        }

        /// <summary>
        /// The call that supplies StandardUtcOffset runs once during type initialization. Default
        /// therefore keeps the offset read at that moment and does not follow later changes to the
        /// machine's offset.
        /// </summary>
        public static PeriodsAndTimezonesConfigs Default = new PeriodsAndTimezonesConfigs(
                        true,
                        DisplayOption.NonStandard,
                        SystemHelper.GetLocalMachineUtcOffset(),
                        TimezoneFormatOption.Comma,
                        false);

        public bool AllowShortYearPeriod { get; }

        public DisplayOption ShowTimezone { get; }

        public UtcOffset StandardUtcOffset { get; }

        public TimezoneFormatOption TimezoneStyle { get; }

        public bool UsePseudoDecade { get; }

    }
}
