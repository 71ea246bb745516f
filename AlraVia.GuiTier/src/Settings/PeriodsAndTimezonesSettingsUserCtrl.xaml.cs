/*
 * Translates between a PeriodsAndTimezonesConfigs value and a WPF panel holding four radio-button
 * groups and a UTC offset combo box. The setter turns each boolean into a choice between two
 * buttons and each enum into one of three, and passes the offset to the combo box. The getter
 * reads the same controls back in the same order and builds a new configs object. Every radio
 * group must have a checked button when the getter runs, or it throws, while the offset falls back
 * to a default instead. DecadeOptionGroupBoxIsVisible only shows or hides the decade group and
 * does not change what the getter reads.
 */
using SellaTo.Settings;
using SellaTo.Utils;
using SellaTo.Utils.Formatters;
using System.Windows;
using System.Windows.Controls;

namespace AlraVia.GuiTier.Settings
{
    /// <summary>
    /// UI to set class <see cref="PeriodsAndTimezonesConfigs"/>.
    /// </summary>
    public partial class PeriodsAndTimezonesSettingsUserCtrl : UserControl
    {
        #region Constructors and Initializers

        // C'tor
        public PeriodsAndTimezonesSettingsUserCtrl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets whether the <c>Decade Option Group Box</c> is visible or not.
        /// </summary>
        public bool DecadeOptionGroupBoxIsVisible
        {
            // Only Visible counts as true, so a box that is Hidden or Collapsed both read as
            // false.
            get
            {
                return decadeOptionGroupBox.Visibility == Visibility.Visible;
            }
            set
            {
                // Collapsed rather than Hidden is used, so the group box gives up its layout space
                // when not shown.
                if (value)
                {
                    decadeOptionGroupBox.Visibility = Visibility.Visible;
                }
                else
                {
                    decadeOptionGroupBox.Visibility = Visibility.Collapsed;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets or sets the <see cref="PeriodsAndTimezonesConfigs"/>
        /// settings set in the UI.
        /// </summary>
        public PeriodsAndTimezonesConfigs Settings
        {
            get
            {
                // Each setting is worked out in its own brace block. The blocks run in order, so a
                // missing year choice throws before the timezone groups are even looked at.
                bool allowShortYearPeriod;
                {
                    if (useShortYearPeriodRadioBtn.IsChecked == true)
                    {
                        allowShortYearPeriod = true;
                    }
                    else if (useLongYearPeriodRadioBtn.IsChecked == true)
                    {
                        allowShortYearPeriod = false;
                    }
                    else
                    {
                        throw new System.NotImplementedException("Missing code for allowShortYearPeriod.");
                    }
                }
                // Three-way choice tested as Always, NonStandard, Never, so the first checked
                // button decides.
                DisplayOption showTimezone;
                {
                    if (showTimeZoneAlwaysRadioBtn.IsChecked == true)
                    {
                        showTimezone = DisplayOption.Always;
                    }
                    else if (showTimeZoneNonStandardRadioBtn.IsChecked == true)
                    {
                        showTimezone = DisplayOption.NonStandard;
                    }
                    else if (showTimeZoneNeverRadioBtn.IsChecked == true)
                    {
                        showTimezone = DisplayOption.Never;
                    }
                    else
                    {
                        throw new System.NotImplementedException("Missing code for showTimezone.");
                    }
                }
                UtcOffset standardUtcOffset;
                {
                    // Unlike the radio groups, a failure here does not abort the getter. Any
                    // exception from reading the combo box Value is caught, and the offset from
                    // PeriodsAndTimezonesConfigs.Default is used instead.
                    try
                    {
                        standardUtcOffset = standardUtcOffsetComboBox.Value;
                    }
                    catch
                    {
                        standardUtcOffset = PeriodsAndTimezonesConfigs.Default.StandardUtcOffset;
                    }
                }
                TimezoneFormatOption timezoneStyle;
                {
                    if (timezoneStyleSpaceRadioBtn.IsChecked == true)
                    {
                        timezoneStyle = TimezoneFormatOption.Space;
                    }
                    else if (timezoneStyleCommaRadioBtn.IsChecked == true)
                    {
                        timezoneStyle = TimezoneFormatOption.Comma;
                    }
                    else if (timezoneStyleBracketsRadioBtn.IsChecked == true)
                    {
                        timezoneStyle = TimezoneFormatOption.Brackets;
                    }
                    else
                    {
                        throw new System.NotImplementedException("Missing code for timezoneStyle.");
                    }
                }
                // These buttons are read even when DecadeOptionGroupBoxIsVisible is false. A
                // hidden decade group with neither button checked still makes the getter throw.
                bool usePseudoDecade;
                {
                    if (usePseudoDecadeYesRadioBtn.IsChecked == true)
                    {
                        usePseudoDecade = true;
                    }
                    else if (usePseudoDecadeNoRadioBtn.IsChecked == true)
                    {
                        usePseudoDecade = false;
                    }
                    else
                    {
                        throw new System.NotImplementedException("Missing code for usePseudoDecade.");
                    }
                }
                // The arguments are positional and both allowShortYearPeriod and usePseudoDecade
                // are bool. Swapping them would still compile, so their order must follow the
                // constructor's parameters.
                return new PeriodsAndTimezonesConfigs(
                    allowShortYearPeriod,
                    showTimezone,
                    standardUtcOffset,
                    timezoneStyle,
                    usePseudoDecade);
            }
            set
            {
                // A false AllowShortYearPeriod selects the long-year button. The setter never
                // assigns false to any button; it only checks the one that matches.
                if (value.AllowShortYearPeriod)
                {
                    useShortYearPeriodRadioBtn.IsChecked = true;
                }
                else
                {
                    useLongYearPeriodRadioBtn.IsChecked = true;
                }

                // An unhandled enum value throws here, after the year buttons are set but before
                // the offset, style and decade controls change.
                switch (value.ShowTimezone)
                {
                    case DisplayOption.Always:
                        showTimeZoneAlwaysRadioBtn.IsChecked = true;
                        break;
                    case DisplayOption.NonStandard:
                        showTimeZoneNonStandardRadioBtn.IsChecked = true;
                        break;
                    case DisplayOption.Never:
                        showTimeZoneNeverRadioBtn.IsChecked = true;
                        break;
                    default:
                        throw new System.NotImplementedException("Missing code for ShowTimezone.");
                }
                // The offset goes straight into the combo box Value, the same property the getter
                // reads back inside its try block.
                standardUtcOffsetComboBox.Value = value.StandardUtcOffset;

                // Same pattern as ShowTimezone: Space, Comma or Brackets each check one button,
                // and anything else throws, leaving the decade buttons as they were.
                switch (value.TimezoneStyle)
                {
                    case TimezoneFormatOption.Space:
                        timezoneStyleSpaceRadioBtn.IsChecked = true;
                        break;
                    case TimezoneFormatOption.Comma:
                        timezoneStyleCommaRadioBtn.IsChecked = true;
                        break;
                    case TimezoneFormatOption.Brackets:
                        timezoneStyleBracketsRadioBtn.IsChecked = true;
                        break;
                    default:
                        throw new System.NotImplementedException("Missing code for TimezoneStyle.");
                }
                // The decade buttons are set even while their group box is collapsed, so showing
                // it later reveals the assigned choice.
                if (value.UsePseudoDecade)
                {
                    usePseudoDecadeYesRadioBtn.IsChecked = true;
                }
                else
                {
                    usePseudoDecadeNoRadioBtn.IsChecked = true;
                }
            }
        }

        #endregion
    }
}
