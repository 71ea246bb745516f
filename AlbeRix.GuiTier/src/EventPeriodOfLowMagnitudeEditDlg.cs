/*
 * Edits a VagueLocalJulianSecondInterval through two MomentOfLowMagnitudeEditPanel controls, one
 * for the begin moment and one for the end. The constructor seeds the panels from a default
 * interval, and Value reads them back into a new interval. Either panel's ValueChanged re-runs
 * UpdateOkBtn. Each panel's TimezoneCheckedChanged copies its TimezoneChecked flag onto the other,
 * so both moments share one timezone setting. Apply, Back and Cancel close the form with
 * DialogResult Yes, No and Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SellaTo.Utils;
using AlbeRix.GuiTier.UserCtrls;

namespace AlbeRix.GuiTier
{
    public class EventPeriodOfLowMagnitudeEditDlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox endGroupBox;
        private MomentOfLowMagnitudeEditPanel endMomentOfLowMagnitudeEditPanel;
        private System.Windows.Forms.GroupBox beginGroupBox;
        private MomentOfLowMagnitudeEditPanel beginMomentOfLowMagnitudeEditPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button applyBtn;
        private System.Windows.Forms.Button backBtn;

        public EventPeriodOfLowMagnitudeEditDlg(VagueLocalJulianSecondInterval defaultValue)
        {
            // Rejects a null default before any controls are created. The panels can only take
            // Begin and End once InitializeComponent has built them.
            if (null == defaultValue)
                throw new ArgumentNullException(nameof(defaultValue));

            this.InitializeComponent();

            this.beginMomentOfLowMagnitudeEditPanel.Value = defaultValue.Begin;
            this.endMomentOfLowMagnitudeEditPanel.Value = defaultValue.End;
        }

        #region Event-handlers
        private void EventPeriodOfLowMagnitudeEditDlg_Shown(object sender, EventArgs e)
        {
            // Focus starts on Cancel instead of the begin group, which has the lowest tab index.
            this.cancelBtn.Focus();
        }
        #endregion

        #region Properties
        public VagueLocalJulianSecondInterval Value
        {
            get
            {
                return new VagueLocalJulianSecondInterval(
                    this.beginMomentOfLowMagnitudeEditPanel.Value,
                    this.endMomentOfLowMagnitudeEditPanel.Value);
            }
        }
        #endregion

        #region Code-behind
        private void BeginMomentOfLowMagnitudeEditPanel_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateOkBtn();
        }

        private void BeginMomentOfLowMagnitudeEditPanel_TimezoneCheckedChanged(object sender, EventArgs e)
        {
            // Wraps the copy in BeginUpdate/EndUpdate on the panel being changed. The finally
            // block makes EndUpdate run even if the TimezoneChecked setter throws.
            this.endMomentOfLowMagnitudeEditPanel.BeginUpdate();
            try
            {
                this.endMomentOfLowMagnitudeEditPanel.TimezoneChecked =
                    this.beginMomentOfLowMagnitudeEditPanel.TimezoneChecked;
            }
            finally
            {
                this.endMomentOfLowMagnitudeEditPanel.EndUpdate();
            }
        }

        private void EndMomentOfLowMagnitudeEditPanel_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateOkBtn();
        }

        private void EndMomentOfLowMagnitudeEditPanel_TimezoneCheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the begin handler, but here the end panel's flag wins, so whichever panel
            // the user toggles sets the timezone flag for both.
            this.beginMomentOfLowMagnitudeEditPanel.BeginUpdate();
            try
            {
                this.beginMomentOfLowMagnitudeEditPanel.TimezoneChecked =
                    this.endMomentOfLowMagnitudeEditPanel.TimezoneChecked;
            }
            finally
            {
                this.beginMomentOfLowMagnitudeEditPanel.EndUpdate();
            }
        }

        /// <summary>
        /// Enables Apply when Compare(begin, end) is zero or negative, so a begin equal to end is
        /// accepted and a begin later than end is not. An ArgumentException from reading a panel or
        /// from Compare disables Apply rather than escaping the event handler.
        /// </summary>
        private void UpdateOkBtn()
        {
            try
            {
                var begin = this.beginMomentOfLowMagnitudeEditPanel.Value;
                var end = this.endMomentOfLowMagnitudeEditPanel.Value;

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
            this.endMomentOfLowMagnitudeEditPanel = new MomentOfLowMagnitudeEditPanel();
            this.beginGroupBox = new System.Windows.Forms.GroupBox();
            this.beginMomentOfLowMagnitudeEditPanel = new MomentOfLowMagnitudeEditPanel();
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
            this.endGroupBox.Controls.Add(this.endMomentOfLowMagnitudeEditPanel);
            this.endGroupBox.Location = new System.Drawing.Point(12, 134);
            this.endGroupBox.Name = "endGroupBox";
            this.endGroupBox.Size = new System.Drawing.Size(331, 116);
            this.endGroupBox.TabIndex = 1;
            this.endGroupBox.TabStop = false;
            this.endGroupBox.Text = "End";
            // 
            // endMomentOfLowMagnitudeEditPanel
            // 
            this.endMomentOfLowMagnitudeEditPanel.Location = new System.Drawing.Point(6, 19);
            this.endMomentOfLowMagnitudeEditPanel.Name = "endMomentOfLowMagnitudeEditPanel";
            this.endMomentOfLowMagnitudeEditPanel.Size = new System.Drawing.Size(320, 93);
            this.endMomentOfLowMagnitudeEditPanel.TabIndex = 1;
            this.endMomentOfLowMagnitudeEditPanel.ValueChanged += new System.EventHandler(this.EndMomentOfLowMagnitudeEditPanel_ValueChanged);
            this.endMomentOfLowMagnitudeEditPanel.TimezoneCheckedChanged += new System.EventHandler(this.EndMomentOfLowMagnitudeEditPanel_TimezoneCheckedChanged);
            // 
            // beginGroupBox
            // 
            this.beginGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.beginGroupBox.Controls.Add(this.beginMomentOfLowMagnitudeEditPanel);
            this.beginGroupBox.Location = new System.Drawing.Point(12, 12);
            this.beginGroupBox.Name = "beginGroupBox";
            this.beginGroupBox.Size = new System.Drawing.Size(331, 116);
            this.beginGroupBox.TabIndex = 0;
            this.beginGroupBox.TabStop = false;
            this.beginGroupBox.Text = "Begin";
            // 
            // beginMomentOfLowMagnitudeEditPanel
            // 
            this.beginMomentOfLowMagnitudeEditPanel.Location = new System.Drawing.Point(6, 19);
            this.beginMomentOfLowMagnitudeEditPanel.Name = "beginMomentOfLowMagnitudeEditPanel";
            this.beginMomentOfLowMagnitudeEditPanel.Size = new System.Drawing.Size(320, 93);
            this.beginMomentOfLowMagnitudeEditPanel.TabIndex = 0;
            this.beginMomentOfLowMagnitudeEditPanel.ValueChanged += new System.EventHandler(this.BeginMomentOfLowMagnitudeEditPanel_ValueChanged);
            this.beginMomentOfLowMagnitudeEditPanel.TimezoneCheckedChanged += new System.EventHandler(this.BeginMomentOfLowMagnitudeEditPanel_TimezoneCheckedChanged);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.backBtn);
            this.bottomPanel.Controls.Add(this.cancelBtn);
            this.bottomPanel.Controls.Add(this.applyBtn);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 251);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(355, 42);
            this.bottomPanel.TabIndex = 2;
            // 
            // backBtn
            // 
            this.backBtn.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.backBtn.DialogResult = DialogResult.No;
            this.backBtn.Location = new System.Drawing.Point(94, 7);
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
            this.cancelBtn.Location = new System.Drawing.Point(266, 7);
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
            this.applyBtn.Location = new System.Drawing.Point(180, 7);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(80, 23);
            this.applyBtn.TabIndex = 1;
            this.applyBtn.Text = "Apply";
            this.applyBtn.UseVisualStyleBackColor = true;
            // 
            // EventPeriodOfLowMagnitudeEditDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 293);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.endGroupBox);
            this.Controls.Add(this.beginGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "EventPeriodOfLowMagnitudeEditDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit event date";
            this.Shown += new System.EventHandler(this.EventPeriodOfLowMagnitudeEditDlg_Shown);
            this.endGroupBox.ResumeLayout(false);
            this.beginGroupBox.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
