/*
 * Shows events in a grid narrowed by three text filters and lets the user add the selected rows to
 * a selection. The class passes itself twice to an EventsDataGridPanelViewModel, together with its
 * Filter predicate, and answers that grid's IEventTableViewController calls: FetchEvents supplies
 * rows and OnHasSelectionChanged updates CanAddToSelection. Insert, delete and update
 * notifications from the associated IEventPresenter are translated into table-view event args and
 * raised through the explicit IEventTableViewPresenter events. Editing LabelFilter,
 * DescriptionFilter or NoteFilter re-runs the grid's filter. AddToSelection prompts through the
 * controller, adds the ids, and builds a message box only when some of them were already present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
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
using SellaTo.Presenters.EventsFilter;
using SellaTo.Utils;
using AlraVia.GuiTier.Common;

namespace AlraVia.GuiTier.Events
{

    /// <summary>
    /// FilteredEvent view.
    /// </summary>
    public sealed class FilteredEventsPanelViewModel :
        BaseViewModel,
        IEventTableViewController,
        IPeriodFormatter,
        IEventTableViewPresenter,
        IEventObserver,
        IDisposable
    {
        /// <summary>
        /// Source of event data for Filter and of rows for FetchEvents, and target of the selection
        /// prompt and add calls. GetEventPeriodStr also requires it to implement IPeriodFormatter.
        /// </summary>
        private readonly IFilteredEventsPanelController controller;

        #region Constructor

        /// <summary>
        /// Constructor that initialize a new instance of the FilteredEventsPanelViewModel class.
        /// </summary>
        /// <exception cref="ArgumentNullException" />
        public FilteredEventsPanelViewModel(IFilteredEventsPanelController controller, IEventPresenter presenter)
        {
            if (controller == null)
                throw new ArgumentNullException(nameof(controller));
            if (presenter == null)
                throw new ArgumentNullException(nameof(presenter));

            this.controller = controller;

            (this as IEventObserver).Associate(presenter);

            // The grid receives this instance for two of its parameters and Filter as a method
            // group. Filter reads the three filter strings at each call, so later edits take
            // effect whenever ApplyFilter re-runs.
            EventsDataGridPanelViewModel = new EventsDataGridPanelViewModel(this, this, Filter);

            EventsDataGridPanelViewModel.DisplayEventIdChanged += EventsDataGridPanelViewModel_DisplayEventIdChanged;
            EventsDataGridPanelViewModel.HasVisibleItemChanged += EventsDataGridPanelViewModel_HasVisibleItemChanged;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Frees managed and non managed resources, if needed.
        /// </summary>
        ~
        FilteredEventsPanelViewModel() { Dispose(); }

        /// <summary>
        /// Frees managed and non managed resources, if needed.
        /// </summary>
        public void
        Dispose()
        {
            // Guarded so that a second call, including the finalizer's, does nothing.
            // Associate(null) mirrors the constructor's Associate(presenter) and runs before the
            // grid is disposed.
            if (this.IsDisposed == false)
            {
                (this as IEventObserver).Associate(null);

                EventsDataGridPanelViewModel?.Dispose(); //Don't dispose the Controller (shaired object)

                IsDisposed = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Gets a boolean that indicates if this object has been disposed.
        /// </summary>
        public Boolean
        IsDisposed { get; private set; }

        #endregion

        #region EventsDataGridPanelViewModel

        public EventsDataGridPanelViewModel
        EventsDataGridPanelViewModel { get; }

        /// <summary>
        /// Column headers are not stored here: get and set go straight to the grid.
        /// </summary>
        public string
        DisplayedDateColumnHeader
        {
            get { return EventsDataGridPanelViewModel.DisplayedDateColumnHeader; }
            set { EventsDataGridPanelViewModel.DisplayedDateColumnHeader = value; }
        }

        public string
        EventLabelColumnHeader
        {
            get { return EventsDataGridPanelViewModel.EventLabelColumnHeader; }
            set { EventsDataGridPanelViewModel.EventLabelColumnHeader = value; }
        }

        public string
        EventLanguageColumnHeader
        {
            get { return EventsDataGridPanelViewModel.EventLanguageColumnHeader; }
            set { EventsDataGridPanelViewModel.EventLanguageColumnHeader = value; }
        }

        public void
        Refresh()
        {
            EventsDataGridPanelViewModel.Refresh();
        }

        public Boolean
        IsShown(EventId eventId)
        {
            return EventsDataGridPanelViewModel.IsShown(eventId);
        }

        /// <summary>
        /// DisplayEventId and HasVisibleItem are read from the grid on each access, and their
        /// change events are re-raised below with this object as sender.
        /// </summary>
        public EventId
        DisplayEventId
        {
            get { return EventsDataGridPanelViewModel.DisplayEventId; }
        }

        public bool
        HasVisibleItem
        {
            get { return EventsDataGridPanelViewModel.HasVisibleItem; }
        }

        /// <summary>
        /// Occures when the value of the DisplayEventId property has changed.
        /// </summary>
        [Browsable(true)]
        [Category("Property Changed")]
        [Description("Occures when the value of the DisplayEventId property has changed.")]
        public event EventHandler DisplayEventIdChanged;

        /// <summary>
        /// Occures when the value of the HasVisibleItem property has changed.
        /// </summary>
        [Browsable(true)]
        [Category("Property Changed")]
        [Description("Occures when the value of the HasVisibleItem property has changed.")]
        public event EventHandler HasVisibleItemChanged;

        #endregion

        #region Filter control

        string labelFilterLabelContent = "Label filter";
        public string
        LabelFilterLabelContent
        {
            get { return labelFilterLabelContent; }
            set { SetProperty(ref labelFilterLabelContent, value); }
        }

        /// <summary>
        /// The filter strings start empty, and string.Contains with an empty argument is true, so
        /// every row with event data passes until a filter is typed.
        /// </summary>
        private string labelFilter = string.Empty;
        public string
        LabelFilter
        {
            get { return labelFilter; }
            set { SetProperty(ref labelFilter, value, nameof(LabelFilter), null, OnLabelFilterChanged); }
        }
        /// <summary>
        /// Each of the three filter setters funnels into OnFilterChanged through the SetProperty
        /// callback.
        /// </summary>
        private void
        OnLabelFilterChanged(string value) { OnFilterChanged(); }

        string descriptionFilterLabelContent = "Description filter";
        public string
        DescriptionFilterLabelContent
        {
            get { return descriptionFilterLabelContent; }
            set { SetProperty(ref descriptionFilterLabelContent, value); }
        }

        private string descriptionFilter = string.Empty;
        public string
        DescriptionFilter
        {
            get { return descriptionFilter; }
            set { SetProperty(ref descriptionFilter, value, nameof(DescriptionFilter), null, OnDescriptionFilterChanged); }
        }
        private void
        OnDescriptionFilterChanged(string value) { OnFilterChanged(); }

        string noteFilterLabelContent = "Note filter";
        public string
        NoteFilterLabelContent
        {
            get { return noteFilterLabelContent; }
            set { SetProperty(ref noteFilterLabelContent, value); }
        }

        private string noteFilter = string.Empty;
        public string
        NoteFilter
        {
            get { return noteFilter; }
            set { SetProperty(ref noteFilter, value, nameof(NoteFilter), null, OnNoteFilterChanged); }
        }
        private void
        OnNoteFilterChanged(string value) { OnFilterChanged(); }

        private void
        OnFilterChanged()
        {
            EventsDataGridPanelViewModel.ApplyFilter();
        }

        /// <summary>
        /// A row passes only if it is an IEventTableView whose EventId the controller resolves to
        /// event data, and all three fields contain their filter text. Contains is an ordinal,
        /// case-sensitive match: with LabelFilter "Ma", a label "Main" passes but "main" does not.
        /// NoteFilter "x" removes a row whose note is empty, even when the other two fields match.
        /// </summary>
        private Boolean
        Filter(Object value)
        {
            if (value == null)
                return false;

            var obj = value as IEventTableView;
            if (obj == null)
                return false;

            EventData data = controller.GetEventDataById(obj.EventId);
            if (data == null)
                return false;

            return
                data.EventLabel.Contains(LabelFilter) &&
                data.Description.Contains(DescriptionFilter) &&
                data.Note.Contains(NoteFilter);
        }
        #endregion

        #region AddToSelection control

        string addToSelectionBtnToolTip = "Add to selection";
        public string
        AddToSelectionBtnToolTip
        {
            get { return addToSelectionBtnToolTip; }
            set { SetProperty(ref addToSelectionBtnToolTip, value); }
        }

        /// <summary>
        /// Starts false, and within this class only OnHasSelectionChanged writes it. AddToSelection
        /// does nothing while it is false.
        /// </summary>
        private bool canAddToSelection = false;
        public bool
        CanAddToSelection
        {
            get { return canAddToSelection; }
            set { SetProperty(ref canAddToSelection, value); }
        }

        /// <summary>
        /// Throws on a null sequence. Otherwise it returns null when CanAddToSelection is false,
        /// when the prompt gave no selection id, when the add threw SolteniaKbException, or when
        /// every id was added. A non-null result is a message for the caller to show.
        /// </summary>
        public MessageBoxSimpleViewModel
        AddToSelection(IEnumerable<EventId> eventIds)
        {
            if (eventIds == null)
                throw new ArgumentNullException(nameof(eventIds));

            if (CanAddToSelection == false)
                return null;

            // Any sequence that is not an IReadOnlyCollection is copied to a list once, because it
            // is enumerated several times afterwards (prompt, add, Count, First) and a lazy query
            // would otherwise be re-run each time.
            if ((eventIds is IReadOnlyCollection<EventId>) == false)
                eventIds = eventIds.ToList();

            // Item1 of the prompt result is the chosen selection id, or null when none was chosen.
            // Item2 says whether to jump to the batch's first event in that selection afterwards.
            var selIdAndJump = controller.PromptForSelectionId(eventIds);
            var selId = selIdAndJump.Item1;
            bool jump = selIdAndJump.Item2;

            if (selId == null)
                return null;

            var vm = EventsAddToSelection(selId, eventIds);

            // The jump runs after the add attempt, even when the add threw and vm is null, and the
            // jump's own result is discarded.
            if (jump)
                controller.TryJumpToEventInSelection(selId, eventIds.First());

            return vm;
        }

        private MessageBoxSimpleViewModel
        EventsAddToSelection(SelectionId selectionId, IEnumerable<EventId> eventIds)
        {
            if (selectionId == null)
                throw new ArgumentNullException(nameof(selectionId));

            // n is the count the controller reports as actually added, compared below with the
            // number of ids passed in.
            long n;

            try
            {
                n = controller.AddToSelection(selectionId, eventIds);
            }
            catch (SolteniaKbException)
            {
                return null;
            }

            var msgView = AddToToSelectionMessageBoxViewModel(n, eventIds.Count());

            return msgView;
        }

        /// <summary>
        /// Builds the report from the added count n and the requested total. For example, n = 3 and
        /// total = 5 give numberOfNotAdded = 2 and the text "Only 3 of 5 entries have been added to
        /// the selection." followed by "The remaining 2 entries were already included.". With n = 5
        /// and total = 5 the difference is 0, so null is returned and nothing is shown.
        /// </summary>
        public MessageBoxSimpleViewModel
        AddToToSelectionMessageBoxViewModel(Int64 n, Int64 total)
        {
            var numberOfNotAdded = total - n;

            if (numberOfNotAdded <= 0)
                return null;

            string msg;

            // When nothing was added, the wording depends only on total: one requested entry gets
            // the singular sentence, several get the plural one.
            if (n == 0)
            {
                if (total == 1)
                    msg = "The entry has not been added to the selection.\nIt was already included.";
                else
                    msg = "No entries have been added to the selection.\nThey were all already included.";
            }
            else
            {
                // On partial success, the first sentence is singular only for n = 1 (n = 1, total
                // = 4 gives "Only one of 4 entries..."). The second sentence is singular only when
                // exactly one entry was left out.
                if (n == 1)
                    msg = string.Format("Only one of {0:d} entries has been added to the selection.\n", total);
                else
                    msg = string.Format("Only {0:d} of {1:d} entries have been added to the selection.\n", n, total);

                if (numberOfNotAdded == 1)
                    msg += "The remaining entry was already included.";
                else
                    msg += string.Format("The remaining {0:d} entries were already included.", numberOfNotAdded);
            }

            // The message box has an empty caption, a single OK button and the asterisk icon.
            return new MessageBoxSimpleViewModel(
                msg, string.Empty,
                MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        #endregion

        #region Events

        /// <summary>
        /// Re-raised with this object as sender; EventsTabPanelViewModel subscribes to both of
        /// these events.
        /// </summary>
        private void
        EventsDataGridPanelViewModel_DisplayEventIdChanged(object sender, EventArgs e)
        {
            DisplayEventIdChanged?.Invoke(this, EventArgs.Empty);
        }

        private void
        EventsDataGridPanelViewModel_HasVisibleItemChanged(object sender, EventArgs e)
        {
            HasVisibleItemChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region IEventObserver implementation

        /// <summary>
        /// Presenter slot required by IEventObserver. The three explicit handlers below turn
        /// presenter args into the matching table-view args, carrying the record or id across
        /// unchanged; a delete is raised as EventRemoved.
        /// </summary>
        IEventPresenter IEventObserver.Presenter { get; set; }

        void
        IEventObserver.OnEventInserted(object sender, EventInsertedEventArgs e)
        {
            iEventTableViewPresenterEventInserted?.Invoke(this,
                new EventTableViewInsertedEventArgs(e.Record));
        }

        void
        IEventObserver.OnEventDeleted(object sender, EventDeletedEventArgs e)
        {
            iEventTableViewPresenterEventRemoved?.Invoke(this,
                new EventTableViewDeletedEventArgs(e.ID));
        }

        void
        IEventObserver.OnEventUpdated(object sender, EventUpdatedEventArgs e)
        {
            iEventTableViewPresenterEventUpdated?.Invoke(this,
                new EventTableViewUpdatedEventArgs(e.Record));
        }

        #endregion

        #region IEventTableViewPresenter implementation

        /// <summary>
        /// Each of the three explicit events has a private delegate field and its own lock object,
        /// so add and remove on one event are serialized without blocking the other two. Raising
        /// reads the field through ?.Invoke, so with no handlers nothing is called.
        /// </summary>
        private object eventInsertedLock = new object();
        private EventHandler<EventTableViewInsertedEventArgs>
        iEventTableViewPresenterEventInserted;
        event EventHandler<EventTableViewInsertedEventArgs> IEventTableViewPresenter.EventInserted
        {
            add
            {
                lock (eventInsertedLock)
                {
                    iEventTableViewPresenterEventInserted += value;
                }
            }
            remove
            {
                lock (eventInsertedLock)
                {
                    iEventTableViewPresenterEventInserted -= value;
                }
            }
        }

        private object eventRemovedLock = new object();
        private EventHandler<EventTableViewDeletedEventArgs>
        iEventTableViewPresenterEventRemoved;
        event EventHandler<EventTableViewDeletedEventArgs> IEventTableViewPresenter.EventRemoved
        {
            add
            {
                lock (eventRemovedLock)
                {
                    iEventTableViewPresenterEventRemoved += value;
                }
            }
            remove
            {
                lock (eventRemovedLock)
                {
                    iEventTableViewPresenterEventRemoved -= value;
                }
            }
        }

        private object eventUpdatedLock = new object();
        private EventHandler<EventTableViewUpdatedEventArgs>
        iEventTableViewPresenterEventUpdated;
        event EventHandler<EventTableViewUpdatedEventArgs> IEventTableViewPresenter.EventUpdated
        {
            add
            {
                lock (eventUpdatedLock)
                {
                    iEventTableViewPresenterEventUpdated += value;
                }
            }
            remove
            {
                lock (eventUpdatedLock)
                {
                    iEventTableViewPresenterEventUpdated -= value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Throws on null. Otherwise the grid decides whether the event can become its current row
        /// and returns that answer.
        /// </summary>
        public Boolean
        TryJumpToEventInFilteredEvents(EventId eventId)
        {
            if (eventId == null)
                throw new ArgumentNullException(nameof(eventId));

            return EventsDataGridPanelViewModel.TryMoveCurrentToEventId(eventId);
        }

        #region IEventTableViewController implementation

        /// <summary>
        /// Returns the controller's events unfiltered; narrowing to matching rows is left to
        /// Filter.
        /// </summary>
        IEnumerable<IEventTableView>
        IEventTableViewController.FetchEvents()
        {
            return controller.GetEvents();
        }

        /// <summary>
        /// Both conditions are required: the controller must report that a selection exists and the
        /// grid's flag must be true. For example, rows selected while the controller reports no
        /// selection still give false.
        /// </summary>
        void
        IEventTableViewController.OnHasSelectionChanged(Boolean hasSelection)
        {
            CanAddToSelection = controller.HasSelection() && hasSelection;
        }
        #endregion

        #region IPeriodFormatter implementation

        /// <summary>
        /// Delegates through a cast of the controller, so the controller instance must also
        /// implement IPeriodFormatter, or this call throws InvalidCastException.
        /// </summary>
        string IPeriodFormatter.GetEventPeriodStr(VagueLocalJulianSecondInterval period, Language eventLanguage, OptionSource formatSource, Language defaultAppLanguage)
        {
            return ((IPeriodFormatter)controller).GetEventPeriodStr(
                    period,
                    eventLanguage,
                    formatSource,
                    defaultAppLanguage);
        }
        #endregion
    }
}
