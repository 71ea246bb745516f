/*
 * Code-behind for a WPF panel that lists events and turns its button clicks into calls on an
 * AllEventsPanelViewModel. For delete, copy and add-to-selection it passes the event ids of the
 * rows selected in the nested eventsDataGridPanel. Setting ViewModel also sets the DataContext and
 * gives the nested grid its own child view model, and the column-width properties read and write
 * the grid directly. Adding a new event depends on the caller-supplied PromptForNewEvent delegate.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using AlraVia.GuiTier.Common;
using AlraVia.GuiTier.Services;

namespace AlraVia.GuiTier.Events
{
    public partial class AllEventsPanel
    {
        private AllEventsPanelViewModel viewModel;

        public AllEventsPanel()
        {
            InitializeComponent();
            eventsDataGridPanel.MouseDoubleClickOnEvent += EventsDataGridPanel_MouseDoubleClickOnEvent;
        }

        [Browsable(false)]
        public AllEventsPanelViewModel ViewModel
        {
            get => viewModel;
            set
            {
                // Setting the same instance again returns early, so the DataContext and the grid's
                // view model are not reassigned.
                if (viewModel == value)
                    return;

                viewModel = value;
                DataContext = value;

                // A null view model also clears the grid's view model.
                eventsDataGridPanel.ViewModel = value?.EventsDataGridPanelViewModel;
            }
        }

        [Browsable(false)]
        public Func<EventData> PromptForNewEvent { get; set; }

        [Browsable(false)]
        public IMessageBoxService MessageBoxService { get; set; }

        [Browsable(false)]
        public double DateColumnWidth
        {
            get => eventsDataGridPanel.DateColumnWidth;
            set => eventsDataGridPanel.DateColumnWidth = value;
        }

        [Browsable(false)]
        public double EventLabelColumnWidth
        {
            get => eventsDataGridPanel.EventLabelColumnWidth;
            set => eventsDataGridPanel.EventLabelColumnWidth = value;
        }

        [Browsable(false)]
        public double EventLanguageColumnWidth
        {
            get => eventsDataGridPanel.EventLanguageColumnWidth;
            set => eventsDataGridPanel.EventLanguageColumnWidth = value;
        }

        private void addNewBtn_Click(object sender, RoutedEventArgs e)
        {
            var dto = PromptForNewEvent?.Invoke();

            // A null result, or an unset delegate, cancels the add without telling the user.
            if (dto == null)
                return;

            // If viewModel is null, the null-conditional skips the whole chain, including
            // ShowMessageOnFailure.
            viewModel?.TryAddNew(dto).ShowMessageOnFailure();
        }

        private void deleteBtn_Click(object sender, RoutedEventArgs e)
        {
            // The ids are a lazy LINQ query, so they are read from the grid's current selection
            // only when the view model enumerates them.
            viewModel?.Delete(eventsDataGridPanel.SelectedItems.Select(x => x.EventId));
        }

        private void editBtn_Click(object sender, RoutedEventArgs e)
        {
            viewModel?.EditEvent();
        }

        private void mergeDuplicatesBtn_Click(object sender, RoutedEventArgs e)
        {
            viewModel?.MergeDuplicates();
        }

        private void copyBtn_Click(object sender, RoutedEventArgs e)
        {
            viewModel?.Copy(eventsDataGridPanel.SelectedItems.Select(x => x.EventId));
        }

        private void addToSelectionBtn_Click(object sender, RoutedEventArgs e)
        {
            var msgDto = viewModel?.AddToSelection(eventsDataGridPanel.SelectedItems.Select(x => x.EventId));
            // A null message means there is nothing to report, and no message is shown if
            // MessageBoxService is unset.
            if (msgDto != null)
                MessageBoxService?.ShowMessage(msgDto);
        }

        private void EventsDataGridPanel_MouseDoubleClickOnEvent(object sender, MouseButtonOnEventEventArgs e)
        {
            // A double-click does the same as the Edit button; EditEvent takes no ids, so the view
            // model decides which event is edited.
            viewModel?.EditEvent();
        }
    }
}
