/*
 * Wraps an in-place change to a chronology column's data as an undoable command. PerformApply
 * remembers the current data before writing the new data. Undo writes the remembered data back,
 * and redo writes the new data again.
 */
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class ChronologyColumnUpdateCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    /// <summary>
    /// Starts as ChronologyColumnData.Default and is overwritten on each apply.
    /// </summary>
    IChronologyColumnDataInfo oldData = ChronologyColumnData.Default;

    internal ChronologyColumnUpdateCmd(SolteniaKbAccess solteniaKb, ChronologyColumnId id, IChronologyColumnDataInfo data)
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
      Data = data;
    }

    public override string CmdLabel
    {
      get {
        return "update chronology column";
      }
    }

    protected ChronologyColumnId Id { get; }

    protected IChronologyColumnDataInfo Data { get; }

    protected override bool PerformApply()
    {
      // When the fetch finds no data, the default is remembered instead, so undo writes the
      // default rather than null.
      oldData = solteniaKb.FetchChronologyColumnData(Id) ?? ChronologyColumnData.Default;
      solteniaKb.UpdateChronologyColumn(Id, Data);
      // Apply reports success whatever the update does.
      return true;
    }

    protected override void PerformUndo()
    {
      solteniaKb.UpdateChronologyColumn(Id, oldData);
    }

    protected override void PerformRedo()
    {
      solteniaKb.UpdateChronologyColumn(Id, Data);
    }
  }

  public static class ChronologyColumnUpdateCmdExtensions
  {
    public static ChronologyColumnUpdateCmd CreateChronologyColumnUpdateCmd(
      this SolteniaKbAccess solteniaKb,
      ChronologyColumnId id,
      IChronologyColumnDataInfo data
      )
    {
      return new ChronologyColumnUpdateCmd(solteniaKb, id, data);
    }
  }
}
