using System.Windows;

namespace AlraVia.GuiTier.UpdateChecks
{
    /// <summary>
    /// Asks the user before the program connects to the internet to check for updates.
    /// </summary>
    public partial class PromptForUpdateCheckDlg : Window
    {
        public PromptForUpdateCheckDlg()
        {
            InitializeComponent();
        }

        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
