/*
 * A WPF user control that shows event rows in a data grid, reports the grid's selection count to
 * an attached view model and raises its own event when the grid is double-clicked while a row is
 * selected. Setting the view model also sets the control's data context, so bindings follow it.
 * The column width properties read and write star-sized widths on three grid columns. Each
 * selection change first scrolls the selected row into view and then notifies the view model.
 */
using SellaTo.Info.Views;
using SellaTo.Info.TypedKeys;
using AlraVia.GuiTier.Common;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System;

namespace AlraVia.GuiTier.Events
{
    #region Class EventsDataGridPanel

    /// <summary>
    /// For showing events in a data grid
    /// </summary>
    public partial class EventsDataGridPanel : UserControl
    {
        private EventsDataGridPanelViewModel viewModel;

        public EventsDataGridPanel()
        {
            this.InitializeComponent();

            // Subscribed after InitializeComponent, since the grid is only created there.
            this.dataGrid.SelectionChanged += CtrlBehaviors.PreventDeselect;
        } // Constructor

        #region Properties

        [System.ComponentModel.Browsable(false)]
        public EventsDataGridPanelViewModel ViewModel
        {
            get
            {
                return this.viewModel;
            }

            set 
            {
                // Assigning the same instance again returns early and leaves the data context as
                // it is.
                if (this.viewModel == value)
                {
                    return;
                }

                this.viewModel = value;

                if (value == null)
                {
                    // With no view model, the data context becomes a Binding object with a Self
                    // relative source instead of the old view model.
                    this.DataContext = new System.Windows.Data.Binding
                    {
                        RelativeSource = new System.Windows.Data.RelativeSource(System.Windows.Data.RelativeSourceMode.Self)
                    };

                    return;
                }

                this.DataContext = value;
            }
        } // ViewModel

        [System.ComponentModel.Browsable(false)]
        public double DateColumnWidth
        {
            get
            {
                // Returns only the number, not the unit, so a width set in another unit still
                // reads back as its bare value.
                return this.dateColumn.Width.Value;
            }

            set
            {
                // Star widths are relative weights: with widths of 1 and 3, the columns get a
                // quarter and three quarters of the star space.
                this.dateColumn.Width = new DataGridLength(value, DataGridLengthUnitType.Star);
            }
        } // DateColumnWidth

        [System.ComponentModel.Browsable(false)]
        public double EventLabelColumnWidth
        {
            get
            {
                return this.eventLabelColumn.Width.Value;
            }

            set
            {
                this.eventLabelColumn.Width = new DataGridLength(value, DataGridLengthUnitType.Star);
            }
        } // EventLabelColumnWidth

        [System.ComponentModel.Browsable(false)]
        public double EventLanguageColumnWidth
        {
            get
            {
                return this.eventLanguageColumn.Width.Value;
            }

            set
            {
                this.eventLanguageColumn.Width = new DataGridLength(value, DataGridLengthUnitType.Star);
            }
        } // EventLanguageColumnWidth

        [System.ComponentModel.Browsable(false)]
        public IEnumerable<IEventTableView> SelectedItems
        {
            get
            {
                // Cast runs lazily, so a selected item that is not an IEventTableView throws only
                // when enumerated.
                return this.dataGrid.SelectedItems.Cast<IEventTableView>();
            }
        } // SelectedItems

        #endregion Properties

        private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.dataGrid.SelectedItem != null)
            {
                this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
            }

            // A null view model skips the notification.
            var selectedCount = ((MultiSelector)sender).SelectedItems.Count;
            this.viewModel?.HandleViewSelectionChanged(selectedCount);
        }

        private void dataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Uses the first selected row, not the row under the pointer; with nothing selected
            // the id is null and no event is raised.
            EventId eventId = this.SelectedItems.Select(x => x.EventId).FirstOrDefault();

            if (eventId != null)
            {
                this.MouseDoubleClickOnEvent?.Invoke(this, new MouseButtonOnEventEventArgs(eventId, e.MouseDevice, e.Timestamp, e.ChangedButton, e.StylusDevice));
            }
        }
        
        public event EventHandler<MouseButtonOnEventEventArgs> MouseDoubleClickOnEvent;
    } // Class EventsDataGridPanel

    #endregion Class EventsDataGridPanel
} // Namespace
