/*
 * Tags and GUIDs each belong to one event and are listed with their own ids, so each can be
 * deleted on its own.
 */
using System;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using Xunit;

namespace Tests.Core
{
  public class TagAndGuidTests : KbTestBase
  {
    [Fact]
    public void TagsAndGuidsAreAddedToAndDeletedFromAnEvent()
    {
      EventId id = this.AddEvent("Treaty");
      EventId other = this.AddEvent("War");
      var guid = Guid.NewGuid();

      EventTagId tagId = this.Engine.InsertEventTag(new EventTagData(id, "peace"));
      this.Engine.InsertEventTag(new EventTagData(other, "war"));
      EventGuidId guidId = this.Engine.InsertEventGuid(new EventGuidData(id, guid));

      Assert.Equal(new[] { Tuple.Create(tagId, "peace") }, this.Engine.EventTagIdsAndLabelsByEventId(id));
      // Each GUID comes back paired with its id, in the Guid's string form.
      Assert.Equal(new[] { Tuple.Create(guidId, guid.ToString()) }, this.Engine.EventGuidsByEventId(id));
      // Only tags of other events are listed, so "war" appears but not "peace".
      Assert.Equal(new[] { "war" }, this.Engine.GetActiveCachedDistinctEventTagsExceptInEventId(id));
      var deep = this.Engine.GetEventDeep(id).Data;
      Assert.Equal(new[] { "peace" }, deep.Tags);
      Assert.Equal(new[] { guid }, deep.Guids);

      this.Engine.DeleteEventTag(tagId);
      this.Engine.DeleteEventGuid(guidId);
      Assert.Empty(this.Engine.EventTagIdsAndLabelsByEventId(id));
      Assert.Empty(this.Engine.EventGuidsByEventId(id));
      // With its one tag deleted, the event no longer counts as tagged in the cache.
      Assert.False(this.Engine.AnyCachedEventTagAnyByEventId(id));
      // Deleting "peace" leaves only "war" among all tag labels.
      Assert.Equal(new[] { "war" }, this.Engine.EventTagLabels);
    }
  }
}
