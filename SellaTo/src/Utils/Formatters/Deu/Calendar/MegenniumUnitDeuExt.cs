/*
 * Renders a unit in German as ordinal, space and "Jahrmillion", or "Jmio." when abbreviated.
 * ApplyEraDesignator then handles the era from the unit's sign and the caller's options.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Ordinal;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    internal static class MegenniumUnitDeuExt
    {
        public static string RenderDeu(this MegenniumUnit megenniumUnit, bool abbreviate, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {
            if (megenniumUnit == null) throw new ArgumentNullException(nameof(megenniumUnit));
            if (eraDesignatorOptions == null) throw new ArgumentNullException(nameof(eraDesignatorOptions));

            string ts;
            // Both branches build the same ordinal; only the suffix differs.
            if (abbreviate)
            {
                ts
                    = megenniumUnit.ToStringAbsOrd(OrdLanguages.German) // x000 x000 x000 000 Jahrmillionen
                    + " Jmio."; //abbreviation of Jahrmillionen --> "Jmio."
            }
            else
            {
                ts
                    = megenniumUnit.ToStringAbsOrd(OrdLanguages.German) // x000 x000 x000 000 Jahrmillionen
                    + " Jahrmillion";
            }
            // If UseEraDesignator on the unit returns false for this limit, Absolute is passed so
            // the text is returned without any era marking.
            return ts.ApplyEraDesignator(
                megenniumUnit.EraSign,
                megenniumUnit.UseEraDesignator(eraDesignatorOptions.EraDesignatorLimit) ? eraDesignatorOptions.EraDesignationSystem : EraDesignationSystemDeu.Absolute,
                eraDesignatorOptions.EraDesignatorWhitespace,
                eraDesignatorOptions.EraSeparator);
        }
    }
}
