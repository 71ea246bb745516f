/*
 * A modal WPF dialog that offers three calendar partitions to switch to. Each button stores a
 * Switch-mode CalendarTransposition for its partition in the attached view model, then closes the
 * dialog with a true result. ViewModel must be assigned before showing the dialog, or the choice
 * is lost and only the result reaches the caller.
 */
using SellaTo.Utils.Datetime.Calendar;
using System.ComponentModel;
using System.Windows;

namespace AlraVia.GuiTier.Calendar
{
    public partial class JulianGregorianSwitchDlg : Window
    {
        private JulianGregorianSwitchDlgViewModel viewModel;
        
        public JulianGregorianSwitchDlg() => InitializeComponent();

        [Browsable(false)]
        public JulianGregorianSwitchDlgViewModel ViewModel
        {
            get => this.viewModel;
            set
            {
                // Reference comparison, so re-assigning the same instance leaves DataContext
                // untouched.
                if ((object)this.viewModel != (object)value)
                {
                    this.viewModel = value;
                    this.DataContext = (object)value ?? new System.Windows.Data.Binding() { RelativeSource = System.Windows.Data.RelativeSource.Self };
                }
            }
        }

        private void switchToJulianBtn_Click(object sender, RoutedEventArgs e)
        {
            if (viewModel != null)
            {
                viewModel.Transposition = new CalendarTransposition(CalendarPartition.Julian, CalendarTranspositionMode.Switch);
            }
            // Closes the window and makes ShowDialog return true, even when no view model was
            // attached; this only works for a dialog opened with ShowDialog.
            this.DialogResult = true;
        }

        private void switchToJulianGregorianBtn_Click(object sender, RoutedEventArgs e)
        {
            if (viewModel != null)
            {
                viewModel.Transposition = new CalendarTransposition(CalendarPartition.JulianGregorian, CalendarTranspositionMode.Switch);
            }
            this.DialogResult = true;
        }

        private void switchToGregorianBtn_Click(object sender, RoutedEventArgs e)
        {
            if (viewModel != null)
            {
                viewModel.Transposition = new CalendarTransposition(CalendarPartition.Gregorian, CalendarTranspositionMode.Switch);
            }
            this.DialogResult = true;
        }
    }
}
