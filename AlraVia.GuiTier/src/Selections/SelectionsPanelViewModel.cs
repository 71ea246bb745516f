using SellaTo.Controllers.Selections;
using SellaTo.Info.Compositions;
using SellaTo.Info.TypedKeys;
using SellaTo.Presenters.Selections;
using SellaTo.Utils;
using System;
using System.ComponentModel;

namespace AlraVia.GuiTier.Selections
{
    /// <summary>
    /// Combines the selections grid and the selection-entries grid. Whichever selection is current
    /// in the first grid decides what the second grid shows.
    /// </summary>
    public sealed class SelectionsPanelViewModel : BaseViewModel, IDisposable
    {
        #region Constructor

        public SelectionsPanelViewModel(
            ISelectionPanelController controller,
            ISelectionPresenter selectionPresenter,
            ISelectionEntryPresenter selectionEntryPresenter)
        {
            if (controller == null) throw new ArgumentNullException(nameof(controller));
            if (selectionEntryPresenter == null) throw new ArgumentNullException(nameof(selectionEntryPresenter));

            this.SelectionsDataGridEditPanelViewModel = new SelectionsDataGridEditPanelViewModel(controller, selectionPresenter);
            this.SelectionsDataGridEditPanelViewModel.CurrentSelectionRecordChanged += SelectionsDataGridEditPanelViewModel_CurrentSelectionRecordChanged;

            // The same controller object serves both child grids.
            this.SelectionEntriesDataGridEditPanelViewModel = new SelectionEntriesDataGridEditPanelViewModel(controller, selectionEntryPresenter);
            this.SelectionEntriesDataGridEditPanelViewModel.DisplayEventIdChanged += SelectionEntriesDataGridEditPanelViewModel_DisplayEventIdChanged;
        }
        #endregion

        #region IDisposable

        ~SelectionsPanelViewModel()
        {
            this.Dispose();
        }

        public void Dispose()
        {
            if (!this.IsDisposed)
            {
                this.SelectionsDataGridEditPanelViewModel?.Dispose();
                // Both children are disposed, and the entries child detaches itself from its
                // presenter.
                this.SelectionEntriesDataGridEditPanelViewModel?.Dispose();

                this.IsDisposed = true;
                GC.SuppressFinalize(this);
            }
        }

        public bool IsDisposed { get; private set; }

        #endregion IDisposable

        #region Properties

        public EventId? DisplayEventId => this.SelectionEntriesDataGridEditPanelViewModel?.DisplayEventId;

        private void SelectionEntriesDataGridEditPanelViewModel_DisplayEventIdChanged(object sender, EventArgs e)
        {
            this.DisplayEventIdChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Property change notification

        /// <summary>
        /// Emmitted when the value of the DisplayEventId property has changed.
        /// </summary>
        [Browsable(true)]
        [Category("Property Changed")]
        [Description("Occures when the value of the DisplayEventId property has changed.")]
        public event EventHandler? DisplayEventIdChanged;

        #endregion Property change notification

        #region Child view models

        public SelectionsDataGridEditPanelViewModel SelectionsDataGridEditPanelViewModel { get; }

        // Called when the selected (current) item in the SelectionsDataGrid has changed.
        // This function will in turn update the SelectionId in the subordinate view model.
        // That change in turn is picked up by a bounded data-grid (i.e. SelectionEntriesDataGrid)
        // that will then refresh its contents.
        //
        // The rationale beyond this behavior is that the data grid that represents the
        // selection entries, must somehow know what selection it shall query from the
        // data layer.

        public SelectionEntriesDataGridEditPanelViewModel SelectionEntriesDataGridEditPanelViewModel { get; }

        private void SelectionsDataGridEditPanelViewModel_CurrentSelectionRecordChanged(object sender, EventArgs e)
        {
            // A null key, meaning no current selection, clears the entries grid and disables
            // adding.
            this.SelectionEntriesDataGridEditPanelViewModel.SelectionId
                = this.SelectionsDataGridEditPanelViewModel.CurrentSelectionRecord?.Key;
        }
        #endregion

        #region View (mapped) header properties

        private string selectionsTableGroupBoxHeader = "Selections";
        public string SelectionsTableGroupBoxHeader
        {
            get
            {
                return this.selectionsTableGroupBoxHeader;
            }
            set
            {
                SetProperty(ref this.selectionsTableGroupBoxHeader, value);
            }
        }

        private string selectionEntriesTableGroupBoxHeader = "Events in selection";
        public string SelectionEntriesTableGroupBoxHeader
        {
            get
            {
                return this.selectionEntriesTableGroupBoxHeader;
            }
            set
            {
                SetProperty(ref this.selectionEntriesTableGroupBoxHeader, value);
            }
        }
        #endregion

        #region Logic-tier triggered routines

        /// <summary>
        /// Only the selections grid is refreshed here. The entries grid reloads through the
        /// SelectionId change path.
        /// </summary>
        public void Refresh()
        {
            this.SelectionsDataGridEditPanelViewModel.Refresh();
        }

        /// <summary>
        /// The order of steps matters. Switching the current selection first changes SelectionId,
        /// which reloads the entries grid, and only then can the event be located in it.
        /// </summary>
        public OperationResult JumpToEventInSelection(SelectionId selectionId, EventId eventId)
        {
            if (selectionId == null) throw new ArgumentNullException(nameof(selectionId));
            if (eventId == null) throw new ArgumentNullException(nameof(eventId));

            // Remember the selection IDs
            SelectionId? selectionIdOld = this.SelectionsDataGridEditPanelViewModel.CurrentSelectionRecord?.Key;
            // The previous event is captured before switching, because switching the selection
            // reloads the entries.
            EventId? eventIdOld = this.SelectionEntriesDataGridEditPanelViewModel.CurrentItem?.EventId;

            bool selectionFound = this.SelectionsDataGridEditPanelViewModel.SetCurrentItemToSelectionId(selectionId);
            // Both steps always run. A failure in either one triggers the rollback below.
            bool eventFound = this.SelectionEntriesDataGridEditPanelViewModel.TrySetCurrentItemToEventId(eventId);

            // Attempt to roll back the selection IDs
            if (!(selectionFound && eventFound))
            {
                // The old selection is restored first so that its entries are loaded again before
                // the old event is looked up. If none was current before, none is current again.
                if (selectionIdOld != null)
                    this.SelectionsDataGridEditPanelViewModel.SetCurrentItemToSelectionId(selectionIdOld);
                else
                    this.SelectionsDataGridEditPanelViewModel.CurrentSelectionRecord = null;
                // If no row was current before, no row is restored.
                if (eventIdOld != null)
                {
                    this.SelectionEntriesDataGridEditPanelViewModel.TrySetCurrentItemToEventId(eventIdOld);
                }

                // The same message is returned whether the selection or the event could not be
                // made current.
                return new OperationResult(false, "Event not found.");
            }

            return OperationResult.Success;
        }
        #endregion Logic-tier triggered routines
    }
}
