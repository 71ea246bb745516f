/*
 * Collects a label, a base set of events and optional filters for a new selection, and hands them
 * to the caller through SelectionLabel and Params once the dialog closes. The constructor fills
 * the combo boxes and the tag list from the engine, sets default date bounds, and then runs every
 * Update method once so the controls match the designer defaults. Each event handler calls only
 * the Update methods for the controls it affects, then UpdateOkBtn. UpdateOkBtn enables Create
 * only when the label is non-empty, the two combination operands differ, at least one tag is
 * checked if the tag filter is on, and all active date bounds can be read without an
 * ArgumentException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SellaTo.Engine;
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;
using SellaTo.Utils;

namespace AlbeRix.GuiTier
{
    public partial class SelectionWizardDlg : Form
    {


        #region Construction

        /// <summary>
        /// Throws ArgumentNullException when the engine is null. The selections are read into one
        /// list, but each combo box gets its own BindingList wrapper, so the form's BindingContext
        /// keeps a separate position for each box. If all four boxes were bound to the same list
        /// object, picking a selection in one box would move the others too.
        /// </summary>
        public SelectionWizardDlg(SolteniaEngine solteniaEngine)
        {
            if (solteniaEngine == null) throw new ArgumentNullException(nameof(solteniaEngine));

            InitializeComponent();

            var selections = solteniaEngine.Selections.ToList();
            // With ValueMember set to Id, SelectedValue returns the selection's Id, which the
            // SelectionId getters below cast with `as`.
            selectionComboBox.DataSource = new BindingList<Selection>(selections);
            selectionComboBox.DisplayMember = "Label";
            selectionComboBox.ValueMember = "Id";

            notSelectionComboBox.DataSource = new BindingList<Selection>(selections);
            notSelectionComboBox.DisplayMember = "Label";
            notSelectionComboBox.ValueMember = "Id";

            leftSelectionComboBox.DataSource = new BindingList<Selection>(selections);
            leftSelectionComboBox.DisplayMember = "Label";
            leftSelectionComboBox.ValueMember = "Id";

            rightSelectionComboBox.DataSource = new BindingList<Selection>(selections);
            rightSelectionComboBox.DisplayMember = "Label";
            rightSelectionComboBox.ValueMember = "Id";

            // With ValueMember set to IetfLanguageTag, SelectedValue is the tag string, which the
            // Language getter wraps in a Language value.
            languageComboBox.DataSource = solteniaEngine.EventLanguages.ToList();
            languageComboBox.DisplayMember = "DisplayName";
            languageComboBox.ValueMember = "IetfLanguageTag";

            // One partition unit (second magnitude, Gregorian partition, no UTC offset pair) is
            // shared by all four default bounds below.
            var partitionUnit = new SellaTo.Utils.Datetime.DateTimePartitionUnit(DateTimeMagnitude.Second, SellaTo.Utils.Datetime.Calendar.CalendarPartition.Gregorian, default(UtcOffsetPair?));

            // The defaults are 1901-01-01 00:00:00 for both minimums and 2100-12-31 23:59:59 for
            // both maximums. They only apply once the matching filter checkbox is checked, because
            // the SortingJulianSecond getters return null otherwise.
            beginSortingDateMinEditPanel.Value = new VagueLocalJulianSecond((long)new SellaTo.Utils.Datetime.Calendar.DateTimeGregorianCalendarWithoutYearZero(new SellaTo.Utils.Datetime.Calendar.Timescale.Moment.YearMonthDayHourMinuteSecondNotation(1901, 01, 01, 00, 00, 00)).JulianSecond, partitionUnit);
            beginSortingDateMaxEditPanel.Value = new VagueLocalJulianSecond((long)new SellaTo.Utils.Datetime.Calendar.DateTimeGregorianCalendarWithoutYearZero(new SellaTo.Utils.Datetime.Calendar.Timescale.Moment.YearMonthDayHourMinuteSecondNotation(2100, 12, 31, 23, 59, 59)).JulianSecond, partitionUnit);
            endSortingDateMinEditPanel.Value = new VagueLocalJulianSecond((long)new SellaTo.Utils.Datetime.Calendar.DateTimeGregorianCalendarWithoutYearZero(new SellaTo.Utils.Datetime.Calendar.Timescale.Moment.YearMonthDayHourMinuteSecondNotation(1901, 01, 01, 00, 00, 00)).JulianSecond, partitionUnit);
            endSortingDateMaxEditPanel.Value = new VagueLocalJulianSecond((long)new SellaTo.Utils.Datetime.Calendar.DateTimeGregorianCalendarWithoutYearZero(new SellaTo.Utils.Datetime.Calendar.Timescale.Moment.YearMonthDayHourMinuteSecondNotation(2100, 12, 31, 23, 59, 59)).JulianSecond, partitionUnit);


            // Every tag starts checked, so switching the tag filter on keeps Create enabled at
            // first. The list is Sorted, so the order in which tags are added does not matter.
            foreach (var eventTagLabel in solteniaEngine.EventTagLabels)
            {
                eventTagsCheckedListBox.Items.Add(eventTagLabel, true);
            }

            // Single-selection and complement modes need at least one selection to pick from.
            // Combination needs two, because UpdateOkBtn rejects equal operands: with exactly one
            // selection, its button stays disabled.
            bool selectionsAvailable = selections.Count > 0;
            selectionRadioBtn.Enabled = selectionsAvailable;
            notSelectionRadioBtn.Enabled = selectionsAvailable;
            combinationRadioBtn.Enabled = selections.Count > 1;

            // With no tags, a checked tag filter could never satisfy UpdateOkBtn, so the checkbox
            // is disabled up front.
            filterEventTagsCheckBox.Enabled = eventTagsCheckedListBox.Items.Count > 0;


            // The label box starts empty, so this first pass leaves Create disabled and shows the
            // label hint. The initial checked-item count is passed in directly, the same way every
            // other caller does.
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
            UpdateSelectionLabelHintLabel();
            UpdateSelectionComboBox();
            UpdateNotSelectionComboBox();
            UpdateCombinationPanel();
            UpdateCombinationCtrls();
            UpdateSelectionsHintLabel();
            UpdateLanguageSelectionComboBox();
            UpdateBeginSortingDateMinCtrls();
            UpdateBeginSortingDateMaxCtrls();
            UpdateEndSortingDateMinCtrls();
            UpdateEndSortingDateMaxCtrls();
            UpdateEventTagsCtrls();
            UpdateEventTagsHintLabel(eventTagsCheckedListBox.CheckedItems.Count);
        }

        /// <summary>
        /// Focusing in Shown rather than in the constructor means the form is already visible.
        /// SelectAll makes the first keystroke replace any existing text.
        /// </summary>
        private void SelectionWizardDlg_Shown(object sender, EventArgs e)
        {
            labelTextBox.Focus();
            labelTextBox.SelectAll();
        }

        #endregion

        /// <summary>
        /// Trimmed before use, so a label of only spaces ("   ") becomes "" and counts as missing,
        /// both for the hint and for Create.
        /// </summary>
        public string SelectionLabel => labelTextBox.Text.Trim();

        /// <summary>
        /// Built fresh from the current control state each time it is read. The three start-with
        /// buttons are tested first. The combination operator is consulted only when none of them
        /// is checked, and the final branch stands for symmetric difference. Unused operands are
        /// null, because each id getter returns null unless its own radio button is checked.
        /// Reading the date bounds can throw ArgumentException, which is why UpdateOkBtn probes
        /// them before enabling Create.
        /// </summary>
        public SelectionWizardParams Params
        {
            get
            {
                if (knowledgebaseRadioBtn.Checked)
                    return new SelectionWizardParams(SelectionWizardBaseSet.Universe, null, null, Language, SortingJulianSecondBeginMin, SortingJulianSecondBeginMax, SortingJulianSecondEndMin, SortingJulianSecondEndMax, IncludeTagLabels);

                else if (selectionRadioBtn.Checked)
                    return new SelectionWizardParams(SelectionWizardBaseSet.SingleSelection, SelectionSelectionId, null, Language, SortingJulianSecondBeginMin, SortingJulianSecondBeginMax, SortingJulianSecondEndMin, SortingJulianSecondEndMax, IncludeTagLabels);

                else if (notSelectionRadioBtn.Checked)
                    return new SelectionWizardParams(SelectionWizardBaseSet.SingleSelectionComplement, NotSelectionSelectionId, null, Language, SortingJulianSecondBeginMin, SortingJulianSecondBeginMax, SortingJulianSecondEndMin, SortingJulianSecondEndMax, IncludeTagLabels);

                else if (unionRadioBtn.Checked)
                    return new SelectionWizardParams(SelectionWizardBaseSet.TwoSelectionUnion, LeftSelectionId, RightSelectionId, Language, SortingJulianSecondBeginMin, SortingJulianSecondBeginMax, SortingJulianSecondEndMin, SortingJulianSecondEndMax, IncludeTagLabels);

                else if (intersectionRadioBtn.Checked)
                    return new SelectionWizardParams(SelectionWizardBaseSet.TwoSelectionIntersection, LeftSelectionId, RightSelectionId, Language, SortingJulianSecondBeginMin, SortingJulianSecondBeginMax, SortingJulianSecondEndMin, SortingJulianSecondEndMax, IncludeTagLabels);

                else if (differenceRadioBtn.Checked)
                    return new SelectionWizardParams(SelectionWizardBaseSet.TwoSelectionDifference, LeftSelectionId, RightSelectionId, Language, SortingJulianSecondBeginMin, SortingJulianSecondBeginMax, SortingJulianSecondEndMin, SortingJulianSecondEndMax, IncludeTagLabels);

                else
                    return new SelectionWizardParams(SelectionWizardBaseSet.TwoSelectionSymmetricDifference, LeftSelectionId, RightSelectionId, Language, SortingJulianSecondBeginMin, SortingJulianSecondBeginMax, SortingJulianSecondEndMin, SortingJulianSecondEndMax, IncludeTagLabels);
            }
        }

        /// <summary>
        /// Returns null unless its radio button is checked and the combo box has a value. The `as`
        /// cast also yields null when SelectedValue is not a SelectionId. The three id getters
        /// below follow the same pattern.
        /// </summary>
        private SelectionId SelectionSelectionId
        {
            get
            {
                if (selectionRadioBtn.Checked && selectionComboBox.SelectedValue != null)
                    return selectionComboBox.SelectedValue as SelectionId;
                else
                    return null;
            }
        }

        private SelectionId NotSelectionSelectionId
        {
            get
            {
                if (notSelectionRadioBtn.Checked && notSelectionComboBox.SelectedValue != null)
                    return notSelectionComboBox.SelectedValue as SelectionId;
                else
                    return null;
            }
        }

        /// <summary>
        /// Left and right both depend on combinationRadioBtn. Leaving combination mode therefore
        /// makes both null, which clears the equal-operands rule in UpdateOkBtn and in
        /// UpdateSelectionsHintLabel.
        /// </summary>
        private SelectionId LeftSelectionId
        {
            get
            {
                if (combinationRadioBtn.Checked && leftSelectionComboBox.SelectedValue != null)
                    return leftSelectionComboBox.SelectedValue as SelectionId;
                else
                    return null;
            }
        }

        private SelectionId RightSelectionId
        {
            get
            {
                if (combinationRadioBtn.Checked && rightSelectionComboBox.SelectedValue != null)
                    return rightSelectionComboBox.SelectedValue as SelectionId;
                else
                    return null;
            }
        }

        /// <summary>
        /// Null means no language filter: either the checkbox is off or no language is selected.
        /// </summary>
        private Language? Language
        {
            get
            {
                if (filterLanguageCheckBox.Checked && languageComboBox.SelectedValue != null)
                    return new Language((string)languageComboBox.SelectedValue);
                else
                    return null;
            }
        }

        /// <summary>
        /// Null when this bound's filter is off. Otherwise the panel's JulianSecond is cast to
        /// JulianSecond, and an ArgumentException from that read is treated by UpdateOkBtn as an
        /// invalid bound. The other three bounds work the same way.
        /// </summary>
        private JulianSecond? SortingJulianSecondBeginMin
        {
            get
            {
                if (!filterBeginSortingDateMinCheckBox.Checked)
                    return null;
                else
                    return (JulianSecond)beginSortingDateMinEditPanel.Value.JulianSecond;
            }
        }

        private JulianSecond? SortingJulianSecondBeginMax
        {
            get
            {
                if (!filterBeginSortingDateMaxCheckBox.Checked)
                    return null;
                else
                    return (JulianSecond)beginSortingDateMaxEditPanel.Value.JulianSecond;
            }
        }

        private JulianSecond? SortingJulianSecondEndMin
        {
            get
            {
                if (!filterEndSortingDateMinCheckBox.Checked)
                    return null;
                else
                    return (JulianSecond)endSortingDateMinEditPanel.Value.JulianSecond;
            }
        }

        private JulianSecond? SortingJulianSecondEndMax
        {
            get
            {
                if (!filterEndSortingDateMaxCheckBox.Checked)
                    return null;
                else
                    return (JulianSecond)endSortingDateMaxEditPanel.Value.JulianSecond;
            }
        }

        /// <summary>
        /// An iterator, so nothing runs until the consumer enumerates it. Checked items are
        /// therefore read at enumeration time, not when Params is built. With the filter off it
        /// yields an empty sequence rather than null.
        /// </summary>
        private IEnumerable<string> IncludeTagLabels
        {
            get
            {
                if (!filterEventTagsCheckBox.Checked)
                    yield break;
                else foreach (object checkedItem in eventTagsCheckedListBox.CheckedItems)
                    {
                        yield return (string)checkedItem;
                    }
            }
        }


        /// <summary>
        /// Only the label hint and Create depend on the label text.
        /// </summary>
        private void LabelTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateSelectionLabelHintLabel();
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        /// <summary>
        /// Only the single-selection combo box is updated here. The complement and combination
        /// buttons raise CheckedChanged when they lose their check, and their own handlers disable
        /// their controls.
        /// </summary>
        private void KnowledgebaseRadioBtn_Click(object sender, EventArgs e)
        {
            UpdateSelectionComboBox();
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        /// <summary>
        /// Knowledgebase and selection buttons react to Click, while the complement and combination
        /// buttons react to CheckedChanged; those update the selection list too, because the
        /// selection button raises no Click when they take its check.
        /// </summary>
        private void SelectionRadioBtn_Click(object sender, EventArgs e)
        {
            UpdateSelectionComboBox();
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        /// <summary>
        /// Runs both when the button gains and when it loses its check, so one handler both enables
        /// and disables the complement combo box.
        /// </summary>
        private void NotSelectionRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSelectionComboBox();
            UpdateNotSelectionComboBox();
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        /// <summary>
        /// The selections hint is re-evaluated because the left and right ids turn null outside
        /// combination mode. That hides a stale equal-operands warning once another base set is
        /// chosen.
        /// </summary>
        private void CombinationRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSelectionComboBox();
            UpdateCombinationPanel();
            UpdateSelectionsHintLabel();
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        /// <summary>
        /// Changing the operator only swaps the picture. Operands and filters stay the same, so
        /// Create keeps its state.
        /// </summary>
        private void UnionRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCombinationCtrls();
        }

        private void IntersectionRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCombinationCtrls();
        }

        private void DifferenceSelectionRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCombinationCtrls();
        }

        private void SymmetricDifferenceRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCombinationCtrls();
        }

        /// <summary>
        /// Both the hint and Create compare the left and right operands, so either combo box change
        /// refreshes both.
        /// </summary>
        private void LeftSelectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSelectionsHintLabel();
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        private void RightSelectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSelectionsHintLabel();
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        /// <summary>
        /// A language filter is always valid once enabled, so Create is not re-evaluated here.
        /// </summary>
        private void FilterLanguageCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLanguageSelectionComboBox();
        }

        /// <summary>
        /// Toggling a bound adds it to or removes it from the ArgumentException probe in
        /// UpdateOkBtn, so Create is re-checked.
        /// </summary>
        private void FilterBeginDateMinCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateBeginSortingDateMinCtrls();
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        /// <summary>
        /// A new value may make the bound's getter throw, so Create is re-checked on every edit.
        /// The same applies to the other three panels below.
        /// </summary>
        private void BeginSortingDateMinEditPanel_ValueChanged(object sender, EventArgs e)
        {
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        private void FilterBeginDateMaxCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateBeginSortingDateMaxCtrls();
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        private void BeginSortingDateMaxEditPanel_ValueChanged(object sender, EventArgs e)
        {
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        private void FilterEndDateMinCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEndSortingDateMinCtrls();
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        private void EndSortingDateMinEditPanel_ValueChanged(object sender, EventArgs e)
        {
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        private void FilterEndDateMaxCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEndSortingDateMaxCtrls();
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        private void EndSortingDateMaxEditPanel_ValueChanged(object sender, EventArgs e)
        {
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        /// <summary>
        /// The enabled state, the hint and Create all depend on whether the tag filter is on.
        /// </summary>
        private void FilterTagsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEventTagsCtrls();
            UpdateEventTagsHintLabel(eventTagsCheckedListBox.CheckedItems.Count);
            UpdateOkBtn(eventTagsCheckedListBox.CheckedItems.Count);
        }

        /// <summary>
        /// ItemCheck fires before the new state is applied, so CheckedItems.Count still holds the
        /// old count and is adjusted by one. For example, with 3 tags checked and one being
        /// unchecked, the count seen is 3 and the value passed on is 2. Events that do not change
        /// the state return early, so the count is not shifted.
        /// </summary>
        private void EventTagsCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.CurrentValue == e.NewValue) return;

            int checkedItemsCount = eventTagsCheckedListBox.CheckedItems.Count;

            if (e.NewValue == CheckState.Checked)
                checkedItemsCount++;
            else
                checkedItemsCount--;

            UpdateEventTagsHintLabel(checkedItemsCount);
            UpdateOkBtn(checkedItemsCount);
        }

        /// <summary>
        /// Each change passes through EventTagsCheckedListBox_ItemCheck, which keeps the hint and
        /// Create current. Clear all below works the same way.
        /// </summary>
        private void MarkAllBtn_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < eventTagsCheckedListBox.Items.Count; i++)
            {
                eventTagsCheckedListBox.SetItemChecked(i, true);
            }
        }

        private void ClearAllBtn_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < eventTagsCheckedListBox.Items.Count; i++)
            {
                eventTagsCheckedListBox.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// The count is a parameter because, during ItemCheck, the list's own count is still stale.
        /// The four date getters are read only to see whether any throws ArgumentException; their
        /// values are discarded. The operand rule passes whenever either id is null. For example,
        /// in combination mode with the same selection on both sides, it fails and Create stays
        /// disabled.
        /// </summary>
        private void UpdateOkBtn(int checkedItemsCount)
        {
            bool sortingDateBoundsValid = true;
            try
            {
                _ = SortingJulianSecondBeginMin;
                _ = SortingJulianSecondBeginMax;
                _ = SortingJulianSecondEndMin;
                _ = SortingJulianSecondEndMax;
            }
            catch (ArgumentException)
            {
                sortingDateBoundsValid = false;
            }

            OkBtn.Enabled = sortingDateBoundsValid
                && SelectionLabel != ""
                && (LeftSelectionId == null || RightSelectionId == null || LeftSelectionId != RightSelectionId)
                && (!filterEventTagsCheckBox.Checked || checkedItemsCount > 0);
        }

        private void UpdateSelectionLabelHintLabel()
        {
            selectionLabelHintLabel.Visible = SelectionLabel == "";
        }

        private void UpdateSelectionComboBox()
        {
            selectionComboBox.Enabled = selectionRadioBtn.Checked;
        }

        private void UpdateNotSelectionComboBox()
        {
            notSelectionComboBox.Enabled = notSelectionRadioBtn.Checked;
        }

        /// <summary>
        /// The picture is hidden together with the disabled panel, so no operator image shows
        /// outside combination mode.
        /// </summary>
        private void UpdateCombinationPanel()
        {
            combinationPanel.Enabled = combinationRadioBtn.Checked;
            combinationPictureBox.Visible = combinationRadioBtn.Checked;
        }

        /// <summary>
        /// Images are looked up by the keys registered in imageList. Any state other than union,
        /// intersection or difference falls to the symmetric-difference image.
        /// </summary>
        private void UpdateCombinationCtrls()
        {
            if (unionRadioBtn.Checked)
                combinationPictureBox.Image = imageList.Images["Union.png"];
            else if (intersectionRadioBtn.Checked)
                combinationPictureBox.Image = imageList.Images["Intersection.png"];
            else if (differenceRadioBtn.Checked)
                combinationPictureBox.Image = imageList.Images["Difference.png"];
            else
                combinationPictureBox.Image = imageList.Images["SymmetricDifference.png"];
        }

        /// <summary>
        /// Mirrors the operand rule in UpdateOkBtn: the warning shows only when both ids are
        /// present and equal.
        /// </summary>
        private void UpdateSelectionsHintLabel()
        {
            selectionsHintLabel.Visible = LeftSelectionId != null && RightSelectionId != null && LeftSelectionId == RightSelectionId;
        }

        private void UpdateLanguageSelectionComboBox()
        {
            languageComboBox.Enabled = filterLanguageCheckBox.Checked;
        }

        private void UpdateBeginSortingDateMinCtrls()
        {
            beginSortingDateMinEditPanel.Enabled = filterBeginSortingDateMinCheckBox.Checked;
        }

        private void UpdateBeginSortingDateMaxCtrls()
        {
            beginSortingDateMaxEditPanel.Enabled = filterBeginSortingDateMaxCheckBox.Checked;
        }

        private void UpdateEndSortingDateMinCtrls()
        {
            endSortingDateMinEditPanel.Enabled = filterEndSortingDateMinCheckBox.Checked;
        }

        private void UpdateEndSortingDateMaxCtrls()
        {
            endSortingDateMaxEditPanel.Enabled = filterEndSortingDateMaxCheckBox.Checked;
        }

        /// <summary>
        /// The list and its mark and clear buttons are all usable only while the tag filter is on.
        /// </summary>
        private void UpdateEventTagsCtrls()
        {
            eventTagsCheckedListBox.Enabled = filterEventTagsCheckBox.Checked;
            markAllBtn.Enabled = filterEventTagsCheckBox.Checked;
            clearAllBtn.Enabled = filterEventTagsCheckBox.Checked;
        }

        /// <summary>
        /// Takes the count as a parameter for the same stale-count reason as UpdateOkBtn. The hint
        /// shows only when the filter is on and no tag is checked.
        /// </summary>
        private void UpdateEventTagsHintLabel(int checkedItemsCount)
        {
            eventTagsHintLabel.Visible = filterEventTagsCheckBox.Checked && checkedItemsCount == 0;
        }


    }
}
