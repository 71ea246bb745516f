/*
 * Settings for one chronology column: the selection id it draws from, its headline, and flags for
 * including description and note.
 */
namespace SellaTo.LogicTier
{
    using SellaTo.Info.TypedKeys;

    public interface IChronologyColumnDataInfo
    {
        SelectionId SelectionId { get; }
        string Headline { get; }
        bool IncludeDescription { get; }
        bool IncludeNote { get; }
    }
}
