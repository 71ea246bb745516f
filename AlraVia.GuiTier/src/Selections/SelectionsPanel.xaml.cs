namespace AlraVia.GuiTier.Selections
{
    using SellaTo.Engine;
    using SellaTo.Info.Data;    
    using SellaTo.Info.TypedKeys;
    using SellaTo.Utils;
    using AlraVia.GuiTier.Common;
    using AlraVia.GuiTier.Services;    
    using System.ComponentModel;// for design-time support
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// This panel contains the GUI for editing the entries in a selection.
    /// </summary>
    public partial class SelectionsPanel : UserControl
    {
        /// <summary>
        /// The view model that is decorating the model.
        /// </summary>
        private SelectionsPanelViewModel viewModel;

        /// <summary>
        /// A copy of the <see cref="MessageBoxService" />.
        /// </summary>
        private IMessageBoxService messageBoxService;

        /// <summary>
        /// Constructs this panel with essential styling and event trigger functionality.
        /// </summary>
        public SelectionsPanel()
        {
            InitializeComponent();
            // Edit requests from the entries panel are raised again with this panel as sender, so
            // listeners only need to subscribe here.
            selectionEntriesDataGridEditPanel.EditEventCommand += (s,e) => EditEventCommand?.Invoke(this, e);
        }

        /// <summary>
        /// Gets or sets the main interface view model which this panel provides GUI logic for.
        /// </summary>
        [Browsable(false)]
        public SelectionsPanelViewModel ViewModel
        { 
            get => viewModel;
            set 
            {
                // Assigning the same view model again returns early, so neither child panel gets
                // its view model reassigned.
                if (viewModel == value) return;                
                viewModel = value;
                DataContext = value;
                // Each child panel gets its own sub view model from this one; a null view model
                // clears both children.
                selectionsDataGridEditPanel.ViewModel = value?.SelectionsDataGridEditPanelViewModel;
                selectionEntriesDataGridEditPanel.ViewModel = value?.SelectionEntriesDataGridEditPanelViewModel;
            }
        }

        /// <summary>
        /// Gets or sets the object used for displaying interactive message boxes in the UI and for security-prompts.
        /// </summary>
        [Browsable(false)]
        public IMessageBoxService MessageBoxService
        {
            get => messageBoxService;
            set
            {
                // Unlike ViewModel, this setter has no equality check, so every assignment is
                // passed on to both child panels again.
                messageBoxService = value;
                // Both child panels share the same service, so one assignment here covers the
                // security prompts on either side.
                selectionsDataGridEditPanel.MessageBoxService = value;
                selectionEntriesDataGridEditPanel.MessageBoxService = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the panel with the list to the left.
        /// </summary>
        [Browsable(false)]
        public double SelectionsTablePanelDefWidth
        {
            // Only the number is returned; the star unit is dropped, and the value is a weight
            // relative to the other column, not pixels.
            get => selectionsTablePanelDef.Width.Value;
            // Star sizing makes the two columns share the width in proportion; for example, 1 and
            // 3 give the left list a quarter of the width.
            set => selectionsTablePanelDef.Width = new GridLength(value, GridUnitType.Star);
        }

        /// <summary>
        /// Gets or sets the width of the panel with the entries to the right.
        /// </summary>
        [Browsable(false)]
        public double SelectionEntriesTablePanelDefWidth
        {
            get => selectionEntriesTablePanelDef.Width.Value;
            // The same star rule as the left column applies; both default to "*" in the markup, so
            // they start out equal.
            set => selectionEntriesTablePanelDef.Width = new GridLength(value, GridUnitType.Star);
        }

        /// <summary>
        /// Gets or sets the width of column A with headline "Date".
        /// </summary>
        [Browsable(false)]
        public double SelectionEntriesDateColumnWidth
        {
            get => selectionEntriesDataGridEditPanel.DateColumnWidth;
            set => selectionEntriesDataGridEditPanel.DateColumnWidth = value;
        }

        /// <summary>
        /// Gets or sets the width of column B with headline "Event Label".
        /// </summary>
        [Browsable(false)]
        public double SelectionEntriesEventLabelColumnWidth
        {
            get => selectionEntriesDataGridEditPanel.EventLabelColumnWidth;
            set => selectionEntriesDataGridEditPanel.EventLabelColumnWidth = value;
        }

        /// <summary>
        /// Gets or sets the width of column C with headline "Language".
        /// </summary>
        [Browsable(false)]
        public double SelectionEntriesEventLanguageColumnWidth
        {
            get => selectionEntriesDataGridEditPanel.EventLanguageColumnWidth;
            set => selectionEntriesDataGridEditPanel.EventLanguageColumnWidth = value;
        }

        /// <summary>
        /// This must be set before any attempt at adding new selections, or a <see cref="NullReferenceException"/>
        /// is likely to occured.
        /// </summary>
        [Browsable(false)]
        public Func<SelectionCoreData> PromptForNewSelection
        {
            // This value lives only in the left child panel; the property here just forwards to
            // it.
            get => selectionsDataGridEditPanel.PromptForNewSelection;
            set => selectionsDataGridEditPanel.PromptForNewSelection = value;
        }

        /// <summary>
        /// This must be set before any attempt at adding new selections, or a <see cref="NullReferenceException"/>
        /// is likely to occured.
        /// </summary>
        [Browsable(false)]
        public Func<(SelectionCoreData, SelectionWizardParams)> PromptForNewSelectionWizard
        {
            get => selectionsDataGridEditPanel.PromptForNewSelectionWizard;
            set => selectionsDataGridEditPanel.PromptForNewSelectionWizard = value;
        }

        /// <summary>
        /// This must be set before any attempt at updating existing selections, or a <see cref="NullReferenceException"/>
        /// is likely to occured.
        /// </summary>
        [Browsable(false)]
        public Func<string, SelectionCoreData> PromptForUpdatedSelection
        {
            // The string argument is handed to the prompt by the child panel; this property only
            // forwards the delegate.
            get => selectionsDataGridEditPanel.PromptForUpdatedSelection;
            set => selectionsDataGridEditPanel.PromptForUpdatedSelection = value;
        }

        /// <summary>
        /// This must be set before any attempt at adding new events to the selection, or a <see cref="NullReferenceException"/>
        /// is likely to occured.
        /// </summary>
        [Browsable(false)]
        public Func<EventData> PromptForNewEvent
        {
            // This value lives only in the entries panel, which skips adding when the delegate is
            // null or returns null.
            get => selectionEntriesDataGridEditPanel.PromptForNewEvent;
            set => selectionEntriesDataGridEditPanel.PromptForNewEvent = value;
        }

        /// <summary>
        /// Selects the selection in the list to the left, the event in the list to the right.
        /// </summary>
        /// <param name="selectionId">The selection to preselect in the list to the left.</param>
        /// <param name="eventId">The event to be marked as selected if it exists in the new selection.</param>
        /// <returns>True on succes, but false if the <see cref="viewModel"/> returned an error result.</returns>
        public bool JumpToEventInSelection(SelectionId selectionId, EventId eventId)
        {
            // This calls the view model directly, so ViewModel must be set before this is called.
            var result = viewModel.JumpToEventInSelection(selectionId, eventId);
            // A failure is shown to the user, and is also reported to the caller through the
            // return value.
            result.ShowMessageOnFailure();
            return result.Succeeded;
        }

        /// <summary>
        /// Occures when the button for editing an event has been clicked.
        /// </summary>
        [Category("Action")]
        [Description("Occures when the button for editing an event has been clicked.")]
        public event EventHandler<LongEventArgs> EditEventCommand;
    }
}
