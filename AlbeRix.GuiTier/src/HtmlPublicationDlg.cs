/*
 * Lets the user set optional minimum and maximum pixel widths for the date column, then passes the
 * outline, a language-specific date formatter and those widths to the engine to produce HTML. The
 * constructor builds the formatter from the outline's language. Load copies the stored user
 * options into the check boxes and spinners, and FormClosing writes them back, so the settings are
 * saved whether the dialog is confirmed or cancelled. Every check box or spinner change runs
 * UpdateCtrls, which keeps the spinners, the error hint and the Next button in step.
 */
using SellaTo.Engine;
using SellaTo.Output;
using SellaTo.Output.Html;
using SellaTo.Settings;
using SellaTo.Utils.Formatters;
using SellaTo.Utils.Formatters.Deu;
using SellaTo.Utils.Formatters.Eng;
using System;
using System.Windows.Forms;

namespace AlbeRix.GuiTier {

    /// <summary>
    /// Dialog, um Online-Publikation der Chronologie im HTML-Format zu erzeugen
    /// </summary>
    public class HtmlPublicationDlg : Form {

        #region Editor object members

        /// <summary>
        /// Container für die Komponenten des Dialogfensters
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion


        #region Member ctor and dtor

        /// <summary>
        /// Konstruktor
        /// </summary>
        public HtmlPublicationDlg(SolteniaEngine solteniaEngine, ChronologyOutline chronologyOutline) {
            if (solteniaEngine == null)
                throw new ArgumentNullException("solteniaEngine");
            if (chronologyOutline == null)
                throw new ArgumentNullException("chronologyOutline");
            InitializeComponent();
            this.solteniaEngine = solteniaEngine;
            this.chronologyOutline = chronologyOutline;
            // Created once per dialog; OkBtn_Click applies the user's date-time settings to this
            // same instance before generating.
            formatter = DateTimeFormatterFactory.CreateFormatter(chronologyOutline.Language);
            // Runs before Load, so it first reflects the designer defaults (both boxes unchecked,
            // 150 px): hint hidden, Next enabled.
            UpdateCtrls();
        }

        #endregion


        #region Event handling

        private void HtmlPublicationDlg_Load(object sender, EventArgs e) {
            HtmlRendererOptions = UserData.HtmlRendererOptions;
        }

        private void HtmlPublicationDlg_FormClosing(object sender, FormClosingEventArgs e) {
            // Fires on every close, including Cancel, so edits made before cancelling are stored
            // too.
            UserData.HtmlRendererOptions = HtmlRendererOptions;
        }

        #endregion


        #region Member properties

        /// <summary>
        /// The getter builds a new options object from the controls on each call. An unchecked box
        /// gives null and a checked one gives the spinner value, e.g. min checked at 120 with max
        /// unchecked yields Min=120, Max=null. The setter maps values back the same way.
        /// </summary>
        private HtmlRendererOptions HtmlRendererOptions {
            get {
                HtmlRendererOptions retValue = new HtmlRendererOptions();
                if (dateColumnMinWidthCheckBox.Checked)
                    retValue.DateColumnMinWidthPx = Convert.ToInt32(dateColumnMinWidthNumericUpDown.Value);
                else
                    retValue.DateColumnMinWidthPx = null;
                if (dateColumnMaxWidthCheckBox.Checked)
                    retValue.DateColumnMaxWidthPx = Convert.ToInt32(dateColumnMaxWidthNumericUpDown.Value);
                else
                    retValue.DateColumnMaxWidthPx = null;
                return retValue;
            }
            set {
                if (value == null)
                    throw new ArgumentNullException("HtmlRendererOptions");
                // A null width unchecks the box and resets the spinner to the designer default
                // 150, so re-checking starts there.
                if (value.DateColumnMinWidthPx == null) {
                    dateColumnMinWidthCheckBox.Checked = false;
                    dateColumnMinWidthNumericUpDown.Value = 150;
                }
                else {
                    dateColumnMinWidthCheckBox.Checked = true;
                    // NumericUpDown throws ArgumentOutOfRangeException for stored values outside
                    // its 1..9999 range.
                    dateColumnMinWidthNumericUpDown.Value = (decimal)value.DateColumnMinWidthPx.Value;
                }
                if (value.DateColumnMaxWidthPx == null) {
                    dateColumnMaxWidthCheckBox.Checked = false;
                    dateColumnMaxWidthNumericUpDown.Value = 150;
                }
                else {
                    dateColumnMaxWidthCheckBox.Checked = true;
                    dateColumnMaxWidthNumericUpDown.Value = (decimal)value.DateColumnMaxWidthPx.Value;
                }
                // Setting Checked or Value raises the change handlers only when a value actually
                // changes, so this call covers the case where nothing changed.
                UpdateCtrls();
            }
        }

        #endregion


        #region GUI event handling (dateColumnWidths)

        private void dateColumnMinWidthCheckBox_CheckedChanged(object sender, EventArgs e) {
            UpdateCtrls();
        }

