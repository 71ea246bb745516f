/*
 * Wraps deleting a chronology as an undoable command. Before deleting, PerformApply rebuilds the
 * chronology's language, label and headline from separate fetches. PerformUndo reinserts that data
 * under the original id, and PerformRedo deletes it again.
 */
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class ChronologyDeleteCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    private ChronologyData oldData;

    internal ChronologyDeleteCmd(SolteniaKbAccess solteniaKb, ChronologyId id)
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
        return "delete chronology";
      }
    }

    protected ChronologyId Id { get; }

    protected override bool PerformApply()
    {
      // Language falls back to English when the fetch returns null, so the reinserted record
      // always carries a language; label and headline are kept exactly as fetched.
      oldData
        = new ChronologyData(
          solteniaKb.FetchChronologyLanguage(Id) ?? Utils.Language.English,
          solteniaKb.FetchChronologyLabel(Id),
          solteniaKb.FetchChronologyHeadline(Id));
      // All three fetches must run before this delete, since the row is gone afterwards.
      return solteniaKb.DeleteChronology(Id);
    }

    protected override void PerformUndo()
    {
      solteniaKb.InsertChronologyRedo(new ChronologyRecord(Id, oldData));
    }

    protected override void PerformRedo()
    {
      solteniaKb.DeleteChronology(Id);
    }
  }

  public static class ChronologyDeleteCmdExtensions
  {
    public static ChronologyDeleteCmd CreateChronologyDeleteCmd(
      this SolteniaKbAccess solteniaKb,
      ChronologyId id
      )
    {
      return new ChronologyDeleteCmd(solteniaKb, id);
    }
  }
}
