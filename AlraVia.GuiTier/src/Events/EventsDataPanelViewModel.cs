/*
 * Combines an events tab panel and an event details panel into one view model, so that the details
 * pane follows whichever event the tab panel displays. The constructor builds the tab view model
 * from the controllers and presenters and subscribes to its display-id and selected-view events.
 * It then builds the details view model, passing this object twice along with the tab view model.
 * Selected-view changes travel both ways between this object and the tab panel, while display-id
 * changes travel one way into the details pane. Jump and query calls are null-checked and then
 * handed to the tab panel or to the injected knowledge-base source.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SellaTo.Controllers.Events;
using SellaTo.Controllers.Selections;
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;
using SellaTo.Presenters.Events;
using SellaTo.Presenters.Tags;
using SellaTo.Presenters.Guids;
using SellaTo.Presenters.Selections;
using SellaTo.Presenters.Orchestration;
using AlraVia.GuiTier.Orchestration;

namespace AlraVia.GuiTier.Events
{
    public sealed class EventsDataPanelViewModel : BaseViewModel, IEventFinderQueries, ISolteniaKbQueryable, IEventFinderController, IDisposable
    {
        public bool IsDisposed { get; private set; } = false;

        public EventsDataPanelViewModel(
            ISolteniaKbQueryable solteniaKbQueryable,
            IEventsTabPanelController eventsTabPanelController,
            ISelectionPanelController selectionPanelController,
            IEventDetailsController eventDetailsController,
            IEventPresenter eventPresenter,
            ISelectionPresenter selectionPresenter,
            ISelectionEntryPresenter selectionEntryPresenter,
            IGuidPresenter guidPresenter,
            ITagPresenter tagPresenter,
            IEventFinderPresenter eventFinderPresenter
            )
        {
            // Every dependency is checked before any is stored or used, so a null argument throws
            // before any child view model is created or any handler is subscribed.
            if (solteniaKbQueryable is null) throw new ArgumentNullException(nameof(solteniaKbQueryable));
            if (eventsTabPanelController is null) throw new ArgumentNullException(nameof(eventsTabPanelController));
            if (selectionPanelController is null) throw new ArgumentNullException(nameof(selectionPanelController));
            if (eventDetailsController is null) throw new ArgumentNullException(nameof(eventDetailsController));
            if (eventPresenter is null) throw new ArgumentNullException(nameof(eventPresenter));
            if (selectionPresenter is null) throw new ArgumentNullException(nameof(selectionPresenter));
            if (selectionEntryPresenter is null) throw new ArgumentNullException(nameof(selectionEntryPresenter));
            if (guidPresenter is null) throw new ArgumentNullException(nameof(guidPresenter));
            if (tagPresenter is null) throw new ArgumentNullException(nameof(tagPresenter));
            if (eventFinderPresenter is null) throw new ArgumentNullException(nameof(eventFinderPresenter));
            this.solteniaKbQueryable = solteniaKbQueryable;
            EventsTabPanelViewModel = new EventsTabPanelViewModel(eventsTabPanelController, selectionPanelController, eventPresenter, selectionPresenter, selectionEntryPresenter);
            // These two handlers are the only route by which the details pane and
            // SelectedEventView learn of changes made inside the tab panel.
            EventsTabPanelViewModel.DisplayEventIdChanged += EventsTabPanelViewModel_DisplayEventIdChanged;
            EventsTabPanelViewModel.SelectedEventViewChanged += EventsTabPanelViewModel_SelectedEventViewChanged;
            EventDetailsPanelViewModel = new EventDetailsPanelViewModel(
                this,
                eventDetailsController,
                this,
                guidPresenter,
                tagPresenter,
                eventFinderPresenter,
                EventsTabPanelViewModel
                );
            // No setter has run yet, so selectedEventView still holds its default of null, and the
            // tab panel starts with no selected event view.
            EventsTabPanelViewModel.SelectedEventView = SelectedEventView;
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization once it
        /// has run.
        /// </summary>
        ~EventsDataPanelViewModel()
        {
            Dispose();
        }

        public void Dispose()
        {
            // The flag makes repeated calls no-ops, so the child view models are disposed at most
            // once.
            if (!IsDisposed)
            {
                EventsTabPanelViewModel?.Dispose();
                EventDetailsPanelViewModel?.Dispose();
                IsDisposed = true;
                GC.SuppressFinalize(this);
            }
        }

        public EventsTabPanelViewModel EventsTabPanelViewModel { get; }
        public EventDetailsPanelViewModel EventDetailsPanelViewModel { get; }

        private readonly ISolteniaKbQueryable solteniaKbQueryable;

        private EventView selectedEventView;
        public EventView SelectedEventView
        {
            get => selectedEventView;
            // The callback given to SetProperty passes the new value down to the tab panel.
            set => SetProperty(ref selectedEventView, value, nameof(SelectedEventView), null, newValue => OnSelectedEventViewChanged(newValue));
        }

        private void OnSelectedEventViewChanged(EventView newValue)
        {
            EventsTabPanelViewModel.SelectedEventView = newValue;
        }

        /// <summary>
        /// Suspends detail updates while the tab panel refreshes, so any DisplayEventIdChanged it
        /// raises meanwhile does not reload the details pane; the pane is then cleared and loaded
        /// once from the final display id, so that its tags, GUIDs and selections reload even when
        /// another knowledge base's event has the same id. If the tab refresh throws, the flag is
        /// still cleared but the details pane is not reloaded.
        /// </summary>
        public void Refresh()
        {
            suspendRefreshEventDetailsCtrls = true;
            try
            {
                EventsTabPanelViewModel.Refresh();
            }
            finally
            {
                suspendRefreshEventDetailsCtrls = false;
            }
            EventDetailsPanelViewModel.SetEvent(null);
            RefreshEventDetailsCtrls();
        }

        /// <summary>
        /// True only while Refresh is running the tab panel's own refresh. While it is set,
        /// RefreshEventDetailsCtrls returns early and leaves the details pane untouched.
        /// </summary>
        private bool suspendRefreshEventDetailsCtrls = false;

        /// <summary>
        /// Each display-id change reloads the details pane, except during a Refresh, which reloads
        /// it once at the end.
        /// </summary>
        private void EventsTabPanelViewModel_DisplayEventIdChanged(object sender, EventArgs e)
        {
            RefreshEventDetailsCtrls();
        }

        private void EventsTabPanelViewModel_SelectedEventViewChanged(object sender, EventArgs e)
        {
            // Copies the tab panel's selection into this object's property. The setter then
            // forwards it back to the tab panel through OnSelectedEventViewChanged.
            SelectedEventView = EventsTabPanelViewModel.SelectedEventView;
        }

        /// <summary>
        /// Reads the tab panel's current display id and hands it to the details pane. For example,
        /// if the tab panel now shows event 7, the details pane is set to event 7.
        /// </summary>
        private void RefreshEventDetailsCtrls()
        {
            if (suspendRefreshEventDetailsCtrls) return;
            EventId eventId = EventsTabPanelViewModel.DisplayEventId;
            EventDetailsPanelViewModel.SetEvent(eventId);
        }

        public bool TryJumpToEventInAllEvents(EventId eventId)
        {
            // Null ids are rejected here with ArgumentNullException before the call reaches the
            // tab panel.
            if (eventId is null) throw new ArgumentNullException(nameof(eventId));
            return EventsTabPanelViewModel.TryJumpToEventInAllEvents(eventId);
        }

        public bool TryJumpToEventInFilteredEvents(EventId eventId)
        {
            if (eventId is null) throw new ArgumentNullException(nameof(eventId));
            return EventsTabPanelViewModel.TryJumpToEventInFilteredEvents(eventId);
        }

        public bool TryJumpToEventInSelection(SelectionId selectionId, EventId eventId)
        {
            if (selectionId is null) throw new ArgumentNullException(nameof(selectionId));
            if (eventId is null) throw new ArgumentNullException(nameof(eventId));
            // The tab panel returns a result object, and only its Succeeded flag reaches the
            // caller.
            return EventsTabPanelViewModel.TryJumpToEventInSelection(selectionId, eventId).Succeeded;
        }

        /// <summary>
        /// An explicit interface implementation, so it can be called only through
        /// IEventFinderQueries. Unlike the jump methods, it does not null-check the id.
        /// </summary>
        bool IEventFinderQueries.IsShownInFilteredEventsPanel(EventId eventId)
        {
            return EventsTabPanelViewModel.IsShownInFilteredEventsPanel(eventId);
        }

        /// <summary>
        /// Answers by delegating to the knowledge-base source given to the constructor. That is
        /// what lets this object serve as a query source for the details view model.
        /// </summary>
        ISolteniaKbQueries ISolteniaKbQueryable.GetSolteniaKbQueries()
        {
            return solteniaKbQueryable.GetSolteniaKbQueries();
        }
    }
}
