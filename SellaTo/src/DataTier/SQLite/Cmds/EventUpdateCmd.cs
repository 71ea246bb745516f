/*
 * Wraps replacing an event's data as an undoable command. PerformApply fetches the current event
 * data, then writes the new record. Undo writes the fetched data back under the same key, and redo
 * writes the new record again.
 */
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class EventUpdateCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    EventData oldData;

    internal EventUpdateCmd(
      SolteniaKbAccess solteniaKb,
      EventRecord rec
      )
    {
      if (solteniaKb == null)
      {
        throw new System.ArgumentNullException(nameof(solteniaKb));
      }
      if (rec == null)
      {
        throw new System.ArgumentNullException(nameof(rec));
      }

      this.solteniaKb = solteniaKb;
      Record = rec;
    }

    public EventRecord Record { get; }

    public override string CmdLabel
    {
      get {
        return "update event";
      }
    }

    protected EventId Id { get { return Record.Key; } }

    protected EventData Data { get { return Record.Data; } }

    protected override bool PerformApply()
    {
      // The current data must be recorded before the update, or undo would restore the new data.
      oldData = solteniaKb.FetchEvent(Id);
      solteniaKb.UpdateEvent(Record);
      return true;
    }

    protected override void PerformUndo()
    {
      solteniaKb.UpdateEvent(new EventRecord(Id, oldData));
    }

    protected override void PerformRedo()
    {
      solteniaKb.UpdateEvent(Record);
    }
  }
}
