/*
 * Downloads a text list of versions, one per line, and compares each parseable line with the
 * running version. From those lines it keeps the highest newer version with a larger major number
 * and the highest newer version with the same major number. CheckForUpdates runs download, parsing
 * and comparison, then saves the check time in the current user's registry;
 * LoadCheckForUpdatesDateFromRegistry reads that time back. ShowUpdateNotificationDlg turns the
 * two results into a message box.
 */
using System;
using System.IO;
using System.Net;
using System.Windows;
using SellaTo.Engine;
using SellaTo.Settings;
using Microsoft.Win32;

namespace SellaTo.UpdateNotification
{
    public class UpdateNotificationService
    {


        private static readonly String SolteniaVersionsTxtUrl = "http://www.soltenia.example/soltenia_versions.txt";
        /// <summary>
        /// Baseline that every downloaded version must exceed; its Major number decides which of
        /// the two result properties receives a candidate.
        /// </summary>
        private readonly Version currentVersion;


        public UpdateNotificationService(Version currentVersion)
        {
            this.currentVersion = currentVersion;
        }


        /// <summary>
        /// Null means the most recent CheckForUpdates found no candidate of this kind.
        /// </summary>
        public Version NewMajorVersion { get; private set; }
        public Version NewMinorVersion { get; private set; }



        public void CheckForUpdates()
        {
            // Resetting both results before the download means a failed or empty download leaves
            // them null instead of keeping results from an earlier call.
            NewMajorVersion = null;
            NewMinorVersion = null;

            // When the address cannot be reached, the result is an empty string. The reader then
            // yields no lines, the loop does nothing, and the check date is still saved.
            String solteniaVersionsTxt = DownloadSolteniaVersionsTxt();



            using (StringReader reader = new StringReader(solteniaVersionsTxt))
            {
                String line;

                while ((line = reader.ReadLine()) != null)
                {
                    // Lines that are not valid version strings, such as blanks or text, come back
                    // null and are skipped.
                    Version versionCandidate = ConvertToVersion(line);
                    if (versionCandidate != null && versionCandidate.CompareTo(currentVersion) > 0)
                    {
                        // Example with current 1.5: "2.0" has a larger major number and competes
                        // for NewMajorVersion, "1.6" competes for NewMinorVersion, and "1.4" is
                        // already rejected by the CompareTo test above.
                        if (versionCandidate.Major > currentVersion.Major)
                        {
                            // neue Hauptversion in versionCandidate

                            if (versionCandidate.CompareTo(NewMajorVersion) > 0)
                            {
                                // NewMajorVersion starts null and Version.CompareTo(null) returns
                                // a positive value, so the first qualifying line is taken. Later
                                // lines replace it only when higher, which makes the order of
                                // lines in the file irrelevant.
                                NewMajorVersion = versionCandidate;
                            }
                        }
                        else if (versionCandidate.Major == currentVersion.Major)
                        {
                            // neue Nebenversion (feature look up) in versionCandidate

                            if (versionCandidate.CompareTo(NewMinorVersion) > 0)
                            {
                                // Same rule as for the major version: the first candidate beats
                                // null, and afterwards only a higher version replaces it.
                                NewMinorVersion = versionCandidate;
                            }
                        }

                    }
                } // end while
            } // end using


            // Runs only when download and parsing finish without an exception; a failure other
            // than WebException skips saving the date.
            SaveCheckForUpdatesDateToRegistry();

        } // end method


        /// <summary>
        /// Stores the current local time under HKCU\SOFTWARE\Soltenia\&lt;product version&gt;,
        /// creating either key when it is missing. Each product version keeps its own timestamp.
        /// </summary>
        public static void SaveCheckForUpdatesDateToRegistry()
        {
            // Opened writable because calling CreateSubKey on the returned key needs write access.
            RegistryKey appKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Soltenia", true);
            if (appKey == null)
            {
                appKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Soltenia");
            }

            RegistryKey prodVersionKey = appKey.OpenSubKey(SolteniaEngine.ProductVersion, true);
            if (prodVersionKey == null)
            {
                prodVersionKey = appKey.CreateSubKey(SolteniaEngine.ProductVersion);
            }

            try
            {
                // SetValue stores a DateTime as its ToString text in a string value. That text is
                // in the current culture's format, which the load method parses back with
                // DateTime.TryParse.
                prodVersionKey.SetValue("LastCheckForUpdate", DateTime.Now);
            }
            finally
            {
                if (prodVersionKey != null) { prodVersionKey.Dispose(); }
                if (appKey != null) { appKey.Dispose(); }
            }

        }


