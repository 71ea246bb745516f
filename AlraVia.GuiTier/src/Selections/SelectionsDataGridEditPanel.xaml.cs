/*
 * Hosts a WPF data grid of selection records and routes its add, wizard, edit and delete buttons
 * to the view model. The host supplies the dialogs through the prompt delegates and the message
 * box service. The button handlers call the view model directly, so ViewModel must be set before
 * any button fires. Setting ViewModel also sizes the creation-time and last-modified-time columns
 * to fit the view model's reference strings.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Engine;
using AlraVia.GuiTier.Common;
using AlraVia.GuiTier.Services;

namespace AlraVia.GuiTier.Selections {
    /// <summary>
    /// Interaction logic for SelectionsDataGridEditPanel.xaml
    /// </summary>
    public partial class SelectionsDataGridEditPanel : UserControl {
        /*
            Component properties & methods
        */
        
        private SelectionsDataGridEditPanelViewModel viewModel;

        public SelectionsDataGridEditPanel() {
            InitializeComponent();

            // Attached after InitializeComponent because dataGrid exists only once the XAML has
            // been loaded.
            dataGrid.SelectionChanged += new SelectionChangedEventHandler(CtrlBehaviors.PreventDeselect);
        }

        /*
            Viewmodel property
        */

        [Browsable(false)]
        public SelectionsDataGridEditPanelViewModel ViewModel {
            get => viewModel;
            set {
                // Skips the work when the same instance is assigned again, so the DataContext is
                // not reset and the columns are not measured twice.
                if (viewModel == value) { return; }

                viewModel = value;

                this.DataContext = value ?? (object)new Binding { RelativeSource = new RelativeSource(RelativeSourceMode.Self) };

                // Column widths depend on the view model's reference strings and padding. With a
                // null view model both strings are empty and the padding is 0, so each column
                // collapses to zero width.
                UpdateColumnWidth();
            }
        }

        /*
            Column widths
        */

        private void UpdateColumnWidth() {
            // The grid's DPI scale is passed in so the measured text width matches the monitor's
            // scaling.
            UpdateCreationTimeColumnWidth(dataGrid.FontStretch, VisualTreeHelper.GetDpi(dataGrid).PixelsPerDip);
            UpdateLastModifiedTimeColumnWidth(dataGrid.FontStretch, VisualTreeHelper.GetDpi(dataGrid).PixelsPerDip);
        }

        private void UpdateCreationTimeColumnWidth(FontStretch fontStretch, double pixelsPerDip) {
            UpdateColumnWidth(creationTimeColumn, viewModel?.CreationTimeReferenceString ?? string.Empty, fontStretch, pixelsPerDip);
        }

        private void UpdateLastModifiedTimeColumnWidth(FontStretch fontStretch, double pixelsPerDip) {
            UpdateColumnWidth(lastModifiedTimeColumn, viewModel?.LastModifiedTimeReferenceString ?? string.Empty, fontStretch, pixelsPerDip);
        }

        private void UpdateColumnWidth(DataGridTextColumn column, string referenceString, FontStretch fontStretch, double pixelsPerDip) {
            if (column == null) { throw new ArgumentNullException(nameof(column)); }

            // Padding is added on both sides of the measured text. For example, padding 4 and a
            // 120-unit string give a 128-unit column.
            column.Width = (viewModel?.ColumnPadding ?? 0.0)
                + measureStringWidth(referenceString, new Typeface(column.FontFamily, column.FontStyle, column.FontWeight, fontStretch), column.FontSize, pixelsPerDip)
                + (viewModel?.ColumnPadding ?? 0.0);
        }
        private static double measureStringWidth(string referenceString, Typeface typeface, double fontSize, double pixelsPerDip) {
            if (typeface == null) { throw new ArgumentNullException(nameof(typeface)); }

            // The grid's FontStretch is combined with the column's own family, style, weight and
            // size. The brush has no effect on the measured width.
            var fText = new FormattedText(referenceString, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, typeface, fontSize, Brushes.Black, pixelsPerDip);

            return fText.Width;
        }

        /*
            Methods to specify what happens on popup requests from button events
        */

        [Browsable(false)]
        public Func<SelectionCoreData> PromptForNewSelection { get; set; }
        [Browsable(false)]
        public Func<(SelectionCoreData data, SelectionWizardParams wizardParams)> PromptForNewSelectionWizard { get; set; }
        [Browsable(false)]
        public Func<string, SelectionCoreData> PromptForUpdatedSelection { get; set; }
        [Browsable(false)]
        public IMessageBoxService MessageBoxService { get; set; }

        private void addNewBtn_Click(object sender, RoutedEventArgs e) {
            var data = PromptForNewSelection?.Invoke();
            if (data == null) { return; }
            viewModel.TryAddNew(data).ShowMessageOnFailure();
        }
        private void addNewWizardBtn_Click(object sender, RoutedEventArgs e) {
            // If no wizard prompt is set, default gives (null, null), and the null checks below
            // then end the handler.
            var (data, wizardParams) = PromptForNewSelectionWizard?.Invoke() ?? default;
            if (data == null) { return; }
            if (wizardParams == null) { return; }

            // Uses ShowMessage, where add and edit use ShowMessageOnFailure.
            viewModel.TryAddNewWizard(data, wizardParams).ShowMessage();
        }

        private void deleteBtn_Click(object sender, RoutedEventArgs e) {
            var deleteSecurityViewModel = viewModel.NewDeleteSecurityPromptViewModel();
            if (deleteSecurityViewModel != null) {
                // Without a message box service the answer counts as OK. Only Cancel stops the
                // delete, so any other result goes ahead.
                var deleteSecurityResult = MessageBoxService?.ShowMessage(deleteSecurityViewModel) ?? MessageBoxResult.OK;
                if (deleteSecurityResult == MessageBoxResult.Cancel) { return; }
            }

            // Also reached when the view model returns no prompt, in which case the user is never
            // asked.
            viewModel.Delete();
        }
        private void editBtn_Click(object sender, RoutedEventArgs e) {
            var selectionRecord = viewModel.CurrentSelectionRecord;
            if (selectionRecord == null) { return; }

            // The current label, or an empty string if it is null, seeds the edit prompt.
            var currentName = selectionRecord.Data.SelectionLabel ?? string.Empty;

            var data = PromptForUpdatedSelection?.Invoke(currentName);
            if (data == null) { return; }

            // Keeps the existing key so the update replaces the data of the same record.
            viewModel.TryUpdate(new SelectionCoreRecord(selectionRecord.Key, data)).ShowMessageOnFailure();
        }

        /*
            Scroll to the selected row in the grid on selection change
        */
        private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // SelectedItem is null when nothing is selected, so the grid only scrolls when there
            // is a row to show.
            if (dataGrid.SelectedItem != null) {
                dataGrid.ScrollIntoView(dataGrid.SelectedItem);
            }
        }
    }
}
