/*
 * Composes one tab panel from three child view models (all events, filtered events and manual
 * selections) and exposes a single DisplayEventId that follows whichever tab SelectedEventView
 * names. Each child's DisplayEventIdChanged routes into RefreshDisplayEventId, which copies the
 * active tab's id into DisplayEventId and so raises DisplayEventIdChanged for listeners above. The
 * filtered panel's HasVisibleItemChanged is re-raised with this object as sender. The jump methods
 * ask one child to move to an event and switch the tab only when that child reports success, and
 * Dispose passes down to the three children.
 */
using System;
using SellaTo;
using SellaTo.Config;
using SellaTo.DataTier;
using SellaTo.Engine;
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;
using SellaTo.Info.Views;
using SellaTo.Info.AdditionalForm.Filters;
using System.ComponentModel;
using SellaTo.Info.Data;
using SellaTo.Presenters.Events;
using SellaTo.Presenters.EventsFilter;
using SellaTo.Controllers.Events;
using SellaTo.Controllers.Selections;
using SellaTo.Presenters.Orchestration;
using AlraVia.GuiTier.Events;
using System.Windows;
using System.Windows.Threading;
using AlraVia.GuiTier.Common;
using SellaTo.Utils;
using AlraVia.GuiTier.Events.Form;
using SellaTo.Presenters.Selections;
using AlraVia.GuiTier.Selections;

