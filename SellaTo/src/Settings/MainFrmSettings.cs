/*
 * Captures a form's window position, size and maximized state, a flag for jumping to the selection
 * after an event is inserted, and the row heights, column widths and panel widths of its event
 * tables and detail area, plus one selected tab index. All of it is held as a single immutable
 * snapshot. There is no Default instance, so every value must come through the constructor.
 */
using System.Drawing;

namespace SellaTo.Settings
{

    /// <summary>
    /// Diese Klasse muss bei jedem Speichern neu instanziiert werden.
    /// </summary>
    public sealed class MainFrmSettings
    {
        /// <summary>
        /// Takes twenty-four positional parameters, nineteen of them consecutive doubles. A swapped
        /// pair of doubles still compiles and quietly misplaces a width or height. Values are
        /// stored unchecked, so NaN, zero or negative sizes pass straight through.
        /// </summary>
        public MainFrmSettings(
            Point location,
            Size size,
            bool maximized,
            bool jumpToSelectionAfterEventInsertion,
            double eventTablesRowDefHeight,
            double eventDetailsRowDefHeight,
            double allEventsDateColumnWidth,
            double allEventsEventLabelColumnWidth,
            double allEventsEventLanguageColumnWidth,
            double filteredEventsDateColumnWidth,
            double filteredEventsEventLabelColumnWidth,
            double filteredEventsEventLanguageColumnWidth,
            double selectionsTablePanelDefWidth,
            double selectionEntriesTablePanelDefWidth,
            double selectionEntriesDateColumnWidth,
            double selectionEntriesEventLabelColumnWidth,
            double selectionEntriesEventLanguageColumnWidth,
            double eventDetailDescriptionColumnDefWidth,
            double eventDetailNoteColumnDefWidth,
            double eventDetailTagsAndGuidsColumnDefWidth,
            double eventDetailEventFinderColumnDefWidth,
            double eventDetailEventLabelDataRowDefHeight,
            double eventDetailMiscDataRowDefHeight,
            int eventDetailTabControlSelectedIndex)
        {
            // Point and Size from System.Drawing are structs, so these assignments copy them;
            // later changes to the caller's variables do not reach this object.
            Location = location;
            Size = size;
            Maximized = maximized;
            JumpToSelectionAfterEventInsertion = jumpToSelectionAfterEventInsertion;
            EventTablesRowDefHeight = eventTablesRowDefHeight;
            EventDetailsRowDefHeight = eventDetailsRowDefHeight;
            AllEventsDateColumnWidth = allEventsDateColumnWidth;
            AllEventsEventLabelColumnWidth = allEventsEventLabelColumnWidth;
            AllEventsEventLanguageColumnWidth = allEventsEventLanguageColumnWidth;
            FilteredEventsDateColumnWidth = filteredEventsDateColumnWidth;
            FilteredEventsEventLabelColumnWidth = filteredEventsEventLabelColumnWidth;
            FilteredEventsEventLanguageColumnWidth = filteredEventsEventLanguageColumnWidth;
            SelectionsTablePanelDefWidth = selectionsTablePanelDefWidth;
            SelectionEntriesTablePanelDefWidth = selectionEntriesTablePanelDefWidth;
            SelectionEntriesDateColumnWidth = selectionEntriesDateColumnWidth;
            SelectionEntriesEventLabelColumnWidth = selectionEntriesEventLabelColumnWidth;
            SelectionEntriesEventLanguageColumnWidth = selectionEntriesEventLanguageColumnWidth;
            EventDetailDescriptionColumnDefWidth = eventDetailDescriptionColumnDefWidth;
            EventDetailNoteColumnDefWidth = eventDetailNoteColumnDefWidth;
            EventDetailTagsAndGuidsColumnDefWidth = eventDetailTagsAndGuidsColumnDefWidth;
            EventDetailEventFinderColumnDefWidth = eventDetailEventFinderColumnDefWidth;
            EventDetailEventLabelDataRowDefHeight = eventDetailEventLabelDataRowDefHeight;
            EventDetailMiscDataRowDefHeight = eventDetailMiscDataRowDefHeight;
            EventDetailTabControlSelectedIndex = eventDetailTabControlSelectedIndex;
        }

        /// <summary>
        /// Location, Size and Maximized describe window placement. The remaining properties
        /// describe the layout inside the window and are kept in the same order as the constructor
        /// parameters.
        /// </summary>
        public Point Location { get; }
        public Size Size { get; }
        public bool Maximized { get; }
        public bool JumpToSelectionAfterEventInsertion { get; }
        public double EventTablesRowDefHeight { get; }
        public double EventDetailsRowDefHeight { get; }
        /// <summary>
        /// The same triple of Date, EventLabel and EventLanguage column widths repeats for the
        /// all-events, filtered-events and selection-entries tables, in that order.
        /// </summary>
        public double AllEventsDateColumnWidth { get; }
        public double AllEventsEventLabelColumnWidth { get; }
        public double AllEventsEventLanguageColumnWidth { get; }
        public double FilteredEventsDateColumnWidth { get; }
        public double FilteredEventsEventLabelColumnWidth { get; }
        public double FilteredEventsEventLanguageColumnWidth { get; }
        public double SelectionsTablePanelDefWidth { get; }
        public double SelectionEntriesTablePanelDefWidth { get; }
        public double SelectionEntriesDateColumnWidth { get; }
        public double SelectionEntriesEventLabelColumnWidth { get; }
        public double SelectionEntriesEventLanguageColumnWidth { get; }
        /// <summary>
        /// The four EventDetail widths and the two EventDetail heights below describe the detail
        /// area's columns and rows, separately from the table layout above.
        /// </summary>
        public double EventDetailDescriptionColumnDefWidth { get; }
        public double EventDetailNoteColumnDefWidth { get; }
        public double EventDetailTagsAndGuidsColumnDefWidth { get; }
        public double EventDetailEventFinderColumnDefWidth { get; }
        public double EventDetailEventLabelDataRowDefHeight { get; }
        public double EventDetailMiscDataRowDefHeight { get; }
        /// <summary>
        /// Stored as given; a value such as -1, or one past the last tab, is not rejected here.
        /// </summary>
        public int EventDetailTabControlSelectedIndex { get; }

    }
}
