/*
 * Formats a unit in German: its ordinal, a space and "Jahrtausend" or the short "Jtsd.". The
 * result goes through ApplyEraDesignator using the unit's sign and the caller's era options.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Ordinal;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    internal static class MillenniumUnitDeuExt
    {
        public static string RenderDeu(this MillenniumUnit millenniumUnit, bool abbreviate, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {
            if (millenniumUnit == null) throw new ArgumentNullException(nameof(millenniumUnit));
            if (eraDesignatorOptions == null) throw new ArgumentNullException(nameof(eraDesignatorOptions));

            string ts;
            // The ordinal is the same in both branches; abbreviate picks only the word that
            // follows it.
            if (abbreviate)
            {
                ts
                    = millenniumUnit.ToStringAbsOrd(OrdLanguages.German) //x000 Jahrtausende
                    + " Jtsd."; //abbreviation of Jahrtausende --> "Jtsd."
            }
            else
            {
                ts
                    = millenniumUnit.ToStringAbsOrd(OrdLanguages.German) // x000 Jahrtausende
                    + " Jahrtausend";
            }
            // A failed UseEraDesignator check on the unit substitutes Absolute, and
            // ApplyEraDesignator then leaves the text as it is.
            return ts.ApplyEraDesignator(
                millenniumUnit.EraSign,
                millenniumUnit.UseEraDesignator(eraDesignatorOptions.EraDesignatorLimit) ? eraDesignatorOptions.EraDesignationSystem : EraDesignationSystemDeu.Absolute,
                eraDesignatorOptions.EraDesignatorWhitespace,
                eraDesignatorOptions.EraSeparator);
        }
    }
}
