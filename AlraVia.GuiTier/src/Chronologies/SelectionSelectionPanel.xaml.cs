using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;

namespace AlraVia.GuiTier.Chronologies
{
    /// <summary>
    /// Widget which allows to select all events or a given selection.
    /// </summary>
    public partial class SelectionSelectionPanel : UserControl
    {
        #region Attached Events ///////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Attached to the event that is raised whenever the user double-clicks on an event selection.
        /// </summary>
        public static readonly RoutedEvent SelectionMouseDoubleClickEvent = EventManager.RegisterRoutedEvent
        (
            "SelectionMouseDoubleClick", RoutingStrategy.Bubble, typeof(MouseButtonEventHandler), typeof(SelectionSelectionPanel)
        );

        #endregion

        #region Fields ////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Stays null until AssignSelections runs, so every reader must cope with null, as
        /// ActiveSelection does with ?.
        /// </summary>
        private CollectionView selectionView;

        #endregion

        #region Constructors //////////////////////////////////////////////////////////////////////////

        public SelectionSelectionPanel() 
        {
            InitializeComponent();
        }

        #endregion

        #region Event/Command Handlers ////////////////////////////////////////////////////////////////

        /// <summary>
        /// Syncs the grid's enabled state with the radio buttons once the control is loaded,
        /// whatever state the XAML or AssignSelections left them in.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e) 
        {
            UpdateSelectionsView();
        }

        /// <summary>
        /// Returns the current selection or Null if the user intends to select all events or none.
        /// </summary>
        /// <returns><inheritdoc cref="ActiveSelection" path="/value"/></returns>
        /// <value>Null if the user intends to select all events or none or current selection.</value>
        public Selection? ActiveSelection
            => (allEventsRadioButton.IsChecked == true) ? null : selectionView?.CurrentItem as Selection?;

        /// <summary>
        /// Sets the selections of this widget according to parameters and initializes the display.
        /// </summary>
        /// <param name="selections"><inheritdoc cref="AssignSelections_selections" path="/param[@name='selections']"/></param>
        /// <param name="defaultSelectionId"><inheritdoc cref="AssignSelections_defaultSelectionId" path="/param[@name='defaultSelectionId']"/></param>
        public void AssignSelections(IEnumerable<Selection> selections, SelectionId defaultSelectionId)
        {
            /*<section name="AssignSelections_selections">
            <param name="selections">List of the selections to show initially and when the user inserts a selection.</param>
            </section>*/
            if (selections == null) throw new ArgumentNullException(nameof(selections));

            /*<section name="AssignSelections_defaultSelectionId">
            <param name="defaultSelectionId">Id of the selection to show initially or Null to not select any.</param>
            </section>*/

            // NOTE I must create the view (not the source collection) and then assign it to allow the user to sort by date.
            // A plain CollectionView cannot sort, so the view is a ListCollectionView.
            selectionView = new ListCollectionView(selections.ToList());
            // The grid binds to the view itself, so its current item and the view's current item
            // move together.
            selectionDataGrid.DataContext = selectionView;

            // With no default id, the first selection becomes current, but the radio button is
            // left as it was. On an empty list the move fails and the current item stays null.
            if (defaultSelectionId == null) selectionView.MoveCurrentToFirst();
            else try
            {
                // First throws InvalidOperationException when no selection has this id. The catch
                // below swallows it, so an unknown id leaves the radio button unchanged.
                var defaultSelection = selectionView.SourceCollection.Cast<Selection>().First(sel => sel.Id == defaultSelectionId);

                // The radio button is checked only when the view accepted the move and its current
                // item really carries the requested id.
                if (selectionView.MoveCurrentTo(defaultSelection))
                    if (((Selection)selectionView.CurrentItem).Id == defaultSelectionId)
                        selectionRadioButton.IsChecked = true;
            }
            catch (InvalidOperationException) { }

            // Disable the radio button only when no selection is available.
            selectionRadioButton.IsEnabled = selectionView.Count > 0;

            // Hidden rather than Collapsed keeps the hint's layout space reserved, so the panel
            // does not jump when selections appear.
            if (selectionView.Count == 0) hintLabel.Visibility = Visibility.Visible;
            else hintLabel.Visibility = Visibility.Hidden;
        }

