using System;
using System.Windows.Forms;
using System.ComponentModel;
using SellaTo.Utils;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Controllers.Calendar;
using AlraVia.GuiTier.Calendar;


namespace AlbeRix.GuiTier.UserCtrls {
    /// <summary>
    /// Edits a moment of magnitude Day, Hour, Minute or Second: the date and as much of the time of
    /// day as the magnitude holds, in local wall-clock time with an optional UTC offset.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public partial class MomentOfLowMagnitudeEditPanel : UserControl, IVagueLocalJulianSecondController
    {
        readonly JulianGregorianConvertBtnViewModel convertBtnViewModel;
        CalendarPartition calendar = CalendarPartition.Gregorian;
        DateTimeMagnitude magnitude = DateTimeMagnitude.Second;

        public MomentOfLowMagnitudeEditPanel()
        {
            this.InitializeComponent();

            // Reading Handle creates the window handle here so the view model gets a real one. The
            // view model must exist before UpdateCtrls, which calls UpdateButton on it.
            convertBtnViewModel = new JulianGregorianConvertBtnViewModel
                (controller: this, ownerHandle: this.Handle);
            convertBtn.ViewModel = convertBtnViewModel;

            UpdateCtrls();
        }

        #region IValuedCtrl
        /// <summary>
        /// Throws ArgumentException for an impossible date (such as 31 April or year 0) and, in the
        /// Julian-Gregorian calendar, for a date the two calendars read differently.
        /// </summary>
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public VagueLocalJulianSecond Value {
            get {
                // Time fields finer than the magnitude are hidden and count as zero.
                var dt = new YearMonthDayHourMinuteSecondNotation(
                        year: Convert.ToInt64(yearNumericUpDown.Value),
                        monthOfYear: Convert.ToInt32(monthNumericUpDown.Value),
                        dayOfMonth: Convert.ToInt32(dayNumericUpDown.Value),
                        hourOfDay: magnitude <= DateTimeMagnitude.Hour ? Convert.ToInt32(hourNumericUpDown.Value) : 0,
                        minuteOfHour: magnitude <= DateTimeMagnitude.Minute ? Convert.ToInt32(minuteNumericUpDown.Value) : 0,
                        secondOfMinute: magnitude <= DateTimeMagnitude.Second ? Convert.ToInt32(secondNumericUpDown.Value) : 0);
                long localJulianSecond;
                if(calendar == CalendarPartition.Julian) {
                    localJulianSecond = new DateTimeJulianCalendarWithoutYearZero(date: dt).JulianSecond;
                }
                else if(calendar == CalendarPartition.JulianGregorian) {
                    localJulianSecond = new DateTimeJulianCalendarWithoutYearZero(date: dt).JulianSecond;
                    if(localJulianSecond != new DateTimeGregorianCalendarWithoutYearZero(date: dt).JulianSecond) {
                        throw new ArgumentException("The Julian and the Gregorian calendar have different values for the specified date.");
                    }
                }
                else if(calendar == CalendarPartition.Gregorian) {
                    localJulianSecond = new DateTimeGregorianCalendarWithoutYearZero(date: dt).JulianSecond;
                }
                else {
                    throw new ArgumentException("Calendar not supported.");
                }
                // The fields are local wall-clock time; the offset's seconds are subtracted to give
                // the universal Julian second.
                return new VagueLocalJulianSecond(
                    julianSecond: localJulianSecond - (UtcOffset ?? SellaTo.Utils.UtcOffset.Empty).SecondsTotal,
                    partitionUnit: new DateTimePartitionUnit(magnitude, calendar, UtcOffsets));
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException("Value");
                }
                if (value.Magnitude > DateTimeMagnitude.Day) {
                    throw new ArgumentException("Magnitude not supported.");
                }

                // Magnitude and calendar are stored first because each assignment below raises
                // numericUpDown_ValueChanged, which reads Value with them.
                magnitude = value.Magnitude;
                calendar = value.Calendar;
                var tzDate = value.GetDateTimeTimezoneCalendarUnitInfo();

                hourNumericUpDown.Visible = hourLabel.Visible = magnitude <= DateTimeMagnitude.Hour;
                minuteNumericUpDown.Visible = minuteLabel.Visible = magnitude <= DateTimeMagnitude.Minute;
                secondNumericUpDown.Visible = secondLabel.Visible = magnitude <= DateTimeMagnitude.Second;

                // The range is set before Value because NumericUpDown throws when Value falls
                // outside Minimum..Maximum.
                yearNumericUpDown.Minimum = value.Calendar.DateMin.Year;
                yearNumericUpDown.Maximum = value.Calendar.DateMax.Year;
                yearNumericUpDown.Value = tzDate.Year;
                monthNumericUpDown.Value = tzDate.Month;
                dayNumericUpDown.Value = tzDate.Day;
                hourNumericUpDown.Value = tzDate.Hour;
                minuteNumericUpDown.Value = tzDate.Minute;
                secondNumericUpDown.Value = tzDate.Second;

                timezoneUtcOffsetPanel.Value = value.UtcOffsets?.FirstEntry;

                UpdateCtrls();
                OnValueChanged();
            }
        }

