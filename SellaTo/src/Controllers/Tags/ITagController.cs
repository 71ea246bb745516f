/*
 * The tag counterpart of IGuidController: lists, inserts and deletes the tag strings of an event.
 * It also has a distinct-tags query that takes an event id whose tags are to be left out.
 */
namespace SellaTo.Controllers.Tags
{
    using System;
    using System.Collections.Generic;

    using SellaTo.Info.Data;
    using SellaTo.Info.TypedKeys;

    public interface ITagController
    {
        IEnumerable<Tuple<EventTagId, string>> FetchEventTags(EventId eventId);

        IEnumerable<string> GetActiveCachedDistinctEventTagsExceptInEventId(EventId eventId);

        EventTagId InsertEventTag(EventTagData data);

        void DeleteEventTag(EventTagId eventTagId);
    }
}
