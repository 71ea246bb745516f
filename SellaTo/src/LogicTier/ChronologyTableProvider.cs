/*
 * Defines a four-column chronology table (id, language, label, headline) keyed on id, and loads it
 * through the access object in Fill. The label lookup goes to the access object directly and does
 * not read the cached rows.
 */
using SellaTo.DataTier;
using SellaTo.Info.TypedKeys;

namespace SellaTo.LogicTier
{
	public class ChronologyTableProvider : BaseTableProvider
	{
		public ChronologyTableProvider(SolteniaKbAccess solteniaKb) : base(solteniaKb)
		{
			var id = new System.Data.DataColumn();
			id.AllowDBNull = false;
			id.ColumnName = "id";
			id.DataType = typeof(long);
			var language = new System.Data.DataColumn();
			language.AllowDBNull = false;
			language.ColumnName = "language";
			language.DataType = typeof(string);
			var label = new System.Data.DataColumn();
			label.AllowDBNull = false;
			label.ColumnName = "label";
			label.DataType = typeof(string);
			var headline = new System.Data.DataColumn();
			headline.AllowDBNull = false;
			headline.ColumnName = "headline";
			headline.DataType = typeof(string);
			this.Table.Columns.AddRange(new[] {id, language, label, headline});
			this.Table.PrimaryKey = new[] {id};
		}

		public void Fill()
		{
			this.SolteniaKb.SelectChronologies(this);
			this.IsInvalidated = false;
		}

		public ChronologyId FindChronologyIdByLabel(string label)
		{
			return this.SolteniaKb.FindChronologyIdByLabel(label);
		}
	}
}
