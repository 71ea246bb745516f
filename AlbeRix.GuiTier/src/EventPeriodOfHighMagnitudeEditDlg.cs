/*
 * Edits a VagueLocalJulianSecondInterval as two moments, begin and end, each in its own
 * MomentOfHighMagnitudeEditPanel. The constructor seeds the panels from a default interval. Either
 * panel's ValueChanged re-runs UpdateOkBtn, and Value rebuilds an interval from the panels. Apply,
 * Back and Cancel close the form with DialogResult Yes, No and Cancel, so callers tell the three
 * outcomes apart by result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SellaTo.Utils;
using AlbeRix.GuiTier.UserCtrls;

namespace AlbeRix.GuiTier
{
    public class EventPeriodOfHighMagnitudeEditDlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button applyBtn;
        private System.Windows.Forms.GroupBox beginGroupBox;
        private MomentOfHighMagnitudeEditPanel beginMomentOfHighMagnitudeEditPanel;
        private System.Windows.Forms.GroupBox endGroupBox;
        private MomentOfHighMagnitudeEditPanel endMomentOfHighMagnitudeEditPanel;
        private System.Windows.Forms.Button backBtn;

        public EventPeriodOfHighMagnitudeEditDlg(VagueLocalJulianSecondInterval defaultValue)
        {
            // The null check runs before InitializeComponent, so no controls are built for a
            // missing default. The panels are filled only after they exist.
            if (null == defaultValue)
                throw new ArgumentNullException(nameof(defaultValue));

            this.InitializeComponent();

            this.beginMomentOfHighMagnitudeEditPanel.Value = defaultValue.Begin;
            this.endMomentOfHighMagnitudeEditPanel.Value = defaultValue.End;
        }

        #region Event-handlers
        private void EventPeriodOfHighMagnitudeEditDlg_Shown(object sender, EventArgs e)
        {
            // Starts keyboard focus on Cancel rather than on the begin group, which has the lowest
            // tab index.
            this.cancelBtn.Focus();
        }
        #endregion

        #region Properties
        public VagueLocalJulianSecondInterval Value
        {
            get
            {
                // Builds a new interval from the panels on each read, so it reflects the current
                // edits, not the constructor's default.
                return new VagueLocalJulianSecondInterval(
                    this.beginMomentOfHighMagnitudeEditPanel.Value,
                    this.endMomentOfHighMagnitudeEditPanel.Value);
            }
        }
        #endregion

        #region Code-behind
        private void beginMomentOfHighMagnitudeEditPanel_ValueChanged(object sender, EventArgs e)
        {
            // Both panels share UpdateOkBtn, so editing either end re-checks the ordering.
            this.UpdateOkBtn();
        }

        private void endMomentOfHighMagnitudeEditPanel_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateOkBtn();
        }

        /// <summary>
        /// Apply stays enabled when begin equals end. A panel without a valid value returns null,
        /// which disables Apply, as does an ArgumentException from reading either panel or from
        /// Compare instead of escaping the event handler.
        /// </summary>
        private void UpdateOkBtn()
        {
            try
            {
                var begin = this.beginMomentOfHighMagnitudeEditPanel.Value;
                var end = this.endMomentOfHighMagnitudeEditPanel.Value;

                this.applyBtn.Enabled = begin != null && end != null && VagueLocalJulianSecond.Compare(begin, end) <= 0;
            }
            catch (ArgumentException)
            {
                this.applyBtn.Enabled = false;
            }
        }
        #endregion

        #region Infrastructure
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the begin group above the end group, with a bottom-docked strip of buttons
        /// ordered Back, Apply, Cancel from left to right.
        /// </summary>
        private void InitializeComponent()
        {
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.backBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.applyBtn = new System.Windows.Forms.Button();
            this.beginGroupBox = new System.Windows.Forms.GroupBox();
            this.beginMomentOfHighMagnitudeEditPanel = new MomentOfHighMagnitudeEditPanel();
            this.endGroupBox = new System.Windows.Forms.GroupBox();
            this.endMomentOfHighMagnitudeEditPanel = new MomentOfHighMagnitudeEditPanel();
            this.bottomPanel.SuspendLayout();
            this.beginGroupBox.SuspendLayout();
            this.endGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.backBtn);
            this.bottomPanel.Controls.Add(this.cancelBtn);
            this.bottomPanel.Controls.Add(this.applyBtn);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 243);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(320, 42);
            this.bottomPanel.TabIndex = 2;
            // 
            // backBtn
            // 
            this.backBtn.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.backBtn.DialogResult = DialogResult.No;
            this.backBtn.Location = new System.Drawing.Point(59, 7);
            this.backBtn.Name = "backBtn";
            this.backBtn.Size = new System.Drawing.Size(80, 23);
            this.backBtn.TabIndex = 0;
            this.backBtn.Text = "< Back";
            this.backBtn.UseVisualStyleBackColor = true;
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(231, 7);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(80, 23);
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // applyBtn
            // 
            this.applyBtn.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.applyBtn.DialogResult = DialogResult.Yes;
            this.applyBtn.Location = new System.Drawing.Point(145, 7);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(80, 23);
            this.applyBtn.TabIndex = 1;
            this.applyBtn.Text = "Apply";
            this.applyBtn.UseVisualStyleBackColor = true;
            // 
            // beginGroupBox
            // 
            this.beginGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.beginGroupBox.Controls.Add(this.beginMomentOfHighMagnitudeEditPanel);
            this.beginGroupBox.Location = new System.Drawing.Point(12, 12);
            this.beginGroupBox.Name = "beginGroupBox";
            this.beginGroupBox.Size = new System.Drawing.Size(304, 111);
            this.beginGroupBox.TabIndex = 0;
            this.beginGroupBox.TabStop = false;
            this.beginGroupBox.Text = "Begin";
            // 
            // beginMomentOfHighMagnitudeEditPanel
            // 
            this.beginMomentOfHighMagnitudeEditPanel.Location = new System.Drawing.Point(6, 19);
            this.beginMomentOfHighMagnitudeEditPanel.Name = "beginMomentOfHighMagnitudeEditPanel";
            this.beginMomentOfHighMagnitudeEditPanel.Size = new System.Drawing.Size(284, 84);
            this.beginMomentOfHighMagnitudeEditPanel.TabIndex = 0;
            this.beginMomentOfHighMagnitudeEditPanel.ValueChanged += new System.EventHandler(this.beginMomentOfHighMagnitudeEditPanel_ValueChanged);
            // 
            // endGroupBox
            // 
            this.endGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.endGroupBox.Controls.Add(this.endMomentOfHighMagnitudeEditPanel);
            this.endGroupBox.Location = new System.Drawing.Point(12, 129);
            this.endGroupBox.Name = "endGroupBox";
            this.endGroupBox.Size = new System.Drawing.Size(304, 111);
            this.endGroupBox.TabIndex = 1;
            this.endGroupBox.TabStop = false;
            this.endGroupBox.Text = "End";
            // 
            // endMomentOfHighMagnitudeEditPanel
            // 
            this.endMomentOfHighMagnitudeEditPanel.Location = new System.Drawing.Point(6, 19);
            this.endMomentOfHighMagnitudeEditPanel.Name = "endMomentOfHighMagnitudeEditPanel";
            this.endMomentOfHighMagnitudeEditPanel.Size = new System.Drawing.Size(284, 84);
            this.endMomentOfHighMagnitudeEditPanel.TabIndex = 0;
            this.endMomentOfHighMagnitudeEditPanel.ValueChanged += new System.EventHandler(this.endMomentOfHighMagnitudeEditPanel_ValueChanged);
            // 
            // EventPeriodOfHighMagnitudeEditDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 285);
            this.Controls.Add(this.endGroupBox);
            this.Controls.Add(this.beginGroupBox);
            this.Controls.Add(this.bottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "EventPeriodOfHighMagnitudeEditDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit event date";
            this.Shown += new System.EventHandler(this.EventPeriodOfHighMagnitudeEditDlg_Shown);
            this.bottomPanel.ResumeLayout(false);
            this.beginGroupBox.ResumeLayout(false);
            this.endGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
