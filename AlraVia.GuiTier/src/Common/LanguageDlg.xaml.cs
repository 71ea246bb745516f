/*
 * Language picker dialog: the selection is read and written through the embedded panel, and the OK
 * button ends a ShowDialog call with true.
 */
using SellaTo.Utils;

using System.Windows;
using System.Windows.Controls;

namespace AlraVia.GuiTier.Common
{
    /// <summary>
    /// Interaction logic for LanguageDlg.xaml
    /// </summary>
    public partial class LanguageDlg : Window
    {
        public LanguageDlg()
        {
            InitializeComponent();
        }

        public string OkBtnText { get => okBtnText.Text; set => okBtnText.Text = value; }
        /// <summary>
        /// Forwards to the panel, so a value set before showing becomes the initial selection.
        /// </summary>
        public Language SelectedLanguage { get => languageSelectionPanel.SelectedLanguage; set => languageSelectionPanel.SelectedLanguage = value; }

        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            // Closes the window; closing any other way makes ShowDialog return false.
            DialogResult = true;
        }
    }
}
