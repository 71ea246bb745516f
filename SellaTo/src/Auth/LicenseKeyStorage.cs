/*
 * Saves, deletes and loads licence keys in two registry hives, and reduces stored keys to licence
 * plans. Saving writes to one hive only: the machine hive, or the current-user hive if access is
 * denied. Deleting clears the slot in both hives. Loading reads each hive on its own into a
 * LicenseCollection1 and accepts a value only if it validates and its own version, plan and type
 * match the slot it was read from. Slot names follow one "major.plan.type" pattern. It is built in
 * LicenseKeyRegistryKeyName and repeated inline in the delete and load helpers, so every copy must
 * change together. Registry access denial is turned into null keys, Empty licence keys or message
 * boxes instead of exceptions.
 */
namespace SellaTo.Auth
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;

    using Microsoft.Win32;

    /// <summary>
    /// Stores licence keys as string values under SOFTWARE\Soltenia\LicenseKeys. It tries
    /// HKEY_LOCAL_MACHINE first for all users and falls back to HKEY_CURRENT_USER. Each value name
    /// encodes major version, plan and type, so one slot exists per combination in each hive.
    /// </summary>
    public static class LicenseKeyStorage
    {
        /// <summary>
        /// Shown by SaveLicenseKey when neither hive could be opened for writing. In that case
        /// nothing is saved and no exception reaches the caller.
        /// </summary>
        private const string SRegistryAccessFailed = "Registry access failed.";
        /// <summary>
        /// Shown as soon as the current-user key has been opened, before the value is written. The
        /// user therefore sees it even if the write that follows fails.
        /// </summary>
        private const string SRegisterCurrentUserOnly = "The application has been registered only for the current user. If you want to register the application for all users on this computer, then run the application as an Administrator and re-enter the registration key!";
        /// <summary>
        /// The parent subkey used under both HKEY_LOCAL_MACHINE and HKEY_CURRENT_USER. The writable
        /// openers create it if it is missing.
        /// </summary>
        private static readonly string SOLTENIA_REGISTRY_SUBKEY = "SOFTWARE\\Soltenia\\";
        private const string LICENSE_KEYS_SUBKEY = "LicenseKeys";

        /// <summary>
        /// Opens or creates the parent subkey, then opens or creates LicenseKeys beneath it. The
        /// using disposes only the parent. The returned child key stays open, and the caller must
        /// dispose it. Access denial shows up as UnauthorizedAccessException or SecurityException,
        /// and every caller catches both. Because this creates keys, even a delete can leave empty
        /// subkeys behind.
        /// </summary>
        private static RegistryKey OpenLocalMachineLicenseKeysRegistryKeyAsWritable()
        {
            using (var solteniaKey = Registry.LocalMachine.OpenSubKey(SOLTENIA_REGISTRY_SUBKEY, writable: true)
                                  ??
                                  Registry.LocalMachine.CreateSubKey(SOLTENIA_REGISTRY_SUBKEY))
            {
                var licenseKeysKey
                    = solteniaKey.OpenSubKey(LICENSE_KEYS_SUBKEY, writable: true)
                      ?? solteniaKey.CreateSubKey(LICENSE_KEYS_SUBKEY);

                return licenseKeysKey;
            }
        }

        /// <summary>
        /// Same steps as the machine-wide opener but under HKEY_CURRENT_USER. Here too the caller
        /// owns and disposes the returned key.
        /// </summary>
        private static RegistryKey OpenCurrentUserLicenseKeysRegistryKeyAsWritable()
        {
            using (var solteniaKey = Registry.CurrentUser.OpenSubKey(SOLTENIA_REGISTRY_SUBKEY, writable: true)
                                  ??
                                  Registry.CurrentUser.CreateSubKey(SOLTENIA_REGISTRY_SUBKEY))
            {
                var licenseKeysKey
                    = solteniaKey.OpenSubKey(LICENSE_KEYS_SUBKEY, writable: true)
                      ?? solteniaKey.CreateSubKey(LICENSE_KEYS_SUBKEY);

                return licenseKeysKey;
            }
        }

        /// <summary>
        /// Opens the combined path without write access and never creates anything, so loading
        /// leaves the registry unchanged. OpenSubKey returns null when the path does not exist.
        /// </summary>
        private static RegistryKey OpenLocalMachineLicenseKeysRegistryKeyAsReadonly()
        {
            return Registry.LocalMachine.OpenSubKey(
                $"{SOLTENIA_REGISTRY_SUBKEY}\\{LICENSE_KEYS_SUBKEY}",
                writable: false);
        }

        private static RegistryKey OpenCurrentUserLicenseKeysRegistryKeyAsReadonly()
        {
            return Registry.CurrentUser.OpenSubKey(
                $"{SOLTENIA_REGISTRY_SUBKEY}\\{LICENSE_KEYS_SUBKEY}",
                writable: false);
        }

        /// <summary>
        /// Extension method that builds the registry value name for a key from its own fields,
        /// using the integer values of the enums. Example: VersionMajor 1, Premium (2) and
        /// PlanUpgrade (1) give "1.2.1". A null key throws ArgumentNullException. A key that fails
        /// validation against an empty blacklist throws InvalidOperationException.
        /// </summary>
        public static string LicenseKeyRegistryKeyName(this LicenseKey licenseKey)
        {
            if (licenseKey == null)
                throw new ArgumentNullException(nameof(licenseKey));

            if (!licenseKey.IsValid(blacklist: Enumerable.Empty<string>()))
                throw new InvalidOperationException(
                    $"The specified {nameof(licenseKey)} is not valid.");
            
            // This format has to match the inline strings in DeleteLicenseKey and in both
            // Load…LicenseKey helpers, or saved keys are never found again.
            return $"{licenseKey.VersionMajor}.{(int)licenseKey.Licenseplan}.{(int)licenseKey.LicenseType}";
        }

        /// <summary>
        /// The key is checked for null and emptiness before any registry access. Its validity is
        /// checked only later, when the value name is built after a hive has been opened.
        /// </summary>
        public static void SaveLicenseKey(LicenseKey licenseKey)
        {
            if (licenseKey == null)
                throw new ArgumentNullException(nameof(licenseKey));

            if (licenseKey.IsEmpty)
                throw new ArgumentException("licenseKey must not be empty.");

            // First we try to save to HKEY_LOCAL_MACHINE (for all users).
            RegistryKey openRegistryKey;
            try
            {
                // Only the two access exceptions are caught here. Any other registry error
                // propagates to the caller.
                openRegistryKey = OpenLocalMachineLicenseKeysRegistryKeyAsWritable();
            }
            catch (UnauthorizedAccessException)
            {
                openRegistryKey = null;
            }
            catch (System.Security.SecurityException)
            {
                openRegistryKey = null;
            }

            // Maybe access failed, then we try to save to HKEY_CURRENT_USER (only for the current user).
            if (openRegistryKey is null)
            {
                try
                {
                    openRegistryKey = OpenCurrentUserLicenseKeysRegistryKeyAsWritable();
                    MessageBox.Show(messageBoxText: SRegisterCurrentUserOnly);
                }
                catch (UnauthorizedAccessException)
                {
                    openRegistryKey = null;
                }
                catch (System.Security.SecurityException)
                {
                    openRegistryKey = null;
                }
            }

            // If previous both attempts failed, then we must return here.
            if (openRegistryKey is null)
            {
                MessageBox.Show(SRegistryAccessFailed);
                return;
            }

            // The using disposes the opened key whether SetValue succeeds or throws, including the
            // InvalidOperationException from LicenseKeyRegistryKeyName for an invalid key.
            using (openRegistryKey)
            {
                // SetValue overwrites any existing value of the same name. Each hive therefore
                // holds at most one key per version, plan and type combination.
                openRegistryKey.SetValue(
                    name: licenseKey.LicenseKeyRegistryKeyName(),
                    value: licenseKey.ToString());
            }
        }

        /// <summary>
        /// Clears the three version 1 slots in both hives and returns how many values were actually
        /// removed, from 0 to 6. Example: one Standard key stored in both hives gives 2.
        /// </summary>
        public static int DeleteLicenseKeys()
        {
            var cnt = 0;
            cnt += DeleteLicenseKey(
                1,
                Licenseplan.Standard,
                LicenseType.Regular);
            cnt += DeleteLicenseKey(
                1,
                Licenseplan.Premium,
                LicenseType.Regular);
            cnt += DeleteLicenseKey(
                1,
                Licenseplan.Premium,
                LicenseType.PlanUpgrade);
            return cnt;
        }

        /// <summary>
        /// The two hives are handled independently, so a denial on the machine hive still lets the
        /// current-user value be deleted. Each hive adds at most 1 to the count.
        /// </summary>
        private static int DeleteLicenseKey(
            int versionMajor,
            Licenseplan licenseplan,
            LicenseType licenseType)
        {
            var cnt = 0;

            RegistryKey openRegistryKey;
            try // HKEY_LOCAL_MACHINE
            {
                openRegistryKey = OpenLocalMachineLicenseKeysRegistryKeyAsWritable();
            }
            catch (UnauthorizedAccessException)
            {
                openRegistryKey = null;
            }
            catch (System.Security.SecurityException)
            {
                openRegistryKey = null;
            }

            if (openRegistryKey != null)
            {
                using (openRegistryKey)
                {
                    try
                    {
                        openRegistryKey.DeleteValue($"{versionMajor}.{(int)licenseplan}.{(int)licenseType}");
                        cnt++;
                    }
                    catch (ArgumentException) // Argument was not found (=already deleted).
                    {
                    }
                }
            }

            // Reusing the variable is harmless because the using above has already disposed the
            // machine-wide key.
            try // HKEY_CURRENT_USER
            {
                openRegistryKey = OpenCurrentUserLicenseKeysRegistryKeyAsWritable();
            }
            catch (UnauthorizedAccessException)
            {
                openRegistryKey = null;
            }
            catch (System.Security.SecurityException)
            {
                openRegistryKey = null;
            }

            if (openRegistryKey != null)
            {
                using (openRegistryKey)
                {
                    try
                    {
                        openRegistryKey.DeleteValue($"{versionMajor}.{(int)licenseplan}.{(int)licenseType}");
                        cnt++;
                    }
                    catch (ArgumentException) // Argument was not found (=already deleted).
                    {
                    }
                }
            }

            return cnt;
        }

        /// <summary>
        /// Reads the three version 1 slots from the machine hive. Each key is added only if it
        /// validates against the blacklist and its own version, plan and type equal the slot it
        /// came from. A missing slot or a read failure yields LicenseKey.Empty, which goes through
        /// the same checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static LicenseCollection1 LoadLocalMachineLicensesForVersion1(
            IEnumerable<string> blacklist)
        {
            var ret = new LicenseCollection1();

            var keyStandardRegular = LoadLocalMachineLicenseKey(
                1,
                Licenseplan.Standard,
                LicenseType.Regular);
            // The field comparisons reject a key whose content does not match the slot it was
            // stored under, for example a Standard key written into the Premium slot name.
            if (keyStandardRegular.IsValid(blacklist: blacklist) &&
                keyStandardRegular.VersionMajor == 1 &&
                keyStandardRegular.Licenseplan == Licenseplan.Standard &&
                keyStandardRegular.LicenseType == LicenseType.Regular)
                ret.AddLicenseKey(keyStandardRegular, blacklist: blacklist);

            var keyPremiumRegular = LoadLocalMachineLicenseKey(
                1,
                Licenseplan.Premium,
                LicenseType.Regular);
            if (keyPremiumRegular.IsValid(blacklist: blacklist) &&
                keyPremiumRegular.VersionMajor == 1 &&
                keyPremiumRegular.Licenseplan == Licenseplan.Premium &&
                keyPremiumRegular.LicenseType == LicenseType.Regular)
                ret.AddLicenseKey(keyPremiumRegular, blacklist: blacklist);

            var keyPremiumPlanupgrade
                = LoadLocalMachineLicenseKey(
                    1,
                    Licenseplan.Premium,
                    LicenseType.PlanUpgrade);
            if (keyPremiumPlanupgrade.IsValid(blacklist: blacklist) &&
                keyPremiumPlanupgrade.VersionMajor == 1 &&
                keyPremiumPlanupgrade.Licenseplan == Licenseplan.Premium &&
                keyPremiumPlanupgrade.LicenseType == LicenseType.PlanUpgrade)
                ret.AddLicenseKey(
                    keyPremiumPlanupgrade,
                    blacklist: blacklist);

            return ret;
        }

        /// <summary>
        /// Returns LicenseKey.Empty when the key cannot be opened, whether the path is missing or
        /// access is denied. A missing value makes GetValue return null, and the key is then built
        /// from an empty string. The bare catch also turns exceptions thrown by the LicenseKey
        /// constructor into Empty. The finally block disposes the registry key on every path after
        /// it was opened.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static LicenseKey LoadLocalMachineLicenseKey(
            int versionMajor,
            Licenseplan licenseplan,
            LicenseType licenseType)
        {
            RegistryKey openRegistryKey;
            try // HKEY_LOCAL_MACHINE
            {
                openRegistryKey = OpenLocalMachineLicenseKeysRegistryKeyAsReadonly();
            }
            catch (UnauthorizedAccessException)
            {
                openRegistryKey = null;
            }
            catch (System.Security.SecurityException)
            {
                openRegistryKey = null;
            }

            if (openRegistryKey is null)
                return LicenseKey.Empty;

            try
            {
                var value
                    = openRegistryKey.GetValue(
                        $"{versionMajor}.{(int)licenseplan}.{(int)licenseType}");
                // ToString lets non-string registry values be parsed as well.
                return new LicenseKey(value: value?.ToString() ?? string.Empty);
            }
            catch
            {
                return LicenseKey.Empty;
            }
            finally
            {
                openRegistryKey?.Dispose();
            }
        }

        /// <summary>
        /// Counterpart for HKEY_CURRENT_USER, with the same three slots and the same acceptance
        /// checks as the machine-wide loader.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static LicenseCollection1 LoadCurrentUserLicensesForVersion1(IEnumerable<string> blacklist)
        {
            var ret = new LicenseCollection1();

            var keyStandardRegular = LoadCurrentUserLicenseKey(1, Licenseplan.Standard, LicenseType.Regular);
            if (keyStandardRegular.IsValid(blacklist: blacklist) &&
                keyStandardRegular.VersionMajor == 1 &&
                keyStandardRegular.Licenseplan == Licenseplan.Standard &&
                keyStandardRegular.LicenseType == LicenseType.Regular)
                ret.AddLicenseKey(keyStandardRegular, blacklist: blacklist);

            var keyPremiumRegular = LoadCurrentUserLicenseKey(1, Licenseplan.Premium, LicenseType.Regular);
            if (keyPremiumRegular.IsValid(blacklist: blacklist) &&
                keyPremiumRegular.VersionMajor == 1 &&
                keyPremiumRegular.Licenseplan == Licenseplan.Premium &&
                keyPremiumRegular.LicenseType == LicenseType.Regular)
                ret.AddLicenseKey(keyPremiumRegular, blacklist: blacklist);

            var keyPremiumPlanupgrade = LoadCurrentUserLicenseKey(1, Licenseplan.Premium, LicenseType.PlanUpgrade);
            if (keyPremiumPlanupgrade.IsValid(blacklist: blacklist) &&
                keyPremiumPlanupgrade.VersionMajor == 1 &&
                keyPremiumPlanupgrade.Licenseplan == Licenseplan.Premium &&
                keyPremiumPlanupgrade.LicenseType == LicenseType.PlanUpgrade)
                ret.AddLicenseKey(keyPremiumPlanupgrade, blacklist: blacklist);

            return ret;
        }

        /// <summary>
        /// Same steps as LoadLocalMachineLicenseKey but reading the current-user hive: Empty on
        /// access failure or any exception, and the key is always disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static LicenseKey LoadCurrentUserLicenseKey(
            int versionMajor,
            Licenseplan licenseplan,
            LicenseType licenseType)
        {
            RegistryKey openRegistryKey;
            try // HKEY_CURRENT_USER
            {
                openRegistryKey = OpenCurrentUserLicenseKeysRegistryKeyAsReadonly();
            }
            catch (UnauthorizedAccessException)
            {
                openRegistryKey = null;
            }
            catch (System.Security.SecurityException)
            {
                openRegistryKey = null;
            }

            if (openRegistryKey is null)
                return LicenseKey.Empty;
        
            try
            {
                var value
                    = openRegistryKey.GetValue(
                        $"{versionMajor}.{(int)licenseplan}.{(int)licenseType}");
                return new LicenseKey(value: value?.ToString() ?? string.Empty);
            }
            catch
            {
                return LicenseKey.Empty;
            }
            finally
            {
                openRegistryKey?.Dispose();
            }
        }

        /// <summary>
        /// Reads one slot from both hives and returns the higher plan by enum order, Basic &lt;
        /// Standard &lt; Premium. Example: the machine slot is missing (Basic) and the user slot
        /// holds Standard, so CompareTo is negative and the result is Standard. On a tie the
        /// machine-wide plan is returned, which has the same value.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Licenseplan GetLicenseplan(
            int versionMajor,
            Licenseplan licenseplan,
            LicenseType licenseType)
        {
            var licenseplanLocal = GetLicenseplanForLocalMachine(
                versionMajor,
                licenseplan,
                licenseType);
            var licenseplanUser = GetLicenseplanForCurrentUser(
                versionMajor,
                licenseplan,
                licenseType);

            return licenseplanLocal.CompareTo(licenseplanUser) < 0
                ? licenseplanUser
                : licenseplanLocal;
        }

        /// <summary>
        /// A missing or invalid key counts as Basic. Otherwise the key's own plan is returned
        /// without comparing it to the requested plan, which only chooses the slot name to read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static Licenseplan GetLicenseplanForLocalMachine(
            int versionMajor,
            Licenseplan licenseplan,
            LicenseType licenseType)
        {
            var licKey = LoadLocalMachineLicenseKey(
                versionMajor,
                licenseplan,
                licenseType);

            return !licKey.IsValid(blacklist: Enumerable.Empty<string>())
                ? Licenseplan.Basic
                : licKey.Licenseplan;
        }

        /// <summary>
        /// Current-user counterpart: Basic for a missing or invalid key, otherwise the plan stored
        /// in the key.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static Licenseplan GetLicenseplanForCurrentUser(
            int versionMajor,
            Licenseplan licenseplan,
            LicenseType licenseType)
        {
            var licKey = LoadCurrentUserLicenseKey(
                versionMajor,
                licenseplan,
                licenseType);

            return !licKey.IsValid(blacklist: Enumerable.Empty<string>())
                ? Licenseplan.Basic
                : licKey.Licenseplan;
        }
    }
}
