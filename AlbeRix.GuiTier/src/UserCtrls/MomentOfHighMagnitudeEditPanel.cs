using SellaTo.Utils;
using SellaTo.Utils.Datetime.Calendar;
using AlraVia.GuiTier.Calendar;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlbeRix.GuiTier.UserCtrls
{
  /// <summary>
  /// UserControl that lets an end user choose a MomentOfHighMagnitude value. 
  /// Use the Value property in code to get or set the MomentOfHighMagnitude that 
  /// is selected.
  /// </summary>
  [DefaultEvent(nameof(ValueChanged))]
  public partial class MomentOfHighMagnitudeEditPanel : UserControl, SellaTo.Controllers.Calendar.IVagueLocalJulianSecondController
  {
    // private fields...
    #region Private fields...

    DateTimeMagnitude magnitude = DateTimeMagnitude.Year; // Type of datetime unit.
    CalendarPartition calendar = CalendarPartition.Gregorian; // Calendar partition to use.

    JulianGregorianConvertBtnViewModel convertBtnViewModel;
    #endregion private fields...

    // Constructorors and Initializers
    #region Constructors and Initializers

    public MomentOfHighMagnitudeEditPanel()
    {
      InitializeComponent();
      // init view models...
      convertBtnViewModel = new JulianGregorianConvertBtnViewModel(this, Handle);
      convertBtn.ViewModel = convertBtnViewModel;
      UpdateCtrls();
    }
    #endregion Constructors and Initializers

    // public Properties and methods...
    #region Public Properties and Methods...
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    /// <summary>
    /// Returns MomentOfHighMagnitude value that the user selected on the control.
    /// Null if we cannont set a value.
    /// </summary>
    public VagueLocalJulianSecond Value
    {
      get
      {
        try
        {
          // Convert.ToInt64 rounds the decimal to the nearest whole number. Only ArgumentException
          // and NotSupportedException turn into null; any other exception reaches the caller.
          return CalendarTransposition.GetVagueLocalJulianSecondForHighMagnitude(Convert.ToInt64(numericUpDown.Value),
            UtcOffset, magnitude, calendar);
        }
        catch (ArgumentException)
        {
          // Callers must treat null as "no valid value". Example: the getter returns null when the
          // current number, offset, magnitude and calendar are rejected with ArgumentException.
          return null;
        }
        catch (NotSupportedException)
        {
          // The Julian and the Gregorian calendar differ for the number: no valid value either.
          return null;
        }
      }
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException(nameof(Value));
        }
        // Only year-based magnitudes are shown here. Year itself falls into the default
        // branch below.
        if (value.Magnitude < DateTimeMagnitude.Year)
        {
          throw new ArgumentException("Magnitude not supported.");
        }
        // The magnitude and calendar are stored before the range is changed. Any ValueChanged
        // raised while the range is changing already reads the new magnitude and calendar.
        magnitude = value.Magnitude;
        // convert to calendar partition that is specified for date value.
        IDateUnitInfo convertedDateInfo = value.GetDateTimeTimezoneCalendarUnitInfo();
        // store calendar partition specified...
        calendar = value.Calendar;
        magnitudeLabel.Text = $"{value.Magnitude.ToString()}:";
        switch (value.Magnitude)
        {
          // In every branch Minimum and Maximum are set before Value. NumericUpDown throws
          // ArgumentOutOfRangeException for a value outside the old range. Changing the range can
          // clamp the current number and raise numericUpDown_ValueChanged, so one assignment can
          // raise ValueChanged several times. Wrap it in BeginUpdate/EndUpdate to mute those
          // events.
          case DateTimeMagnitude.Decagigennium:
            numericUpDown.Minimum = value.Calendar.DateMin.Decagigennium;
            numericUpDown.Maximum = value.Calendar.DateMax.Decagigennium;
            numericUpDown.Value = convertedDateInfo.Decagigennium;
            break;
          case DateTimeMagnitude.Gigennium:
            numericUpDown.Minimum = value.Calendar.DateMin.Gigennium;
            numericUpDown.Maximum = value.Calendar.DateMax.Gigennium;
            numericUpDown.Value = convertedDateInfo.Gigennium;
            break;
          case DateTimeMagnitude.Hectomegennium:
            numericUpDown.Minimum = value.Calendar.DateMin.Hectomegennium;
            numericUpDown.Maximum = value.Calendar.DateMax.Hectomegennium;
            numericUpDown.Value = convertedDateInfo.Hectomegennium;
            break;
          case DateTimeMagnitude.Decamegennium:
            numericUpDown.Minimum = value.Calendar.DateMin.Decamegennium;
            numericUpDown.Maximum = value.Calendar.DateMax.Decamegennium;
            numericUpDown.Value = convertedDateInfo.Decamegennium;
            break;
          case DateTimeMagnitude.Megennium:
            numericUpDown.Minimum = value.Calendar.DateMin.Megennium;
            numericUpDown.Maximum = value.Calendar.DateMax.Megennium;
            numericUpDown.Value = convertedDateInfo.Megennium;
            break;
          case DateTimeMagnitude.Hectomillennium:
            numericUpDown.Minimum = value.Calendar.DateMin.Hectomillennium;
            numericUpDown.Maximum = value.Calendar.DateMax.Hectomillennium;
            numericUpDown.Value = convertedDateInfo.Hectomillennium;
            break;
          case DateTimeMagnitude.Decamillennium:
            numericUpDown.Minimum = value.Calendar.DateMin.Decamillennium;
            numericUpDown.Maximum = value.Calendar.DateMax.Decamillennium;
            numericUpDown.Value = convertedDateInfo.Decamillennium;
            break;
          case DateTimeMagnitude.Millennium:
            numericUpDown.Minimum = value.Calendar.DateMin.Millennium;
            numericUpDown.Maximum = value.Calendar.DateMax.Millennium;
            numericUpDown.Value = convertedDateInfo.Millennium;
            break;
          case DateTimeMagnitude.Century:
            numericUpDown.Minimum = value.Calendar.DateMin.Century;
            numericUpDown.Maximum = value.Calendar.DateMax.Century;
            numericUpDown.Value = convertedDateInfo.Century;
            break;
          case DateTimeMagnitude.Decade:
            numericUpDown.Minimum = value.Calendar.DateMin.Decade;
            numericUpDown.Maximum = value.Calendar.DateMax.Decade;
            numericUpDown.Value = convertedDateInfo.Decade;
            break;
          default:
            numericUpDown.Minimum = value.Calendar.DateMin.Year;
            numericUpDown.Maximum = value.Calendar.DateMax.Year;
            numericUpDown.Value = convertedDateInfo.Year;
            break;
        }
        // show timezone...
        UtcOffsetPair? pair = value.UtcOffsets;
        // A value without UtcOffsets clears the timezone selection.
        timezoneUtcOffsetPanel.Value = pair?.FirstEntry;
        // update ctrls...
        UpdateCtrls();
        // ... and call event handler!
        OnValueChanged();
      }
    }
    /// <summary>
    /// Implement IVagueLocalJulianSecondController.GetVagueLocalJulianSecondDate().
    /// </summary>
    public VagueLocalJulianSecond GetVagueLocalJulianSecondDate()
    {
      return Value;
    }
    /// <summary>
    /// Implement IVagueLocalJulianSecondController.SetVagueLocalJulianSecondDate().
    /// </summary>
    public void SetVagueLocalJulianSecondDate(VagueLocalJulianSecond value)
    {
      Value = value;
    }
    /// <summary>
    /// Return the timezone that is selected.
    /// </summary>
    UtcOffset? UtcOffset
    {
      get => timezoneUtcOffsetPanel.Value;
    }
    /// <summary>
    /// Return or set calendar that this control lets the user pick ancient and future 
    /// dates and times on.
    /// </summary>
    public CalendarPartition Calendar { 
      get => calendar; 
      // Changing the calendar does not change the range of the number box. Only the Value setter
      // does that.
      set => calendar = value ?? throw new ArgumentNullException(nameof(Calendar)); 
    }
    #endregion Public Properties and Methods...

    // Update count utilities...
    #region Update count utilities...
    /// <summary>
    /// Will be used to control whether to activate any events as the value changes..
    /// </summary>
    public int UpdateCount { get; private set; } = 0;
    /// <summary>
    /// Increase UpdateCount to track the status of update operations...
    /// </summary>
    public void BeginUpdate()
    {
      UpdateCount += 1;
    }
    /// <summary>
    /// Decrease UpdateCount to track the status of update operations...
    /// </summary>
    public void EndUpdate()
    {
      // Extra EndUpdate calls are ignored, so the count never goes below zero. Events muted during
      // an update are not raised again when the count returns to zero.
      if (UpdateCount > 0)
      {
        UpdateCount -= 1;
      }
    }
    #endregion Update count utilities...

    // Event delcarations...
    #region Event Declarations...

    /// <summary>
    /// Fires when Value is changed in any way.
    /// </summary>
    [Category("Property Changed"), Description("Occures when the Value property has been changed in some way.")]
    public event EventHandler ValueChanged;
    /// <summary>
    /// Fires when the TimezoneChecked property is updated in any way.
    /// </summary>
    [Category("Property Changed"), Description("Occures when the TimezoneChecked property has been changed in some way.")]
    public event EventHandler TimezoneCheckedChanged;
    #endregion Event Declarations...

    // Event handlers...
    #region Private event handlers...
    private void numericUpDown_ValueChanged(object sender, EventArgs e)
    {
      UpdateCtrls();
      OnValueChanged();
    }

    private void TimezoneUtcOffsetPanel_ValueChanged(object sender, EventArgs e)
    {
      OnValueChanged();
    }

    private void TimezoneUtcOffsetPanel_CheckedChanged(object sender, EventArgs e)
    {
      OnTimezoneCheckedChanged();
    }
    #endregion Event handlers...

    // Private methods...
    #region Private methods...
    /// <summary>
    /// Helper to update controls.
    /// </summary>
    private void UpdateCtrls()
    {
      convertBtnViewModel.UpdateButton();
      // Zero is only flagged in the UI. It still reaches the Value getter like any other number.
      bool validValue = numericUpDown.Value != decimal.Zero;
      invalidValueLabel.Visible = !validValue;
    }
    /// <summary>
    /// Raises the ValueChanged event unless event suppression is active, effectively muting
    /// the event.
    /// </summary>
    protected void OnValueChanged()
    {
      // Events fire only when no BeginUpdate is open. Example: two BeginUpdate calls need two
      // EndUpdate calls before the event is raised again.
      if (UpdateCount == 0) ValueChanged?.Invoke(this, EventArgs.Empty);
    }
    /// <summary>
    /// Raises the TimezoneCheckedChanged event unless event suppression is active, effectively muting
    /// the event. (Suppression means that updates are being done so not to active other events.)
    /// </summary>
    protected void OnTimezoneCheckedChanged()
    {
      if (UpdateCount == 0) TimezoneCheckedChanged?.Invoke(this, EventArgs.Empty);
    }
    #endregion Private methods...

  }
}
