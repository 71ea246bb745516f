/*
 * Produces German text for a unit by joining its German ordinal with "Jahrhundertmillion" or
 * "Jhmio.". The era handling of ApplyEraDesignator is then applied, driven by the unit's sign and
 * the options object.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Ordinal;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    internal static class HectomegenniumUnitDeuExt
    {
        public static string RenderDeu(this HectomegenniumUnit hectomegenniumUnit, bool abbreviate, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {
            if (hectomegenniumUnit == null) throw new ArgumentNullException(nameof(hectomegenniumUnit));
            if (eraDesignatorOptions == null) throw new ArgumentNullException(nameof(eraDesignatorOptions));

            string ts;
            // Both branches share the ordinal call; the flag only decides between the full word
            // and its abbreviation.
            if (abbreviate)
            {
                ts
                    = hectomegenniumUnit.ToStringAbsOrd(OrdLanguages.German) // x000 x000 Jahrhundertmillionen
                    + " Jhmio."; //abbreviation of Jahrhundertmillionen --> "Jhmio."
            }
            else
            {
                ts
                    = hectomegenniumUnit.ToStringAbsOrd(OrdLanguages.German) // x000 x000 Jahrhundertmillionen
                    + " Jahrhundertmillion";
            }
            // Absolute replaces the configured system whenever the unit's UseEraDesignator test
            // fails, and ApplyEraDesignator then returns the text unchanged.
            return ts.ApplyEraDesignator(
                hectomegenniumUnit.EraSign,
                hectomegenniumUnit.UseEraDesignator(eraDesignatorOptions.EraDesignatorLimit) ? eraDesignatorOptions.EraDesignationSystem : EraDesignationSystemDeu.Absolute,
                eraDesignatorOptions.EraDesignatorWhitespace,
                eraDesignatorOptions.EraSeparator);
        }
    }
}
