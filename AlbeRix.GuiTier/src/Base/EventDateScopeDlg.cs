/*
 * Asks which kind of event date to enter and hands the answer back through Scope. Each of the
 * three scope buttons stores its scope in a Click handler and then closes the form; Cancel and
 * Escape close it without touching Scope.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SellaTo.LogicTier;

namespace AlbeRix.GuiTier.Base
{
    /// <summary>
    /// First step of the event-date wizard: the date is unknown, a moment or a period. A choice
    /// closes the dialog with DialogResult.Yes, Cancel with DialogResult.Cancel.
    /// </summary>
    public class EventDateScopeDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button unknownDateBtn;
        private System.Windows.Forms.Button momentBtn;
        private System.Windows.Forms.Button periodBtn;
        private System.Windows.Forms.Button cancelBtn;

        /// <summary>
        /// The button of the default scope is shown in bold and answers the Enter key.
        /// </summary>
        public EventDateScopeDlg(DateTimeScope defaultScope)
        {
            this.InitializeComponent();

            // Seeded with the default, so after Cancel Scope still returns the value the caller
            // passed in.
            this.Scope = defaultScope;
            // Every scope other than Moment and Period, UnknownDate included, marks the
            // unknown-date button.
            var defaultBtn = defaultScope == DateTimeScope.Moment ? this.momentBtn
                : defaultScope == DateTimeScope.Period ? this.periodBtn
                : this.unknownDateBtn;
            // Built from the button's current font, so only the bold style changes.
            defaultBtn.Font = new Font(defaultBtn.Font, FontStyle.Bold);
            // Enter clicks this button, so its Click handler still sets Scope before the form
            // closes.
            this.AcceptButton = defaultBtn;
        }

        #region Properties
        public DateTimeScope Scope { get; private set; }
        #endregion

        #region Event-handlers
        private void unknownDateBtn_Click(object sender, EventArgs e)
        {
            this.Scope = DateTimeScope.UnknownDate;
        }

        private void momentBtn_Click(object sender, EventArgs e)
        {
            this.Scope = DateTimeScope.Moment;
        }

        private void periodBtn_Click(object sender, EventArgs e)
        {
            this.Scope = DateTimeScope.Period;
        }
        #endregion

        #region Infrastructure
        /// <summary>
        /// The three scope buttons close with DialogResult.Yes after their Click handler has set
        /// Scope.
        /// </summary>
        private void InitializeComponent()
        {
            this.unknownDateBtn = new System.Windows.Forms.Button();
            this.momentBtn = new System.Windows.Forms.Button();
            this.periodBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // unknownDateBtn
            // 
            this.unknownDateBtn.DialogResult = DialogResult.Yes;
            this.unknownDateBtn.Location = new System.Drawing.Point(12, 12);
            this.unknownDateBtn.Name = "unknownDateBtn";
            this.unknownDateBtn.Size = new System.Drawing.Size(120, 23);
            this.unknownDateBtn.TabIndex = 0;
            this.unknownDateBtn.Text = "Unknown date";
            this.unknownDateBtn.UseVisualStyleBackColor = true;
            this.unknownDateBtn.Click += new System.EventHandler(this.unknownDateBtn_Click);
            // 
            // momentBtn
            // 
            this.momentBtn.DialogResult = DialogResult.Yes;
            this.momentBtn.Location = new System.Drawing.Point(12, 41);
            this.momentBtn.Name = "momentBtn";
            this.momentBtn.Size = new System.Drawing.Size(120, 23);
            this.momentBtn.TabIndex = 1;
            this.momentBtn.Text = "Moment";
            this.momentBtn.UseVisualStyleBackColor = true;
            this.momentBtn.Click += new System.EventHandler(this.momentBtn_Click);
            // 
            // periodBtn
            // 
            this.periodBtn.DialogResult = DialogResult.Yes;
            this.periodBtn.Location = new System.Drawing.Point(12, 70);
            this.periodBtn.Name = "periodBtn";
            this.periodBtn.Size = new System.Drawing.Size(120, 23);
            this.periodBtn.TabIndex = 2;
            this.periodBtn.Text = "Period";
            this.periodBtn.UseVisualStyleBackColor = true;
            this.periodBtn.Click += new System.EventHandler(this.periodBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(52, 109);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(80, 23);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // EventDateScopeDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(144, 144);
            this.Controls.Add(this.unknownDateBtn);
            this.Controls.Add(this.momentBtn);
            this.Controls.Add(this.periodBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "EventDateScopeDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Event date";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
