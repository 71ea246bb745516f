using SellaTo.Info.TypedKeys;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using SellaTo.DataTier;

namespace SellaTo.LogicTier
{
    /// <summary>
    /// Manages the selection table of a <see cref="SellaTo.DataTier.SolteniaKbAccess"/>
    /// object.
    /// </summary>
    public class SelectionTableProvider : BaseTableProvider
    {
        /// <summary>
        /// Column names must match those read in LabelById and the RowTo methods.
        /// </summary>
        public SelectionTableProvider(SolteniaKbAccess solteniaKb)
            : base(solteniaKb)
        {
            var colId = new DataColumn();
            colId.AllowDBNull = false;
            colId.ColumnName = "id";
            colId.DataType = typeof(long);

            var colLabel = new DataColumn();
            colLabel.AllowDBNull = false;
            colLabel.ColumnName = "label";
            colLabel.DataType = typeof(string);

            var colCreationTime = new DataColumn();
            colCreationTime.AllowDBNull = false;
            colCreationTime.ColumnName = "creation_time";
            colCreationTime.DataType = typeof(DateTime);

            var colLastModifiedTime = new DataColumn();
            colLastModifiedTime.AllowDBNull = false;
            colLastModifiedTime.ColumnName = "last_modified_time";
            colLastModifiedTime.DataType = typeof(DateTime);

            Table.Columns.AddRange(new DataColumn[]
            {
                colId,
                colLabel,
                colCreationTime,
                colLastModifiedTime
            });

            Table.PrimaryKey = new DataColumn[] { colId };
        }

        /// <summary>
        /// Fills up the selection table with the valid user records and marks
        /// it as non-outdated.
        /// </summary>
        public void Fill()
        {
            // The table is marked current only after the select completes without throwing.
            this.SolteniaKb.SelectSelections(this);
            this.IsInvalidated = false;
        }

        /// <summary>
        /// Gets a value indicating whether the selection table is empty.
        /// </summary>
        /// <returns>True, if the selection table is empty; otherwise false.
        /// </returns>
        public bool HasSelection()
        {
            // Returns true when rows exist, the opposite of what the summary says.
            return Table.Rows.Count > 0;
        }

        /// <summary>
        /// Gets the ID of the selection with the given label, or
        /// <see langword="null"/> if the selection is not found.
        /// </summary>
        /// <param name="label">Label of the selection.</param>
        /// <returns>ID of the selection.</returns>
        public SelectionId FindSelectionIdByLabel(string label)
        {
            return SolteniaKb.FindSelectionIdByLabel(label);
        }

        /// <summary>
        /// Gets the label of the selection with the given ID, or <see cref="string.Empty"/> if the selection is not found.
        /// </summary>
        /// <param name="selectionId">ID of the selection.</param>
        /// <returns>Label of the selection.</returns>
        public string LabelById(SelectionId selectionId)
        {
            if (selectionId == null)
            {
                throw new ArgumentNullException(nameof(selectionId));
            }

            // The filter uses the numeric ID directly; it is a long, so no quoting is needed in
            // the DataTable expression.
            var filter = $"id = {selectionId.ID}";
            DataRow[] rows = Table.Select(filter);

            // An unknown ID gives an empty string, not null or an exception.
            if (rows.Length == 0)
            {
                return "";
            }

            var labelObj = rows[0]["label"];

            // A DataRow returns DBNull rather than null for a missing value, so the DBNull check
            // below is the one that applies.
            if (labelObj == null)
            {
                return "";
            }

            if (Convert.IsDBNull(labelObj))
            {
                return "";
            }

            return Convert.ToString(labelObj);
        }

        /// <summary>
        /// Gets a sequence of all interchangable selection data.
        /// </summary>
        public IEnumerable<Selection> Selections
        {
            get
            {
                // Yields lazily; the table must not be filled or changed while a caller is still
                // enumerating.
                foreach (DataRow row in Table.Rows)
                {
                    yield return RowToSelection(row);
                }
            }
        }

        /// <summary>
        /// Transforms a <see cref="DataRow"/> table row to a <see
        /// cref="Selection"/>.
        /// 
        /// <para>The input row is retrieved from a query against this table
        /// provider and is expected to have the same structure.</para>
        /// </summary>
        /// <param name="row">Valid table row with this table format.</param>
        /// <returns>
        /// A <see cref="Selection"/> that holds all the data of the table row.
        /// </returns>
        private static Selection RowToSelection(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            // The casts assume non-null columns, as the AllowDBNull = false settings require.
            return new Selection(
                new SelectionId((long) row["id"]),
                (string) row["label"],
                (DateTime) row["creation_time"],
                (DateTime) row["last_modified_time"]);
        }

        /// <summary>
        /// Gets <see cref="SelectionRecord"/> of the selection with the given
        /// ID, or <see langword="null"/> if the selection is not found.
        /// </summary>
        /// <param name="selectionId">ID of the selection.</param>
        /// <returns>Label of the selection.</returns>
        public SelectionRecord TryGetSelectionRecordById(SelectionId selectionId)
        {
            if (selectionId == null)
            {
                throw new ArgumentNullException(nameof(selectionId));
            }

            // Same filter as in LabelById; returns null when no row matches.
            var filter = $"id = {selectionId.ID}";
            DataRow[] rows = Table.Select(filter);

            if (rows.Length == 0)
            {
                return null;
            }

            return RowToSelectionRecord(rows[0]);
        }

        /// <summary>
        /// Gets a sequence of all interchangable selection data.
        /// </summary>
        public IEnumerable<SelectionRecord> SelectionRecords
        {
            get
            {
                // Enumerated lazily, so it sees the table's state at iteration time.
                foreach (DataRow row in Table.Rows)
                {
                    yield return RowToSelectionRecord(row);
                }
            }
        }

        /// <summary>
        /// Transforms a <see cref="DataRow"/> table row to a <see
        /// cref="SelectionRecord"/>.
        /// 
        /// <para>The input row is retrieved from a query against this table
        /// provider and is expected to have the same structure.</para>
        /// </summary>
        /// <param name="row">Valid table row with this table format.</param>
        /// <returns>
        /// A <see cref="SelectionRecord"/> that holds all the data of the table row.
        /// </returns>
        private static SelectionRecord RowToSelectionRecord (DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            return new SelectionRecord(
                new SelectionId((long) row["id"]),
                new SelectionData(
                    (string) row["label"],
                    (DateTime) row["creation_time"],
                    (DateTime) row["last_modified_time"]));
        }

    }
}
