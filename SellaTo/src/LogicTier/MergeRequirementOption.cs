/*
 * Levels of guid matching, from no requirement through one shared guid to all guids shared,
 * optionally also accepting pairs without guids.
 */
namespace SellaTo.LogicTier
{
    public enum MergeRequirementOption
    {
        None,

        OneGuidInCommon,

        OneGuidInCommonOrBothWithoutGuids,

        AllGuidsInCommon,

        AllGuidsInCommonOrBothWithoutGuids,
    }
}
