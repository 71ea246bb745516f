/*
 * On the Basic plan the engine caps a knowledge base at 50 events, whether events are inserted,
 * copied in, or already stored in a file being opened. Each test fills a base to the limit and
 * checks that the step past it throws and changes nothing.
 */
using System.Linq;
using SellaTo.Auth;
using SellaTo.Engine;
using SellaTo.Utils;
using Xunit;

namespace Tests.Core
{
  public class BasicPlanTests : KbTestBase
  {
    [Fact]
    public void OnTheBasicPlanThe51stEventIsRefusedAndAFileWithMoreThan50EventsDoesNotOpen()
    {
      Assert.Equal(Licenseplan.Basic, this.Engine.Licenseplan);
      for (int i = 1; i <= 50; ++i)
        this.AddEvent("event " + i);
      Assert.Throws<SolteniaLicenseException>(() => this.AddEvent("event 51"));
      Assert.Equal(50, this.Engine.GetEventCount());

      this.Engine.KbClose(this.KbFile);
      Assert.True(this.Engine.KbOpen(this.KbFile));
      this.Engine.KbClose(this.KbFile);
      // This row is written straight to the closed file, past the engine, so the file holds 51
      // events and opening must fail.
      Sql(this.KbFile, "INSERT INTO event (language, label, description, note) SELECT language, label, description, note FROM event LIMIT 1");
      Assert.Throws<SolteniaLicenseException>(() => this.Engine.KbOpen(this.KbFile));
      Assert.False(this.Engine.KbIsOpen(this.KbFile));
    }

    [Fact]
    public void OnTheBasicPlanACopyPastTheLimitIsRefusedAndTheTargetStillOpens()
    {
      string target = this.NewKb("target", Language.English);
      this.Engine.ActivateKb(target);
      for (int i = 1; i <= 48; ++i)
        this.AddEvent("event " + i);
      this.Engine.ActivateKb(this.KbFile);
      var ids = new[] { this.AddEvent("A"), this.AddEvent("B"), this.AddEvent("C") };

      // The target holds 48, so three more would make 51 and the copy is refused; copying two then
      // reaches exactly 50, which shows the refused copy added none.
      Assert.Throws<SolteniaLicenseException>(() => this.Engine.CopyEvents(ids, target));
      Assert.Equal(2, this.Engine.CopyEvents(ids.Take(2), target));

      this.Engine.KbClose(target);
      Assert.True(this.Engine.KbOpen(target));
      this.Engine.ActivateKb(target);
      Assert.Equal(50, this.Engine.GetEventCount());
    }
  }
}
