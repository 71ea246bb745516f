using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using AlraVia.GuiTier.Common;

namespace AlraVia.GuiTier.Calendar
{
    /// <summary>
    /// The button that shows the calendar system of a date and lets the user switch or convert it.
    /// </summary>
    public partial class JulianGregorianConvertBtn : UserControl
    {
        private JulianGregorianConvertBtnViewModel viewModel;

        public JulianGregorianConvertBtn() => InitializeComponent();

        [Browsable(false)]
        public JulianGregorianConvertBtnViewModel ViewModel
        {
            get => viewModel;
            set
            {
                viewModel = value;
                DataContext = value;
            }
        }

        private void convertBtn_Click(object sender, RoutedEventArgs e)
        {
            viewModel?.ChangeCalendarSystem().ShowMessageOnFailure();
        }
    }
}
