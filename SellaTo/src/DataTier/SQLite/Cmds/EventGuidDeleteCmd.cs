/*
 * Wraps deleting one event-GUID row as an undoable command. PerformApply reads the event id and
 * GUID stored in that row, then deletes it. Undo rebuilds the row under the same id from those two
 * values, and redo deletes it again.
 */
using System;

using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class EventGuidDeleteCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    private EventId oldEventId;
    private Guid? oldGuid;

    internal EventGuidDeleteCmd(SolteniaKbAccess solteniaKb, EventGuidId id)
    {
      if (solteniaKb == null)
      {
        throw new ArgumentNullException(nameof(solteniaKb));
      }
      if (id == null)
      {
        throw new ArgumentNullException(nameof(id));
      }

      this.solteniaKb = solteniaKb;
      Id = id;
    }

    public override string CmdLabel
    {
      get {
        return "delete event GUID";
      }
    }

    protected EventGuidId Id { get; }

    protected override bool PerformApply()
    {
      oldEventId = solteniaKb.FetchEventGuidEventId(Id);
      oldGuid = solteniaKb.FetchEventGuidGuid(Id);
      // Returns whatever the delete reports; both reads happen first because the row is gone
      // afterwards.
      return solteniaKb.DeleteEventGuid(Id);
    }

    protected override void PerformUndo()
    {
      // The nullable GUID recorded in apply is converted to a plain Guid because the row data
      // holds a non-nullable value.
      solteniaKb.InsertEventGuidRedo(new EventGuidRecord(Id, new EventGuidData(oldEventId, (Guid)oldGuid)));
    }

    protected override void PerformRedo()
    {
      solteniaKb.DeleteEventGuid(Id);
    }
  }

  public static class EventGuidDeleteCmdExtensions
  {
    public static EventGuidDeleteCmd CreateEventGuidDeleteCmd(
      this SolteniaKbAccess solteniaKb,
      EventGuidId id
      )
    {
      return new EventGuidDeleteCmd(solteniaKb, id);
    }
  }
}
