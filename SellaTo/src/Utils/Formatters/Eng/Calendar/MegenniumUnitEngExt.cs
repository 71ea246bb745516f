/*
 * Renders a megennium unit in English as its ordinal text followed by " myr.", with an era term
 * added after it. The caller's era system is used only if the unit's UseEraDesignator accepts the
 * caller's limit; otherwise Absolute adds nothing.
 */
using System;

using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    // Examples:
    //
    // 4 myr.
    // 4 myr. BCE
    static class MegenniumUnitEngExt
    {
        public static string RenderEng(
           this MegenniumUnit megenniumUnit,
           IEraDesignatorOptionsEng eraDesignatorOptions)
        {
            if (megenniumUnit == null) {
                throw new ArgumentNullException("megenniumUnit");
            }
            if (eraDesignatorOptions == null) {
                throw new ArgumentNullException("eraDesignatorOptions");
            }

            // Passing false for year size keeps prefixed systems postfixed here, so
            // ADPlainPrefixed gives a trailing AD.
            return (megenniumUnit
                .ToStringAbsOrd(OrdLanguages.English)
                + " myr.")
                .ApplyEraDesignator(
                    megenniumUnit.EraSign,
                    false,
                    megenniumUnit.UseEraDesignator(eraDesignatorOptions.EraDesignatorLimit) ?
                        eraDesignatorOptions.EraDesignationSystem :
                        EraDesignators.EraDesignationSystemEng.Absolute,
                    eraDesignatorOptions.EraSeparator);
        }
    }
}
