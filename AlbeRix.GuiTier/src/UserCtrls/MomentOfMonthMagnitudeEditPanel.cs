/*
 * Edits a month-precision moment as a year and month in a chosen calendar, plus an optional UTC
 * offset, and exposes it as a VagueLocalJulianSecond. The Value getter rebuilds the moment on
 * every read from the two spinners, the calendar field and the embedded TimezoneUtcOffsetPanel.
 * The setter pushes a value back into those controls. Spinner changes re-run UpdateCtrls, which
 * probes Value to show or hide the invalid label and to refresh the convert button, and then raise
 * ValueChanged. The convert button's view model gets this control as its controller, so it reads
 * and writes dates through the same Value property.
 */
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
    [DefaultEvent("ValueChanged")]
    public partial class MomentOfMonthMagnitudeEditPanel : UserControl, IVagueLocalJulianSecondController
    {
        /// <summary>
        /// Created in the constructor with this control as controller; UpdateCtrls calls into it,
        /// so it must exist before UpdateCtrls first runs.
        /// </summary>
        readonly JulianGregorianConvertBtnViewModel convertBtnViewModel;
        CalendarPartition calendar = CalendarPartition.Gregorian;

        public MomentOfMonthMagnitudeEditPanel()
        {
            this.InitializeComponent();

            // Reading this.Handle creates the window handle if it does not exist yet, so the view
            // model gets an owner handle even before the control is shown.
            convertBtnViewModel = new JulianGregorianConvertBtnViewModel
                (controller: this, ownerHandle: this.Handle);
            convertBtn.ViewModel = convertBtnViewModel;

            // Runs last because it needs convertBtnViewModel; it sets the invalid label for the
            // designer defaults of month 1 and year 2000.
            UpdateCtrls();
        }

        #region IValuedCtrl
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public VagueLocalJulianSecond Value {
            get {
                // The day is fixed at 14 and the time at midnight; only the year and month come
                // from the spinners, and the calendar objects below work at month magnitude.
                var dt = new YearMonthDayHourMinuteSecondNotation(
                        year: Convert.ToInt64(yearNumericUpDown.Value),
                        monthOfYear: Convert.ToInt32(monthNumericUpDown.Value),
                        dayOfMonth: 14,
                        hourOfDay: 0,
                        minuteOfHour: 0,
                        secondOfMinute: 0);
                JulianSecond julianSecond;
                if(calendar == CalendarPartition.Julian) {
                    // The mean is local wall-clock time; the offset's seconds are subtracted to
                    // give the universal Julian second. With the checkbox off, UtcOffset.Empty is
                    // subtracted instead.
                    julianSecond = (JulianSecond)(
                        new JulianCalendarWithoutYearZeroVagueDateTime
                          (DateTimeMagnitude.Month,
                           new DateTimeJulianCalendarWithoutYearZero(date: dt)).MeanJulianSecond -
                        (UtcOffset ?? SellaTo.Utils.UtcOffset.Empty).SecondsTotal);
                }
                else if(calendar == CalendarPartition.JulianGregorian) {
                    // Combines the Julian and Gregorian month means for the same year and month
                    // through MathUtils.Average, and subtracts the offset afterwards.
                    julianSecond = (JulianSecond)(
                        MathUtils.Average(
                            new JulianCalendarWithoutYearZeroVagueDateTime
                              (DateTimeMagnitude.Month,
                               new DateTimeJulianCalendarWithoutYearZero(date: dt)).MeanJulianSecond,
                            new GregorianCalendarWithoutYearZeroVagueDateTime
                              (DateTimeMagnitude.Month,
                               new DateTimeGregorianCalendarWithoutYearZero(date: dt)).MeanJulianSecond) -
                        (UtcOffset ?? SellaTo.Utils.UtcOffset.Empty).SecondsTotal);
                }
                else if(calendar == CalendarPartition.Gregorian) {
                    julianSecond = (JulianSecond)(
                        new GregorianCalendarWithoutYearZeroVagueDateTime
                          (DateTimeMagnitude.Month,
                           new DateTimeGregorianCalendarWithoutYearZero(date: dt)).MeanJulianSecond -
                        (UtcOffset ?? SellaTo.Utils.UtcOffset.Empty).SecondsTotal);
                }
                else {
                    // UpdateCtrls catches this, so a calendar other than these three shows the
                    // invalid label instead of failing.
                    throw new ArgumentException("Calendar not supported.");
                }
                return new VagueLocalJulianSecond(
                    julianSecond: julianSecond,
                    partitionUnit: new DateTimePartitionUnit
                        (DateTimeMagnitude.Month,
                         calendar,
                         UtcOffsets));
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException("Value");
                }
                if (value.Magnitude != DateTimeMagnitude.Month) {
                    throw new ArgumentException("Magnitude not supported.");
                }

                // Set first, so the ValueChanged handlers that fire while the spinners change
                // below already read Value with the new calendar.
                calendar = value.Calendar;
                var tzDate = value.GetDateTimeTimezoneCalendarUnitInfo();

                monthNumericUpDown.Visible = value.Magnitude <= DateTimeMagnitude.Month;
                // Each spinner assignment that changes a value fires numericUpDown_ValueChanged,
                // so one set can raise ValueChanged several times unless the caller has called
                // BeginUpdate.
                monthNumericUpDown.Value = tzDate.Month;

                // The bounds are changed to the calendar's range before Value is set, because
                // NumericUpDown throws ArgumentOutOfRangeException for a value outside
                // Minimum..Maximum.
                yearNumericUpDown.Minimum = value.Calendar.DateMin.Year;
                yearNumericUpDown.Maximum = value.Calendar.DateMax.Year;
                yearNumericUpDown.Value = tzDate.Year;

                // Null offsets uncheck the timezone box; the panel's events are forwarded here as
                // ValueChanged and TimezoneCheckedChanged.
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

        UtcOffset? UtcOffset
            => timezoneUtcOffsetPanel.Value;
        /// <summary>
        /// An offset o gives the pair (o, o); an unchecked timezone gives null, and the Value
        /// getter then subtracts UtcOffset.Empty.
        /// </summary>
        UtcOffsetPair? UtcOffsets =>
            UtcOffset != null
              ? new UtcOffsetPair(UtcOffset.Value, UtcOffset.Value)
              : (UtcOffsetPair?)null;

        public CalendarPartition Calendar {
            get {
                return calendar;
            }
            set {
                // Unlike the Value setter, this neither refreshes the controls nor raises
                // ValueChanged; the new calendar takes effect on the next read of Value.
                calendar = value ?? throw new ArgumentNullException("Calendar");
            }
        }

        #region Tmp non-generic.
        /// <summary>
        /// Nesting counter. While it is above zero, events are dropped rather than queued, and
        /// EndUpdate raises nothing when the count returns to zero.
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

        /// <summary>
        /// Only forwards the change; UpdateCtrls is not re-run here, so the invalid label and the
        /// convert button keep their last state.
        /// </summary>
        void TimezoneUtcOffsetPanel_ValueChanged(object sender, EventArgs e) {
            OnValueChanged();
        }

        void TimezoneUtcOffsetPanel_CheckedChanged(object sender, EventArgs e) {
            OnTimezoneCheckedChanged();
        }

        /// <summary>
        /// Validity is probed by reading Value. Any ArgumentException, including its null and range
        /// subtypes, marks the value invalid; other exceptions propagate. The convert button reads
        /// Value too, so it is only updated for a valid value; a click on it otherwise reports the
        /// invalid date.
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
