/*
 * Records the user's choice of target calendar partition and of switching or converting. Each of
 * the six buttons calls Choose with one partition and one mode, which stores a
 * CalendarTransposition on the view model and closes the dialog as accepted. The caller assigns
 * ViewModel before showing the dialog and reads Transposition afterwards.
 */
using SellaTo.Utils.Datetime.Calendar;
using System.ComponentModel;
using System.Windows;

namespace AlraVia.GuiTier.Calendar
{
    /// <summary>
    /// Asks whether a date that is small enough to convert is switched or converted, and to which
    /// calendar partition.
    /// </summary>
    public partial class JulianGregorianSwitchConvertDlg : Window
    {
        private JulianGregorianSwitchConvertDlgViewModel viewModel;

        public JulianGregorianSwitchConvertDlg() => InitializeComponent();

        [Browsable(false)]
        public JulianGregorianSwitchConvertDlgViewModel ViewModel
        {
            get => this.viewModel;
            set
            {
                // Setting DataContext as well lets the XAML bindings read the assigned view model.
                this.viewModel = value;
                this.DataContext = value;
            }
        }

        private void Choose(CalendarPartition targetPartition, CalendarTranspositionMode mode)
        {
            // With no view model the dialog still closes as accepted, but no transposition is
            // recorded.
            if (viewModel != null)
            {
                viewModel.Transposition = new CalendarTransposition(targetPartition, mode);
            }
            // Setting DialogResult closes a window opened with ShowDialog, which then returns
            // true.
            this.DialogResult = true;
        }

        private void switchToJulianBtn_Click(object sender, RoutedEventArgs e) => Choose(CalendarPartition.Julian, CalendarTranspositionMode.Switch);

        private void switchToJulianGregorianBtn_Click(object sender, RoutedEventArgs e) => Choose(CalendarPartition.JulianGregorian, CalendarTranspositionMode.Switch);

        private void switchToGregorianBtn_Click(object sender, RoutedEventArgs e) => Choose(CalendarPartition.Gregorian, CalendarTranspositionMode.Switch);

        private void convertToJulianBtn_Click(object sender, RoutedEventArgs e) => Choose(CalendarPartition.Julian, CalendarTranspositionMode.Convert);

        private void convertToJulianGregorianBtn_Click(object sender, RoutedEventArgs e) => Choose(CalendarPartition.JulianGregorian, CalendarTranspositionMode.Convert);

        private void convertToGregorianBtn_Click(object sender, RoutedEventArgs e) => Choose(CalendarPartition.Gregorian, CalendarTranspositionMode.Convert);
    }
}
