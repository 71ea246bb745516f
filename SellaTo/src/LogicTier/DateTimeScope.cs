/*
 * Says whether a date is unknown, a single moment, or a period.
 */
namespace SellaTo.LogicTier
{
    public enum DateTimeScope
    {
        UnknownDate,

        Moment,

        Period,
    }
}
