/*
 * Wraps inserting a chronology column as an undoable command. PerformApply inserts the data, keeps
 * the generated id and reads back the position the new column received. Undo deletes by that id,
 * and redo reinserts the same id at the recorded position. InsertionSuccessful is null before
 * apply; after apply it tells whether an id came back, and undo and redo return early when it is
 * false.
 */
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class ChronologyColumnInsertCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    private bool hasBeenApplied;
    private ChronologyColumnId id;
    private long? positionIndex;

    internal ChronologyColumnInsertCmd(
      SolteniaKbAccess solteniaKb,
      ChronologyId chronologyId,
      IChronologyColumnDataInfo data)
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
      ChronologyId = chronologyId;
      Data = data;
    }

    public override string CmdLabel
    {
      get {
        return "insert chronology column";
      }
    }

    public ChronologyColumnId ChronologyColumnId
    {
      get {
        return id;
      }
    }

    protected ChronologyId ChronologyId { get; }

    protected IChronologyColumnDataInfo Data { get; }

    public bool? InsertionSuccessful
    {
      get {
        // Null means PerformApply has not run yet, so callers can tell "not applied" apart from
        // "applied but failed".
        if (!hasBeenApplied)
        {
          return null;
        }
        return id != null;
      }
    }

    protected override bool PerformApply()
    {
      id = solteniaKb.InsertChronologyColumn(ChronologyId, Data);
      hasBeenApplied = true;
      // The position is read back now because redo must restore the column at the index it got on
      // the first insert, not wherever a fresh insert would place it.
      positionIndex = solteniaKb.FetchChronologyColumnPositionIndex(id);
      if (positionIndex == null)
      {
        throw new SolteniaKbException($"`chronology_column.position_index` for id={id} not found.");
      }
      return id != null;
    }

    protected override void PerformUndo()
    {
      if (!InsertionSuccessful.Value)
      {
        return;
      }

      solteniaKb.DeleteChronologyColumn(id);
    }

    protected override void PerformRedo()
    {
      if (!InsertionSuccessful.Value)
      {
        return;
      }

      // The cast is valid here because apply throws unless a position was found.
      solteniaKb.InsertChronologyColumnRedo(id, ChronologyId, (long)positionIndex, Data);
    }
  }

  public static class ChronologyColumnInsertCmdExtensions
  {
    public static ChronologyColumnInsertCmd CreateChronologyColumnInsertCmd(
      this SolteniaKbAccess solteniaKb,
      ChronologyId chronologyId,
      IChronologyColumnDataInfo data)
    {
      return new ChronologyColumnInsertCmd(solteniaKb, chronologyId, data);
    }
  }
}