        #endregion

        #region Implementation ////////////////////////////////////////////////////////////////////////

        private void UpdateSelectionsView()
        {
            // IsChecked is a bool?, so an indeterminate (null) state counts as unchecked and
            // disables the grid.
            selectionDataGrid.IsEnabled = selectionRadioButton.IsChecked.GetValueOrDefault();

            if (selectionDataGrid.IsEnabled)
            {
                // Set the current cell back to the one highlighted before the user moved focus to another widget.
                var selectedIndex = selectionDataGrid.SelectedIndex;
                // SelectedIndex is -1 when no row is selected, and a row that has not been
                // generated has no container. In both cases row is null and the focus move below
                // is skipped.
                var row = selectionDataGrid.ItemContainerGenerator.ContainerFromIndex(selectedIndex) as DataGridRow;

                // Move focus to this cell.
                row?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// Both radio buttons share one refresh, so the grid state depends only on which button is
        /// checked, not on which was clicked.
        /// </summary>
        private void AllEventsRadioButton_Click(object sender, RoutedEventArgs e)
        {
            UpdateSelectionsView();
        }

        private void SelectionRadioButton_Click(object sender, RoutedEventArgs e)
        {
            UpdateSelectionsView();
        }

        // 'sender' is the row and 'e.OriginalSource' is the cell.
        private void DataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Re-raises the row's double-click as this control's own bubbling routed event, so
            // ancestors can handle SelectionMouseDoubleClick without knowing about the grid rows.
            OnSelectionMouseDoubleClick(e.MouseDevice, e.Timestamp, e.ChangedButton, e.StylusDevice);
        }

        /// <summary>
        /// Raises the event represented by <see cref="SelectionMouseDoubleClickEvent"/> after a double-click
        /// has occured on a selection.
        /// </summary>
        /// <param name="mouse"><inheritdoc cref="MouseButtonEventArgs(MouseDevice, int, MouseButton, StylusDevice)" path="/param[@name='mouse']"/></param>
        /// <param name="timestamp"><inheritdoc cref="MouseButtonEventArgs(MouseDevice, int, MouseButton, StylusDevice)" path="/param[@name='timestamp']"/></param>
        /// <param name="button"><inheritdoc cref="MouseButtonEventArgs(MouseDevice, int, MouseButton, StylusDevice)" path="/param[@name='button']"/></param>
        /// <param name="stylusDevice"><inheritdoc cref="MouseButtonEventArgs(MouseDevice, int, MouseButton, StylusDevice)" path="/param[@name='stylusDevice']"/></param>
        protected virtual void OnSelectionMouseDoubleClick(MouseDevice mouse, int timestamp, MouseButton button, StylusDevice stylusDevice)
        {
            // RoutedEvent must be set before RaiseEvent, because WPF refuses to raise args that
            // have no routed event.
            var args 
                = new MouseButtonEventArgs(mouse, timestamp, button, stylusDevice) 
                { RoutedEvent = SelectionMouseDoubleClickEvent };
            RaiseEvent(args);
        }

        /// <summary>
        /// Event raised whenever the user double-clicks on an event selection.
        /// </summary>
        public event MouseButtonEventHandler SelectionMouseDoubleClick
        {
            // The CLR event is only a wrapper over the routed-event handler store, so handlers
            // attached in XAML and in code end up in the same list.
            add => AddHandler(SelectionMouseDoubleClickEvent, value);
            remove => RemoveHandler(SelectionMouseDoubleClickEvent, value);
        }

        #endregion
    }
}
