/*
 * Wraps inserting an event as an undoable command. PerformApply inserts the data and keeps the new
 * key, undo deletes by that key, and redo reinserts the same data under the same key so the event
 * id stays stable.
 */
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class EventInsertCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    private EventId id;

    internal EventInsertCmd(SolteniaKbAccess solteniaKb, EventData data)
    {
      if (solteniaKb == null)
      {
        throw new System.ArgumentNullException(nameof(solteniaKb));
      }
      if (data == null)
      {
        throw new System.ArgumentNullException(nameof(data));
      }

      this.solteniaKb = solteniaKb;
      Data = data;
    }

    protected EventData Data { get; }

    public EventId EventId
    {
      get {
        return id;
      }
    }

    public override string CmdLabel
    {
      get {
        return "insert event";
      }
    }

    protected override bool PerformApply()
    {
      // Unlike the GUID and tag inserts, the result's Key is read without a null check, and apply
      // always returns true.
      id = solteniaKb.InsertEvent(Data).Key;
      return true;
    }

    protected override void PerformUndo()
    {
      solteniaKb.DeleteEvent(id);
    }

    protected override void PerformRedo()
    {
      solteniaKb.InsertEventRedo(new EventRecord(id, Data));
    }
  }

  public static class EventInsertCmdExtensions
  {
    public static EventInsertCmd CreateEventInsertCmd(
      this SolteniaKbAccess solteniaKb,
      EventData data
      )
    {
      return new EventInsertCmd(solteniaKb, data);
    }
  }
}
