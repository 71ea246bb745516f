/*
 * Hosts three event views as tab items: an all-events panel, a filtered-events panel and a
 * selections panel. It forwards view models, the message box service, prompt callbacks and layout
 * sizes to those panels. The current tab is held in the SelectedEventView dependency property,
 * which the constructor binds two-way to the same-named property of the DataContext, the view
 * model set through ViewModel. A new value of that property selects the matching tab in its change
 * callback, and the tab selection handler writes the chosen tab back into the property. Because
 * the property system skips the callback when a value is unchanged, that round trip stops after
 * one pass.
 */
using SellaTo;
using SellaTo.Engine;
using SellaTo.Info.Data;
using SellaTo.LogicTier;
using SellaTo.Utils;
using AlraVia.GuiTier.Selections;
using AlraVia.GuiTier.Services;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace AlraVia.GuiTier.Events
{
  /// <summary>
  /// Interaction logic for EventsTabPanel.xaml
  /// </summary>
  public partial class EventsTabPanel : UserControl
  {
    #region Private Variables
    /// <summary>
    /// Serialises add and remove on EditEventCommand, so the two subscriptions made for each
    /// handler happen as one step relative to other calls through this accessor.
    /// </summary>
    private readonly object editEventCommandLock = new object();
    private EventsTabPanelViewModel viewModel;
    private IMessageBoxService messageBoxService;
    #endregion // Private Variables
    #region Public Properties
    [Browsable (false)]
    public EventsTabPanelViewModel ViewModel {
      get => viewModel;
      set {
        // When the value is the same, the setter returns early. A null value clears all three
        // children and the DataContext, which leaves the SelectedEventView binding with no source
        // object.
        if (viewModel == value)
          return;
        viewModel = value;
        allEventsPanel.ViewModel =
          value?.AllEventsPanelViewModel;
        filteredEventsPanel.ViewModel =
          value?.FilteredEventsPanelViewModel;
        selectionsPanel.ViewModel =
          value?.SelectionsPanelViewModel;
        // DataContext is the source of the two-way SelectedEventView binding made in the
        // constructor, so assigning it ties the current tab to this view model.
        DataContext = value;
      }
    }
    public EventView SelectedEventView {
      get => (EventView)GetValue(SelectedEventViewProperty);
      set {
        SetValue(SelectedEventViewProperty, value);
        // Setting through this wrapper also asks the view model to refresh its displayed event id.
        // WPF bindings set the dependency property directly and skip this wrapper, so the refresh
        // runs only for code that assigns the property, such as the tab handler below.
        viewModel?.RefreshDisplayEventId();
      }
    }
    static void OnSelectedEventViewPropertyChanged (
      DependencyObject source,
      DependencyPropertyChangedEventArgs e)
    {
      // Runs only when the value actually changes, and source is always an EventsTabPanel because
      // the property is registered on that type. Selecting a tab item leads the handler below to
      // write the same value back, and that write does not call this method again.
      switch ((EventView)e.NewValue) {
      case EventView.AllEvents:
        (source as EventsTabPanel).allEventsTabItem.IsSelected = true;
        break;
      case EventView.FilteredEvents:
        (source as EventsTabPanel).filteredEventsTabItem.IsSelected = true;
        break;
      case EventView.Selections:
        (source as EventsTabPanel).manualEventSelectionsTabItem.IsSelected = true;
        break;
      // Any value outside the three handled names, such as an integer cast to EventView, throws
      // from inside the property change.
      default:
        throw new NotImplementedException(
          "Missing code for EventView in " +
          "SelectedEventView setter.");
      }
    }
    /// <summary>
    /// Registered with AllEvents as the default. The callback does not fire for the default itself,
    /// so until a different value is set, the tab control keeps whatever tab it starts with.
    /// </summary>
    public static readonly DependencyProperty SelectedEventViewProperty =
      DependencyProperty.Register (
        nameof (SelectedEventView),
        typeof (EventView),
        typeof (EventsTabPanel),
        new FrameworkPropertyMetadata (EventView.AllEvents,
          new PropertyChangedCallback (OnSelectedEventViewPropertyChanged)));
    #region Backend Props
    /// <summary>
    /// These properties keep no state: each one reads or writes a size on one of the three child
    /// panels, the one named by its prefix.
    /// </summary>
    public double AllEventsDateColumnWidth {
      get => allEventsPanel.DateColumnWidth;
      set => allEventsPanel.DateColumnWidth = value;
    }
    public double AllEventsEventLabelColumnWidth {
      get => allEventsPanel.EventLabelColumnWidth;
      set => allEventsPanel.EventLabelColumnWidth = value;
    }
    public double AllEventsEventLanguageColumnWidth {
      get => allEventsPanel.EventLanguageColumnWidth;
      set => allEventsPanel.EventLanguageColumnWidth = value;
    }
    public double FilteredEventsDateColumnWidth {
      get => filteredEventsPanel.DateColumnWidth;
      set => filteredEventsPanel.DateColumnWidth = value;
    }
    public double FilteredEventsEventLabelColumnWidth {
      get => filteredEventsPanel.EventLabelColumnWidth;
      set => filteredEventsPanel.EventLabelColumnWidth = value;
    }
    public double FilteredEventsEventLanguageColumnWidth {
      get => filteredEventsPanel.EventLanguageColumnWidth;
      set => filteredEventsPanel.EventLanguageColumnWidth = value;
    }
    public double SelectionsTablePanelDefWidth {
      get => selectionsPanel.SelectionsTablePanelDefWidth;
      set => selectionsPanel.SelectionsTablePanelDefWidth = value;
    }
    public double SelectionEntriesTablePanelDefWidth {
      get => selectionsPanel.SelectionEntriesTablePanelDefWidth;
      set => selectionsPanel.SelectionEntriesTablePanelDefWidth = value;
    }
    public double SelectionEntriesDateColumnWidth {
      get => selectionsPanel.SelectionEntriesDateColumnWidth;
      set => selectionsPanel.SelectionEntriesDateColumnWidth = value;
    }
    public double SelectionEntriesEventLabelColumnWidth {
      get => selectionsPanel.SelectionEntriesEventLabelColumnWidth;
      set => selectionsPanel.SelectionEntriesEventLabelColumnWidth = value;
    }
    public double SelectionEntriesEventLanguageColumnWidth {
      get => selectionsPanel.SelectionEntriesEventLanguageColumnWidth;
      set => selectionsPanel.SelectionEntriesEventLanguageColumnWidth = value;
    }
    #endregion // Backend Props
    [Browsable (false)]
    public Func<EventData> PromptForNewEvent {
      // The getter reads only the all-events panel, while the setter gives the same callback to
      // both the all-events and the selections panels, so both use one prompt.
      get => allEventsPanel.PromptForNewEvent;
      set {
        allEventsPanel.PromptForNewEvent = value;
        selectionsPanel.PromptForNewEvent = value;
      }
    }
    /// <summary>
    /// Each handler is attached to both the filtered-events and the selections panels, not to the
    /// all-events panel, so one subscription hears edit requests from either. Remove detaches it
    /// from both.
    /// </summary>
    public event EventHandler<LongEventArgs> EditEventCommand {
      add {
        lock (editEventCommandLock) {
          filteredEventsPanel.EditEventCommand += value;
          selectionsPanel.EditEventCommand += value;
        }
      }
      remove {
        lock (editEventCommandLock) {
          filteredEventsPanel.EditEventCommand -= value;
          selectionsPanel.EditEventCommand -= value;
        }
      }
    }
    [Browsable(false)]
    public Func<SelectionCoreData> PromptForNewSelection {
      // Only the selections panel receives these three selection prompts; the getter and setter
      // read and write its callback directly.
      get => selectionsPanel.PromptForNewSelection;
      set => selectionsPanel.PromptForNewSelection = value;
    }
    [Browsable(false)]
    public Func<(SelectionCoreData, SelectionWizardParams)> PromptForNewSelectionWizard {
      get => selectionsPanel.PromptForNewSelectionWizard;
      set => selectionsPanel.PromptForNewSelectionWizard = value;
    }
    [Browsable(false)]
    public Func<string, SelectionCoreData> PromptForUpdatedSelection {
      get => selectionsPanel.PromptForUpdatedSelection;
      set => selectionsPanel.PromptForUpdatedSelection = value;
    }
    [Browsable(false)]
    public IMessageBoxService MessageBoxService {
      get => messageBoxService;
      set {
        // Stored so the getter can return it, then handed to all three children with no equality
        // check, so repeating a set pushes it again.
        messageBoxService = value;
        allEventsPanel.MessageBoxService = value;
        filteredEventsPanel.MessageBoxService = value;
        selectionsPanel.MessageBoxService = value;
      }
    }
    #endregion // Public Properties
    #region CTOR
    public EventsTabPanel ()
    {
      // Creates the tab items and child panels that every accessor and the change callback
      // dereference.
      InitializeComponent();
      // The tab shown and the view model's view follow each other both ways, so a jump in the
      // view model selects its tab and a tab chosen by the user becomes the view model's view.
      SetBinding(SelectedEventViewProperty, new System.Windows.Data.Binding(nameof(SelectedEventView)) { Mode = System.Windows.Data.BindingMode.TwoWay });
    }
    #endregion // CTOR
    #region XAML Events
    private void eventsTabControl_SelectionChanged (object sender, SelectionChangedEventArgs e)
    {
      // Reads which tab item is selected rather than the event arguments, so any SelectionChanged
      // that reaches this handler maps the current tab onto the property. For example, picking the
      // filtered tab sets FilteredEvents, which flows to the view model through the binding and
      // refreshes the displayed event id through the setter. If no tab item is selected, the
      // handler throws.
      if (allEventsTabItem.IsSelected)
        SelectedEventView = EventView.AllEvents;
      else if (filteredEventsTabItem.IsSelected)
        SelectedEventView = EventView.FilteredEvents;
      else if (manualEventSelectionsTabItem.IsSelected)
        SelectedEventView = EventView.Selections;
      else
        throw new NotImplementedException(
          "Missing code for selected tab in eventsTabControl_SelectionChanged function.");
    }
    #endregion // XAML Events
  }
}
