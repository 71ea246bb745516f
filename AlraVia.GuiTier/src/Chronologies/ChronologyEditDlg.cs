/*
 * Modal WPF dialog for entering a chronology's language, label and headline. The constructor fills
 * the controls from trimmed inputs, focuses the label box and sets the OK button state. OK stays
 * enabled only while the label has non-whitespace text. After OK closes the dialog with a true
 * result, the caller reads ChronologyData.
 */
using SellaTo.Info.Data;
using SellaTo.Utils;
using System;
using System.Windows;
using System.Windows.Markup;

namespace AlraVia.GuiTier.Chronologies
{
    /// <summary>
    /// Interaction logic for ChronologyEditDlg.xaml
    /// </summary>
    public partial class ChronologyEditDlg : Window, IComponentConnector
    {
        public ChronologyEditDlg(Language selectedLanguage, string label, string headline)
        {
            this.InitializeComponent();
            this.languageSelectionPanel.SelectedLanguage = selectedLanguage;
            // Trim is called directly on both arguments, so passing a null label or headline
            // throws before the dialog is shown.
            this.labelTextBox.Text = label.Trim();
            this.headlineTextBox.Text = headline.Trim();

            this.labelTextBox.Focus();

            // Sets the starting button state so that a blank initial label leaves OK disabled.
            UpdateOkBtn();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Fixes the minimum size to the laid-out size and caps the height at it, so the user
            // can only make the window wider.
            this.MinWidth = this.ActualWidth;
            this.MinHeight = this.ActualHeight;
            this.MaxHeight = this.ActualHeight;
        }

        public string OkBtnText
        {
            get
            {
                return this.okBtnText.Text;
            }

            set
            {
                this.okBtnText.Text = value;
            }
        }

        public ChronologyData ChronologyData
        {
            get
            {
                // A new object is built on each read from the current control values, trimmed
                // again because typed text may carry spaces.
                return new ChronologyData(this.languageSelectionPanel.SelectedLanguage,
                    this.labelTextBox.Text.Trim(), this.headlineTextBox.Text.Trim());
            }
        }

        private void labelTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UpdateOkBtn();
        }

        private void UpdateOkBtn()
        {
            this.okBtn.IsEnabled = !String.IsNullOrWhiteSpace(this.labelTextBox.Text);
        }

        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window opened with ShowDialog closes it and makes
            // ShowDialog return true.
            this.DialogResult = true;
        }
    }
}
