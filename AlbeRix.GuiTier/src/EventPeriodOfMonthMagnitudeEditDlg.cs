/*
 * Edits a VagueLocalJulianSecondInterval as a begin and an end moment, each in a
 * MomentOfMonthMagnitudeEditPanel. The constructor seeds the panels from a default interval,
 * ValueChanged on either panel re-runs UpdateOkBtn, and Value reads both panels back into a new
 * interval. Apply, Back and Cancel close the form with DialogResult Yes, No and Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SellaTo.Utils;
using AlbeRix.GuiTier.UserCtrls;

namespace AlbeRix.GuiTier
{
    public class EventPeriodOfMonthMagnitudeEditDlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox endGroupBox;
        private MomentOfMonthMagnitudeEditPanel endMomentOfMonthMagnitudeEditPanel;
        private System.Windows.Forms.GroupBox beginGroupBox;
        private MomentOfMonthMagnitudeEditPanel beginMomentOfMonthMagnitudeEditPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button backBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button applyBtn;

        public EventPeriodOfMonthMagnitudeEditDlg(VagueLocalJulianSecondInterval defaultValue)
        {
            // The argument is checked before InitializeComponent, and the panels are filled only
            // after it has created them.
            if (null == defaultValue)
                throw new ArgumentNullException(nameof(defaultValue));

            this.InitializeComponent();

            this.beginMomentOfMonthMagnitudeEditPanel.Value = defaultValue.Begin;
            this.endMomentOfMonthMagnitudeEditPanel.Value = defaultValue.End;
        }

        #region Event-handlers
        private void EventPeriodOfMonthMagnitudeEditDlg_Shown(object sender, EventArgs e)
        {
            // Initial focus goes to Cancel rather than to the begin group, which comes first in
            // tab order.
            this.cancelBtn.Focus();
        }
        #endregion

        #region Properties
        public VagueLocalJulianSecondInterval Value
        {
            get
            {
                // A fresh interval is built on every read, taken from the panels' current values.
                return new VagueLocalJulianSecondInterval(
                    this.beginMomentOfMonthMagnitudeEditPanel.Value,
                    this.endMomentOfMonthMagnitudeEditPanel.Value);
            }
        }
        #endregion

        #region Code-behind
        private void beginMomentOfMonthMagnitudeEditPanel_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateOkBtn();
        }

        private void endMomentOfMonthMagnitudeEditPanel_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateOkBtn();
        }

        /// <summary>
        /// Apply stays enabled while Compare(begin, end) is at most zero, for example when both
        /// moments are equal. An ArgumentException from either panel read or from Compare disables
        /// it instead of leaving the handler.
        /// </summary>
        private void UpdateOkBtn()
        {
            try
            {
                var begin = this.beginMomentOfMonthMagnitudeEditPanel.Value;
                var end = this.endMomentOfMonthMagnitudeEditPanel.Value;

                this.applyBtn.Enabled = VagueLocalJulianSecond.Compare(begin, end) <= 0;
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.endGroupBox = new System.Windows.Forms.GroupBox();
            this.endMomentOfMonthMagnitudeEditPanel = new MomentOfMonthMagnitudeEditPanel();
            this.beginGroupBox = new System.Windows.Forms.GroupBox();
            this.beginMomentOfMonthMagnitudeEditPanel = new MomentOfMonthMagnitudeEditPanel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.backBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.applyBtn = new System.Windows.Forms.Button();
            this.endGroupBox.SuspendLayout();
            this.beginGroupBox.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // endGroupBox
            // 
            this.endGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.endGroupBox.Controls.Add(this.endMomentOfMonthMagnitudeEditPanel);
            this.endGroupBox.Location = new System.Drawing.Point(12, 134);
            this.endGroupBox.Name = "endGroupBox";
            this.endGroupBox.Size = new System.Drawing.Size(247, 122);
            this.endGroupBox.TabIndex = 4;
            this.endGroupBox.TabStop = false;
            this.endGroupBox.Text = "End";
            // 
            // endMomentOfMonthMagnitudeEditPanel
            // 
            this.endMomentOfMonthMagnitudeEditPanel.Location = new System.Drawing.Point(6, 19);
            this.endMomentOfMonthMagnitudeEditPanel.Name = "endMomentOfMonthMagnitudeEditPanel";
            this.endMomentOfMonthMagnitudeEditPanel.Size = new System.Drawing.Size(220, 95);
            this.endMomentOfMonthMagnitudeEditPanel.TabIndex = 0;
            this.endMomentOfMonthMagnitudeEditPanel.ValueChanged += new System.EventHandler(this.endMomentOfMonthMagnitudeEditPanel_ValueChanged);
            // 
            // beginGroupBox
            // 
            this.beginGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.beginGroupBox.Controls.Add(this.beginMomentOfMonthMagnitudeEditPanel);
            this.beginGroupBox.Location = new System.Drawing.Point(12, 6);
            this.beginGroupBox.Name = "beginGroupBox";
            this.beginGroupBox.Size = new System.Drawing.Size(247, 122);
            this.beginGroupBox.TabIndex = 3;
            this.beginGroupBox.TabStop = false;
            this.beginGroupBox.Text = "Begin";
            // 
            // beginMomentOfMonthMagnitudeEditPanel
            // 
            this.beginMomentOfMonthMagnitudeEditPanel.Location = new System.Drawing.Point(6, 19);
            this.beginMomentOfMonthMagnitudeEditPanel.Name = "beginMomentOfMonthMagnitudeEditPanel";
            this.beginMomentOfMonthMagnitudeEditPanel.Size = new System.Drawing.Size(220, 95);
            this.beginMomentOfMonthMagnitudeEditPanel.TabIndex = 0;
            this.beginMomentOfMonthMagnitudeEditPanel.ValueChanged += new System.EventHandler(this.beginMomentOfMonthMagnitudeEditPanel_ValueChanged);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.backBtn);
            this.bottomPanel.Controls.Add(this.cancelBtn);
            this.bottomPanel.Controls.Add(this.applyBtn);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 265);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(271, 42);
            this.bottomPanel.TabIndex = 5;
            // 
            // backBtn
            // 
            this.backBtn.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.backBtn.DialogResult = DialogResult.No;
            this.backBtn.Location = new System.Drawing.Point(10, 7);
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
            this.cancelBtn.Location = new System.Drawing.Point(182, 7);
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
            this.applyBtn.Location = new System.Drawing.Point(96, 7);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(80, 23);
            this.applyBtn.TabIndex = 1;
            this.applyBtn.Text = "Apply";
            this.applyBtn.UseVisualStyleBackColor = true;
            // 
            // EventPeriodOfMonthMagnitudeEditDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(271, 307);
            this.Controls.Add(this.endGroupBox);
            this.Controls.Add(this.beginGroupBox);
            this.Controls.Add(this.bottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "EventPeriodOfMonthMagnitudeEditDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit event date";
            this.Shown += new System.EventHandler(this.EventPeriodOfMonthMagnitudeEditDlg_Shown);
            this.endGroupBox.ResumeLayout(false);
            this.beginGroupBox.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
