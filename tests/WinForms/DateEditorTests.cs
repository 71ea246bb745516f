/*
 * Drives the WinForms date editor controls through their public properties and checks what they
 * read back and which change events they raise. The offset controls accept only offsets from their
 * list: an unlisted one throws ArgumentException and leaves the earlier value and check state in
 * place. The language panel is checked for reading back a tag and for enabling its second list.
 * The scope dialog is shown, a button is clicked, and its result and scope are read.
 */
using System;
using System.Windows.Forms;
using AlbeRix.GuiTier.Base;
using AlbeRix.GuiTier.UserCtrls;
using SellaTo.LogicTier;
using SellaTo.Utils;
using Xunit;

namespace Tests.WinForms
{
    /// <summary>
    /// The parts of the WinForms date editors that run without WPF.
    /// </summary>
    [Collection("WinForms")]
    public class DateEditorTests
    {
        /// <summary>
        /// Both parts of a negative offset carry the sign, as in -9 hours -30 minutes.
        /// </summary>
        [Theory]
        [InlineData(-9, -30)]
        [InlineData(5, 45)]
        public void UtcOffsetComboBox_ReadsBackAListedOffset(int hours, int minutes)
        {
            using (var box = new UtcOffsetComboBox())
            {
                int changes = 0;
                // Counts raised events, since only "at least one" is asserted.
                box.ValueChanged += (s, e) => changes++;

                box.Value = new UtcOffset(hours, minutes);

                Assert.Equal(new UtcOffset(hours, minutes), box.Value);
                Assert.True(changes > 0);
            }
        }

        [Fact]
        public void UtcOffsetComboBox_RefusesAnUnlistedOffsetAndKeepsItsValue()
        {
            using (var box = new UtcOffsetComboBox())
            {
                // The listed value the refused assignment must not disturb.
                box.Value = new UtcOffset(2, 0);

                // 1:15 is not in the list, so the setter throws.
                Assert.Throws<ArgumentException>(() => box.Value = new UtcOffset(1, 15));
                Assert.Equal(new UtcOffset(2, 0), box.Value);
            }
        }

        [Fact]
        public void TimezoneUtcOffsetPanel_ReadsBackAnOffsetAndNullWithOneEventEach()
        {
            using (var panel = new TimezoneUtcOffsetPanel())
            {
                int valueChanges = 0, checkedChanges = 0;
                panel.ValueChanged += (s, e) => valueChanges++;
                panel.CheckedChanged += (s, e) => checkedChanges++;

                // Setting null unchecks the panel, with exactly one ValueChanged and one
                // CheckedChanged for the assignment.
                panel.Value = null;
                Assert.Null(panel.Value);
                Assert.False(panel.Checked);
                Assert.Equal(1, valueChanges);
                Assert.Equal(1, checkedChanges);

                // A listed value checks the panel again and raises one more of each event,
                // bringing both counts to 2.
                panel.Value = new UtcOffset(-3, -30);
                Assert.Equal(new UtcOffset(-3, -30), panel.Value);
                Assert.True(panel.Checked);
                Assert.Equal(2, valueChanges);
                Assert.Equal(2, checkedChanges);
            }
        }

        [Fact]
        public void TimezoneUtcOffsetPanel_RefusesAnUnlistedOffsetAndStaysUnchecked()
        {
            using (var panel = new TimezoneUtcOffsetPanel())
            {
                panel.Value = null;

                // The refused value leaves the panel null and unchecked.
                Assert.Throws<ArgumentException>(() => panel.Value = new UtcOffset(1, 15));
                Assert.Null(panel.Value);
                Assert.False(panel.Checked);
            }
        }

        [Theory]
        [InlineData("fra", "eng")]
        [InlineData("eng", "deu")]
        [InlineData("deu", "fra")]
        public void LanguageSelectionPanel_ReadsBackTheLanguage(string firstTag, string tag)
        {
            using (var panel = new LanguageSelectionPanel())
            {
                // Set before subscribing, so only the switch to the second tag is counted; each
                // row pairs two different tags.
                panel.Language = new Language(firstTag);
                int changes = 0;
                panel.LanguageChanged += (s, e) => changes++;

                panel.Language = new Language(tag);

                Assert.Equal(new Language(tag), panel.Language);
                Assert.True(changes > 0);
            }
        }

        [Theory]
        [InlineData("eng", false)]
        [InlineData("fra", true)]
        public void LanguageSelectionPanel_OpensTheOtherLanguageListOnlyForAnotherLanguage(string tag, bool listEnabled)
        {
            using (var panel = new LanguageSelectionPanel())
            {
                panel.Language = new Language(tag);

                // With "eng" the combo box is disabled; with "fra" it is enabled.
                Assert.Equal(listEnabled, panel.Controls.Find("langOtherComboBox", true)[0].Enabled);
            }
        }

        [Theory]
        [InlineData("unknownDateBtn", DateTimeScope.UnknownDate)]
        [InlineData("periodBtn", DateTimeScope.Period)]
        public void EventDateScopeDlg_AChoiceClosesWithYesAndGivesItsScope(string button, DateTimeScope scope)
        {
            using (var dlg = new EventDateScopeDlg(DateTimeScope.Moment))
            {
                // Show returns at once, unlike ShowDialog, so the click below can run on the shown
                // dialog.
                dlg.Show();
                ((Button)dlg.Controls[button]).PerformClick();

                // Either button closes with Yes and replaces the Moment scope the dialog opened
                // with.
                Assert.Equal(DialogResult.Yes, dlg.DialogResult);
                Assert.Equal(scope, dlg.Scope);
            }
        }
    }
}
