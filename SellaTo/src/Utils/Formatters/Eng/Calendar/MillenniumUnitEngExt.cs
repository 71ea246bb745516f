/*
 * Renders a millennium unit in English as its ordinal text plus " millennium", then applies the
 * caller's era system. If the unit's UseEraDesignator rejects the caller's limit, the Absolute
 * system is used instead.
 */
using System;

using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    // Examples:
    //
    // 1st millennium
    // 2nd millennium BCE
    static class MillenniumUnitEngExt
    {
        public static string RenderEng(
            this MillenniumUnit millenniumUnit,
            IEraDesignatorOptionsEng eraDesignatorOptions)
        {
            if (millenniumUnit == null) {
                throw new ArgumentNullException("millenniumUnit");
            }
            if (eraDesignatorOptions == null) {
                throw new ArgumentNullException("eraDesignatorOptions");
            }
            // When Absolute is chosen, no term and no minus are added, so the result is exactly
            // the ordinal text plus " millennium". Year size is false, so an AD term never goes in
            // front.
            return (millenniumUnit
                .ToStringAbsOrd(OrdLanguages.English)
                + " millennium")
                .ApplyEraDesignator(
                    millenniumUnit.EraSign,
                    false,
                    millenniumUnit.UseEraDesignator(eraDesignatorOptions.EraDesignatorLimit) ?
                        eraDesignatorOptions.EraDesignationSystem :
                        EraDesignators.EraDesignationSystemEng.Absolute,
                    eraDesignatorOptions.EraSeparator);
        }
    }
}
