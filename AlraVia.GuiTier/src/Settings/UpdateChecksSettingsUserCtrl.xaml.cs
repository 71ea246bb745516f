/*
 * Wraps the update-check frequency from the options panel into an UpdateChecksConfigs value and
 * writes it back through the Settings property.
 */
using System.Windows;
using System.Windows.Controls;

using SellaTo.Settings;

namespace AlraVia.GuiTier.Settings
{
    /// <summary>
    /// Interaction logic for UpdateChecksSettingsUserCtrl.xaml
    /// </summary>
    public partial class UpdateChecksSettingsUserCtrl : UserControl
    {
        public UpdateChecksSettingsUserCtrl()
        {
            this.InitializeComponent();
        }

        public UpdateChecksConfigs Settings
        {
            // The value is built fresh from the panel on each read, so it reflects the panel's
            // current selection.
            get => new UpdateChecksConfigs(this.updateChecksOptionsPanel.UpdateChecksFrequency);
            set
            {
                this.updateChecksOptionsPanel.UpdateChecksFrequency = value.UpdateChecksFrequency;
            }
        }
    }
}
