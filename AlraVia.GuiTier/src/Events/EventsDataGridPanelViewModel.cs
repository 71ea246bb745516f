using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using SellaTo.Controllers.Events;
using SellaTo.Presenters.Events;
using SellaTo.Info.Views;
using SellaTo.Info.TypedKeys;
using SellaTo.Utils;
using SellaTo.Engine;

namespace AlraVia.GuiTier.Events;

/// <summary>
///   Represents a container for a WPF DataGrid for displaying events.
/// </summary>
public sealed class EventsDataGridPanelViewModel : BaseViewModel, IEventTableViewObserver, IPeriodFormatter, IDisposable
{
    /// <summary>   Controller. </summary>
    private readonly IEventTableViewController controller;

    /// <summary>   The current item. </summary>
    private EventTableView? currentItem;

    /// <summary>   Identifier for the display event. </summary>
    private EventId? displayEventId;

    /// <summary>   True if has visible item, false if not. </summary>
    private bool hasVisibleItem;

    /// <summary>   The items. </summary>
    private readonly ObservableCollection<EventTableView> items = new();

    /// <summary>   The displayed date column header. </summary>
    private string displayedDateColumnHeader = "Displayed date";

    /// <summary>   The event label column header. </summary>
    private string eventLabelColumnHeader = "Event";

    /// <summary>   The event language column header. </summary>
    private string eventLanguageColumnHeader = "Text language";

    /// <summary>   Initialises a new instance of the &lt;see cref="EventsDataGridPanelViewModel"/&gt; class.
    /// </summary>
    /// <exception cref="ArgumentNullException">   Thrown when one or more required arguments are null. </exception>
    /// <param name="controller">               The controller.   </param>
    /// <param name="presenter">                The presenter. </param>
    /// <param name="filter">                   (Optional) The filter defining a collection view filter. </param>
    public EventsDataGridPanelViewModel(IEventTableViewController controller,
        IEventTableViewPresenter presenter, Predicate<object>? filter = null)
    {
        // Both arguments are checked before this instance registers with the presenter.
        if (controller == null)
            throw new ArgumentNullException("controller");

        if (presenter == null)
            throw new ArgumentNullException("presenter");

        // Associate registers this instance as the presenter's observer, and Dispose undoes it by
        // associating null.
        this.controller = controller;
        ((IEventTableViewObserver)this).Associate(presenter);

        // The default view is the one shared by every caller asking for a view of the same
        // collection. Since items is private, only this panel shapes it. A null filter shows every
        // item.
        ItemsView = CollectionViewSource.GetDefaultView(items);
        ItemsView.Filter = filter;

        // Rows sort by date, then label, then language display name. These paths are resolved by
        // name at run time, so they must match EventTableView property names.
        ItemsView.SortDescriptions.Add(new SortDescription("EventDate", ListSortDirection.Ascending));
        ItemsView.SortDescriptions.Add(new SortDescription("EventLabel", ListSortDirection.Ascending));
        ItemsView.SortDescriptions.Add(new SortDescription("EventLanguage.DisplayName", ListSortDirection.Ascending));

        // Keeps CurrentItem in step with the view. The CurrentItem setter moves the view in
        // return, so selection can be driven from either side.
        ItemsView.CurrentChanged += (sender, e) =>
        {
            CurrentItem = ItemsView.CurrentItem as EventTableView;
        };

        // Refreshes, filtering, inserts and removals all change the view, so HasVisibleItem follows
        // every one of them.
        ItemsView.CollectionChanged += (sender, e) => HasVisibleItem = !ItemsView.IsEmpty;
    }

    /// <summary>   Finaliser. </summary>
    ~EventsDataGridPanelViewModel()
    {
        // Runs the same path as Dispose, so the presenter association is dropped even when Dispose
        // is never called.
        Dispose();
    }

