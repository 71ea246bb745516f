 using SellaTo;

namespace AlbeRix.GuiTier
{
    partial class PdfGeneratorDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdfGeneratorDlg));
            this.CancelBtn = new System.Windows.Forms.Button();
            this.stdErrGroupBox = new System.Windows.Forms.GroupBox();
            this.stdErrTextBox = new System.Windows.Forms.TextBox();
            this.stdOutGroupBox = new System.Windows.Forms.GroupBox();
            this.stdOutTextBox = new System.Windows.Forms.TextBox();
            this.troubleshootingGroupBox = new System.Windows.Forms.GroupBox();
            this.troubleshootingTextBox = new System.Windows.Forms.TextBox();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.msgSplitContainer = new System.Windows.Forms.SplitContainer();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.saveLatexBtn = new System.Windows.Forms.Button();
            this.closeCheckBox = new System.Windows.Forms.CheckBox();
            this.resultLabel = new System.Windows.Forms.Label();
            this.saveAndShowBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.showBtn = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.stdErrGroupBox.SuspendLayout();
            this.stdOutGroupBox.SuspendLayout();
            this.troubleshootingGroupBox.SuspendLayout();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msgSplitContainer)).BeginInit();
            this.msgSplitContainer.Panel1.SuspendLayout();
            this.msgSplitContainer.Panel2.SuspendLayout();
            this.msgSplitContainer.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(777, 31);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // stdErrGroupBox
            // 
            this.stdErrGroupBox.Controls.Add(this.stdErrTextBox);
            this.stdErrGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stdErrGroupBox.Location = new System.Drawing.Point(0, 0);
            this.stdErrGroupBox.Name = "stdErrGroupBox";
            this.stdErrGroupBox.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
            this.stdErrGroupBox.Size = new System.Drawing.Size(634, 174);
            this.stdErrGroupBox.TabIndex = 3;
            this.stdErrGroupBox.TabStop = false;
            this.stdErrGroupBox.Text = "Error messages";
            // 
            // stdErrTextBox
            // 
            this.stdErrTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stdErrTextBox.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stdErrTextBox.Location = new System.Drawing.Point(8, 18);
            this.stdErrTextBox.Multiline = true;
            this.stdErrTextBox.Name = "stdErrTextBox";
            this.stdErrTextBox.ReadOnly = true;
            this.stdErrTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.stdErrTextBox.Size = new System.Drawing.Size(618, 148);
            this.stdErrTextBox.TabIndex = 0;
            // 
            // stdOutGroupBox
            // 
            this.stdOutGroupBox.Controls.Add(this.stdOutTextBox);
            this.stdOutGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stdOutGroupBox.Location = new System.Drawing.Point(0, 0);
            this.stdOutGroupBox.Name = "stdOutGroupBox";
            this.stdOutGroupBox.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
            this.stdOutGroupBox.Size = new System.Drawing.Size(634, 267);
            this.stdOutGroupBox.TabIndex = 2;
            this.stdOutGroupBox.TabStop = false;
            this.stdOutGroupBox.Text = "Processing protocol";
            // 
            // stdOutTextBox
            // 
            this.stdOutTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stdOutTextBox.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stdOutTextBox.Location = new System.Drawing.Point(8, 18);
            this.stdOutTextBox.Multiline = true;
            this.stdOutTextBox.Name = "stdOutTextBox";
            this.stdOutTextBox.ReadOnly = true;
            this.stdOutTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.stdOutTextBox.Size = new System.Drawing.Size(618, 241);
            this.stdOutTextBox.TabIndex = 0;
            // 
            // troubleshootingGroupBox
            // 
            this.troubleshootingGroupBox.Controls.Add(this.troubleshootingTextBox);
            this.troubleshootingGroupBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.troubleshootingGroupBox.Location = new System.Drawing.Point(0, 0);
            this.troubleshootingGroupBox.Name = "troubleshootingGroupBox";
            this.troubleshootingGroupBox.Padding = new System.Windows.Forms.Padding(8);
            this.troubleshootingGroupBox.Size = new System.Drawing.Size(230, 443);
            this.troubleshootingGroupBox.TabIndex = 0;
            this.troubleshootingGroupBox.TabStop = false;
            this.troubleshootingGroupBox.Text = "Troubleshooting";
            // 
            // troubleshootingTextBox
            // 
            this.troubleshootingTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.troubleshootingTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.troubleshootingTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.troubleshootingTextBox.Location = new System.Drawing.Point(8, 21);
            this.troubleshootingTextBox.Multiline = true;
            this.troubleshootingTextBox.Name = "troubleshootingTextBox";
            this.troubleshootingTextBox.ReadOnly = true;
            this.troubleshootingTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.troubleshootingTextBox.Size = new System.Drawing.Size(214, 414);
            this.troubleshootingTextBox.TabIndex = 44;
            this.troubleshootingTextBox.TabStop = false;
            this.troubleshootingTextBox.Text = resources.GetString("troubleshootingTextBox.Text");
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.msgSplitContainer);
            this.mainPanel.Controls.Add(this.troubleshootingGroupBox);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(864, 443);
            this.mainPanel.TabIndex = 50;
            // 
            // msgSplitContainer
            // 
            this.msgSplitContainer.BackColor = System.Drawing.Color.Transparent;
            this.msgSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.msgSplitContainer.Location = new System.Drawing.Point(230, 0);
            this.msgSplitContainer.Name = "msgSplitContainer";
            this.msgSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // msgSplitContainer.Panel1
            // 
            this.msgSplitContainer.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.msgSplitContainer.Panel1.Controls.Add(this.stdOutGroupBox);
            this.msgSplitContainer.Panel1MinSize = 75;
            // 
            // msgSplitContainer.Panel2
            // 
            this.msgSplitContainer.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.msgSplitContainer.Panel2.Controls.Add(this.stdErrGroupBox);
            this.msgSplitContainer.Panel2MinSize = 75;
            this.msgSplitContainer.Size = new System.Drawing.Size(634, 443);
            this.msgSplitContainer.SplitterDistance = 267;
            this.msgSplitContainer.SplitterWidth = 2;
            this.msgSplitContainer.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.saveLatexBtn);
            this.bottomPanel.Controls.Add(this.closeCheckBox);
            this.bottomPanel.Controls.Add(this.resultLabel);
            this.bottomPanel.Controls.Add(this.saveAndShowBtn);
            this.bottomPanel.Controls.Add(this.saveBtn);
            this.bottomPanel.Controls.Add(this.showBtn);
            this.bottomPanel.Controls.Add(this.CancelBtn);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 443);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(864, 66);
            this.bottomPanel.TabIndex = 4;
            // 
            // saveLatexBtn
            // 
            this.saveLatexBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveLatexBtn.Location = new System.Drawing.Point(133, 31);
            this.saveLatexBtn.Name = "saveLatexBtn";
            this.saveLatexBtn.Size = new System.Drawing.Size(155, 23);
            this.saveLatexBtn.TabIndex = 0;
            this.saveLatexBtn.Text = "Save the LaTeX source file";
            this.saveLatexBtn.UseVisualStyleBackColor = true;
            this.saveLatexBtn.Click += new System.EventHandler(this.saveLatexBtn_Click);
            // 
            // closeCheckBox
            // 
            this.closeCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.closeCheckBox.Checked = true;
            this.closeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.closeCheckBox.Location = new System.Drawing.Point(8, 26);
            this.closeCheckBox.MaximumSize = new System.Drawing.Size(119, 34);
            this.closeCheckBox.MinimumSize = new System.Drawing.Size(119, 34);
            this.closeCheckBox.Name = "closeCheckBox";
            this.closeCheckBox.Size = new System.Drawing.Size(119, 34);
            this.closeCheckBox.TabIndex = 5;
            this.closeCheckBox.Text = "Close this window afterwards";
            this.closeCheckBox.UseVisualStyleBackColor = true;
            // 
            // resultLabel
            // 
            this.resultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.resultLabel.BackColor = System.Drawing.Color.DarkGreen;
            this.resultLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resultLabel.ForeColor = System.Drawing.Color.White;
            this.resultLabel.Location = new System.Drawing.Point(0, 0);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Padding = new System.Windows.Forms.Padding(3);
            this.resultLabel.Size = new System.Drawing.Size(864, 23);
            this.resultLabel.TabIndex = 4;
            this.resultLabel.Text = "The operation of generating a PDF document was successful. -- What next?";
            this.resultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // saveAndShowBtn
            // 
            this.saveAndShowBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveAndShowBtn.Location = new System.Drawing.Point(455, 31);
            this.saveAndShowBtn.Name = "saveAndShowBtn";
            this.saveAndShowBtn.Size = new System.Drawing.Size(155, 23);
            this.saveAndShowBtn.TabIndex = 2;
            this.saveAndShowBtn.Text = "Save the PDF and show it";
            this.saveAndShowBtn.UseVisualStyleBackColor = true;
            this.saveAndShowBtn.Click += new System.EventHandler(this.saveAndShowBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveBtn.Location = new System.Drawing.Point(294, 31);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(155, 23);
            this.saveBtn.TabIndex = 1;
            this.saveBtn.Text = "Save the PDF";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // showBtn
            // 
            this.showBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.showBtn.Location = new System.Drawing.Point(616, 31);
            this.showBtn.Name = "showBtn";
            this.showBtn.Size = new System.Drawing.Size(155, 23);
            this.showBtn.TabIndex = 3;
            this.showBtn.Text = "Show the PDF";
            this.showBtn.UseVisualStyleBackColor = true;
            this.showBtn.Click += new System.EventHandler(this.showBtn_Click);
            // 
            // PdfGeneratorDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(864, 509);
            this.ControlBox = false;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.bottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 525);
            this.Name = "PdfGeneratorDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generating a PDF document ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PdfGeneratorDlg_FormClosing);
            this.Load += new System.EventHandler(this.PdfGeneratorDlg_Load);
            this.Shown += new System.EventHandler(this.PdfGeneratorDlg_Shown);
            this.stdErrGroupBox.ResumeLayout(false);
            this.stdErrGroupBox.PerformLayout();
            this.stdOutGroupBox.ResumeLayout(false);
            this.stdOutGroupBox.PerformLayout();
            this.troubleshootingGroupBox.ResumeLayout(false);
            this.troubleshootingGroupBox.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.msgSplitContainer.Panel1.ResumeLayout(false);
            this.msgSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.msgSplitContainer)).EndInit();
            this.msgSplitContainer.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.GroupBox stdErrGroupBox;
        private System.Windows.Forms.TextBox stdErrTextBox;
        private System.Windows.Forms.GroupBox stdOutGroupBox;
        private System.Windows.Forms.TextBox stdOutTextBox;
        private System.Windows.Forms.GroupBox troubleshootingGroupBox;
        private System.Windows.Forms.TextBox troubleshootingTextBox;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.SplitContainer msgSplitContainer;
        private System.Windows.Forms.Button saveAndShowBtn;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.Button showBtn;
        private System.Windows.Forms.Label resultLabel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.CheckBox closeCheckBox;
        private System.Windows.Forms.Button saveLatexBtn;
    }
}
