using Xunit;
public class SmokeTests { [Fact] public void Runs() { 
 using (var c = new System.Data.SQLite.SQLiteConnection("Data Source=:memory:")) { c.Open(); var cmd = c.CreateCommand(); cmd.CommandText="select sqlite_version()"; Assert.NotNull(cmd.ExecuteScalar()); }
} }
