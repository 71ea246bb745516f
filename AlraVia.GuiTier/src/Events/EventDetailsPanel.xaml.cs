/*
 * Code-behind for the event details panel. Assigning ViewModel hands its GUID, tag and
 * event-finder sub-view models to the matching child panels and then makes it the DataContext.
 * Assigning MessageBoxService passes the service to the GUID and tag panels. The other properties
 * read and write layout of named XAML elements: the data tab's visibility, star-sized column
 * widths and row heights, and the selected tab.
 */
using System.Windows;
using System.Windows.Controls;

using AlraVia.GuiTier.Common;
using AlraVia.GuiTier.Guids;
using AlraVia.GuiTier.Orchestration;
using AlraVia.GuiTier.Services;
using AlraVia.GuiTier.Tags;

namespace AlraVia.GuiTier.Events
{
    public partial class EventDetailsPanel : UserControl
    {
        private EventDetailsPanelViewModel viewModel;
        private IMessageBoxService messageBoxService;

        public EventDetailsPanel ()
        {
            this.InitializeComponent ();
        }

        [System.ComponentModel.Browsable (false)]
        public EventDetailsPanelViewModel ViewModel
        {
            get => this.viewModel;

            set
            {
                // Reassigning the same instance is ignored, so the child panels and DataContext
                // are not reset.
                if (ReferenceEquals (this.viewModel, value))
                {
                    return ;
                }

                this.viewModel = value;

                // A null view model gives each child panel a null view model through the
                // null-conditional access.
                this.guidDataGridEditPanel.ViewModel = value?.GuidDataGridEditPanelViewModel;
                this.tagDataGridEditPanel.ViewModel = value?.TagDataGridEditPanelViewModel;
                this.eventFinderPanel.ViewModel = value?.EventFinderPanelViewModel;

                // The DataContext is set last, after the child panels already hold their own view
                // models.
                this.DataContext = value;
            }
        }

        [System.ComponentModel.Browsable (false)]
        public IMessageBoxService MessageBoxService
        {
            get => this.messageBoxService;

            set
            {
                // No equality check here, so every assignment is forwarded again to both child
                // panels.
                this.messageBoxService = value;
                this.guidDataGridEditPanel.MessageBoxService = value;
                this.tagDataGridEditPanel.MessageBoxService = value;
            }
        }

        public bool DataTabIsVisible
        {
            // Only Visible counts as shown, so Hidden also reads as false; the setter itself only
            // ever uses Collapsed.
            get => this.dataTabItem.Visibility == Visibility.Visible;

            set => this.dataTabItem.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        [System.ComponentModel.Browsable (false)]
        public double DescriptionColumnDefWidth
        {
            // The getter returns the bare number whatever the unit, while the setter always uses
            // star sizing. For example, 2 makes this column take twice the share of a 1* column.
            get => this.descriptionColumnDef.Width.Value;
            set => this.descriptionColumnDef.Width = new GridLength (value, GridUnitType.Star);
        }

        [System.ComponentModel.Browsable (false)]
        public double NoteColumnDefWidth
        {
            get => this.noteColumnDef.Width.Value;
            set => this.noteColumnDef.Width = new GridLength (value, GridUnitType.Star);
        }

        [System.ComponentModel.Browsable (false)]
        public double TagsAndGuidsColumnDefWidth
        {
            get => this.tagsAndGuidsColumnDef.Width.Value;
            set => this.tagsAndGuidsColumnDef.Width = new GridLength (value, GridUnitType.Star);
        }

        [System.ComponentModel.Browsable (false)]
        public double EventFinderColumnDefWidth
        {
            get => this.eventFinderColumnDef.Width.Value;
            set => this.eventFinderColumnDef.Width = new GridLength (value, GridUnitType.Star);
        }

        [System.ComponentModel.Browsable (false)]
        public double EventLabelDataRowDefHeight
        {
            get => this.eventLabelDataRowDef.Height.Value;
            // Row heights follow the same rule: a numeric getter and a star-sized setter.
            set => this.eventLabelDataRowDef.Height = new GridLength (value, GridUnitType.Star);
        }

        [System.ComponentModel.Browsable (false)]
        public double MiscDataRowDefHeight
        {
            get => this.miscDataRowDef.Height.Value;
            set => this.miscDataRowDef.Height = new GridLength (value, GridUnitType.Star);
        }

        [System.ComponentModel.Browsable (false)]
        public int TabControlSelectedIndex
        {
            // SelectedIndex is -1 when no tab is selected.
            get => this.tagsAndGuidsTabControl.SelectedIndex;
            set => this.tagsAndGuidsTabControl.SelectedIndex = value;
        }
    }
}
