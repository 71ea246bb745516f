namespace AlbeRix.GuiTier.UserCtrls {
    partial class MomentOfLowMagnitudeEditPanel {
        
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
            this.dayLabel = new System.Windows.Forms.Label();
            this.monthLabel = new System.Windows.Forms.Label();
            this.yearLabel = new System.Windows.Forms.Label();
            this.hourLabel = new System.Windows.Forms.Label();
            this.minuteLabel = new System.Windows.Forms.Label();
            this.secondLabel = new System.Windows.Forms.Label();
            this.dayNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.monthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.yearNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.hourNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.secondNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.calendarLabel = new System.Windows.Forms.Label();
            this.timezoneUtcOffsetPanel = new AlbeRix.GuiTier.UserCtrls.TimezoneUtcOffsetPanel();
            this.convertBtnElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.convertBtn = new AlraVia.GuiTier.Calendar.JulianGregorianConvertBtn();
            ((System.ComponentModel.ISupportInitialize)(this.dayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hourNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minuteNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // invalidValueLabel
            // 
            this.invalidValueLabel.AutoSize = true;
            this.invalidValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.invalidValueLabel.ForeColor = System.Drawing.Color.Red;
            this.invalidValueLabel.Location = new System.Drawing.Point(204, 46);
            this.invalidValueLabel.Name = "invalidValueLabel";
            this.invalidValueLabel.Size = new System.Drawing.Size(80, 13);
            this.invalidValueLabel.TabIndex = 22;
            this.invalidValueLabel.Text = "Invalid value";
            // 
            // dayLabel
            // 
            this.dayLabel.AutoSize = true;
            this.dayLabel.Location = new System.Drawing.Point(3, 0);
            this.dayLabel.Name = "dayLabel";
            this.dayLabel.Size = new System.Drawing.Size(20, 13);
            this.dayLabel.TabIndex = 23;
            this.dayLabel.Text = "Day";
            // 
            // monthLabel
            // 
            this.monthLabel.AutoSize = true;
            this.monthLabel.Location = new System.Drawing.Point(49, 0);
            this.monthLabel.Name = "monthLabel";
            this.monthLabel.Size = new System.Drawing.Size(32, 13);
            this.monthLabel.TabIndex = 24;
            this.monthLabel.Text = "Month";
            // 
            // yearLabel
            // 
            this.yearLabel.AutoSize = true;
            this.yearLabel.Location = new System.Drawing.Point(95, 0);
            this.yearLabel.Name = "yearLabel";
            this.yearLabel.Size = new System.Drawing.Size(26, 13);
            this.yearLabel.TabIndex = 25;
            this.yearLabel.Text = "Year";
            // 
            // hourLabel
            // 
            this.hourLabel.AutoSize = true;
            this.hourLabel.Location = new System.Drawing.Point(180, 0);
            this.hourLabel.Name = "hourLabel";
            this.hourLabel.Size = new System.Drawing.Size(26, 13);
            this.hourLabel.TabIndex = 26;
            this.hourLabel.Text = "Hour";
            // 
            // minuteLabel
            // 
            this.minuteLabel.AutoSize = true;
            this.minuteLabel.Location = new System.Drawing.Point(226, 0);
            this.minuteLabel.Name = "minuteLabel";
            this.minuteLabel.Size = new System.Drawing.Size(26, 13);
            this.minuteLabel.TabIndex = 27;
            this.minuteLabel.Text = "Min.";
            // 
            // secondLabel
            // 
            this.secondLabel.AutoSize = true;
            this.secondLabel.Location = new System.Drawing.Point(272, 0);
            this.secondLabel.Name = "secondLabel";
            this.secondLabel.Size = new System.Drawing.Size(26, 13);
            this.secondLabel.TabIndex = 28;
            this.secondLabel.Text = "Sec.";
            // 
            // dayNumericUpDown
            // 
            this.dayNumericUpDown.Location = new System.Drawing.Point(6, 16);
            this.dayNumericUpDown.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.dayNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.dayNumericUpDown.Name = "dayNumericUpDown";
            this.dayNumericUpDown.Size = new System.Drawing.Size(40, 20);
            this.dayNumericUpDown.TabIndex = 0;
            this.dayNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.dayNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // monthNumericUpDown
            // 
            this.monthNumericUpDown.Location = new System.Drawing.Point(52, 16);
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
            this.monthNumericUpDown.TabIndex = 1;
            this.monthNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.monthNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // yearNumericUpDown
            // 
            this.yearNumericUpDown.Location = new System.Drawing.Point(98, 16);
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
            this.yearNumericUpDown.TabIndex = 2;
            this.yearNumericUpDown.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.yearNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // hourNumericUpDown
            // 
            this.hourNumericUpDown.Location = new System.Drawing.Point(183, 16);
            this.hourNumericUpDown.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.hourNumericUpDown.Name = "hourNumericUpDown";
            this.hourNumericUpDown.Size = new System.Drawing.Size(40, 20);
            this.hourNumericUpDown.TabIndex = 3;
            this.hourNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // minuteNumericUpDown
            // 
            this.minuteNumericUpDown.Location = new System.Drawing.Point(229, 16);
            this.minuteNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.minuteNumericUpDown.Name = "minuteNumericUpDown";
            this.minuteNumericUpDown.Size = new System.Drawing.Size(40, 20);
            this.minuteNumericUpDown.TabIndex = 4;
            this.minuteNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // secondNumericUpDown
            // 
            this.secondNumericUpDown.Location = new System.Drawing.Point(275, 16);
            this.secondNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.secondNumericUpDown.Name = "secondNumericUpDown";
            this.secondNumericUpDown.Size = new System.Drawing.Size(40, 20);
            this.secondNumericUpDown.TabIndex = 5;
            this.secondNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // calendarLabel
            // 
            this.calendarLabel.AutoSize = true;
            this.calendarLabel.Location = new System.Drawing.Point(3, 74);
            this.calendarLabel.Name = "calendarLabel";
            this.calendarLabel.Size = new System.Drawing.Size(52, 13);
            this.calendarLabel.TabIndex = 29;
            this.calendarLabel.Text = "Calendar:";
            // 
            // timezoneUtcOffsetPanel
            // 
            this.timezoneUtcOffsetPanel.Location = new System.Drawing.Point(6, 39);
            this.timezoneUtcOffsetPanel.Name = "timezoneUtcOffsetPanel";
            this.timezoneUtcOffsetPanel.Size = new System.Drawing.Size(192, 27);
            this.timezoneUtcOffsetPanel.TabIndex = 6;
            this.timezoneUtcOffsetPanel.ValueChanged += new System.EventHandler(this.TimezoneUtcOffsetPanel_ValueChanged);
            this.timezoneUtcOffsetPanel.CheckedChanged += new System.EventHandler(this.TimezoneUtcOffsetPanel_CheckedChanged);
            // 
            // convertBtnElementHost
            // 
            this.convertBtnElementHost.Location = new System.Drawing.Point(61, 69);
            this.convertBtnElementHost.Name = "convertBtnElementHost";
            this.convertBtnElementHost.Size = new System.Drawing.Size(136, 23);
            this.convertBtnElementHost.TabIndex = 7;
            this.convertBtnElementHost.Text = "convertBtnElementHost";
            this.convertBtnElementHost.Child = this.convertBtn;
            // 
            // MomentOfLowMagnitudeEditPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.convertBtnElementHost);
            this.Controls.Add(this.calendarLabel);
            this.Controls.Add(this.timezoneUtcOffsetPanel);
            this.Controls.Add(this.dayLabel);
            this.Controls.Add(this.monthLabel);
            this.Controls.Add(this.yearLabel);
            this.Controls.Add(this.hourLabel);
            this.Controls.Add(this.minuteLabel);
            this.Controls.Add(this.secondLabel);
            this.Controls.Add(this.dayNumericUpDown);
            this.Controls.Add(this.monthNumericUpDown);
            this.Controls.Add(this.yearNumericUpDown);
            this.Controls.Add(this.hourNumericUpDown);
            this.Controls.Add(this.minuteNumericUpDown);
            this.Controls.Add(this.secondNumericUpDown);
            this.Controls.Add(this.invalidValueLabel);
            this.Name = "MomentOfLowMagnitudeEditPanel";
            this.Size = new System.Drawing.Size(320, 93);
            ((System.ComponentModel.ISupportInitialize)(this.dayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hourNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minuteNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label invalidValueLabel;
        private System.Windows.Forms.Label dayLabel;
        private System.Windows.Forms.Label monthLabel;
        private System.Windows.Forms.Label yearLabel;
        private System.Windows.Forms.Label hourLabel;
        private System.Windows.Forms.Label minuteLabel;
        private System.Windows.Forms.Label secondLabel;
        private System.Windows.Forms.NumericUpDown dayNumericUpDown;
        private System.Windows.Forms.NumericUpDown monthNumericUpDown;
        private System.Windows.Forms.NumericUpDown yearNumericUpDown;
        private System.Windows.Forms.NumericUpDown hourNumericUpDown;
        private System.Windows.Forms.NumericUpDown minuteNumericUpDown;
        private System.Windows.Forms.NumericUpDown secondNumericUpDown;
        private TimezoneUtcOffsetPanel timezoneUtcOffsetPanel;
        private System.Windows.Forms.Label calendarLabel;
        private System.Windows.Forms.Integration.ElementHost convertBtnElementHost;
        private AlraVia.GuiTier.Calendar.JulianGregorianConvertBtn convertBtn;
    }
}
