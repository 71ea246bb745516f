/*
 * Binds a SecurityPromptsConfigs value to twelve check boxes, one per prompt flag, in both
 * directions. The Settings getter reads every box into a new configs object, and the setter writes
 * each flag back to its box. Three of the boxes are "Always" switches, for deleting an event, a
 * selection or a chronology. When one of them is checked, its details panel is collapsed, and it
 * is shown again when unchecked. Each switch has Checked and Unchecked handlers that call a shared
 * update method, and UserControl_Loaded runs all three updates so the panels start out matching
 * the boxes.
 */
using SellaTo.Settings;
using System.Windows;
using System.Windows.Controls;

namespace AlraVia.GuiTier.Settings
{
    /// <summary>
    /// UI to set class <see cref="SecurityPromptsConfigs"/>.
    /// </summary>
    public partial class SecurityPromptsSettingsUserCtrl : UserControl
    {
        #region Constructors and Initializers

        // C'tor
        public SecurityPromptsSettingsUserCtrl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets or sets the <see cref="SecurityPromptsConfigs"/>
        /// settings set in the UI.
        /// </summary>
        public SecurityPromptsConfigs Settings
        {
            get
            {
                // Each flag is true only when its box is checked; an unchecked or indeterminate
                // (null) box gives false. Boxes inside a collapsed details panel are still read,
                // so their values reach the result even while hidden.
                bool securityPromptDeleteEventAlways =
                    securityPromptDeleteEventAlwaysCheckBox.IsChecked == true;
                bool securityPromptDeleteEventWhenInSelection =
                    securityPromptDeleteEventWhenInSelectionCheckBox.IsChecked == true;
                bool securityPromptDeleteEventWhenTagged =
                    securityPromptDeleteEventWhenTaggedCheckBox.IsChecked == true;
                bool securityPromptDeleteEventWhenGuidAttached =
                    securityPromptDeleteEventWhenGuidAttachedCheckBox.IsChecked == true;
                bool securityPromptRemoveTagFromEvent =
                    securityPromptRemoveTagFromEventCheckBox.IsChecked == true;
                bool securityPromptRemoveGuidFromEvent =
                    securityPromptRemoveGuidFromEventCheckBox.IsChecked == true;
                bool securityPromptDeleteSelectionAlways =
                    securityPromptDeleteSelectionAlwaysCheckBox.IsChecked == true;
                bool securityPromptDeleteSelectionWhenNotEmpty =
                    securityPromptDeleteSelectionWhenNotEmptyCheckBox.IsChecked == true;
                bool securityPromptRemoveEventFromSelection =
                    securityPromptRemoveEventFromSelectionCheckBox.IsChecked == true;
                bool securityPromptDeleteChronologyAlways =
                    securityPromptDeleteChronologyAlwaysCheckBox.IsChecked == true;
                bool securityPromptDeleteChronologyWhenNotEmpty =
                    securityPromptDeleteChronologyWhenNotEmptyCheckBox.IsChecked == true;
                bool securityPromptRemoveColumnFromChronology =
                    securityPromptRemoveColumnFromChronologyCheckBox.IsChecked == true;
                // All twelve arguments are bool and positional, so their order must match the
                // constructor's parameters exactly, because a swap would still compile.
                return new SecurityPromptsConfigs(
                    securityPromptDeleteEventAlways,
                    securityPromptDeleteEventWhenInSelection,
                    securityPromptDeleteEventWhenTagged,
                    securityPromptDeleteEventWhenGuidAttached,
                    securityPromptRemoveTagFromEvent,
                    securityPromptRemoveGuidFromEvent,
                    securityPromptDeleteSelectionAlways,
                    securityPromptDeleteSelectionWhenNotEmpty,
                    securityPromptRemoveEventFromSelection,
                    securityPromptDeleteChronologyAlways,
                    securityPromptDeleteChronologyWhenNotEmpty,
                    securityPromptRemoveColumnFromChronology
                    );
            }
            set
            {
                // Writing IsChecked on an "Always" box raises its Checked or Unchecked event only
                // when the state actually changes. Assigning the value it already has raises
                // nothing, so panel visibility stays as it was. Boxes inside a collapsed panel are
                // set all the same.
                securityPromptDeleteEventAlwaysCheckBox.IsChecked =
                    value.SecurityPromptDeleteEventAlways;
                securityPromptDeleteEventWhenInSelectionCheckBox.IsChecked =
                    value.SecurityPromptDeleteEventWhenInSelection;
                securityPromptDeleteEventWhenTaggedCheckBox.IsChecked =
                    value.SecurityPromptDeleteEventWhenTagged;
                securityPromptDeleteEventWhenGuidAttachedCheckBox.IsChecked =
                    value.SecurityPromptDeleteEventWhenGuidAttached;
                securityPromptRemoveTagFromEventCheckBox.IsChecked =
                    value.SecurityPromptRemoveTagFromEvent;
                securityPromptRemoveGuidFromEventCheckBox.IsChecked =
                    value.SecurityPromptRemoveGuidFromEvent;
                securityPromptDeleteSelectionAlwaysCheckBox.IsChecked =
                    value.SecurityPromptDeleteSelectionAlways;
                securityPromptDeleteSelectionWhenNotEmptyCheckBox.IsChecked =
                    value.SecurityPromptDeleteSelectionWhenNotEmpty;
                securityPromptRemoveEventFromSelectionCheckBox.IsChecked =
                    value.SecurityPromptRemoveEventFromSelection;
                securityPromptDeleteChronologyAlwaysCheckBox.IsChecked =
                    value.SecurityPromptDeleteChronologyAlways;
                securityPromptDeleteChronologyWhenNotEmptyCheckBox.IsChecked =
                    value.SecurityPromptDeleteChronologyWhenNotEmpty;
                securityPromptRemoveColumnFromChronologyCheckBox.IsChecked =
                    value.SecurityPromptRemoveColumnFromChronology;
            }
        }

