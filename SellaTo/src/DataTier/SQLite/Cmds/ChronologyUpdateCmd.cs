/*
 * Wraps replacing a chronology's language, label and headline as an undoable command. PerformApply
 * records the current values field by field, then writes the new record. Undo writes the recorded
 * values back under the same key, and redo writes the new record again.
 */
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.Utils;

namespace SellaTo.DataTier.SQLite.Cmds
{
  public class ChronologyUpdateCmd
    : SolteniaKbCmd
  {
    private readonly SolteniaKbAccess solteniaKb;
    ChronologyData oldData;

    internal ChronologyUpdateCmd(
      SolteniaKbAccess solteniaKb,
      ChronologyRecord rec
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

    /// <summary>
    /// Carries both the target key and the new data; the protected properties below read straight
    /// through it.
    /// </summary>
    public ChronologyRecord Record { get; }

    public override string CmdLabel
    {
      get {
        return "update chronology";
      }
    }

    protected ChronologyId Id { get { return Record.Key; } }

    protected Language Language { get { return Record.Data.Language; } }

    protected string ChronologyLabel { get { return Record.Data.ChronologyLabel; } }

    protected string Headline { get { return Record.Data.Headline; } }

    protected override bool PerformApply()
    {
      // A null language from the fetch becomes English, so in that case undo writes English back
      // rather than null.
      oldData
        = new ChronologyData(
          solteniaKb.FetchChronologyLanguage(Id) ?? Utils.Language.English,
          solteniaKb.FetchChronologyLabel(Id),
          solteniaKb.FetchChronologyHeadline(Id));
      solteniaKb.UpdateChronology(Record);
      // Apply returns true whatever the update does.
      return true;
    }

    protected override void PerformUndo()
    {
      solteniaKb.UpdateChronology(new ChronologyRecord(Id, oldData));
    }

    protected override void PerformRedo()
    {
      solteniaKb.UpdateChronology(Record);
    }
  }

  public static class ChronologyUpdateCmdExtensions
  {
    public static ChronologyUpdateCmd CreateChronologyUpdateCmd(
      this SolteniaKbAccess solteniaKb,
      ChronologyRecord rec
      )
    {
      return new ChronologyUpdateCmd(solteniaKb, rec);
    }
  }
}
