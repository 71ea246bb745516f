/*
 * Loads the version 1 licence keys from the machine-wide and per-user registry stores, and works
 * out the highest licence plan they grant. LoadLicenses must run first. Until it does, both
 * collections are null, every key property returns null, both KeyExists properties are false and
 * GetBestLicenseplan returns Basic. Each key property reads one slot from one collection. The
 * private Has… checks combine the machine and user slots, and GetBestLicenseplan ranks the
 * results. GetLicenseText does not depend on the loaded state and only reads a text resource
 * embedded in the assembly.
 */
namespace SellaTo.Auth
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public sealed class LicenseAdministrator
    {
        /// <summary>
        /// A static readonly field rather than a const, so other assemblies read the value at run
        /// time instead of compiling it into their own code.
        /// </summary>
        public static readonly int EventLimitForLicenseplanBasic = 50;

        /// <summary>
        /// Set once to an empty sequence and never reassigned, so both loaders always get the same
        /// empty blacklist.
        /// </summary>
        private readonly IEnumerable<string> blacklist = Enumerable.Empty<string>();
        /// <summary>
        /// Null until LoadLicenses assigns it. Every property reading it uses the null-conditional
        /// operator, so reads before loading give null instead of throwing.
        /// </summary>
        private LicenseCollection1 localMachineLicenseCollectionVersion1;
        private LicenseCollection1 currentUserLicenseCollectionVersion1;

        public LicenseKey LocalMachineStandardLicenseRegularVersion1
        {
            get
            {
                return localMachineLicenseCollectionVersion1?.StandardLicenseRegular;
            }
        }

        public LicenseKey CurrentUserStandardLicenseRegularVersion1
        {
            get
            {
                return currentUserLicenseCollectionVersion1?.StandardLicenseRegular;
            }
        }

        public LicenseKey LocalMachinePremiumLicenseRegularVersion1
        {
            get
            {
                return localMachineLicenseCollectionVersion1?.PremiumLicenseRegular;
            }
        }

        public LicenseKey CurrentUserPremiumLicenseRegularVersion1
        {
            get
            {
                return currentUserLicenseCollectionVersion1?.PremiumLicenseRegular;
            }
        }

        public LicenseKey LocalMachinePremiumLicensePlanUpgradeVersion1
        {
            get
            {
                return localMachineLicenseCollectionVersion1?.PremiumLicensePlanUpgrade;
            }
        }

        public LicenseKey CurrentUserPremiumLicensePlanUpgradeVersion1
        {
            get
            {
                return currentUserLicenseCollectionVersion1?.PremiumLicensePlanUpgrade;
            }
        }

        public bool LocalMachineKeyExists
        {
            get
            {
                // True as soon as any one of the three machine-wide slots holds a loaded key. A
                // key stored only in the current-user hive does not count here.
                return LocalMachineStandardLicenseRegularVersion1 != null ||
                       LocalMachinePremiumLicenseRegularVersion1 != null ||
                       LocalMachinePremiumLicensePlanUpgradeVersion1 != null;
            }
        }

        public bool CurrentUserKeyExists
        {
            get
            {
                return CurrentUserStandardLicenseRegularVersion1 != null ||
                       CurrentUserPremiumLicenseRegularVersion1 != null ||
                       CurrentUserPremiumLicensePlanUpgradeVersion1 != null;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void LoadLicenses()
        {
            // Each call replaces both collections with fresh reads of the registry. A key saved or
            // deleted after an earlier call becomes visible only after calling this again.
            localMachineLicenseCollectionVersion1 = LicenseKeyStorage.LoadLocalMachineLicensesForVersion1(
                blacklist: blacklist);
            currentUserLicenseCollectionVersion1 = LicenseKeyStorage.LoadCurrentUserLicensesForVersion1(
                blacklist: blacklist);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Licenseplan GetBestLicenseplan()
        {
            // A regular Premium key in either hive wins at once, whatever else is present.
            if (HasRegularPremiumLicenseVersion1())
            {
                return Licenseplan.Premium;
            }

            // A plan upgrade only counts together with a regular Standard key, and the two may
            // come from different hives. Example: Standard regular in the current-user hive plus a
            // Premium plan upgrade in the machine hive gives Premium. A plan upgrade alone falls
            // through every check and gives Basic.
            if (HasRegularStandardLicenseVersion1()
                && HasPlanUpgradeLicenseVersion1())
            {
                return Licenseplan.Premium;
            }

            if (HasRegularStandardLicenseVersion1())
            {
                return Licenseplan.Standard;
            }

            // Reached when no qualifying key was loaded, including when LoadLicenses was never
            // called.
            return Licenseplan.Basic;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool HasRegularStandardLicenseVersion1()
        {
            return LocalMachineStandardLicenseRegularVersion1 != null ||
                   CurrentUserStandardLicenseRegularVersion1 != null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool HasRegularPremiumLicenseVersion1()
        {
            return LocalMachinePremiumLicenseRegularVersion1 != null ||
                   CurrentUserPremiumLicenseRegularVersion1 != null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool HasPlanUpgradeLicenseVersion1()
        {
            return LocalMachinePremiumLicensePlanUpgradeVersion1 != null ||
                   CurrentUserPremiumLicensePlanUpgradeVersion1 != null;
        }

        public static string GetLicenseText()
        {
            // Read the license file.
            var assembly = typeof(LicenseAdministrator).Assembly;
            // Manifest resource names are qualified with the namespace. If no resource has this
            // name, GetManifestResourceStream returns null and the StreamReader constructor throws
            // ArgumentNullException.
            var resourceName = "SellaTo.Auth.LICENSE.txt";

            using (var stream = assembly.GetManifestResourceStream(resourceName))
            using (var reader = new StreamReader(stream))
            {
                // Reads the whole resource as text. The nested usings dispose the reader before
                // the stream.
                return reader.ReadToEnd();
            }
        }
    }
}
