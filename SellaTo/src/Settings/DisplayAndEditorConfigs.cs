using SellaTo.Engine;
using SellaTo.Utils;

namespace SellaTo.Settings
{

    /// <summary>
    /// Diese Klasse ist seit 15.11.2016 nicht mehr mutable, jede Änderung der Einstellungen muss durch einen neuen Eintrag in der Datenbank getätigt werden.
    /// </summary>
    public sealed class DisplayAndEditorConfigs
    {

        public DisplayAndEditorConfigs(
            bool showHelp,
            Language appDefaultLanguage,
            OptionSource displayDateTimeFormatSource)
        {
            ShowHelp = showHelp;
            AppDefaultLanguage = appDefaultLanguage;
            DisplayDateTimeFormatSource = displayDateTimeFormatSource;
        }

        /// <summary>
        /// Defaults are help shown, English as the application language, and display formats taken
        /// from the knowledge base.
        /// </summary>
        public static DisplayAndEditorConfigs Default = new DisplayAndEditorConfigs(
                        true,
                        Language.English,
                        OptionSource.Knowledgebase);


        public bool ShowHelp { get; }

        public Language AppDefaultLanguage { get; }

        public OptionSource DisplayDateTimeFormatSource { get; }



    }
}
