using System;
using System.Drawing;
using System.Windows.Forms;
using SellaTo.Controllers.Calendar;
using SellaTo.Utils;

namespace AlbeRix.GuiTier.Base
{
    /// <summary>
    /// The single-panel twin of the EventPeriodOf*Dlg forms: one moment panel edits the date.
    /// Back closes with DialogResult.No, Apply with Yes and Cancel with Cancel. The subclasses
    /// supply the panel, hook its ValueChanged to UpdateOkBtn and set its first value.
    /// </summary>
    public class EventMomentEditDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button applyBtn;
        private System.Windows.Forms.GroupBox momentGroupBox;
        private System.Windows.Forms.Button backBtn;
        private readonly IVagueLocalJulianSecondController controller;

        /// <summary>
        /// The panel is shown in the dialog; the controller (the same panel) reads its value.
        /// </summary>
        protected EventMomentEditDlg(UserControl panel, IVagueLocalJulianSecondController controller)
        {
            this.controller = controller;

            this.InitializeComponent(panel);
        }

        #region Event-handlers
        private void EventMomentEditDlg_Shown(object sender, EventArgs e)
        {
            // Initial focus goes to Cancel rather than to the editor.
            this.cancelBtn.Focus();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Null (High panel) or an ArgumentException (Month and Low panels) means the panel holds
        /// no valid value.
        /// </summary>
        public VagueLocalJulianSecond Value
        {
            get
            {
                return this.controller.GetVagueLocalJulianSecondDate();
            }
        }
        #endregion

        #region Code-behind
        /// <summary>
        /// Apply is enabled only while the panel holds a valid value.
        /// </summary>
        protected void UpdateOkBtn()
        {
            try
            {
                this.applyBtn.Enabled = this.Value != null;
            }
            catch (ArgumentException)
            {
                this.applyBtn.Enabled = false;
            }
        }
        #endregion

        #region Infrastructure
        /// <summary>
        /// The group box and the form are sized from the panel, at least wide enough for the
        /// three buttons.
        /// </summary>
        private void InitializeComponent(UserControl panel)
        {
            int width = Math.Max(panel.Width + 36, 271);
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.backBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.applyBtn = new System.Windows.Forms.Button();
            this.momentGroupBox = new System.Windows.Forms.GroupBox();
            this.bottomPanel.SuspendLayout();
            this.momentGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.backBtn);
            this.bottomPanel.Controls.Add(this.cancelBtn);
            this.bottomPanel.Controls.Add(this.applyBtn);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, panel.Height + 45);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(width, 42);
            this.bottomPanel.TabIndex = 1;
            // 
            // backBtn
            // 
            this.backBtn.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.backBtn.DialogResult = DialogResult.No;
            this.backBtn.Location = new System.Drawing.Point(width - 261, 7);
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
            this.cancelBtn.Location = new System.Drawing.Point(width - 89, 7);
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
            this.applyBtn.Location = new System.Drawing.Point(width - 175, 7);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(80, 23);
            this.applyBtn.TabIndex = 1;
            this.applyBtn.Text = "Apply";
            this.applyBtn.UseVisualStyleBackColor = true;
            // 
            // momentGroupBox
            // 
            this.momentGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.momentGroupBox.Controls.Add(panel);
            this.momentGroupBox.Location = new System.Drawing.Point(12, 12);
            this.momentGroupBox.Name = "momentGroupBox";
            this.momentGroupBox.Size = new System.Drawing.Size(width - 24, panel.Height + 27);
            this.momentGroupBox.TabIndex = 0;
            this.momentGroupBox.TabStop = false;
            this.momentGroupBox.Text = "Moment";
            // 
            // panel
            // 
            panel.Location = new System.Drawing.Point(6, 19);
            panel.TabIndex = 0;
            // 
            // EventMomentEditDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(width, panel.Height + 87);
            this.Controls.Add(this.momentGroupBox);
            this.Controls.Add(this.bottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "EventMomentEditDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit event date";
            this.Shown += new System.EventHandler(this.EventMomentEditDlg_Shown);
            this.bottomPanel.ResumeLayout(false);
            this.momentGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
