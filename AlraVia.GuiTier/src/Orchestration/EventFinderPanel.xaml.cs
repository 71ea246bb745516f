/*
 * Code-behind for a panel whose buttons pass search requests to an EventFinderPanelViewModel and
 * show any failed result through ShowMessageOnFailure. The view model is set from outside through
 * ViewModel, which also becomes the DataContext so the panel's bindings follow it. Until one is
 * set, every click does nothing.
 */
using System.Windows;
using System.Windows.Controls;

using SellaTo.LogicTier;
using AlraVia.GuiTier.Common;

namespace AlraVia.GuiTier.Orchestration
{
    /// <summary>
    /// Widget which allows to search for events in selections and contains some actions on the selections.
    /// </summary>
    public partial class EventFinderPanel : UserControl
    {

        #region Constructors //////////////////////////////////////////////////////////////////////////

        public EventFinderPanel()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties ////////////////////////////////////////////////////////////////////////////
        [System.ComponentModel.Browsable(false)]
        public EventFinderPanelViewModel ViewModel
        {
            get => viewModel;
            set
            {
              if (viewModel == value)
                return;

              viewModel = value;
              DataContext = value;
            }
        }
        private EventFinderPanelViewModel viewModel;
        #endregion

        #region Events ////////////////////////////////////////////////////////////////////////////////

        private void findInAllEventsBtn_Click(object sender, RoutedEventArgs e)
        {
            // The null-conditional skips both the search and the message when no view model is
            // set.
            ViewModel?.TryFindInAllEvents().ShowMessageOnFailure();
        }

        private void findInFilteredEventsBtn_Click(object sender, RoutedEventArgs e)
        {
            ViewModel?.TryFindInFilteredEvents().ShowMessageOnFailure();
        }
                
        private void eventFinderSelectionBtn_Click(object sender, RoutedEventArgs e)
        {
            // The DataContext is cast to Selection below, so each selection button must carry its
            // Selection item; a null context ends the click without a search.
            var sel = (sender as Button)?.DataContext;
            if (sel == null) return;

            ViewModel?.TryFindInSelection(((Selection)sel).Id).ShowMessageOnFailure();            
        }
        #endregion
    }
}
