/*
 * Modal dialog that collects one tag: the given view model becomes its data context, the combo box
 * takes focus on load, and OK closes the dialog with a true result before the caller reads
 * TagLabel.
 */
using System.Windows;

namespace AlraVia.GuiTier.Tags
{
    public partial class TagAddDlg
    {
        private readonly TagAddDlgViewModel viewModel;

        public TagAddDlg(TagAddDlgViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;
            DataContext = viewModel;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            tagComboBox.Focus();
        }

        /// <summary>
        /// The tag the user typed or picked.
        /// </summary>
        public string TagLabel => viewModel.TagInputText;

        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
