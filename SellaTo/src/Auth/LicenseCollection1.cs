/*
 * A concrete license collection that accepts only keys of major version 1.
 */
namespace SellaTo.Auth
{
    
    public sealed class LicenseCollection1 : LicenseCollection
    {
        public override int VersionMajor
        {
            get { return 1; }
        }
    }
}
