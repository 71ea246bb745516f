/*
 * One event is added, edited and deleted, then the undo history is walked both ways: each Undo
 * reverses one step, latest first, and each Redo replays one.
 */
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.Utils;
using Xunit;

namespace Tests.Core
{
  public class EventTests : KbTestBase
  {
    [Fact]
    public void EventsAreAddedEditedAndDeletedWithUndoAndRedo()
    {
      EventId id = this.AddEvent("Coronation", Day(2000000L * 86400));
      Assert.Equal("Coronation", this.Engine.GetEvent(id).Data.EventLabel);
      Assert.Equal(Day(2000000L * 86400), this.Engine.FetchEvent(id).Date);

      var edited = new EventData(Language.German, "Krönung", "description", "note", null);
      this.Engine.UpdateEvent(new EventRecord(id, edited));
      Assert.Equal(edited, this.Engine.GetEvent(id).Data);

      Assert.Equal(1, this.Engine.DeleteEvents(new[] { id }));
      Assert.Empty(this.Engine.Events);
      Assert.Equal("delete events", this.Engine.ActiveKbUndoLabel);

      // The first Undo brings back the deleted event with its edited data; the second undoes the
      // edit.
      this.Engine.Undo();
      Assert.Equal(edited, this.Engine.GetEvent(id).Data);
      this.Engine.Undo();
      Assert.Equal("Coronation", this.Engine.GetEvent(id).Data.EventLabel);
      this.Engine.Redo();
      this.Engine.Redo();
      Assert.Empty(this.Engine.Events);
      // After both steps are replayed nothing is left to redo, while the whole history can still
      // be undone.
      Assert.True(this.Engine.ActiveKbCanUndo);
      Assert.False(this.Engine.ActiveKbCanRedo);
    }
  }
}
