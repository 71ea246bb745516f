/*
 * Shows the product name and version taken from the running assembly's metadata, and lets the user
 * run an update check after agreeing to it in a prompt dialog. The check builds an update service
 * from the running assembly's version. It then shows a notification dialog if a newer major or
 * minor version exists, or a message box if neither does. Clicking the hyperlink opens its target
 * URI, and OK closes the dialog with a true result.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Navigation;
using SellaTo.UpdateNotification;
using AlraVia.GuiTier.UpdateChecks;

namespace AlraVia.GuiTier.AppInfo
{
    public partial class AboutBoxDlg
    {
        #region Constructors
        public AboutBoxDlg()
        {
            InitializeComponent();
            productNameLabel.Content = AssemblyProduct;
            versionLabel.Content = "Version " + AssemblyVersion;
        }
        #endregion

        #region Properties - public
        public string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public string AssemblyProduct
        {
            get
            {
                var attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof (AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    // Without an AssemblyProductAttribute the product label gets an empty string
                    // instead of failing on attributes[0].
                    return "";
                }
                return ((AssemblyProductAttribute) attributes[0]).Product;
            }
        }
        #endregion

        #region Methods - event
        private void checkForUpdatesBtn_Click(object sender, RoutedEventArgs e)
        {
            var promptForUpdateCheckDlg = new PromptForUpdateCheckDlg {Owner = this};
            var dialogResult = promptForUpdateCheckDlg.ShowDialog();

            // ShowDialog returns bool?, so both false and null (closed without a result) count as
            // declining the check.
            if (dialogResult == true)
            {
                var updateNotificationService = new UpdateNotificationService(Assembly.GetExecutingAssembly().GetName().Version);

                updateNotificationService.CheckForUpdates();
                // A new major version or a new minor version alone is enough to show the
                // notification, and both values are passed on, so one of them may be null.
                if (updateNotificationService.NewMajorVersion != null || updateNotificationService.NewMinorVersion != null)
                {
                    UpdateNotificationService.ShowUpdateNotificationDlg(updateNotificationService.NewMajorVersion, updateNotificationService.NewMinorVersion);
                }
                else
                {
                    MessageBox.Show("No update for this Soltenia application had been found.");
                }
            }
        }

        private void solteniaComHyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Process.Start opens the absolute URI with the system's default handler for it.
            Process.Start(e.Uri.AbsoluteUri);
        }

        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
        #endregion
    }
}
