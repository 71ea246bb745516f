/*
 * One chronology is created, given columns, edited, moved and deleted. Each newly inserted item
 * becomes the active one, and the update and move calls act on that active column.
 */
using System.Linq;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;
using SellaTo.Utils;
using Xunit;

namespace Tests.Core
{
  public class ChronologyTests : KbTestBase
  {
    [Fact]
    public void ChronologyWithTwoColumnsIsCreatedAColumnEditedAndMovedAndTheChronologyDeleted()
    {
      SelectionId selection = this.Engine.TryInsertSelection(new SelectionCoreData("Kings"));
      ChronologyId chronology = this.Engine.InsertChronology(new ChronologyData(Language.German, "Rulers", "Rulers of the realm"));
      Assert.Equal(chronology, this.Engine.ActiveChronologyId);

      // A column with no selection beside one tied to Kings; the two booleans come back as
      // IncludeDescription and IncludeNote.
      this.Engine.InsertChronologyColumn(chronology, new ChronologyColumnData(null, "All", false, false));
      ChronologyColumnId second = this.Engine.InsertChronologyColumn(chronology, new ChronologyColumnData(selection, "Kings", true, true));
      Assert.Equal(2, this.Engine.ChronologyColumnBS.Count);
      Assert.Equal(second, this.Engine.ActiveChronologyColumnId);

      this.Engine.UpdateActiveChronologyColumn(new ChronologyColumnData(selection, "Kings and queens", true, false));
      var data = this.Engine.GetActiveChronologyColumnData().Value;
      Assert.Equal(("Kings and queens", selection, true, false), (data.Headline, data.SelectionId, data.IncludeDescription, data.IncludeNote));

      Assert.True(this.Engine.ActiveChronologyColumnCanMoveUp);
      this.Engine.MoveUpActiveChronologyColumn();
      var outline = this.Engine.GetActiveChronologyOutline();
      // The outline's Title is the description passed to ChronologyData, while
      // FindChronologyIdByLabel searches the label "Rulers".
      Assert.Equal(("Rulers of the realm", Language.German), (outline.Title, outline.Language));
      // Moving the second column up puts it first by PositionIndex, and the active column follows
      // it.
      Assert.Equal(new[] { "Kings and queens", "All" }, outline.Columns.OrderBy(c => c.PositionIndex).Select(c => c.Headline));
      Assert.Equal(second, this.Engine.ActiveChronologyColumnId);

      // Deleting the chronology also deletes its columns and empties ChronologyBS.
      Assert.True(this.Engine.DeleteActiveChronology());
      Assert.Null(this.Engine.FindChronologyIdByLabel("Rulers"));
      Assert.False(this.Engine.ExistsChronologyColumnByChronologyId(chronology));
      Assert.Empty(this.Engine.ChronologyBS);
    }
  }
}
