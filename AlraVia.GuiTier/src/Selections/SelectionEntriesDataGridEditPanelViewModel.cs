/*
 * Backs the table of events that belong to one selection, wrapping an inner
 * EventsDataGridPanelViewModel that receives this object twice in its constructor, since the class
 * is both the table's controller (row source, period formatting, selection feedback) and its
 * presenter (row change events). Setting SelectionId updates CanAddNew and refreshes the inner
 * grid, and the rows come from FetchEvents, which asks the controller for that selection's
 * entries. Change notifications arriving through ISelectionEntryObserver are turned into row-level
 * EventInserted, EventRemoved and EventUpdated events. Adding and removing go straight to the
 * controller, and both require a SelectionId to be set first.
 */
using SellaTo.Controllers.Events;
using SellaTo.Controllers.Selections;
using SellaTo.DataTier;
using SellaTo.Engine;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.Info.Views;
using SellaTo.LogicTier;
using SellaTo.Presenters.Events;
using SellaTo.Presenters.Selections;
using SellaTo.Settings;
using SellaTo.Utils;
using AlraVia.GuiTier.Common;
using AlraVia.GuiTier.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace AlraVia.GuiTier.Selections
{
    public sealed class SelectionEntriesDataGridEditPanelViewModel : BaseViewModel, IEventTableViewController, IPeriodFormatter, IEventTableViewPresenter, ISelectionEntryObserver, IDisposable
    {
        /// <summary>
        /// Used for reads, inserts and deletes; GetEventPeriodStr also casts it to
        /// IPeriodFormatter, so the object passed in must implement that interface as well or
        /// period formatting throws InvalidCastException.
        /// </summary>
        private readonly ISelectionEntryController controller;

        /// <summary>
        /// Null means no selection is shown: FetchEvents then yields no rows, CanAddNew is false,
        /// and TryAddNew and Remove throw InvalidOperationException.
        /// </summary>
        private SelectionId selectionId;

        private bool canAddNew;

        private bool canRemove;

        private string addNewBtnToolTip = "Add new";

        private string removeBtnToolTip = "Remove";

        /// <summary>
        /// Each of the three presenter events has its own lock, so subscribing to one never waits
        /// on another.
        /// </summary>
        private readonly object eventInsertedLock = new object();
        private readonly object eventRemovedLock = new object();
        private readonly object eventUpdatedLock = new object();

        public SelectionEntriesDataGridEditPanelViewModel(ISelectionEntryController controller, ISelectionEntryPresenter presenter)
        {
            if (controller == null) throw new ArgumentNullException(nameof(controller));
            if (presenter == null) throw new ArgumentNullException(nameof(presenter));

            // Attaches this object to the presenter through the observer interface; Dispose
            // reverses it by associating null.
            this.controller = controller;
            ((ISelectionEntryObserver)this).Associate(presenter);

            // The third constructor argument is passed as null.
            this.EventsDataGridPanelViewModel = new EventsDataGridPanelViewModel(
                this,
                this,
                null);

            // Forwarded so that the owning panel view model can re-raise DisplayEventIdChanged in
            // turn.
            this.EventsDataGridPanelViewModel.DisplayEventIdChanged += EventsDataGridPanelViewModel_DisplayEventIdChanged;
        }

        #region IDisposable

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~SelectionEntriesDataGridEditPanelViewModel()
        {
            this.Dispose();
        }

        public void Dispose()
        {
            // The flag turns every call after the first into a no-op.
            if (!this.IsDisposed)
            {
                this.EventsDataGridPanelViewModel?.Dispose();

                ((ISelectionEntryObserver)this).Associate(null);

                this.IsDisposed = true;
                GC.SuppressFinalize(this);
            }
        }

        public bool IsDisposed { get; private set; }

        #endregion IDisposable

        #region Dependent "sub" view model

        public EventsDataGridPanelViewModel EventsDataGridPanelViewModel { get; }
        #endregion

        #region Read-write properties mapping for underlying table format

        /// <summary>
        /// These header properties have no storage of their own; they read and write the inner
        /// grid's headers, so this object raises no change notification for them.
        /// </summary>
        public string DisplayedDateColumnHeader
        {
            get { return this.EventsDataGridPanelViewModel.DisplayedDateColumnHeader; }
            set { this.EventsDataGridPanelViewModel.DisplayedDateColumnHeader = value; }
        }

        public string EventLabelColumnHeader
        {
            get { return this.EventsDataGridPanelViewModel.EventLabelColumnHeader; }
            set { this.EventsDataGridPanelViewModel.EventLabelColumnHeader = value; }
        }

        public string EventLanguageColumnHeader
        {
            get { return this.EventsDataGridPanelViewModel.EventLanguageColumnHeader; }
            set { this.EventsDataGridPanelViewModel.EventLanguageColumnHeader = value; }
        }

        #endregion

        #region properties

        public SelectionId SelectionId
        {
            get => this.selectionId;
            // OnSelectionIdChanged is passed as SetProperty's onChanged callback and receives the
            // new value.
            set => SetProperty(ref this.selectionId, value, onChanged: OnSelectionIdChanged);
        }

        /// <summary>
        /// CanAddNew is updated before the refresh, and the refresh makes the inner grid reload its
        /// rows for the new selection.
        /// </summary>
        void OnSelectionIdChanged(SelectionId newValue)
        {
            this.UpdateCanAddNew();
            this.RefreshItems();
        }

        void RefreshItems()
        {
            this.EventsDataGridPanelViewModel.Refresh();
        }

        /// <summary>
        /// Gets the selected <see cref="EventTableView"/> record that represents the underlying
        /// data of the current row in the data grid.
        /// </summary>
        public EventTableView? CurrentItem => this.EventsDataGridPanelViewModel.CurrentItem;

        /// <summary>
        /// Attempt to set the current item to a specific <see cref="EventId"/>.
        /// </summary>
        /// <param name="eventId">The ID of the event to set as the current item.</param>
        /// <returns>True if the current item was changed, false otherwise.</returns>
        public bool TrySetCurrentItemToEventId(EventId eventId)
        {
            // A null ID throws instead of returning false; false is kept for an ID that is not
            // found in the grid.
            if (eventId == null) throw new ArgumentNullException(nameof(eventId));
            return this.EventsDataGridPanelViewModel.TryMoveCurrentToEventId(eventId);
        }

        public EventId? DisplayEventId => this.EventsDataGridPanelViewModel.DisplayEventId;

        public string AddNewBtnToolTip
        {
            get { return this.addNewBtnToolTip; }
            set { SetProperty(ref this.addNewBtnToolTip, value); }
        }

        private void UpdateCanAddNew()
        {
            // For example, a selection ID of null disables adding, and any non-null ID enables it.
            this.CanAddNew = this.selectionId != null;
        }

        public bool CanAddNew
        {
            get { return this.canAddNew; }
            set { SetProperty(ref this.canAddNew, value); }
        }

        /// <summary>
        /// Try to add a new event to the knowledgebase and to the current selection.
        /// </summary>
        /// <param name="eventData">The event data to insert.</param>
        /// <returns>The result indicating success of failure.</returns>
        public OperationResult TryAddNew(EventData eventData)
        {
            if (eventData == null) throw new ArgumentNullException(nameof(eventData));

            // Refuses to insert an event when there is no selection to attach it to.
            if(this.selectionId == null)
            {
                // Safety first!
                throw new InvalidOperationException("No selection ID associated.");
            }

            try
            {
                // Two steps: the event is created first, and its new ID is then added to the
                // current selection. A null ID skips the second step and returns a failure result.
                EventId? id = this.controller.InsertEvent(eventData);
                if(id == null) return new OperationResult(false, "Unable to add the event.");

                this.controller.AddToSelection(this.selectionId, new [] { id });
            }
            catch (SolteniaKbException exc)
            {
                // Only SolteniaKbException is turned into a failure result, with its message
                // placed after two line breaks; any other exception reaches the caller.
                return new OperationResult(
                false,
                "The following error occurred when trying to access the Soltenia knowledgebase: "
                + Environment.NewLine + Environment.NewLine + exc.Message);
            }

            return OperationResult.Success;
        }

        public string RemoveBtnToolTip
        {
            get { return this.removeBtnToolTip; }
            set { SetProperty(ref this.removeBtnToolTip, value); }
        }

        public bool CanRemove
        {
            get { return this.canRemove; }
            set { SetProperty(ref this.canRemove, value); }
        }

        /// <summary>
        /// Tell the controller to remove entries by their event IDs.
        /// </summary>
        public void Remove(IEnumerable<EventId> eventIds)
        {
            // Both checks run before the controller is called, so invalid input never reaches the
            // data layer.
            if (eventIds == null) throw new ArgumentNullException(nameof(eventIds));

            if (this.selectionId == null)
            {
                throw new InvalidOperationException("No selection ID specified.");
            }

            // Only the entries are removed from the selection here; whether the events themselves
            // are deleted is up to the controller.
            this.controller.DeleteSelectionEntries(this.selectionId, eventIds);
        }
        #endregion

        #region Security prompt

        /// <summary>
        /// Gets a value indicating whether we need to display security panel before
        /// removing an entry from the selection.
        /// </summary>
        public bool UseRemoveSecurityPrompt => UserData.SecurityPromptRemoveEventFromSelection;

        /// <summary>
        /// Factory method to create a view model for a security panel that asks before removing entries.
        /// </summary>
        /// <param name="n">The number of entries to be removed.</param>
        /// <returns>The view model representing the security prompt.</returns>
        public MessageBoxSimpleViewModel NewRemoveSecurityPromptViewModel(int n)
        {
            // The wording depends on n: 1 gives the singular sentence, and 3 gives "remove the 3
            // selected entries". Every other value, including 0, takes the plural form.
            string prompt;
            if (n == 1) prompt = "Do you really want to remove the selected entry from the selection?";
            else prompt = $"Do you really want to remove the {n} selected entries from the selection?";

            return new MessageBoxSimpleViewModel(prompt, "Security prompt", MessageBoxButton.OKCancel, MessageBoxImage.None);
        }
        #endregion

        /// <summary>
        /// Re-raises the inner grid's event with this object as the sender and empty arguments.
        /// </summary>
        private void EventsDataGridPanelViewModel_DisplayEventIdChanged(object sender, EventArgs e)
        {
            this.DisplayEventIdChanged?.Invoke(this, EventArgs.Empty);
        }

        #region Property change notification

        /// <summary>
        /// Emmitted when the value of the DisplayEventId property has changed.
        /// </summary>
        [Browsable(true)]
        [Category("Property Changed")]
        [Description("Occures when the value of the DisplayEventId property has changed.")]
        public event EventHandler? DisplayEventIdChanged;
        #endregion

        #region ISelectionEntryObserver  (DataTier.* events mapped to Presenters.* events)

        /// <summary>
        /// Explicit implementation, so the presenter can be reached only through the interface.
        /// </summary>
        ISelectionEntryPresenter ISelectionEntryObserver.Presenter { get; set; }

        void ISelectionEntryObserver.OnSelectionEntryInserted(object sender, SelectionEntryInsertedArgs e)
        {
            // Entries added to another selection do not belong in this table.
            if (e.SelectionId != this.selectionId) return;

            // The event's language, label and date are fetched from the controller to build the
            // new row, because the notification carries only the two IDs.
            EventData ed = this.controller.FetchEvent(e.EventId);
            SelectionEntryViewData data
                = new SelectionEntryViewData(e.SelectionId, e.EventId, ed.Language, ed.EventLabel, ed.Date);

            this.iEventTableViewPresenterEventInserted?.Invoke(this, new EventTableViewInsertedEventArgs(data));
        }

        void ISelectionEntryObserver.OnSelectionEntryDeleted(object sender, SelectionEntryDeletedArgs e)
        {
            // Entry deletions for other selections are ignored, just as insertions are.
            if (e.SelectionId != this.selectionId) return;

            this.iEventTableViewPresenterEventRemoved?.Invoke(this, new EventTableViewDeletedEventArgs(e.EventId));
        }

        void ISelectionEntryObserver.OnEventDeleted(object sender, EventDeletedEventArgs e)
        {
            // No selection filter is applied here: every deleted event is forwarded as a row
            // removal by its ID.
            this.iEventTableViewPresenterEventRemoved?.Invoke(this, new EventTableViewDeletedEventArgs(e.ID));
        }

        void ISelectionEntryObserver.OnEventUpdated(object sender, EventUpdatedEventArgs e)
        {
            // Every updated event record is forwarded unfiltered.
            this.iEventTableViewPresenterEventUpdated?.Invoke(this, new EventTableViewUpdatedEventArgs(e.Record));
        }

        #endregion ISelectionEntryObserver

        #region IEventTableViewController

        IEnumerable<IEventTableView> IEventTableViewController.FetchEvents()
        {
            // With no selection the table is empty, and the controller is not queried.
            if (this.selectionId == null) return Enumerable.Empty<IEventTableView>();

            // Each entry record is reduced to its Data part, which is the row the table shows.
            return controller
                .SelectionEntryViewsBySelectionId(this.selectionId)
                .Select(rec => rec.Data);
        }

        void IEventTableViewController.OnHasSelectionChanged(bool hasSelection)
        {
            // The remove button is enabled exactly while the grid reports that rows are selected.
            this.CanRemove = hasSelection;
        }

        string IPeriodFormatter.GetEventPeriodStr(
            VagueLocalJulianSecondInterval period,
            Language eventLanguage,
            OptionSource formatSource,
            Language defaultAppLanguage)
        {
            // Delegates to the controller, cast to IPeriodFormatter, with all four arguments
            // unchanged.
            return ((IPeriodFormatter)this.controller).GetEventPeriodStr(period, eventLanguage, formatSource, defaultAppLanguage);
        }
        #endregion IEventTableViewController

        #region IEventTableViewPresenter

        /// <summary>
        /// Custom accessors store handlers in the private delegate fields below, under this event's
        /// lock.
        /// </summary>
        event EventHandler<EventTableViewInsertedEventArgs> IEventTableViewPresenter.EventInserted
        {
            add
            {
                lock (this.eventInsertedLock) { this.iEventTableViewPresenterEventInserted += value; }
            }
            remove
            {
                lock (this.eventInsertedLock) { this.iEventTableViewPresenterEventInserted -= value; }
            }
        }

        event EventHandler<EventTableViewDeletedEventArgs> IEventTableViewPresenter.EventRemoved
        {
            add
            {
                lock (this.eventRemovedLock) { this.iEventTableViewPresenterEventRemoved += value; }
            }
            remove
            {
                lock (this.eventRemovedLock) { this.iEventTableViewPresenterEventRemoved -= value; }
            }
        }

        event EventHandler<EventTableViewUpdatedEventArgs> IEventTableViewPresenter.EventUpdated
        {
            add
            {
                lock (this.eventUpdatedLock) { this.iEventTableViewPresenterEventUpdated += value; }
            }
            remove
            {
                lock (this.eventUpdatedLock) { this.iEventTableViewPresenterEventUpdated -= value; }
            }
        }

        /// <summary>
        /// Invoked with ?. in the observer methods, so a change arriving with no subscribers is
        /// simply dropped.
        /// </summary>
        private EventHandler<EventTableViewInsertedEventArgs>? iEventTableViewPresenterEventInserted;
        private EventHandler<EventTableViewDeletedEventArgs>? iEventTableViewPresenterEventRemoved;
        private EventHandler<EventTableViewUpdatedEventArgs>? iEventTableViewPresenterEventUpdated;
        #endregion IEventTableViewPresenter
    }
}
