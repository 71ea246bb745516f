/*
 * Dialog that closes with a true DialogResult on OK and opens purchase links taken from its
 * EditionComparisonChartDlgViewModel DataContext. Each buy button reads its own URL property and
 * passes it to OpenUrl.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace AlraVia.GuiTier.Promotion
{
    /// <summary>
    /// Interaction logic for EditionComparisonChartDlg.xaml
    /// </summary>
    public partial class EditionComparisonChartDlg : Window
    {

        #region Constructors //////////////////////////////////////////////////////////////////////////

        public EditionComparisonChartDlg()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers ////////////////////////////////////////////////////////////////////////

        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window when it was shown modally.
            DialogResult = true;
        }

        private void BuyIsidorBtn_Click(object sender, RoutedEventArgs e)
        {
            // The as-cast yields null for any other DataContext, so the view model must be
            // assigned before a buy button is clicked.
            OpenUrl((DataContext as EditionComparisonChartDlgViewModel).BuyIsidorUrl);
        }

        private void BuyDiderotBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenUrl((DataContext as EditionComparisonChartDlgViewModel).BuyDiderotUrl);
        }

        private void BuyUpgradeBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenUrl((DataContext as EditionComparisonChartDlgViewModel).BuyUpgradeUrl);
        }

        #endregion

        #region Implementation ////////////////////////////////////////////////////////////////////////

        /// <param name="url">Url associated to the button.</param>
        private void OpenUrl(string url)
        {
            // Only absolute, well-formed URIs are opened; an empty, relative or malformed value
            // makes the click do nothing.
            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                return;

            System.Diagnostics.Process.Start(url);
        }

        #endregion
    }
}
