namespace AlbeRix.GuiTier.UserCtrls
{
    partial class TimezoneUtcOffsetPanel {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.utcOffsetComboBox = new AlbeRix.GuiTier.UserCtrls.UtcOffsetComboBox();
            this.utcOffsetCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // utcOffsetComboBox
            // 
            this.utcOffsetComboBox.Location = new System.Drawing.Point(110, 3);
            this.utcOffsetComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.utcOffsetComboBox.MaximumSize = new System.Drawing.Size(79, 21);
            this.utcOffsetComboBox.MinimumSize = new System.Drawing.Size(79, 21);
            this.utcOffsetComboBox.Name = "utcOffsetComboBox";
            this.utcOffsetComboBox.Size = new System.Drawing.Size(79, 21);
            this.utcOffsetComboBox.TabIndex = 9;
            this.utcOffsetComboBox.ValueChanged += new System.EventHandler(this.UtcOffsetComboBox_ValueChanged);
            // 
            // utcOffsetCheckBox
            // 
            this.utcOffsetCheckBox.Checked = true;
            this.utcOffsetCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.utcOffsetCheckBox.Location = new System.Drawing.Point(3, 5);
            this.utcOffsetCheckBox.Name = "utcOffsetCheckBox";
            this.utcOffsetCheckBox.Size = new System.Drawing.Size(104, 17);
            this.utcOffsetCheckBox.TabIndex = 8;
            this.utcOffsetCheckBox.Text = "Timezone offset:";
            this.utcOffsetCheckBox.UseVisualStyleBackColor = true;
            this.utcOffsetCheckBox.CheckedChanged += new System.EventHandler(this.UtcOffsetCheckBox_CheckedChanged);
            // 
            // TimezoneUtcOffsetPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.utcOffsetComboBox);
            this.Controls.Add(this.utcOffsetCheckBox);
            this.Name = "TimezoneUtcOffsetPanel";
            this.Size = new System.Drawing.Size(192, 27);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.CheckBox utcOffsetCheckBox;
        private UtcOffsetComboBox utcOffsetComboBox;
    }
}