        public static DateTime LoadCheckForUpdatesDateFromRegistry()
        {

            // A missing key makes OpenSubKey return null; using accepts null, and the GetValue
            // call then throws a NullReferenceException that the catch below turns into
            // DateTime.MinValue.
            using (RegistryKey prodVersionKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Soltenia\" + SolteniaEngine.ProductVersion, true))
            {
                try
                {
                    DateTime lastCheckDate;

                    // A missing value returns the boxed DateTime.MinValue default, and the string
                    // cast then throws an exception that is caught below. Unparsable text fails
                    // TryParse instead, so callers get MinValue for both the never-checked and the
                    // unreadable case.
                    if (!DateTime.TryParse((string)prodVersionKey.GetValue("LastCheckForUpdate", DateTime.MinValue), out lastCheckDate))
                    {
                        return DateTime.MinValue;
                    }

                    return lastCheckDate;
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
            } // end using

        }



        public static Version ConvertToVersion(string s)
        {
            try
            {
                // Version needs two to four dot-separated non-negative integers. For example,
                // "1.2.3" parses, while null, empty, "v1.2" or five parts throw and are mapped to
                // null.
                return new Version(s);
            }
            catch (Exception)
            {
                return null;
            }
        }




        /// <summary>
        /// Only WebException is caught. Other failures reach the caller of CheckForUpdates. The
        /// setting UserData.SolteniaVersionsTxtUrl, when not empty, replaces the address.
        /// </summary>
        public static string DownloadSolteniaVersionsTxt()
        {
            string url = UserData.SolteniaVersionsTxtUrl;

            using (WebClient wc = new WebClient())
            {

                try
                {
                    // A null or empty configured address falls back to the built-in constant.
                    return wc.DownloadString(String.IsNullOrEmpty(url) ? SolteniaVersionsTxtUrl : url);
                }
                catch (WebException)
                {
                    // URL not accessable, internet offline?
                    return String.Empty;
                }

            } // end using
        }



        public static void ShowUpdateNotificationDlg(Version newMajorVersion, Version newMinorVersionOrBuild)
        {
            // At least one version is required, because there would be nothing to announce
            // otherwise.
            if (newMajorVersion == null && newMinorVersionOrBuild == null)
            {
                throw new ArgumentException(String.Format("{0} and {1} must not both be null.", nameof(newMajorVersion), nameof(newMinorVersionOrBuild)));
            }


            String text = String.Empty;

            // Three cases arise: both versions give a major paragraph followed by a minor
            // paragraph, only a major gives the first paragraph, and only a minor gives the minor
            // paragraph. The closing line is appended in every case.
            if (newMajorVersion != null)
            {
                text = String.Format("A new major Soltenia version {0} is available. ", newMajorVersion)
                    + "This version includes additional features and may require the purchase of an upgrade license for Standard and Premium price plans.";


                if (newMinorVersionOrBuild != null)
                {

                    text += Environment.NewLine + Environment.NewLine + String.Format("There is also a new minor Soltenia version {0} available. ", newMinorVersionOrBuild)
                        + "This version is free of charge for the feature set of your current price plan.";
                }
            }
            else if (newMinorVersionOrBuild != null)
            {
                text = String.Format("A new minor Soltenia version {0} is available. ", newMinorVersionOrBuild)
                        + "This version is free of charge for the feature set of your current price plan.";
            }


            text += Environment.NewLine + Environment.NewLine + "For details and downloads visit the Soltenia Web-site at www.soltenia.example";

            // Blocks until the user closes the box; the caller continues only afterwards.
            System.Windows.MessageBox.Show(text, "Update available");


        } // end method


    } // end class
} // end namespace
