/*
 * Copying events to another open knowledge base carries their dates, GUIDs and tags, and merging
 * collapses matching events into one survivor. Both tests check the undo label that the operation
 * leaves in the base that received the change.
 */
using System;
using System.Linq;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;
using SellaTo.Utils;
using Xunit;

namespace Tests.Core
{
  public class CopyAndMergeTests : KbTestBase
  {
    [Fact]
    public void EventsAreCopiedToASecondOpenKnowledgebase()
    {
      EventId a = this.AddEvent("A", Day(5000000L * 86400)), b = this.AddEvent("B");
      this.AddEvent("not copied");
      var guid = Guid.NewGuid();
      this.Engine.InsertEventGuid(new EventGuidData(a, guid));
      this.Engine.InsertEventTag(new EventTagData(a, "tag"));
      string target = this.NewKb("target", Language.German);

      // Only a and b are passed, so "not copied" stays behind and 2 is returned.
      Assert.Equal(2, this.Engine.CopyEvents(new[] { a, b }, target));

      this.Engine.ActivateKb(target);
      var copies = this.Engine.Events.Select(e => this.Engine.GetEventDeep(e.Key).Data).OrderBy(e => e.EventLabel).ToList();
      Assert.Equal(new[] { "A", "B" }, copies.Select(e => e.EventLabel));
      Assert.Equal(Day(5000000L * 86400), copies[0].Date);
      Assert.Equal(new[] { guid }, copies[0].Guids);
      Assert.Equal(new[] { "tag" }, copies[0].Tags);
      // The copy is recorded in the target's undo history, read here after ActivateKb.
      Assert.Equal("insert events", this.Engine.ActiveKbUndoLabel);
    }

    [Fact]
    public void DuplicateEventsAreMerged()
    {
      EventId first = this.AddEvent("Battle", Day(3000000L * 86400));
      EventId second = this.AddEvent("Battle", Day(3000000L * 86400));
      EventId third = this.AddEvent("Battle", Day(3000000L * 86400));
      EventId other = this.AddEvent("Battle", Day(3000001L * 86400));
      this.Engine.InsertEventTag(new EventTagData(second, "second"));
      this.Engine.InsertEventTag(new EventTagData(third, "third"));
      SelectionId selection = this.Engine.TryInsertSelection(new SelectionCoreData("Battles"));
      this.Engine.AddToSelection(selection, new[] { third });

      // The three "Battle" events on day 3000000 merge into first, the earliest added, so two are
      // removed and 2 is returned; other is one day (86400 s) later and stays. The survivor
      // inherits the tags and selection membership of the removed two.
      Assert.Equal(2, this.Engine.MergeAllEvents(MergeRequirementOption.None));

      Assert.Equal(new[] { first, other }, this.Engine.Events.Select(e => e.Key).OrderBy(k => k.ID));
      Assert.Equal(new[] { "second", "third" }, this.Engine.EventTagIdsAndLabelsByEventId(first).Select(t => t.Item2).OrderBy(t => t));
      Assert.Equal(new[] { first }, this.Engine.SelectionEvents(selection).Select(e => e.Key));
      Assert.Equal("merge events", this.Engine.ActiveKbUndoLabel);
    }
  }
}
