/*
 * Code-behind of the tag list panel. The view model set through ViewModel becomes the data
 * context. Add opens TagAddDlg and passes its text to TryAddNew, Delete may ask for confirmation
 * through MessageBoxService first, and the Copy command goes to CopyToClipboard. Every handler
 * calls the view model, so it must be set before the panel is used.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlraVia.GuiTier.Common;
using AlraVia.GuiTier.Services;

namespace AlraVia.GuiTier.Tags
{
    /// <summary>
    /// Lists the tags of the shown event and adds, deletes and copies them.
    /// </summary>
    public partial class TagDataGridEditPanel
    {
        private TagDataGridEditPanelViewModel viewModel;

        public TagDataGridEditPanel()
        {
            InitializeComponent();
            listView.SelectionChanged += CtrlBehaviors.PreventDeselect;

            // Ctrl+C inside this panel copies the current tag.
            var binding = new CommandBinding(ApplicationCommands.Copy);
            binding.Executed += CopyCommandHandler;
            CommandBindings.Add(binding);
        }

        [Browsable(false)]
        public TagDataGridEditPanelViewModel ViewModel
        {
            get { return viewModel; }
            set
            {
                // Assigning the same instance again returns early and leaves DataContext
                // untouched.
                if (viewModel == value)
                    return;

                viewModel = value;
                DataContext = value;
            }
        }

        [Browsable(false)]
        public IMessageBoxService MessageBoxService { get; set; }

        private void addNewBtn_Click(object sender, RoutedEventArgs e)
        {
            TagAddDlg dlg = new TagAddDlg(viewModel.NewTagAddDlgViewModel());
            // Owner ties the dialog to the window that hosts this panel; GetWindow gives null when
            // the panel is not inside a window.
            dlg.Owner = Window.GetWindow(this);
            // Any result other than true, as when the dialog is closed without OK, ends here
            // without adding anything.
            if (dlg.ShowDialog() != true)
                return;

            viewModel.TryAddNew(dlg.TagLabel).ShowMessageOnFailure();
        }

        private void deleteBtn_Click(object sender, RoutedEventArgs e)
        {
            if (viewModel.UseDeleteSecurityPrompt)
            {
                // With no MessageBoxService the comparison is false, so the tag is deleted without
                // asking; any result other than Cancel also goes ahead.
                var cancelled = (MessageBoxService?.ShowMessage(viewModel.NewDeleteSecurityPromptViewModel()) == MessageBoxResult.Cancel);

                if (cancelled)
                    return;
            }

            viewModel.Delete();
        }

        private void CopyCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            viewModel.CopyToClipboard();
            // Marking the command handled stops it from routing on to outer copy handlers.
            e.Handled = true;
        }

        private void listView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listView.SelectedItem != null)
            {
                listView.ScrollIntoView(listView.SelectedItem);
            }
        }
    }
}
