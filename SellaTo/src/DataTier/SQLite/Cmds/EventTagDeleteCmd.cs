/*
 * Wraps deleting one event tag as an undoable command. PerformApply reads the tag's event id and
 * label, then deletes the row. Undo rebuilds the row under the same id from those values, and redo
 * deletes it again.
 */
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class EventTagDeleteCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    private EventId oldEventId;
    private string oldTagLabel;

    internal EventTagDeleteCmd(SolteniaKbAccess solteniaKb, EventTagId id)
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
        return "delete event tag";
      }
    }

    protected EventTagId Id { get; }

    protected override bool PerformApply()
    {
      // Both reads must come before the delete, because undo rebuilds the tag from them alone.
      oldEventId = solteniaKb.FetchEventTagEventId(Id);
      oldTagLabel = solteniaKb.FetchEventTagTagLabel(Id);
      return solteniaKb.DeleteEventTag(Id);
    }

    protected override void PerformUndo()
    {
      // Restores the tag under its original id rather than a new one.
      solteniaKb.InsertEventTagRedo(new EventTagRecord(Id, new EventTagData(oldEventId, oldTagLabel)));
    }

    protected override void PerformRedo()
    {
      solteniaKb.DeleteEventTag(Id);
    }
  }

  public static class EventTagDeleteCmdExtensions
  {
    public static EventTagDeleteCmd CreateEventTagDeleteCmd(
      this SolteniaKbAccess solteniaKb,
      EventTagId id
      )
    {
      return new EventTagDeleteCmd(solteniaKb, id);
    }
  }
}
