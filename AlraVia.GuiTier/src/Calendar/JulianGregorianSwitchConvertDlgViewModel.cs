/*
 * Holds the state for a dialog that offers switching or converting to each of the three calendar
 * partitions, plus a cancel button. The constructor disables the two choices that target the
 * partition the date is already in, so only moves to another partition can be picked. The button
 * view model in this document creates it, shows the dialog, and reads Transposition only when
 * ShowDialog returns true. Transposition starts null and changes only through its public setter. A
 * dialog accepted without a choice therefore hands back null, and the caller treats that the same
 * as a cancel.
 */
using System;
using SellaTo.Controllers.Calendar;
using SellaTo.Utils;
using SellaTo.Utils.Datetime.Calendar;
using AlraVia.GuiTier.Common;
using AlraVia.Properties;

namespace AlraVia.GuiTier.Calendar
{
    public sealed class JulianGregorianSwitchConvertDlgViewModel : BaseViewModel
    {
        #region Private Fields

        /// <summary>
        /// Backing field for the user's choice; it stays null until something assigns
        /// Transposition.
        /// </summary>
        private CalendarTransposition transposition;
        private bool switchToJulianBtnIsEnabled;
        private bool switchToJulianGregorianBtnIsEnabled;
        private bool switchToGregorianBtnIsEnabled;
        private bool convertToJulianBtnIsEnabled;
        private bool convertToJulianGregorianBtnIsEnabled;
        private bool convertToGregorianBtnIsEnabled;
        private string switchToJulianBtnText = "Switch to Julian calendar system";
        private string switchToJulianGregorianBtnText = "Switch to Julian-Gregorian calendar system";
        private string switchToGregorianBtnText = "Switch to Gregorian calendar system";
        private string convertToJulianBtnText = "Convert to Julian calendar system";
        private string convertToJulianGregorianBtnText = "Convert to Julian-Gregorian calendar system";
        private string convertToGregorianBtnText = "Convert to Gregorian calendar system";
        /// <summary>
        /// The underscore marks C as the WPF access key, so Alt+C triggers the cancel button.
        /// </summary>
        private string cancelBtnText = "_Cancel";

        #endregion

        #region Constructors

        /// <summary>
        /// Each flag is true unless it targets the source partition. For example, Gregorian
        /// disables both the switch and the convert Gregorian buttons and leaves the other four
        /// enabled. A value that matches none of the three enables all six.
        /// </summary>
        public JulianGregorianSwitchConvertDlgViewModel(CalendarPartition sourcePartition)
        {
            Title = "New Calendar System?";
            SwitchToJulianBtnIsEnabled = sourcePartition != CalendarPartition.Julian;
            SwitchToJulianGregorianBtnIsEnabled = sourcePartition != CalendarPartition.JulianGregorian;
            SwitchToGregorianBtnIsEnabled = sourcePartition != CalendarPartition.Gregorian;
            ConvertToJulianBtnIsEnabled = sourcePartition != CalendarPartition.Julian;
            ConvertToJulianGregorianBtnIsEnabled = sourcePartition != CalendarPartition.JulianGregorian;
            ConvertToGregorianBtnIsEnabled = sourcePartition != CalendarPartition.Gregorian;
        }

        #endregion

        #region Public Fields


        /// <summary>
        /// The caller reads this once the dialog has closed with a true result. If it is still null
        /// then, the caller reports a failed operation with no message.
        /// </summary>
        public CalendarTransposition Transposition
        {
            get => transposition;
            set => SetProperty(ref transposition, value);
        }

        #endregion

        #region Ui data sources

        /// <summary>
        /// Every label is fixed by its field initializer. The setters are private, so only this
        /// class could change a label.
        /// </summary>
        public string SwitchToJulianBtnText
        {
            get => switchToJulianBtnText;
            private set => SetProperty(ref switchToJulianBtnText, value);
        }
        /// <summary>
        /// Set once in the constructor. The public setter still lets other code enable or disable
        /// the button afterwards.
        /// </summary>
        public bool SwitchToJulianBtnIsEnabled
        {
            get => switchToJulianBtnIsEnabled;
            set => SetProperty(ref switchToJulianBtnIsEnabled, value);
        }

        public string SwitchToJulianGregorianBtnText
        {
            get => switchToJulianGregorianBtnText;
            private set => SetProperty(ref switchToJulianGregorianBtnText, value);
        }
        public bool SwitchToJulianGregorianBtnIsEnabled
        {
            get => switchToJulianGregorianBtnIsEnabled;
            set => SetProperty(ref switchToJulianGregorianBtnIsEnabled, value);
        }

        public string SwitchToGregorianBtnText
        {
            get => switchToGregorianBtnText;
            private set => SetProperty(ref switchToGregorianBtnText, value);
        }
        public bool SwitchToGregorianBtnIsEnabled
        {
            get => switchToGregorianBtnIsEnabled;
            set => SetProperty(ref switchToGregorianBtnIsEnabled, value);
        }

        public string ConvertToJulianBtnText
        {
            get => convertToJulianBtnText;
            private set => SetProperty(ref convertToJulianBtnText, value);
        }
        public bool ConvertToJulianBtnIsEnabled
        {
            get => convertToJulianBtnIsEnabled;
            set => SetProperty(ref convertToJulianBtnIsEnabled, value);
        }

        public string ConvertToJulianGregorianBtnText
        {
            get => convertToJulianGregorianBtnText;
            private set => SetProperty(ref convertToJulianGregorianBtnText, value);
        }
        public bool ConvertToJulianGregorianBtnIsEnabled
        {
            get => convertToJulianGregorianBtnIsEnabled;
            set => SetProperty(ref convertToJulianGregorianBtnIsEnabled, value);
        }

        public string ConvertToGregorianBtnText
        {
            get => convertToGregorianBtnText;
            private set => SetProperty(ref convertToGregorianBtnText, value);
        }
        public bool ConvertToGregorianBtnIsEnabled
        {
            get => convertToGregorianBtnIsEnabled;
            set => SetProperty(ref convertToGregorianBtnIsEnabled, value);
        }

        public string CancelBtnText
        {
            get => cancelBtnText;
            private set => SetProperty(ref cancelBtnText, value);
        }

        #endregion
    }
}
