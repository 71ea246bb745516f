/*
 * Hosts an inner events grid panel and connects it to a view model. Setting ViewModel makes it the
 * DataContext and passes its grid sub-view-model down to the grid. The column width properties
 * read and write the grid's own widths. The add button sends the selected rows' event ids to the
 * view model. Double-clicking a row raises EditEventCommand with that event's numeric id.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SellaTo.Info.Views;
using SellaTo.Utils;
using AlraVia.GuiTier.Services;
using SellaTo.Info.TypedKeys;

namespace AlraVia.GuiTier.Events
{
    public partial class FilteredEventsPanel : UserControl
    {
        private FilteredEventsPanelViewModel viewModel;

        public FilteredEventsPanel()
            : base()
        {
            InitializeComponent();

            // Subscribing after InitializeComponent is required, since eventsDataGridPanel is
            // created there.
            eventsDataGridPanel.MouseDoubleClickOnEvent += this.EventsDataGridPanel_MouseDoubleClickOnEvent;
        }


        [System.ComponentModel.Browsable(false)]
        public FilteredEventsPanelViewModel ViewModel
        {
            get => viewModel;
            set
            {
                // Assigning the same instance again returns early and does not reset DataContext
                // or the grid.
                if (viewModel == value)
                {
                    return;
                }

                viewModel = value;
                DataContext = value;
                // A null view model also clears the grid's view model.
                eventsDataGridPanel.ViewModel = value?.EventsDataGridPanelViewModel;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public double DateColumnWidth
        {
            get => eventsDataGridPanel.DateColumnWidth;
            set { eventsDataGridPanel.DateColumnWidth = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public double EventLabelColumnWidth
        {
            get => eventsDataGridPanel.EventLabelColumnWidth;
            set { eventsDataGridPanel.EventLabelColumnWidth = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public double EventLanguageColumnWidth
        {
            get => eventsDataGridPanel.EventLanguageColumnWidth;
            set { eventsDataGridPanel.EventLanguageColumnWidth = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public IMessageBoxService MessageBoxService { get; set; }

        # region Event Handlers
        private void addToSelectionBtn_Click(object sender, RoutedEventArgs e)
        {
            // ViewModel must be set before this button is clicked, because viewModel is
            // dereferenced without a check.
            var result = this.viewModel.AddToSelection(this.eventsDataGridPanel.SelectedItems.Select(x => x.EventId));

            // A non-null result is a message for the user; null means there is nothing to report.
            if (result != null)
            {
                // If no MessageBoxService is assigned, the message is dropped silently.
                MessageBoxService?.ShowMessage(result);
            }
        }
        #endregion

        #region Custom Events
        public event EventHandler<LongEventArgs> EditEventCommand;

        private void EventsDataGridPanel_MouseDoubleClickOnEvent(object sender, MouseButtonOnEventEventArgs e)
        {
            // Passes only the numeric ID on, so subscribers get a long and not the typed key.
            EditEventCommand?.Invoke(this, new LongEventArgs(e.EventId.ID));
        }
        #endregion


    }
}
