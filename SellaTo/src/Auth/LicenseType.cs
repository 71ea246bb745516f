/*
 * Licence key kinds. Their integer values form the last part of registry slot names.
 */
namespace SellaTo.Auth
{
    public enum LicenseType
    {
        Regular,
        PlanUpgrade,
        VersionUpgrade,
    }
}
