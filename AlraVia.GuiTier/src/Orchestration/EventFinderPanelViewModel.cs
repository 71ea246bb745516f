using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

using SellaTo.Controllers.Events;
using SellaTo.DataTier;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;
using SellaTo.Utils;
using SellaTo.Presenters.Orchestration;

namespace AlraVia.GuiTier.Orchestration
{
    /// <summary>
    /// Provides the properties and commands for a widget which allows to search for events in selections and contains
    /// some actions on the selections.
    /// </summary>
    /// <remarks>
    /// For now this class should not be inherited in any way as virtual properties and events would be involved.
    /// </remarks>
    public sealed class EventFinderPanelViewModel 
        : BaseViewModel, IEventFinderObserver, IEventsTabPanelViewModelObserver, IDisposable
    {

        #region Fields ////////////////////////////////////////////////////////////////////////////////

        private readonly IEventFinderQueries queries;
        private readonly IEventFinderController controller;
        private readonly ObservableCollection<Selection> selections = new ObservableCollection<Selection>();

        #endregion

        #region Constructors //////////////////////////////////////////////////////////////////////////
        
        /// <param name="queries"><inheritdoc cref="EventFinderPanelViewModel" path="/param[@name='queries']"/></param>
        /// <param name="controller"><inheritdoc cref="EventFinderPanelViewModel" path="/param[@name='controller']"/></param>
        /// <param name="presenter"><inheritdoc cref="EventFinderPanelViewModel" path="/param[@name='presenter']"/></param>
        /// <param name="eventsTabPanelViewModelPresenter"><inheritdoc cref="EventFinderPanelViewModel" path="/param[@name='eventsTabPanelViewModelPresenter']"/></param>
        public EventFinderPanelViewModel
        (
            IEventFinderQueries queries, IEventFinderController controller, IEventFinderPresenter presenter,
            IEventsTabPanelViewModelPresenter eventsTabPanelViewModelPresenter
        )
        {
            /*<section name="EventFinderPanelViewModel">
            <param name="queries">Repository of named queries.</param>
            <param name="controller">Object that handles changes to models and thus to the GUI.</param>
            <param name="presenter">Object through which the Controller asks for notification about model events.</param>
            <param name="eventsTabPanelViewModelPresenter">Object through which this class listens to changes in the <see cref="EventsTabPanelViewModel"/>.</param>
            </section>*/
            if (queries == null) throw new ArgumentNullException(nameof(queries));
            // All four dependencies are required. The object is never built half-connected.
            if (controller == null) throw new ArgumentNullException(nameof(controller));
            if (presenter == null) throw new ArgumentNullException(nameof(presenter));
            if (eventsTabPanelViewModelPresenter == null) throw new ArgumentNullException(nameof(eventsTabPanelViewModelPresenter));

            this.queries = queries;
            this.controller = controller;
            (this as IEventFinderObserver).Associate(presenter);

            // Used only to grey-out button "Find in “Filtered events”".
            (this as IEventsTabPanelViewModelObserver).Associate(eventsTabPanelViewModelPresenter);

            // This is the shared default view for the collection. Sorting by Label keeps items in
            // order even after the Remove and Add pairs done by the observer handlers.
            SelectionsView = CollectionViewSource.GetDefaultView(selections);
            SelectionsView.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));
        }

        #endregion

        #region Destructor ////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Detaches from both presenters if Dispose was never called.
        /// </summary>
        ~EventFinderPanelViewModel()
        {
            Dispose();
        }

        #endregion

        #region IDisposable Implementation ////////////////////////////////////////////////////////////
                
        public void Dispose()
        {
            // Makes Dispose idempotent, so an explicit call followed by the finalizer, or repeated
            // calls, detach only once.
            if (IsDisposed) return;

            (this as IEventFinderObserver).Associate(null);
            (this as IEventsTabPanelViewModelObserver).Associate(null);

            // Set only after both detachments. SuppressFinalize then keeps the finalizer from
            // running once disposal is done.
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Public Properties /////////////////////////////////////////////////////////////////////

        /// <value>Indicates whether <see cref="Dispose()"/> has been called.</value>
        public bool IsDisposed { get; private set; }

        /// <value>Id of the event the user has selected in whatever window.</value>
        public EventId EventId
        {
            get => eventId;
            // A change of event id goes through OnEventIdChanged, which reloads the selections and
            // both jump flags.
            set => SetProperty(ref eventId, value, nameof(EventId), null, OnEventIdChanged);
        }
        private EventId eventId;

        private void OnEventIdChanged(EventId newValue)
        {
            // Rebuilds the list from storage for the new event. The flags are then recomputed from
            // the same EventId.
            RefreshSelections();

            UpdateCanJumpToAllEvents();
            UpdateCanJumpToFilteredEvents();
        }

        /// <summary>
        /// Object that provides a read-only view of the <see cref="selections"/> collection.
        /// </summary>
        public ICollectionView SelectionsView { get; }

        #region Texts and Symbols /////////////////////////////////////////////////////////////////////
        
        /// <value>Byte string (not displayable as a char) which represents a symbol from Segoe UI Symbol.</value>
        public string FindSymbol
        {
            get => findSymbol;
            set => SetProperty(ref findSymbol, value);
        }
        private string findSymbol = "\uE11A"; // This string means nothing by itself: you must use FindSymbolFontFamily.

        /// <value>Font to use with the FindSymbol property.</value>
        public FontFamily FindSymbolFontFamily
        {
            get => findSymbolFontFamily;
            set => SetProperty(ref findSymbolFontFamily, value);
        }
        public FontFamily findSymbolFontFamily = new FontFamily("Segoe UI Symbol");

        public string FindInAllEventsBtnText
        {
            get => findInAllEventsBtnText;
            set => SetProperty(ref findInAllEventsBtnText, value);
        }
        private string findInAllEventsBtnText = "Find in “All events”";

        public string FindInFilteredEventsBtnText
        {
            get => findInFilteredEventsBtnText;
            set => SetProperty(ref findInFilteredEventsBtnText, value);
        }
        private string findInFilteredEventsBtnText = "Find in “Filtered events”";

        public string FindInSelectionGroupBoxHeaderText
        {
            get => findInSelectionGroupBoxHeaderText;
            set => SetProperty(ref findInSelectionGroupBoxHeaderText, value);
        }
        private string findInSelectionGroupBoxHeaderText = "Find in selection";
        #endregion

        #region Find In All Events ////////////////////////////////////////////////////////////////////

        /// <summary>
        /// All events can be jumped to only with an event chosen and a non-empty events table.
        /// </summary>
        private void UpdateCanJumpToAllEvents()
            => CanJumpToAllEvents = EventId != null && HasEvents();

        /// <value>Indicates whether <see cref="TryFindInAllEvents"/> will succeed.</value>
        /// <remarks>
        /// Will fail only when the Events of Selection object has no events.
        /// </remarks>
        public bool CanJumpToAllEvents
        {
            get => canJumpToAllEvents;
            set => SetProperty(ref canJumpToAllEvents, value);
        }
        private bool canJumpToAllEvents;
        #endregion

        #region Find In Filtered Events ///////////////////////////////////////////////////////////////

        /// <summary>
        /// The filtered flag is left entirely to the query, including when EventId is null.
        /// </summary>
        private void UpdateCanJumpToFilteredEvents()
            => CanJumpToFilteredEvents = queries.IsShownInFilteredEventsPanel(EventId);

        /// <value>Indicates whether <see cref="TryFindInFilteredEvents"/> will succeed.</value>
        public bool CanJumpToFilteredEvents
        {
            get => canJumpToFilteredEvents;
            set => SetProperty(ref canJumpToFilteredEvents, value);
        }
        private bool canJumpToFilteredEvents;
        #endregion

        #endregion

        #region User Commands /////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Finds <see cref="EventId"/> in the All Events view.
        /// </summary>
        /// <returns>Success or a message of failure.</returns>
        public OperationResult TryFindInAllEvents()
        {
            // Delegates the search in All Events to the controller who will alert the view that it must jump.
            return controller.TryJumpToEventInAllEvents(EventId) 
                ? OperationResult.Success 
                : new OperationResult(false, "Event not found.");
        }

        /// <summary>
        /// Finds <see cref="EventId"/> in the Filtered Events view.
        /// </summary>
        /// <returns>Success or a message of failure.</returns>
        public OperationResult TryFindInFilteredEvents()
        {
            // Rejects a null EventId before the controller is asked to jump.
            if (EventId == null) return new OperationResult(false, "No event selected.");

            return controller.TryJumpToEventInFilteredEvents(EventId)
                ? OperationResult.Success
                : new OperationResult(false, "Event not found.");
        }

        /// <summary>
        /// Finds <see cref="EventId"/> in the Selection view.
        /// </summary>
        /// <param name="selectionId">Id of the selection which contains the event.</param>
        /// <returns>Success or a message of failure.</returns>
        public OperationResult TryFindInSelection(SelectionId selectionId)
        {
            // The selection is checked before the event, so when both are missing the user sees
            // the selection message.
            if (selectionId == null) return new OperationResult(false, "No selection selected.");
            if (EventId == null) return new OperationResult(false, "No event selected.");

            return controller.TryJumpToEventInSelection(selectionId, EventId)
                ? OperationResult.Success
                : new OperationResult(false, "Event not found.");
        }

        #endregion

        #region OTHER METHODS /////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Reloads the view of the selections so that they are available for use in <see cref="SelectionsView"/>.
        /// </summary>
        public void RefreshSelections()
        {
            // The list is cleared and refilled from scratch on each refresh. Stale selections from
            // the previous event never survive.
            selections.Clear();

            foreach (var sel in queries.GetSolteniaKbQueries().FetchSelectionsContainingEventId(EventId))
                selections.Add(sel);
        }

        /// <summary>
        /// Returns whether the Events of Selection table currently has events.
        /// </summary>
        /// <returns>Whether the Events of Selection table currently has events.</returns>
        public bool HasEvents()
            => queries.GetSolteniaKbQueries().HasEvents();

        #endregion

        #region IEventFinderObserver ////////////////////////////////////////////////////////////////////

        IEventFinderPresenter IEventFinderObserver.Presenter { get; set; }

        void IEventFinderObserver.OnSelectionInserted(object sender, SelectionInsertedArgs e)
        {
            // This in spite of the case when the user attempts to insert a too long label which has been truncated.
            selections.Remove(selections.Where(x => x.Id == e.ID).FirstOrDefault());

            // A newly inserted selection is listed only if it contains the current event, matching
            // what RefreshSelections would fetch.
            if (ContainsEvent(e.ID))
            {
                // Built from the event args rather than refetched. The label is the one the args
                // carry.
                var selection = new Selection(e.ID, e.SelectionLabel, e.CreationTime, e.LastModifiedTime);
                selections.Add(selection);
            }
        }

        /// <summary>
        /// Whether the selection holds the current event, as RefreshSelections would fetch it.
        /// </summary>
        private bool ContainsEvent(SelectionId selectionId)
            => queries.GetSolteniaKbQueries().FetchSelectionsContainingEventId(EventId).Any(selection => selection.Id == selectionId);

        void IEventFinderObserver.OnSelectionDeleted(object sender, SelectionDeletedArgs e)
        {
            var selection = selections.Where(x => x.Id == e.ID).FirstOrDefault();
            selections.Remove(selection);
        }

        void IEventFinderObserver.OnSelectionUpdated(object sender, SelectionUpdatedArgs e)
        {
            // An update replaces the entry: the old one is removed and a new one is built from the
            // args, so the sorted view re-places it by its possibly changed label.
            var selection = selections.Where(x => x.Id == e.ID).FirstOrDefault();
            selections.Remove(selection);
            if (!ContainsEvent(e.ID))
                return;
            var sel = new Selection(e.ID, e.SelectionLabel, e.CreationTime, e.LastModifiedTime);
            selections.Add(sel);
        }

        void IEventFinderObserver.OnProcessedCmdSequence(object sender, SolteniaKbManagerEventArgs e)
        {
            // The engine's tables are refilled only once the sequence ends, so a selection that
            // just received the current event is found only now.
            RefreshSelections();
        }
        #endregion

        #region IEventsTabPanelViewModelObserver //////////////////////////////////////////////////////

        IEventsTabPanelViewModelPresenter IEventsTabPanelViewModelObserver.Presenter { get; set; }

        void IEventsTabPanelViewModelObserver.OnFilteredEventPanelHasVisibleItemChanged(object sender, EventArgs e)
        {
            // Recomputes the filtered-jump flag whenever the filtered panel's visible items
            // change, even when EventId has not changed.
            UpdateCanJumpToFilteredEvents();
        }
        #endregion
    }
}
