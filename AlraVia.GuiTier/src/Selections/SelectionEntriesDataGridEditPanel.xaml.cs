namespace AlraVia.GuiTier.Selections
{
    using SellaTo.Utils;
    using SellaTo.Info.Data;
    using SellaTo.Info.Views;
    using AlraVia.GuiTier.Services;
    using System.ComponentModel;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Linq;
    using AlraVia.GuiTier.Common;
    using AlraVia.GuiTier.Events;

    /// <summary>
    /// This panel contains the GUI for editing the entries in a selection 
    /// with the help of th data grid control.
    /// </summary>
    public partial class SelectionEntriesDataGridEditPanel : UserControl
    {
        /// <summary>
        /// The view model that is decorating the model.
        /// </summary>
        private SelectionEntriesDataGridEditPanelViewModel viewModel;

        /// <summary>
        /// Constructs this panel with essential styling and event trigger functionality.
        /// </summary>
        public SelectionEntriesDataGridEditPanel()
        {
            // The double-click handler is attached once here and never detached, so it lives as
            // long as this panel and its inner grid.
            InitializeComponent();
            eventsDataGridPanel.MouseDoubleClickOnEvent += EventsDataGridPanel_MouseDoubleClickOnEvent;
        }

        /// <summary>
        /// Gets or sets the main interface view model which this panel provides GUI logic for.
        /// </summary>
        [Browsable(false)]
        public SelectionEntriesDataGridEditPanelViewModel ViewModel
        {
            get => viewModel;
            set
            {
                // Assigning the same view model again returns early, so DataContext and the inner
                // grid are not reset and keep their current state.
                if (viewModel == value) return;
                viewModel = value;
                DataContext = value;                
                // A null view model clears the inner grid's view model as well, keeping both
                // panels in step.
                eventsDataGridPanel.ViewModel = value?.EventsDataGridPanelViewModel;
            }
        }

        /// <summary>
        /// Gets or sets the width of column A with headline "Date".
        /// </summary>
        [Browsable(false)]
        public double DateColumnWidth
        {
            get => eventsDataGridPanel.DateColumnWidth;
            set => eventsDataGridPanel.DateColumnWidth = value;
        }

        /// <summary>
        /// Gets or sets the width of column B with headline "Event Label".
        /// </summary>
        [Browsable(false)]
        public double EventLabelColumnWidth
        {
            get => eventsDataGridPanel.EventLabelColumnWidth;
            set => eventsDataGridPanel.EventLabelColumnWidth = value;
        }

        /// <summary>
        /// Gets or sets the width of column C with headline "Language".
        /// </summary>
        [Browsable(false)]
        public double EventLanguageColumnWidth
        {
            get => eventsDataGridPanel.EventLanguageColumnWidth;
            set => eventsDataGridPanel.EventLanguageColumnWidth = value;
        }

        /// <summary>
        /// This must be set before any attempt at adding new events to the selection, or a <see cref="NullReferenceException"/>
        /// is likely to occured.
        /// </summary>
        [Browsable(false)]
        public Func<EventData> PromptForNewEvent { get; set; }

        /// <summary>
        /// This must be set before any potential security dialog through 
        /// the use of <see cref="SelectionEntriesDataGridEditPanelViewModel.UseRemoveSecurityPrompt"/>,
        /// or a <see cref="NullReferenceException"/> is likely to occured.
        /// </summary>
        [Browsable(false)]
        public IMessageBoxService MessageBoxService { get; set; }

        private void addNewBtn_Click(object sender, RoutedEventArgs e)
        {
            // A missing prompt or a prompt that returns null, for example because the user
            // cancelled, ends the click without adding anything.
            var newEvent = PromptForNewEvent?.Invoke();
            if (newEvent == null) return;
            // Failures from the view model are shown to the user instead of being thrown.
            viewModel.TryAddNew(newEvent).ShowMessageOnFailure();
        }

        private void removeBtn_Click(object sender, RoutedEventArgs e)
        {
            // The IDs are not read here; Select only runs when Remove walks the sequence, so they
            // reflect the grid selection at that moment.
            var selectedIds = eventsDataGridPanel
                .SelectedItems.Select(x => x.EventId);
            if (viewModel.UseRemoveSecurityPrompt)
            {
                // Only an explicit Cancel stops the removal; any other result goes ahead, and so
                // does a null MessageBoxService, because the comparison with Cancel is then false.
                if(MessageBoxService?.ShowMessage(viewModel.NewRemoveSecurityPromptViewModel(
                    eventsDataGridPanel.SelectedItems.Count())
                    ) == MessageBoxResult.Cancel) return;
            }
            // This runs even when nothing is selected, so the view model receives an empty ID
            // sequence.
            viewModel.Remove(selectedIds);            
        }

        private void EventsDataGridPanel_MouseDoubleClickOnEvent(object sender, MouseButtonOnEventEventArgs e)
        {
            // Only the numeric ID is passed on, so listeners receive a LongEventArgs, not the
            // event itself.
            EditEventCommand?.Invoke(this, new LongEventArgs(e.EventId.ID));
        }

        /// <summary>
        /// Occures when the button for editing an event has been clicked.
        /// </summary>
        public event EventHandler<LongEventArgs> EditEventCommand;
    }
}
