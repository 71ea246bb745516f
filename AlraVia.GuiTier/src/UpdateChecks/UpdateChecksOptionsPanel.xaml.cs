/*
 * Maps the panel's three radio buttons to an UpdateChecksFrequency and back.
 */
using System;
using System.Windows.Controls;
using SellaTo.UpdateNotification;

namespace AlraVia.GuiTier.UpdateChecks
{
    /// <summary>
    /// Lets the user choose how often the program checks for updates.
    /// </summary>
    public partial class UpdateChecksOptionsPanel : UserControl
    {
        public UpdateChecksOptionsPanel()
        {
            InitializeComponent();
        }

        public UpdateChecksFrequency UpdateChecksFrequency
        {
            // The buttons are tested in the order Never, Weekly, Daily, so the first checked one
            // wins; with none checked the getter throws NotImplementedException.
            get => neverRadioBtn.IsChecked == true ? UpdateChecksFrequency.Never
                 : weeklyRadioBtn.IsChecked == true ? UpdateChecksFrequency.Weekly
                 : dailyRadioBtn.IsChecked == true ? UpdateChecksFrequency.Daily
                 : throw new NotImplementedException("Missing code for updateChecksFrequency.");
            set
            {
                // Any enum value other than the three throws and leaves the buttons as they were.
                switch (value)
                {
                    case UpdateChecksFrequency.Never: neverRadioBtn.IsChecked = true; break;
                    case UpdateChecksFrequency.Weekly: weeklyRadioBtn.IsChecked = true; break;
                    case UpdateChecksFrequency.Daily: dailyRadioBtn.IsChecked = true; break;
                    default: throw new NotImplementedException("Missing code for updateChecksFrequency.");
                }
            }
        }
    }
}
