using System;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Threading;
using AlraVia.GuiTier.AppInfo;
using SellaTo.Auth;
using SellaTo.DataTier.SQLite.lib;
using SellaTo.Engine;
using SellaTo.Settings;
using SellaTo.UpdateNotification;

namespace AlbeRix.GuiTier
{
    public static class Program
    {
        /// <summary>
        /// Starts the program; a file name argument opens that knowledge base.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += LibLoader.AssemblyResolveSQLite;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            UserData.LoadSettings();
            if (UserData.IsFirstRun)
            {
                var eulaDlg = new EulaDlg { EulaText = LicenseAdministrator.GetLicenseText() };
                if (eulaDlg.ShowDialog() != true)
                {
                    return;
                }
                UserData.IsFirstRun = false;
            }

            using (var engine = new SolteniaEngine())
            {
                engine.Licenseplan = MainFrm.GetBestLicenseplan();
                CheckForUpdatesWhenDue();
                using (var mainFrm = new MainFrm(engine))
                {
                    Application.ThreadException += (s, e) => mainFrm.HandleException(e.Exception);
                    // What a handler of the WPF panel throws leaves through its dispatcher, not ThreadException.
                    Dispatcher.CurrentDispatcher.UnhandledException += (s, e) =>
                    {
                        mainFrm.HandleException(e.Exception);
                        e.Handled = true;
                    };
                    if (args.Length > 0)
                    {
                        // Opened once the window is shown, as File > Open does: the panel's tabs exist only after its first layout.
                        mainFrm.Shown += (s, e) => mainFrm.OpenKb(args[0]);
                    }
                    Application.Run(mainFrm);
                }
            }
        }

        /// <summary>
        /// Checks for a newer version when the last check is older than the settings' frequency.
        /// </summary>
        private static void CheckForUpdatesWhenDue()
        {
            var lastCheck = UpdateNotificationService.LoadCheckForUpdatesDateFromRegistry();
            switch (UserData.UpdateChecksFrequency)
            {
                case UpdateChecksFrequency.Daily when DateTime.Now - lastCheck >= TimeSpan.FromDays(1):
                case UpdateChecksFrequency.Weekly when DateTime.Now - lastCheck >= TimeSpan.FromDays(7):
                    var service = new UpdateNotificationService(Assembly.GetExecutingAssembly().GetName().Version);
                    service.CheckForUpdates();
                    if (service.NewMajorVersion != null || service.NewMinorVersion != null)
                    {
                        UpdateNotificationService.ShowUpdateNotificationDlg(service.NewMajorVersion, service.NewMinorVersion);
                    }
                    break;
            }
        }
    }
}
