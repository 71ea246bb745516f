using System;
using System.Data.SQLite;
using System.IO;
using SellaTo.Engine;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.Utils;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;

namespace Tests.Core
{
  /// <summary>
  /// Each test gets its own temporary folder and an engine with one new knowledge base, open and
  /// active, as the main window leaves it after "new knowledge base".
  /// </summary>
  public abstract class KbTestBase : IDisposable
  {
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "core-test-" + Guid.NewGuid().ToString("N"));
    protected readonly SolteniaEngine Engine = new SolteniaEngine();
    protected readonly string KbFile;

    protected KbTestBase()
    {
      Directory.CreateDirectory(this.Folder);
      this.KbFile = this.NewKb("main", Language.English);
      this.Engine.ActivateKb(this.KbFile);
    }

    /// <summary>Creates and opens a knowledge base in the test folder.</summary>
    protected string NewKb(string name, Language language)
    {
      string file = Path.Combine(this.Folder, name + "." + SolteniaEngine.KnowledgebaseFileExtension);
      if (!this.Engine.KbNew(language, file, false) || !this.Engine.KbOpen(file))
        throw new InvalidOperationException("Cannot create " + file);
      return file;
    }

    /// <summary>The Gregorian day that holds the given Julian second.</summary>
    protected static VagueLocalJulianSecondInterval Day(long julianSecond)
    {
      var day = new VagueLocalJulianSecond(julianSecond, new DateTimePartitionUnit(DateTimeMagnitude.Day, CalendarPartition.Gregorian, null));
      return new VagueLocalJulianSecondInterval(day, day);
    }

    protected EventId AddEvent(string label, VagueLocalJulianSecondInterval date = null, Language? language = null)
    {
      return this.Engine.InsertEvent(new EventData(language ?? Language.English, label, "", "", date));
    }

    /// <summary>Runs SQL, with the values as @p0, @p1..., on a knowledge-base file that is not open.</summary>
    protected static void Sql(string file, string sql, params object[] values)
    {
      using (var connection = new SQLiteConnection("Data Source=" + file))
      {
        connection.Open();
        using (var cmd = new SQLiteCommand(sql, connection))
        {
          for (int i = 0; i < values.Length; ++i)
            cmd.Parameters.AddWithValue("@p" + i, values[i]);
          cmd.ExecuteNonQuery();
        }
      }
    }

    public void Dispose()
    {
      foreach (string file in new System.Collections.Generic.List<string>(this.Engine.KbFilenames))
        this.Engine.KbClose(file);
      this.Engine.Dispose();
      SQLiteConnection.ClearAllPools();
      try { Directory.Delete(this.Folder, true); } catch (IOException) { }
    }
  }
}
