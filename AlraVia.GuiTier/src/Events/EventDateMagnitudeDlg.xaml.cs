/*
 * Modal dialog that lets the user pick one date-time magnitude, from second up to the largest
 * unit, and returns it through Magnitude. The constructor bolds the button for the caller's
 * default and keeps the license plan. Each click handler sets Magnitude and then DialogResult to
 * true, which closes the dialog. Gated units first ask CheckLicenseplanAllowsMagnitude and leave
 * the dialog open if it refuses; Hour, Day and Year have no check. Back also closes with
 * DialogResult true but leaves Magnitude null, so callers must test Magnitude and not only the
 * dialog result.
 */
using SellaTo.Auth;
using SellaTo.Utils;
using System;
using System.Windows;

namespace AlraVia.GuiTier.Events
{

    /// <summary>
    /// Interaction logic for EventDateMagnitudeDlg.xaml
    /// </summary>
    public partial class EventDateMagnitudeDlg : Window
    {

        /// <summary>
        /// Set once in the constructor and read only by CheckLicenseplanAllowsMagnitude.
        /// </summary>
        private readonly Licenseplan licenseplan;


        /// <summary>
        /// defaultMagnitude only decides which button is bold; it isn't stored and doesn't preset
        /// Magnitude. A value with no case in the switch below leaves every button at normal
        /// weight.
        /// </summary>
        public EventDateMagnitudeDlg(SellaTo.Utils.DateTimeMagnitude defaultMagnitude, Licenseplan licenseplan)
        {
            this.InitializeComponent();

            switch (defaultMagnitude)
            {
                case SellaTo.Utils.DateTimeMagnitude.Second:
                    this.secondBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Minute:
                    this.minuteBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Hour:
                    this.hourBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Day:
                    this.dayBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Month:
                    this.monthBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Year:
                    this.yearBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Decade:
                    this.decadeBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Century:
                    this.centuryBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Millennium:
                    this.millenniumBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Decamillennium:
                    this.decamillenniumBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Hectomillennium:
                    this.hectomillenniumBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Megennium:
                    this.megenniumBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Decamegennium:
                    this.decamegenniumBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Hectomegennium:
                    this.hectomegenniumBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Gigennium:
                    this.gigenniumBtn.FontWeight = FontWeights.Bold;
                    break;
                case SellaTo.Utils.DateTimeMagnitude.Decagigennium:
                    this.decagigenniumBtn.FontWeight = FontWeights.Bold;
                    break;
            }

            this.licenseplan = licenseplan;
        }


        /// <summary>
        /// Null in three cases: before any click, after the window is closed without a choice (then
        /// DialogResult isn't true), and after Back (then DialogResult is true).
        /// </summary>
        public SellaTo.Utils.DateTimeMagnitude? Magnitude { get; private set; }


        /// <summary>
        /// Gated handlers follow one pattern: check the plan, and only when it allows continue.
        /// Magnitude is set before DialogResult so it already holds the choice when the dialog
        /// closes.
        /// </summary>
        private void SecondBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Second;
            this.DialogResult = true;
        }

        private void MinuteBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Minute;
            this.DialogResult = true;
        }

        /// <summary>
        /// Hour has no license check, so it can be chosen under every plan; this matches the
        /// magnitudes named in the refusal message.
        /// </summary>
        private void HourBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Hour;
            this.DialogResult = true;
        }

        /// <summary>
        /// Like Hour, Day is ungated.
        /// </summary>
        private void DayBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Day;
            this.DialogResult = true;
        }

        /// <summary>
        /// Month is gated, although it lies between the ungated Day and Year.
        /// </summary>
        private void MonthBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Month;
            this.DialogResult = true;
        }

        /// <summary>
        /// Year is the last ungated magnitude; every larger unit below goes through the plan check.
        /// </summary>
        private void YearBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Year;
            this.DialogResult = true;
        }

        private void DecadeBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Decade;
            this.DialogResult = true;
        }

        private void CenturyBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Century;
            this.DialogResult = true;
        }

        private void MillenniumBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Millennium;
            this.DialogResult = true;
        }

        private void DecamillenniumBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Decamillennium;
            this.DialogResult = true;
        }

        private void HectomillenniumBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Hectomillennium;
            this.DialogResult = true;
        }

        private void MegenniumBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Megennium;
            this.DialogResult = true;
        }

        private void DecamegenniumBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Decamegennium;
            this.DialogResult = true;
        }

        private void HectomegenniumBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Hectomegennium;
            this.DialogResult = true;
        }

        private void GigenniumBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Gigennium;
            this.DialogResult = true;
        }

        /// <summary>
        /// Decagigennium is the largest unit offered and follows the same gated pattern.
        /// </summary>
        private void DecagigenniumBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckLicenseplanAllowsMagnitude())
                return;

            this.Magnitude = SellaTo.Utils.DateTimeMagnitude.Decagigennium;
            this.DialogResult = true;
        }


        /// <summary>
        /// Back sets DialogResult to true, not false, so ShowDialog reports true here as well; a
        /// null Magnitude is the only sign the user went back instead of choosing.
        /// </summary>
        private void BackBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Magnitude = null;
            this.DialogResult = true;
        }


        /// <summary>
        /// Only the Basic plan is refused; any other plan value allows every magnitude. On refusal
        /// it shows an explanation itself, so callers just return.
        /// </summary>
        private bool CheckLicenseplanAllowsMagnitude()
        {
            if (this.licenseplan == Licenseplan.Basic)
            {
                // The box is modal, so the click handler waits here until the user dismisses it
                // and only then receives false.
                MessageBox.Show(
                    $"You are currently using Soltenia with the {this.licenseplan} license. " +
                    Environment.NewLine + Environment.NewLine +
                    $"This license supports only the magnitudes 'year', 'day' or 'hour'. " +
                    Environment.NewLine + Environment.NewLine +
                    $"If you want to use another magnitude, you need to upgrade your Soltenia license. ",
                    "License upgrade required", MessageBoxButton.OK, MessageBoxImage.Information
                    );

                // Returning false leaves Magnitude and DialogResult untouched, so the dialog stays
                // open for another choice.
                return false;
            }

            return true;
        }
    }

}
