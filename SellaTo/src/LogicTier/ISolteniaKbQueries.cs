/*
 * Knowledge base queries: whether any events exist, event data by id, and the selections that
 * contain a given event.
 */
namespace SellaTo.LogicTier
{
    using System.Collections.Generic;

    using SellaTo.Info.Data;
    using SellaTo.Info.TypedKeys;

    public interface ISolteniaKbQueries
    {
        bool HasEvents();

        EventData GetEventDataById(EventId eventid);

        IEnumerable<Selection> FetchSelectionsContainingEventId(EventId eventId);
    }
}
