/*
 * Code-behind for a GUID list panel whose buttons and copy command call a
 * GuidDataGridEditPanelViewModel. Adding opens a modal GuidDlg, and a GUID that fails to parse is
 * reported as a failed OperationResult carrying the view model's InvalidGuidStr. Deleting can
 * first show a confirmation prompt. The handlers use viewModel without a null check, so it must be
 * set before the panel is used.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SellaTo.Info.Data;
using SellaTo.Utils;
using AlraVia.GuiTier.Common;
using AlraVia.GuiTier.Services;

namespace AlraVia.GuiTier.Guids
{
    public partial class GuidDataGridEditPanel
    {
        private GuidDataGridEditPanelViewModel viewModel;

        public GuidDataGridEditPanel()
        {
            InitializeComponent();
            listView.SelectionChanged += CtrlBehaviors.PreventDeselect;

            // Binding ApplicationCommands.Copy sends the standard copy gesture to the view model's
            // clipboard copy.
            var binding = new CommandBinding(ApplicationCommands.Copy);
            binding.Executed += CopyCommandHandler;
            CommandBindings.Add(binding);
        }

        [Browsable(false)]
        public GuidDataGridEditPanelViewModel ViewModel
        {
            get { return viewModel;}
            set
            {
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
            GuidDlg dlg = new GuidDlg(viewModel.AddDlgShowHelp);
            // The dialog is owned by the window that hosts this panel.
            dlg.Owner = Window.GetWindow(this);
            // ShowDialog returns a nullable bool, so both false and null count as cancelled.
            if (dlg.ShowDialog() != true)
                return;

            Guid newGuid;
            try
            {
                // Reading Guid parses the dialog's text here, so bad input surfaces as one of the
                // two exceptions caught below.
                newGuid = dlg.Guid;
            }
            catch (FormatException)
            {
                new OperationResult(false, viewModel.InvalidGuidStr).ShowMessageOnFailure();
                return;
            }
            catch (OverflowException)
            {
                new OperationResult(false, viewModel.InvalidGuidStr).ShowMessageOnFailure();
                return;
            }

            viewModel.TryAddNew(newGuid).ShowMessageOnFailure();
        }

        private void deleteBtn_Click(object sender, RoutedEventArgs e)
        {
            if (viewModel.UseDeleteSecurityPrompt)
            {
                // Only a Cancel result stops the delete; if MessageBoxService is null the
                // comparison is false and the delete goes ahead without a prompt.
                var cancelled = (MessageBoxService?.ShowMessage(viewModel.NewDeleteSecurityPromptViewModel()) == MessageBoxResult.Cancel);

                if (cancelled)
                    return;
            }

            viewModel.Delete();
        }

        private void CopyCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            viewModel.CopyToClipboard();
            // Marking the command handled stops it from routing further.
            e.Handled = true;
        }

        private void listView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listView.SelectedItem != null)
            {
                // Keeps the selected row visible, including when the selection changes from code
                // and not from a click.
                listView.ScrollIntoView(listView.SelectedItem);
            }
        }
    }
}
