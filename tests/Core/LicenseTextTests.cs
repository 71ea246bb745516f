/*
 * The licence text that the core reads must be present and begin with its heading.
 */
using SellaTo.Auth;
using Xunit;

namespace Tests.Core
{
  public class LicenseTextTests
  {
    [Fact]
    public void TheEulaDialogsLicenceTextIsEmbeddedUnderTheNameTheCoreReads()
    {
      Assert.StartsWith("SOLTENIA END-USER LICENCE AGREEMENT", LicenseAdministrator.GetLicenseText());
    }
  }
}
