/*
 * Wraps inserting a tag on an event as an undoable command. PerformApply inserts the event id and
 * label and keeps the returned key, which may be null. InsertionSuccessful is null before apply;
 * after apply it tells whether a key came back. Undo deletes by that key and redo reinserts the
 * same data under it, and both do nothing when no key was obtained.
 */
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class EventTagInsertCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    private bool hasBeenApplied;
    private EventTagId id;

    internal EventTagInsertCmd(SolteniaKbAccess solteniaKb, EventTagData data)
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

    public override string CmdLabel
    {
      get {
        return "insert event tag";
      }
    }

    public EventTagId EventTagId
    {
      get {
        return id;
      }
    }

    protected EventTagData Data { get; }

    protected EventId EventId { get { return Data.EventId; } }

    protected string TagLabel { get { return Data.TagLabel; } }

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
      // A null insert result leaves id null, and apply then returns false.
      id = solteniaKb.InsertEventTag(Data)?.Key;
      hasBeenApplied = true;
      return id != null;
    }

    protected override void PerformUndo()
    {
      if (!InsertionSuccessful.Value)
      {
        return;
      }

      solteniaKb.DeleteEventTag(id);
    }

    protected override void PerformRedo()
    {
      if (!InsertionSuccessful.Value)
      {
        return;
      }

      // Redo reuses the key from the first insert instead of generating a new one.
      solteniaKb.InsertEventTagRedo(new EventTagRecord(id, Data));
    }
  }

  public static class EventTagInsertCmdExtensions
  {
    public static EventTagInsertCmd CreateEventTagInsertCmd(
      this SolteniaKbAccess solteniaKb,
      EventTagData data
      )
    {
      return new EventTagInsertCmd(solteniaKb, data);
    }
  }
}