        public VagueLocalJulianSecond GetVagueLocalJulianSecondDate()
            => Value;

        public void SetVagueLocalJulianSecondDate(VagueLocalJulianSecond value) {
            Value = value;
        }
        #endregion

        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public bool TimezoneChecked {
            get => timezoneUtcOffsetPanel.Checked;
            set => timezoneUtcOffsetPanel.Checked = value;
        }

        UtcOffset? UtcOffset
            => timezoneUtcOffsetPanel.Value;
        /// <summary>
        /// Both entries of the pair hold the single chosen offset. The pair is null when the offset
        /// is unchecked.
        /// </summary>
        UtcOffsetPair? UtcOffsets =>
            UtcOffset != null
              ? new UtcOffsetPair(UtcOffset.Value, UtcOffset.Value)
              : (UtcOffsetPair?)null;

        #region Tmp non-generic.
        /// <summary>
        /// While UpdateCount is above zero, ValueChanged and TimezoneCheckedChanged are dropped and
        /// never raised later. EndUpdate never lowers the count below zero.
        /// </summary>
        public int UpdateCount { get; private set; }
        public void BeginUpdate() {
            ++UpdateCount;
        }
        public void EndUpdate() {
            if (UpdateCount > 0) {
                --UpdateCount;
            }
        }
        #endregion

        #region Validness
        void numericUpDown_ValueChanged(object sender, EventArgs e) {
            UpdateCtrls();
            OnValueChanged();
        }
        #endregion

        void TimezoneUtcOffsetPanel_ValueChanged(object sender, EventArgs e) {
            OnValueChanged();
        }

        void TimezoneUtcOffsetPanel_CheckedChanged(object sender, EventArgs e) {
            OnTimezoneCheckedChanged();
        }

        /// <summary>
        /// Validity is probed by reading Value; an ArgumentException marks it invalid. The convert
        /// button reads Value too, so it is only updated for a valid value; a click on it otherwise
        /// reports the invalid date.
        /// </summary>
        void UpdateCtrls() {
            bool valid = true;
            try {
                _ = Value;  // Trigger exception.
                convertBtnViewModel.UpdateButton();
            }
            catch (ArgumentException) {
                valid = false;
            }
            invalidValueLabel.Visible = !valid;
        }

        #region Events.
        protected void OnValueChanged() {
            if (UpdateCount == 0) {
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        [Category("Property Changed")]
        [Description("Occures when the Value property has been changed in some way.")]
        public event EventHandler ValueChanged;

        protected void OnTimezoneCheckedChanged() {
            if (UpdateCount == 0) {
                TimezoneCheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        [Category("Property Changed")]
        [Description("Occures when the TimezoneChecked property has been changed in some way.")]
        public event EventHandler TimezoneCheckedChanged;
        #endregion
    }
}
