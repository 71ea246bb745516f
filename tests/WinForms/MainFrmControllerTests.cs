/*
 * Checks that events inserted, deleted and copied through the main window's controller reach the
 * engine's knowledge bases. The copy asks for a target in a ChoiceDlg. An Application.Idle handler
 * accepts every open one, and a finally block removes the handler again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AlbeRix.GuiTier;
using SellaTo.Info.Data;
using SellaTo.Utils;
using Tests.Core;
using Xunit;

namespace Tests.WinForms
{
  [Collection("WinForms")]
  public class MainFrmControllerTests : KbTestBase
  {
    [Fact]
    public void EventsInsertedDeletedAndCopiedThroughTheControllerShowInTheEngine()
    {
      var controller = new MainFrmController(this.Engine, null);
      var kept = controller.InsertEvent(new EventData(Language.English, "kept", "", "", null));
      var gone = controller.InsertEvent(new EventData(Language.English, "gone", "", "", null));
      controller.DeleteEvents(new[] { gone });
      // Only "kept" remains after the deletion.
      Assert.Equal(new[] { "kept" }, this.Engine.Events.Select(e => e.Data.EventLabel));

      string target = this.NewKb("target", Language.German);
      // The controller asks for the target among the other open knowledge bases; the user takes
      // the one offered.
      EventHandler confirm = (s, e) =>
      {
        foreach (var dlg in Application.OpenForms.OfType<ChoiceDlg>().ToList())
          dlg.DialogResult = DialogResult.OK;
      };
      // Idle fires while the modal choice waits for input, and setting DialogResult closes that
      // modal dialog.
      Application.Idle += confirm;
      try
      {
        controller.CopyEvents(new[] { kept });
      }
      finally
      {
        Application.Idle -= confirm;
      }
      // Activating the target shows that it now holds the copied event.
      this.Engine.ActivateKb(target);
      Assert.Equal(new[] { "kept" }, this.Engine.Events.Select(e => e.Data.EventLabel));
    }
  }
}
