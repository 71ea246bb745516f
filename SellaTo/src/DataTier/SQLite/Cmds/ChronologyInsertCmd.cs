/*
 * Wraps inserting a chronology as an undoable command. PerformApply inserts the data and keeps the
 * key of the returned record. Undo deletes by that key, and redo reinserts the same data under the
 * same key. The id exposed through ChronologyId therefore stays the same across undo and redo.
 */
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.Utils;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class ChronologyInsertCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    private ChronologyId id;

    internal ChronologyInsertCmd(
      SolteniaKbAccess solteniaKb,
      ChronologyData data
      )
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

    /// <summary>
    /// Holds the generated key only after PerformApply has run; before that it is the field's
    /// default.
    /// </summary>
    public ChronologyId ChronologyId
    {
      get {
        return id;
      }
    }

    public override string CmdLabel
    {
      get {
        return "insert chronology";
      }
    }

    protected ChronologyData Data { get; }

    protected Language Language { get { return Data.Language; } }

    protected string ChronologyLabel { get { return Data.ChronologyLabel; } }

    protected string Headline { get { return Data.Headline; } }

    protected override bool PerformApply()
    {
      // Key is read from the insert result without a null check, and apply returns true whenever
      // that succeeds.
      id = solteniaKb.InsertChronology(Data).Key;
      return true;
    }

    protected override void PerformUndo()
    {
      solteniaKb.DeleteChronology(id);
    }

    protected override void PerformRedo()
    {
      // Redo reuses the first key instead of generating a new one.
      solteniaKb.InsertChronologyRedo(new ChronologyRecord(id, Data));
    }
  }

  public static class ChronologyInsertCmdExtensions
  {
    public static ChronologyInsertCmd CreateChronologyInsertCmd(
      this SolteniaKbAccess solteniaKb,
      ChronologyData data
      )
    {
      return new ChronologyInsertCmd(solteniaKb, data);
    }
  }
}
