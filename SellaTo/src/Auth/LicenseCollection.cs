/*
 * Keeps at most one license key per plan-and-type slot for a single major version. AddLicenseKey
 * checks each key against a blacklist and against the VersionMajor that a subclass fixes, then
 * stores the key in the one public field matching its plan and type.
 */
namespace SellaTo.Auth
{
    using System;
    using System.Collections.Generic;

    public abstract class LicenseCollection
    {
        /// <summary>
        /// Each slot stays null until a matching key is added, and a later key with the same plan
        /// and type replaces the earlier one.
        /// </summary>
        public LicenseKey StandardLicenseRegular;
        public LicenseKey StandardLicenseVersionUpgrade;
        public LicenseKey PremiumLicenseRegular;
        public LicenseKey PremiumLicensePlanUpgrade;
        public LicenseKey PremiumLicenseVersionUpgrade;

        /// <summary>
        /// This is the major version the collection accepts; AddLicenseKey rejects any key whose
        /// VersionMajor differs.
        /// </summary>
        public abstract int VersionMajor { get; }

        /// <summary>
        /// Throws ArgumentNullException for a null argument and ArgumentException for an invalid or
        /// wrong-version key, so nothing is stored unless every check passes.
        /// </summary>
        public void AddLicenseKey(LicenseKey licenseKey, IEnumerable<string> blacklist)
        {
            if (licenseKey == null)
            {
                throw new ArgumentNullException(nameof(licenseKey));
            }
            if (blacklist == null)
            {
                throw new ArgumentNullException(nameof(blacklist));
            }

            if (!licenseKey.IsValid(blacklist))
            {
                throw new ArgumentException("Invalid license key.");
            }

            // The version is checked after validity, so an invalid key of the wrong version is
            // reported as invalid rather than as a mismatch.
            if (licenseKey.VersionMajor != this.VersionMajor)
            {
                throw new ArgumentException("License key version mismatch.");
            }

            // A valid key whose plan and type match none of these five pairs, such as Standard
            // with PlanUpgrade, passes every check but is stored nowhere, and no error is raised.
            if (licenseKey.Licenseplan == Licenseplan.Standard
                && licenseKey.LicenseType == LicenseType.Regular)
            {
                this.StandardLicenseRegular = licenseKey;
            }
            else if (licenseKey.Licenseplan == Licenseplan.Standard
                     && licenseKey.LicenseType == LicenseType.VersionUpgrade)
            {
                this.StandardLicenseVersionUpgrade = licenseKey;
            }
            else if (licenseKey.Licenseplan == Licenseplan.Premium
                     && licenseKey.LicenseType == LicenseType.Regular)
            {
                this.PremiumLicenseRegular = licenseKey;
            }
            else if (licenseKey.Licenseplan == Licenseplan.Premium
                     && licenseKey.LicenseType == LicenseType.PlanUpgrade)
            {
                this.PremiumLicensePlanUpgrade = licenseKey;
            }
            else if (licenseKey.Licenseplan == Licenseplan.Premium && licenseKey.LicenseType == LicenseType.VersionUpgrade)
            {
                this.PremiumLicenseVersionUpgrade = licenseKey;
            }
        }
    }
}
