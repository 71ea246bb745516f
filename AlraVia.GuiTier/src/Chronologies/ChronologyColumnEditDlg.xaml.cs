/*
 * Edits the settings of one chronology column. The constructor fills the headline, selection and
 * two include checkboxes from an existing ChronologyColumnData. The ChronologyColumnData property
 * builds a new instance from the current control state each time it is read, so callers read it
 * after ShowDialog. OK and double-clicking a selection both close the dialog with a true result,
 * and OkBtnText lets callers relabel the confirm button.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using SellaTo.LogicTier;

namespace AlraVia.GuiTier.Chronologies
{
    public partial class ChronologyColumnEditDlg
    {
        #region Constructors
        public ChronologyColumnEditDlg(IEnumerable<Selection> selections, ChronologyColumnData chronologyColumnData)
        {
            // selections is checked before InitializeComponent, so a null list throws before any
            // control is set up.
            if (selections == null)
            {
                throw new ArgumentNullException("selections");
            }

            InitializeComponent();

            headlineTextBox.Text = chronologyColumnData.Headline.Trim();
            selectionPanel.AssignSelections(selections, chronologyColumnData.SelectionId);
            includeDescriptionCheckBox.IsChecked = chronologyColumnData.IncludeDescription;
            includeNoteCheckBox.IsChecked = chronologyColumnData.IncludeNote;
        }
        #endregion

        #region Properties - public
        public string OkBtnText
        {
            get { return okBtnText.Text; }
            set { okBtnText.Text = value; }
        }

        public ChronologyColumnData ChronologyColumnData
        {
            get
            {
                var activeSelection = selectionPanel.ActiveSelection;
                // With no active selection the column gets a null id. IsChecked is bool?, so
                // comparing it to true turns both unchecked and indeterminate into false.
                return new ChronologyColumnData(activeSelection?.Id, headlineTextBox.Text, includeDescriptionCheckBox.IsChecked == true, includeNoteCheckBox.IsChecked == true);
            }
        }
        #endregion

        #region Methods - event
        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void SelectionSelectionPanel_SelectionMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DialogResult = true;
        }
        #endregion
    }
}