        #endregion

        #region Event Handlers

        // Executed when the panel is loaded.
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Checked events raised while the XAML is still loading are skipped by the
            // IsInitialized guard. This pass is therefore what first brings the three details
            // panels in line with the boxes' starting state.
            this.UpdateSecurityPromptDeleteEventDetailsPanel();
            this.UpdateSecurityPromptDeleteSelectionDetailsPanel();
            this.UpdateSecurityPromptDeleteChronologyDetailsPanel();
        }

        // Executed when the "prompt to delete an event" check box is checked.
        private void securityPromptDeleteEventAlwaysCheckBox_Checked(
            object sender, RoutedEventArgs e)
        {
            // Checking the event switch leads the shared update to collapse the event details
            // panel.
            UpdateSecurityPromptDeleteEventDetailsPanel();
        }

        // Executed when the "prompt to delete an event" check box is unchecked.
        private void securityPromptDeleteEventAlwaysCheckBox_Unchecked(
            object sender, RoutedEventArgs e)
        {
            // Unchecking shows the event details panel again, so its finer-grained prompts can be
            // edited.
            UpdateSecurityPromptDeleteEventDetailsPanel();
        }

        // Logic of "prompt to delete an event" settings
        private void UpdateSecurityPromptDeleteEventDetailsPanel()
        {
            // While InitializeComponent runs, a box checked in XAML can raise Checked before the
            // details panel field is assigned. IsInitialized is still false at that point, so
            // returning early avoids touching a null panel.
            if (!this.IsInitialized) { return; }
            // Checked gives Collapsed, while unchecked or null gives Visible.
            securityPromptDeleteEventDetailsPanel.Visibility = securityPromptDeleteEventAlwaysCheckBox.IsChecked == true ?
                Visibility.Collapsed : Visibility.Visible;
        }

        // Executed when the "prompt to delete a selection" check box is checked.
        private void securityPromptDeleteSelectionAlwaysCheckBox_Checked(
            object sender, RoutedEventArgs e)
        {
            // Checking the selection switch hides the selection details through the shared update.
            UpdateSecurityPromptDeleteSelectionDetailsPanel();
        }

        // Executed when the "prompt to delete a selection" check box is unchecked.
        private void securityPromptDeleteSelectionAlwaysCheckBox_Unchecked(
            object sender, RoutedEventArgs e)
        {
            // Unchecking brings the selection details back into view.
            UpdateSecurityPromptDeleteSelectionDetailsPanel();
        }

        // Logic of "prompt to delete a selection" settings
        private void UpdateSecurityPromptDeleteSelectionDetailsPanel()
        {
            // Same early return as the event panel, for events raised during XAML loading.
            if (!this.IsInitialized) { return; }
            // Mirrors the event logic: a checked switch collapses the selection details, and any
            // other state shows them.
            securityPromptDeleteSelectionDetailsPanel.Visibility = securityPromptDeleteSelectionAlwaysCheckBox.IsChecked == true ?
                Visibility.Collapsed : Visibility.Visible;
        }

        // Executed when the "prompt to delete a chronology" check box is checked.
        private void securityPromptDeleteChronologyAlwaysCheckBox_Checked(
            object sender, RoutedEventArgs e)
        {
            // Checking the chronology switch collapses its details panel.
            UpdateSecurityPromptDeleteChronologyDetailsPanel();
        }

        // Executed when the "prompt to delete a chronology" check box is unchecked.
        private void securityPromptDeleteChronologyAlwaysCheckBox_Unchecked(
            object sender, RoutedEventArgs e)
        {
            // Unchecking makes the chronology details visible again.
            UpdateSecurityPromptDeleteChronologyDetailsPanel();
        }

        // Logic of "prompt to delete a chronology" settings
        private void UpdateSecurityPromptDeleteChronologyDetailsPanel()
        {
            // Skipped until initialization finishes, like the other two update methods;
            // UserControl_Loaded repeats the call later.
            if (!this.IsInitialized) { return; }
            // Checked means Collapsed, while false or null means Visible.
            securityPromptDeleteChronologyDetailsPanel.Visibility = securityPromptDeleteChronologyAlwaysCheckBox.IsChecked == true ?
                Visibility.Collapsed : Visibility.Visible;
        }

        #endregion
    }
}
