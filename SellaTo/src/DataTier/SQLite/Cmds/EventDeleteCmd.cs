/*
 * Wraps deleting an event as an undoable command. PerformApply fetches the whole event data before
 * deleting, undo reinserts that data under the same id, and redo deletes it again.
 */
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class EventDeleteCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    private EventData oldEventData;

    internal EventDeleteCmd(SolteniaKbAccess solteniaKb, EventId id)
    {
      if (solteniaKb == null)
      {
        throw new System.ArgumentNullException(nameof(solteniaKb));
      }
      if (id == null)
      {
        throw new System.ArgumentNullException(nameof(id));
      }

      this.solteniaKb = solteniaKb;
      Id = id;
    }

    public override string CmdLabel
    {
      get {
        return "delete event";
      }
    }

    protected EventId Id { get; }

    protected override bool PerformApply()
    {
      // The fetch must come before the delete; afterwards the row is gone and undo would have
      // nothing to restore.
      oldEventData = solteniaKb.FetchEvent(Id);
      return solteniaKb.DeleteEvent(Id);
    }

    protected override void PerformUndo()
    {
      solteniaKb.InsertEventRedo(new EventRecord(Id, oldEventData));
    }

    protected override void PerformRedo()
    {
      solteniaKb.DeleteEvent(Id);
    }
  }

  public static class EventDeleteCmdExtensions
  {
    public static EventDeleteCmd CreateEventDeleteCmd(
      this SolteniaKbAccess solteniaKb,
      EventId id
      )
    {
      // The id is checked here as well as in the constructor, so a null id fails before a command
      // object is built.
      if (id == null)
      {
        throw new System.ArgumentNullException(nameof(id));
      }
      return new EventDeleteCmd(solteniaKb, id);
    }
  }
}
