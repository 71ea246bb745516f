using System;
using System.Windows.Interop;
using SellaTo.Controllers.Calendar;
using SellaTo.Utils;
using SellaTo.Utils.Datetime.Calendar;
using AlraVia.GuiTier.Common;

namespace AlraVia.GuiTier.Calendar
{
    /// <summary>
    /// Drives the button that shows the calendar system of the controller's current date and starts
    /// the switch or convert dialog.
    /// </summary>
    public sealed class JulianGregorianConvertBtnViewModel : BaseViewModel
    {
        private readonly IVagueLocalJulianSecondController controller;
        private readonly IntPtr ownerHandle;
        private string buttonText = "Unknown";
        private bool buttonIsEnabled = true;

        public JulianGregorianConvertBtnViewModel(IVagueLocalJulianSecondController controller,
            IntPtr ownerHandle)
        {
            if (controller == null)
                throw new ArgumentNullException(nameof(controller));

            this.controller = controller;
            this.ownerHandle = ownerHandle;

            // Sets the initial text and enabled state from the controller's current date.
            UpdateButton();
        }

        public string ButtonText
        {
            get => buttonText;
            private set => SetProperty(ref buttonText, value);
        }

        public bool ButtonIsEnabled
        {
            get => buttonIsEnabled;
            set => SetProperty(ref buttonIsEnabled, value);
        }

        /// <summary>
        /// Call this to force an update of the ui.
        /// </summary>
        public void UpdateButton()
        {
            // A null date or null calendar falls through to the Unknown branch below, which
            // disables the button.
            var calendar = controller?.GetVagueLocalJulianSecondDate()
                ?.Calendar;

            if (calendar == CalendarPartition.Julian)
            {
                ButtonText = "Julian";
                ButtonIsEnabled = true;
            }
            else if (calendar == CalendarPartition.JulianGregorian)
            {
                ButtonText = "Julian-Gregorian";
                ButtonIsEnabled = true;
            }
            else if (calendar == CalendarPartition.Gregorian)
            {
                ButtonText = "Gregorian";
                ButtonIsEnabled = true;
            }
            else
            {
                ButtonText = "Unknown";
                // The button is disabled whenever the calendar cannot be determined, so the dialog
                // can only be opened for a known partition.
                ButtonIsEnabled = false;
            }
        }

        /// <summary>
        /// Switches calendar system.
        /// </summary>
        /// <returns></returns>
        public OperationResult ChangeCalendarSystem()
        {
            VagueLocalJulianSecond vljs;
            try
            {
                // An ArgumentException from the controller is reported as an invalid date instead
                // of being passed on.
                vljs = controller?.GetVagueLocalJulianSecondDate();
            }
            catch (ArgumentException)
            {
                return new OperationResult(false, "The date is not valid.");
            }

            if (vljs == null)
                return new OperationResult(false, "The date could not be determined.");

            //Determine which prompt to use based on the magnitude of the date.
            //if true, then the user should choose between conversion and switching, otherwise they can only switch.
            //Conversion keeps the instant, which only means something for a day or a finer magnitude.
            var canConvert = vljs.Magnitude <= DateTimeMagnitude.Day;

            CalendarTransposition transposition;
            if (canConvert)
            {
                transposition = PromptForCalendarSwitchOrConvert(vljs.Calendar);
            }
            else
            {
                transposition = PromptForCalendarSwitch(vljs.Calendar);
            }

            // A cancelled dialog leaves the date as it is and shows nothing.
            if (transposition == null)
                return new OperationResult(false, null);

            return TryTranspose(vljs, transposition);
        }

        /// <summary>
        /// Prompts the user to select a new calendar system, without allowing any conversion.
        /// </summary>
        /// <param name="sourcePartition">The source calendar partition</param>
        private CalendarTransposition PromptForCalendarSwitch(CalendarPartition sourcePartition)
        {
            var dlg = new JulianGregorianSwitchDlg();
            dlg.ViewModel = new JulianGregorianSwitchDlgViewModel(sourcePartition);
            var interopHelper = new WindowInteropHelper(dlg);
            // Setting the owner handle keeps the dialog modal over the host window and centred
            // against it.
            interopHelper.Owner = ownerHandle;

            var res = dlg.ShowDialog();
            if (res != true)
                return null;

            return dlg.ViewModel.Transposition;
        }

        /// <summary>
        /// Prompts the user to select a new calendar system and / or conversion. 
        /// </summary>
        /// <param name="sourcePartition">The source calendar partition</param>
        private CalendarTransposition PromptForCalendarSwitchOrConvert(CalendarPartition sourcePartition)
        {
            var dlg = new JulianGregorianSwitchConvertDlg();
            dlg.ViewModel = new JulianGregorianSwitchConvertDlgViewModel(sourcePartition);
            var interopHelper = new WindowInteropHelper(dlg);
            interopHelper.Owner = ownerHandle;

            var res = dlg.ShowDialog();
            if (res != true)
                return null;

            return dlg.ViewModel.Transposition;
        }

        /// <summary>
        /// Attempts to transposes a VagueLocalJulianSecond.
        /// </summary>
        /// <param name="vljs">The object to transpose</param>
        /// <param name="transposition">The calendar transposition object</param>
        /// <returns>The operation result.</returns>
        private OperationResult TryTranspose(VagueLocalJulianSecond vljs,
            CalendarTransposition transposition)
        {
            if (vljs == null)
                throw new ArgumentNullException(nameof(vljs));

            if (transposition == null)
                throw new ArgumentNullException(nameof(transposition));

            try
            {
                // The stored date is replaced only after Transpose succeeds, so a failure leaves
                // the controller's value unchanged.
                var temp = CalendarTransposition.Transpose(vljs, transposition);
                controller?.SetVagueLocalJulianSecondDate(temp);
                return OperationResult.Success;
            }
            catch (ArgumentOutOfRangeException)
            {
                // ArgumentOutOfRangeException means the transposed value falls outside the
                // representable range.
                return new OperationResult(false,
                    "Conversion failed: The resulting value is too small or too large.");
            }
            catch (NotSupportedException)
            {
                // NotSupportedException means the two calendars disagree for this date, so it
                // cannot be converted.
                return new OperationResult(false,
                    "Conversion failed: The Julian and Gregorian calendar have different values for the specified date.");
            }
        }
    }
}
