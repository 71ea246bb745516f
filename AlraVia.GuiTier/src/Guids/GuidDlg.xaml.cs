/*
 * Modal dialog for typing or generating a GUID, backed by viewModel; OK closes it with a true
 * result, and Guid parses the text when read.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace AlraVia.GuiTier.Guids
{
    public partial class GuidDlg
    {
        public GuidDlg(bool showHelp)
        {
            InitializeComponent();

            viewModel.SetShowHelp(showHelp);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            guidTextBox.Focus();
        }

        public Guid Guid => viewModel.Guid;

        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void generateGuidBtn_Click(object sender, RoutedEventArgs e)
        {
            viewModel.GenerateGuid();
            // Focus moves to OK, so the generated value can be confirmed straight away.
            okBtn.Focus();
        }
    }
}