namespace AlraVia.GuiTier.Events
{
    public sealed class EventsTabPanelViewModel :
        BaseViewModel,
        IEventsTabPanelViewModelPresenter,
        IDisposable
    {
        private readonly IEventsTabPanelController controller;

        #region Constructor

        /// <summary>
        /// Every argument must be non-null. The same controller and event presenter feed both
        /// event-table children, while the selection controller and the two selection presenters go
        /// only to the selections child.
        /// </summary>
        public EventsTabPanelViewModel(
            IEventsTabPanelController controller,
            ISelectionPanelController selectionPanelController,

            IEventPresenter eventPresenter,
            ISelectionPresenter selectionPresenter,
            ISelectionEntryPresenter selectionEntryPresenter)
        {
            if (controller == null)
                throw new ArgumentNullException(nameof(controller));
            if (selectionPanelController == null)
                throw new ArgumentNullException(nameof(selectionPanelController));
            if (eventPresenter == null)
                throw new ArgumentNullException(nameof(eventPresenter));
            if (selectionPresenter == null)
                throw new ArgumentNullException(nameof(selectionPresenter));
            if (selectionEntryPresenter == null)
                throw new ArgumentNullException(nameof(selectionEntryPresenter));

            this.controller = controller;

            AllEventsPanelViewModel = new AllEventsPanelViewModel(controller, eventPresenter);
            AllEventsPanelViewModel.DisplayEventIdChanged += ChildCtrl_DisplayEventIdChanged;

            FilteredEventsPanelViewModel = new FilteredEventsPanelViewModel(controller, eventPresenter);
            FilteredEventsPanelViewModel.DisplayEventIdChanged += ChildCtrl_DisplayEventIdChanged;
            FilteredEventsPanelViewModel.HasVisibleItemChanged += FilteredEventsPanelViewModel_HasVisibleItemChanged;

            SelectionsPanelViewModel = new SelectionsPanelViewModel(selectionPanelController, selectionPresenter, selectionEntryPresenter);
            SelectionsPanelViewModel.DisplayEventIdChanged += ChildCtrl_DisplayEventIdChanged;

            // Subscriptions are wired before this call, so DisplayEventId starts from the initial
            // tab's child. selectedEventView still holds the enum's default value here, so that
            // value must be one of the three cases in RefreshDisplayEventId or construction throws
            // NotImplementedException.
            RefreshDisplayEventId();
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Frees managed and non managed resources, if needed.
        /// </summary>
        ~
        EventsTabPanelViewModel() { Dispose(); }

        /// <summary>
        /// Frees managed and non managed resources, if needed.
        /// </summary>
        public void
        Dispose()
        {
            // The IsDisposed guard makes repeated calls do nothing, so the finalizer calling
            // Dispose after an explicit Dispose has no further effect. SuppressFinalize inside the
            // guarded branch normally keeps the finalizer from running at all once Dispose has
            // been called.
            if (this.IsDisposed == false)
            {
                this.AllEventsPanelViewModel?.Dispose();
                this.FilteredEventsPanelViewModel?.Dispose();
                this.SelectionsPanelViewModel?.Dispose();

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

        #region AllEventsTable

        public AllEventsPanelViewModel AllEventsPanelViewModel { get; }

        #endregion

        #region FilterEventsTable

        public FilteredEventsPanelViewModel FilteredEventsPanelViewModel { get; }

        #endregion

        #region Selections

        public SelectionsPanelViewModel SelectionsPanelViewModel { get; }

        #endregion

        #region SelectedEventView

        /// <summary>
        /// Occures when the value of the SelectedEventView property has changed.
        /// </summary>
        [Browsable(true)]
        [Category("Property Changed")]
        [Description("Occures when the value of the SelectedEventView property has changed.")]
        public event EventHandler SelectedEventViewChanged;

        /// <summary>
        /// Backing field for the active tab; it keeps the enum's default until the setter is used,
        /// for example by a successful jump method.
        /// </summary>
        private EventView selectedEventView;

        public EventView
        SelectedEventView
        {
            get { return selectedEventView; }
            set
            {
                // Changing the view recomputes DisplayEventId and raises SelectedEventViewChanged,
                // so the shown id follows the new tab.
                SetProperty(ref selectedEventView, value, nameof(SelectedEventView), null, OnSelectedEventViewChanged);
            }
        }

        /// <summary>
        /// DisplayEventId is refreshed before SelectedEventViewChanged fires, so a handler of that
        /// event already reads the id of the new tab.
        /// </summary>
        private void
        OnSelectedEventViewChanged(EventView newValue)
        {
            RefreshDisplayEventId();
            SelectedEventViewChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region DisplayEventId

        /// <summary>
        /// Occures when the value of the DisplayEventId property has changed.
        /// </summary>
        [Browsable(true)]
        [Category("Property Changed")]
        [Description("Occures when the value of the DisplayEventId property has changed.")]
        public event EventHandler DisplayEventIdChanged;

        /// <summary>
        /// Written only through the private setter, and in this class only by
        /// RefreshDisplayEventId.
        /// </summary>
        private EventId displayEventId;

        /// <summary>
        /// First EventTable.SelectedItem.Id.
        /// </summary>
        public EventId
        DisplayEventId
        {
            get { return displayEventId; }
            private set
            {
                SetProperty(ref displayEventId, value, nameof(DisplayEventId), null, OnDisplayEventIdChanged);
            }
        }

        private void
        OnDisplayEventIdChanged(EventId newValue)
        {
            DisplayEventIdChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Any of the three children can trigger this, including those on inactive tabs. The switch
        /// still reads only the active tab's child, so a change in a hidden tab recomputes the same
        /// id.
        /// </summary>
        private void
        ChildCtrl_DisplayEventIdChanged(object sender, EventArgs e)
        {
            RefreshDisplayEventId();
        }

        /// <summary>
        /// The source is chosen by tab: with SelectedEventView = FilteredEvents, DisplayEventId
        /// becomes the filtered panel's DisplayEventId, and a null child yields null through the ?.
        /// operator.
        /// </summary>
        public void
        RefreshDisplayEventId()
        {
            switch (selectedEventView)
            {
                case EventView.AllEvents:
                    DisplayEventId = AllEventsPanelViewModel?.DisplayEventId;
                    break;
                case EventView.FilteredEvents:
                    DisplayEventId = FilteredEventsPanelViewModel?.DisplayEventId;
                    break;
                case EventView.Selections:
                    DisplayEventId = SelectionsPanelViewModel?.DisplayEventId;
                    break;
                // An EventView value without a case here throws, both from this method and from
                // every setter or child event that calls it, so each new enum member needs its own
                // case.
                default: throw new NotImplementedException("Missing code for EventView in DisplayEventId.");
            }
        }

        #endregion

        #region EventTableView presenter forwarding

        /// <summary>
        /// Occures when the value of the HasVisibleItem property has changed.
        /// </summary>
        public event EventHandler FilteredEventPanelHasVisibleItemChanged;

        /// <summary>
        /// Re-raised with this object as sender and empty args, so subscribers do not see the child
        /// instance.
        /// </summary>
        private void
        FilteredEventsPanelViewModel_HasVisibleItemChanged(object sender, EventArgs e)
        {
            FilteredEventPanelHasVisibleItemChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Yields false rather than throwing when the filtered child is null.
        /// </summary>
        public Boolean
        IsShownInFilteredEventsPanel(EventId eventId)
        {
            // Check if eventId event is currently displayed.
            return FilteredEventsPanelViewModel?.IsShown(eventId) ?? false;
        }

        #endregion

        #region Tab header text

        /// <summary>
        /// Header texts start with these English defaults and notify through SetProperty when
        /// replaced.
        /// </summary>
        string allEventsTabItemHeader = "All events";
        public string
        AllEventsTabItemHeader
        {
            get { return allEventsTabItemHeader; }
            set { SetProperty(ref allEventsTabItemHeader, value); }
        }

        string filteredEventsTabItemHeader = "Filtered events";
        public string
        FilteredEventsTabItemHeader
        {
            get { return filteredEventsTabItemHeader; }
            set { SetProperty(ref filteredEventsTabItemHeader, value); }
        }

        private string manualEventSelectionsTabItemHeader = "Manual event selections";
        public String
        ManualEventSelectionsTabItemHeader
        {
            get { return manualEventSelectionsTabItemHeader; }
            set { SetProperty(ref manualEventSelectionsTabItemHeader, value); }
        }

        #endregion

        /// <summary>
        /// Refreshes the children in this fixed order. Nothing here catches exceptions, so a throw
        /// from one child leaves the later ones unrefreshed.
        /// </summary>
        public void
        Refresh()
        {
            AllEventsPanelViewModel.Refresh();
            FilteredEventsPanelViewModel.Refresh();
            SelectionsPanelViewModel.Refresh();
        }

        /// <summary>
        /// Throws on a null id. On a false result the tab stays as it is, so SelectedEventView and
        /// DisplayEventId change only after a successful move in the child.
        /// </summary>
        public Boolean
        TryJumpToEventInAllEvents(EventId eventId)
        {
            if (eventId == null)
                throw new ArgumentNullException(nameof(eventId));

            var res = AllEventsPanelViewModel.TryJumpToEventInAllEvents(eventId);

            if (res)
                SelectedEventView = EventView.AllEvents;

            return res;
        }

        /// <summary>
        /// Same pattern for the filtered tab: success switches SelectedEventView to FilteredEvents,
        /// which in turn recomputes DisplayEventId from the filtered child.
        /// </summary>
        public Boolean
        TryJumpToEventInFilteredEvents(EventId eventId)
        {
            if (eventId == null)
                throw new ArgumentNullException(nameof(eventId));

            Boolean res = FilteredEventsPanelViewModel.TryJumpToEventInFilteredEvents(eventId);

            if (res)
                SelectedEventView = EventView.FilteredEvents;

            return res;
        }

        /// <summary>
        /// Both ids are required. Unlike the two boolean jumps, this returns the child's
        /// OperationResult unchanged, and only Succeeded == true switches the tab to Selections.
        /// </summary>
        public OperationResult
        TryJumpToEventInSelection(SelectionId selectionId, EventId eventId)
        {
            if (selectionId == null)
                throw new ArgumentNullException(nameof(selectionId));

            if (eventId == null)
                throw new ArgumentNullException(nameof(eventId));

            OperationResult res = SelectionsPanelViewModel.JumpToEventInSelection(selectionId, eventId);

            if (res.Succeeded == true)
                SelectedEventView = EventView.Selections;

            return res;
        }
    }
}
