/*
 * Records a dialog's width, height and selected tab index as one immutable value, with a Default
 * preset for first use.
 */
namespace SellaTo.Settings
{

    /// <summary>
    /// Diese Klasse muss bei jedem Speichern neu instanziiert werden.
    /// </summary>
    public sealed class SettingsDlgSettings
    {
        public SettingsDlgSettings(
            double width,
            double height,
            int settingsTabCtrlSelectedIndex)
        {
            Width = width;
            Height = height;
            SettingsTabCtrlSelectedIndex = settingsTabCtrlSelectedIndex;
        }


        /// <summary>
        /// Built once during type initialization: 750 wide, 460 high, with index 0 selecting the
        /// first tab.
        /// </summary>
        public static SettingsDlgSettings Default = new SettingsDlgSettings(
                        750,
                        460,
                        0);


        public double Width { get; }

        public double Height { get; }

        public int SettingsTabCtrlSelectedIndex { get; }

    }
}
