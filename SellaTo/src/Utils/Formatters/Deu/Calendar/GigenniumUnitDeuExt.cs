/*
 * Renders a unit in German as an ordinal, a space and "Jahrmilliarde" or its short form "Jmrd.".
 * The result then goes through ApplyEraDesignator, with the unit's EraSign and the caller's era
 * options.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Ordinal;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    internal static class GigenniumUnitDeuExt
    {
        public static string RenderDeu(this GigenniumUnit gigenniumUnit, bool abbreviate, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {
            if (gigenniumUnit == null) throw new ArgumentNullException(nameof(gigenniumUnit));
            if (eraDesignatorOptions == null) throw new ArgumentNullException(nameof(eraDesignatorOptions));

            string ts;
            // Only the appended word depends on abbreviate; ToStringAbsOrd with German is called
            // identically in both branches.
            if (abbreviate)
            {
                ts
                    = gigenniumUnit.ToStringAbsOrd(OrdLanguages.German) // x000 x000 x000 000 Jahrmilliarden
                    + " Jmrd."; //abbreviation of Jahrmilliarden --> "Jmrd."
            }
            else
            {
                ts
                    = gigenniumUnit.ToStringAbsOrd(OrdLanguages.German) // x000 x000 x000 000 Jahrmilliarden
                    + " Jahrmilliarde";
            }
            // The era system is swapped for Absolute when UseEraDesignator rejects the limit, so
            // no minus sign, separator or term is added in that case.
            return ts.ApplyEraDesignator(
                gigenniumUnit.EraSign,
                gigenniumUnit.UseEraDesignator(eraDesignatorOptions.EraDesignatorLimit) ? eraDesignatorOptions.EraDesignationSystem : EraDesignationSystemDeu.Absolute,
                eraDesignatorOptions.EraDesignatorWhitespace,
                eraDesignatorOptions.EraSeparator);
        }
    }
}
