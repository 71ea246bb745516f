/*
 * Holds four dash and spacing formatting choices that the constructor sets once and get-only
 * properties expose afterwards. Default is a preset instance built once during type
 * initialization.
 */
using SellaTo.Utils.Formatters;

namespace SellaTo.Settings
{
    /// <summary>
    /// Diese Klasse ist seit 15.11.2016 nicht mehr mutable, jede Änderung der Einstellungen muss durch einen neuen Eintrag in der Datenbank getätigt werden.
    /// </summary>
    public sealed class DashesConfigs
    {
        /// <summary>
        /// UseVerbatimToPhrase and UseDashSpacing share the type DateTimeFormatOption, so swapping
        /// these two positional arguments still compiles and silently exchanges the settings; keep
        /// each call in parameter order.
        /// </summary>
        public DashesConfigs(
            DateTimeFormatOption useVerbatimToPhrase,
            DashInDatesCharacterOption dashInDatesCharacter,
            DateTimeFormatOption useDashSpacing,
            SpecialSpatiumOption specialSpatium)
        {
            UseVerbatimToPhrase = useVerbatimToPhrase;
            DashInDatesCharacter = dashInDatesCharacter;
            UseDashSpacing = useDashSpacing;
            SpecialSpatium = specialSpatium;
        }

        /// <summary>
        /// Positional trace: ContextDependant fills useVerbatimToPhrase, EnDash fills the date dash
        /// character, the second ContextDependant fills useDashSpacing and ThinSpace fills the
        /// spatium.
        /// </summary>
        public static DashesConfigs Default = new DashesConfigs(
                        DateTimeFormatOption.ContextDependant,
                        DashInDatesCharacterOption.EnDash,
                        DateTimeFormatOption.ContextDependant,
                        SpecialSpatiumOption.ThinSpace);

        public DateTimeFormatOption UseVerbatimToPhrase { get; }

        public DashInDatesCharacterOption DashInDatesCharacter { get; }

        public DateTimeFormatOption UseDashSpacing { get; }

        public SpecialSpatiumOption SpecialSpatium { get; }
    }

}