        private void dateColumnMinWidthNumericUpDown_ValueChanged(object sender, EventArgs e) {
            UpdateCtrls();
        }

        private void dateColumnMaxWidthCheckBox_CheckedChanged(object sender, EventArgs e) {
            UpdateCtrls();
        }

        private void dateColumnMaxWidthNumericUpDown_ValueChanged(object sender, EventArgs e) {
            UpdateCtrls();
        }

        #endregion


        #region Dialog members

        private void UpdateCtrls() {
            dateColumnMinWidthNumericUpDown.Enabled = dateColumnMinWidthCheckBox.Checked;
            dateColumnMaxWidthNumericUpDown.Enabled = dateColumnMaxWidthCheckBox.Checked;
            // Valid unless both limits are on and min exceeds max. Equal widths pass, e.g.
            // 150/150, while 160/150 shows the red hint and disables Next. Values in disabled
            // spinners are ignored.
            bool dateColumnMinMaxWidthsAreValid =
                !(dateColumnMinWidthCheckBox.Checked && dateColumnMaxWidthCheckBox.Checked && dateColumnMinWidthNumericUpDown.Value > dateColumnMaxWidthNumericUpDown.Value);
            hintDateColumnWidthLabel.Visible = !dateColumnMinMaxWidthsAreValid;
            OkBtn.Enabled = dateColumnMinMaxWidthsAreValid;
        }

        /// <summary>
        /// OkBtn has DialogResult.OK, so the form closes only after generation returns, and
        /// FormClosing then saves the options.
        /// </summary>
        private void OkBtn_Click(object sender, EventArgs e) {
            UserData.ApplyDateTimeFormatSettings(formatter);
            solteniaEngine.GenerateHtml(chronologyOutline, formatter, HtmlRendererOptions);
        }

        #endregion


        #region Object members

