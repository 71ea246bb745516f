/*
 * A WPF settings panel that converts a DateFormatEnglishConfigs value to and from a set of
 * radio-button groups, two check boxes and one numeric text box. The Settings getter reads every
 * group in a fixed order and builds a new configs object, and the setter pushes each field of a
 * given object back into the matching controls. The era-designator limit is stored as one int: 0
 * means always, -1 means never, and a positive number comes from the text box. The event handlers
 * keep that text box limited to digits, reset it to the default when it holds no positive number,
 * and enable it only while its radio button is checked.
 */
using SellaTo.Settings;
using SellaTo.Utils.Formatters.Eng;
using SellaTo.Utils.Formatters.Eng.Calendar.EraDesignators;
using SellaTo.Utils.Formatters.Eng.Time;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AlraVia.GuiTier.Settings
{
    public partial class DateFormatEnglishSettingsUserCtrl : UserControl
    {
        #region Member Fields

        /// <summary>
        /// Matches any run of characters that are not ASCII digits. IsOnlyNumbers negates IsMatch,
        /// so "123" passes, "12a" and "-5" fail, and an empty string passes because there is
        /// nothing to match.
        /// </summary>
        private static readonly Regex OnlyNumbersRegex = new Regex("[^0-9]+");

        #endregion Member Fields

        #region Construction and Destruction

        /// <summary>
        /// InitializeComponent creates the XAML controls that Settings reads and writes. It must
        /// finish before either accessor is used, or those control fields are not yet assigned.
        /// </summary>
        public DateFormatEnglishSettingsUserCtrl() : base()
        {
            InitializeComponent();
        }

        #endregion Construction and Destruction

        #region Public Properties

        /// <summary>
        /// Holds no state of its own. Each get builds a fresh configs object from the current
        /// controls, and each set only changes the controls, so a set followed by a get gives back
        /// equal field values.
        /// </summary>
        public DateFormatEnglishConfigs Settings
        {
            get
            {
                // IsChecked is a nullable bool, so "== true" treats unchecked and indeterminate
                // alike. If no button in a group is checked, the getter throws instead of falling
                // back to a default. The same pattern repeats for every radio group below.
                NoDateStyleEng noDateStyleEng;
                if (noDateStyleEngBlankRadioBtn.IsChecked == true)
                    noDateStyleEng = NoDateStyleEng.Blank;
                else if (noDateStyleEngAbbreviatedRadioBtn.IsChecked == true)
                    noDateStyleEng = NoDateStyleEng.Abbreviated;
                else if (noDateStyleEngVerbatimRadioBtn.IsChecked == true)
                    noDateStyleEng = NoDateStyleEng.Verbatim;
                else
                    throw new NotImplementedException("Missing code for noDateStyleEng.");

                // Only two orders are offered. Any other DateOrderEng value can be written by the
                // setter only if it matches one of these, and otherwise the setter throws.
                DateOrderEng dateOrderEng;
                if (dateOrderEngDayMonthYearRadioBtn.IsChecked == true)
                    dateOrderEng = DateOrderEng.DayMonthYear;
                else if (dateOrderEngMonthDayYearRadioBtn.IsChecked == true)
                    dateOrderEng = DateOrderEng.MonthDayYear;
                else
                    throw new NotImplementedException("Missing code for dateOrderEng.");


                // The plain and dotted "AD" buttons map to the Postfixed variants, and the
                // separate Prefixed buttons map to the prefixed ones.
                EraDesignationSystemEng eraDesignationEng;
                if (eraDesignationEngADPlainRadioBtn.IsChecked == true)
                    eraDesignationEng = EraDesignationSystemEng.ADPlainPostfixed;
                else if (eraDesignationEngADPlainPrefixedRadioBtn.IsChecked == true)
                    eraDesignationEng = EraDesignationSystemEng.ADPlainPrefixed;
                else if (eraDesignationEngADDottedRadioBtn.IsChecked == true)
                    eraDesignationEng = EraDesignationSystemEng.ADDottedPostfixed;
                else if (eraDesignationEngADDottedPrefixedRadioBtn.IsChecked == true)
                    eraDesignationEng = EraDesignationSystemEng.ADDottedPrefixed;
                else if (eraDesignationEngCERadioBtn.IsChecked == true)
                    eraDesignationEng = EraDesignationSystemEng.CE;
                else if (eraDesignationEngCEDottedRadioBtn.IsChecked == true)
                    eraDesignationEng = EraDesignationSystemEng.CEDotted;
                else
                    throw new NotImplementedException("Missing code for eraDesignationEng.");

                // Encodes three choices in one int: Always gives 0, Never gives -1, and Numeric
                // gives a positive count read from the text box.
                int eraDesignatorLimitEng;
                if (eraDesignatorLimitEngAlwaysRadioButton.IsChecked == true)
                    eraDesignatorLimitEng = 0;
                else if (eraDesignatorLimitEngNeverRadioButton.IsChecked == true)
                    eraDesignatorLimitEng = -1;
                else if (eraDesignatorLimitEngNumericRadioButton.IsChecked == true)
                {
                    // TryParse yields 0 on failure, such as empty text or a number above
                    // int.MaxValue like "99999999999". Because of that, the check below also
                    // covers unparsable input: "0" or "" becomes the default limit, while "25"
                    // stays 25.
                    int.TryParse(eraDesignatorLimitEngNumericTextBox.Text, out eraDesignatorLimitEng);
                    if (eraDesignatorLimitEng <= 0)
                        eraDesignatorLimitEng = DateFormatEnglishConfigs.Default.EraDesignatorLimitEng;
                }
                else
                    throw new NotImplementedException("Missing code for eraDesignatorLimitEng.");

                // Stored as a plain bool, but both buttons are still tested so that a group with
                // nothing checked throws instead of silently reading false.
                bool abbreviateCenturyEng;
                if (abbreviateCenturyEngYesRadioBtn.IsChecked == true)
                    abbreviateCenturyEng = true;
                else if (abbreviateCenturyEngNoRadioBtn.IsChecked == true)
                    abbreviateCenturyEng = false;
                else
                    throw new NotImplementedException("Missing code for abbreviateCenturyEng.");

                MonthNamingStyleEng monthNamingStyleEng;
                if (monthNamingStyleEngUnabbreviatedRadioBtn.IsChecked == true)
                    monthNamingStyleEng = MonthNamingStyleEng.Unabbreviated;
                else if (monthNamingStyleEngAbbreviatedRadioBtn.IsChecked == true)
                    monthNamingStyleEng = MonthNamingStyleEng.Abbreviated;
                else if (monthNamingStyleEngAbbreviatedUppercaseRadioBtn.IsChecked == true)
                    monthNamingStyleEng = MonthNamingStyleEng.AbbreviatedUppercase;
                else
                    throw new NotImplementedException("Missing code for monthNamingStyleEng.");

                DayNumberingStyleEng dayNumberingStyleEng;
                if (dayNumberingStyleEngCardinalRadioBtn.IsChecked == true)
                    dayNumberingStyleEng = DayNumberingStyleEng.Cardinal;
                else if (dayNumberingStyleEngOrdinalRadioBtn.IsChecked == true)
                    dayNumberingStyleEng = DayNumberingStyleEng.Ordinal;
                else
                    throw new NotImplementedException("Missing code for dayNumberingStyleEng.");

                HourDesignationEng hourDesignationEng;
                if (hourDesignationEngPlainUppercaseRadioBtn.IsChecked == true)
                    hourDesignationEng = HourDesignationEng.PlainUppercase;
                else if (hourDesignationEngDottedUppercaseRadioBtn.IsChecked == true)
                    hourDesignationEng = HourDesignationEng.DottedUppercase;
                else if (hourDesignationEngPlainLowercaseRadioBtn.IsChecked == true)
                    hourDesignationEng = HourDesignationEng.PlainLowercase;
                else if (hourDesignationEngDottedLowercaseRadioBtn.IsChecked == true)
                    hourDesignationEng = HourDesignationEng.DottedLowercase;
                else
                    throw new NotImplementedException("Missing code for hourDesignationEng.");

                // The titlecase buttons feed the casing of the first letter. Only Uppercase and
                // Lowercase can be produced here.
                CasingStyleEng firstLetterCaseEng;
                if (titlecaseEngUppercaseRadioBtn.IsChecked == true)
                    firstLetterCaseEng = CasingStyleEng.Uppercase;
                else if (titlecaseEngLowercaseRadioBtn.IsChecked == true)
                    firstLetterCaseEng = CasingStyleEng.Lowercase;
                else
                    throw new NotImplementedException("Missing code for firstLetterCaseEng.");

                // Each check box is read on its own, and unchecked or indeterminate gives false.
                // Nothing here ties the article option to showing the day of the week.
                bool showDayOfWeekEng = showDayOfWeekEngCheckBox.IsChecked == true;

                bool showArticleWithDayOfWeekEng = showArticleWithDayOfWeekEngCheckBox.IsChecked == true;

                DayOfWeekNamingStyleEng dayOfWeekNamingStyleEng;
                if (dayOfTheWeekNamingStyleEngUnabbreviatedRadioBtn.IsChecked == true)
                    dayOfWeekNamingStyleEng = DayOfWeekNamingStyleEng.Unabbreviated;
                else if (dayOfWeekNamingStyleEngTwoLetterAbbreviationPlainRadioBtn.IsChecked == true)
                    dayOfWeekNamingStyleEng = DayOfWeekNamingStyleEng.AbbreviatedTwoLettersPlain;
                else if (dayOfWeekNamingStyleEngTwoLetterAbbreviationPeriodRadioBtn.IsChecked == true)
                    dayOfWeekNamingStyleEng = DayOfWeekNamingStyleEng.AbbreviatedTwoLettersPeriod;
                else if (dayOfWeekNamingStyleEngTwoLetterAbbreviationUppercaseRadioBtn.IsChecked == true)
                    dayOfWeekNamingStyleEng = DayOfWeekNamingStyleEng.AbbreviatedTwoLettersUppercase;
                else if (dayOfWeekNamingStyleEngThreeLetterAbbreviationPlainRadioBtn.IsChecked == true)
                    dayOfWeekNamingStyleEng = DayOfWeekNamingStyleEng.AbbreviatedThreeLettersPlain;
                else if (dayOfWeekNamingStyleEngThreeLetterAbbreviationPeriodRadioBtn.IsChecked == true)
                    dayOfWeekNamingStyleEng = DayOfWeekNamingStyleEng.AbbreviatedThreeLettersPeriod;
                else if (dayOfWeekNamingStyleEngThreeLetterAbbreviationUppercaseRadioBtn.IsChecked == true)
                    dayOfWeekNamingStyleEng = DayOfWeekNamingStyleEng.AbbreviatedThreeLettersUppercase;
                else
                    throw new NotImplementedException("Missing code for dayOfWeekNamingStyleEng.");

                // The arguments are positional. abbreviateCenturyEng, showDayOfWeekEng and
                // showArticleWithDayOfWeekEng are all bool, so reordering them would still compile
                // but would swap their meanings.
                return new DateFormatEnglishConfigs(
                    noDateStyleEng,
                    dateOrderEng,
                    eraDesignationEng,
                    eraDesignatorLimitEng,
                    abbreviateCenturyEng,
                    monthNamingStyleEng,
                    dayNumberingStyleEng,
                    hourDesignationEng,
                    firstLetterCaseEng,
                    showDayOfWeekEng,
                    showArticleWithDayOfWeekEng,
                    dayOfWeekNamingStyleEng
                );
            }
            // Groups are written in the same order the getter reads them. If a later field holds
            // an unhandled value and throws, the earlier groups have already been changed, so the
            // panel can be left partly updated.
            set
            {
                // Each case checks exactly one button of the group. Any enum value not listed
                // falls to default and throws.
                switch (value.NoDateStyleEng)
                {
                    case NoDateStyleEng.Blank:
                        noDateStyleEngBlankRadioBtn.IsChecked = true;
                        break;
                    case NoDateStyleEng.Abbreviated:
                        noDateStyleEngAbbreviatedRadioBtn.IsChecked = true;
                        break;
                    case NoDateStyleEng.Verbatim:
                        noDateStyleEngVerbatimRadioBtn.IsChecked = true;
                        break;
                    default:
                        throw new NotImplementedException("Missing code for NoDateStyleEng.");
                }

                switch (value.DateOrderEng)
                {
                    case DateOrderEng.DayMonthYear:
                        dateOrderEngDayMonthYearRadioBtn.IsChecked = true;
                        break;
                    case DateOrderEng.MonthDayYear:
                        dateOrderEngMonthDayYearRadioBtn.IsChecked = true;
                        break;
                    default:
                        throw new NotImplementedException("Missing code for DateOrderEng.");
                }

                // Uses an if-chain of equality tests rather than a switch, with the same effect:
                // an unmatched EraDesignationSystemEng throws.
                if (value.EraDesignationEng == EraDesignationSystemEng.ADPlainPostfixed)
                    eraDesignationEngADPlainRadioBtn.IsChecked = true;
                else if (value.EraDesignationEng == EraDesignationSystemEng.ADPlainPrefixed)
                    eraDesignationEngADPlainPrefixedRadioBtn.IsChecked = true;
                else if (value.EraDesignationEng == EraDesignationSystemEng.ADDottedPostfixed)
                    eraDesignationEngADDottedRadioBtn.IsChecked = true;
                else if (value.EraDesignationEng == EraDesignationSystemEng.ADDottedPrefixed)
                    eraDesignationEngADDottedPrefixedRadioBtn.IsChecked = true;
                else if (value.EraDesignationEng == EraDesignationSystemEng.CE)
                    eraDesignationEngCERadioBtn.IsChecked = true;
                else if (value.EraDesignationEng == EraDesignationSystemEng.CEDotted)
                    eraDesignationEngCEDottedRadioBtn.IsChecked = true;
                else
                    throw new NotImplementedException("Missing code for EraDesignationEng.");

                // This reverses the getter's encoding, but any negative value, not just -1,
                // selects Never. For example, -5 comes back from the getter as -1.
                if (value.EraDesignatorLimitEng < 0)
                {
                    eraDesignatorLimitEngNeverRadioButton.IsChecked = true;
                    // With Never or Always selected, the box is filled with the default limit, so
                    // it holds a valid positive number if the user later switches to Numeric.
                    eraDesignatorLimitEngNumericTextBox.Text = $"{DateFormatEnglishConfigs.Default.EraDesignatorLimitEng}";
                }
                else if (value.EraDesignatorLimitEng == 0)
                {
                    eraDesignatorLimitEngAlwaysRadioButton.IsChecked = true;
                    eraDesignatorLimitEngNumericTextBox.Text = $"{DateFormatEnglishConfigs.Default.EraDesignatorLimitEng}";
                }
                else
                {
                    // A positive limit selects Numeric and writes the number as text. For example,
                    // 1000 becomes "1000", and the getter parses it back to 1000.
                    eraDesignatorLimitEngNumericRadioButton.IsChecked = true;
                    eraDesignatorLimitEngNumericTextBox.Text = $"{value.EraDesignatorLimitEng}";
                }

                // A bool has only two values, so this group cannot throw in the setter.
                if (value.AbbreviateCenturyEng)
                    abbreviateCenturyEngYesRadioBtn.IsChecked = true;
                else
                    abbreviateCenturyEngNoRadioBtn.IsChecked = true;

                switch (value.MonthNamingStyleEng)
                {
                    case MonthNamingStyleEng.Unabbreviated:
                        monthNamingStyleEngUnabbreviatedRadioBtn.IsChecked = true;
                        break;
                    case MonthNamingStyleEng.Abbreviated:
                        monthNamingStyleEngAbbreviatedRadioBtn.IsChecked = true;
                        break;
                    case MonthNamingStyleEng.AbbreviatedUppercase:
                        monthNamingStyleEngAbbreviatedUppercaseRadioBtn.IsChecked = true;
                        break;
                    default:
                        throw new NotImplementedException("Missing code for MonthNamingStyleEng.");
                }

                switch (value.DayNumberingStyleEng)
                {
                    case DayNumberingStyleEng.Cardinal:
                        dayNumberingStyleEngCardinalRadioBtn.IsChecked = true;
                        break;
                    case DayNumberingStyleEng.Ordinal:
                        dayNumberingStyleEngOrdinalRadioBtn.IsChecked = true;
                        break;
                    default:
                        throw new NotImplementedException("Missing code for DayNumberingStyleEng.");
                }

                switch (value.HourDesignationEng)
                {
                    case HourDesignationEng.PlainUppercase:
                        hourDesignationEngPlainUppercaseRadioBtn.IsChecked = true;
                        break;
                    case HourDesignationEng.DottedUppercase:
                        hourDesignationEngDottedUppercaseRadioBtn.IsChecked = true;
                        break;
                    case HourDesignationEng.PlainLowercase:
                        hourDesignationEngPlainLowercaseRadioBtn.IsChecked = true;
                        break;
                    case HourDesignationEng.DottedLowercase:
                        hourDesignationEngDottedLowercaseRadioBtn.IsChecked = true;
                        break;
                    default:
                        throw new NotImplementedException("Missing code for HourDesignationEng.");
                }

                // Any casing value other than Uppercase selects Lowercase, so this group never
                // throws in the setter.
                if (value.FirstLetterCaseEng == CasingStyleEng.Uppercase)
                    titlecaseEngUppercaseRadioBtn.IsChecked = true;
                else
                    titlecaseEngLowercaseRadioBtn.IsChecked = true;

                // Assigning a plain bool makes the check box fully checked or unchecked, never
                // indeterminate.
                showDayOfWeekEngCheckBox.IsChecked = value.ShowDayOfWeekEng;

                showArticleWithDayOfWeekEngCheckBox.IsChecked = value.ShowArticleWithDayOfWeekEng;

                // There are seven day-of-week styles: unabbreviated, plus two-letter and
                // three-letter forms, each in plain, period and uppercase variants. Any other
                // value throws.
                switch (value.DayOfWeekNamingStyleEng)
                {
                    case DayOfWeekNamingStyleEng.Unabbreviated:
                        dayOfTheWeekNamingStyleEngUnabbreviatedRadioBtn.IsChecked = true;
                        break;
                    case DayOfWeekNamingStyleEng.AbbreviatedTwoLettersPlain:
                        dayOfWeekNamingStyleEngTwoLetterAbbreviationPlainRadioBtn.IsChecked = true;
                        break;
                    case DayOfWeekNamingStyleEng.AbbreviatedTwoLettersPeriod:
                        dayOfWeekNamingStyleEngTwoLetterAbbreviationPeriodRadioBtn.IsChecked = true;
                        break;
                    case DayOfWeekNamingStyleEng.AbbreviatedTwoLettersUppercase:
                        dayOfWeekNamingStyleEngTwoLetterAbbreviationUppercaseRadioBtn.IsChecked = true;
                        break;
                    case DayOfWeekNamingStyleEng.AbbreviatedThreeLettersPlain:
                        dayOfWeekNamingStyleEngThreeLetterAbbreviationPlainRadioBtn.IsChecked = true;
                        break;
                    case DayOfWeekNamingStyleEng.AbbreviatedThreeLettersPeriod:
                        dayOfWeekNamingStyleEngThreeLetterAbbreviationPeriodRadioBtn.IsChecked = true;
                        break;
                    case DayOfWeekNamingStyleEng.AbbreviatedThreeLettersUppercase:
                        dayOfWeekNamingStyleEngThreeLetterAbbreviationUppercaseRadioBtn.IsChecked = true;
                        break;
                    default:
                        throw new NotImplementedException("Missing code for DayOfWeekNamingStyleEng.");
                }
            }
        }

        #endregion Public Properties

        #region Event Listners

        /// <summary>
        /// PreviewTextInput runs before the typed text is inserted, so setting Handled rejects the
        /// keystroke. Typing "7" is allowed, while "-" or "." is dropped, which keeps negative and
        /// fractional input out of the box.
        /// </summary>
        private void eraDesignatorLimitEngNumericTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !IsOnlyNumbers(e.Text);
        }

        /// <summary>
        /// Returns true when s has no non-digit character, including when s is empty.
        /// </summary>
        private static bool IsOnlyNumbers(string s)
        {
            return !OnlyNumbersRegex.IsMatch(s);
        }

        /// <summary>
        /// Typing checks do not cover pasted text, so pastes are filtered here as well. Data that
        /// is not a string is cancelled outright, and a string is cancelled if it holds any
        /// non-digit, so " 42" with a leading space is refused.
        /// </summary>
        private void eraDesignatorLimitEngNumericTextBox_DataObjectPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                if (!IsOnlyNumbers((String)e.DataObject.GetData(typeof(String))))
                    e.CancelCommand();
            }
            else
                e.CancelCommand();
        }

        /// <summary>
        /// Typing and paste filters still allow an empty box or all zeros. On leaving the box, text
        /// that parses to 0 or less, such as "", "000" or an out-of-range number, is replaced with
        /// the default limit. Leading zeros in a valid number, like "007", are left as typed and
        /// read as 7 by the getter.
        /// </summary>
        private void eraDesignatorLimitEngNumericTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Guards the casts below so the handler does nothing if it is attached to something
            // that is not a TextBox.
            if (!(sender is TextBox)) return;

            int.TryParse((sender as TextBox).Text, out var tmp);

            if (tmp <= 0)
                (sender as TextBox).Text = $"{DateFormatEnglishConfigs.Default.EraDesignatorLimitEng}";
        }

        /// <summary>
        /// Checked can fire while the XAML is still loading and setting initial IsChecked values.
        /// The IsInitialized check skips those calls, made before the text box field may be
        /// assigned.
        /// </summary>
        private void eraDesignatorLimitEngRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (!IsInitialized)
                return;

            // The box is recomputed from the Numeric button's state on every call, so checking
            // Always or Never through this handler disables it and checking Numeric enables it.
            eraDesignatorLimitEngNumericTextBox.IsEnabled = (eraDesignatorLimitEngNumericRadioButton.IsChecked == true);
        }

        #endregion Event Listners
    }
}
