/*
 * Wraps deleting one chronology column as an undoable command. PerformApply first records the
 * column's chronology, position and data from SolteniaKbAccess, then deletes the row. PerformUndo
 * reinserts the row under the same id from those recorded values, and PerformRedo deletes it
 * again. Both therefore depend on PerformApply having filled the fields first.
 */
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class ChronologyColumnDeleteCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    private ChronologyId chronologyId;
    private long positionIndex;
    private IChronologyColumnDataInfo chronologyColumnData;

    internal ChronologyColumnDeleteCmd(SolteniaKbAccess solteniaKb, ChronologyColumnId id)
    {
      if (solteniaKb == null)
      {
        throw new System.ArgumentNullException(nameof(solteniaKb));
      }

      this.solteniaKb = solteniaKb;
      Id = id;
    }

    public override string CmdLabel
    {
      get {
        return "delete chronology column";
      }
    }

    protected ChronologyColumnId Id { get; }

    protected override bool PerformApply()
    {
      chronologyId = solteniaKb.FetchChronologyColumnChronologyId(Id);
      // A missing position is stored as -1 rather than null, because the field is a plain long
      // that goes unchanged to the reinsert.
      positionIndex = solteniaKb.FetchChronologyColumnPositionIndex(Id) ?? -1;
      // A null fetch is replaced by the default data, so undo never passes null data to the
      // reinsert.
      chronologyColumnData =
        solteniaKb.FetchChronologyColumnData(Id) ?? ChronologyColumnData.Default;
      return solteniaKb.DeleteChronologyColumn(Id);
    }

    protected override void PerformUndo()
    {
      solteniaKb.InsertChronologyColumnRedo(
        Id,
        chronologyId,
        positionIndex,
        chronologyColumnData);
    }

    protected override void PerformRedo()
    {
      solteniaKb.DeleteChronologyColumn(Id);
    }
  }

  public static class ChronologyColumnDeleteCmdExtensions
  {
    public static ChronologyColumnDeleteCmd CreateChronologyColumnDeleteCmd(
      this SolteniaKbAccess solteniaKb,
      ChronologyColumnId id
      )
    {
      return new ChronologyColumnDeleteCmd(solteniaKb, id);
    }
  }
}
