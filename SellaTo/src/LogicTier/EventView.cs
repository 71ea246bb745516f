/*
 * The three event views: all events, filtered events, and selections.
 */
namespace SellaTo.LogicTier
{
    public enum EventView
    {
        AllEvents,

        FilteredEvents,

        Selections,
    }
}
