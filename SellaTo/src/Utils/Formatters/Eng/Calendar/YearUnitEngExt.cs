/*
 * Renders a year unit in English by copying the caller's era options onto a YearPhraseEng and
 * rendering it.
 */
using System;

using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    // Examples:
    //
    // 1066
    // 63 BCE
    public static class YearUnitEngExt
    {
        public static string RenderEng(
            this YearUnit yearUnit,
            IEraDesignatorOptionsEng eraDesignatorOptions)
        {
            if (yearUnit == null) {
                throw new ArgumentNullException("yearUnit");
            }
            if (eraDesignatorOptions == null) {
                throw new ArgumentNullException("eraDesignatorOptions");
            }

            // With the Signed system and year -63, the result is "-63", since Signed has empty
            // terms and adds a minus.
            return yearUnit.ToYearPhraseEng()
                   .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                   .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                   .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                   .Render();
        }
    }
}
