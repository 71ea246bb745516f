/*
 * Writes a unit in German as its ordinal followed by "Jahrhunderttausend" or the short "Jhtsd.".
 * ApplyEraDesignator then adds or omits the era marking according to the unit's sign and the given
 * options.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Ordinal;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    internal static class HectomillenniumUnitDeuExt
    {
        public static string RenderDeu(this HectomillenniumUnit hectomillenniumUnit, bool abbreviate, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {
            if (hectomillenniumUnit == null) throw new ArgumentNullException(nameof(hectomillenniumUnit));
            if (eraDesignatorOptions == null) throw new ArgumentNullException(nameof(eraDesignatorOptions));

            string ts;
            // The abbreviate flag affects only the trailing word; the number part is produced the
            // same way either way.
            if (abbreviate)
            {
                ts
                    = hectomillenniumUnit.ToStringAbsOrd(OrdLanguages.German) // x000 Jahrhunderttausend
                    + " Jhtsd."; //abbreviation of Jahrhunderttausend --> "Jhtsd."
            }
            else
            {
                ts
                    = hectomillenniumUnit.ToStringAbsOrd(OrdLanguages.German) // x000 Jahrhunderttausend
                    + " Jahrhunderttausend";
            }
            // When the unit's UseEraDesignator check fails for the configured limit, Absolute is
            // used and the text gets no sign, separator or era term.
            return ts.ApplyEraDesignator(
                hectomillenniumUnit.EraSign,
                hectomillenniumUnit.UseEraDesignator(eraDesignatorOptions.EraDesignatorLimit) ? eraDesignatorOptions.EraDesignationSystem : EraDesignationSystemDeu.Absolute,
                eraDesignatorOptions.EraDesignatorWhitespace,
                eraDesignatorOptions.EraSeparator);
        }
    }
}
