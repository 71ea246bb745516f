/*
 * Holds the event's date as an interval in a field, shows it read-only through the period
 * formatter and changes it only when the date wizard returns OK. The other values live in the
 * controls until EventData reads them back as a new object; the label box alone decides whether OK
 * is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlbeRix.GuiTier.UserCtrls;
using AlbeRix.GuiTier.Utils;
using SellaTo.Auth;
using SellaTo.Engine;
using SellaTo.Info.Data;
using SellaTo.Settings;
using SellaTo.Utils;

namespace AlbeRix.GuiTier
{
    /// <summary>
    /// Edits the label, description, note, language and date of an event. The date is entered
    /// through the event-date wizard.
    /// </summary>
    public class EventEditDlg : Form
    {
        private readonly Licenseplan licenseplan;
        private readonly IPeriodFormatter periodFormatter;
        /// <summary>
        /// Null for a new event until a date is chosen; handed as it is to the formatter and the
        /// wizard.
        /// </summary>
        private VagueLocalJulianSecondInterval date;

        private TextBox labelTextBox;
        private TextBox descriptionTextBox;
        private TextBox noteTextBox;
        private LanguageSelectionPanel languageSelectionPanel;
        private TextBox dateTextBox;
        private Button okBtn;

        /// <param name="eventData">The event to edit; null for a new one.</param>
        /// <param name="language">The language of a new event.</param>
        public EventEditDlg(EventData eventData, Language language, Licenseplan licenseplan, IPeriodFormatter periodFormatter)
        {
            this.licenseplan = licenseplan;
            this.periodFormatter = periodFormatter ?? throw new ArgumentNullException(nameof(periodFormatter));

            // Must run before the controls below are filled.
            this.InitializeComponent();

            this.Text = eventData == null ? "New Event" : "Edit Event";
            // Setting or typing a label enables OK only while it is not blank, so a new event
            // starts with OK disabled.
            this.labelTextBox.Text = eventData?.EventLabel ?? "";
            this.descriptionTextBox.Text = eventData?.Description ?? "";
            this.noteTextBox.Text = eventData?.Note ?? "";
            this.languageSelectionPanel.Language = eventData?.Language ?? language;
            this.date = eventData?.Date;
            // Runs after both language and date are set, since the shown text depends on both.
            this.UpdateDateTextBox();
        }

        public EventData EventData
        {
            get
            {
                // Only the label is trimmed; description and note keep their spaces and line
                // breaks.
                return new EventData(
                    this.languageSelectionPanel.Language,
                    this.labelTextBox.Text.Trim(),
                    this.descriptionTextBox.Text,
                    this.noteTextBox.Text,
                    this.date);
            }
        }

        private void UpdateDateTextBox()
        {
            this.dateTextBox.Text = this.periodFormatter.GetEventPeriodStr(
                this.date, this.languageSelectionPanel.Language, UserData.DisplayDateTimeFormatSource, UserData.AppDefaultLanguage);
        }

        private void DateBtn_Click(object sender, EventArgs e)
        {
            (DialogResult res, VagueLocalJulianSecondInterval newDate) = EventDateEditDlgs.AskForEventDate(this, this.date, this.licenseplan);
            // Cancel or any other result leaves the stored date unchanged.
            if (res == DialogResult.OK)
            {
                this.date = newDate;
                this.UpdateDateTextBox();
            }
        }

        private void InitializeComponent()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            this.labelTextBox = new TextBox { Dock = DockStyle.Fill };
            this.labelTextBox.TextChanged += (s, e) => this.okBtn.Enabled = !string.IsNullOrWhiteSpace(this.labelTextBox.Text);
            this.descriptionTextBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Height = 90 };
            this.noteTextBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Height = 60 };
            this.languageSelectionPanel = new LanguageSelectionPanel();
            this.languageSelectionPanel.LanguageChanged += (s, e) => this.UpdateDateTextBox();
            this.dateTextBox = new TextBox { ReadOnly = true, Width = 330 };
            var dateBtn = new Button { Text = "Date...", AutoSize = true };
            dateBtn.Click += this.DateBtn_Click;
            var datePanel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Dock = DockStyle.Fill, Margin = Padding.Empty };
            datePanel.Controls.AddRange(new Control[] { this.dateTextBox, dateBtn });
            this.AddRow(table, "Label:", this.labelTextBox);
            this.AddRow(table, "Date:", datePanel);
            this.AddRow(table, "Description:", this.descriptionTextBox);
            this.AddRow(table, "Note:", this.noteTextBox);
            this.AddRow(table, "Language:", this.languageSelectionPanel);

            this.okBtn = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = false };

            this.Controls.Add(table);
            DynamicInputBox.InitializeOkCancelDialog(this, this.okBtn, new Size(480, 300));
            this.AutoSize = true;
        }

        private void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            // Each call fills one row, caption then control, across the two columns, so rows
            // appear in call order.
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top, Padding = new Padding(0, 4, 0, 0) });
            table.Controls.Add(control);
        }
    }
}
