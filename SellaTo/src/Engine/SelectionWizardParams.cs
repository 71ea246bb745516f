/*
 * Holds the immutable inputs of a selection wizard run: a base set kind, up to two source
 * selection keys, an optional language, optional bounds on the sorting begin and end seconds, and
 * tag labels to include. The constructor checks that the selection keys needed by the chosen base
 * set are present and stores every value as given. No other argument is checked, and the date
 * bounds are not compared with one another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SellaTo.Info.TypedKeys;
using SellaTo.Utils;

namespace SellaTo.Engine {
    public class SelectionWizardParams {

        public SelectionWizardParams(SelectionWizardBaseSet baseSet, SelectionId selectionIdA, SelectionId selectionIdB, 
            Language? language,
            JulianSecond? sortingJulianSecondBeginMin, JulianSecond? sortingJulianSecondBeginMax,
            JulianSecond? sortingJulianSecondEndMin, JulianSecond? sortingJulianSecondEndMax,
            IEnumerable<string> includeTagLabels
        ) {
            // The single-selection kinds, the complement and all four two-selection operations
            // need selection A. For example, SingleSelection with A set and B null passes this
            // check, while TwoSelectionUnion with A null throws here before B is looked at. Base
            // set kinds not listed here accept a null A.
            if (selectionIdA == null && new[] { SelectionWizardBaseSet.SingleSelection, SelectionWizardBaseSet.SingleSelectionComplement, SelectionWizardBaseSet.TwoSelectionUnion, SelectionWizardBaseSet.TwoSelectionIntersection, SelectionWizardBaseSet.TwoSelectionDifference, SelectionWizardBaseSet.TwoSelectionSymmetricDifference }.Contains(baseSet)) {
                throw new ArgumentException("selectionIdA must not be null for the specified baseSet");
            }
            // Only the four two-selection operations also need selection B. For
            // SingleSelectionComplement, a null B is accepted and B is stored as null.
            if (selectionIdB == null && new[] { SelectionWizardBaseSet.TwoSelectionUnion, SelectionWizardBaseSet.TwoSelectionIntersection, SelectionWizardBaseSet.TwoSelectionDifference, SelectionWizardBaseSet.TwoSelectionSymmetricDifference }.Contains(baseSet)) {
                throw new ArgumentException("selectionIdB must not be null for the specified baseSet");
            }
            BaseSet = baseSet;
            SelectionIdA = selectionIdA;
            SelectionIdB = selectionIdB;
            Language = language;
            SortingJulianSecondBeginMin = sortingJulianSecondBeginMin;
            SortingJulianSecondBeginMax = sortingJulianSecondBeginMax;
            SortingJulianSecondEndMin = sortingJulianSecondEndMin;
            SortingJulianSecondEndMax = sortingJulianSecondEndMax;
            // The tag label sequence is stored as the same reference, without null checks or
            // copying, so a lazily built sequence is enumerated only when a consumer reads it.
            IncludeTagLabels = includeTagLabels;
        }

        public SelectionWizardBaseSet BaseSet { get; }
        public SelectionId SelectionIdA { get; }
        public SelectionId SelectionIdB { get; }
        public JulianSecond? SortingJulianSecondBeginMin { get; }
        public JulianSecond? SortingJulianSecondBeginMax { get; }
        public JulianSecond? SortingJulianSecondEndMin { get; }
        public JulianSecond? SortingJulianSecondEndMax { get; }
        public IEnumerable<string> IncludeTagLabels { get; }
        public Language? Language { get; }

    }

}
