/*
 * Shows the license plan in effect and the stored keys for both scopes, local machine and current
 * user, for standard, premium-upgrade and premium licenses, and lets the user add or delete keys.
 * One LicenseAdministrator instance holds the loaded license state. Each change goes through
 * LicenseKeyStorage and is followed by LoadLicenses and then UpdateCtrls, in that order, so the
 * labels match what is stored. Key entry reopens the entry dialog until it gets a valid key or the
 * user cancels. Deletion asks for confirmation first and then reports how many keys were removed.
 */
using System;
using System.Windows;
using SellaTo.Auth;

namespace AlraVia.GuiTier.LicenseAdmin
{
    public partial class LicenseKeyAdminDlg
    {
        #region Constants - public
        #endregion

        #region Constants - private
        /// <summary>
        /// Shown in any key label whose license slot is null.
        /// </summary>
        private const string SNoKey = "None";
        private const string SInvalidRegNum = "Invalid registration key.";
        private const string SNoLicenseKeyDeleted = "No license key could be deleted.";
        private const string SOneLicenseKeyDeleted = "One license key has been deleted.";
        /// <summary>
        /// {0} receives the deleted count, e.g. 3 gives "3 license keys have been deleted."
        /// </summary>
        private const string SMultipleLicenseKeysDeleted = "{0} license keys have been deleted.";
        #endregion

        #region Fields - private
        /// <summary>
        /// Shared state that UpdateCtrls reads; it stays stale after a storage change until
        /// LoadLicenses runs again.
        /// </summary>
        private readonly LicenseAdministrator licenseAdministrator = new LicenseAdministrator();
        #endregion

        #region Constructors
        public LicenseKeyAdminDlg()
        {
            InitializeComponent();

            // Loading has to come before UpdateCtrls, which only reads the administrator's current
            // state.
            licenseAdministrator.LoadLicenses();
            UpdateCtrls();
        }
        #endregion

        #region Methods - private
        /// <summary>
        /// Maps the best plan to its label, and any Licenseplan value other than the three handled
        /// throws, so a new enum member needs a case here. Each key label shows the key's ToString
        /// or SNoKey when there is none. The delete button is enabled only while a key exists in
        /// either scope.
        /// </summary>
        private void UpdateCtrls()
        {
            switch (licenseAdministrator.GetBestLicenseplan())
            {
                case Licenseplan.Basic:
                    effectiveLicenseLabel.Content = "Basic";
                    break;
                case Licenseplan.Standard:
                    effectiveLicenseLabel.Content = "Standard";
                    break;
                case Licenseplan.Premium:
                    effectiveLicenseLabel.Content = "Premium";
                    break;
                default:
                    throw new NotImplementedException("Missing implementation for a Licenseplan value.");
            }

            localMachineStandardLicenseKeyLabel.Content = licenseAdministrator.LocalMachineStandardLicenseRegularVersion1?.ToString() ?? SNoKey;
            currentUserStandardLicenseKeyLabel.Content = licenseAdministrator.CurrentUserStandardLicenseRegularVersion1?.ToString() ?? SNoKey;

            localMachineUpgradeToPrimumLicenseKeyLabel.Content = licenseAdministrator.LocalMachinePremiumLicensePlanUpgradeVersion1?.ToString() ?? SNoKey;
            currentUserUpgradeToPrimumLicenseKeyLabel.Content = licenseAdministrator.CurrentUserPremiumLicensePlanUpgradeVersion1?.ToString() ?? SNoKey;

            localMachinePremiumLicenseKeyLabel.Content = licenseAdministrator.LocalMachinePremiumLicenseRegularVersion1?.ToString() ?? SNoKey;
            currentUserPremiumLicenseKeyLabel.Content = licenseAdministrator.CurrentUserPremiumLicenseRegularVersion1?.ToString() ?? SNoKey;

            deleteLicenseKeysBtn.IsEnabled = licenseAdministrator.LocalMachineKeyExists || licenseAdministrator.CurrentUserKeyExists;
        }
        #endregion

        #region Methods - event
        private void enterLicenseKeyBtn_Click(object sender, RoutedEventArgs e)
        {
            var licenseKey = EnterRegnum();
            // EnterRegnum returns LicenseKey.Empty on cancel, so nothing is saved or reloaded in
            // that case.
            if (!licenseKey.IsEmpty)
            {
                LicenseKeyStorage.SaveLicenseKey(licenseKey);

                licenseAdministrator.LoadLicenses();
                UpdateCtrls();
            }
        }

        /// <summary>
        /// Loops while the entry dialog returns true: a valid key is returned at once, and an
        /// invalid one shows an error and reopens the dialog. Closing the dialog any other way ends
        /// the loop with LicenseKey.Empty. Validity is checked with an empty string sequence as the
        /// argument to IsValid.
        /// </summary>
        private LicenseKey EnterRegnum()
        {
            bool? dialogResult;
            do
            {
                var licenseKeyEntryDlg = new LicenseKeyEntryDlg {Owner = this};
                dialogResult = licenseKeyEntryDlg.ShowDialog();

                if (dialogResult == true)
                {
                    if (licenseKeyEntryDlg.LicenseKey.IsValid(System.Linq.Enumerable.Empty<string>()))
                    {
                        return licenseKeyEntryDlg.LicenseKey;
                    }

                    MessageBox.Show(SInvalidRegNum);
                }
            }
            while (dialogResult == true);

            return LicenseKey.Empty;
        }

        private void deleteLicenseKeysBtn_Click(object sender, RoutedEventArgs e)
        {
            var dialogResult = MessageBox.Show("You are about to delete the Soltenia license keys for the current user. " +
                                                                "If you are logged into your computer with an administrator account, you are also about to delete the " +
                                                                "Soltenia license keys for the current machine. " + Environment.NewLine +
                                                                Environment.NewLine + "Do you really want to do this?", "Delete Confirmation", MessageBoxButton.YesNo);
            if (dialogResult == MessageBoxResult.Yes)
            {
                // The count is taken before reloading, and the controls are refreshed before the
                // result message, so the dialog already shows the state after deletion.
                int countDeleted = LicenseKeyStorage.DeleteLicenseKeys();
                licenseAdministrator.LoadLicenses();
                UpdateCtrls();

                // Only counts of 0, 1 and more than 1 have a message; a negative count shows
                // nothing.
                if (countDeleted == 0)
                {
                    MessageBox.Show(SNoLicenseKeyDeleted);
                }
                else if (countDeleted == 1)
                {
                    MessageBox.Show(SOneLicenseKeyDeleted);
                }
                else if (countDeleted > 1)
                {
                    MessageBox.Show(string.Format(SMultipleLicenseKeysDeleted, countDeleted));
                }
            }
        }
        #endregion
    }
}
