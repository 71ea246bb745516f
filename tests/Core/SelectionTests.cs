/*
 * Selections are named sets of events whose labels stay unique: inserting or renaming to a label
 * already in use is refused by the return value, not by an exception. The wizard test builds a
 * base set from two selections and narrows it by language, date and tags.
 */
using System.Linq;
using SellaTo.Engine;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.Utils;
using Xunit;

namespace Tests.Core
{
  public class SelectionTests : KbTestBase
  {
    [Fact]
    public void SelectionsAreAddedRenamedAndDeletedAndEventsAddedToAndRemovedFromThem()
    {
      EventId a = this.AddEvent("A"), b = this.AddEvent("B");
      SelectionId selection = this.Engine.TryInsertSelection(new SelectionCoreData("Kings"));
      SelectionId other = this.Engine.TryInsertSelection(new SelectionCoreData("Queens"));
      // A duplicate label yields null instead of an id.
      Assert.Null(this.Engine.TryInsertSelection(new SelectionCoreData("Kings")));

      Assert.False(this.Engine.TryUpdateSelection(new SelectionCoreRecord(selection, new SelectionCoreData("Queens"))));
      Assert.True(this.Engine.TryUpdateSelection(new SelectionCoreRecord(selection, new SelectionCoreData("Rulers"))));
      Assert.Equal(selection, this.Engine.FindSelectionIdByLabel("Rulers"));
      // Selections lists "Queens" before "Rulers" although the selection now named Rulers was
      // inserted first, so the order is not insertion order.
      Assert.Equal(new[] { "Queens", "Rulers" }, this.Engine.Selections.Select(s => s.Label));

      Assert.Equal(2, this.Engine.AddToSelection(selection, new[] { a, b }));
      Assert.Equal(new[] { a, b }, this.Engine.SelectionEvents(selection).Select(e => e.Key).OrderBy(k => k.ID));
      Assert.Equal(new[] { "Rulers" }, this.Engine.SelectionsContainingEventId(a).Select(s => s.Label));
      Assert.Equal(1, this.Engine.DeleteSelectionEntries(selection, new[] { a }));
      Assert.Equal(new[] { b }, this.Engine.SelectionEvents(selection).Select(e => e.Key));

      // Deleting a selection also removes its entries, and one Undo brings back both the selection
      // and its remaining event b.
      this.Engine.DeleteSelection(selection);
      Assert.Null(this.Engine.FindSelectionIdByLabel("Rulers"));
      Assert.Empty(this.Engine.SelectionEntryViews);
      Assert.Equal(new[] { other }, this.Engine.SelectionRecords.Select(r => r.Key));
      this.Engine.Undo();
      Assert.Equal(new[] { b }, this.Engine.SelectionEvents(selection).Select(e => e.Key));
    }

    [Fact]
    public void SelectionWizardFilterCombinesTwoSelectionsALanguageDateBoundsAndTags()
    {
      const long day = 86400;
      EventId early = this.AddEvent("early", Day(100 * day));
      EventId mid = this.AddEvent("mid", Day(200 * day));
      EventId late = this.AddEvent("late", Day(300 * day));
      EventId german = this.AddEvent("deutsch", Day(200 * day), Language.German);
      EventId undated = this.AddEvent("undated");
      EventId untagged = this.AddEvent("untagged", Day(250 * day));
      foreach (var id in new[] { early, mid, late, german, undated })
        this.Engine.InsertEventTag(new EventTagData(id, "x"));
      SelectionId s1 = this.Engine.TryInsertSelection(new SelectionCoreData("one"));
      SelectionId s2 = this.Engine.TryInsertSelection(new SelectionCoreData("two"));
      this.Engine.AddToSelection(s1, new[] { early, mid, german });
      this.Engine.AddToSelection(s2, new[] { mid, late, undated, untagged });

      // The union of s1 and s2 holds all six events. English drops deutsch, the date arguments at
      // 150 and 300 days drop early (day 100) and keep late (day 300), undated has no date to
      // match, and tag "x" drops untagged (day 250), which leaves mid and late.
      var union = new SelectionWizardParams(SelectionWizardBaseSet.TwoSelectionUnion, s1, s2, Language.English,
        (JulianSecond)(150 * day), null, null, (JulianSecond)(300 * day), new[] { "x" });
      Assert.Equal(new[] { mid, late }, this.Engine.GetFilteredEventIdsFromSelectionWizard(union).OrderBy(k => k.ID));

      // With no language, dates or tags nothing is filtered: s1 minus s2 removes mid, which both
      // selections share, and leaves early and german.
      var difference = new SelectionWizardParams(SelectionWizardBaseSet.TwoSelectionDifference, s1, s2, null, null, null, null, null, new string[0]);
      Assert.Equal(new[] { early, german }, this.Engine.GetFilteredEventIdsFromSelectionWizard(difference).OrderBy(k => k.ID));
    }
  }
}
