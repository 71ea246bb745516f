namespace AlbeRix.GuiTier.UserCtrls {
    partial class MomentOfMonthMagnitudeEditPanel {
        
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
            this.invalidValueLabel = new System.Windows.Forms.Label();
            this.monthLabel = new System.Windows.Forms.Label();
            this.yearLabel = new System.Windows.Forms.Label();
            this.monthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.yearNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.calendarLabel = new System.Windows.Forms.Label();
            this.timezoneUtcOffsetPanel = new AlbeRix.GuiTier.UserCtrls.TimezoneUtcOffsetPanel();
            this.convertBtnElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.convertBtn = new AlraVia.GuiTier.Calendar.JulianGregorianConvertBtn();
            ((System.ComponentModel.ISupportInitialize)(this.monthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // invalidValueLabel
            // 
            this.invalidValueLabel.AutoSize = true;
            this.invalidValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.invalidValueLabel.ForeColor = System.Drawing.Color.Red;
            this.invalidValueLabel.Location = new System.Drawing.Point(137, 18);
            this.invalidValueLabel.Name = "invalidValueLabel";
            this.invalidValueLabel.Size = new System.Drawing.Size(80, 13);
            this.invalidValueLabel.TabIndex = 22;
            this.invalidValueLabel.Text = "Invalid value";
            // 
            // monthLabel
            // 
            this.monthLabel.AutoSize = true;
            this.monthLabel.Location = new System.Drawing.Point(3, 0);
            this.monthLabel.Name = "monthLabel";
            this.monthLabel.Size = new System.Drawing.Size(37, 13);
            this.monthLabel.TabIndex = 26;
            this.monthLabel.Text = "Month";
            // 
            // yearLabel
            // 
            this.yearLabel.AutoSize = true;
            this.yearLabel.Location = new System.Drawing.Point(49, 0);
            this.yearLabel.Name = "yearLabel";
            this.yearLabel.Size = new System.Drawing.Size(29, 13);
            this.yearLabel.TabIndex = 25;
            this.yearLabel.Text = "Year";
            // 
            // monthNumericUpDown
            // 
            this.monthNumericUpDown.Location = new System.Drawing.Point(6, 16);
            this.monthNumericUpDown.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.monthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.monthNumericUpDown.Name = "monthNumericUpDown";
            this.monthNumericUpDown.Size = new System.Drawing.Size(40, 20);
            this.monthNumericUpDown.TabIndex = 0;
            this.monthNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.monthNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // yearNumericUpDown
            // 
            this.yearNumericUpDown.Location = new System.Drawing.Point(52, 16);
            this.yearNumericUpDown.Maximum = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            this.yearNumericUpDown.Minimum = new decimal(new int[] {
            2500,
            0,
            0,
            -2147483648});
            this.yearNumericUpDown.Name = "yearNumericUpDown";
            this.yearNumericUpDown.Size = new System.Drawing.Size(79, 20);
            this.yearNumericUpDown.TabIndex = 1;
            this.yearNumericUpDown.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.yearNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // calendarLabel
            // 
            this.calendarLabel.AutoSize = true;
            this.calendarLabel.Location = new System.Drawing.Point(3, 74);
            this.calendarLabel.Name = "calendarLabel";
            this.calendarLabel.Size = new System.Drawing.Size(52, 13);
            this.calendarLabel.TabIndex = 28;
            this.calendarLabel.Text = "Calendar:";
            // 
            // timezoneUtcOffsetPanel
            // 
            this.timezoneUtcOffsetPanel.Location = new System.Drawing.Point(6, 39);
            this.timezoneUtcOffsetPanel.Name = "timezoneUtcOffsetPanel";
            this.timezoneUtcOffsetPanel.Size = new System.Drawing.Size(192, 27);
            this.timezoneUtcOffsetPanel.TabIndex = 2;
            this.timezoneUtcOffsetPanel.ValueChanged += new System.EventHandler(this.TimezoneUtcOffsetPanel_ValueChanged);
            this.timezoneUtcOffsetPanel.CheckedChanged += new System.EventHandler(this.TimezoneUtcOffsetPanel_CheckedChanged);
            // 
            // convertBtnElementHost
            // 
            this.convertBtnElementHost.Location = new System.Drawing.Point(61, 69);
            this.convertBtnElementHost.Name = "convertBtnElementHost";
            this.convertBtnElementHost.Size = new System.Drawing.Size(136, 23);
            this.convertBtnElementHost.TabIndex = 3;
            this.convertBtnElementHost.Text = "convertBtnElementHost";
            this.convertBtnElementHost.Child = this.convertBtn;
            // 
            // MomentOfMonthMagnitudeEditPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.convertBtnElementHost);
            this.Controls.Add(this.calendarLabel);
            this.Controls.Add(this.timezoneUtcOffsetPanel);
            this.Controls.Add(this.monthLabel);
            this.Controls.Add(this.yearLabel);
            this.Controls.Add(this.monthNumericUpDown);
            this.Controls.Add(this.yearNumericUpDown);
            this.Controls.Add(this.invalidValueLabel);
            this.Name = "MomentOfMonthMagnitudeEditPanel";
            this.Size = new System.Drawing.Size(220, 95);
            ((System.ComponentModel.ISupportInitialize)(this.monthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label invalidValueLabel;
        private System.Windows.Forms.Label monthLabel;
        private System.Windows.Forms.Label yearLabel;
        private System.Windows.Forms.NumericUpDown monthNumericUpDown;
        private System.Windows.Forms.NumericUpDown yearNumericUpDown;
        private TimezoneUtcOffsetPanel timezoneUtcOffsetPanel;
        private System.Windows.Forms.Label calendarLabel;
        private System.Windows.Forms.Integration.ElementHost convertBtnElementHost;
        private AlraVia.GuiTier.Calendar.JulianGregorianConvertBtn convertBtn;
    }
}
