/*
 * Wraps inserting an event-GUID row as an undoable command. PerformApply inserts the data and
 * keeps the returned key, which may be null. InsertionSuccessful is null before apply; after apply
 * it tells whether a key came back. Undo deletes by that key and redo reinserts under the same
 * key, and each returns early when no key was obtained.
 */
using System;

using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class EventGuidInsertCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    private bool hasBeenApplied;
    private EventGuidId id;

    internal EventGuidInsertCmd(SolteniaKbAccess solteniaKb, EventGuidData data)
    {
      if (data == null)
      {
        throw new ArgumentNullException(nameof(data));
      }
      if (solteniaKb == null)
      {
        throw new ArgumentNullException(nameof(solteniaKb));
      }

      this.solteniaKb = solteniaKb;
      Data = data;
    }

    public EventGuidId EventGuidId
    {
      get {
        return id;
      }
    }

    public override string CmdLabel
    {
      get {
        return "insert event GUID";
      }
    }

    protected EventGuidData Data { get; }

    protected EventId EventId { get { return Data.EventId; } }

    protected Guid Guid { get { return Data.Guid; } }

    public bool? InsertionSuccessful
    {
      get {
        if (!hasBeenApplied)
        {
          return null;
        }
        return id != null;
      }
    }

    protected override bool PerformApply()
    {
      // The null-conditional operator lets a null insert result leave id null, so apply returns
      // false instead of throwing.
      id = solteniaKb.InsertEventGuid(Data)?.Key;
      hasBeenApplied = true;
      return id != null;
    }

    protected override void PerformUndo()
    {
      // A failed insertion created nothing, so there is nothing to delete.
      if (!InsertionSuccessful.Value)
      {
        return;
      }

      solteniaKb.DeleteEventGuid(id);
    }

    protected override void PerformRedo()
    {
      if (!InsertionSuccessful.Value)
      {
        return;
      }

      // Redo reuses the key from the first insert rather than generating a new one.
      solteniaKb.InsertEventGuidRedo(new EventGuidRecord(id, Data));
    }
  }

  public static class EventGuidInsertCmdExtensions
  {
    public static EventGuidInsertCmd CreateEventGuidInsertCmd(
      this SolteniaKbAccess solteniaKb,
      EventGuidData data
      )
    {
      return new EventGuidInsertCmd(solteniaKb, data);
    }
  }
}
