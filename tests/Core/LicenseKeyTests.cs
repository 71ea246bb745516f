using System.Linq;
using Microsoft.Win32;
using SellaTo.Auth;
using Xunit;

namespace Tests.Core
{
  [Collection("Registry")]
  public class LicenseKeyTests
  {
    /// <summary>
    /// A key as typed or pasted is shown in its canonical form; the maker's check is not in the
    /// code, so a stored key is refused and the plan stays Basic.
    /// </summary>
    [Fact]
    public void AStoredKeyIsReadButRefusedSoThePlanStaysBasic()
    {
      var key = new LicenseKey(" abcd efgh-ijkl mnpq rstu vwxy z123 ");
      Assert.Equal("ABCD-EFGH-IJKL-MNPQ-RSTU-VWXY-Z123", key.ToString());
      Assert.False(key.IsValid(Enumerable.Empty<string>()));
      using (var keys = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Soltenia\LicenseKeys"))
        keys.SetValue("1.2.0", key.ToString());
      try
      {
        var administrator = new LicenseAdministrator();
        administrator.LoadLicenses();
        Assert.Equal(Licenseplan.Basic, administrator.GetBestLicenseplan());
      }
      finally
      {
        TestRegistry.DeleteSoltenia();
      }
    }
  }
}
