/*
 * Builds parameterized SQLite commands for chronology_column, the ordered columns of a chronology,
 * each of which may point at a selection. Rows are keyed by id but ordered inside a chronology by
 * position_index. InsertCmd appends at a fresh position, UpdateCmd changes only the data fields,
 * and UpdatePositionIndexCmd is the one command that moves a column. The narrow selects read one
 * field, a list of ids, or column data by id, chronology or selection. Nothing here executes a
 * command.
 */
using System;
using System.Data.SQLite;
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;

namespace SellaTo.DataTier.SQLite.Chronologies
{
    internal static class SQLiteChronologyColumnCmdFactory
    {

        internal static SQLiteCommand CreateTableCmd()
        {
            return new SQLiteCommand(@"
        CREATE TABLE IF NOT EXISTS chronology_column (
          id INTEGER PRIMARY KEY NOT NULL,
          chronology_id INTEGER NOT NULL,
          position_index INTEGER NOT NULL,
          selection_id INTEGER,
          headline TEXT NOT NULL DEFAULT '',
          include_description BOOLEAN NOT NULL DEFAULT FALSE,
          include_note BOOLEAN NOT NULL DEFAULT FALSE,
          UNIQUE (chronology_id, position_index) ON CONFLICT IGNORE,
          FOREIGN KEY(chronology_id) REFERENCES chronology(id),
          FOREIGN KEY(selection_id) REFERENCES selection(id)
        );
        ");
        }

        internal static SQLiteCommand InsertCmd(ChronologyId chronologyId, IChronologyColumnDataInfo chronologyColumnData)
        {
            if (chronologyId == null) { throw new ArgumentNullException("chronologyId"); }
            if (chronologyColumnData == null) { throw new ArgumentNullException("chronologyColumnData"); }

            // The position is the largest position_index in the whole table plus one, not just
            // within this chronology. With a current maximum of 5 the row gets 6. On an empty
            // table, IFNULL turns the NULL maximum into 0, so the first row gets 1. Because the
            // value is above every stored position, this insert never meets the ignored unique
            // pair, and positions within a chronology rise in insert order but may have gaps.
            SQLiteCommand cmd = new SQLiteCommand(@"
        INSERT INTO chronology_column (
          chronology_id, position_index, selection_id, headline, include_description, include_note 
        ) VALUES (
          @chronology_id,
          (SELECT IFNULL(MAX(position_index), 0) + 1 FROM chronology_column), 
          @selection_id, @headline, @include_description, @include_note
        )
        ");

            cmd.Parameters.AddRange(
                    new SQLiteParameter[] {
              new SQLiteParameter("@chronology_id", chronologyId),
              new SQLiteParameter("@selection_id", chronologyColumnData.SelectionId),
              new SQLiteParameter("@headline", chronologyColumnData.Headline),
              new SQLiteParameter("@include_description", chronologyColumnData.IncludeDescription),
              new SQLiteParameter("@include_note", chronologyColumnData.IncludeNote)
                    });

            return cmd;
        }

        internal static SQLiteCommand InsertRedoCmd(
            ChronologyColumnId id, ChronologyId chronologyId, long positionIndex, IChronologyColumnDataInfo chronologyColumnData)
        {
            if (id == null) { throw new ArgumentNullException("id"); }
            if (chronologyId == null) { throw new ArgumentNullException("chronologyId"); }
            if (chronologyColumnData == null) { throw new ArgumentNullException("chronologyColumnData"); }

            // Restores a column with its original id and position. If the chronology already has
            // another column at positionIndex, IGNORE drops this row without error. A duplicate id
            // instead fails on the primary key.
            SQLiteCommand cmd = new SQLiteCommand(@"
        INSERT INTO chronology_column 
          (id, chronology_id, position_index, selection_id, headline, include_description, include_note)
        VALUES 
          (@id, @chronology_id, @position_index, @selection_id, @headline, @include_description, @include_note)
        ");
            cmd.Parameters.AddRange(
                    new SQLiteParameter[] {
              new SQLiteParameter("@id", id),
              new SQLiteParameter("@chronology_id", chronologyId),
              new SQLiteParameter("@position_index", positionIndex),
              new SQLiteParameter("@selection_id", chronologyColumnData.SelectionId),
              new SQLiteParameter("@headline", chronologyColumnData.Headline),
              new SQLiteParameter("@include_description", chronologyColumnData.IncludeDescription),
              new SQLiteParameter("@include_note", chronologyColumnData.IncludeNote)
                    });
            return cmd;
        }

        internal static SQLiteCommand DeleteCmd(ChronologyColumnId id)
        {
            if (id == null) { throw new ArgumentNullException("id"); }

            // Turns on foreign key enforcement for the connection before the delete. It stays on
            // afterwards and is ignored inside an open transaction.
            SQLiteCommand cmd = new SQLiteCommand(@"
        PRAGMA foreign_keys = ON;
        DELETE FROM chronology_column WHERE id=@id;
        ");
            cmd.Parameters.AddRange(
                 new SQLiteParameter[] {
            new SQLiteParameter("@id", id) });
            return cmd;
        }

        internal static SQLiteCommand UpdateCmd(ChronologyColumnId id, IChronologyColumnDataInfo chronologyColumnData)
        {
            if (id == null) { throw new ArgumentNullException("id"); }
            if (chronologyColumnData == null) { throw new ArgumentNullException("chronologyColumnData"); }

            // chronology_id and position_index are left untouched, so this can neither move a
            // column nor give it to another chronology.
            SQLiteCommand cmd = new SQLiteCommand(@"
        UPDATE 
          chronology_column 
        SET
          selection_id = @selection_id,
          headline = @headline,
          include_description = @include_description,
          include_note = @include_note
        WHERE 
          id = @id
        ");

            cmd.Parameters.AddRange(
                    new SQLiteParameter[] {
              new SQLiteParameter("@id", id),
              new SQLiteParameter("@selection_id", chronologyColumnData.SelectionId),
              new SQLiteParameter("@headline", chronologyColumnData.Headline),
              new SQLiteParameter("@include_description", chronologyColumnData.IncludeDescription),
              new SQLiteParameter("@include_note", chronologyColumnData.IncludeNote)
                    });
            return cmd;
        }

        internal static SQLiteCommand UpdatePositionIndexCmd(ChronologyColumnId id, long positionIndex)
        {
            if (id == null) { throw new ArgumentNullException("id"); }

            // If another column of the same chronology already holds positionIndex, IGNORE skips
            // this update and the row keeps its old position. Swapping A at 1 and B at 2 therefore
            // needs three steps: move A to an unused index, then B to 1, then A to 2.
            SQLiteCommand cmd = new SQLiteCommand(@"
        UPDATE 
          chronology_column 
        SET
          position_index = @position_index
        WHERE 
          id = @id
        ");

            cmd.Parameters.AddRange(
                    new SQLiteParameter[] {
              new SQLiteParameter("@id", id),
              new SQLiteParameter("@position_index", positionIndex),
                    });
            return cmd;
        }

        internal static SQLiteCommand ExistsByChronologyIdCmd(ChronologyId chronologyId)
        {
            if (chronologyId == null) { throw new ArgumentNullException("chronologyId"); }

            // One scalar, 1 or 0, telling whether the chronology has any column.
            SQLiteCommand cmd = new SQLiteCommand(
                "SELECT EXISTS(SELECT 1 FROM chronology_column WHERE chronology_id = @chronology_id  LIMIT 1)");
            cmd.Parameters.AddRange(
                new SQLiteParameter[]{
            new SQLiteParameter("@chronology_id", chronologyId) });
            return cmd;
        }

        internal static SQLiteCommand ExistsWithSelectionIdCmd(SelectionId selectionId)
        {
            if (selectionId == null) { throw new ArgumentNullException("selectionId"); }

            // One scalar, 1 or 0, telling whether any column of any chronology points at the
            // selection.
            SQLiteCommand cmd = new SQLiteCommand(
                "SELECT EXISTS(SELECT 1 FROM chronology_column WHERE selection_id = @selection_id  LIMIT 1)");
            cmd.Parameters.AddRange(
                new SQLiteParameter[]{
            new SQLiteParameter("@selection_id", selectionId) });
            return cmd;
        }

        internal static SQLiteCommand SelectCmd()
        {
            // The LEFT OUTER JOIN keeps columns whose selection_id is NULL or matches no selection
            // row, and gives them the fixed label. There are eight output columns, with
            // selection_label fifth. Rows are grouped by chronology_id and in position order
            // within each chronology.
            SQLiteCommand cmd = new SQLiteCommand(@"
        SELECT 
          chronology_column.id, 
          chronology_column.chronology_id, 
          chronology_column.position_index, 
          chronology_column.selection_id, 
          IFNULL(selection.label, '*** All events ***') AS selection_label,
          chronology_column.headline, 
          chronology_column.include_description, 
          chronology_column.include_note 
        FROM 
          chronology_column 
        LEFT OUTER JOIN
          selection ON selection.id = chronology_column.selection_id
        ORDER BY 
          chronology_id, position_index
        ");
            return cmd;
        }

        internal static SQLiteCommand SelectChronologyColumnsByChronologyIdCmd(ChronologyId chronologyId)
        {
            if (chronologyId == null) { throw new ArgumentNullException("chronologyId"); }

            // Returns SelectCmd's columns minus selection_label, for one chronology, in position
            // order. The result is empty when the chronology has no columns.
            SQLiteCommand cmd = new SQLiteCommand(@"
        SELECT 
          id, chronology_id, position_index, selection_id, headline, include_description, include_note 
        FROM 
          chronology_column 
        WHERE 
          chronology_id = @chronology_id 
        ORDER BY 
          position_index
        ");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@chronology_id", chronologyId) });
            return cmd;
        }

        internal static SQLiteCommand SelectChronologyIdByIdCmd(ChronologyColumnId id)
        {
            if (id == null) { throw new ArgumentNullException("id"); }

            // Returns one value, or an empty result when no column has this id.
            SQLiteCommand cmd = new SQLiteCommand("SELECT chronology_id FROM chronology_column WHERE id=@id LIMIT 1");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@id", id) });
            return cmd;
        }

        internal static SQLiteCommand SelectPositionIndexByIdCmd(ChronologyColumnId id)
        {
            if (id == null) { throw new ArgumentNullException("id"); }

            // Returns one value, or an empty result when no column has this id.
            SQLiteCommand cmd = new SQLiteCommand("SELECT position_index FROM chronology_column WHERE id=@id LIMIT 1");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@id", id) });
            return cmd;
        }

        internal static SQLiteCommand SelectDataByIdCmd(ChronologyColumnId id)
        {
            if (id == null) { throw new ArgumentNullException("id"); }

            // Together with the chronology id and position lookups above, this covers every value
            // InsertRedoCmd binds.
            SQLiteCommand cmd = new SQLiteCommand(
                "SELECT selection_id, headline, include_description, include_note FROM chronology_column WHERE id=@id LIMIT 1");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@id", id) });
            return cmd;
        }

        internal static SQLiteCommand SelectChronologyColumnIdsByChronologyId(ChronologyId chronologyId)
        {
            if (chronologyId == null) { throw new ArgumentNullException("chronologyId"); }

            // Sorted by id, which need not match position order.
            SQLiteCommand cmd = new SQLiteCommand(
                "SELECT id FROM chronology_column WHERE chronology_id = @chronology_id ORDER BY id");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@chronology_id", chronologyId) });
            return cmd;
        }

        internal static SQLiteCommand SelectChronologyColumnPositionIndexAndDataByChronologyId(ChronologyId chronologyId)
        {
            if (chronologyId == null) { throw new ArgumentNullException("chronologyId"); }

            // Carries no ids, so the rows describe the layout by position alone.
            SQLiteCommand cmd = new SQLiteCommand(
                "SELECT position_index, selection_id, headline, include_description, include_note FROM chronology_column WHERE chronology_id=@chronology_id ORDER BY position_index");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@chronology_id", chronologyId) });
            return cmd;
        }

        internal static SQLiteCommand SelectChronologyColumnIdsWithSelectionIdCmd(SelectionId selectionId)
        {
            if (selectionId == null) { throw new ArgumentNullException("selectionId"); }

            // Sorted by id, and spans every chronology that uses the selection.
            SQLiteCommand cmd = new SQLiteCommand(
                "SELECT id FROM chronology_column WHERE selection_id = @selection_id ORDER BY id");
            cmd.Parameters.AddRange(
                new SQLiteParameter[] {
            new SQLiteParameter("@selection_id", selectionId) });
            return cmd;
        }
    }
}
