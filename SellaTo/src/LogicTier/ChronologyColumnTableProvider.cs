/*
 * Defines the in-memory table layout for chronology columns and loads it through the
 * knowledge-base access object passed to the constructor. Each row holds an id, its chronology id,
 * a position index, an optional selection id, a selection label, a headline and two include flags,
 * and is keyed on id. The four lookup methods do not read this cached table. They forward straight
 * to the access object, so their results do not depend on whether Fill has run.
 */
using System.Collections.Generic;
using SellaTo.DataTier;
using SellaTo.Info.TypedKeys;
using SellaTo.Output;

namespace SellaTo.LogicTier
{
	public class ChronologyColumnTableProvider : BaseTableProvider
	{
		/// <summary>
		/// The order of columns in AddRange fixes their ordinals in the table, so code that fills
		/// or reads rows by position relies on this sequence.
		/// </summary>
		public ChronologyColumnTableProvider(SolteniaKbAccess solteniaKb) : base(solteniaKb)
		{
			var id = new System.Data.DataColumn();
			id.AllowDBNull = false;
			id.ColumnName = "id";
			id.DataType = typeof(long);
			var chronologyId = new System.Data.DataColumn();
			chronologyId.AllowDBNull = false;
			chronologyId.ColumnName = "chronology_id";
			chronologyId.DataType = typeof(long);
			var positionIndex = new System.Data.DataColumn();
			positionIndex.AllowDBNull = false;
			positionIndex.ColumnName = "position_index";
			positionIndex.DataType = typeof(long);
			var selectionId = new System.Data.DataColumn();
			// This is the only column here that accepts DBNull, so a row may be stored without a
			// selection id.
			selectionId.AllowDBNull = true;
			selectionId.ColumnName = "selection_id";
			selectionId.DataType = typeof(long);
			var selectionLabel = new System.Data.DataColumn();
			selectionLabel.AllowDBNull = false;
			selectionLabel.ColumnName = "selection_label";
			selectionLabel.DataType = typeof(string);
			var headline = new System.Data.DataColumn();
			headline.AllowDBNull = false;
			headline.ColumnName = "headline";
			headline.DataType = typeof(string);
			var includeDescription = new System.Data.DataColumn();
			includeDescription.AllowDBNull = false;
			includeDescription.ColumnName = "include_description";
			includeDescription.DataType = typeof(bool);
			var includeNote = new System.Data.DataColumn();
			includeNote.AllowDBNull = false;
			includeNote.ColumnName = "include_note";
			includeNote.DataType = typeof(bool);
			this.Table.Columns.AddRange(new[] {id, chronologyId, positionIndex, selectionId, selectionLabel, headline, includeDescription, includeNote});
			// Setting the key lets the table locate rows by id and makes it reject a second row
			// with an id that is already present.
			this.Table.PrimaryKey = new[] {id};
		}

		public void Fill()
		{
			// The provider itself is handed to the access object, which receives the whole
			// provider rather than a bare table.
			this.SolteniaKb.SelectChronologyColumns(this);
			// The flag is cleared only after the select call returns, so if the call throws, the
			// flag keeps its previous value.
			this.IsInvalidated = false;
		}

		public bool ExistsChronologyColumnByChronologyId(ChronologyId chronologyId)
		{
			return this.SolteniaKb.ExistsChronologyColumnByChronologyId(chronologyId);
		}

		public IEnumerable<ChronologyColumnId> GetChronologyColumnIdsByChronologyId(ChronologyId chronologyId)
		{
			return this.SolteniaKb.SelectChronologyColumnIdsByChronologyId(chronologyId);
		}

		public IEnumerable<ChronologyColumnOutline> GetChronologyColumnOutlineByChronologyId(ChronologyId chronologyId)
		{
			return this.SolteniaKb.SelectChronologyColumnOutlineByChronologyId(chronologyId);
		}

		/// <summary>
		/// Takes a selection id rather than a chronology id and asks the access object which
		/// chronology columns refer to that selection.
		/// </summary>
		public IEnumerable<ChronologyColumnId> GetChronologyColumnIdsWithSelectionId(SelectionId selectionId)
		{
			return this.SolteniaKb.SelectChronologyColumnIdsWithSelectionId(selectionId);
		}
	}
}