    /// <summary>   Releases the resources used by this <see cref="EventsDataGridPanelViewModel" />. </summary>
    public void Dispose()
    {
        if (IsDisposed == false)
        {
            ((IEventTableViewObserver)this).Associate(null);
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>   Value indicating whether this object is disposed. </summary>
    public bool IsDisposed { get; private set; }

    /// <summary>   Gets or sets the displayed date column header. </summary>
    public string DisplayedDateColumnHeader { get => displayedDateColumnHeader; set => SetProperty(ref displayedDateColumnHeader, value); }

    /// <summary>   Gets or sets the label column header, </summary>
    public string EventLabelColumnHeader { get => eventLabelColumnHeader; set => SetProperty(ref eventLabelColumnHeader, value); }

    /// <summary>   Gets or sets the event language column header. </summary>
    public string EventLanguageColumnHeader { get => eventLanguageColumnHeader; set => SetProperty(ref eventLanguageColumnHeader, value); }

    /// <summary>   Replace all of the <see cref="items"/> by the result of the query creating the one
    ///             (unique) default grid panel. </summary>
    public void Refresh()
    {
        // Every row is rebuilt as a new wrapper, so the previous CurrentItem reference no longer
        // belongs to the list.
        items.Clear();

        foreach (IEventTableView e in controller.FetchEvents())
        {
            items.Add(new EventTableView(e));
        }

        // Selects the first row in sorted, filtered order; with no visible rows there is no
        // current item.
        ItemsView.MoveCurrentToFirst();
    }

    /// <summary>   Is this event is shown. </summary>
    /// <param name="eventId">  Identifier for the event. </param>
    /// <returns>   True if shown, false if not.    </returns>
    public bool IsShown(EventId eventId)
    {
        // Only rows that pass the filter count, so an event that is loaded but filtered out
        // reports false.
        return ItemsView.Cast<EventTableView>().Any(x => x.EventId == eventId);
    }

    /// <summary>   Gets the items view. </summary>
    public ICollectionView ItemsView { get; }

    /// <summary>   Apply the filter. </summary>
    public void ApplyFilter()
    {
        // Re-runs the filter and sort on the rows already loaded.
        ItemsView.Refresh();

        // If nothing is current after filtering, the first visible row is selected.
        if (CurrentItem is null)
        {
            ItemsView.MoveCurrentToFirst();
        }
    }

    /// <summary>   Gets or sets the current item or null if no result. </summary>
    public EventTableView? CurrentItem { get => currentItem; set => SetProperty(ref currentItem, value, nameof(CurrentItem), null, OnCurrentItemChanged); }

    /// <summary>   Executes the 'current item changed' operation. </summary>
    /// <param name="value">    The value. </param>
    private void OnCurrentItemChanged(EventTableView? value)
    {
        // The controller learns only whether something is selected, not which event.
        ItemsView.MoveCurrentTo(value);
        controller.OnHasSelectionChanged(value is not null);
    }

    /// <summary>   Try move current to event identifier. </summary>
    /// <exception cref="ArgumentNullException">   Thrown when one or more required arguments are null. </exception>
    /// <param name="eventId">  The event identifier. </param>
    /// <returns>   True if it succeeds, false if it fails. </returns>
    public bool TryMoveCurrentToEventId(EventId eventId)
    {
        if (eventId is null)
            throw new ArgumentNullException("eventId");

        // Searches all loaded rows, including ones the filter hides.
        EventTableView? item = items.Where(item => item.EventId == eventId).FirstOrDefault();

        if (item is null)
            return false;

        return ItemsView.MoveCurrentTo(item);
    }

    /// <summary>   Occures when the value of the DisplayEventId property has changed. </summary>
    [Browsable(true)]
    [Category("Property Changed")]
    [Description("Occures when the value of the DisplayEventId property has changed.")]
    public event EventHandler? DisplayEventIdChanged;

    /// <summary>   Gets or sets the display event identifier. </summary>
    public EventId? DisplayEventId { get => displayEventId; private set => SetProperty(ref displayEventId, value, nameof(DisplayEventId), null, OnDisplayEventIdChanged); }

    /// <summary>   Executes the 'display event identifier changed' operation. </summary>
    /// <param name="newValue"> The new value. </param>
    private void OnDisplayEventIdChanged(EventId? newValue)
    {
        DisplayEventIdChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>   Occures when the value of the HasVisibleItem property has changed. </summary>
    [Browsable(true)]
    [Category("Property Changed")]
    [Description("Occures when the value of the HasVisibleItem property has changed.")]
    public event EventHandler? HasVisibleItemChanged;

    /// <summary>   True if the DataGrid contains one or more visible items. </summary>
    public bool HasVisibleItem
    {
        get => hasVisibleItem;
        private set => SetProperty(ref hasVisibleItem, value, nameof(HasVisibleItem), null, OnHasVisibleItemChanged);
    }

    /// <summary>   Executes the 'has visible item changed' operation. </summary>
    /// <param name="value">    The value. </param>
    private void OnHasVisibleItemChanged(bool value)
    {
        HasVisibleItemChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>   Handles a selection change on a view. </summary>
    /// <param name="n">    An int to process. </param>
    internal void HandleViewSelectionChanged(int n)
    {
        // Only a single selected row names an event to display. Zero or several rows clear it, so
        // n = 3 gives null.
        DisplayEventId = (n == 1) ? CurrentItem?.EventId : null;
    }

    /// <summary>   Attempts to remove an item. </summary>
    /// <param name="item"> The item. </param>
    /// <returns>   True if it succeeds, false if it fails. </returns>
    private bool TryRemoveItem(EventTableView? item)
    {
        // Remove returns false when the item is no longer in the list.
        return item is not null && items.Remove(item);
    }

    /// <summary>   Gets or sets the event presenter. </summary>
    IEventTableViewPresenter? IEventTableViewObserver.Presenter { get; set; }

    /// <summary>   Executes the 'event inserted' action. </summary>
    /// <param name="sender">   Source of the event.        </param>
    /// <param name="e">        Event information to send to registered event handlers. </param>
    void IEventTableViewObserver.OnEventInserted(object? sender, EventTableViewInsertedEventArgs e)
    {
        // Any row already holding this identifier is dropped first, so the event appears once.
        // When none exists, Remove gets null and returns false.
        items.Remove(items.Where(x => x.EventId == e.Event.EventId).FirstOrDefault());

        EventTableView newItem = new (e.Event);
        items.Add(newItem);

        // The inserted event becomes the current row.
        ItemsView.MoveCurrentTo(newItem);
    }

    /// <summary>   Executes the 'event removed' action. </summary>
    /// <param name="sender">   Source of the event.        </param>
    /// <param name="e">        Event information to send to registered event handlers. </param>
    void IEventTableViewObserver.OnEventRemoved(object? sender, EventTableViewDeletedEventArgs e)
    {
        // The current identifier and position are saved before removal, because removing a row can
        // move or clear the view's current item.
        EventId? backupEventId = CurrentItem?.EventId;
        int backupPosition = ItemsView.CurrentPosition;

        TryRemoveItem(items.Where(x => x.EventId == e.ID).FirstOrDefault());

        EventTableView? item = items.Where(
            item => item.EventId == backupEventId).FirstOrDefault();

        // If the current row was the one removed, the same position is kept, clamped to the last
        // index. With five rows and the fifth removed, position 4 becomes min(4, 3) = 3. An
        // emptied list gives -1, so no row is current.
        if (item == null)
            ItemsView.MoveCurrentToPosition(Math.Min(backupPosition, ItemsView.Cast<EventTableView>().Count() - 1));
        else
            ItemsView.MoveCurrentTo(item);
    }

    /// <summary>   Executes the 'event updated' action. </summary>
    /// <param name="sender">   Source of the event.        </param>
    /// <param name="e">        Event information to send to registered event handlers. </param>
    void IEventTableViewObserver.OnEventUpdated(object? sender, EventTableViewUpdatedEventArgs e)
    {
        // Updates for events not in the list are ignored.
        EventTableView? item = items.Where(x => x.EventId == e.Event.EventId).FirstOrDefault();
        if (item is null)
        {
            return;
        }
        else
        {
            // The row is replaced by a new wrapper rather than changed in place. Adding it back
            // lets the sorted view place it by its new date, label and language.
            items.Remove(item);
        }

        EventTableView newItem = new (e.Event);
        items.Add(newItem);

        // Selection moves to the replacement, because the old wrapper has left the list.
        ItemsView.MoveCurrentTo(newItem);
    }

    /// <summary>   Gets a displayed date string. </summary>
    /// <param name="period">           The time range.     </param>
    /// <param name="eventLanguage">    The event language. </param>
    /// <param name="formatSource">     Source for the format. </param>
    /// <param name="defaultAppLanguage">   The default application language. </param>
    /// <returns>   The event period in local date and time text formatted.  </returns>
    public string GetEventPeriodStr(VagueLocalJulianSecondInterval? period, Language eventLanguage,
        OptionSource formatSource, Language defaultAppLanguage)
    {
        // Formatting is left to the controller, so this grid and the details panel share the same
        // date text rules.
        return controller.GetEventPeriodStr(period, eventLanguage, formatSource, defaultAppLanguage);
    }
}
