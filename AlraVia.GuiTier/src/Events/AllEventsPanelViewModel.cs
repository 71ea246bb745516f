/*
 * Backs the panel that lists all events. It builds an EventsDataGridPanelViewModel and hands
 * itself to it, so the grid fetches rows, reports selection changes and formats periods through
 * this class's explicit interface members, which in turn delegate to the
 * IAllEventsPanelController. Column headers, refresh and the displayed event id are forwarded to
 * that grid view model. The Can* button flags are recomputed from three sources: grid selection
 * callbacks, the grid's displayed-event change, and the presenter's insert and delete
 * notifications. User actions are delegated to the controller, and some outcomes come back as
 * MessageBoxSimpleViewModel instances for the view to show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using SellaTo.Controllers.Events;
using SellaTo.DataTier;
using SellaTo.Engine;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.Info.Views;
using SellaTo.LogicTier;
using SellaTo.Presenters.Events;
using SellaTo.Utils;
using AlraVia.GuiTier.Common;

namespace AlraVia.GuiTier.Events
{
    public sealed class AllEventsPanelViewModel : BaseViewModel, IEventTableViewController, IPeriodFormatter, IEventTableViewPresenter, IEventObserver, IDisposable
    {
        #region construction
        public AllEventsPanelViewModel (IAllEventsPanelController controller, IEventPresenter presenter)
        {
            // Both dependencies are required, so a null argument fails at construction rather than
            // later inside a command.
            if (controller == null) throw new ArgumentNullException (nameof (controller));
            if (presenter == null) throw new ArgumentNullException (nameof (presenter));

            this.controller = controller;
            // Dispose passes null to this same call, so the link to the presenter made here is
            // undone when the view model is released.
            this.Associate (presenter);

            // This instance fills two of the grid's constructor parameters, which is how grid
            // fetches, selection changes and period formatting reach the explicit interface
            // members further down; the third argument is null.
            this.EventsDataGridPanelViewModel = new EventsDataGridPanelViewModel (this, this, null);
            // Relayed through the handler below so that CanEdit follows the grid's displayed event
            // and so that listeners on this class also see the change.
            this.EventsDataGridPanelViewModel.DisplayEventIdChanged += EventsDataGridPanelViewModel_DisplayEventIdChanged;

            // CanAddNew starts false as a field default and becomes true only through this call.
            this.UpdateCanAddNew ();
        }

        #endregion

        private readonly IAllEventsPanelController controller;

        #region IDisposable
        /// <summary>
        /// The finalizer routes to Dispose, where the IsDisposed guard turns any repeated call into
        /// a no-op.
        /// </summary>
        ~AllEventsPanelViewModel () { this.Dispose (); }
        public void Dispose ()
        {
            if (!this.IsDisposed)
            {
                this.Associate (null);
                // Null-conditional call, so disposal also works when the grid view model is
                // absent.
                this.EventsDataGridPanelViewModel?.Dispose ();
                this.IsDisposed = true;
                // Finalization is suppressed only after the cleanup above has run, so that cleanup
                // does not run a second time from the finalizer.
                GC.SuppressFinalize (this);
            }
        }

        #endregion
        public bool IsDisposed { get; private set; }

        public EventsDataGridPanelViewModel EventsDataGridPanelViewModel { get; }

        #region wrapped EventsDataGridPanelViewModel
        /// <summary>
        /// The three header properties have no storage of their own; reads and writes go straight
        /// to the grid view model.
        /// </summary>
        public string DisplayedDateColumnHeader
        {
            get => this.EventsDataGridPanelViewModel.DisplayedDateColumnHeader;
            set => this.EventsDataGridPanelViewModel.DisplayedDateColumnHeader = value;
        }

        public string EventLabelColumnHeader
        {
            get => this.EventsDataGridPanelViewModel.EventLabelColumnHeader;
            set => this.EventsDataGridPanelViewModel.EventLabelColumnHeader = value;
        }

        public string EventLanguageColumnHeader
        {
            get => this.EventsDataGridPanelViewModel.EventLanguageColumnHeader;
            set => this.EventsDataGridPanelViewModel.EventLanguageColumnHeader = value;
        }

        public void Refresh ()
        {
            this.EventsDataGridPanelViewModel.Refresh ();
            // The grid refresh does not touch CanMergeDuplicates, so it is recomputed here from
            // the controller's current count.
            this.UpdateCanMergeDuplicates ();
        }

        /// <summary>
        /// Read live from the grid on each access, so it is never stale relative to the grid's
        /// current row.
        /// </summary>
        public EventId DisplayEventId => this.EventsDataGridPanelViewModel.DisplayEventId;

        #endregion
        public string AddNewBtnToolTip { get => this.addNewBtnToolTip; set => this.SetProperty (ref this.addNewBtnToolTip, value); }
        private string addNewBtnToolTip = "Add new";

        private void UpdateCanAddNew () => this.CanAddNew = true;

        public bool CanAddNew { get => this.canAddNew; set => this.SetProperty (ref this.canAddNew, value); }
        private bool canAddNew;


        /// <summary>
        /// Returns a failed result when the controller returns null or throws SolteniaKbException.
        /// Any other exception propagates to the caller.
        /// </summary>
        public OperationResult TryAddNew (EventData eventData)
        {
            if (eventData == null) throw new ArgumentNullException (nameof (eventData));

            try
            {
                // A null result from InsertEvent counts as a failure, just like the knowledgebase
                // exception caught below.
                if (this.controller.InsertEvent (eventData) == null)
                {
                    return new OperationResult (false, $"Unable to add the event.");
                }
            }
            catch (SolteniaKbException e)
            {
                // The exception message is placed after a blank line beneath the fixed
                // explanation.
                return new OperationResult (false, $"The following error occurred when trying to access the Soltenia knowledgebase: " +
                                                   $"{Environment.NewLine}{Environment.NewLine}" +
                                                   $"{e.Message}");
            }

            return OperationResult.Success;
        }

        public string DeleteBtnToolTip { get => this.deleteBtnToolTip; set => this.SetProperty (ref this.deleteBtnToolTip, value); }
        private string deleteBtnToolTip = "Delete";

        /// <summary>
        /// CanDelete, CanCopy and CanAddToSelection are refreshed together from
        /// OnHasSelectionChanged.
        /// </summary>
        private void UpdateCanDelete (bool hasSelection) => this.CanDelete = hasSelection;

        public bool CanDelete { get => this.canDelete; set => this.SetProperty (ref this.canDelete, value); }
        private bool canDelete;

        public void Delete (IEnumerable<EventId> eventIds)
        {
            if (eventIds == null) throw new ArgumentNullException (nameof (eventIds));

            // Deletes immediately. The confirmation text is built separately by
            // NewDeleteSecurityPromptViewModel.
            this.controller.DeleteEvents (eventIds);
        }

        public MessageBoxSimpleViewModel NewDeleteSecurityPromptViewModel (int n)
        {
            // n == 1 selects the singular wording; any other value is printed, e.g. n = 3 gives
            // "the 3 selected entries".
            return new MessageBoxSimpleViewModel (n == 1 ? $"Do you really want to remove the selected entry from the selection?"
                                                         : $"Do you really want to remove the {n} selected entries from the selection?",
                                                  "Security prompt",
                                                  MessageBoxButton.OKCancel,
                                                  MessageBoxImage.None);
        }

        public string EditBtnToolTip { get => this.editBtnToolTip; set => this.SetProperty (ref this.editBtnToolTip, value); }
        private string editBtnToolTip = "Edit";

        /// <summary>
        /// Edit is enabled only while the grid displays an event.
        /// </summary>
        private void UpdateCanEdit (EventId eventId) => this.CanEdit = eventId != null;

        public bool CanEdit { get => this.canEdit; set => this.SetProperty (ref this.canEdit, value); }
        private bool canEdit;
    
        public void EditEvent ()
        {
            // With no displayed event this does nothing, so the edit command can be invoked
            // harmlessly when disabled.
            if (this.DisplayEventId != null)
            {
                this.controller.EditEvent (this.DisplayEventId);
            }
        }

        public string MergeDuplicatesBtnToolTip { get => this.mergeDuplicatesBtnToolTip; set => this.SetProperty (ref this.mergeDuplicatesBtnToolTip, value); }
        private string mergeDuplicatesBtnToolTip = "Merge duplicates";


        /// <summary>
        /// Needs at least two events. It runs on Refresh, on insert and on delete, but not in the
        /// constructor, so the flag stays false until one of those happens.
        /// </summary>
        private void UpdateCanMergeDuplicates () => this.CanMergeDuplicates = this.controller.GetEventCount () > 1;
        
        public bool CanMergeDuplicates { get => this.canMergeDuplicates; set => this.SetProperty (ref this.canMergeDuplicates, value); }
        private bool canMergeDuplicates;

        public void MergeDuplicates() => this.controller.MergeDuplicates();

        public string CopyBtnToolTip { get => this.copyBtnToolTip; set => this.SetProperty (ref this.copyBtnToolTip, value); }
        private string copyBtnToolTip = "Copy";

        private void UpdateCanCopy (bool hasSelection) => this.CanCopy = hasSelection;

        public bool CanCopy { get => this.canCopy; set => this.SetProperty (ref this.canCopy, value); }
        private bool canCopy;

        public void Copy (IEnumerable<EventId> eventIds)
        {
            this.controller.CopyEvents (eventIds);
        }

        public string AddToSelectionBtnToolTip { get => this.addToSelectionBtnToolTip; set => this.SetProperty (ref this.addToSelectionBtnToolTip, value); }
        private string addToSelectionBtnToolTip = "Add to selection";

        /// <summary>
        /// Both conditions must hold: the controller's HasSelection() and a selection in the grid.
        /// The controller side is re-queried only when the grid selection changes.
        /// </summary>
        private void UpdateCanAddToSelection (bool hasSelection) => this.CanAddToSelection = this.controller.HasSelection () && hasSelection;
        
        public bool CanAddToSelection { get => this.canAddToSelection; set => this.SetProperty (ref this.canAddToSelection, value); }
        private bool canAddToSelection;

        public MessageBoxSimpleViewModel AddToSelection (IEnumerable<EventId> eventIds)
        {
            if (eventIds == null) throw new ArgumentNullException (nameof (eventIds));

            // Null is returned both here and when the prompt yields no selection; in each case the
            // caller has no message to show.
            if (!this.CanAddToSelection)
            {
                return null;
            }

            // Materialized once because the sequence is used up to four times: by the prompt, the
            // add, Count() and First().
            eventIds = eventIds as IReadOnlyCollection<EventId> ?? eventIds.ToList ();

            (SelectionId selectionId, bool jumpToEvent) = this.controller.PromptForSelectionId (eventIds);

            if (selectionId == null)
            {
                return null;
            }

            MessageBoxSimpleViewModel operationReport = this.EventsAddToSelection (selectionId, eventIds);

            if (jumpToEvent)
            {
                // The jump targets the first requested event, and it happens after the add so that
                // event can be in the selection.
                this.controller.TryJumpToEventInSelection (selectionId, eventIds.First ());
            }

            return operationReport;
        }

        private MessageBoxSimpleViewModel EventsAddToSelection (SelectionId selectionId, IEnumerable<EventId> eventIds)
        {
            if (selectionId == null) throw new ArgumentNullException (nameof (selectionId));

            long nAdded;

            try
            {
                // The controller returns how many of the ids were actually added; the rest are
                // treated as already present.
                nAdded = this.controller.AddToSelection (selectionId, eventIds);
            }
            catch (SolteniaKbException)
            {
                // A knowledgebase failure yields null, which AddToSelection passes on just like
                // the "nothing to report" case.
                return null;
            }

            // The total is the requested count. Example: 4 ids with 4 added gives numberOfNotAdded
            // 0 and therefore no message.
            return this.AddToToSelectionMessageBoxViewModel (nAdded, eventIds.Count ());
        }
        
        /// <summary>
        /// n is the number added and total the number requested. The rest were already in the
        /// selection. Returns null when nothing was skipped (numberOfNotAdded &lt;= 0). Example: n = 3, total = 5
        /// gives "Only 3 of 5 entries have been added…" and "The remaining 2 entries were already
        /// included."
        /// </summary>
        public MessageBoxSimpleViewModel AddToToSelectionMessageBoxViewModel (long n, long total)
        {
            long numberOfNotAdded = total - n;

            if (numberOfNotAdded <= 0)
            {
                return null;
            }

            string info;

            // With nothing added, the wording depends only on total: total = 1 gives the
            // single-entry text, and total = 4 gives "No entries have been added…".
            if (n == 0)
            {
                info = total == 1
                    ? $"The entry has not been added to the selection.\nIt was already included."
                    : $"No entries have been added to the selection.\nThey were all already included.";
            }
            else
            {
                // Example: n = 1, total = 2 gives "Only one of 2 entries…" followed by "The
                // remaining entry was already included."
                if (n == 1)
                {
                    info = $"Only one of {total:d} entries has been added to the selection.\n";
                }
                else
                {
                    info = $"Only {n:d} of {total:d} entries have been added to the selection.\n";
                }

                if (numberOfNotAdded == 1)
                {
                    info += "The remaining entry was already included.";
                }
                else
                {
                    info += $"The remaining {numberOfNotAdded:d} entries were already included.";
                }
            }

            // Informational box with an empty caption, only an OK button and the asterisk icon.
            return new MessageBoxSimpleViewModel (info, string.Empty, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        
        public bool TryJumpToEventInAllEvents (EventId eventId)
        {
            if (eventId == null) throw new ArgumentNullException (nameof (eventId));

            // The return value is the grid's; false means the grid could not move its current item
            // to that id.
            return this.EventsDataGridPanelViewModel.TryMoveCurrentToEventId (eventId);
        }

        #region event events
        private void EventsDataGridPanelViewModel_DisplayEventIdChanged (object sender, EventArgs e)
        {
            // The sender is expected to be the grid view model this handler was attached to in the
            // constructor.
            EventId newEventId = (sender as EventsDataGridPanelViewModel).DisplayEventId;

            this.UpdateCanEdit (newEventId);

            // Re-raised with this instance as the sender, so subscribers never see the inner grid.
            this.DisplayEventIdChanged?.Invoke (this, EventArgs.Empty);
        }

        [System.ComponentModel.Category ("Property Changed")]
        [System.ComponentModel.Description ("Occures when the value of the DisplayEventId property has changed.")]
        [System.ComponentModel.Browsable (true)]
        public event EventHandler DisplayEventIdChanged;

        #endregion

        #region IEventObserver Members
        IEventPresenter IEventObserver.Presenter { get; set; }

        void IEventObserver.OnEventInserted (object sender, EventInsertedEventArgs e)
        {
            // Inserts and deletes change the event count, so the merge flag is recomputed before
            // the grid is told about the change.
            this.UpdateCanMergeDuplicates ();
            this.iEventTableViewPresenterEventInserted?.Invoke (this, new EventTableViewInsertedEventArgs (e.Record));
        }

        void IEventObserver.OnEventDeleted (object sender, EventDeletedEventArgs e)
        {
            this.UpdateCanMergeDuplicates ();
            this.iEventTableViewPresenterEventRemoved?.Invoke (this, new EventTableViewDeletedEventArgs (e.ID));
        }

        void IEventObserver.OnEventUpdated (object sender, EventUpdatedEventArgs e)
        {
            // Updates leave the count unchanged, so the notification is only forwarded.
            this.iEventTableViewPresenterEventUpdated?.Invoke (this, new EventTableViewUpdatedEventArgs (e.Record));
        }

        #endregion

        #region IEventTableViewController Members
        IEnumerable<IEventTableView> IEventTableViewController.FetchEvents ()
        {
            return this.controller.GetEvents ();
        }

        void IEventTableViewController.OnHasSelectionChanged (bool hasSelection)
        {
            // The grid's selection state drives the three selection-dependent buttons in one pass.
            this.UpdateCanDelete (hasSelection);
            this.UpdateCanCopy (hasSelection);
            this.UpdateCanAddToSelection (hasSelection);
        }

        #endregion

        #region IPeriodFormatter Members
        string IPeriodFormatter.GetEventPeriodStr (VagueLocalJulianSecondInterval period, Language eventLanguage, OptionSource formatSource,
            Language defaultAppLanguage)
        {
            // The cast requires the controller object to also implement IPeriodFormatter;
            // otherwise an InvalidCastException is thrown.
            return ((IPeriodFormatter) this.controller).GetEventPeriodStr (period, eventLanguage, formatSource, defaultAppLanguage);
        }

        #endregion

        #region IEventTableViewPresenter Members
        event EventHandler<EventTableViewInsertedEventArgs> IEventTableViewPresenter.EventInserted
        {
            // Explicit accessors store handlers in a private event, so the observer methods above
            // can raise it. Each event has its own lock object guarding add and remove.
            add { lock (this.eventInsertedLock) { this.iEventTableViewPresenterEventInserted += value; } }
            remove { lock (this.eventInsertedLock) { this.iEventTableViewPresenterEventInserted -= value; } }
        }
        private event EventHandler<EventTableViewInsertedEventArgs> iEventTableViewPresenterEventInserted;
        private readonly object eventInsertedLock = new object ();

        event EventHandler<EventTableViewDeletedEventArgs> IEventTableViewPresenter.EventRemoved
        {
            add { lock (this.eventRemovedLock) { this.iEventTableViewPresenterEventRemoved += value; } }
            remove { lock (this.eventRemovedLock) { this.iEventTableViewPresenterEventRemoved -= value; } }
        }
        private event EventHandler<EventTableViewDeletedEventArgs> iEventTableViewPresenterEventRemoved;
        private readonly object eventRemovedLock = new object ();

        event EventHandler<EventTableViewUpdatedEventArgs> IEventTableViewPresenter.EventUpdated
        {
            add { lock (this.eventUpdatedLock) { this.iEventTableViewPresenterEventUpdated += value; } }
            remove { lock (this.eventUpdatedLock) { this.iEventTableViewPresenterEventUpdated -= value; } }
        }
        private event EventHandler<EventTableViewUpdatedEventArgs> iEventTableViewPresenterEventUpdated;
        private readonly object eventUpdatedLock = new object ();

        #endregion
    }
}
