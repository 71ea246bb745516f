/*
 * Wraps an events tab panel and an event details panel in one control and passes each setting on
 * to them. Setting ViewModel hands each child its own sub view model and makes the parent view
 * model this control's DataContext. Setting MessageBoxService pushes the same service to both
 * children. The prompt callbacks and the EditEventCommand event go only to the tab panel, and none
 * of them reach the details panel. The layout properties keep no state of their own: two row
 * heights live on this control's grid rows, and the rest read and write sizes held by the two
 * children, so the children built by InitializeComponent must exist before any of them is touched.
 */
using SellaTo;
using SellaTo.Engine;
using SellaTo.Info.Data;
using SellaTo.LogicTier;
using SellaTo.Utils;
using AlraVia.GuiTier.Services;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace AlraVia.GuiTier.Events
{
  /// <summary>
  /// Interaction logic for EventsDataPanel.xaml
  /// </summary>
  public partial class EventsDataPanel : UserControl
  {
    #region Private Variables
    /// <summary>
    /// Guards add and remove on EditEventCommand, so a subscription forwarded to the tab panel is
    /// not interleaved with another one made through this control.
    /// </summary>
    private readonly object editEventCommandLock = new object();
    /// <summary>
    /// Backing field for ViewModel; only the setter below changes it, and it changes the children's
    /// view models and the DataContext at the same time.
    /// </summary>
    private EventsDataPanelViewModel viewModel;
    /// <summary>
    /// Kept so the getter can return the service; each child receives its own reference to it when
    /// it is set.
    /// </summary>
    private IMessageBoxService messageBoxService;
    #endregion // Private Variables
    #region Public Properties
    [Browsable(false)]
    public EventsDataPanelViewModel ViewModel
    {
      get => viewModel;
      set {
        // When the value is the same, the setter returns early, so the children and the
        // DataContext are not reassigned. A null value still passes through and clears both
        // children's view models and the DataContext.
        if (viewModel == value)
          return;
        viewModel = value;
        // Each child gets only its own part of the parent view model; ?. turns a null parent into
        // null for the child instead of throwing.
        eventsTabPanel.ViewModel = value?.EventsTabPanelViewModel;
        eventDetailsPanel.ViewModel = value?.EventDetailsPanelViewModel;
        // Makes bindings in this control's own XAML resolve against the parent view model, not
        // against the children's parts of it.
        DataContext = value;
      }
    }
    [Browsable(false)]
    public IMessageBoxService MessageBoxService {
      get => messageBoxService;
      set {
        // There is no equality check here, so every set pushes the reference to both children
        // again, null included.
        messageBoxService = value;
        eventsTabPanel.MessageBoxService = value;
        eventDetailsPanel.MessageBoxService = value;
      }
    }
    [Browsable(false)]
    public Func<EventData> PromptForNewEvent {
      // Reads and writes the tab panel's callback directly; nothing is stored on this control.
      get => eventsTabPanel.PromptForNewEvent;
      set => eventsTabPanel.PromptForNewEvent = value;
    }
    /// <summary>
    /// The custom accessors forward each subscriber to the tab panel, so the handler is raised from
    /// inside that panel and receives whatever sender the panel passes, not this control.
    /// </summary>
    public event EventHandler<LongEventArgs> EditEventCommand {
      add {
        lock (editEventCommandLock) {
          eventsTabPanel.EditEventCommand += value;
        }
      }
      remove {
        lock (editEventCommandLock) {
          eventsTabPanel.EditEventCommand -= value;
        }
      }
    }
    [Browsable(false)]
    public Func<SelectionCoreData> PromptForNewSelection {
      get => eventsTabPanel.PromptForNewSelection;
      set => eventsTabPanel.PromptForNewSelection = value;
    }
    [Browsable(false)]
    public Func<(SelectionCoreData, SelectionWizardParams)> PromptForNewSelectionWizard {
      get => eventsTabPanel.PromptForNewSelectionWizard;
      set => eventsTabPanel.PromptForNewSelectionWizard = value;
    }
    [Browsable(false)]
    public Func<string, SelectionCoreData> PromptForUpdatedSelection {
      get => eventsTabPanel.PromptForUpdatedSelection;
      set => eventsTabPanel.PromptForUpdatedSelection = value;
    }
    #endregion // Public Properties
    #region XAML Persistence Properties
    [Browsable(false)]
    public double EventTablesRowDefHeight {
      // Returns the bare number of the row's GridLength, whatever its unit. The setter always
      // writes star units, so setting 3 gives the row 3* and it takes a share of the star space
      // relative to the other star row.
      get => eventTablesRowDef.Height.Value;
      set => eventTablesRowDef.Height = new GridLength(value, GridUnitType.Star);
    }
    [Browsable(false)]
    public double EventDetailsRowDefHeight {
      // Works like the row above, with values that are star weights. If these two are the only
      // star rows, setting 3 above and 1 here gives this row a quarter of the star space.
      get => eventDetailsRowDef.Height.Value;
      set => eventDetailsRowDef.Height = new GridLength(value, GridUnitType.Star);
    }
    [Browsable(false)]
    public double AllEventsDateColumnWidth {
      get => eventsTabPanel.AllEventsDateColumnWidth;
      set => eventsTabPanel.AllEventsDateColumnWidth = value;
    }
    [Browsable(false)]
    public double AllEventsEventLabelColumnWidth {
      get => eventsTabPanel.AllEventsEventLabelColumnWidth;
      set => eventsTabPanel.AllEventsEventLabelColumnWidth = value;
    }
    [Browsable(false)]
    public double AllEventsEventLanguageColumnWidth {
      get => eventsTabPanel.AllEventsEventLanguageColumnWidth;
      set => eventsTabPanel.AllEventsEventLanguageColumnWidth = value;
    }
    [Browsable(false)]
    public double FilteredEventsDateColumnWidth {
      get => eventsTabPanel.FilteredEventsDateColumnWidth;
      set => eventsTabPanel.FilteredEventsDateColumnWidth = value;
    }
    [Browsable(false)]
    public double FilteredEventsEventLabelColumnWidth {
      get => eventsTabPanel.FilteredEventsEventLabelColumnWidth;
      set => eventsTabPanel.FilteredEventsEventLabelColumnWidth = value;
    }
    [Browsable(false)]
    public double FilteredEventsEventLanguageColumnWidth {
      get => eventsTabPanel.FilteredEventsEventLanguageColumnWidth;
      set => eventsTabPanel.FilteredEventsEventLanguageColumnWidth = value;
    }
    [Browsable(false)]
    public double SelectionsTablePanelDefWidth {
      get => eventsTabPanel.SelectionsTablePanelDefWidth;
      set => eventsTabPanel.SelectionsTablePanelDefWidth = value;
    }
    [Browsable(false)]
    public double SelectionEntriesTablePanelDefWidth {
      get => eventsTabPanel.SelectionEntriesTablePanelDefWidth;
      set => eventsTabPanel.SelectionEntriesTablePanelDefWidth = value;
    }
    [Browsable(false)]
    public double SelectionEntriesDateColumnWidth {
      get => eventsTabPanel.SelectionEntriesDateColumnWidth;
      set => eventsTabPanel.SelectionEntriesDateColumnWidth = value;
    }
    [Browsable(false)]
    public double SelectionEntriesEventLabelColumnWidth {
      get => eventsTabPanel.SelectionEntriesEventLabelColumnWidth;
      set => eventsTabPanel.SelectionEntriesEventLabelColumnWidth = value;
    }
    [Browsable(false)]
    public double SelectionEntriesEventLanguageColumnWidth {
      get => eventsTabPanel.SelectionEntriesEventLanguageColumnWidth;
      set => eventsTabPanel.SelectionEntriesEventLanguageColumnWidth = value;
    }
    /// <summary>
    /// Unlike its neighbours, this property has no Browsable(false), so it appears in the
    /// designer's property grid; it still only forwards to the details panel.
    /// </summary>
    public bool DataTabIsVisible {
      get => eventDetailsPanel.DataTabIsVisible;
      set => eventDetailsPanel.DataTabIsVisible = value;
    }
    [Browsable(false)]
    public double DescriptionColumnDefWidth {
      get => eventDetailsPanel.DescriptionColumnDefWidth;
      set => eventDetailsPanel.DescriptionColumnDefWidth = value;
    }
    [Browsable(false)]
    public double NoteColumnDefWidth {
      get => eventDetailsPanel.NoteColumnDefWidth;
      set => eventDetailsPanel.NoteColumnDefWidth = value;
    }
    [Browsable(false)]
    public double TagsAndGuidsColumnDefWidth {
      get => eventDetailsPanel.TagsAndGuidsColumnDefWidth;
      set => eventDetailsPanel.TagsAndGuidsColumnDefWidth = value;
    }
    [Browsable(false)]
    public double EventFinderColumnDefWidth {
      get => eventDetailsPanel.EventFinderColumnDefWidth;
      set => eventDetailsPanel.EventFinderColumnDefWidth = value;
    }
    [Browsable(false)]
    public double EventLabelDataRowDefHeight {
      get => eventDetailsPanel.EventLabelDataRowDefHeight;
      set => eventDetailsPanel.EventLabelDataRowDefHeight = value;
    }
    [Browsable(false)]
    public double MiscDataRowDefHeight {
      get => eventDetailsPanel.MiscDataRowDefHeight;
      set => eventDetailsPanel.MiscDataRowDefHeight = value;
    }
    [Browsable(false)]
    public int TabControlSelectedIndex {
      // An index into the details panel's tab control, passed through here without any range
      // check.
      get => eventDetailsPanel.TabControlSelectedIndex;
      set => eventDetailsPanel.TabControlSelectedIndex = value;
    }
    #endregion // XAML Persistence Properties
    #region CTOR
    public EventsDataPanel ()
    {
      // Creates the named children eventsTabPanel and eventDetailsPanel and the two row
      // definitions, all of which every property above dereferences.
      InitializeComponent();
    }
    #endregion // CTOR
  }
}