        /// <summary>
        /// Ressourcen bereinigen
        /// </summary>
        /// <param name="disposing">true, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
        protected override void Dispose(bool disposing) {
            // The component container is disposed only when present; base.Dispose handles the
            // child controls.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Windows Form Designer implementation

        /// <summary>
        /// Erforderliche Designermethode - Inhalt mit dem Codeeditor nicht ändern
        /// </summary>
        private void InitializeComponent() {
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.optionsGroupBox = new System.Windows.Forms.GroupBox();
            this.dateColumnWidthGroupBox = new System.Windows.Forms.GroupBox();
            this.hintDateColumnWidthLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateColumnMaxWidthCheckBox = new System.Windows.Forms.CheckBox();
            this.dateColumnMinWidthCheckBox = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dateColumnMaxWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.dateColumnMinWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.optionsGroupBox.SuspendLayout();
            this.dateColumnWidthGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateColumnMaxWidthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateColumnMinWidthNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(217, 156);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(80, 23);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(131, 156);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(80, 23);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "Next";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // optionsGroupBox
            // 
            this.optionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsGroupBox.Controls.Add(this.dateColumnWidthGroupBox);
            this.optionsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.optionsGroupBox.Name = "optionsGroupBox";
            this.optionsGroupBox.Size = new System.Drawing.Size(285, 134);
            this.optionsGroupBox.TabIndex = 0;
            this.optionsGroupBox.TabStop = false;
            this.optionsGroupBox.Text = "Options";
            // 
            // dateColumnWidthGroupBox
            // 
            this.dateColumnWidthGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dateColumnWidthGroupBox.Controls.Add(this.hintDateColumnWidthLabel);
            this.dateColumnWidthGroupBox.Controls.Add(this.label1);
            this.dateColumnWidthGroupBox.Controls.Add(this.dateColumnMaxWidthCheckBox);
            this.dateColumnWidthGroupBox.Controls.Add(this.dateColumnMinWidthCheckBox);
            this.dateColumnWidthGroupBox.Controls.Add(this.label4);
            this.dateColumnWidthGroupBox.Controls.Add(this.dateColumnMaxWidthNumericUpDown);
            this.dateColumnWidthGroupBox.Controls.Add(this.label2);
            this.dateColumnWidthGroupBox.Controls.Add(this.dateColumnMinWidthNumericUpDown);
            this.dateColumnWidthGroupBox.Location = new System.Drawing.Point(3, 19);
            this.dateColumnWidthGroupBox.Name = "dateColumnWidthGroupBox";
            this.dateColumnWidthGroupBox.Size = new System.Drawing.Size(276, 109);
            this.dateColumnWidthGroupBox.TabIndex = 0;
            this.dateColumnWidthGroupBox.TabStop = false;
            this.dateColumnWidthGroupBox.Text = "Date column CSS attributes";
            // 
            // hintDateColumnWidthLabel
            // 
            this.hintDateColumnWidthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hintDateColumnWidthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hintDateColumnWidthLabel.ForeColor = System.Drawing.Color.Red;
            this.hintDateColumnWidthLabel.Location = new System.Drawing.Point(162, 16);
            this.hintDateColumnWidthLabel.Name = "hintDateColumnWidthLabel";
            this.hintDateColumnWidthLabel.Size = new System.Drawing.Size(108, 41);
            this.hintDateColumnWidthLabel.TabIndex = 14;
            this.hintDateColumnWidthLabel.Text = "Error: min-width must not be greater than max-width.";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(6, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(270, 41);
            this.label1.TabIndex = 11;
            this.label1.Text = "This optional attributes specify the minimum and maximum width of the column that " +
    "contains the dates in pixels.";
            // 
            // dateColumnMaxWidthCheckBox
            // 
            this.dateColumnMaxWidthCheckBox.AutoSize = true;
            this.dateColumnMaxWidthCheckBox.Location = new System.Drawing.Point(6, 42);
            this.dateColumnMaxWidthCheckBox.Name = "dateColumnMaxWidthCheckBox";
            this.dateColumnMaxWidthCheckBox.Size = new System.Drawing.Size(76, 17);
            this.dateColumnMaxWidthCheckBox.TabIndex = 2;
            this.dateColumnMaxWidthCheckBox.Text = "max-width:";
            this.dateColumnMaxWidthCheckBox.UseVisualStyleBackColor = true;
            this.dateColumnMaxWidthCheckBox.CheckedChanged += new System.EventHandler(this.dateColumnMaxWidthCheckBox_CheckedChanged);
            // 
            // dateColumnMinWidthCheckBox
            // 
            this.dateColumnMinWidthCheckBox.AutoSize = true;
            this.dateColumnMinWidthCheckBox.Location = new System.Drawing.Point(6, 19);
            this.dateColumnMinWidthCheckBox.Name = "dateColumnMinWidthCheckBox";
            this.dateColumnMinWidthCheckBox.Size = new System.Drawing.Size(73, 17);
            this.dateColumnMinWidthCheckBox.TabIndex = 0;
            this.dateColumnMinWidthCheckBox.Text = "min-width:";
            this.dateColumnMinWidthCheckBox.UseVisualStyleBackColor = true;
            this.dateColumnMinWidthCheckBox.CheckedChanged += new System.EventHandler(this.dateColumnMinWidthCheckBox_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(136, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "px";
            // 
            // dateColumnMaxWidthNumericUpDown
            // 
            this.dateColumnMaxWidthNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.dateColumnMaxWidthNumericUpDown.Location = new System.Drawing.Point(85, 42);
            this.dateColumnMaxWidthNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.dateColumnMaxWidthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.dateColumnMaxWidthNumericUpDown.Name = "dateColumnMaxWidthNumericUpDown";
            this.dateColumnMaxWidthNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.dateColumnMaxWidthNumericUpDown.TabIndex = 3;
            this.dateColumnMaxWidthNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dateColumnMaxWidthNumericUpDown.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.dateColumnMaxWidthNumericUpDown.ValueChanged += new System.EventHandler(this.dateColumnMaxWidthNumericUpDown_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(136, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "px";
            // 
            // dateColumnMinWidthNumericUpDown
            // 
            this.dateColumnMinWidthNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.dateColumnMinWidthNumericUpDown.Location = new System.Drawing.Point(85, 16);
            this.dateColumnMinWidthNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.dateColumnMinWidthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.dateColumnMinWidthNumericUpDown.Name = "dateColumnMinWidthNumericUpDown";
            this.dateColumnMinWidthNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.dateColumnMinWidthNumericUpDown.TabIndex = 1;
            this.dateColumnMinWidthNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dateColumnMinWidthNumericUpDown.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.dateColumnMinWidthNumericUpDown.ValueChanged += new System.EventHandler(this.dateColumnMinWidthNumericUpDown_ValueChanged);
            // 
            // HtmlPublicationDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 191);
            this.Controls.Add(this.optionsGroupBox);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "HtmlPublicationDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generating an HTML document";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HtmlPublicationDlg_FormClosing);
            this.Load += new System.EventHandler(this.HtmlPublicationDlg_Load);
            this.optionsGroupBox.ResumeLayout(false);
            this.dateColumnWidthGroupBox.ResumeLayout(false);
            this.dateColumnWidthGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateColumnMaxWidthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateColumnMinWidthNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Button CancelBtn;
        private Button OkBtn;
        private GroupBox optionsGroupBox;
        private GroupBox dateColumnWidthGroupBox;
        private Label label4;
        private NumericUpDown dateColumnMaxWidthNumericUpDown;
        private Label label2;
        private NumericUpDown dateColumnMinWidthNumericUpDown;
        private Label label1;
        private CheckBox dateColumnMaxWidthCheckBox;
        private CheckBox dateColumnMinWidthCheckBox;
        private Label hintDateColumnWidthLabel;
        /// <summary>
        /// Fixed at construction and used only when Next is pressed.
        /// </summary>
        private readonly SolteniaEngine solteniaEngine;
        private readonly ChronologyOutline chronologyOutline;
        private readonly DateTimeFormatter formatter;
    }
}
