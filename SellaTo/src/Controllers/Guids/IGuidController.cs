/*
 * Lists, inserts and deletes the guid strings attached to an event. Each fetched entry pairs an
 * EventGuidId with its string.
 */
namespace SellaTo.Controllers.Guids
{
    using System;
    using System.Collections.Generic;

    using SellaTo.Info.Data;
    using SellaTo.Info.TypedKeys;

    public interface IGuidController
    {
        IEnumerable<Tuple<EventGuidId, string>> FetchEventGuids(EventId eventId);

        EventGuidId InsertEventGuid(EventGuidData data);

        void DeleteEventGuid(EventGuidId eventGuidId);
    }
}
