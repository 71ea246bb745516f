namespace AlbeRix.GuiTier.UserCtrls
{
  partial class MomentOfHighMagnitudeEditPanel
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.magnitudeLabel = new System.Windows.Forms.Label();
      this.numericUpDown = new System.Windows.Forms.NumericUpDown();
      this.invalidValueLabel = new System.Windows.Forms.Label();
      this.calendarLabel = new System.Windows.Forms.Label();
      this.timezoneUtcOffsetPanel = new AlbeRix.GuiTier.UserCtrls.TimezoneUtcOffsetPanel();
      this.convertBtnElementHost = new System.Windows.Forms.Integration.ElementHost();
      this.convertBtn = new AlraVia.GuiTier.Calendar.JulianGregorianConvertBtn();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
      this.SuspendLayout();
      // 
      // magnitudeLabel
      // 
      this.magnitudeLabel.AutoSize = true;
      this.magnitudeLabel.Location = new System.Drawing.Point(3, 6);
      this.magnitudeLabel.Name = "magnitudeLabel";
      this.magnitudeLabel.Size = new System.Drawing.Size(66, 13);
      this.magnitudeLabel.TabIndex = 0;
      this.magnitudeLabel.Text = "[Magnitude]:";
      // 
      // numericUpDown
      // 
      this.numericUpDown.Location = new System.Drawing.Point(116, 4);
      this.numericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
      this.numericUpDown.Name = "numericUpDown";
      this.numericUpDown.Size = new System.Drawing.Size(79, 20);
      this.numericUpDown.TabIndex = 1;
      this.numericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
      // 
      // invalidValueLabel
      // 
      this.invalidValueLabel.AutoSize = true;
      this.invalidValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.invalidValueLabel.ForeColor = System.Drawing.Color.Red;
      this.invalidValueLabel.Location = new System.Drawing.Point(201, 6);
      this.invalidValueLabel.Name = "invalidValueLabel";
      this.invalidValueLabel.Size = new System.Drawing.Size(80, 13);
      this.invalidValueLabel.TabIndex = 2;
      this.invalidValueLabel.Text = "Invalid value";
      // 
      // calendarLabel
      // 
      this.calendarLabel.AutoSize = true;
      this.calendarLabel.Location = new System.Drawing.Point(4, 63);
      this.calendarLabel.Name = "calendarLabel";
      this.calendarLabel.Size = new System.Drawing.Size(52, 13);
      this.calendarLabel.TabIndex = 30;
      this.calendarLabel.Text = "Calendar:";
      // 
      // timezoneUtcOffsetPanel
      // 
      this.timezoneUtcOffsetPanel.Location = new System.Drawing.Point(6, 28);
      this.timezoneUtcOffsetPanel.Name = "timezoneUtcOffsetPanel";
      this.timezoneUtcOffsetPanel.Size = new System.Drawing.Size(192, 27);
      this.timezoneUtcOffsetPanel.TabIndex = 3;
      this.timezoneUtcOffsetPanel.ValueChanged += new System.EventHandler(this.TimezoneUtcOffsetPanel_ValueChanged);
      this.timezoneUtcOffsetPanel.CheckedChanged += new System.EventHandler(this.TimezoneUtcOffsetPanel_CheckedChanged);
      // 
      // convertBtnElementHost
      // 
      this.convertBtnElementHost.Location = new System.Drawing.Point(62, 58);
      this.convertBtnElementHost.Name = "convertBtnElementHost";
      this.convertBtnElementHost.Size = new System.Drawing.Size(136, 23);
      this.convertBtnElementHost.TabIndex = 4;
      this.convertBtnElementHost.Text = "convertBtnElementHost";
      this.convertBtnElementHost.Child = this.convertBtn;
      // 
      // MomentOfHighMagnitudeEditPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.convertBtnElementHost);
      this.Controls.Add(this.calendarLabel);
      this.Controls.Add(this.timezoneUtcOffsetPanel);
      this.Controls.Add(this.invalidValueLabel);
      this.Controls.Add(this.numericUpDown);
      this.Controls.Add(this.magnitudeLabel);
      this.Name = "MomentOfHighMagnitudeEditPanel";
      this.Size = new System.Drawing.Size(284, 84);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label magnitudeLabel;
    private System.Windows.Forms.NumericUpDown numericUpDown;
    private System.Windows.Forms.Label invalidValueLabel;
    private TimezoneUtcOffsetPanel timezoneUtcOffsetPanel;
    private System.Windows.Forms.Label calendarLabel;
    private System.Windows.Forms.Integration.ElementHost convertBtnElementHost;
    private AlraVia.GuiTier.Calendar.JulianGregorianConvertBtn convertBtn;
  }
}
