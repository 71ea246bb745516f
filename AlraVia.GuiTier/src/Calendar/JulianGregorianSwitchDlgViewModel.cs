/*
 * The switch-only version of the convert dialog's view model, used when the date's magnitude is
 * coarser than a day and only a switch makes sense. The constructor disables the button for the
 * partition the date already has, leaving the other two enabled. The caller shows the dialog and
 * reads Transposition only after a true dialog result. A null Transposition at that point counts
 * as a cancel.
 */
using SellaTo.Controllers.Calendar;
using SellaTo.Utils;
using SellaTo.Utils.Datetime.Calendar;
using AlraVia.GuiTier.Common;
using AlraVia.Properties;

namespace AlraVia.GuiTier.Calendar
{
    public sealed class JulianGregorianSwitchDlgViewModel : BaseViewModel
    {
        #region Private Fields

        /// <summary>
        /// Null until the user's choice is assigned through Transposition.
        /// </summary>
        private CalendarTransposition transposition;
        private bool switchToJulianBtnIsEnabled;
        private bool switchToJulianGregorianBtnIsEnabled;
        private bool switchToGregorianBtnIsEnabled;
        private string switchToJulianBtnText = "Switch to Julian calendar system";
        private string switchToJulianGregorianBtnText = "Switch to Julian-Gregorian calendar system";
        private string switchToGregorianBtnText = "Switch to Gregorian calendar system";
        private string cancelBtnText = "_Cancel";

        #endregion

        #region Constructors

        /// <summary>
        /// For example, a Julian source disables only the switch-to-Julian button. A value that
        /// matches none of the three enables all three.
        /// </summary>
        public JulianGregorianSwitchDlgViewModel(CalendarPartition sourcePartition)
        {
            Title = "New Calendar System?";
            SwitchToJulianBtnIsEnabled = sourcePartition != CalendarPartition.Julian;
            SwitchToJulianGregorianBtnIsEnabled = sourcePartition != CalendarPartition.JulianGregorian;
            SwitchToGregorianBtnIsEnabled = sourcePartition != CalendarPartition.Gregorian;
        }

        #endregion

        #region Public Fields


        /// <summary>
        /// Read by the caller after the dialog closes with true.
        /// </summary>
        public CalendarTransposition Transposition
        {
            get => transposition;
            set => SetProperty(ref transposition, value);
        }

        #endregion

        #region Ui data sources

        /// <summary>
        /// The labels come only from their field initializers, because the setters are private.
        /// </summary>
        public string SwitchToJulianBtnText
        {
            get => switchToJulianBtnText;
            private set => SetProperty(ref switchToJulianBtnText, value);
        }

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

        /// <summary>
        /// The underscore makes C the WPF access key for the cancel button.
        /// </summary>
        public string CancelBtnText
        {
            get => cancelBtnText;
            private set => SetProperty(ref cancelBtnText, value);
        }
        #endregion
    }
}
