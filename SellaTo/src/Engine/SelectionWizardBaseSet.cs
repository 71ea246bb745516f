/*
 * The starting event set for the selection wizard: all events, one selection or its complement, or
 * a set operation on two selections.
 */
namespace SellaTo.Engine
{
    public enum SelectionWizardBaseSet
    {
        Universe,
        SingleSelection,
        SingleSelectionComplement,
        TwoSelectionUnion,
        TwoSelectionIntersection,
        TwoSelectionDifference,
        TwoSelectionSymmetricDifference,
    }
}
